/*
 * Plays the animation, effect objects and sounds for skills 113, 114 and 1301 to 1304, as Unity
 * coroutines run on the SkillShell passed in as objMehaviour. Each SkillMagic coroutine works the
 * same way: it derives a facing sign, angleEx, from objGetAngleEx, then puts the attacker's
 * animation and spawned effects on a timeline of WaitForSeconds steps, and finally returns the
 * attacker to a looping idle. Spawned objects are created under objMehaviour.transform. Side
 * coroutines such as Blin113 and Blin114 are started on objMehaviour so they run alongside the
 * main timeline without blocking it. The SkillHit coroutines for 113 and 114 spawn impact effects
 * at the defender's hurt tag with a small random jitter. The SkillCast coroutines here, and the
 * 1301 to 1304 hit coroutines, only wait one frame and end.
 */
using System.Collections;
using UnityEngine;
using Solleren.Characters;
using Oblefen;
using Oblefen.Defines;
using Random = UnityEngine.Random;
using GameData = Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Runs for about 0.7 s in all (0.05 + 0.05 + 0.1 + 0.5). It holds the attacker's pose and
        /// spawns two hand-swing layers, starts the Blin113 coroutine, then resumes the animation.
        /// It then attaches a hand effect and a ground effect, and after 0.5 s releases the hand
        /// attachment and goes back to idle.
        /// </summary>
        protected IEnumerator SkillMagic113(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            // angleEx starts at -1 and keeps that value only when the angle is exactly 90; any
            // other angle, 270 or 89.9 alike, flips it to 1. Every mirrored X offset and X scale
            // below is multiplied by it.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;
            //这是当作父节点的假物体
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The empty object is given a life of 180 so it can serve as the parent of Obj3, which
            // is attached to it further down.
            Script_Functions.objSetLife(Obj, 180);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, "w07at00005", WrapMode.ClampForever, 0.1f);
            // Speed 0 holds the attacker on the newly set clip. The speed is set to 10 about 0.2 s
            // later, after the swing layers and the screen effect have started.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            //要附着的物体
            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGRHAND);

            yield return new WaitForSeconds(0.05f);
            //晃手
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700117, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.3f, -1.2f, 0), false);
            Script_Functions.objSetScale(Obj21, new Vector3(-angleEx * 4, 4, 4));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 255, 0, 10, 0);
            Script_Functions.objPlaySoundEffect(Obj21, "swd038");

            // This second swing layer is smaller (3 against 4) and 0.2 lower than Obj21. It is
            // passed Vector3.forward * 5 where Obj21 gets Vector3.back * 5, so the two layers are
            // offset in opposite directions relative to the main camera.
            GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700116, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.3f, -1.4f, 0), false);
            Script_Functions.objSetScale(Obj22, new Vector3(-angleEx * 3, 3, 3));
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj22, 255, 0, 10, 0);
            yield return new WaitForSeconds(0.05f);
            //屏幕效果
            objMehaviour.StartCoroutine(Blin113(objMehaviour, Attacker, 0.6f, 0.05f));
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012");

            //开始放技能
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700124, Empty, new Vector3(angleEx * 0.3f, 0, 0), false);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 2, 2, 2));
            Script_Functions.objAddChild(ObjAttachTo, Empty, 3);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700126, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetRotation(Obj3, Vector3.up, 35, false);

            // Obj is placed 1.3 below the attacker before Obj3 is reparented to it. Setting
            // transform.parent keeps Obj3's world position, so Obj3 stays where it was spawned.
            Obj.transform.position = Attacker.NPCObjectView.gameObject.transform.position + new Vector3(0, -1.3f, 0);
            Obj3.transform.parent = Obj.transform;
            // Scaling the parent, not Obj3, mirrors Obj3 together with its 35-degree turn about
            // the up axis. With facing 90 the X scale is 1.5; otherwise it is -1.5.
            Script_Functions.objSetScale(Obj, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
            yield return new WaitForSeconds(0.5f);

            // Runs 0.5 s after the effects spawn, giving the hand attachment a life of 0 once the
            // cast finishes.
            Script_Functions.objSetLife(Empty, 0);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            yield break;
        }

        /// <summary>
        /// Spawns two stacked impact effects at one jittered point on the defender, plays two hit
        /// sounds and flashes the defender white. All of the work happens before the first yield.
        /// </summary>
        protected IEnumerator SkillHit113(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // The jitter is drawn once and shared by both effects, so they stay centred on the
            // same point, anywhere within ±0.1 of the hurt tag in X and Y.
            float ranfireX = Random.Range(-0.1f, 0.1f);
            float ranfireY = Random.Range(-0.1f, 0.1f);
            Vector3 Position = Vector3.zero;
            // Avatars and other NPCs index their model tags with different enums, so the hurt tag
            // is looked up with the enum that matches Defender.type.
            if (Defender.type == NPC_TYPE.AVATAR) Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position +new Vector3(ranfireX, ranfireY,0));
            Script_Functions.objPlaySoundEffect(Obj11, "hit003");
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5);
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700127, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit013");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            // Only this second effect is scaled, by 3. Obj11 keeps whatever scale objCreateObject
            // gives it.
            Script_Functions.objSetScale(Obj1, new Vector3(3, 3, 3));
            // Waits one frame and ends; the spawned effects carry on independently of this
            // coroutine.
            yield return null;
            yield break;
        }

        /// <summary>
        /// Spawns a small effect at the attacker's hand every deltatime seconds of
        /// GData.gameMainTotalTime until time seconds have passed. The effects come from a
        /// frame-independent timer rather than one per frame, and deltatime must be positive for
        /// the timer to advance.
        /// </summary>
        protected IEnumerator Blin114(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;

            // Drawn once before the loop, so every spawned effect shares the same vertical offset
            // within ±0.5.
            float ranfireY = Random.Range(-0.5f, 0.5f);
            while (GData.gameMainTotalTime < now + time)
            {
                // Until the next deltatime step is reached, the loop yields a frame and checks
                // again.
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                    continue;
                }

                // lasttime advances by a fixed step rather than jumping to the current time. After
                // a long frame the loop therefore spawns several effects in a row without yielding
                // until it catches up. With time 0.6 and deltatime 0.05, spawns fall at roughly
                // 0.05, 0.10 … 0.55 s, about eleven in all.
                lasttime += deltatime;
                Vector3 Position = Vector3.zero;
                // Avatars use the right-hand tag; other NPCs use their hurt tag instead.
                if (Attacker.type == NPC_TYPE.AVATAR) Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_PC.TAGRHAND);
                else Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGHURT);

                // Placed 0.5 to the side opposite angleEx. For example, facing 90 gives angleEx -1
                // and an X offset of +0.5.
                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700129, Position + new Vector3(-angleEx * 0.5f, ranfireY, 0));
                Script_Functions.objSetLife(Obj1, 30);
                Script_Functions.objSetScale(Obj1, new Vector3(0.8f, 0.8f, 0.8f));
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5);
            }
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends without touching the attacker.
        /// </summary>
        protected IEnumerator SkillCast114(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
            yield break;
        }

        /// <summary>
        /// Runs for about 0.9 s (0.1 + 0.1 + 0.1 + 0.2 + 0.1 + 0.3). It plays a two-part sword
        /// animation with the same hand-swing layers as skill 113 and starts Blin114. It then adds
        /// a sword slash trail and hand effect, hides and re-shows the attacker around two ground
        /// effects, and detaches the trail before returning to idle.
        /// </summary>
        protected IEnumerator SkillMagic114(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;
            //这是当作父节点的假物体
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            //人物动作
            Script_Functions.objSetAnimation(Attacker, "w05at00001", WrapMode.ClampForever, 0.1f);
            // A clip named w05at00001_1 is derived from w05at00001 with range arguments 1 and 4,
            // then played. The second half, with 5 and 12, is derived the same way later.
            Script_Functions.objAddClipAnim(Attacker, "w05at00001", "w05at00001_1", 1, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00001_1", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.1f);
            //晃手
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700117, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.3f, -1.2f, 0), false);
            Script_Functions.objSetScale(Obj21, new Vector3(-angleEx * 4, 4, 4));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 5);
            // Same swing layers as in SkillMagic113, but the fade-out is given 20 instead of 10.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 255, 0, 20, 0);
            Script_Functions.objPlaySoundEffect(Obj21, "swd038");

            GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700116, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.3f, -1.4f, 0), false);
            Script_Functions.objSetScale(Obj22, new Vector3(-angleEx * 3, 3, 3));
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj22, 255, 0, 20, 0);
            yield return new WaitForSeconds(0.1f);
            //屏幕
            objMehaviour.StartCoroutine(Blin114(objMehaviour, Attacker, 0.6f, 0.05f));
            yield return new WaitForSeconds(0.1f);
            //加载砍剑动作
            Script_Functions.objSetAnimation(Attacker, "w05at00001", WrapMode.ClampForever, 0.2f);
            Script_Functions.objAddClipAnim(Attacker, "w05at00001", "w05at00001_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00001_2", WrapMode.ClampForever, 0.2f);
            //剑花
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790033");
            // TempObj01 keeps the slash trail on the right-hand tag so it can be detached 0.5 s
            // later, after the two ground effects.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0.5f, 0.2f, true, 0, useMaterial, Vector3.down);
            //隐藏角色
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0);
            //要附着的物体
            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGRHAND);

            //开始放技能
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700128, Empty, new Vector3(angleEx * 0.2f, 0, 0), false);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 2, 2, 2));
            Script_Functions.objAddChild(ObjAttachTo, Empty, 3);
            Script_Functions.objPlaySoundEffect(ObjAttachTo, "th011");

            yield return new WaitForSeconds(0.2f);
            // Two copies of the same effect are spawned 0.1 s apart, at X offsets angleEx * 1 and
            // angleEx * 1.2. Both are mirrored by -angleEx and played at speed 10, so the second
            // lands a little further out.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700130, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1, -1.1f, 0), false);
            Script_Functions.objSetScale(Obj3, new Vector3(-angleEx * 3, 3, 3));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj3, 10);

            yield return new WaitForSeconds(0.1f);
            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700130, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1.2f, -1.1f, 0), false);
            Script_Functions.objSetScale(Obj13, new Vector3(-angleEx * 3, 3, 3));
            Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj13, 10);

            // Swaps the argument pair of the objModifyAttrib call made 0.3 s earlier.
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);

            yield return new WaitForSeconds(0.3f);
            //让剑恢复
            Script_Functions.objDetach(TempObj01);

            // Gives the hand attachment a life of 0 only after the slash trail has been detached.
            Script_Functions.objSetLife(Empty, 0);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            yield break;
        }

        /// <summary>
        /// Spawns one impact effect within ±0.1 of the defender's hurt tag, flashes the defender
        /// white and plays a hit sound, all before its single one-frame wait.
        /// </summary>
        protected IEnumerator SkillHit114(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = Random.Range(-0.1f, 0.1f);
            float ranfireY = Random.Range(-0.1f, 0.1f);
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR) Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield return null;
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillCast1301(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
            yield break;
        }

        /// <summary>
        /// Runs for about 0.8 s (0.2 + 0.1 + 0.1 + 0.4). It plays one clip at speed 10 and attaches
        /// an effect at the attacker's hurt tag. It then plays two sounds, flashes the defender and
        /// returns to idle.
        /// </summary>
        protected IEnumerator SkillMagic1301(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // Unlike skills 113 and 114, angleEx starts at 1 here, so facing exactly 90 gives 1
            // and any other angle gives -1.
            float angleEx = 1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;
            //这是当作父节点的假物体
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, "w14at00004", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000");
            yield return new WaitForSeconds(0.1f);

            // The effect anchor here is the attacker's hurt tag, looked up with the PC tag enum.
            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701306, Empty, new Vector3(angleEx * -0.1f, -0.2f, 0), false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            // Facing 90 gives an X scale of 2.3 and an X offset of -0.1; any other angle gives
            // -2.3 and +0.1.
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));
            // The fade-out is given 40 and 75 here, where the swing layers of skills 113 and 114
            // use 10 or 20 with 0.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 75);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg019");

            // The defender's flash is issued here, on the magic timeline, because SkillHit1301
            // only waits a frame.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.5f, 0);

            // The two consecutive 0.2 s waits add up to 0.4 s before the idle animation.
            yield return new WaitForSeconds(0.2f);
            yield return new WaitForSeconds(0.2f);

            //人物动作
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends, leaving all effects to SkillMagic1301.
        /// </summary>
        protected IEnumerator SkillHit1301(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield return null;
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillCast1302(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
            yield break;
        }

        /// <summary>
        /// Follows the same steps and timings as SkillMagic1301, with effect 701305 placed at Y
        /// -0.5 instead of -0.2.
        /// </summary>
        protected IEnumerator SkillMagic1302(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;
            //这是当作父节点的假物体
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, "w14at00004", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000");
            yield return new WaitForSeconds(0.1f);

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGHURT);

            // Sits 0.3 lower than the 1301 effect; the X offset is still -0.1 times angleEx.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701305, Empty, new Vector3(angleEx * -0.1f, -0.5f, 0), false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 75);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg019");

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.5f, 0);

            yield return new WaitForSeconds(0.2f);
            yield return new WaitForSeconds(0.2f);

            //人物动作
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillHit1302(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield return null;
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillCast1303(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
            yield break;
        }

        /// <summary>
        /// Follows the same steps and timings as SkillMagic1301, with effect 701307 placed directly
        /// on the anchor.
        /// </summary>
        protected IEnumerator SkillMagic1303(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;
            //这是当作父节点的假物体
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, "w14at00004", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000");
            yield return new WaitForSeconds(0.1f);

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGHURT);

            // angleEx * -0.0F is zero whichever way the attacker faces, so only the X scale below
            // still mirrors this effect.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701307, Empty, new Vector3(angleEx * -0.0F, 0, 0), false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 75);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg019");

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.5f, 0);

            yield return new WaitForSeconds(0.2f);
            yield return new WaitForSeconds(0.2f);

            //人物动作
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillHit1303(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield return null;
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillCast1304(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
            yield break;
        }

        /// <summary>
        /// Follows the same steps and timings as SkillMagic1301, with effect 701312 at X offset
        /// -0.1 times angleEx and Y 0.
        /// </summary>
        protected IEnumerator SkillMagic1304(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90) angleEx *= 1;
            else angleEx *= -1;
            //这是当作父节点的假物体
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            //人物动作
            Script_Functions.objSetAnimation(Attacker, "w14at00004", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000");
            yield return new WaitForSeconds(0.1f);

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGHURT);

            // Keeps the mirrored -0.1 X offset of skill 1301 but has no vertical offset.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701312, Empty, new Vector3(angleEx * -0.1f, 0, 0), false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 75);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg019");

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.5f, 0);

            yield return new WaitForSeconds(0.2f);
            yield return new WaitForSeconds(0.2f);

            //人物动作
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends.
        /// </summary>
        protected IEnumerator SkillHit1304(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield return null;
            yield break;
        }

        /// <summary>
        /// Waits one frame and ends without spawning anything.
        /// </summary>
        protected IEnumerator SkillCast1305(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
            yield break;
        }

    }
}
