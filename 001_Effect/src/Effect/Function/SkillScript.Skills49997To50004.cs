//=============================================================================
//  SkyOnline
//-----------------------------------------------------------------------------
//  NPC角色技能(NPC Character Skill)
//=============================================================================
using UnityEngine;
using System.Collections;
using Solleren;
using Oblefen;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        #region -- Warrior SwordNormal-1 Magic --
        protected IEnumerator SkillMagic49997(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The empty object and its life value are set before the dead check, so they are
            // created even when the method leaves at once.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            // If the attacker is already dead, no animation or slash is started and the coroutine
            // ends here. The body only starts running when the enumerator is first advanced, not
            // when the method is called.
            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, "at006", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);

            // Frames 0–7 of at006 are registered under a new clip name and played first. After the
            // 0.3 s wait, the range that follows, 8–18, is registered and played the same way.
            Script_Functions.objAddClipAnim(Attacker, "at006", "at006_1", 0, 7);
            Script_Functions.objSetAnimation(Attacker, "at006_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at006", "at006_2", 8, 18);
            Script_Functions.objSetAnimation(Attacker, "at006_2", WrapMode.ClampForever, 0.1f);

            // One material is loaded and shared by all three slashes below. They differ only in
            // direction: forward, forward raised by 2 on y, and forward lowered by 2 on y.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790031");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 0.5f, true, 0, useMaterial, Vector3.forward);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 0.5f, true, 0, useMaterial, Vector3.forward + new Vector3(0, 2f, 0));
            GameObject TempObj03 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 0.5f, true, 0, useMaterial, Vector3.forward + new Vector3(0, -2f, 0));

            // Shake and blur start 0.1 s after the slashes are added, and both take 0.3 as their
            // first argument.
            yield return new WaitForSeconds(0.1f);

            Script_Functions.objEarthQuake(0.3f, new Vector2(0.15f, 0.15f), new Vector2(43, 55));
            Script_Functions.objMotionBlur(0.3f, 0.8f);

            yield return new WaitForSeconds(0.2f);

            // Detach is called 0.3 s after the slashes were added (0.1 + 0.2), on each of the
            // three handles kept in the locals above.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);
            Script_Functions.objDetach(TempObj03);

            // The dead check is repeated because the attacker can die during the 0.6 s of waits
            // (0.3 + 0.1 + 0.2). Idle is only applied to a living attacker.
            if (!Attacker.IsDead())
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Every call here runs on the first step of the enumerator, and yield break then ends it,
        /// so the hit effects add no delay. Attacker, pMagicData and hitIndex are not read.
        /// </summary>
        protected IEnumerator SkillHit49997(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position has to be assigned before it can be passed by ref, which C# requires; the
            // tag lookup then writes into it.
            Vector3 Position = Vector3.zero;
            // Avatars use the PC tag enum and every other type uses the NPC tag enum, so each
            // model kind is asked for a hurt tag from its own index set.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The hit object is placed at the hurt position and scale-faded from 0.5 to 2.5 on
            // each axis. This is larger than the 0.5 to 1 used by SkillHit49999 to SkillHit50003.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(2.5f, 2.5f, 2.5f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            // The defender flash takes the same arguments here as in SkillHit49999 to
            // SkillHit50003.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);

            yield break;
        }
        #endregion

        #region -- Warrior SwordNormal-2 Magic --
        /// <summary>
        /// Effects are built around hitPosition over 1.8 s (0.3 + 0.4 + five 0.1 waits + 0.6)
        /// before idle. There is no IsDead check, so the idle call at the end runs whatever the
        /// attacker's state.
        /// </summary>
        protected IEnumerator SkillMagic49998(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 60);

            yield return new WaitForSeconds(0.3f);

            // Obj4 is created relative to the attacker's view object with zero offset. It gets its
            // own life of 80, less than the 180 given to the empty object.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700415, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 1);
            Script_Functions.objSetScale(Obj4, new Vector3(5f, 5f, 5f));
            // Speed is set to 10 here and back to 60 a few calls later with no yield between. Both
            // run in the same frame, so 60 is the value in effect when the next wait begins.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 70);
            Script_Functions.objSetLife(Obj4, 80);

            // Obj2 sits 0.3 back from hitPosition on z, is scaled 6 on each axis and lives 180,
            // the same as the empty object.
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 705004, hitPosition + new Vector3(0, 0, -0.3f));
            Script_Functions.objSetScale(Obj2, new Vector3(6.0f, 6.0f, 6.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 50);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 1);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 60);
            Script_Functions.objSetLife(Obj2, 180);

            yield return new WaitForSeconds(0.4f);

            // Five objects with the same id appear 0.1 s apart, at hitPosition plus (0, 2.8), (1,
            // 3.8), (-1, 3.8), (1, 1.8) and (-1, 1.8). That is the centre first, then the four
            // corners of a 2 by 2 square around it, each scaled 7, 8, 7.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700433, hitPosition + new Vector3(0, 2.8f, 0));
            Script_Functions.objSetScale(Obj1, new Vector3(7, 8, 7));

            yield return new WaitForSeconds(0.1f);

            GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700433, hitPosition + new Vector3(1f, 3.8f, 0));
            Script_Functions.objSetScale(Obj12, new Vector3(7, 8, 7));

            yield return new WaitForSeconds(0.1f);

            GameObject Obj13 = Script_Functions.objCreateObject(objMehaviour.transform, 700433, hitPosition + new Vector3(-1f, 3.8f, 0));
            Script_Functions.objSetScale(Obj13, new Vector3(7, 8, 7));

            yield return new WaitForSeconds(0.1f);

            GameObject Obj14 = Script_Functions.objCreateObject(objMehaviour.transform, 700433, hitPosition + new Vector3(1f, 1.8f, 0));
            Script_Functions.objSetScale(Obj14, new Vector3(7, 8, 7));

            yield return new WaitForSeconds(0.1f);

            GameObject Obj15 = Script_Functions.objCreateObject(objMehaviour.transform, 700433, hitPosition + new Vector3(-1f, 1.8f, 0));
            Script_Functions.objSetScale(Obj15, new Vector3(7, 8, 7));

            // After the fifth object the coroutine waits 0.1 and then 0.6, 0.7 s in all, before
            // returning the attacker to idle.
            yield return new WaitForSeconds(0.1f);

            yield return new WaitForSeconds(0.6f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Both objects are created relative to the defender's view object, the second pushed 0.6
        /// on z and scaled 3. The 0.6 s wait at the end only delays the coroutine's own completion,
        /// since no work follows it.
        /// </summary>
        protected IEnumerator SkillHit49998(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj16 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700435, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj16, new Vector3(1.5f, 1.5f, 1.5f));

            GameObject Obj17 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700437, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0.6f));
            Script_Functions.objSetScale(Obj17, new Vector3(3f, 3f, 3f));
            Script_Functions.objTranslateTo(Obj17, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield return new WaitForSeconds(0.6f);
        }
        #endregion

        #region -- Warrior SwordNormal-3 Magic --
        /// <summary>
        /// A single swing: at002 at speed 30 with one forward slash, which is detached after 0.5 s.
        /// The slash arguments are 0.6, 0.0 and 0.6, and the material is loaded with other
        /// arguments than the three-slash skills use.
        /// </summary>
        protected IEnumerator SkillMagic49999(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            // The early exit comes after the empty object is made, so that object still exists
            // when the attacker is already dead.
            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.5f);

            Script_Functions.objDetach(TempObj01);

            // Detach runs before this second dead check, so the slash is released even if the
            // attacker died during the 0.5 s wait. Only the idle reset is skipped.
            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Same steps as SkillHit49997, with another object id and sound name, and a scale fade
        /// that ends at 1 instead of 2.5.
        /// </summary>
        protected IEnumerator SkillHit49999(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            yield break;
        }
        #endregion

        #region -- Warrior SwordNormal-4 Magic --
        /// <summary>
        /// Every step matches SkillMagic49999 except the clip, at001 here, and the speed value of
        /// 40. The timing is the same 0.5 s before idle.
        /// </summary>
        protected IEnumerator SkillMagic50000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.5f);

            Script_Functions.objDetach(TempObj01);

            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Matches SkillHit49999 call for call, including ids, scales, sound and flash arguments.
        /// </summary>
        protected IEnumerator SkillHit50000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            yield break;
        }
        #endregion

        #region -- Warrior SwordNormal-5 Magic --
        /// <summary>
        /// Plays at001 once, then switches in the same frame to a clip made from its frames 0–9.
        /// After 0.3 s it switches to frames 10–18 and adds the same three slashes as
        /// SkillMagic49997.
        /// </summary>
        protected IEnumerator SkillMagic50001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 9);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 10, 18);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790031");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 0.5f, true, 0, useMaterial, Vector3.forward);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 0.5f, true, 0, useMaterial, Vector3.forward + new Vector3(0, 2f, 0));
            GameObject TempObj03 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 0.5f, true, 0, useMaterial, Vector3.forward + new Vector3(0, -2f, 0));

            yield return new WaitForSeconds(0.3f);

            // The dead check comes before the detach calls. If the attacker died during the two
            // 0.3 s waits, the method returns with no detach and no idle set.
            if (Attacker.IsDead())
                yield break;

            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);
            Script_Functions.objDetach(TempObj03);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Same as SkillHit49999 except that the offset call runs before the scale fade and sound.
        /// All of these run in one frame, with no wait splitting them.
        /// </summary>
        protected IEnumerator SkillHit50001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);

            yield break;
        }
        #endregion

        #region -- Warrior SwordNormal-6 Magic --
        /// <summary>
        /// A two-part at002 swing with no slash: frames 0–9 for 0.3 s, then frames 10–24 for 0.5 s,
        /// then idle if alive, 0.8 s in all.
        /// </summary>
        protected IEnumerator SkillMagic50002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 9);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 10, 24);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead())
                yield break;
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Matches SkillHit50001 call for call.
        /// </summary>
        protected IEnumerator SkillHit50002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);

            yield break;
        }
        #endregion

        #region -- Warrior SwordNormal-7 Magic --
        /// <summary>
        /// Turns toward hitPosition, plays at003 with two sounds and two effect objects, then waits
        /// 0.5 s, then 2.5 s, then the clip time read at that moment, before idle.
        /// </summary>
        protected IEnumerator SkillMagic50003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            // The attacker is turned toward hitPosition before its angle is read below.
            Attacker.SetDirectionToPos(hitPosition);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;
            // angleEx ends as 1 only when the angle equals exactly 90, and as -1 otherwise. For
            // 90, Obj2 gets offset x -0.6 and scale x -1.5. For any other angle it gets offset x
            // 0.6 and scale x 1.5, the mirror image.
            if (Angle == 90)
                angleEx *= 1.0f;
            else
                angleEx *= -1.0f;

            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.Once);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 100);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "fire003");
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "fire004");

            // Obj3 is placed one unit below the attacker's view object, runs at speed 50 and lives
            // 60.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705000, Attacker.NPCObjectView.gameObject, new Vector3(0, -1f, 0));
            Script_Functions.objSetAnimaSpeed(Obj3, 50);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetLife(Obj3, 60);

            yield return new WaitForSeconds(0.5f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705001,
                                                                        Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.6f, 3.6f, 0));
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield return new WaitForSeconds(2.5f);

            // This wait uses the clip time read only after the first 3 s have passed. The total
            // length therefore depends on what objGetAnimaTime returns at that moment.
            yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));

            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        /// <summary>
        /// Matches SkillHit49999 call for call.
        /// </summary>
        protected IEnumerator SkillHit50003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            yield break;
        }
        #endregion

        #region -- Warrior SwordNormal-8 Cast --
        /// <summary>
        /// The same clip name, at004_1, is registered first for frames 0–8 and then for frames
        /// 9–28. The second registration plays after 0.35 s, and idle follows 0.5 s later, 0.85 s
        /// in all, if the attacker is alive.
        /// </summary>
        protected IEnumerator SkillCast50004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 120);

            Script_Functions.objSetAnimation(Attacker, "at004", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at004", "at004_1", 0, 8);
            Script_Functions.objSetAnimation(Attacker, "at004_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.35f);

            Script_Functions.objAddClipAnim(Attacker, "at004", "at004_1", 9, 28);
            Script_Functions.objSetAnimation(Attacker, "at004_1", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead())
                yield break;
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }
        #endregion

        /// <summary>
        /// The body holds only yield break, which makes it an iterator that ends on its first step
        /// without doing anything.
        /// </summary>
        protected IEnumerator SkillMagic50004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }
    }//End Of Class
}//End Of Namespace
