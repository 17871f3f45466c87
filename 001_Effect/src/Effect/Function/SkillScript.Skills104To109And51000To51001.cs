/*
 * Holds the per-skill coroutines of SkillScript for skills 104 to 109, 51000 and 51001, split into
 * Cast, Magic and Hit steps. The Magic coroutines drive the attacker: they play and freeze
 * animation clips, swap weapon display, spawn objects, and set the looping idle animation as their
 * last animation step. The non-empty Hit coroutines spawn objects around the defender, flash it
 * and play sounds. Every visible change goes through Script_Functions, and every spawned object is
 * created under objMehaviour.transform. Timing rests on WaitForSeconds, so the order of steps is
 * the order of waits; SkillMagic104 also starts Blin104 as a separate coroutine on the same
 * SkillShell.
 */
using Solleren.Characters;
using Oblefen;
using Oblefen.Defines;
using UnityEngine;
using System.Collections;
using Oblefen.GameData;

namespace Effect.Function
{        
    public partial class SkillScript
    {
        /// <summary>
        /// Spawns object 700313 every deltatime seconds of GData.gameMainTotalTime until time
        /// seconds have passed, at the attacker's right-hand tag for avatars or hurt tag for other
        /// NPCs, each at half scale. With time 0.6 and deltatime 0.01, as SkillMagic104 passes,
        /// that is about 60 spawns.
        /// </summary>
        protected IEnumerator Blin104(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            // now stays fixed as the start, and the end test compares against now + time, so the
            // run length does not depend on how many spawns happen.
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            while (GData.gameMainTotalTime < now + time)
            {
                // Less than a full interval has passed since the last spawn, so wait one frame and
                // test again.
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                    continue;
                }
                // lasttime advances by exactly deltatime rather than jumping to the current time,
                // and the loop does not yield after a spawn. A frame longer than deltatime
                // therefore spawns several objects at once to catch up: with deltatime 0.01 and a
                // 0.033 second frame, three spawns run back to back before the next yield.
                lasttime += deltatime;

                // The tag position is read again for every spawn, so later objects appear where
                // the attacker's tag is at that moment.
                Vector3 Position = Vector3.zero;
                if (Attacker.type == NPC_TYPE.AVATAR)
                    Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_PC.TAGRHAND);
                else
                    Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGHURT);

                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700313, Position);
                Script_Functions.objSetLife(Obj1, 10);
                Script_Functions.objSetScale(Obj1, new Vector3(0.5f, 0.5f, 0.5f));
                // objTranslateTo with the main camera's object and Vector3.back * 5 is applied to
                // most spawned objects in this file.
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            }
        }

        /// <summary>
        /// Does nothing; skill 104's visuals come from SkillMagic104 and SkillHit104.
        /// </summary>
        protected IEnumerator SkillCast104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        protected IEnumerator SkillMagic104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // angleEx here starts at -1 and becomes +1 unless the attacker's angle is exactly 90,
            // the reverse of the sign used by SkillHit108 and the 51000-series methods. At 90 the
            // burst gets x offset -0.5 and x scale +2.2; at any other angle it gets +0.5 and -2.2.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1f;
            if (Angle == 90f)
                angleEx *= 1f;
            else
                angleEx *= -1f;

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // The clip is set and then frozen at speed 0, so the attacker holds its pose through
            // the 0.1 second wait.
            Script_Functions.objSetAnimation(Attacker, "w02at00004", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            yield return new WaitForSeconds(0.1f);

            // Started on objMehaviour rather than yielded, so the trail runs alongside this
            // coroutine: its 0.6 seconds span roughly 0.1 to 0.7 seconds into the skill, while
            // this method carries on to its last step.
            objMehaviour.StartCoroutine(Blin104(objMehaviour, Attacker, 0.6f, 0.01f));
            yield return new WaitForSeconds(0.2f);

            // Undoes the speed 0 set at the start before the cut clip w02at0004_2 is played.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "w02at0004", "w02at0004_2", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w02at0004_2", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.2f);
            // The burst is created half a unit to the side chosen by angleEx, and the x scale
            // below is mirrored by the same sign.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700104, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0, 0), false);
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 2.2f, 2.2f, 2.2f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            // Two sounds are started on the same object in the same frame.
            Script_Functions.objPlaySoundEffect(Obj2, "cg037", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj2, "cg038", 1f, false);

            yield return new WaitForSeconds(0.5f);

            // Reached at about 1.0 seconds (0.1 + 0.2 + 0.2 + 0.5), after which the attacker loops
            // idle.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
        }

        /// <summary>
        /// Builds the hit in stages on the defender. Obj2 appears at once, then three sound pairs
        /// play about 0.01 seconds apart. Next, the second copy Obj2_ is scaled and given an
        /// additive particle shader, and 700107 is moved along Vector3.forward. After 0.2 seconds
        /// 700106 appears, the defender flashes white, and Obj2 is moved again.
        /// </summary>
        protected IEnumerator SkillHit104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Avatars and other NPCs index their tags with different enums, so the hurt tag is
            // looked up through MODELTAGINDEX_PC or MODELTAGINDEX_NPC depending on type.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700105, Defender.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
            Script_Functions.objSetScale(Obj2, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);

            // Obj2_ is created now at the same offset as Obj2, but its scale, camera move and
            // shader are only applied after the three short waits below.
            GameObject Obj2_ = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700105, Defender.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
            Script_Functions.objPlaySoundEffect(Obj2, "gsht003", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj2, "gsht007", 1f, false);
            // Each WaitForSeconds lasts at least one frame, so the three sound pairs are spread
            // over at least three frames even though 0.01 seconds is usually shorter than a frame.
            yield return new WaitForSeconds(0.01f);

            Script_Functions.objPlaySoundEffect(Obj2, "gsht003", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj2, "gsht007", 1f, false);
            yield return new WaitForSeconds(0.01f);

            Script_Functions.objPlaySoundEffect(Obj2, "gsht003", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj2, "gsht007", 1f, false);
            yield return new WaitForSeconds(0.01f);

            Script_Functions.objSetScale(Obj2_, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj2_, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetShader(Obj2_, "Particles/Additive");

            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700107, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetScale(Obj4, new Vector3(3f, 3f, 3f));
            // Unlike the other hit objects, this one is moved with Vector3.forward rather than
            // Vector3.back.
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 5);
            // hit000 plays on Obj2, not on Obj4 which was just created.
            Script_Functions.objPlaySoundEffect(Obj2, "hit000", 1f, false);

            yield return new WaitForSeconds(0.2f);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700106, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.6f), false);
            Script_Functions.objSetScale(Obj3, new Vector3(1.5f, 1.6f, 1.5f));
            // These flash arguments (white, 3, 1, 0.2, 0) are the same ones used in SkillHit106,
            // SkillHit107, SkillHit108 and SkillMagic109.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
            // Obj2 gets a second objTranslateTo, now with twice the earlier offset, Vector3.back *
            // 10.
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 10);
            Script_Functions.objPlaySoundEffect(Obj3, "gsht003", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj3, "gsht007", 1f, false);

            yield break;
        }

        /// <summary>
        /// Empty, like the other Cast coroutines in this file.
        /// </summary>
        protected IEnumerator SkillCast105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Hides the weapon and shows the const display for the whole move. It holds w02at00005
        /// frozen, then plays two cuts of w02at0005 with a sound each, and restores both displays
        /// and idle after about 0.9 seconds (0.3 + 0.2 + 0.4).
        /// </summary>
        protected IEnumerator SkillMagic105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // The weapon and const display are swapped here and swapped back only at the end, so
            // if the coroutine is stopped before then, the swap stays in place.
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);

            Script_Functions.objSetAnimation(Attacker, "w02at00005", WrapMode.ClampForever, 0.3f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            yield return new WaitForSeconds(0.3f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // The two cuts take the ranges 0 to 6 and then 7 to 12 from w02at0005 and are played
            // 0.2 seconds apart.
            Script_Functions.objAddClipAnim(Attacker, "w02at0005", "w02at0005_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w02at0005_1", WrapMode.ClampForever);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act004", 1f, false);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "w02at0005", "w02at0005_2", 7, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w02at0005_2", WrapMode.ClampForever);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act004", 1f, false);

            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
        }

        /// <summary>
        /// A single impact: object 700108 at the defender's head position, a red flash and one
        /// sound, all in the same frame.
        /// </summary>
        protected IEnumerator SkillHit105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700108, Script_Functions.objGetHeadPosition(Defender));
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.6f, 1.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2f, 1, 0.5f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "ctm000", 1f, false);
            yield break;
        }

        /// <summary>
        /// Empty; skill 106 works through SkillMagic106 and SkillHit106.
        /// </summary>
        protected IEnumerator SkillCast106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Plays w02at00008 once and blends back to idle after 0.55 seconds; the impact comes from
        /// SkillHit106.
        /// </summary>
        protected IEnumerator SkillMagic106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            Script_Functions.objSetAnimation(Attacker, "w02at00008", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.55f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.05f);
        }

        /// <summary>
        /// Places object 700109 at z -0.6 from the defender's view, scales it by 2.3, flashes the
        /// defender white and plays cg024.
        /// </summary>
        protected IEnumerator SkillHit106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700109, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.6f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(2.3f, 2.3f, 2.3f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "cg024", 1f, false);
            yield break;
        }


        /// <summary>
        /// Empty, like SkillCast106.
        /// </summary>
        protected IEnumerator SkillCast107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// The weapon is hidden and the const display shown before the clip starts; both are
        /// swapped back after 0.53 seconds, together with the return to idle.
        /// </summary>
        protected IEnumerator SkillMagic107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            Script_Functions.objSetAnimation(Attacker, "w02at00007", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.53f);
            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.04f);
        }

        /// <summary>
        /// Same shape as SkillHit106, with object 700110 at scale 2 and sound cg025.
        /// </summary>
        protected IEnumerator SkillHit107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700110, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.6f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "cg025", 1f, false);
            yield break;
        }

        /// <summary>
        /// Empty; skill 108 works through SkillMagic108 and SkillHit108.
        /// </summary>
        protected IEnumerator SkillCast108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Runs three animation phases over about 2.1 seconds. The cut w02at00009_1 plays for 0.2
        /// seconds, then w02at00009_2 for 1.0 second. Then w02at00010 is held frozen for 0.2
        /// seconds before its cut w02at00010_2 plays for 0.7 seconds.
        /// </summary>
        protected IEnumerator SkillMagic108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);
            Script_Functions.objSetLife(Obj, 180);
            // The base clip is set before each objAddClipAnim that cuts from it, here and again
            // after the first wait.
            Script_Functions.objSetAnimation(Attacker, "w02at00009", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w02at00009", "w02at00009_1", 0, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w02at00009_1", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objSetAnimation(Attacker, "w02at00009", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w02at00009", "w02at00009_2", 13, 29, false);
            Script_Functions.objSetAnimation(Attacker, "w02at00009_2", WrapMode.ClampForever);

            // The two 0.5 second waits run back to back with nothing between them, so the second
            // cut plays for 1.0 second in total.
            yield return new WaitForSeconds(0.5f);

            yield return new WaitForSeconds(0.5f);

            // The clip, the speed freeze, the reset and w02at00010_2 are all applied to
            // Attacker. Idle at the end is also set on Attacker.
            Script_Functions.objSetAnimation(Attacker, "w02at00010", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "w02at00010", "w02at00010_2", 0, 4, false);
            // A crossfade of 0 switches to the cut at once.
            Script_Functions.objSetAnimation(Attacker, "w02at00010_2", WrapMode.ClampForever, 0f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act002", 1f, false);

            yield return new WaitForSeconds(0.7f);

            // The displays and idle are restored only if the coroutine runs the full 2.1 seconds.
            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.05f);
        }

        /// <summary>
        /// Mirrors the impact by facing: angleEx is +1 when the attacker's angle is exactly 90 and
        /// -1 otherwise. At 90 the object gets x offset -0.05 and x scale 3; at any other angle it
        /// gets +0.05 and -3.
        /// </summary>
        protected IEnumerator SkillHit108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f) angleEx *= 1f; else angleEx *= -1f;

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700111, Defender.NPCObjectView.gameObject, new Vector3(angleEx * -0.05f, -1f, 0f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 3, 3f, 3f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "cg014", 1f, false);
            yield break;
        }

        /// <summary>
        /// Empty, like SkillCast108.
        /// </summary>
        protected IEnumerator SkillCast109(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Skill 109 spawns its impact here rather than in SkillHit109. After 0.1 seconds of a
        /// frozen cp pose, object 700112 appears on the defender with a white flash and a sound,
        /// and the attacker returns to idle 0.8 seconds later.
        /// </summary>
        protected IEnumerator SkillMagic109(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            Script_Functions.objSetAnimation(Attacker, "cp", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.1f);
            // The object is placed relative to the defender even though this is the Magic step.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700112, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.6f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "smk001", 1f, false);

            yield return new WaitForSeconds(0.8f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }

        /// <summary>
        /// Empty; the hit visuals for 109 are created in SkillMagic109.
        /// </summary>
        protected IEnumerator SkillHit109(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            yield break;
        }

        /// <summary>
        /// Fires a tracking projectile. It plays at002, then creates object 700423 attached to the
        /// attacker at x offset 0.5 times angleEx and 0.8 up. After 0.1 seconds it hands the object
        /// to objSetTraceTo, aimed at the defender's hurt tag. At 0.6 seconds the attacker idles
        /// and the empty object's life is set to 0.
        /// </summary>
        protected IEnumerator SkillMagic51000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

            // angleEx is +1 when the angle is exactly 90 and -1 for any other value, which flips
            // both the x offset and the x scale of the projectile.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f) angleEx *= 1f; else angleEx *= -1f;

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);


            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);

            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700423, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0f), true);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, 1f));

            yield return new WaitForSeconds(0.1f);
            // The speed is the magic data's single-shot speed divided by 60; a parameter of 300
            // gives 5.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // The projectile only starts tracing after the 0.1 second wait, so for that time it
            // stays at its spawn point beside the attacker.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Three objects appear 0.1 seconds apart at the defender's hurt tag: first 700424 with a
        /// red flash and a fire sound, then 700438 and 700318. The last two are passed to
        /// objAddChild along with the defender's view and 3.
        /// </summary>
        protected IEnumerator SkillHit51000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj,180);
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700424, Position);
            Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour,Defender,Color.red,3.0f,1,0.7f,0);
            Script_Functions.objPlaySoundEffect(Obj1, "fire006", 1f, false);

            yield return new WaitForSeconds(0.1f);

            // The tag position is read again before each spawn, so each object uses the defender's
            // position at that moment rather than at the first spawn.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 700438, Position);
            Script_Functions.objSetScale(Obj11, new Vector3(2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objAddChild(Obj11, Defender.NPCObjectView.gameObject, 3);

            yield return new WaitForSeconds(0.1f);

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
        }

        /// <summary>
        /// Same steps and timing as SkillMagic51000, but with the animation mf and object 705010 as
        /// the projectile; the speed uses the same divisor of 60.
        /// </summary>
        protected IEnumerator SkillMagic51001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f) angleEx *= 1f; else angleEx *= -1f;

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);

            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705010, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0f), true);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, 1f));

            yield return new WaitForSeconds(0.1f);
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

    }
}
