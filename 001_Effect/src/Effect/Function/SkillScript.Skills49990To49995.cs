/*
 * Coroutines for six skills numbered 49990 to 49995, each split into a SkillMagic method and a
 * SkillHit method. The SkillMagic method drives the attacker's animation and effects, and the
 * SkillHit method spawns impact effects at the defender's hurt tag. Every SkillMagic coroutine
 * creates an empty object under objMehaviour.transform with a set life before it checks whether
 * the attacker is dead. It then plays clips and spawns effects across WaitForSeconds pauses, and
 * checks for death again before putting the attacker back into looping idle. Each spawn receives
 * objMehaviour.transform, so the SkillShell is the shared anchor for everything the coroutines
 * create. The SkillHit coroutines choose the PC or NPC tag enum by defender type and run to the
 * end in one step, except 49994, which spaces three spawns 0.2 s apart.
 */
namespace Effect.Function
{
	using System.Collections;
	using UnityEngine;
	using Solleren.Characters;
	using Oblefen.GameData;
	using Oblefen.Defines;
	
	public partial class SkillScript
	{
		//元素斩击
		protected IEnumerator SkillMagic49990(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The empty object is created and given its life of 120 before the death check, so it
			// exists even when the coroutine stops at once.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 120);
			
			// If the attacker is already dead, no animation or slash is started and the coroutine
			// ends here.
			if(Attacker.IsDead()) 		
				yield break;
			
			//技能动作
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// Splits "at001" into two clips by frame range: frames 0–7 become at001_1 and frames
			// 8–12 become at001_2. Playing them in turn lets the slash effects start at the second
			// part.
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 7, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			
			// The 0.2 s wait separates the wind-up clip from the striking clip. The slashes and
			// sound start together with at001_2.
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 8, 12, false);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			
			// Both slash trails share one material loaded with these ids, and the same pair of ids
			// is loaded again in SkillMagic49991.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
			// Adds one slash trail on each of two attacker tag points (TAGPOINT01 and TAGPOINT02),
			// both with the same size and timing arguments. The returned objects are kept so they
			// can be detached later.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 2f, 3f, 0.6f, true, 0, useMaterial, Vector3.forward);		
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 2f, 3f, 0.6f, true, 0, useMaterial, Vector3.forward);		
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd008", 1f, false);
			
			yield return new WaitForSeconds(0.3f);
			
			
			// The trails are detached after 0.3 s and before the second death check, so they are
			// released from the attacker even when it died during the wait.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			
			// The attacker may have died during the 0.5 s of waits. In that case the idle
			// animation is not forced back on.
			if(Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		}
		
		/// <summary>
		/// Finds the defender's hurt position and spawns one impact effect there, which grows from
		/// half scale to full scale. The coroutine finishes without waiting.
		/// </summary>
		protected IEnumerator SkillHit49990(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			// Avatars use the PC tag enum and every other defender type uses the NPC enum.
			// Position starts at zero and is filled through the ref argument.
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);	
			// Every objTranslateTo call in this file uses the main camera with Vector3.forward or
			// Vector3.back times a length. This one uses back times 5.
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield break;
		}
		/////////////////////////////////////
		//随机折线突进
		protected IEnumerator SkillMagic49991(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Same timing as SkillMagic49990, but with the "at002" clip, tag points 03 and 04, a
			// first argument of 4f instead of 2f, and the "swd009" sound.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 120);
			
			
			if (Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			// Frames 0–6 and 7–11 of "at002" become the wind-up and strike clips.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 11, false);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT03, 4f, 3f, 0.6f, true, 0, useMaterial, Vector3.forward);		
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT04, 4f, 3f, 0.6f, true, 0, useMaterial, Vector3.forward);		
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd009", 1f, false);
			
			yield return new WaitForSeconds(0.3f);
			
			
			// The slash trails are detached before the death check, as in SkillMagic49990.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			if(Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			
			
		}
		
		/// <summary>
		/// Identical to SkillHit49990: same effect id, scale fade, sound and camera offset.
		/// </summary>
		protected IEnumerator SkillHit49991(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);	
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield break;
		}
		
		//散射
		protected IEnumerator SkillMagic49992(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 120);

			if (Attacker.IsDead()) 	
				yield break;
			
			// angleEx is +1 only when the facing angle equals exactly 90, and -1 for any other
			// value. The multiply by 1f leaves the value unchanged, so only the else branch
			// changes it.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if (Angle == 90)
				angleEx *= 1f;
			else
				angleEx *= -1f;
			
			Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 7, false);
			// The transition argument here is 0.01f, shorter than the 0.2f used in the other
			// skills.
			Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.01f);
			
			
			yield return new WaitForSeconds(0.2f);
			
			
			// The strike clip covers frames 8–26 and plays without the extra transition argument.
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 8, 26, false);
			Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act000", 1f, false);
			
			// The 0.49 s wait plus the 0.2 s before it delays the area effects until about 0.69 s
			// after the skill starts.
			yield return new WaitForSeconds(0.49f);
			
			// Attached to the attacker with a zero offset and scaled by 20. Its mixer fade uses 30
			// and 10 in place of the 20 and 15 used for the smaller effects.
			GameObject Obj61 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701803, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objSetScale(Obj61, new Vector3(20, 20, 20));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj61, 255, 0, 30, 10);
			Script_Functions.objTranslateTo(Obj61, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objPlaySoundEffect(Obj61, "act001", 1f, false);
			
			// The x offset is -angleEx * k. With angleEx = 1, -angleEx * -1 gives +1, -3.5 gives
			// +3.5 and 2.5 gives -2.5. With angleEx = -1 every x changes sign, so the pattern
			// mirrors with facing.
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -1, 4.5f, 0));
			Script_Functions.objSetScale(Obj3, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			
			GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -1, -0.5f, 0));
			Script_Functions.objSetScale(Obj4, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -3.5f, 3, 0));
			Script_Functions.objSetScale(Obj5, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * 2.5f, 3, 0));
			Script_Functions.objSetScale(Obj6, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 5f);
			// Only Obj6 carries the "bomb001" sound in the first wave of four effects.
			Script_Functions.objPlaySoundEffect(Obj6, "bomb001", 1f, false);
			    
			Script_Functions.objMotionBlur(0.3f, 0.7f);
			// Three shakes 0.1 s apart, with the second argument's y falling from 1 to 0.6 to 0.3.
			// The third vector is the same (0, 2π) in every call.
			Script_Functions.objEarthQuake(0.1f, new Vector2(0, 1), new Vector2(0f, 1) * 2 * Mathf.PI);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objEarthQuake(0.1f, new Vector2(0, 0.6f), new Vector2(0f, 1) * 2 * Mathf.PI);
			yield return new WaitForSeconds(0.1f);
			// No wait follows the third shake, so the second wave of eight effects spawns in the
			// same frame as that shake.
			Script_Functions.objEarthQuake(0.1f, new Vector2(0, 0.3f), new Vector2(0f, 1) * 2 * Mathf.PI);
			
			// The second wave reuses effect 705008 at eight more points around hitPosition. They
			// follow the same mirrored x rule, with forward or back camera offsets set one by one.
			GameObject Obj13 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -3.5f, 4.5f, 0));
			Script_Functions.objSetScale(Obj13, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj13, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.forward* 5f);
			
			GameObject Obj14 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -3.5f, -0.5f, 0));
			Script_Functions.objSetScale(Obj14, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj14, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj14, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			GameObject Obj15 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * 2.5f, 4.5f, 0));
			Script_Functions.objSetScale(Obj15, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj15, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj15, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			
			GameObject Obj16 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * 2.5f, -0.5f, 0));
			Script_Functions.objSetScale(Obj16, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj16, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj16, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			GameObject Obj23 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -0.5f, 5, 0));
			Script_Functions.objSetScale(Obj23, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj23, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj23, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			
			GameObject Obj24 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -0.5f, -1, 0));
			Script_Functions.objSetScale(Obj24, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj24, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj24, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			GameObject Obj25 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * -4, 2.5f, 0));
			Script_Functions.objSetScale(Obj25, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj25, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj25, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			GameObject Obj26 = Script_Functions.objCreateObject(objMehaviour.transform, 705008, hitPosition + new Vector3(-angleEx * 3, 2.5f, 0));
			Script_Functions.objSetScale(Obj26, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj26, 255, 0, 20, 15);
			Script_Functions.objTranslateTo(Obj26, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			// After the last effects a final 0.2 s passes before the death check and the return to
			// idle, about 1.09 s in total.
			yield return new WaitForSeconds(0.2f);
			
			if(Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			
			yield break;
		}
		
		/// <summary>
		/// Same structure as SkillHit49990, but with effect 700503 and the "hit003" sound.
		/// </summary>
		protected IEnumerator SkillHit49992(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);	
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield break;
		}
		
		//后方喷雾
		protected IEnumerator SkillMagic49993(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{	
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 120);
			
			if (Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, "at004", WrapMode.ClampForever);
			// The speed is set on the attacker's view object after the clip is chosen, so it
			// applies to "at004".
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);
			// The effect is attached to the attacker with a zero offset, scaled by 3, and fades
			// with 20 and 20.
			GameObject Obj61 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701507, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objSetScale(Obj61, new Vector3(3, 3, 3));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj61, 255, 0, 20, 20);
			Script_Functions.objTranslateTo(Obj61, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objPlaySoundEffect(Obj61, "sht009", 1f, false);
			
			yield return new WaitForSeconds(0.5f);
			
			if(Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		}
		
		//喷雾伤害
		protected IEnumerator SkillHit49993(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			// Except for the jitter, the spawn matches SkillHit49990.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), 5, 0);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);	
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield break;
		}
		
		//全屏粒子
		protected IEnumerator SkillMagic49994(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// angleEx is worked out before the empty object and the death check. It is used later
			// for the offset and x scale of Obj14.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if (Angle == 90)
				angleEx *= 1f;
			else
				angleEx *= -1f;
			
			//创建一个空物体方便场景管理器管理特效，这样就不用一个特效对应一个定时器了
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The life here is 180, longer than the 120 used by the other SkillMagic methods,
			// which fits the 1.4 s of waits.
			Script_Functions.objSetLife(Obj, 180);
			
			if (Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
			// The frame ranges are 0–8 and 9–15 of "at003". They differ from SkillMagic49992,
			// which splits the same clip at 0–7 and 8–26.
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 8, false);
			Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.3f);
			
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 1f);
			Script_Functions.objSetScale(Obj4, new Vector3(5f, 5f, 5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 50);
			// This sets the attacker's animation speed to 10 while the wind-up clip plays. It sits
			// among the Obj4 setup calls but targets the attacker's view object.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			// Obj4 gets its own life of 100 on top of the container's 180.
			Script_Functions.objSetLife(Obj4, 100);

			yield return new WaitForSeconds(0.4f);
			
			// With angleEx = 1 the offset is (-4, -0.5, 0) and the x scale is -12, which flips the
			// effect horizontally. With angleEx = -1 both signs reverse.
			GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705022, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 4, -0.5f, 0), false);
			Script_Functions.objTranslateTo(Obj14, Camera.mainCamera.gameObject, Vector3.back * 10f);
			Script_Functions.objSetScale(Obj14, new Vector3(-angleEx * 12, 12, 12));
			Script_Functions.objSetAnimaSpeed(Obj14, 10);
			Script_Functions.objSetLife(Obj14, 100);
			
			
			// The strike clip and "fire005" sound start at 0.4 s, together with Obj14.
			Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 9, 15, false);
			Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "fire005", 1f, false);
			yield return new WaitForSeconds(1f);
			
			if(Attacker.IsDead()) 	
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			
			yield break;
		}
		
		/// <summary>
		/// Spawns effect 700318 three times at 0 s, 0.2 s and 0.4 s, attaching each one to the
		/// defender's view with 3. The defender also gets one red cosine flash.
		/// </summary>
		protected IEnumerator SkillHit49994(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position is read once, before any wait, so all three spawns use the same starting
			// point even if the defender moves.
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			
			// This empty object with life 180 is the only SkillHit container in the file.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
			// The flash runs once, with the first spawn, and is not repeated for the later two.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2, 1, 1.1f, 0);
			Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
			
			yield return new WaitForSeconds(0.2f);
			
			GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objAddChild(Obj12, Defender.NPCObjectView.gameObject, 3);
			
			
			yield return new WaitForSeconds(0.2f);			
			GameObject Obj22 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
			Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objAddChild(Obj22, Defender.NPCObjectView.gameObject, 3);
			
			yield break;
		}
		
		//斩击模拟
		protected IEnumerator SkillMagic49995(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 120);
			
			if (Attacker.IsDead()) 		
				yield break;
			
			//技能动作
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// The clip is not split here, so "at001" runs straight through at this speed, unlike
			// SkillMagic49990.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);
			
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "hit009", 1f, false);
			
			yield return new WaitForSeconds(0.3f);
			
			if(Attacker.IsDead()) 		
				yield break;
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			
			yield break;
		}
		
	}
}
