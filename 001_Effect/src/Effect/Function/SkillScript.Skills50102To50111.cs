/*
 * Defines ten pairs of coroutines, one pair per skill from 50102 to 50111. In each pair, a
 * SkillMagic coroutine drives the attacker's animation through timed steps, and a SkillHit
 * coroutine spawns an effect at the defender's hurt tag in a single step. Each magic coroutine
 * first creates an empty object under the shell's transform and checks whether the attacker is
 * dead. It then splits a base attack clip into named segments played one after another with waits
 * between them, checks for death again, returns the attacker to looping idle and passes the empty
 * object to objSetLife with 0. Each hit coroutine resolves the hurt position, spawns and sounds
 * the effect, moves it relative to the main camera and flashes the defender white.
 */
using UnityEngine;
using System.Collections;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;
using Effect.Function;

namespace Effect.Function
{
public partial class SkillScript 
{
	// Magic Skill
	protected IEnumerator SkillMagic50102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		// Created before the death check, under the shell's transform; the last step of the full
		// sequence hands this same object to objSetLife with 0.
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		// A dead attacker stops the coroutine here, before any animation, sound or wait is
		// started.
		if (Attacker.IsDead())
		{
			yield break;
		}
		// The base clip at001 is set first with ClampForever; the segments below are built from it
		// by name.
		Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
		
		// Segment at001_1 is built from at001 with the values 0 and 3, then faded in over 0.2 s,
		// which the following wait matches.
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
		Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
		yield return new WaitForSeconds(0.2f);
		
		// The target name at001_1 is passed again, now with 4 and 7, so the second segment reuses
		// the first segment's name and is set again with a 0.2 s fade; the swing sound plays on
		// the attacker's view object at the same moment.
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 4, 7, false);
		Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd015");

		// Time from start to idle is 0.2 + 0.4 = 0.6 s.
		yield return new WaitForSeconds(0.4f);
		
		// Rechecked because the attacker can die during the waits; on death the method stops
		// without setting idle or calling objSetLife.
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		// Looping idle with a 0.2 s fade ends the animation sequence before the holder object gets
		// life 0.
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		// Position starts at zero and is filled through ref; avatars use the PC hurt tag index,
		// every other NPC type uses the NPC hurt tag index.
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			
		// Effect 700020 is spawned at the hurt position under the shell's transform, and the hit
		// sound is played on that spawned object rather than on the defender.
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
		Script_Functions.objPlaySoundEffect(Obj1, "hit000");
		// Moves the effect relative to the main camera's object with the offset Vector3.back * 5,
		// which is (0, 0, -5).
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		// Across this file, the fourth argument of the white flash is 2.0 in the hits that spawn
		// 700020 or 700017 and 3.0 in those that spawn 700310 or 700503; the other arguments stay
		// the same.
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
		
		// The hit coroutine never waits, so all of its work happens in its first step.
		yield break;
	}
	protected IEnumerator SkillMagic50103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		// Base clip at002 is set before at002_1 is built from it with 0 and 8 and faded in over
		// 0.2 s.
		Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 8, false);
		Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
		
		// Wait 0.2 second
		yield return new WaitForSeconds(0.2f);
		
		// Resource Load - Material
		Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790033");
		// The slash is attached at the attacker's TAGPOINT01 from the NPC tag enum, whatever the
		// attacker's type, and uses the material loaded just above after the first wait. The
		// returned object carries the swing sound and is later detached.
		GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.4f, true, 0, useMaterial, Vector3.forward);
		Script_Functions.objPlaySoundEffect(TempObj01, "swd021");

		// Segment at002_2 uses 9 to 13 and starts while the slash is already running; with the 0.6
		// s wait, the time to idle is 0.2 + 0.6 = 0.8 s.
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 13, false);
		Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
		// Wait 0.6 second
		yield return new WaitForSeconds(0.6f);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		// Reached only after the second death check; the slash object is detached from the
		// attacker before idle is set.
		Script_Functions.objDetach(TempObj01);
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			
		// This hit pairs effect 700310 with sound hit001 and the 3.0 flash value.
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
		Script_Functions.objPlaySoundEffect(Obj1, "hit001");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
		
		yield break;
	}// Magic Skill
	/// <summary>
	/// Magic sequence for skill 50104: at001 is split into 0–4 and 5–8, and the second segment runs
	/// at speed 10, for 0.2 + 0.3 = 0.5 s before idle.
	/// </summary>
	protected IEnumerator SkillMagic50104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
		
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
		Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
		yield return new WaitForSeconds(0.2f);
		
		// The second segment gets its own name at001_2 and a shorter 0.1 s fade, and the
		// attacker's view object is given speed 10 right after it is set.
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 8, false);
		Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		yield return new WaitForSeconds(0.3f);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		// No fade argument is passed here, unlike the 0.2 s idle fade in 50102.
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
						
		// The flash is issued before the sound and camera move here; all calls still happen in the
		// same single step.
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
		Script_Functions.objPlaySoundEffect(Obj1, "hit000");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);		
		
		
		yield break;
	}
	protected IEnumerator SkillMagic50105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
		
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 9, false);
		// The fade is 0.15 s, but the wait before the next segment is 0.3 s.
		Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.15f);
		yield return new WaitForSeconds(0.3f);
		
		// Segment at002_2 uses 10 to 16 and runs with speed 10 on the view object; the total
		// before idle is 0.3 + 0.4 = 0.7 s.
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 10, 16, false);
		Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		yield return new WaitForSeconds(0.4f);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
			
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
		Script_Functions.objPlaySoundEffect(Obj1, "hit001");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		
		yield break;
	}// Magic Skill
	protected IEnumerator SkillMagic50106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		// No base clip is set first; at001_1 is built from at001 with 0 and 4 and played directly.
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
		Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
		yield return new WaitForSeconds(0.2f);
		
		// Segment at001_2 uses 5 to 11 with a 0.15 s fade; the total before idle is 0.2 + 0.3 =
		// 0.5 s.
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 11, false);
		Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.15f);
		yield return new WaitForSeconds(0.3f);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);			
		
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
		// Same effect 700020 and 2.0 flash as 50102 and 50104, but with sound hit002.
		Script_Functions.objPlaySoundEffect(Obj1, "hit002");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);		
		
		yield break;
	}
	protected IEnumerator SkillMagic50107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		
		// As in 50106, the base clip is not set before at002_1 is built with 0 and 7.
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
		Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
		
		yield return new WaitForSeconds(0.2f);
	
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 12, false);
		Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
		
		// Resource Load - Material
		Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
		// Slash at TAGPOINT01 with the values 0.8, 0.0 and 0.6 and the material loaded just above;
		// no sound is played for it in this skill.
		GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);
		yield return new WaitForSeconds(0.4f);
		// The detach comes right after the 0.4 s wait and before the death check, so it runs
		// whether or not the attacker died during the wait.
		Script_Functions.objDetach(TempObj01);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		// The time to idle is 0.2 + 0.4 = 0.6 s.
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
			
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
		Script_Functions.objPlaySoundEffect(Obj1, "hit001");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		
		yield break;
	}
	protected IEnumerator SkillMagic50108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
		
		// A single segment covering 0 to 8, faded in over 0.15 s and run at speed 10.
		Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 8, false);
		
		Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.15f);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		// This is the only wait in 50108, so idle follows after 0.3 s, the shortest sequence in
		// the file.
		yield return new WaitForSeconds(0.3f);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		// Idle fades in over 0.25 s here, as in 50109.
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.25f);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
						
		// 50108 is the only skill here that spawns effect 700017.
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
		Script_Functions.objPlaySoundEffect(Obj1, "hit002");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		
		yield break;
	}
	protected IEnumerator SkillMagic50109(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
		
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
		
		Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
		yield return new WaitForSeconds(0.2f);
		
		// Segment at002_2 uses 8 to 12 and runs with speed 10 for the 0.4 s wait, giving 0.6 s so
		// far.
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 12, false);
		
		Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		yield return new WaitForSeconds(0.4f);
		
		
		// Segment at002_3 uses 13 to 22. No wait follows it, so unless the attacker is dead, idle
		// is set in the same step.
		Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 13, 22, false);
		
		Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever, 0.2f);
		
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.25f);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50109(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
		
		// Effect 700503 and sound hit003 appear only in this hit.
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
		Script_Functions.objPlaySoundEffect(Obj1, "hit003");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		
		yield break;
	}
	protected IEnumerator SkillMagic50110(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		// at001 is played whole, without segments, with a 0.2 s fade and speed 20, which is double
		// the 10 used elsewhere; the first wait is only 0.05 s.
		Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0.2f);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
		yield return new WaitForSeconds(0.05f);
		
		
		// Resource Load - Material
		Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
		// Two slashes share one material and the values 0.5, 0.5 and 0.3. One is at TAGPOINT02
		// facing Vector3.forward and the other at TAGPOINT01 facing Vector3.up.
		GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.5f, 0.5f, 0.3f, true, 0, useMaterial, Vector3.forward);
		GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.5f, 0.5f, 0.3f, true, 0, useMaterial, Vector3.up);
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd015");

		// This death check comes before the 0.4 s wait, so the detach, idle and objSetLife steps
		// after the wait run without a second check.
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		// The total before idle is 0.05 + 0.4 = 0.45 s.
		yield return new WaitForSeconds(0.4f);
		Script_Functions.objDetach(TempObj01);
		Script_Functions.objDetach(TempObj02);
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50110(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
			
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
		Script_Functions.objPlaySoundEffect(Obj1, "hit000");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		
		yield break;
	}
	protected IEnumerator SkillMagic50111(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		if (Attacker.IsDead())
		{
			yield break;
		}
		// Base at003 is set, then split into three segments: 0–5, 6–10 and 11–12.
		Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
		
		Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 5, false);
		
		Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.1f);
		// The wait of 0.05 s is shorter than the 0.1 s fade just requested for at003_1.
		yield return new WaitForSeconds(0.05f);
	
		
		Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 6, 10, false);
		Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
		// The sound act007 plays on the attacker's view object as the second segment starts.
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act007");
		yield return new WaitForSeconds(0.2f);
		
		// The last segment covers only 11 to 12 and fades in over 0.1 s.
		Script_Functions.objAddClipAnim(Attacker, "at003", "at003_3", 11, 12, false);
		
		Script_Functions.objSetAnimation(Attacker, "at003_3", WrapMode.ClampForever, 0.1f);
		
		
		
		// The death check comes before the final 0.2 s wait, and idle then follows without a
		// recheck; the total is 0.05 + 0.2 + 0.2 = 0.45 s.
		if (Attacker.IsDead())
		{
			yield break;
		}
		
		yield return new WaitForSeconds(0.2f);
		
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		Script_Functions.objSetLife(Obj, 0);
	} 
	
	// Hit Skill
	protected IEnumerator SkillHit50111(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		
		if (Defender.type == NPC_TYPE.AVATAR)
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_PC.TAGHURT);
		else
			Script_Functions.objGetTagPosition(ref	Position,	Defender, MODELTAGINDEX_NPC.TAGHURT);
			
		// The spawn, sound and camera move follow the same order as 50102, using effect 700310
		// with sound hit009.
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
		Script_Functions.objPlaySoundEffect(Obj1, "hit009");
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
		// This is the only hit in the file that calls objEarthQuake. The first vector is (0,
		// 0.07), and the second works out to (0, 16.666668 × 2π), which is about (0, 104.72).
		Script_Functions.objEarthQuake(0.03f, new Vector2(0.0f, 0.07f), new Vector2(0.0f, 16.666668f) * 2 * Mathf.PI);
		
		yield break;
	}
}
}
