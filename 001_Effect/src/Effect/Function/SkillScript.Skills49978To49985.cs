/*
 * Timed coroutines for skills 49978 to 49985 in the shared SkillScript class, all built from
 * Script_Functions helper calls. A SkillMagic coroutine drives the attacker's animation clips,
 * sounds and effect objects through WaitForSeconds steps. A SkillHit coroutine, where it has a
 * body, finds the defender's hurt tag position, spawns impact effects there and flashes the
 * defender. Most Magic coroutines first create an empty object under the SkillShell transform and
 * set its life to zero as their last step. Their Attacker.IsDead() checks end the coroutine early,
 * which skips the idle reset and that closing objSetLife call.
 */
using UnityEngine;
using System;
using System.Collections;
using Solleren.Characters;
using Oblefen.GameData;
namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Plays clip at003 as three slices with short blends; the waits give 0.05s, then 0.2s,
		/// then 0.2s, so about 0.45s passes between the first slice and the idle blend.
		/// </summary>
		protected IEnumerator SkillMagic49978(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			// Created before the dead check, so an early exit leaves this object with whatever
			// life objCreateEmptyObject gave it; only a completed run reaches objSetLife(Obj, 0u).
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
			// Frames 0–5 become at003_1, and the next slices take 6–10 and 11–12, so the three
			// slices cover frames 0 through 12 with no overlap.
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0u, 5u, false);
			Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.1f);
			yield return new WaitForSeconds(0.05f);
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 6u, 10u, false);
			Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
			// The swing sound is tied to the attacker's view object and starts with the second
			// slice, 0.05s after the first.
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mos011", 1f, false);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_3", 11u, 12u, false);
			Script_Functions.objSetAnimation(Attacker, "at003_3", WrapMode.ClampForever, 0.1f);
			// Checked after the last slice starts, so a dead attacker keeps the at003_3 pose
			// instead of blending back to idle.
			if (Attacker.IsDead())
			{
				yield break;
			}
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}
		/// <summary>
		/// Spawns one impact effect with a sound at the defender's hurt tag and gives the defender
		/// a white flash; it has no waits and finishes within a single call.
		/// </summary>
		protected IEnumerator SkillHit49978(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// Starts at zero and is passed by ref, so the tag lookup below can write the hurt
			// position into it.
			Vector3 Position = Vector3.zero;
			// AVATAR defenders read TAGHURT from the PC tag table; every other defender type reads
			// it from the NPC tag table. The later Hit coroutines branch the same way.
			if (Defender.type == global::Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700310u, Position);
			Script_Functions.objPlaySoundEffect(Obj, "hit001", 1f, false);
			// This file passes both signs of this camera offset, Vector3.back * 5f, which is
			// (0,0,-5), and Vector3.forward * 5f, which is (0,0,5), chosen per effect; keep the
			// sign when copying an effect block.
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
			yield break;
		}
		/// <summary>
		/// Plays a two-part at002 swing: a charge effect and a side effect that is mirrored by the
		/// attacker's facing, a 0.5s hold, then the swing with two sounds and another 0.5s before
		/// idle.
		/// </summary>
		protected IEnumerator SkillMagic49979(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// angleEx becomes 1 only when the angle equals exactly 90; any other value gives -1.
			// For example, 90 places Obj11 at (0.2, 0, -0.6) with scale (4,4,4), while 270 places
			// it at (-0.2, 0, -0.6) with scale (-4,4,4).
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if (Angle == 90f)
			{
				// Multiplying by 1f leaves angleEx unchanged; only the else branch flips its sign.
				angleEx *= 1f;
			}
			else
			{
				angleEx *= -1f;
			}
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			// Frames 0–3 form the charge pose held during the 0.5s wait; frames 4–12 follow as the
			// swing slice.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0u, 3u, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
			// Spawned at zero offset from the attacker at 3x scale, with a fade from 255 to 0
			// using the arguments 20u and 30u.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700419u, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetScale(Obj2, new Vector3(3f, 3f, 3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20u, 30u);
			// angleEx scales both the x offset and the x scale, so position and orientation change
			// sign together when the facing test fails.
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705005u, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.2f, 0f, -0.6f), false);
			Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 4f, 4f, 4f));
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetLife(Obj11, 20u);
			Script_Functions.objPlaySoundEffect(Obj11, "cg000", 1f, false);
			// From here to the idle blend the waits total 0.5s + 0.5s = 1.0s, with both act sounds
			// starting together on the attacker.
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 4u, 12u, false);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act002", 1f, false);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act003", 1f, false);
			if (Attacker.IsDead())
			{
				yield break;
			}
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}
		/// <summary>
		/// Stacks three effects at the same hurt position: Obj12 at 3x with the forward camera
		/// offset, Obj with the hit sound and back offset, and Boom with the back offset and a life
		/// of 30u.
		/// </summary>
		protected IEnumerator SkillHit49979(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == global::Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 701804u, Position);
			Script_Functions.objSetScale(Obj12, new Vector3(3f, 3f, 3f));
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503u, Position);
			GameObject Boom = Script_Functions.objCreateObject(objMehaviour.transform, 701408u, Position);
			Script_Functions.objPlaySoundEffect(Obj, "hit003", 1f, false);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
			Script_Functions.objTranslateTo(Boom, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetLife(Boom, 30u);
			yield break;
		}
		/// <summary>
		/// Plays at001 once with a sword slash trail. It waits for the length that objGetAnimaTime
		/// reports, then detaches the trail and returns to idle without passing a blend time.
		/// </summary>
		protected IEnumerator SkillMagic49981(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// The same number appears as both the uint id and the string key; every slash material
			// load in this file passes this pair.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030u, "790030");
			// The trail is anchored at TAGPOINT01 from the NPC tag table. The returned object is
			// kept so the sound can play on it and so objDetach can release it after the swing.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.2f, 0.3f, true, 0u, useMaterial, Vector3.forward);
			Script_Functions.objPlaySoundEffect(TempObj01, "swd011", 1f, false);
			// The duration is read once, at this point, from the attacker's current animation, so
			// it reflects the clip and speed set before this line.
			yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
			if (Attacker.IsDead())
			{
				yield break;
			}
			// Only reached while the attacker is alive; the early exit above leaves the trail as
			// objAddSwordSlash created it.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}
		/// <summary>
		/// Places one hit effect at the hurt tag, flashes the defender white, and passes the effect
		/// to objAddChild with the defender's view object and 3u.
		/// </summary>
		protected IEnumerator SkillHit49981(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == global::Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503u, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj, "hit003", 1f, false);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3u);
			yield break;
		}
		/// <summary>
		/// Runs in phases. It holds at001 at speed 0 for 0.2s, then spawns three attacker-relative
		/// effects that share a life of 100u and a 20u/80u fade. After another 0.8s, at001 loops at
		/// speed 20 under a large effect placed 3.5 below the attacker. The coroutine then waits
		/// the reported animation time plus 0.5s and plays frames 15–16 for 0.4s before idle.
		/// </summary>
		protected IEnumerator SkillMagic49982(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// Speed stays 0 through the 0.2s and 0.8s waits, 1.0s in total, until objSetAnimaSpeed
			// sets 20 below.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			yield return new WaitForSeconds(0.2f);
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705009u, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			// Obj3 first gets a 10 rotation about Vector3.right, then objRotationWith on the y
			// axis (0,1,0) with 0.02f and 360f; SkillMagic49983 sets up its TurnObj the same way.
			Script_Functions.objSetRotation(Obj3, Vector3.right, 10f, true);
			Script_Functions.objSetScale(Obj3, new Vector3(4f, 4f, 4f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20u, 80u);
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetLife(Obj3, 100u);
			Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0f, 1f, 0f), 0.02f, 360f, false);
			GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426u, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objSetScale(Obj14, new Vector3(3f, 3f, 3f));
			Script_Functions.objTranslateTo(Obj14, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj14, 255, 0, 20u, 80u);
			Script_Functions.objSetLife(Obj14, 100u);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700208u, Attacker.NPCObjectView.gameObject, new Vector3(0f, -0.2f, 0f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(1f, 1.2f, 1f));
			Script_Functions.objSetLife(Obj1, 100u);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20u, 80u);
			yield return new WaitForSeconds(0.8f);
			// Switched to Loop for the fast phase; it returns to ClampForever before frames 15–16
			// are sliced from at001.
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Loop);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701313u, Attacker.NPCObjectView.gameObject, new Vector3(0f, -3.5f, 0f), false);
			Script_Functions.objSetScale(Obj4, new Vector3(6f, 6f, 6f));
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetAnimaSpeed(Obj4, 60);
			Script_Functions.objPlaySoundEffect(Obj4, "wind000", 1f, false);
			Script_Functions.objPlaySoundEffect(Obj4, "th004", 1f, false);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030u, "790030");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.2f, 0.3f, true, 0u, useMaterial, Vector3.forward);
			// Read after the speed is set to 20, so this wait uses the duration reported at that
			// speed.
			yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
			if (Attacker.IsDead())
			{
				yield break;
			}
			// After the dead check, 0.5s plus the 0.4s on frames 15–16 pass before the trail is
			// detached and the idle blend of 0.3 begins.
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 15u, 16u, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.3f);
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}
		/// <summary>
		/// Attaches a 1.5x hit effect with a life of 100u to the defender, using a camera offset of
		/// 4 rather than 5, then runs six flashes 0.1s apart.
		/// </summary>
		protected IEnumerator SkillHit49982(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == global::Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700431u, Position);
			Script_Functions.objSetScale(Obj, new Vector3(1.5f, 1.5f, 1.5f));
			Script_Functions.objSetLife(Obj, 100u);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 4f);
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3u);
			// The flash pattern (white, -0.5), (white, 3), (cyan, 3) runs twice. Each call passes
			// 0.1f, the same value as the spacing, and the five waits put the last flash 0.5s
			// after the first.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0f);
			yield break;
		}
		/// <summary>
		/// Spins a turning effect on the defender rather than the attacker, fires four sparks and a
		/// large flash layer around it, and swings at002 with a slash trail.
		/// </summary>
		protected IEnumerator SkillMagic49983(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead())
			{
				yield break;
			}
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
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			// Speed is set to 0 before the 0.5s wait; this coroutine makes no later
			// objSetAnimaSpeed call, and at002 is only set again at the swing.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			// Created relative to the Defender's view object; the sparks and Obj6 below are placed
			// relative to this object.
			GameObject TurnObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705007u, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objSetRotation(TurnObj, Vector3.right, 10f, true);
			Script_Functions.objSetScale(TurnObj, new Vector3(4f, 4f, 4f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, TurnObj, 255, 0, 20u, 80u);
			Script_Functions.objTranslateTo(TurnObj, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetLife(TurnObj, 100u);
			Script_Functions.objRotationWith(Attacker, Defender, TurnObj, new Vector3(0f, 1f, 0f), 0.02f, 360f, false);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030u, "790030");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.2f, 0.3f, true, 0u, useMaterial, Vector3.forward);
			Script_Functions.objPlaySoundEffect(TempObj01, "swd001", 1f, false);
			// Each of the four sparks takes a random x between 0 and -1.2 or between 0 and 1.2,
			// and a random y between -0.6 and -1.2 or between -0.6 and 0. This gives one spark per
			// side-and-band pair, rerolled on every cast.
			GameObject HitObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417u, TurnObj, new Vector3(UnityEngine.Random.Range(0f, -1.2f), UnityEngine.Random.Range(-0.6f, -1.2f), 0f), false);
			Script_Functions.objSetScale(HitObj, new Vector3(2f, 2f, 2f));
			Script_Functions.objTranslateTo(HitObj, Camera.mainCamera.gameObject, Vector3.back * 5f);
			GameObject HitObj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417u, TurnObj, new Vector3(UnityEngine.Random.Range(0f, -1.2f), UnityEngine.Random.Range(-0.6f, 0f), 0f), false);
			Script_Functions.objSetScale(HitObj2, new Vector3(2f, 2f, 2f));
			Script_Functions.objTranslateTo(HitObj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
			GameObject HitObj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417u, TurnObj, new Vector3(UnityEngine.Random.Range(0f, 1.2f), UnityEngine.Random.Range(-0.6f, -1.2f), 0f), false);
			Script_Functions.objSetScale(HitObj3, new Vector3(2f, 2f, 2f));
			Script_Functions.objTranslateTo(HitObj3, Camera.mainCamera.gameObject, Vector3.back * 5f);
			GameObject HitObj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417u, TurnObj, new Vector3(UnityEngine.Random.Range(0f, 1.2f), UnityEngine.Random.Range(-0.6f, 0f), 0f), false);
			Script_Functions.objSetScale(HitObj4, new Vector3(2f, 2f, 2f));
			Script_Functions.objTranslateTo(HitObj4, Camera.mainCamera.gameObject, Vector3.back * 5f);
			// Both bomb sounds play on the last spark only.
			Script_Functions.objPlaySoundEffect(HitObj4, "bomb001", 1f, false);
			Script_Functions.objPlaySoundEffect(HitObj4, "bomb003", 1f, false);
			// Scaled 10x, with a shorter fade than TurnObj: the arguments are 20u and 20u instead
			// of 20u and 80u.
			GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701803u, TurnObj, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objSetScale(Obj6, new Vector3(10f, 10f, 10f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 20u, 20u);
			Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			// After the reported animation time, a live attacker waits 0.3s more before the trail
			// is detached and idle plays.
			yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
			if (Attacker.IsDead())
			{
				yield break;
			}
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}
		/// <summary>
		/// Has the same body as SkillHit49981: an impact effect at the hurt tag, a white flash, a
		/// sound, and objAddChild onto the defender with 3u.
		/// </summary>
		protected IEnumerator SkillHit49983(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == global::Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, global::Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503u, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj, "hit003", 1f, false);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3u);
			yield break;
		}
		/// <summary>
		/// Finishes on its first step without doing anything.
		/// </summary>
		protected IEnumerator SkillCast49984(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}
		/// <summary>
		/// Has no dead check. The empty object gets a life of 180u at the start and is not reset,
		/// and mu plays for 0.5s before idle without a blend time.
		/// </summary>
		protected IEnumerator SkillMagic49984(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180u);
			Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, global::Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
			yield break;
		}
		/// <summary>
		/// Finishes on its first step without doing anything.
		/// </summary>
		protected IEnumerator SkillHit49984(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			yield break;
		}
		/// <summary>
		/// Finishes on its first step without doing anything.
		/// </summary>
		protected IEnumerator SkillCast49985(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}
		/// <summary>
		/// Fades the attacker out, hides prefabobject for 1s, then shows it and fades it back in;
		/// the waits total 1 + 1 + 0.2 = 2.2s.
		/// </summary>
		protected IEnumerator SkillMagic49985(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, global::Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The alpha-blend shader is set before the fade out starts and removed only after the
			// fade in has run for 0.2s, so both fades run while it is applied.
			Attacker.AvatarRoot.SetShader("FY/DiffuseAlphaBlend");
			// Fades from 255 to 0 using the argument 60u; the return fade below goes from 0 to 255
			// using 12u.
			Script_Functions.objSetMixerFade(objMehaviour, Attacker.NPCObjectView.gameObject, 255, 0, 60u, 0u);
			yield return new WaitForSeconds(1f);
			// The attacker object stays inactive for exactly the 1s between these two waits, then
			// is reactivated before the fade in starts.
			Attacker.prefabobject.SetActive(false);
			yield return new WaitForSeconds(1f);
			Attacker.prefabobject.SetActive(true);
			Script_Functions.objSetMixerFade(objMehaviour, Attacker.NPCObjectView.gameObject, 0, 255, 12u, 0u);
			yield return new WaitForSeconds(0.2f);
			Attacker.AvatarRoot.RemoveShader();
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}
		/// <summary>
		/// Finishes on its first step without doing anything.
		/// </summary>
		protected IEnumerator SkillHit49985(global::SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, global::Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			yield break;
		}
	}
}
