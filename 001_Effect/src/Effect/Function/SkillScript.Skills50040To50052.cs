/*
 * Plays timed attack and hit visuals for a group of skill numbers as Unity coroutines on the
 * shared SkillScript partial class. Each SkillMagic coroutine creates an empty holder under the
 * SkillShell's transform. It then drives the attacker through at001 or at002 (whole, or cut into
 * sub-clips) with timed waits, switches it to the looping IDLE animation and passes the holder to
 * objSetLife with zero. Each SkillHit coroutine finds the defender's hurt tag position, spawns a
 * numbered object there under the same transform, flashes the defender, plays a hit sound and
 * calls objTranslateTo toward the main camera, all before its only yield. The methods keep no
 * shared fields; Attacker.IsDead is checked before the first animation call and again before
 * returning to IDLE.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using Oblefen;
using Defines = Oblefen.Defines;

namespace Effect.Function
{
    public partial class SkillScript
    {       

        /// <summary>
        /// Cuts at001 into three pieces over the pairs 0–7, 8–12 and 13–16 and plays them in order.
        /// The fixed waits add up to 0.2 + 0.3 = 0.5 s. No wait follows the start of at001_3, so
        /// when the attacker is alive IDLE replaces it in the same frame.
        /// </summary>
        protected IEnumerator SkillMagic50040(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            // The holder is created before the dead check and parented under
            // objMehaviour.transform. It is the object given to objSetLife once the sequence ends.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Being an iterator, none of this body runs until the caller begins iterating it, so
            // this check sees the attacker's state at that moment, not when the method was called.
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0);
            // objAddClipAnim registers a named piece of the at001 source over the given number
            // pair. Each later pair starts one past the previous end (7→8, 12→13), so the pieces
            // are contiguous and do not overlap.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 7, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 8, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            // The speed is set to 10 only after the switch to at001_2, so the first phase runs at
            // whatever speed the view already had. Nothing later in this method sets it back.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_3", 13, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at001_3", WrapMode.ClampForever);
            // Execution resumes here after the waits, and the attacker may have died meanwhile. In
            // that case the switch to IDLE and the objSetLife call below are both skipped.
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// The only yield is the final yield break, so every step runs during the caller's first
        /// MoveNext and the coroutine completes at once. The same body is shared by the hits for
        /// 50041, 50042, 50046 and 50050.
        /// </summary>
        protected IEnumerator SkillHit50040(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Avatar defenders read the hurt tag from the PC tag index set, and every other
            // NPC_TYPE reads it from the NPC set. The chosen position is written into Position
            // through the ref argument.
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            // Object 700017 is spawned at the hurt position, parented under the shell's transform,
            // and becomes the source for the sound and the target of the translate call.
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            // The defender flashes white. The third argument is 2 here and in the other 700017
            // hits, and 3 in the 700503 hits.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit002", 1, false);

            // Vector3.back * 5f evaluates to (0, 0, -5). It is passed together with the main
            // camera's GameObject.
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Cuts at002 into 0–4, 5–8 and 9–16 and plays the pieces with fixed waits of 0.2 + 0.3 =
        /// 0.5 s. As in 50040, at002_3 is replaced by IDLE in the same frame it starts when the
        /// attacker is alive.
        /// </summary>
        protected IEnumerator SkillMagic50041(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
            // The speed change comes after the second piece is started, so it affects at002_2 and
            // what follows, not at002_1.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 9, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);


            Script_Functions.objSetLife(Obj, 0);

            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same steps and values as the 50040 hit: object 700017 at the hurt tag, white flash with
        /// third argument 2, sound hit002 and the translate toward the camera.
        /// </summary>
        protected IEnumerator SkillHit50041(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit002", 1, false);

            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Uses only two pieces of at001, over 0–4 and 5–8, with waits totalling 0.5 s. After the
        /// second wait the attacker fades to IDLE with 0.2f as the last argument, where 50040
        /// passes 0.
        /// </summary>
        protected IEnumerator SkillMagic50042(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            // This is the only dead check after resuming. If the attacker died during the 0.5 s,
            // neither IDLE nor objSetLife is reached.
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);


            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same steps and values as the 50040 hit, finishing within the first MoveNext.
        /// </summary>
        protected IEnumerator SkillHit50042(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit002", 1, false);

            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Splits at002 into 0–6 and 7–14. The waits of 0.3 + 0.35 = 0.65 s are the longest fixed
        /// total among these sequences; the others use 0.5 s, except 50046 with 0.3 s.
        /// </summary>
        protected IEnumerator SkillMagic50043(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 14, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
            // Speed 10 is applied right after at002_2 starts, so only the second piece and the
            // remaining wait run at that speed.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.35f);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Spawns object 700503 with sound hit003 and a flash whose third argument is 3 instead of
        /// 2. The 50045, 50047 and 50051 hits use the same three values.
        /// </summary>
        protected IEnumerator SkillHit50043(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit003", 1, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            
            yield break;
        }

        /// <summary>
        /// Plays the whole at001 clip without cutting it, at speed 20 instead of the 10 used
        /// elsewhere, and starts sound swd016 on the attacker's own view object.
        /// </summary>
        protected IEnumerator SkillMagic50044(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd016", 1, false);

            // The wait is taken from objGetAnimaTime on the attacker's view object rather than
            // from a constant. It is read after the speed change, so it is whatever that call
            // reports in this state.
            yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// This hit alone uses object 700020 and sound hit000. The sound and translate calls come
        /// before the flash, but all three run in the same frame, so the order does not delay any
        /// of them.
        /// </summary>
        protected IEnumerator SkillHit50044(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            Script_Functions.objPlaySoundEffect(Obj, "hit000", 1, false);

            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);

            yield break;
        }

        /// <summary>
        /// Splits at002 into 0–4 and 5–12 without any speed call. After 0.5 s it starts two sounds
        /// on the attacker's view object, then returns to IDLE.
        /// </summary>
        protected IEnumerator SkillMagic50045(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);
            // act002 and act003 are started back to back with no wait between them, so both begin
            // in the same frame, just before the switch to IDLE.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act002", 1, false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act003", 1, false);


            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same values as the 50043 hit (700503, hit003, flash third argument 3), with sound and
        /// translate placed before the flash. All steps still run within the first MoveNext.
        /// </summary>
        protected IEnumerator SkillHit50045(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objPlaySoundEffect(Obj, "hit003", 1, false);

            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);

            yield break;

        }

        /// <summary>
        /// Plays one piece of at001 over 0–6 at speed 10 while a sword slash trail follows the
        /// attacker. After 0.3 s the trail is detached and the attacker returns to IDLE.
        /// </summary>
        protected IEnumerator SkillMagic50046(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            // Loads the slash material from the pair 790020 and "790026" through
            // GData.dataLoadManager. The material is passed straight into objAddSwordSlash below.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");
            // The slash is attached at TAGPOINT01 from the NPC tag index set, whatever the
            // attacker's type. The returned object is kept in TempObj01 so it can be detached
            // after the wait.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT01, 1f, 0.2f, 0.6f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.3f);
            
            if (Attacker.IsDead() == true)
                yield break;
            // Detaching happens after the dead check and before the switch to IDLE, so the trail
            // is released at the end of the 0.3 s swing.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same steps and values as the 50040 hit: 700017, hit002 and a flash with third argument
        /// 2.
        /// </summary>
        protected IEnumerator SkillHit50046(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit002", 1, false);

            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Splits at002 into a short 0–4 piece and a long 5–16 piece, with waits of 0.2 + 0.3 = 0.5
        /// s. Speed 10 is set once the second piece starts.
        /// </summary>
        protected IEnumerator SkillMagic50047(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            if (Attacker.IsDead() == true)
                yield break;
            // IDLE is entered with 0.2f as the last argument. Among the other sequences this value
            // appears only in 50042.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same values as the 50043 hit: 700503, hit003 and a flash with third argument 3.
        /// </summary>
        protected IEnumerator SkillHit50047(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit003", 1, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Splits at001 into 0–4 and 5–12, with waits of 0.2 + 0.3 = 0.5 s and speed 10 from the
        /// second piece on.
        /// </summary>
        protected IEnumerator SkillMagic50050(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
            // This call passes only three arguments, unlike the first-piece calls in the other
            // sequences, so the last parameter takes the default declared by objSetAnimation.
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);


            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same steps and values as the 50040 hit, completing in the first MoveNext.
        /// </summary>
        protected IEnumerator SkillHit50050(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit002", 1, false);

            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Cuts at002 into 0–4, 5–8 and 9–16 with waits of 0.1, 0.3 and 0.1 s, also 0.5 s in total.
        /// Unlike 50040 and 50041, the third piece gets its own wait before IDLE.
        /// </summary>
        protected IEnumerator SkillMagic50051(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 9, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever, 0.1f);
            // Without this 0.1 s wait, at002_3 would be replaced by IDLE in the same frame it
            // starts, as happens in 50040.
            yield return new WaitForSeconds(0.1f);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);


            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Same values as the 50043 hit: 700503, hit003 and a flash with third argument 3.
        /// </summary>
        protected IEnumerator SkillHit50051(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj, "hit003", 1, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Plays the whole at001 clip at the view's current speed, since no speed call is made, and
        /// starts sound stp013 on the attacker's view object.
        /// </summary>
        protected IEnumerator SkillMagic50052(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "stp013", 1, false);

            // The wait length comes from objGetAnimaTime on the attacker's view object, read right
            // after at001 is set. Any change to how at001 is played earlier in this method changes
            // this delay too.
            yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
            if (Attacker.IsDead() == true)
                yield break;
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0);

            Script_Functions.objSetLife(Obj, 0);
        }
    }

}
