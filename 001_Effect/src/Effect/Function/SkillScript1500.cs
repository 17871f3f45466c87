/*
 * Drives the visible and audible side of skill numbers 1509 to 1512, with a stub for 1601, as
 * Unity coroutines on a partial SkillScript class. Each skill number has Cast, Magic and Hit
 * coroutines with matching parameter lists. The Cast ones shown only wait one frame. Magic
 * coroutines pose the attacker through timed animation clips and launch effects, and Hit
 * coroutines burst impact effects at the defender's hurt tag. Every object-creation call receives
 * objMehaviour.transform, and all timing comes from WaitForSeconds steps. The methods share no
 * fields; SkillMagic1510 is the only one that starts another coroutine, and it does not wait for
 * it.
 */
using UnityEngine;
using System.Collections;

using Oblefen.Defines;
using Oblefen.GameData;

using Solleren;
using Solleren.Characters;

#region 커맨드-1500번대 국민검개발
using Effect.Function;
namespace Effect.Function
{
	public partial class SkillScript
	{
/// <summary>
//-------------------------------------------------------------------
// Attack Skill
//-------------------------------------------------------------------
		protected IEnumerator SkillHit1509(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// One random jitter pair is drawn per hit and reused for every effect below, so all
			// the impact layers stack on the same point. Each axis lies within ±0.3, and Unity's
			// float Random.Range can return either end.
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			// Position starts at zero and is filled by reference. Avatars are looked up with the
			// PC tag table and every other NPC_TYPE with the NPC tag table, because the two model
			// kinds index their hurt tag differently.
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			// objTranslateTo is given the main camera and a Vector3.back offset. The offsets used
			// in this method (3, 5, 5, 7) differ per layer, so the effects are not all placed at
			// the same depth.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701610, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 3);
			Script_Functions.objPlaySoundEffect(Obj1, "hit004", 1.0f, false);
			Script_Functions.objPlaySoundEffect(Obj1, "bomb009", 1.0f, false);
			Script_Functions.objSetLife(Obj1, 60);
			 
			GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objSetScale(Obj12, new Vector3(1.5f, 1.5f, 1.5f));
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5);
			
			GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetLife(Obj11, 60);
			
			// The defender flashes white here, with the same arguments SkillMagic1511 and
			// SkillMagic1512 use; SkillHit1510 and SkillHit1512 pass 2.0 instead of 3.0 as the
			// fourth argument.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			
			// The last layer is built before any yield, so everything in this hit appears in one
			// frame; only the scaling of Obj5 is spread over time.
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(Obj5, 30);
			// Obj5's scale stays at 2.5 through the first two 0.1 s steps and drops to 2.2 at 0.2
			// s, after which the coroutine ends.
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));
		}
/// <summary>
//-------------------------------------------------------------------
// Attack Skill
//-------------------------------------------------------------------
		protected IEnumerator SkillCast1510(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			
			
			// Cast stage for 1510 has no effect of its own; the coroutine finishes after one
			// frame.
			yield return null; 
		}
		/// <summary>
		/// Runs the 1510 attack over roughly 1.0 s: a 0.5 s wind-up on frames 0–13 of w16at00009,
		/// then a release on frames 14–16 that fires seven trailed projectiles, then a 0.5 s hold
		/// before the attacker is restored to idle.
		/// </summary>
		protected IEnumerator SkillMagic1510(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			
			// This empty object is given a life of 180 and is not touched again in this method.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			// The attached object is kept in a local because it is destroyed explicitly at the end
			// instead of being given a life.
			GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614001, MODELTAGINDEX_PC.TAGRHAND);
			
			// Obj4 is a template at the origin. It is only cloned below and is given a life of 0
			// when the method finishes.
			GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 614007, Vector3.zero);
			
			// The weapon is hidden and the const display shown for the whole cast. The two
			// restores near the end run only if the coroutine reaches them.
			Script_Functions.objSetWeaponDisplay(Attacker, false);
			Script_Functions.objSetConstDisplay(Attacker, true);
			
			Script_Functions.objSetAnimation(Attacker, "w16at00009", WrapMode.ClampForever);
			// The sub-clip is cut from frames 0–13 of the base clip, which must be set first so
			// objAddClipAnim has a source to copy from.
			Script_Functions.objAddClipAnim(Attacker, "w16at00009", "w16at00009_1", 0, 13);
			// 0
			Script_Functions.objSetAnimation(Attacker, "w16at00009_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht014", 1.0f, false);
			// 1
			yield return new WaitForSeconds(0.2f);
			// After 0.5 s in total, the release sub-clip uses frames 14–16 of the same base clip.
			Script_Functions.objAddClipAnim(Attacker, "w16at00009", "w16at00009_2", 14, 16);
			Script_Functions.objSetAnimation(Attacker, "w16at00009_2", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht004", 1.0f, false);




			// angleEx becomes +1 only when the facing angle is exactly 90, otherwise −1. It
			// mirrors the side of the offsets and scales that follow.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			if(Angle == 90.0f)
				angleEx *= 1.0f;
			else
				angleEx *= -1.0f;
			
			// Worked case: facing 90 gives angleEx 1, so the object sits at x +0.8 with x scale
			// −0.6. Any other facing gives x −0.8 with x scale +0.6.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701606, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, 0.8f, 0), true);
			Script_Functions.objSetScale(Obj1, new Vector3(-angleEx * 0.6f, 1.0f, 1.0f));
			
			// Seven clones of the template start just in front of the attacker at heights 0.7 to
			// 1.1. Each moves along the attacker's forward direction plus a z offset between −2.1
			// and +2.1, at speeds of 6 to 10. Each has a life of 10 and carries the same trail
			// settings and slash material, so the shots fan out.
			GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 0.9f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp2, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 6, true);
			Script_Functions.objSetLife(ObjTemp2, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
			
			GameObject ObjTemp3 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 0.85f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp3, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, -1), 8, true);
			Script_Functions.objSetLife(ObjTemp3, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp3, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

			GameObject ObjTemp4 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 0.95f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp4, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 1), 10, true);
			Script_Functions.objSetLife(ObjTemp4, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp4, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
			
			GameObject ObjTemp5 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 0.8f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp5, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, -1.5f), 7, true);
			Script_Functions.objSetLife(ObjTemp5, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp5, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

			GameObject ObjTemp6 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 1.0f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp6, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 1.5f), 6, true);
			Script_Functions.objSetLife(ObjTemp6, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp6, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

			GameObject ObjTemp7 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 0.7f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp7, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, -2.1f), 9, true);
			Script_Functions.objSetLife(ObjTemp7, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp7, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

			GameObject ObjTemp8 = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx * 0.6f, 1.1f, 0));
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp8, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 2.1f), 7, true);
			Script_Functions.objSetLife(ObjTemp8, 10);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp8, 0.05f, 0.0f, 0.2f, true, 0xFF00F0FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
			
			// The second part of the hit runs as its own coroutine on objMehaviour, started at the
			// release moment; this method carries on without waiting for it.
			objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 1, 614004, new Vector3(-0.8f, 0.0f, 0.0f), "gsht005"));

			// The two waits add up to 0.5 s after release before the display is restored.
			yield return new WaitForSeconds(0.1f);
			
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objSetConstDisplay(Attacker, false);
			Script_Functions.objSetWeaponDisplay(Attacker, true);
			
			// ObjAttachTo is destroyed directly rather than through objSetLife, unlike the other
			// objects here.
			Object.Destroy(ObjAttachTo);	
			
			Script_Functions.objSetLife(Obj4, 0);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
		}
/// <summary>
//-------------------------------------------------------------------
// Passive Skill
//-------------------------------------------------------------------
		protected IEnumerator SkillHit1510(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// This empty object gets a life of 180 and is not used further in the hit.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			// Same shared ±0.3 jitter as SkillHit1509. This hit layers only two effects, and its
			// defender flash uses 2.0 instead of 3.0.
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetLife(Obj1, 60);
			Script_Functions.objPlaySoundEffect(Obj1, "hit004", 1.0f, false);
		
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(Obj5, 30);
			// The scale holds at 2.5 for 0.2 s, then drops to 2.2 and the coroutine ends.
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));
		}

/// <summary>
//-------------------------------------------------------------------
// Attack Skill
//-------------------------------------------------------------------
		protected IEnumerator SkillCast1511(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Cast stage for 1511 only waits one frame.
			yield return null; 
		}
		/// <summary>
		/// A short strike with no projectiles: the attacker is frozen in the w16at00004 pose, the
		/// defender flashes at 0.2 s, and the attacker returns to idle at 0.3 s. The clip is
		/// removed at 0.5 s.
		/// </summary>
		protected IEnumerator SkillMagic1511(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// This empty object has no life set until the last line, where it is given 0.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			Script_Functions.objSetAnimation(Attacker, "w16at00004", WrapMode.ClampForever, 0.2f);
			// Animation speed 0 right after the clip starts holds the attacker in that pose
			// instead of letting it play through.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "hit007", 1.0f, false);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);	
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			// Idle is requested first, then the old clip's state is also zeroed so it cannot
			// advance during the 0.2 s before it is removed.
			Attacker.Animation["w16at00004"].normalizedSpeed = 0.0f;
			yield return new WaitForSeconds(0.2f);
			
			// The clip is removed only after the idle crossfade (0.2) has had its 0.2 s to finish.
			Script_Functions.objRemoveClip(Attacker.NPCObjectView.gameObject, "w16at00004");
			
			Script_Functions.objSetLife(Obj, 0);
		}
/// <summary>
//-------------------------------------------------------------------
// Attack Skill
//-------------------------------------------------------------------
		protected IEnumerator SkillHit1511(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Hit stage for 1511 has no effect; it waits one frame and ends.
			yield return null; 
		}

		/// <summary>
		//-------------------------------------------------------------------
		// Attack Skill
		//-------------------------------------------------------------------
		protected IEnumerator SkillCast1512(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Cast stage for 1512 only waits one frame.
			yield return null; 
		}
		/// <summary>
		/// Runs a 1.0 s combo: a frozen wind-up with two body effects, then three 10x-speed slices
		/// of W16at00004 (frames 0–6, 7–10, 11–12). Each of the last two slices spawns a mirrored
		/// slash effect, and the attacker then returns to idle.
		/// </summary>
		protected IEnumerator SkillMagic1512(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// angleEx is 1.1 × 1.1 = 1.21 when facing exactly 90, otherwise 1.1 × −1.1 = −1.21.
			// For example, the slash below then sits at x ±0.605 with x scale ∓0.968.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.1f;
			if(Angle == 90.0f)
				angleEx *= 1.1f;
			else
				angleEx *= -1.1f;
			
			// A dead attacker ends the coroutine before any object or animation is created. Only
			// the angle lookup has run by then.
			if(Attacker.IsDead()) {
				yield break;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 120);

			// The W16at00004 names, with an upper-case W, are used as they stand in every clip
			// call of this method.
			Script_Functions.objSetAnimation(Attacker, "W16at00004", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			// Both wind-up effects sit 0.6 behind the attacker on z and share a 1.8 × 2.5 × 1.8
			// scale.
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700211, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, 0.0f, -0.6f), false);
			Script_Functions.objSetScale(ObjTemp, new Vector3(1.8f, 2.5f ,1.8f));

			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.15f, 0.0f);
			Script_Functions.objPlaySoundEffect(ObjTemp, "gsht013", 1.0f, false);
			Script_Functions.objPlaySoundEffect(ObjTemp, "hit015", 1.0f, false);	
			
			yield return new WaitForSeconds(0.2f);
			
			GameObject ObjTemp2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700212, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, 0.0f, -0.6f), false);
			Script_Functions.objSetScale(ObjTemp2, new Vector3(1.8f, 2.5f ,1.8f));

						
			// Each slice resets the base clip before cutting the next sub-clip from it, then plays
			// that sub-clip at speed 10. The frame ranges 0–6, 7–10 and 11–12 do not overlap.
			Script_Functions.objSetAnimation(Attacker, "W16at00004", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "W16at00004", "W16at00004_1", 0, 6);
			// 0
			Script_Functions.objSetAnimation(Attacker, "W16at00004_1", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetAnimation(Attacker, "W16at00004", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "W16at00004", "W16at00004_2", 7, 10);
			// 0
			Script_Functions.objSetAnimation(Attacker, "W16at00004_2", WrapMode.ClampForever, 0.15f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			// The first slash appears with the second slice, 0.3 s in. A second, identical one
			// follows 0.2 s later with the third slice.
			GameObject ObjTemp4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.7f, 0), true);
			Script_Functions.objSetScale(ObjTemp4, new Vector3(-angleEx * 0.8f , 0.8f, 0.8f));
			Script_Functions.objTranslateTo(ObjTemp4, Camera.mainCamera.gameObject, Vector3.back * 5);	
			
			yield return new WaitForSeconds(0.2f);
			
			Script_Functions.objSetAnimation(Attacker, "W16at00004", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "W16at00004", "W16at00004_3", 11, 12);
			// 0
			Script_Functions.objSetAnimation(Attacker, "W16at00004_3", WrapMode.ClampForever, 0.15f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			GameObject ObjTemp5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.7f, 0), true);
			Script_Functions.objSetScale(ObjTemp5, new Vector3(-angleEx * 0.8f , 0.8f, 0.8f));
			Script_Functions.objTranslateTo(ObjTemp5, Camera.mainCamera.gameObject, Vector3.back * 5);	
			
			// The last slice is held for 0.5 s, so idle starts 1.0 s after the alive check.
			yield return new WaitForSeconds(0.5f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
		}
		/// <summary>
		/// Same impact pattern as SkillHit1510, with tighter jitter (±0.2 per axis), an extra sound
		/// on the attacker, and a trailing 0.1 s wait that makes the coroutine last 0.3 s instead
		/// of 0.2 s.
		/// </summary>
		protected IEnumerator SkillHit1512(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			// The jitter is drawn once and shared by both impact effects so they land on one point
			// near the hurt tag.
			float ranfireX = Random.Range(-0.2f, 0.2f);
			float ranfireY = Random.Range(-0.2f, 0.2f);
			
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetLife(Obj1, 60);
			Script_Functions.objPlaySoundEffect(Obj1, "hit004", 1.0f, false);
			
		
			// Unlike the other hit coroutines here, this one also plays a sound from the
			// attacker's object, not only at the impact.
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht002", 1.0f, false);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(Obj5, 30);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));

			// This final wait adds no action; it only extends the coroutine's lifetime by 0.1 s
			// after the last scale change.
			yield return new WaitForSeconds(0.1f);
		}

        /// <summary>
        //-------------------------------------------------------------------
        // Attack Skill
        //-------------------------------------------------------------------
        protected IEnumerator SkillCast1601(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Stub cast for 1601: one frame, then done.
            yield return null;
        }
	}
}
#endregion
