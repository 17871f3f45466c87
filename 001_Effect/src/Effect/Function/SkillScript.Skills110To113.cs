/*
 * Builds the staged visual and sound sequences for skills 110 to 113 as Unity coroutines run on
 * the SkillShell passed in as objMehaviour, which also serves as the parent transform for every
 * spawned effect. Each magic coroutine reads the attacker's facing once, turns it into a sign
 * (angleEx) that mirrors offsets and scales, and then alternates effect creation with timed waits
 * while driving the attacker's animation. Skills 111 and 112 launch a projectile that traces to
 * the defender and, on collision, runs a DoEvent (ArrowFadeOut or FadeOut112). The hit coroutines
 * place an effect at the defender's hurt tag, flash the defender white and play a sound. The Blin
 * helpers emit particles on a fixed interval measured against the shared clock
 * GData.gameMainTotalTime, not the frame count.
 */
using Solleren.Characters;
using Effect;
using Effect.Function;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillMagic110(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Anchor object parented to the skill shell; its lifetime is set right after creation
            // and nothing else in this coroutine is attached to it.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300U);

            //攻撃側の向きを取得
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // angleEx becomes 0.9 when the attacker faces exactly 90 degrees and -0.9 otherwise,
            // because the float comparison is exact, so an angle of 89.9 takes the negative
            // branch. Example: facing 90 gives an Obj11 offset x of 0.9 * 0.5 = 0.45 and a scale x
            // of -0.9 * 4 = -3.6, and the other facing mirrors both.
            float angleEx = 1f;
            if (Angle == 90f)
            {
                angleEx = angleEx * 0.9f;
            }
            else
            {
                angleEx = angleEx * -0.9f;
            }

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.1f);
            //オブジェクト生成処理
            //画面手前に出す効果（納刀＋動き出し）
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700117U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(angleEx * 0.5f, -1.5f, 0f),
                false);
            // The x scale uses -angleEx, the sign opposite to the position offset, so the sprite
            // flips horizontally together with the attacker's facing.
            Script_Functions.objSetScale(Obj11,
                new Vector3(-angleEx * 4f, 4f, 4f));
            // Obj11 is moved back by 5 relative to the main camera, while Obj12 moves forward by
            // 5, so the two front effects sit on opposite sides along the camera axis.
            Script_Functions.objTranslateTo(
                Obj11,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            // Fades the mixer value from 255 down to 0 with the same arguments used for Obj12
            // below, so both front effects vanish together.
            Script_Functions.objSetMixerFadeOut(
                objMehaviour,
                Obj11,
                255, 0, 20u, 0U);
            Script_Functions.objPlaySoundEffect(Obj11, "swd038", 1f, false);

            // Second front effect, placed 0.2 lower than Obj11 and at three quarters of its scale.
            GameObject Obj12 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700116U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(angleEx * 0.5f, -1.7f, 0f),
                false);
            Script_Functions.objSetScale(Obj12,
                new Vector3(-angleEx * 3f, 3f, 3f));
            Script_Functions.objTranslateTo(
                Obj12,
                Camera.mainCamera.gameObject,
                Vector3.forward * 5f);
            Script_Functions.objSetMixerFadeOut(
                objMehaviour,
                Obj12,
                255, 0, 20u, 0U);

            // A 0.2 s pause lets the front effects play before the frozen animation resumes at
            // speed 10, together with the swing sound.
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Script_Functions.objPlaySoundEffect(
                Attacker.NPCObjectView.gameObject,
                "swd027",
                1f,
                false);

            #region SkillStart
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030U, "790031");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(
                Attacker,
                MODELTAGINDEX_PC.TAGRHAND,
                1f,
                1f,
                0.2f,
                true,
                0u,
                useMaterial,
                Vector3.down);

            yield return new WaitForSeconds(0.17f);
            // From here, three waves of effects follow at x offsets of -angleEx times 1, 1.5 and
            // 2, with 0.05 s between waves. Example: with angleEx = -0.9, the 700114 effects land
            // at x = 0.9, 1.35 and 1.8 and march outward. Obj1 uses -angleEx, so it lands on the
            // side opposite Obj11.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700113u,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 0.7f, -1f, 0f),
                false);
            Script_Functions.objSetScale(Obj1,
                new Vector3(-angleEx * 4f, 4f, 4f));
            Script_Functions.objTranslateTo(
                Obj1,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700114u,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 1f, -2.3f, 0f),
                false);
            Script_Functions.objSetScale(Obj2,
                new Vector3(-angleEx * 3f, 4f, 4f));
            Script_Functions.objTranslateTo(
                Obj2,
                Camera.mainCamera.gameObject,
                Vector3.back * 4f);
            // Each 700114 effect plays the same swing sound, so the three waves give three audible
            // hits.
            Script_Functions.objPlaySoundEffect(Obj2, "swd027", 1f, false);
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700115U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 1f, 0.1f, 0f),
                false);
            Script_Functions.objSetScale(Obj3,
                new Vector3(-angleEx * 2f, 2f, 2f));
            Script_Functions.objTranslateTo(
                Obj3,
                Camera.mainCamera.gameObject,
                Vector3.forward * 4f);
            // Each 700115 effect plays at animation speed 20 and fades its mixer up from 0 to 255,
            // the reverse of the earlier fade-outs, so it appears instead of popping in.
            Script_Functions.objSetAnimaSpeed(Obj3, 20);
            Script_Functions.objSetMixerFade(
                objMehaviour,
                Obj3,
                0, 255, 10u, 0U);

            yield return new WaitForSeconds(0.05f);
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700114U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 1.5f, -2.3f, 0f),
                false);
            Script_Functions.objSetScale(Obj4,
                new Vector3(-angleEx * 3f, 4f, 4f));
            Script_Functions.objTranslateTo(
                Obj4,
                Camera.mainCamera.gameObject,
                Vector3.back * 4f);
            Script_Functions.objPlaySoundEffect(Obj4, "swd027", 1f, false);
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700115U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 1.5f, 0.1f, 0f),
                false);
            Script_Functions.objSetScale(Obj5,
                new Vector3(-angleEx * 2f, 2f, 2f));
            Script_Functions.objTranslateTo(
                Obj5,
                Camera.mainCamera.gameObject,
                Vector3.forward * 5f);
            Script_Functions.objSetAnimaSpeed(Obj5, 20);
            Script_Functions.objSetMixerFade(
                objMehaviour,
                Obj5,
                0, 255, 10u, 0U);

            yield return new WaitForSeconds(0.05f);
            GameObject Obj6 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700114U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 2f, -2.3f, 0f),
                false);
            Script_Functions.objSetScale(Obj6,
                new Vector3(-angleEx * 3f, 4f, 4f));
            Script_Functions.objTranslateTo(
                Obj6,
                Camera.mainCamera.gameObject,
                Vector3.back * 4f);
            Script_Functions.objPlaySoundEffect(Obj6, "swd027", 1f, false);
            GameObject Obj7 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700115U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 2f, 0.1f, 0f),
                false);
            Script_Functions.objSetScale(Obj7,
                new Vector3(-angleEx * 2f, 2f, 2f));
            Script_Functions.objTranslateTo(
                Obj7,
                Camera.mainCamera.gameObject,
                Vector3.forward * 5f);
            Script_Functions.objSetAnimaSpeed(Obj7, 20);
            Script_Functions.objSetMixerFade(
                objMehaviour,
                Obj7,
                0, 255, 10u, 0U);

            // After a last 0.2 s, the slash trail is detached and the attacker blends back into
            // the looping idle animation. The whole sequence takes 0.1 + 0.2 + 0.17 + 0.05 + 0.05
            // + 0.2 = 0.77 s.
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            #endregion
        }
        protected IEnumerator SkillHit110(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            #region ダメージ数値
            // A random jitter of up to 0.2 on x and y keeps repeated hits on the same target from
            // spawning effects at the exact same point.
            float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
            float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);
            Vector3 Position = Vector3.zero;
            // Avatars and other NPCs index their model tags with different enums, so the hurt
            // position is looked up with the enum that matches the defender's type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(
                    ref Position,
                    Defender,
                    MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(
                    ref Position,
                    Defender,
                    MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(
                objMehaviour.transform,
                700020U,
                Position + new Vector3(ranfireX, ranfireY, 0f));
            #endregion

            // Flashes the defender white through objFlashCos, with strength 2; SkillHit111 uses 3
            // with the same other arguments.
            Script_Functions.objFlashCos(
                objMehaviour,
                Defender,
                Color.white,
                2f,
                1,
                0.2f,
                0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            #region 画面手前に出す
            // Moves the hit effect back by 5 relative to the camera, the same offset the swing
            // effects use.
            Script_Functions.objTranslateTo(
                Obj1,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            #endregion
            // One yield leaves the coroutine finished on the next frame.
            yield return null;
        }
        protected IEnumerator Blin111(SkillShell objMehaviour, GameObject ObjAttachTo, float time, float deltatime)
        {
            //弓にパーティクル
            float lasttime = GData.gameMainTotalTime;
            // The loop runs as long as the tracked object exists; Unity's overloaded null
            // comparison also treats a destroyed object as null, so the trail ends when the arrow
            // is destroyed.
            while (ObjAttachTo != null)
            {
                // Emission is paced by the game clock. Because lasttime advances by deltatime
                // rather than jumping to the current time, a slow frame is caught up in the same
                // frame without yielding. Example: with deltatime 0.05, a 0.2 s stall emits four
                // particles back to back. The first particle comes only after one full interval.
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                }
                else
                {
                    // The trail stops as soon as the object's EffectAttributes reports a parent
                    // transform. Objects without that component keep emitting until they are
                    // destroyed.
                    EffectAttributes attribute = ObjAttachTo.GetComponent<EffectAttributes>();
                    if (attribute != null)
                    {
                        if (attribute.m_ParentTransform != null)
                        {
                            break;
                        }
                    }
                    lasttime += deltatime;
                    Vector3 Position = ObjAttachTo.transform.position;
                    // Each particle spawns 0.15 above the object's current position and lives for
                    // 20U. It stays where it was spawned instead of following the object, which
                    // leaves a trail.
                    GameObject Obj1 = Script_Functions.objCreateObject(
                        objMehaviour.transform,
                        700120U,
                        Position + new Vector3(0f, 0.15f, 0f));
                    Script_Functions.objSetLife(Obj1, 20U);
                    Script_Functions.objSetScale(Obj1,
                        new Vector3(0.8f, 0.8f, 0.8f));
                    Script_Functions.objTranslateTo(
                        Obj1,
                        Camera.mainCamera.gameObject,
                        Vector3.forward * 5f);
                }
            }
        }
        /// <summary>
        /// Skill 111 has no cast phase; the coroutine waits one frame and finishes.
        /// </summary>
        protected IEnumerator SkillCast111(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        protected IEnumerator SkillMagic111(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            //攻撃側の向きを取得
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // Here angleEx is exactly +1 or -1, with the same exact test against 90 degrees as
            // skill 110.
            float angleEx = 1f;
            if (Angle == 90f)
            {
                angleEx = angleEx * 1f;
            }
            else
            {
                angleEx = angleEx * -1f;
            }
           
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //通常弓呼び出し
            GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614009u, MODELTAGINDEX_PC.TAGRHAND);
            // The bow is attached to the right-hand tag before the animation starts, because
            // ObjAttachTo later serves as the projectile, the parent of Obj11 and the target of
            // the Blin111 trail.
            Script_Functions.objSetAnimation(Attacker, "w05at00005", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.1f);
            //オブジェクト生成処理
            //画面手前に出す効果（納刀＋動き出し）
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700117U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(angleEx * 0.3f, -1.3f, 0f),
                false);
            Script_Functions.objSetScale(Obj21,
                new Vector3(-angleEx * 4f, 4f, 4f));
            Script_Functions.objTranslateTo(
                Obj21,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            Script_Functions.objSetMixerFadeOut(
                objMehaviour,
                Obj21,
                255, 0, 20u, 0U);
            Script_Functions.objPlaySoundEffect(Obj21, "swd038", 1f, false);

            GameObject Obj22 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700116U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(angleEx * 0.3f, -1.5f, 0f),
                false);
            Script_Functions.objSetScale(Obj22,
                new Vector3(-angleEx * 3f, 3f, 3f));
            Script_Functions.objTranslateTo(
                Obj22,
                Camera.mainCamera.gameObject,
                Vector3.forward * 5f);
            Script_Functions.objSetMixerFadeOut(
                objMehaviour,
                Obj22,
                255, 0, 20u, 0U);

            // Two 0.1 s waits split the draw: the first holds the frozen pose while the front
            // effects play, and the second lets the resumed draw motion run before the release
            // effects.
            yield return new WaitForSeconds(0.1f);

            //引くモーション
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.1f);
            //発射時の効果
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700118u,
                Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx * 1f, -1f, 0f),
                false);
            // Obj1 plays at animation speed 10 and is mirrored by -angleEx like the other effects
            // positioned relative to the attacker.
            Script_Functions.objSetScale(Obj1,
                new Vector3(-angleEx * 3f, 3f, 3f));
            Script_Functions.objTranslateTo(
                Obj1,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj1, 10);
            yield return new WaitForSeconds(0.07f);
            // The release effect is placed relative to the bow, not the attacker, so its x offset
            // is 0 and only its scale carries the facing sign.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700119U,
                ObjAttachTo,
                new Vector3(0f, -0.3f, 0f),
                false);
            Script_Functions.objSetScale(Obj11,
                new Vector3(angleEx * 2f, 2f, 2f));
            // The scale animation goes from (2a, 2.5, 2.5) to (3a, 0, 0), where a is angleEx, so
            // the flash stretches along x while collapsing in y and z.
            Script_Functions.objSetScaleFade(
                objMehaviour,
                Obj11,
                new Vector3(angleEx * 2f, 2.5f, 2.5f),
                new Vector3(angleEx * 3f, 0f, 0f),
                10u, 8u);
            // Obj11 is made a child of the bow so that it travels with the arrow once tracing
            // starts.
            Script_Functions.objAddChild(Obj11, ObjAttachTo, 3u);
            Script_Functions.objPlaySoundEffect(Obj11, "sht011", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj11, "sht020", 1f, false);
            // The trail coroutine is started on the shell, so it outlives this coroutine, and
            // emits one particle every 0.05 s while the bow exists.
            objMehaviour.StartCoroutine(Blin111(objMehaviour, ObjAttachTo, 0.6f, 0.05f));
            // The bow is moved from the hand to the skill shell, so the attacker's animation no
            // longer drags it along during the flight.
            ObjAttachTo.transform.parent = objMehaviour.transform;
            // The shoot speed parameter is divided by 60 before being passed on; for example, a
            // value of 600 becomes 10.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // The bow itself becomes the projectile and homes toward the defender's prefab at the
            // NPC hurt tag.
            Script_Functions.objSetTraceTo(
                Attacker,
                Defender,
                ObjAttachTo,
                Defender.prefabobject,
                MODELTAGINDEX_NPC.TAGHURT,
                speed,
                1f,
                true,
                false);
            // On collision, ArrowFadeOut runs with the bow as the object to handle.
            Script_Functions.objSetCollideEvent(
                objMehaviour,
                Attacker,
                Defender,
                ObjAttachTo,
                new DoEvent(ArrowFadeOut));
            // The attacker returns to idle 0.2 s after the release, while the arrow may still be
            // in flight.
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetAnimation(
                Attacker,
                PLAY_ANIME.IDLE,
                WrapMode.Loop,
                0.2f);
            Script_Functions.objSetLife(Obj, 300U);
        }
        protected IEnumerator SkillHit111(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            #region ダメージ数値
            // Skill 111's hit effect is placed exactly at the hurt tag, with no random jitter.
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(
                    ref Position,
                    Defender,
                    MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(
                    ref Position,
                    Defender,
                    MODELTAGINDEX_NPC.TAGHURT);
            }
            // The effect created here is the object that receives the hit sound and the camera
            // offset below.
            GameObject Obj1 = Script_Functions.objCreateObject(
                objMehaviour.transform,
                700310U,
                Position);
            #endregion

            Script_Functions.objFlashCos(
                objMehaviour,
                Defender,
                Color.white,
                3f,
                1,
                0.2f,
                0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f, false);

            #region 画面手前に出す
            Script_Functions.objTranslateTo(
                Obj1,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            #endregion
            yield return null;
        }
        /// <summary>
        /// Skill 112 has no cast phase; the coroutine waits one frame and finishes.
        /// </summary>
        protected IEnumerator SkillCast112(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        protected IEnumerator SkillMagic112(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            //攻撃側の向きを取得
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx is +1 when facing exactly 90 degrees and -1 otherwise.
			float angleEx = 1f;
			if (Angle == 90f)
			{
				angleEx = angleEx*1f;
			}
			else
			{
				angleEx = angleEx *(-1f);
			}
			
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "w02at00006", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.1f);
            //オブジェクト生成処理
            //画面手前に出す効果（納刀＋動き出し）
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700117U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(angleEx *0.5f, -1.7f, 0f),
                false);
            Script_Functions.objSetScale(Obj21,
                new Vector3(-angleEx * 4f, 4f, 4f));
            Script_Functions.objTranslateTo(
                Obj21,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            Script_Functions.objSetMixerFadeOut(
                objMehaviour,
                Obj21,
                255, 0, 20u, 0U);
            Script_Functions.objPlaySoundEffect(Obj21, "swd038", 1f, false);

            GameObject Obj22 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700116U,
                Attacker.NPCObjectView.gameObject,
                new Vector3(angleEx *0.5f, -1.9f, 0f),
                false);
            Script_Functions.objSetScale(Obj22,
                new Vector3(-angleEx * 3f, 3f, 3f));
            Script_Functions.objTranslateTo(
                Obj22,
                Camera.mainCamera.gameObject,
                Vector3.forward * 5f);
            Script_Functions.objSetMixerFadeOut(
                objMehaviour,
                Obj22,
                255, 0, 20u, 0U);

            // The frozen pose is held for 0.2 s here, twice as long as in skill 111.
            yield return new WaitForSeconds(0.2f);

            //引くモーション
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.1f);
            //発射時の効果
            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0u, MODELTAGINDEX_PC.TAGRHAND);
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                701801U,
                Empty,
                new Vector3(0f, 0f, 0f),
                false);
            // The projectile's x scale uses +angleEx, without the negation applied to the effects
            // positioned relative to the attacker.
            Script_Functions.objSetScale(ObjAttachTo,
                new Vector3(angleEx*1f, 1f, 1f));
            Script_Functions.objAddChild(ObjAttachTo, Empty, 1U);
            EffectBillBoard billboard = ObjAttachTo.GetComponent<EffectBillBoard>();
            // The billboard is set to loop only when the component exists, so the projectile keeps
            // animating for its whole flight instead of playing once.
            if (billboard != null)
            {
                billboard._loop = true;
            }
            Script_Functions.objPlaySoundEffect(ObjAttachTo, "cg074", 1f, false);
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(
                objMehaviour.transform,
                700123U,
                Empty,
                new Vector3(0f, 0f, 0f),
                false);
            Script_Functions.objSetScale(Obj11,
                new Vector3(angleEx*2f, 2f, 2f));
            // Both visuals are attached to Empty before it is moved off the hand, so they fly with
            // it and FadeOut112 can find them as children.
            Script_Functions.objAddChild(Obj11, Empty, 1U);
            // Moving Empty under the shell stops it from following the hand animation during
            // tracing.
            Empty.transform.parent = objMehaviour.transform;
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            Script_Functions.objSetTraceTo(
                Attacker,
                Defender,
                Empty,
                Defender.prefabobject,
                MODELTAGINDEX_NPC.TAGHURT,
                speed,
                1f,
                true,
                false);
            // On collision, FadeOut112 receives Empty's transform and fades out its children.
            Script_Functions.objSetCollideEvent(
                objMehaviour,
                Attacker,
                Defender,
                Empty,
                new DoEvent(FadeOut112));
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetAnimation(
                Attacker,
                PLAY_ANIME.IDLE,
                WrapMode.Loop,
                0.2f);
            // Once the animation has returned to idle, the anchor's lifetime is set to 0U.
            Script_Functions.objSetLife(Obj, 0U);
        }
        protected IEnumerator FadeOut112(SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender)
        {
            // Each child transform returned for the collided object gets its own 255-to-0 fade
            // with 15u, shorter than the 20u used for the swing effects. For skill 112 these are
            // the looping projectile and Obj11.
            foreach (Transform child in Script_Functions.objGetChildTransform(ObjTransform.gameObject))
            {
                Script_Functions.objSetMixerFadeOut(objMehaviour, child.gameObject, 255, 0, 15u, 0U);
            }
            // The fades are started on the shell, so this coroutine ends at once without waiting a
            // frame.
            yield break;
        }
        protected IEnumerator SkillHit112(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            #region ダメージ数値
            // The jitter here is at most 0.1 on each axis, half the range used by skill 110.
            float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
            float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(
                    ref Position,
                    Defender,
                    MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(
                    ref Position,
                    Defender,
                    MODELTAGINDEX_NPC.TAGHURT);
            }
            // Placement, flash, sound and camera offset match SkillHit110; only the effect id, the
            // sound and the jitter range differ.
            GameObject Obj1 = Script_Functions.objCreateObject(
                objMehaviour.transform,
                700017U,
                Position + new Vector3(ranfireX, ranfireY, 0f));
            #endregion

            Script_Functions.objFlashCos(
                objMehaviour,
                Defender,
                Color.white,
                2f,
                1,
                0.2f,
                0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);

            #region 画面手前に出す
            Script_Functions.objTranslateTo(
                Obj1,
                Camera.mainCamera.gameObject,
                Vector3.back * 5f);
            #endregion
            yield return null;
        }
        //================================
        //sht201の動き 弓持ち手を出す
        protected IEnumerator Blin113(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            //弓にパーティクル
            float now = GData.gameMainTotalTime;
            // The loop ends after the given time, and particles are paced every deltatime with the
            // same catch-up behavior as Blin111.
            float lasttime = now;
            // ranfireX is drawn only once, before the loop, so every particle in this run shares
            // the same horizontal offset from the hand.
            float ranfireX = UnityEngine.Random.Range(-0.2f, -1f);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // The sign convention is the reverse of the magic coroutines: angleEx is -1 when
            // facing exactly 90 degrees and +1 otherwise. Example: at 90 degrees with ranfireX =
            // -0.5, the particles spawn at x + 0.5.
            float angleEx = -1f;
            if (Angle == 90f)
            {
                angleEx = angleEx*1f;
            }
            else
            {
                angleEx = angleEx * (-1f);
            }
            while (GData.gameMainTotalTime < now + time)
            {
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                }
                else
                {
                    lasttime += deltatime;
                    Vector3 Position = Vector3.zero;
                    // Avatars take their position from the right-hand tag, while other NPCs use
                    // the NPC hurt tag; the tag is read again for every particle, so the trail
                    // follows the moving character.
                    if (Attacker.type == NPC_TYPE.AVATAR)
                    {
                        Script_Functions.objGetTagPosition(
                            ref Position,
                            Attacker,
                            MODELTAGINDEX_PC.TAGRHAND);
                    }
                    else
                    {
                        Script_Functions.objGetTagPosition(
                            ref Position,
                            Attacker,
                            MODELTAGINDEX_NPC.TAGHURT);
                    }
                    GameObject Obj1 = Script_Functions.objCreateObject(
                        objMehaviour.transform,
                        700125U,
                        Position + new Vector3(angleEx*ranfireX, 0f, 0f));
                    // Particles live for 30U at scale 0.8 and are pushed forward by 5 relative to
                    // the camera, like the Blin111 particles.
                    Script_Functions.objSetLife(Obj1, 30U);
                    Script_Functions.objSetScale(Obj1,
                        new Vector3(0.8f, 0.8f, 0.8f));
                    Script_Functions.objTranslateTo(
                        Obj1,
                        Camera.mainCamera.gameObject,
                        Vector3.forward * 5f);
                }
            }
        }
        /// <summary>
        /// Skill 113's cast phase also only waits one frame before finishing.
        /// </summary>
        protected IEnumerator SkillCast113(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
    }
}
