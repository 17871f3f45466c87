/*
 * Coroutines that stage the attacker's swing and the defender's hit reaction for skills 50031 to
 * 50039 in the partial SkillScript class. Each SkillMagic coroutine follows the same path. It
 * creates an empty object under the SkillShell transform, starts a base attack clip and then plays
 * sub-clips cut from it, with timed waits between them. Most of them attach a sword-slash trail
 * built from a loaded material and detach it later. At the end it returns the attacker to looping
 * idle and calls objSetLife(Obj, 0). Each SkillHit coroutine does all its work in one step: it
 * spawns an effect at the defender's hurt tag, flashes the defender white, plays a sound and moves
 * the effect relative to the main camera. A dead-attacker check that ends a coroutine early skips
 * every call after it, including objSetLife.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Runs three phases on at002: sub-clip at002_1 for 0.1 s, then at002_2 with a slash trail
		/// for 0.2 s, then at002_3 for 0.1 s before idle. That is 0.4 s of waiting in all.
		/// </summary>
		protected IEnumerator SkillMagic50031(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The empty object is created before the dead check. If the attacker is already dead,
			// the coroutine ends with Obj created but objSetLife never called on it.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			// The base clip at002 is set first. Every later objAddClipAnim call in this method
			// names it as the source of its sub-clip.
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			// Each objAddClipAnim call registers a named sub-clip from at002 using the two numeric
			// bounds given. Here the bounds are 0 and 1. The later phases use 2–6 and 7–23, so the
			// phases follow on from each other.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 1);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.1f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 2, 6);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			// The speed is set on the attacker's view GameObject, not on the NPCCharacter. It is
			// applied after the at002_2 switch, so it takes effect during the slash phase.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			// The material is identified by a number and a string id. The same pair is loaded
			// again by SkillMagic50036 and SkillMagic50037.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
			// The trail is anchored at TAGPOINT01 and faces Vector3.forward. The returned object
			// is kept in TempObj01 so it can be detached after the wait.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);

			yield return new WaitForSeconds(0.2f);
			// objDetach runs only after the 0.2 s swing. Moving this call earlier would shorten
			// the time the trail stays with the attacker.
			Script_Functions.objDetach(TempObj01);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 7, 23);
			Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.1f);

			// The attacker can die during the 0.4 s spent suspended, so death is checked again
			// before the attacker is forced back into idle.
			if (Attacker.IsDead() == true)
				yield break;
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

			// objSetLife(Obj, 0) is the last step and runs only when both dead checks pass.
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		/// <summary>
		/// Every call runs before the first yield, so the whole hit reaction happens in the frame
		/// in which the coroutine starts. hitIndex and pMagicData do not change the outcome.
		/// </summary>
		protected IEnumerator SkillHit50031(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			// Position starts at Vector3.zero and is filled by reference. AVATAR defenders are
			// looked up with the PC tag enum, and every other type with the NPC tag enum.
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			// Effect 700017 is parented to the SkillShell transform at the hurt position. The same
			// id is used by the hits for 50034, 50036, 50038 and 50039.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");

			// The effect is moved toward the main camera with an offset of Vector3.back*5, which
			// is (0, 0, -5).
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			
			yield break;
		}

		/// <summary>
		/// Uses at001 with two slash trails at TAGPOINT02 in place of one. The waits are 0.2 s, 0.3
		/// s and 0.15 s, 0.65 s in total.
		/// </summary>
		protected IEnumerator SkillMagic50032(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0.1f);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 1);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever);
			// The speed is set to 10 here and set again after the switch to at001_2 below. Each
			// sub-clip change is followed by its own speed call.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 2, 10);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			// This skill loads from 790030 rather than the 790020 used by the other skills in this
			// document.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790036");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.3f, 0, 0.3f, true, 0, useMaterial, Vector3.forward);

			// The second trail's direction is Vector3.forward + (0, 1, 0) = (0, 1, 1), which tilts
			// it 45 degrees upward. The sound is attached only to the first trail.
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.3f, 0, 0.3f, true, 0, useMaterial, Vector3.forward+new Vector3(0,1.0f, 0));
			Script_Functions.objPlaySoundEffect(TempObj01, "swd012");

			yield return new WaitForSeconds(0.3f);

			// 判断人物是否死亡
			if (Attacker.IsDead() == true)
				yield break;			
			// Both trails are detached only when the attacker is still alive after the 0.3 s wait.
			// An earlier death ends the coroutine before these calls.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);

			// After the trails are detached, 0.15 s passes before idle. No dead check follows this
			// wait.
			yield return new WaitForSeconds(0.15f);

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		protected IEnumerator SkillHit50032(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}

		/// <summary>
		/// Has a long wind-up: at002_1 spans bounds 0–10 and runs for 0.3 s. The slash phase then
		/// uses bounds 11–18 and lasts 0.5 s.
		/// </summary>
		protected IEnumerator SkillMagic50033(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 10);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 11, 18);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");
			// The numeric slash arguments here are 0.8, 0.2 and 0.15. The other skills pass 0 as
			// the second number.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.2f, 0.15f, true, 0, useMaterial, Vector3.forward);

			Script_Functions.objPlaySoundEffect(TempObj01, "swd003");

			yield return new WaitForSeconds(0.5f);

			// 判断人物是否死亡
			if (Attacker.IsDead() == true)
				yield break;
			Script_Functions.objDetach(TempObj01);

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		/// <summary>
		/// Uses effect 700310 with sound hit001, as the hit for 50037 does. Only this hit adds a
		/// scale fade.
		/// </summary>
		protected IEnumerator SkillHit50033(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
			// The scale fade runs on the spawned effect from a uniform 0.5 to a uniform 1.0, with
			// the arguments 5 and 0.
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
			Script_Functions.objPlaySoundEffect(Obj1, "hit001");

			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			// Here the flash comes after the sound and the camera move, and its second argument is
			// 3 where most hits pass 2. The order does not matter, because every call runs in the
			// same step.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);

			yield break;
		}

		/// <summary>
		/// Has a single trail at TAGPOINT02 on at001, cut at bounds 0–4 and then 5–8. The waits are
		/// 0.2 s and 0.3 s.
		/// </summary>
		protected IEnumerator SkillMagic50034(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 8);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790027");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.4f, 0, 0.2f, true, 0, useMaterial, Vector3.forward);
			

			yield return new WaitForSeconds(0.3f);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objDetach(TempObj01);

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		protected IEnumerator SkillHit50034(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}

		/// <summary>
		/// Has no objSetAnimaSpeed call, so the attacker keeps whatever speed it had before at002_2
		/// starts.
		/// </summary>
		protected IEnumerator SkillMagic50035(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 18);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790027");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.5f, 0, 0.3f, true, 0, useMaterial, Vector3.forward);

			yield return new WaitForSeconds(0.5f);

			// Unlike the other skills, this one detaches the trail before the dead check. The
			// trail is detached even if the attacker died during the 0.5 s wait.
			Script_Functions.objDetach(TempObj01);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		/// <summary>
		/// Uses effect 700503 and sound hit003, which no other hit in this document uses. The flash
		/// passes 3.
		/// </summary>
		protected IEnumerator SkillHit50035(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}

		/// <summary>
		/// Uses the same material and slash arguments as SkillMagic50031, but on at001 with bounds
		/// 0–8 and then 9–16.
		/// </summary>
		protected IEnumerator SkillMagic50036(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 8);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 9, 16);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);

			yield return new WaitForSeconds(0.3f);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objDetach(TempObj01);

			// This idle call passes no extra float argument, unlike the 0.2f passed in
			// SkillMagic50031.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		protected IEnumerator SkillHit50036(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}

		/// <summary>
		/// Has the same slash setup as SkillMagic50036, on at002 with bounds 0–4 and then 5–16. It
		/// sets no animation speed, and its waits are 0.3 s and 0.5 s.
		/// </summary>
		protected IEnumerator SkillMagic50037(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 16);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);

			yield return new WaitForSeconds(0.5f);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objDetach(TempObj01);

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		/// <summary>
		/// Has the same effect and sound as the hit for 50033, but with no scale fade.
		/// </summary>
		protected IEnumerator SkillHit50037(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit001");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}

		/// <summary>
		/// Creates no slash trail. It plays three at001 sub-clips, 0–7, 8–12 and 13–16, with waits
		/// of 0.2 s and 0.3 s.
		/// </summary>
		protected IEnumerator SkillMagic50038(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 7);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);

			yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 8, 12);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			yield return new WaitForSeconds(0.3f);

			// at001_3 is added after the second wait, and no further wait follows it.
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_3", 13, 16);
			Script_Functions.objSetAnimation(Attacker, "at001_3", WrapMode.ClampForever);

			// No yield separates setting at001_3 from the switch to idle, so both calls happen in
			// the same step, unless the attacker is dead.
			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		/// <summary>
		/// Identical to the hit for 50031: effect 700017, sound hit002, and a flash with 2.
		/// </summary>
		protected IEnumerator SkillHit50038(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}

		/// <summary>
		/// Has the same three-phase shape as SkillMagic50038 on at002, with bounds 0–4, 5–8 and
		/// 9–16, and no trail.
		/// </summary>
		protected IEnumerator SkillMagic50039(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);

			yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 8);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			// This wait follows directly after the speed change, so at002_2 plays at the new speed
			// for 0.3 s before at002_3 is added.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 9, 16);
			Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever);

			// This is the only dead check after the waits. It sits after at002_3 is set, so a
			// death during the waits still lets at002_3 be applied.
			if (Attacker.IsDead() == true)
				yield break;

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);

			yield break;
		}

		/// <summary>
		/// This hit reaction is the same as the ones for 50034, 50036 and 50038. It completes in
		/// one step and leaves the spawned effect parented under the SkillShell.
		/// </summary>
		protected IEnumerator SkillHit50039(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			yield break;
		}
	}
}
