/*
 * Timed skill effect sequences for a partial SkillScript. Each SkillMagic routine plays sub-clips
 * cut from one attacker animation and spawns numbered effect objects at offsets from the attacker.
 * It also adds slash objects on the hand tags and detaches them at the end. Each SkillHit routine
 * spawns a hit object at the defender's hurt tag and flashes the defender. All routines are
 * coroutines, so the WaitForSeconds steps set the spacing between animation changes, spawns and
 * sounds. Skill 810 mirrors its spawns by the attacker's facing angle, while the 901 to 909
 * entries are empty single-step routines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Solleren;
using Solleren.Characters;
using Effect.Function;
using Oblefen;
using Oblefen.Defines;
using GameData = Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Runs about 0.95 s in total (0.15 + 0.2 + 0.05 + 0.05 + 0.5). It cuts clip w03at00010
        /// into three consecutive ranges, 0–5, 6–11 and 12–20, and plays them one after another,
        /// the first at speed 30 and the later two at speed 10.
        /// </summary>
        protected IEnumerator SkillMagic810(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            // An empty holder object under the skill shell; it is given 300 here and is set again
            // to 168 right after the second effect spawns.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);

            // angleEx becomes 0.9 only when the facing angle equals exactly 90, otherwise -0.9.
            // Every later x offset and x scale in this routine takes its sign from it, so the
            // effects mirror with the attacker's facing.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;

            if (Angle == 90.0f)
            {
                angleEx *= 0.9f;
            }
            else
            {
                angleEx *= -0.9f;
            }

            Script_Functions.objSetAnimation(Attacker, "w03at00010", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_1", 0, 5);
            Script_Functions.objSetAnimation(Attacker, "w03at00010_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
            // The first range plays for 0.15 s at speed 30 before the second range replaces it.
            yield return new WaitForSeconds(0.15f);

            Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_2", 6, 11);
            Script_Functions.objSetAnimation(Attacker, "w03at00010_2", WrapMode.ClampForever, 0.05f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            // Material 790030 is loaded here for the left-hand slash; the right-hand slash below
            // loads it again with the same arguments.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790030");
            // The returned slash object is kept in TempObj01 so it can be detached at the end of
            // the routine; TempObj02 is handled the same way.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 0.8f, 0, 0.8f, true, 0, useMaterial);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd037");
            yield return new WaitForSeconds(0.2f);

            // Worked example: with Angle 90, angleEx is 0.9, so effect 700201 spawns at x -1.08
            // relative to the attacker with x scale -1.08. Any other angle gives x 1.08 and x
            // scale 1.08, so here the scale sign follows the offset sign.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700201, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 1.2f, 0.7f, -0.4f));
            Script_Functions.objSetScale(Obj1, new Vector3(-angleEx * 1.2f, 1.2f, 1.2f));
            Script_Functions.objSetLife(Obj1, 55);


            // The third range, 12–20, is the one whose name is checked at the end to decide
            // whether to return to idle.
            Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_3", 12, 20);
            Script_Functions.objSetAnimation(Attacker, "w03at00010_3", WrapMode.ClampForever, 0.001f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0, 0.8f, true, 0, GData.dataLoadManager.LoadSlashMaterial(790030, "790030"));

            // Two sounds play 0.05 s apart before the second effect appears.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht025");
            yield return new WaitForSeconds(0.05f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg039");
            yield return new WaitForSeconds(0.05f);

            // Worked example: with angleEx 0.9, effect 700202 lands at x -2.07 with x scale 5.4.
            // With -0.9 it lands at x 2.07 with x scale -5.4, so unlike Obj1 the scale sign here
            // is opposite to the offset sign.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700202, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.3f, 0.7f, -2.6f));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 6, 6, 6));
            Script_Functions.objSetLife(Obj, 168);


            // The last range and both effects run for 0.5 s before clean-up.
            yield return new WaitForSeconds(0.5f);

            // Both slash objects are detached only after the final wait, once every range has been
            // started.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);
            // Returns to the looping idle only if the third sub-clip is still current, so an
            // animation set elsewhere during the waits is not overwritten.
            if (Script_Functions.objGetAnimationName(Attacker) == "w03at00010_3")
            {
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            }
        }

        protected IEnumerator SkillHit810(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // Random jitter in [-0.2, 0.2] on x and y moves each spawn of effect 700020 off the
            // exact hurt point; z is left unchanged.
            float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
            float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);

            Vector3 Position = Vector3.zero;
            // The hurt tag index comes from MODELTAGINDEX_PC for avatars and from
            // MODELTAGINDEX_NPC for every other defender type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0));

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000");

            // The hit object is passed the main camera and an offset of (0, 0, -5), five units
            // along Vector3.back.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            // Yields once so the caller receives a coroutine; all of the work above runs in its
            // first step.
            yield return null;
        }

        /// <summary>
        /// Runs about 0.47 s (0.17 + 0.1 + 0.2): a short opening range 0–1 of w03at00004, then
        /// range 2–8 at speed 10 with slashes on both hands, ending in idle.
        /// </summary>
        protected IEnumerator SkillMagic811(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            // The holder object is given 120, less than the 300 used by skill 810.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            Script_Functions.objSetAnimation(Attacker, "w03at00004", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w03at00004", "w03at00004_1", 0, 1);
            Script_Functions.objSetAnimation(Attacker, "w03at00004_1", WrapMode.ClampForever, 0.01f);

            // Effect 700211 and, 0.27 s later, 700212 are both placed at -0.6 on z from the
            // attacker and scaled (1.8, 2.5, 1.8). Neither uses the facing angle, so this skill is
            // not mirrored.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700211, Attacker.NPCObjectView.gameObject, new Vector3(0, 0.0f, -0.6f));
            Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 2.5f, 1.8f));

            // Unlike skill 810, the defender is flashed here in the Magic routine as well as in
            // SkillHit811.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.15f);

            yield return new WaitForSeconds(0.17f);

            Script_Functions.objAddClipAnim(Attacker, "w03at00004", "w03at00004_2", 2, 8);
            Script_Functions.objSetAnimation(Attacker, "w03at00004_2", WrapMode.ClampForever, 0.01f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // One loaded material is shared by the right-hand and left-hand slashes.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790030");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0, 0.8f, true, 0, useMaterial);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 0.8f, 0, 0.8f, true, 0, useMaterial);
            yield return new WaitForSeconds(0.1f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700212, Attacker.NPCObjectView.gameObject, new Vector3(0, 0.0f, -0.6f));
            Script_Functions.objSetScale(Obj2, new Vector3(1.8f, 2.5f, 1.8f));

            Script_Functions.objPlaySoundEffect(Obj2, "hit015");
            // After this wait the slashes are detached and the attacker goes to idle without
            // checking the current animation, unlike skill 810.
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
        }

        /// <summary>
        /// Matches SkillHit810 except that it uses no random jitter, spawns effect 700310, plays
        /// hit001 and passes a flash value of 3.
        /// </summary>
        protected IEnumerator SkillHit811(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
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
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield return null;
        }

        /// <summary>
        /// Every Cast, Magic and Hit routine for 901 to 909 below yields a single null and ends, so
        /// a caller still gets a coroutine that finishes after one step.
        /// </summary>
        protected IEnumerator SkillCast901(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        protected IEnumerator SkillMagic901(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit901(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }

        protected IEnumerator SkillCast902(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic902(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        protected IEnumerator SkillHit902(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }

        protected IEnumerator SkillCast903(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic903(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit903(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }

        protected IEnumerator SkillCast904(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic904(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit904(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }



        protected IEnumerator SkillCast905(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic905(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit905(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }

        protected IEnumerator SkillCast906(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic906(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit906(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }


        protected IEnumerator SkillCast907(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic907(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit907(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }



        protected IEnumerator SkillCast908(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic908(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit908(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }


        protected IEnumerator SkillCast909(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }


        protected IEnumerator SkillMagic909(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillHit909(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }
    }

}
