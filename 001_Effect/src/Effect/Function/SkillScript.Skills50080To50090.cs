/*
 * Plays attack and hit effects for skills 50080 to 50090 as coroutines of the partial SkillScript
 * class, doing each step through static Script_Functions helpers. Each SkillMagic coroutine takes
 * the attacker's attack clip, usually cuts it into two sub-clips, and plays them in turn with
 * WaitForSeconds pauses between; after a final pause it returns the attacker to a looping idle.
 * Each SkillHit coroutine reads a hurt-tag position on the defender, spawns an object there under
 * the skill shell, flashes the defender, plays a hit sound and calls objTranslateTo with the main
 * camera. No fields are shared; all state comes in through parameters and the locals each
 * coroutine creates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;
using Effect.Function;

namespace Effect.Function
{
    /// <summary>
    /// 用于构造特效时使用的Script的基类
    /// 
    /// 继承此基类后,可以使用Script_Functions类中静态方法
    /// </summary>
    public partial class SkillScript
    {
        /// <summary>
        /// The whole body runs on the first MoveNext, because no yield return comes before the
        /// closing yield break. Calling the method alone only builds the iterator, so the caller
        /// has to start it, for example through StartCoroutine. SkillHit50082 and SkillHit50083
        /// repeat this body unchanged.
        /// </summary>
        protected IEnumerator SkillHit50080(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position starts at Vector3.zero and is passed by ref so that objGetTagPosition can
            // write the tag position into it.
            Vector3 Position = Vector3.zero;

            // AVATAR defenders read TAGHURT from the MODELTAGINDEX_PC table; any other NPC_TYPE,
            // including types added later, falls through to the MODELTAGINDEX_NPC table.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // The new object is parented under objMehaviour.transform at the computed position;
            // the number 700503 is shared with SkillHit50082 and SkillHit50083.
            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            // The defender is flashed white with 3.0 as the last argument, where SkillHit50081
            // passes 2.0.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f);
            // The sound is played on Obj1 rather than on the defender, with 1.0 and false as its
            // other arguments.
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);
            // Vector3.back * 5.0f evaluates to (0, 0, -5) and is passed along with the main
            // camera's GameObject, so a main camera has to be present when the hit runs.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;

        }
        /// <summary>
        /// Timeline: sub-clip at002_1 over the range 0–8, speed 10, a 0.3 s wait, sub-clip at002_2
        /// over 9–16, a 0.5 s wait, then idle, for 0.8 s in total. SkillMagic50083 has the same
        /// body.
        /// </summary>
        protected IEnumerator SkillMagic50081(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			// Obj is an empty object parented to the shell. Only the path that passes both IsDead
			// checks hands it to objSetLife with 0.
			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // A dead attacker ends the coroutine before any animation call is made.
            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            // The base clip at002 is set first. Both sub-clips below are added from it by name,
            // with the ranges 0–8 and 9–16, which meet without overlapping.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 8 );
            // Unlike the base call, this one passes a trailing 0.2f. The second sub-clip passes
            // 0.3f and the final idle passes 0.2f.
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            // Speed 10 is set on the attacker's NPCObjectView GameObject rather than through
            // Attacker, right after at002_1 starts and before the first wait.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            // WaitForSeconds counts scaled time, so a change to Time.timeScale stretches or
            // shrinks this pause and the one below.
            yield return new WaitForSeconds(0.3f);

            // The range 9–16 starts one past the first sub-clip's end of 8.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 16);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.3f);

            // After this 0.5 s the coroutine has paused 0.3 + 0.5 = 0.8 s in all since at002_1
            // started.
            yield return new WaitForSeconds(0.5f);

            // The attacker can die during the waits. If it does, the coroutine stops here with
            // at002_2 still set and skips both idle and objSetLife.
            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            // The attacker returns to a looping idle, again with a trailing 0.2f.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            // Passes 0 for the empty helper object made at the start. This is the last step on the
            // normal path.
            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Same steps as SkillHit50080, except for the number 700017, the hit002 sound and a flash
		/// argument of 2.0.
		/// </summary>
		protected IEnumerator SkillHit50081(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            // The flash comes before the sound here, in the same order as SkillHit50080.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;

        }
        /// <summary>
        /// Uses at001 with the same ranges as 50081, 0–8 and 9–16, but with shorter pauses (0.2 +
        /// 0.3 = 0.5 s) and trailing values of 0.15 and 0.2.
        /// </summary>
        protected IEnumerator SkillMagic50082(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 8);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.15f);
            // As in 50081, speed 10 is set before the first wait, so it is in place while at001_1
            // runs.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 9, 16);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            // This idle call passes no trailing float, unlike the one in 50081 and 50083.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Repeats SkillHit50080 call for call: 700503, a 3.0 flash and hit003.
		/// </summary>
		protected IEnumerator SkillHit50082(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;
          
        }
        /// <summary>
        /// Duplicates SkillMagic50081 call for call, so a timing change to one does not carry over
        /// to the other.
        /// </summary>
        protected IEnumerator SkillMagic50083(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 8 );
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 16);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.3f);

            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Same body as SkillHit50080 and SkillHit50082.
		/// </summary>
		protected IEnumerator SkillHit50083(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;
        }

        /// <summary>
        /// Adds a sword slash once the second sub-clip starts. The ranges are 0–4 then 5–12, the
        /// pauses are 0.2 + 0.3 = 0.5 s, and there is no objSetAnimaSpeed call. SkillMagic50086
        /// repeats this body.
        /// </summary>
        protected IEnumerator SkillMagic50084(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            // LoadSlashMaterial takes the number 790020 and the string "790021". Every slash in
            // this class uses this same pair.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The slash is placed at TAGPOINT01 from the NPC tag table, whatever the attacker's
            // type. Its other arguments are 0.9, 0.0, 0.6, true and 0, plus the loaded material.
            var TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.9f, 0.0f, 0.6f, true, 0, useMaterial);

            yield return new WaitForSeconds(0.3f);

            // If the attacker dies during the 0.3 s wait, the coroutine ends before objDetach, and
            // TempObj01 stays as the slash call left it.
            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            // objDetach runs only after the wait and the dead check pass, once at001_2 has played
            // for 0.3 s.
            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Adds objSetScaleFade before the sound and flashes last. SkillHit50087 has the same body.
		/// </summary>
		protected IEnumerator SkillHit50084(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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


            // The number 700020 is also used by SkillHit50087 and SkillHit50088.
            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            // The scale fade runs through objMehaviour. It gets a start vector of 0.5 and an end
            // vector of 1.0 on every axis, plus 5 and 0.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            // Here the flash comes after the translate, whereas SkillHit50080 flashes first.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f);
            
            yield break;

        }
        /// <summary>
        /// The ranges are 0–10 then 11–18 and the pauses are 0.2 + 0.4 = 0.6 s, with the same slash
        /// call as 50084.
        /// </summary>
        protected IEnumerator SkillMagic50085(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
		    GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 10);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 11, 18);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
            // Speed 10 is set only after at002_2 starts, as in 50088, rather than before the first
            // wait as in 50081, 50082 and 50083.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");

            var TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.9f, 0.0f, 0.6f, true, 0, useMaterial);

            // The slash and at002_2 get 0.4 s here, against 0.3 s in 50084.
            yield return new WaitForSeconds(0.4f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Uses 700310 and hit001 with a scale fade and a 3.0 flash. SkillHit50086 has the same
		/// body.
		/// </summary>
		protected IEnumerator SkillHit50085(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f);
            
            yield break;

        }
        /// <summary>
        /// Same calls, ranges and pauses as SkillMagic50084.
        /// </summary>
        protected IEnumerator SkillMagic50086(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {


			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            var TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.9f, 0.0f, 0.6f, true, 0, useMaterial);

            yield return new WaitForSeconds(0.3f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
          
        }

		/// <summary>
		/// Same body as SkillHit50085.
		/// </summary>
		protected IEnumerator SkillHit50086(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f);
            
            yield break;

         
        }
        /// <summary>
        /// The ranges are 0–7 and 8–18, so the second sub-clip is the longer one. The pauses are
        /// 0.2 + 0.4 = 0.6 s, the trailing values are 0.15 and 0.2, and there is no speed call.
        /// </summary>
        protected IEnumerator SkillMagic50087(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
             
			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.15f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 18);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            var TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.9f, 0.0f, 0.6f, true, 0, useMaterial);

            yield return new WaitForSeconds(0.4f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

		/// <summary>
		/// Same body as SkillHit50084: 700020, a scale fade, hit000 and a 2.0 flash last.
		/// </summary>
		protected IEnumerator SkillHit50087(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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


            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f);
            
            yield break;

        }
        /// <summary>
        /// Has the shortest ranges, 0–2 and 3–6, and the shortest total pause, 0.2 + 0.2 = 0.4 s.
        /// Its slash passes 0.6 instead of 0.9 as the first float.
        /// </summary>
        protected IEnumerator SkillMagic50088(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 2 );
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 3, 6);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
            // Speed 10 is set after the second sub-clip starts, as in 50085.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The first float is 0.6 here and in 50089, against 0.9 in the other slash calls.
            var TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0.0f, 0.6f, true, 0, useMaterial);

            yield return new WaitForSeconds(0.2f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Like SkillHit50084 but without the scale fade, and with the flash done first.
		/// </summary>
		protected IEnumerator SkillHit50088(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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


            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;

        }
        /// <summary>
        /// The ranges are 0–5 and 6–11 and the pauses are 0.2 + 0.5 = 0.7 s. The slash uses 0.6 and
        /// the idle call passes 0.2.
        /// </summary>
        protected IEnumerator SkillMagic50089(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
		    GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5 );
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.15f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 11);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            var TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0.0f, 0.6f, true, 0, useMaterial);

            // The slash is detached only after this 0.5 s, the longest wait after a slash in this
            // class (the others wait 0.2, 0.3 or 0.4 s).
            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

		/// <summary>
		/// Uses 700310 and hit001 with a 3.0 flash done first and no scale fade.
		/// </summary>
		protected IEnumerator SkillHit50089(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject  Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;

          
        }
        /// <summary>
        /// Plays the whole at001 clip with no sub-clips, plays a sound on the attacker, pauses once
        /// for 0.3 s, then returns to idle.
        /// </summary>
        protected IEnumerator SkillMagic50090(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

			GameObject  Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead() == true)
            { 
                yield break;
            }

            // at001 is played whole with a trailing 0.1f; no objAddClipAnim call cuts it.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0.1f);
            // Unlike the other Magic coroutines, this one plays swd013 on the attacker's view
            // GameObject.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd013", 1.0f, false);

            if (Attacker.IsDead() == true)
            { 
                yield break; 
            }

            // After 0.3 seconds the attacker returns to idle; objSetAnimation refuses a dead
            // attacker, so a death during the wait keeps its pose.
            yield return new WaitForSeconds(0.3f);
            
            // No IsDead check follows the 0.3 s pause in this coroutine, so idle and objSetLife
            // run whenever it resumes.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

    }
}
