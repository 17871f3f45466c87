/*
 * Plays the visual effects of skills 1027, 1028 and 1029 as Unity coroutines on a SkillShell. They
 * spawn numbered effect objects through Script_Functions, place them relative to the attacker or
 * defender, pull them toward the main camera, scale them and schedule their fades. Each Magic
 * method runs its skill's timeline with WaitForSeconds pauses. It starts helper coroutines
 * (LittleSoul1027 and Buster1027 for 1027, Move1028 for 1028) on the same SkillShell, so they run
 * alongside the main sequence. Facing is reduced to a sign, angleEx, read from the attacker's
 * angle, which mirrors horizontal offsets, x scales and rotation direction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SharpUnit;

using Oblefen;
using Oblefen.GameData;
using Oblefen.Defines;

using Solleren;
using Solleren.Characters;

namespace Effect.Function
{
    public partial class SkillScript
    {
        #region NO.1027
        /// <summary>
        /// Plays one crack burst at the defender, shifted by RandonOffset. The crack layer is
        /// always created. Smoke adds a shatter layer straight away and a first smoke layer 0.1 s
        /// later. A second smoke layer follows 0.25 s after that whatever Smoke is. Every layer
        /// after the crack is placed relative to BusterObj, so the whole burst shares the random
        /// offset.
        /// </summary>
        protected IEnumerator Buster1027(SkillShell objMehaviour, NPCCharacter Defender, Vector3 RandonOffset, bool Smoke)
        {
            // 创建裂痕特效=========================
            GameObject BusterObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708032, Defender.NPCObjectView.gameObject, RandonOffset); // 708032,708033,708034

            // Moves the crack 5 units along the camera's forward axis toward the camera, which
            // keeps it drawn in front of the defender's model.
            Script_Functions.objTranslateTo(BusterObj, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objSetScale(BusterObj, Vector3.one * 5.0f);
            Script_Functions.objSetMixerFade(objMehaviour, BusterObj, 255, 0, 10, 20);

            // 创建破碎特效
            if (Smoke == true)
            {
                // The shatter layer is anchored to the crack object rather than the defender, so
                // it follows the crack's random offset.
                GameObject ShackObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701803, BusterObj, Vector3.zero);
                Script_Functions.objTranslateTo(ShackObj, Camera.mainCamera.gameObject, Vector3.back * -3.5f);
                Script_Functions.objSetScaleFade(objMehaviour, ShackObj, Vector3.one, Vector3.one * 3.0f, 20, 0);
                Script_Functions.objSetAnimaSpeed(ShackObj, 15);
            }

            // This pause sits between the shatter layer and the first smoke layer. Because the
            // method was started with StartCoroutine, waiting here does not hold up the Magic
            // sequence that launched it.
            yield return new WaitForSeconds(0.1f);

            // 创建烟雾
            if (Smoke == true)
            {
                // The first smoke sits 1 unit below the crack.
                GameObject SmokeObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708033, BusterObj, new Vector3(0.0f, -1.0f, 0.0f));
                Script_Functions.objTranslateTo(SmokeObj, Camera.mainCamera.gameObject, Vector3.forward * -4.0f);
                Script_Functions.objSetScale(SmokeObj, Vector3.one * 4.0f);
                Script_Functions.objSetMixerFadeOut(objMehaviour, SmokeObj, 255, 0, 10, 20);
            }

            // The second smoke layer appears 0.35 s after the crack in total: 0.1 s plus 0.25 s.
            yield return new WaitForSeconds(0.25f);

            // This layer is created on both the Smoke and non-smoke paths, so every burst ends
            // with it.
            GameObject SmokeObj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708034, BusterObj, Vector3.zero);
            Script_Functions.objTranslateTo(SmokeObj2, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objSetScale(SmokeObj2, Vector3.one);
            Script_Functions.objSetMixerFadeOut(objMehaviour, SmokeObj2, 255, 0, 3, 10);

            yield break;
        }

        /// <summary>
        /// Spawns one soul effect at the defender's position plus Offset and binds it to the
        /// defender. After 0.3 s it releases two copies of the same display effect. For the next
        /// second they spread from the soul toward opposite diagonals, mirrored by fAngle.
        /// </summary>
        protected IEnumerator LittleSoul1027(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, float fAngle, Vector3 Offset)
        {
            // 创建魂魄飞行=========================
            GameObject SoulObj = Script_Functions.objCreateObject(objMehaviour.transform, 708025, Defender.NPCObjectView.gameObject.transform.position + Offset);
            // Binds the soul to the defender so it moves with the defender while it lives.
            Script_Functions.objAddChild(SoulObj, Defender.NPCObjectView.gameObject, 1); // 绑定对象
            Script_Functions.objTranslateTo(SoulObj, Camera.mainCamera.gameObject, Vector3.forward * -2.0f);
            Script_Functions.objSetScale(SoulObj, Vector3.one * 2.0f);
            Script_Functions.objSetMixerFade(objMehaviour, SoulObj, 255, 0, 6, 24);

            // The soul is shown alone for 0.3 s before the two displays appear on it.
            yield return new WaitForSeconds(0.3f);

            // 上方Up数值
            GameObject DisplayUpObj = Script_Functions.objCreateObject(objMehaviour.transform, 708031, SoulObj.transform.position);
            Script_Functions.objSetScale(DisplayUpObj, Vector3.one * 2);
            Script_Functions.objSetMixerFadeOut(objMehaviour, DisplayUpObj, 255, 0, 16, 10);
            Script_Functions.objSetAnimaSpeed(DisplayUpObj, 16);

            // With fAngle = 1 the upper display heads for (-2, 2, 0) relative to the soul. With
            // fAngle = -1 it heads for (2, 2, 0).
            Vector3 UpTarget = new Vector3(-2.0f * fAngle, 2.0f, 0.0f);

            // 下方Down数值
            GameObject DisplayDownObj = Script_Functions.objCreateObject(objMehaviour.transform, 708031, SoulObj.transform.position);
            Script_Functions.objSetScale(DisplayDownObj, Vector3.one * 2);
            // Uses the same fade-out call as the upper display but with 6 in place of 16. Apart
            // from that value the two displays are set up alike.
            Script_Functions.objSetMixerFadeOut(objMehaviour, DisplayDownObj, 255, 0, 6, 10);
            Script_Functions.objSetAnimaSpeed(DisplayDownObj, 16);

            // This is the mirror of UpTarget. With fAngle = 1 it is (2, -2, 0), so the two
            // displays fly apart along one diagonal line.
            Vector3 DownTarget = new Vector3(2.0f * fAngle, -2.0f, 0.0f);

            yield return new WaitForSeconds(0.1f);

            // CurrentTime / onTime is the blend factor. Vector3.Lerp clamps it to [0, 1], so after
            // onTime (1 s) each display rests at its full offset and keeps tracking the soul.
            float CurrentTime = 0.0f;
            float onTime = 1.0f;

            // Runs until both displays are gone or the soul is gone. The displays are never
            // destroyed here, so the loop depends on them being removed elsewhere, after their
            // fade-outs.
            while ((DisplayUpObj != null || DisplayDownObj != null) && SoulObj != null)
            {
                if (DisplayUpObj != null)
                {
                    if (SoulObj != null)
                    {
                        // Both Lerp ends are measured from the soul's current localPosition on
                        // every frame. At CurrentTime = 0.5 with UpTarget (-2, 2, 0), the display
                        // sits at soul + (-1, 1, 0).
                        Vector3 UpTo = Vector3.Lerp(SoulObj.transform.localPosition, SoulObj.transform.localPosition + UpTarget, CurrentTime / onTime);
                        DisplayUpObj.transform.localPosition = UpTo;
                    }
                }

                if (DisplayDownObj != null)
                {
                    if (SoulObj != null)
                    {
                        Vector3 DownTo = Vector3.Lerp(SoulObj.transform.localPosition, SoulObj.transform.localPosition + DownTarget, CurrentTime / onTime);
                        DisplayDownObj.transform.localPosition = DownTo;
                    }
                }

                // Waits one frame before advancing time, so the first positioned frame uses a
                // blend factor of exactly 0.
                yield return new WaitForEndOfFrame();

                CurrentTime += Time.deltaTime;

            }

            // When the loop exits because a display remains but the soul is null, this call
            // receives a null object.
            Script_Functions.objSetLife(SoulObj, 0);

            yield break;
        }

        /// <summary>
        /// Skills the cast1027.
        /// </summary>
        /// <returns>The cast1027.</returns>
        /// <param name="objMehaviour">Object mehaviour.</param>
        /// <param name="Attacker">Attacker.</param>
        /// <param name="Defender">Defender.</param>
        /// <param name="hitPosition">Target position.</param>
        /// <param name="fAnimRate">F anim rate.</param>
        /// <param name="pMagicData">P magic data.</param>
        protected IEnumerator SkillCast1027(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            #region 表现结束
            #endregion
            #region 表现结束

            #endregion

            // Produces no effects and completes on its first step.
            yield break;
        }

        /// <summary>
        /// Timeline of skill 1027. Three charge effects appear at the attacker and four souls are
        /// launched 0.0333 s later. After 0.3 s the sequence stops if the attacker has died.
        /// Otherwise the attacker switches animation, and 0.1 s later a shockwave is bound to the
        /// defender. After another 0.3 s four crack bursts start 0.05 s apart, and the attacker
        /// returns to its idle loop.
        /// </summary>
        protected IEnumerator SkillMagic1027(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            #region 表现开始

            // angleEx is +1 only when the angle is exactly 90. Any other value, including one very
            // close to 90, gives -1.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;

            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            // This empty object, with its life set to 800, only serves as the source for the
            // skill's sound effect.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 800);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever);
            Script_Functions.objPlaySoundEffect(Obj, "cg000", 1.0f, false);

            // Because xOffset1 is 0, the x part of each charge offset is 0 whatever angleEx is.
            // Only the y values -1 and -0.5 shift the three charge effects.
            float xOffset1 = 0.0f;
            float yOffset1 = -1.0f;

            // 左右蓄气光
            GameObject ObjCharge1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708022, Attacker.NPCObjectView.gameObject, new Vector3(-xOffset1 * angleEx, yOffset1, 0.0f));
            Script_Functions.objTranslateTo(ObjCharge1, Camera.mainCamera.gameObject, Vector3.forward * -1.0f);
            Script_Functions.objSetScale(ObjCharge1, Vector3.one * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjCharge1, 255, 0, 6, 24);

            // 左右压光
            GameObject ObjCharge2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708023, Attacker.NPCObjectView.gameObject, new Vector3(-xOffset1 * angleEx, yOffset1, 0.0f));
            Script_Functions.objTranslateTo(ObjCharge2, Camera.mainCamera.gameObject, Vector3.forward * -1.0f);
            Script_Functions.objSetScale(ObjCharge2, Vector3.one * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjCharge2, 255, 0, 6, 24);

            // 中间白点
            GameObject ObjCharge3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708024, Attacker.NPCObjectView.gameObject, new Vector3(-xOffset1 * angleEx, yOffset1 + 0.5f, 0.0f));
            Script_Functions.objTranslateTo(ObjCharge3, Camera.mainCamera.gameObject, Vector3.forward * -2.0f);
            Script_Functions.objSetScale(ObjCharge3, Vector3.one * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjCharge3, 255, 0, 6, 24);

            yield return new WaitForSeconds(0.0333f);
            // The four souls start together, each at its own height above the defender (1.75,
            // 1.25, 0.75, 0.25) and 2.2 to 2.5 units to the side. angleEx picks which side.
            objMehaviour.StartCoroutine(LittleSoul1027(objMehaviour, Attacker, Defender, angleEx, new Vector3(-2.25f * angleEx, 1.75f, 0.0f)));
            objMehaviour.StartCoroutine(LittleSoul1027(objMehaviour, Attacker, Defender, angleEx, new Vector3(-2.5f * angleEx, 1.25f, 0.0f)));
            objMehaviour.StartCoroutine(LittleSoul1027(objMehaviour, Attacker, Defender, angleEx, new Vector3(-2.5f * angleEx, 0.75f, 0.0f)));
            objMehaviour.StartCoroutine(LittleSoul1027(objMehaviour, Attacker, Defender, angleEx, new Vector3(-2.2f * angleEx, 0.25f, 0.0f)));

            yield return new WaitForSeconds(0.3f);

            // A dead attacker ends the timeline here. No shockwave or crack bursts play, and the
            // idle animation at the end is never set.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.1f);

            float xOffset2 = 1.0f;
            float yOffset2 = 0.5f;

            // 计算开始坐标（相对）
            Vector3 startpos = new Vector3(-xOffset2 * angleEx, yOffset2, 0.0f);
            startpos.x += Defender.NPCObjectView.gameObject.transform.position.x;
            startpos.y += Defender.NPCObjectView.gameObject.transform.position.y;
            startpos.z += Defender.NPCObjectView.gameObject.transform.position.z;

            // 创建冲击波
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 708021, startpos);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 1); // 绑定对象
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            // The negative x scale for angleEx = 1 mirrors the shockwave horizontally, so it faces
            // the same way as the attacker.
            Script_Functions.objSetScale(Obj2, new Vector3(-4.0f * angleEx, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 5, 8);

            yield return new WaitForSeconds(0.3f);

            // Each burst gets a fresh offset: x in [-1, 1], y in [-0.5, 0.5], and z set to two
            // thirds of y. For example, RY = 0.3 gives z = 0.2, which couples depth to height.
            float RX = UnityEngine.Random.Range(-1.0f, 1.0f);
            float RY = UnityEngine.Random.Range(-0.5f, 0.5f);
            // The first and last bursts include shatter and smoke. The two middle ones only show
            // the crack and the final smoke layer.
            objMehaviour.StartCoroutine(Buster1027(objMehaviour, Defender, new Vector3(RX, RY, RY * 2 / 3), true));

            yield return new WaitForSeconds(0.05f);
            RX = UnityEngine.Random.Range(-1.0f, 1.0f);
            RY = UnityEngine.Random.Range(-0.5f, 0.5f);
            objMehaviour.StartCoroutine(Buster1027(objMehaviour, Defender, new Vector3(RX, RY, RY * 2 / 3), false));

            yield return new WaitForSeconds(0.05f);
            RX = UnityEngine.Random.Range(-1.0f, 1.0f);
            RY = UnityEngine.Random.Range(-0.5f, 0.5f);
            objMehaviour.StartCoroutine(Buster1027(objMehaviour, Defender, new Vector3(RX, RY, RY * 2 / 3), false));

            yield return new WaitForSeconds(0.05f);
            RX = UnityEngine.Random.Range(-1.0f, 1.0f);
            RY = UnityEngine.Random.Range(-0.5f, 0.5f);
            objMehaviour.StartCoroutine(Buster1027(objMehaviour, Defender, new Vector3(RX, RY, RY * 2 / 3), true));

            // The idle animation is set right after the fourth burst is launched, without waiting
            // for the bursts to finish.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

            #endregion

            yield break;
        }

        /// <summary>
        /// Plays the hit effect for skill 1027 at the defender's hurt tag. It also flashes the
        /// defender white and parents the effect to the defender. hitIndex is not used, so every
        /// hit looks the same.
        /// </summary>
        protected IEnumerator SkillHit1027(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            #region 表现开始

            Vector3 Position = Vector3.zero;

            // Avatars and other NPCs store the hurt tag under different tag enums, so the type
            // decides which lookup to use.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // 被击中
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1.0f, false);
            // Uses the same camera-ward offset as the -5 forward offsets elsewhere, written as
            // back * 5.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0.0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            #endregion

            yield break;
        }
        #endregion

        #region NO.1028
        /// <summary>
        /// Waits fWait seconds, then moves ObjSelf's localPosition from moveFrom to moveTo over
        /// fTotalTime seconds. When it arrives, it sets the object's life to 0. If the object is
        /// destroyed during the move, the coroutine simply stops.
        /// </summary>
        protected IEnumerator Move1028(GameObject ObjSelf, Vector3 moveFrom, Vector3 moveTo, float fWait, float fTotalTime)
        {
            yield return new WaitForSeconds(fWait);

            float fStart = 0.0f;

            // Lerp clamps t to 1 once fStart reaches fTotalTime, and Unity's Vector3 equality is
            // approximate, so the loop ends on the first frame after the duration. If moveFrom
            // equals moveTo the loop never runs and the object's life is set to 0 right after the
            // wait.
            while (moveTo != Vector3.Lerp(moveFrom, moveTo, fStart / fTotalTime))
            {
                if (ObjSelf == null)
                {
                    yield break;
                }
				
				var objc = Vector3.Lerp(moveFrom, moveTo, fStart / fTotalTime);
                ObjSelf.transform.localPosition = objc;
                yield return new WaitForEndOfFrame();

                // Time advances after the frame wait. On the first frame the object is therefore
                // placed exactly at moveFrom.
                fStart += Time.deltaTime;
            }

            Script_Functions.objSetLife(ObjSelf, 0);

            yield break;
        }

        protected IEnumerator SkillCast1028(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            #region 表现结束
            #endregion
            #region 表现结束

            #endregion

            // Produces no effects and completes on its first step.
            yield break;
        }

        /// <summary>
        /// Timeline of skill 1028. A sound and the attacker's animation start first. After 0.1167 s
        /// a rotating, pulsing light appears at the attacker. After another 0.4167 s two more
        /// lights appear at the attacker, and two sword-array layers appear under the defender.
        /// After 0.7 s more, both arrays fade out and the attacker returns to idle.
        /// </summary>
        protected IEnumerator SkillMagic1028(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            #region 表现开始

            // angleEx is +1 only for an angle of exactly 90, otherwise -1. It mirrors the offsets,
            // the array's x scale and the rotation direction below.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;

            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 800);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever);
            Script_Functions.objPlaySoundEffect(Obj, "me23", 1.0f, false);

            yield return new WaitForSeconds(0.1167f);

            float xOffset1 = 0.0f;
            float yOffset1 = -1.5f;

            // 创建攻击前的白色光
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708035, Attacker.NPCObjectView.gameObject, new Vector3(-xOffset1 * angleEx, yOffset1, 0.0f));
            Script_Functions.objAddChild(Obj1, Attacker.NPCObjectView.gameObject, 1); // 绑定对象
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            float MoveAngle = 0.05f;
            // The rotation step is 0.05 with its sign taken from angleEx, so the light turns in
            // opposite directions for the two facings.
            Script_Functions.objRotationWith(Attacker, Defender, Obj1, Vector3.up, angleEx > 0 ? MoveAngle : -MoveAngle, 360.0f, false);

            // 动画
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, Vector3.one * 2.0f, Vector3.one * 4.0f, 30, 0);
            // The three scale fades alternate 2→4, 4→2 and 2→4 on the same object, each with a
            // larger last argument (0, 45, 90). Together they make the light pulse. The fade-out
            // after them uses 110.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, Vector3.one * 4.0f, Vector3.one * 2.0f, 30, 45);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, Vector3.one * 2.0f, Vector3.one * 4.0f, 30, 90);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 10, 110);

            yield return new WaitForSeconds(0.4167f);

            // 创建攻击后的白色光
            float xOffset1add = 0.25f;
            float yOffset1add = 0.1f;
            // With angleEx = 1 this offset is (-0.25, -1.4, 0). Obj3 below uses the same effect
            // number at (-0.5, -1.3, 0), a little further out and higher.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708036, Attacker.NPCObjectView.gameObject, new Vector3(-(xOffset1 + xOffset1add) * angleEx, yOffset1 + yOffset1add, 0.0f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * -2.0f);

            // 动画
            Script_Functions.objSetAnimaSpeed(Obj2, 24);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj2, Vector3.one, Vector3.one * 2.0f, 20, 24);

            // 创建攻击后的蓝色光
            float xOffset2add = 0.5f;
            float yOffset2add = 0.2f;
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708036, Attacker.NPCObjectView.gameObject, new Vector3(-(xOffset1 + xOffset2add) * angleEx, yOffset1 + yOffset2add, 0.0f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * -1.0f);

            // 动画
            Script_Functions.objSetAnimaSpeed(Obj3, 24);
            // Obj3 slides 0.3 units sideways in the facing direction. The slide starts 0.4 s after
            // this call, lasts 0.3 s, and Move1028 ends the object's life when it finishes.
            objMehaviour.StartCoroutine(Move1028(Obj3, Obj3.transform.localPosition, Obj3.transform.localPosition + new Vector3(0.3f * angleEx, 0.0f, 0.0f), 0.4f, 0.3f));

            // 创建魔法剑阵_上
            float yOffset4 = -4.0f;
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708038, Defender.NPCObjectView.gameObject, new Vector3(0.0f, yOffset4, 0.0f));
            // The negative x scale for angleEx = 1 mirrors the upper array, as in the 1027
            // shockwave.
            Script_Functions.objSetScale(Obj4, new Vector3(-4.0f * angleEx, 4.0f, 4.0f));

            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * -4.0f);
            // The start and end values are reversed compared with the other fades, so this array
            // fades in from 0 to 255 while the others fade out.
            Script_Functions.objSetMixerFade(objMehaviour, Obj4, 0, 255, 10, 0);
            Script_Functions.objAddChild(Obj4, Defender.NPCObjectView.gameObject, 1); // 绑定对象

            // 创建魔法剑阵_下
            float yOffset5 = -8.0f;
            // The lower array starts 8 units below the defender, 4 below the upper one. It is
            // bound to the defender and then driven downward.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708039, Defender.NPCObjectView.gameObject, new Vector3(0.0f, yOffset5, 0.0f));
            Script_Functions.objSetScale(Obj5, Vector3.one * 2.0f);
            Script_Functions.objSetAnimaSpeed(Obj5, 36);

            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objAddChild(Obj5, Defender.NPCObjectView.gameObject, 1); // 绑定对象
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj5, Vector3.down, 4.0f, false);

            yield return new WaitForSeconds(0.7f);
            // Both arrays start fading out at the same moment, 0.7 s after they appeared.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 10, 0);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 10, 0);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

            #endregion

            yield break;
        }

        /// <summary>
        /// Plays the hit effect for skill 1028 on the defender. The effect is bound to the
        /// defender, its animation is sped up, and it fades out. hitIndex is not used.
        /// </summary>
        protected IEnumerator SkillHit1028(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            #region 表现开始

            // 创建受击特效
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708037, Defender.NPCObjectView.gameObject, Vector3.zero);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objSetScale(Obj1, Vector3.one * 2.0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 1); // 绑定对象

            Script_Functions.objSetAnimaSpeed(Obj1, 30);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 10, 20);

            #endregion

            yield break;
        }
        #endregion

        #region NO.1029
        // 怒剑灵血诀
        protected IEnumerator ArrowDown1029(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 HisPosition)
        {
            #region 表现开始

            // The strike point is the defender's position plus a random offset. x varies by up to
            // ±2.88 (4 × 0.72) and y by up to ±2.016 (3 × 0.672). The sword light alone is raised
            // a further yOffset of 3 units above that point.
            float xOffset = 0.0f;
            float yOffset = 3.0f;

            float RandomX = UnityEngine.Random.Range(-4.0f * 0.72f, 4.0f * 0.72f);
            float RandomY = UnityEngine.Random.Range(-3.0f * 0.672f, 3.0f * 0.672f);
            // Depth is tied to height by a fixed positive factor, and z has RandomZ subtracted
            // below. So the higher the strike point, the lower its z.
            float RandomZ = RandomY * Mathf.Cos(45.0f);

            Vector3 ArrowTargetPosition = Defender.NPCObjectView.gameObject.transform.position;

            // 创建剑光=========================
            GameObject ArrowObj = Script_Functions.objCreateObject(objMehaviour.transform, 708047, new Vector3(ArrowTargetPosition.x + xOffset + RandomX, ArrowTargetPosition.y + yOffset + RandomY, ArrowTargetPosition.z - RandomZ));
            Script_Functions.objTranslateTo(ArrowObj, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, ArrowObj, 255, 0, 10, 20 + 2);
            Script_Functions.objSetScale(ArrowObj, new Vector3(6, 6, 6));

            // 13/60 s is about 0.217 s, after which the scroll layer appears.
            yield return new WaitForSeconds(13.0f / 60.0f);

            // 卷轴
            GameObject SrollObj = Script_Functions.objCreateObject(objMehaviour.transform, 708044, new Vector3(ArrowTargetPosition.x + RandomX, ArrowTargetPosition.y + RandomY, ArrowTargetPosition.z - RandomZ));
            Script_Functions.objSetAnimaSpeed(SrollObj, 16);
            Script_Functions.objTranslateTo(SrollObj, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, SrollObj, 255, 0, 4, 12);
            Script_Functions.objSetScale(SrollObj, Vector3.one * 4.0f);

            yield return new WaitForSeconds(0.2f);

            // 创建冲击光
            GameObject LightingObj = Script_Functions.objCreateObject(objMehaviour.transform, 708045, new Vector3(ArrowTargetPosition.x + RandomX, ArrowTargetPosition.y + RandomY, ArrowTargetPosition.z - RandomZ));
            Script_Functions.objTranslateTo(LightingObj, Camera.mainCamera.gameObject, Vector3.forward * -4.0f);
            Script_Functions.objSetScale(LightingObj, Vector3.one * 2.0f);
            // Both the flash and the explosion are given a life of 9, while the other layers are
            // removed through fade-outs.
            Script_Functions.objSetLife(LightingObj, 9);

            yield return new WaitForSeconds(0.1f);

            // 创建爆破特效
            GameObject ExpObj = Script_Functions.objCreateObject(objMehaviour.transform, 708046, new Vector3(ArrowTargetPosition.x + RandomX, ArrowTargetPosition.y + RandomY, ArrowTargetPosition.z - RandomZ));
            Script_Functions.objTranslateTo(ExpObj, Camera.mainCamera.gameObject, Vector3.forward * -5.0f);
            Script_Functions.objSetScale(ExpObj, Vector3.one * 3.0f);
            Script_Functions.objSetLife(ExpObj, 9);

            // This shatter uses the same effect number, camera offset, scale fade and animation
            // speed as in Buster1027, but grows to 4 in place of 3.
            GameObject ShackObj = Script_Functions.objCreateObject(objMehaviour.transform, 701803, new Vector3(ArrowTargetPosition.x + RandomX, ArrowTargetPosition.y + RandomY, ArrowTargetPosition.z - RandomZ));
            Script_Functions.objTranslateTo(ShackObj, Camera.mainCamera.gameObject, Vector3.back * -4.0f);
            Script_Functions.objSetScaleFade(objMehaviour, ShackObj, Vector3.one, Vector3.one * 4.0f, 20, 0);
            Script_Functions.objSetAnimaSpeed(ShackObj, 15);

            #endregion

            yield break;
        }

        protected IEnumerator SkillCast1029(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            #region 表现结束
            #endregion
            #region 表现结束

            #endregion
            
            // Produces no effects and completes on its first step.
            yield break;
        }
        #endregion
    }
}
