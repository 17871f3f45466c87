/*
 * Plays the attacker-side animation and effects and the defender-side hit effects for the numbered
 * skills 50155 through 50162, as Unity coroutines in a partial SkillScript. Each SkillMagic method
 * creates an empty object under the SkillShell transform and returns early if the attacker is
 * dead. It then drives the attacker through named animation clips separated by WaitForSeconds
 * pauses and spawns an effect or sword slash. Unless the attacker died, it ends by switching to a
 * looping idle and passing the empty object to objSetLife with 0. Each SkillHit method reads the
 * defender's hurt tag position, spawns a numbered effect there, plays a hit sound and calls
 * objFlashCos on the defender. Blin50161 is a helper that SkillMagic50161 and SkillMagic50162
 * start alongside themselves; it spawns small effects at the attacker's point tag on a fixed time
 * step.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

using Solleren;
using Solleren.Characters;

using Oblefen.GameData;
using Oblefen.Defines;


namespace Effect.Function
{
    /// <summary>
    /// 用来储存技能特效动画的播放、以及表现，
    /// 播放技能效果、碰撞效果、其他表现
    /// </summary>
    public partial class SkillScript
    {
        #region "技能表现相关"


        /// <summary>
        /// Runs about 0.8 s of WaitForSeconds on the attacker side: 0.2 s holding the first pose of
        /// at004, then the first piece of at004 at speed 20 for 0.3 s, then the second piece with
        /// the effect and sound, and idle after another 0.3 s.
        /// </summary>
        protected IEnumerator SkillMagic50155(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Created before the dead check, so an early exit below leaves this object without the
            // objSetLife call made at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // angleEx ends as 1 only when the attacker's angle is exactly 90; any other value,
            // such as 270 or 89.9, gives -1, and it is used below to mirror the effect's side
            // offset and X scale together.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            // Speed 0 holds at004 on its starting pose during the 0.2 s wait;
            // objResetAnimationSpeed then lifts that before the clip is split.
            Script_Functions.objSetAnimation(Attacker, "at004", WrapMode.Default);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);

            // at004 is split into two clips over consecutive integer ranges, 0 to 5 here and 6 to
            // 12 below, so each part can be started on its own with its own timing.
            Script_Functions.objAddClipAnim(Attacker, "at004", "at004_1", 0, 5);
            Script_Functions.objSetAnimation(Attacker, "at004_1", WrapMode.Default);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            //出刀光
            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at004", "at004_2", 6, 12);
            Script_Functions.objSetAnimation(Attacker, "at004_2", WrapMode.Default, 0.2f);
            // With angleEx 1 the effect is placed at (-0.5, -0.8, 0) from the attacker and gets X
            // scale -3; with angleEx -1 it is at (0.5, -0.8, 0) with X scale 3, so offset and
            // mirroring always flip together.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705018, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.5f, -0.8f, 0));
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 3f, 3f, 3f));
            // Passes the main camera and 5 units along Vector3.back; the same call follows each
            // objCreateObject and objCreateObjectRelative spawn in these methods.
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd001", 1.0f);

            yield return new WaitForSeconds(0.3f);

            // Checked again after the last wait because the attacker can die while the coroutine
            // is suspended; on this exit the idle switch and the objSetLife of Obj are skipped.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            // Passing 0 to objSetLife on the empty object is the last step of every SkillMagic
            // method that reaches its end.
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Runs the defender side of one hit and finishes in the same frame it starts, since it
        /// reaches yield break without yielding a value.
        /// </summary>
        protected IEnumerator SkillHit50155(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // AVATAR defenders are looked up with the PC tag index and every other type with the
            // NPC tag index, so the hurt position comes from the tag set matching the defender's
            // model.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Effect 700503 is paired with 3f in objFlashCos here and in SkillHit50157, while the
            // 700020 and 700017 hits below pass 2f.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f);

            yield break;
        }

        /// <summary>
        /// Runs about 1.0 s on the attacker side (waits of 0.2, 0.1, 0.2 and 0.5 s); at001 is cut
        /// into four consecutive ranges, 0 to 4, 5 to 10, 11 to 12 and 13 to 23, each played at
        /// speed 20.
        /// </summary>
        protected IEnumerator SkillMagic50156(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Default);
            // Resets the speed before the first clip so a speed left on the attacker's view object
            // from an earlier call does not carry into at001.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Default, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            yield return new WaitForSeconds(0.2f);

            // Re-adds at001_1 under the same name with the next range, so the play call right
            // after it uses 5 to 10 instead of 0 to 4; at001_2 is handled the same way below.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 5, 10);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Default, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            // With angleEx 1 the effect sits at (-0.2, -0.9, 0) from the attacker with X scale -3;
            // with -1 it sits at (0.2, -0.9, 0) with X scale 3.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705039, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.2f, -0.9f, 0));
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 3f, 3f, 3f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 11, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Default, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // Two sword sounds are cued on the attacker, swd014 here with the third range and
            // swd015 with the fourth, 0.2 s apart.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd014", 1.0f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 13, 23);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Default, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd015", 1.0f);

            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Spawns its effect at a random offset from the hurt tag, so repeated hits do not land on
        /// the same spot.
        /// </summary>
        protected IEnumerator SkillHit50156(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Random.Range with floats can return either end, so each offset lies in [-0.3, 0.3];
            // for example -0.12 and 0.25 place the effect at Position + (-0.12, 0.25, 0), with Z
            // unchanged.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0));

            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);

            yield break;
        }

        /// <summary>
        /// Runs about 1.0 s on the attacker side: at002 frames 0 to 5 at speed 20 for 0.5 s, then 6
        /// to 16 at speed 60 with the effect and sound for another 0.5 s.
        /// </summary>
        protected IEnumerator SkillMagic50157(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Default);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Default);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            yield return new WaitForSeconds(0.5f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 16);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Default, 0.2f);
            // Speed 60 here against 20 for the first piece plays the second, longer range three
            // times as fast.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 60);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705042, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.2f, -0.8f, 0));
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 3f, 3f, 3f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd011", 1.0f);

            // Called after the effect has been positioned, scaled and given its camera offset,
            // passing the attacker's view object and 3.
            Script_Functions.objAddChild(Obj2, Attacker.NPCObjectView.gameObject, 3);

            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Same steps as SkillHit50155 except that objFlashCos is called before the sound and the
        /// camera offset rather than after them.
        /// </summary>
        protected IEnumerator SkillHit50157(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Uses a sword slash attached to the attacker instead of a spawned effect: 0.2 s into
        /// at001_1, the slash appears as at001_2 starts, and 0.3 s later it is passed to objDetach.
        /// </summary>
        protected IEnumerator SkillMagic50158(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Default);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Default, 0.2f);

            yield return new WaitForSeconds(0.2f);

            // Loads the slash material from GData.dataLoadManager by a numeric id and a string;
            // SkillMagic50159 loads the same pair and SkillMagic50160 a different one.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790024");
            // The returned slash object is also the source of the act003 sound and is later passed
            // to objDetach, so it has to be held until after the wait.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1f, 0.3f, 0.2f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(TempObj01, "act003", 1.0f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Default, 0.2f);

            // This check runs before the 0.3 s wait, so if the attacker dies during that wait the
            // detach and idle switch still run; an exit here skips objDetach for the slash.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            yield return new WaitForSeconds(0.3f);
            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Spawns effect 700020 with hit000 and a 2f flash; SkillHit50159 repeats these steps with
        /// the same values.
        /// </summary>
        protected IEnumerator SkillHit50158(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Same shape as SkillMagic50158 but splits at002 at 0 to 6 and 7 to 12 and plays act004.
        /// </summary>
        protected IEnumerator SkillMagic50159(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Default);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Default, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790024");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1f, 0.3f, 0.2f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(TempObj01, "act004", 1.0f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 12);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Default, 0.2f);

            yield return new WaitForSeconds(0.3f);

            // Checked after the 0.3 s wait, so a death during that wait skips objDetach, the idle
            // switch and the objSetLife of Obj.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        protected IEnumerator SkillHit50159(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Plays at003 whole with no split and creates the slash in the same frame, then waits 0.5
        /// s before detaching it and switching to idle.
        /// </summary>
        protected IEnumerator SkillMagic50160(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.Default);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790034");

            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1f, 0.3f, 0.2f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(TempObj01, "swd001", 1.0f);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            yield return new WaitForSeconds(0.5f);
            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Ends with yield return null instead of yield break, so every effect is issued on the
        /// first step and the coroutine itself finishes one frame later.
        /// </summary>
        protected IEnumerator SkillHit50160(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield return null;
        }

        /// <summary>
        /// Spawns one small effect at the attacker's TAGPOINT01 every deltatime seconds for time
        /// seconds, paced by GData.gameMainTotalTime rather than WaitForSeconds.
        /// </summary>
        protected IEnumerator Blin50161(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, float time, float deltatime)
        {
            // now fixes the end of the window at now + time; lasttime starts equal to now, so the
            // first spawn happens only once deltatime has passed.
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            while (GData.gameMainTotalTime < now + time)
            {
                // When the next step is not yet due, the loop waits one frame and checks again.
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                    continue;
                }
                // lasttime advances by one step instead of jumping to the current time, so a long
                // frame catches up: with a 0.02 step and 0.05 elapsed since the start, spawns are
                // made for the T+0.02 and T+0.04 steps in the same frame before it yields. A 0.3 s
                // window at 0.02 gives about fifteen spawns.
                lasttime += deltatime;

                Vector3 Position = Vector3.zero;
                if (Attacker.type == NPC_TYPE.AVATAR)
                {
                    Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);
                }
                else
                {
                    Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);
                }

                // The tag position is read again on every pass, so the spawned effects follow the
                // attacker as it moves; each gets scale 0.2 and life 10.
                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 705014, Position);

                Script_Functions.objSetLife(Obj1, 10);

                Script_Functions.objSetScale(Obj1, new Vector3(0.2f, 0.2f, 0.2f));
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            }
            yield break;
        }
        /// <summary>
        /// Starts Blin50161 alongside the second half of at001, attaches a larger effect to the
        /// attacker at the same tag, and returns to idle 0.3 s later.
        /// </summary>
        protected IEnumerator SkillMagic50161(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Default);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5);

            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Default, 0.2f);
            yield return new WaitForSeconds(0.2f);
            // Started on objMehaviour and not waited on, so it runs beside this coroutine; its 0.3
            // s window with a 0.02 step matches the 0.3 s wait below, and it does not consult
            // IsDead.
            objMehaviour.StartCoroutine(Blin50161(objMehaviour,Attacker,0.3f, 0.02f));
            // Uses the same 705014 id as Blin50161's copies, attached at TAGPOINT01 with scale
            // 0.15 and life 20 against their 0.2 and 10.
            GameObject obj10 = Script_Functions.objAttachToTagEx(Attacker, 705014, MODELTAGINDEX_NPC.TAGPOINT01);
            Script_Functions.objSetScale(obj10, new Vector3(0.15f, 0.15f, 0.15f));
            Script_Functions.objSetLife(obj10, 20);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act006", 1.0f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 11);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Default, 0.2f);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Spawns effect 700017 with hit002 and a 2f flash; SkillHit50162 repeats these steps with
        /// the same values.
        /// </summary>
        protected IEnumerator SkillHit50161(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Same sequence as SkillMagic50161 but on at002, split at 0 to 5 and 6 to 12, with act006
        /// played after the second clip starts instead of before it.
        /// </summary>
        protected IEnumerator SkillMagic50162(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Default);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5);

            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Default, 0.2f);

            yield return new WaitForSeconds(0.2f);

            objMehaviour.StartCoroutine(Blin50161(objMehaviour, Attacker, 0.3f, 0.02f));
            GameObject obj10 = Script_Functions.objAttachToTagEx(Attacker, 705014, MODELTAGINDEX_NPC.TAGPOINT01);
            Script_Functions.objSetScale(obj10, new Vector3(0.15f, 0.15f, 0.15f));
            Script_Functions.objSetLife(obj10, 20);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 12);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Default, 0.2f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act006", 1.0f);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }


        /// <summary>
        /// Defender-side hit for 50162, finishing in the frame it starts.
        /// </summary>
        protected IEnumerator SkillHit50162(SkillShell objMehaviour, global::Solleren.Characters.NPCCharacter Attacker, global::Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        #endregion
    }
}
