/*
 * Coroutines that script the visuals of skills 1813 to 1816 on the partial SkillScript class. Each
 * skill has Cast, Magic and Hit coroutines: the Magic ones pose the attacker's animation and spawn
 * effect objects placed around the attacker through Script_Functions helpers, and the Hit ones
 * spawn hit effects at the defender's hurt tag. The attacker's facing, read with objGetAngleEx,
 * sets a sign that mirrors X offsets and X scales. Skill 1814 is linked across methods: its Magic
 * freezes the attacker's pose, and its Hit unfreezes it, then lifts and spins the defender through
 * a clone while hiding the real model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen;
using Solleren.Characters;
using Random = UnityEngine.Random;
using GameData = Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Plays the first-slash sequence over about 1.7 s of waits: frozen windup, pulsing hand
		/// effect, then a chain of slash effects placed further along the facing side. angleEx
		/// starts at -1 and stays -1 only when the attacker angle is exactly 90, otherwise it
		/// becomes +1. So a 90-degree attacker gets an X scale of 0.5 * -1 = -0.5 on Obj2.
		/// </summary>
		protected IEnumerator SkillMagic1813(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			// 壱の太刀
			GameObject Obj  = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			float Angle 	= Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx	= -1f;
			
			// Exact float comparison: any angle that is not exactly 90, such as 89.9, takes the
			// else branch.
			if(Angle == 90f){
				angleEx *= 1f;
			}else{
				angleEx *= -1f;
			}
			
			Script_Functions.objSetAnimation(Attacker, "w19at00012", WrapMode.ClampForever, 0.3f);
			// Speed 0 holds the attacker on the first pose of the windup clip until the speed is
			// reset after the later 0.3 s wait.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg064", 1f, false);
			
			yield return new WaitForSeconds(0.1f);
			
			// The right-hand tag object anchors the pulsing effect, and objAddChild parents the
			// effect to it so the effect follows the hand.
			GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Empty, Vector3.zero);
			Script_Functions.objAddChild(Obj2, Empty, 1);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetScale(Obj2, new Vector3(0.5f * angleEx, 0.5f, 0.5f));
			
			// These 24 fades alternate between 0.5 and 0.7 in steps of 5 with start offsets 0, 5,
			// ..., 115, so each fade begins where the previous one ends. That gives 12 grow-shrink
			// pulses spanning 120 ticks of the helper's timing.
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 0);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 5);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 10);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 15);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 20);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 25);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 30);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 35);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 40);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 45);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 50);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 55);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 60);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 65);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 70);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 75);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 80);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 85);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 90);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 95);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 100);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 105);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.7f, 0.7f, 0.7f), 5, 110);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.5f, 0.5f, 0.5f), 5, 115);
			
			Script_Functions.objSetAnimaSpeed(Obj2, 24);
			
			yield return new WaitForSeconds(0.1f);
			
			// Uses the same effect id as Obj5 but lets it animate at speed 10 and fades its mixer
			// from 255 to 0.
			GameObject Obj3 	= Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701833, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f));
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetScale(Obj3, new Vector3(3f * angleEx, 3f, 3f));
			Script_Functions.objSetAnimaSpeed(Obj3, 10);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 5);
			Script_Functions.objPlaySoundEffect(Obj3, "sht006", 1f, false);
			
			yield return new WaitForSeconds(0.3f);
			
			// Unfreezes the windup, then builds the sub-clip w19at00012_1 from w19at00012 with
			// arguments 0 and 8 and plays it at speed 5.
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objAddClipAnim(Attacker, "w19at00012", "w19at00012_1", 0, 8, false);
			Script_Functions.objSetAnimation(Attacker, "w19at00012_1", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
			
			yield return new WaitForSeconds(0.05f);
			
			// X offsets here and below are multiplied by angleEx, so the effects land on the side
			// the attacker faces. For example, 3.7 becomes -3.7 for a 90-degree attacker.
			GameObject Obj4 	= Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.5f, -1f, 0f));
			Script_Functions.objSetScaleFadeOut(objMehaviour, Obj4, new Vector3(0.2f, 0.2f, 0.2f), new Vector3(3.0f, 3.0f, 3.0f), 30, 1);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 20);
			
			yield return new WaitForSeconds(0.15f);
			
			Script_Functions.objPlaySoundEffect(Obj4, "sht018", 1f, false);
			
			// Animation speed 0 keeps this effect on one frame while its scale grows from zero to
			// 4 over 10 ticks.
			GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701833, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.6f, -1f, 0f));
			Script_Functions.objSetAnimaSpeed(Obj5, 0);
			Script_Functions.objSetScaleFade(objMehaviour, Obj5, new Vector3(0, 0, 0), new Vector3(4.0f, 4.0f, 4.0f), 10, 0);
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 20, 30);
			
			yield return new WaitForSeconds(0.1f);
			
			// The two largest effects sit about 3.6 to 3.7 units out and are mirrored through
			// their X scale.
			GameObject Obj6 	= Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701830, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*3.7f, -1f, 0f));
			Script_Functions.objSetScale(Obj6, new Vector3(10f * angleEx, 10.0f, 10.0f));
			Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetAnimaSpeed(Obj6, 10);
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject Obj7 	= Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701831, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*3.6f, -0.9f, 0f));
			Script_Functions.objSetScale(Obj7, new Vector3(9f * angleEx, 12f, 12f));
			Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetAnimaSpeed(Obj7, 25);
			
			// The final 0.8 s lets the last effects play before the attacker goes back to its
			// looping idle.
			yield return new WaitForSeconds(0.8f);
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
		}
		
		/// <summary>
		/// Spawns one hit spark at the defender's hurt tag, jittered by up to 0.3 on X and Y,
		/// flashes the defender white, and parents the spark to the defender so it moves with it.
		/// </summary>
		protected IEnumerator SkillHit1813(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero;
			
			// Avatars and other NPC types use different tag index tables, so the hurt tag is
			// looked up in the table that matches Defender.type.
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0f));
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0f);
			
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			
			// Runs for one frame only, so repeated hits each create an independent spark.
			yield return null;
		}
		
		
#region 'SkillCast1814'
		//---------------------------------------------------------------------------
		// 리프브로우
		//---------------------------------------------------------------------------
		protected IEnumerator SkillCast1814(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			// Yields one frame and does nothing else.
			yield return null;
		}
#endregion
#region 'SkillMagic1814'
		/// <summary>
		/// Freezes the attacker on the first frame of w19at00013 and spawns a swing effect. The
		/// pose is not unfrozen here: SkillHit1814 resets the speed for hit 0. Obj1 takes its X
		/// offset from angleEx but its X scale from -angleEx, so the sprite is flipped relative to
		/// the side it is placed on.
		/// </summary>
		protected IEnumerator SkillMagic1814(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			float Angle 	= Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx	= -1f;
			
			if(Angle == 90f){
				angleEx *= 1f;
			}else{
				angleEx *= -1f;
			}
			
			Script_Functions.objSetAnimation(Attacker, "w19at00013", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act010", 1f, false);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701806, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.8f, -0.9f, 0f));
			Script_Functions.objSetScale(Obj1, new Vector3(2f*-angleEx, 2f, 2f));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.8f);
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
		}
		
		/// <summary>
		/// Only hitIndex 0 plays the launch: defender pinned, attacker follow-through, a clone
		/// shown spinning while the real model is hidden, a two-stage rise, then a drop to the
		/// ground and restore. Every other index only creates and destroys the empty Obj.
		/// </summary>
		protected IEnumerator SkillHit1814(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			float Angle 	= Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx	= -1f;
			
			if(Angle == 90f){
				angleEx *= 1f;
			}else{
				angleEx *= -1f;
			}
			
			if(hitIndex == 0){
				
				// Setting normalized time 1 on the "dg" clip holds the defender on that clip's
				// final frame during the throw.
				Script_Functions.objSetAnimationNormalizedTime(Defender, "dg", 1f);
				
				// The matching call after the landing passes the same two values in swapped order.
				Script_Functions.objModifyAttrib(Defender.NPCObjectView.gameObject, 8, 0);
				
				yield return new WaitForSeconds(0.34f);
				
				// Unfreezes the pose held by SkillMagic1814 and plays w19at00013_1, built from
				// w19at00013 with arguments 1 and 8.
				Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
				Script_Functions.objAddClipAnim(Attacker, "w19at00013", "w19at00013_1", 1, 8, false);
				Script_Functions.objSetAnimation(Attacker, "w19at00013_1", WrapMode.ClampForever, 0.0f);
				Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht019", 1f, false);
				
				// Polls every frame with no timeout, so the launch continues only after the
				// defender reports auto-move.
				while(!Defender.IsAutoMove()){
					yield return null;
				}
				
				// The clone takes the defender's visible place. Every renderer under the real
				// prefab, inactive ones included, is disabled, but the shadow renderer is switched
				// back on so a shadow still shows.
				GameObject Obj2 = Script_Functions.CloneObject(objMehaviour.transform, Defender);
				
				foreach(Renderer renderer in Defender.prefabobject.GetComponentsInChildren<Renderer>(true)){
					renderer.enabled = false;
				}
				
				Defender.shadowobject.renderer.enabled = true;
				
				Vector3 Position = Vector3.zero;
				
				if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
					Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
				}else{
					Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
				}
				
				// Id 0 creates a pivot that is moved to the hurt position and parented to the
				// prefab. Parenting the clone under it makes objRotationWith spin the clone around
				// the hurt point: angleEx * 270 gives -270 or 270 depending on facing.
				GameObject Empty = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0, Defender.prefabobject, Vector3.zero);
				Script_Functions.objSetPos(Empty, Position);
				Script_Functions.objAddChild(Empty, Defender.prefabobject, 1);
				Script_Functions.objRotationWith(Attacker, Defender, Empty, Vector3.back, 0.05f, angleEx * 270f);
				
				Obj2.transform.parent = Empty.transform;
				
				// Rise time comes from the skill data. For example, move 3 and speed 6 give T = 3
				// * 60 / 6 / 2 = 15. A speed of 0 makes T infinite under float division.
				float T = pMagicData.GetParam_SingleThrow_Defender_Move()*60 / pMagicData.GetParam_SingleThrow_Speed() / 2; // UP MOVE
				float S = 1.5f;
				
				// Monsters whose Attr entry 5 is above zero skip the lift. A null MonsterData or
				// Attr counts as liftable.
				if(Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0){
					// The target is S = 1.5 above the current position, and the starting upward
					// velocity is twice the average rate. With T = 15 that is 1.5 / 15 * 2 = 0.2.
					Script_Functions.objSetMoveToAcc(Attacker, Defender, Defender.prefabobject, Defender.GetPosition() + new Vector3(0, S, 0), T, Vector3.up * (S / T) * 2.0f, 0.0f);
				}
				
				// The wait is twice T, covering the rise before the impact effects spawn on the
				// defender.
				yield return new WaitForSeconds(2f * T);
				GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701803, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0f));
				Script_Functions.objSetScale(Obj3, new Vector3(3.0f, 3.0f, 3.0f));
				Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5f);
				
				GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Defender.NPCObjectView.gameObject, new Vector3(0, 1f, 0f));
				Script_Functions.objSetScale(Obj4, new Vector3(3.0f, 3.0f, 3.0f));
				Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5f);
				
				Script_Functions.objPlaySoundEffect(Obj4, "bomb007", 1f, false);
				
				
				// The second, smaller rise uses a different formula. For example, accel distance 2
				// and speed 6 give T = 2 / 6 * 60 * 0.7 = 14, with S = 0.5.
				T = pMagicData.GetParam_SingleThrow_AccDistance() / pMagicData.GetParam_SingleThrow_Speed() * 60 * 0.7f; // UP MOVE
				S = 0.5f;
				
				if(Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0){
					Script_Functions.objSetMoveToAcc(Attacker, Defender, Defender.prefabobject, Defender.GetPosition() + new Vector3(0, S, 0), T, Vector3.up * (S / T) * 2.0f, 0.0f);
				}
				
				yield return new WaitForSeconds(2f * T);
				
				// Shows the real model again. Clearing its behaviours before forcing y to 0 stops
				// any running move from pulling it off the ground.
				foreach(Renderer renderer in Defender.prefabobject.GetComponentsInChildren<Renderer>(true)){
					renderer.enabled = true;
				}
				
				Vector3 pos = Defender.NPCObjectView.gameObject.transform.position;
				pos.y = 0;
				
				Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
				Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, pos);
				
				// Waits until auto-move ends, plus one more frame, before undoing the attribute
				// change and destroying the clone and pivot.
				while(Defender.IsAutoMove()){
					yield return null;
				}
				
				yield return null;
				
				Script_Functions.objModifyAttrib(Defender.NPCObjectView.gameObject, 0, 8);
				Script_Functions.objSetLife(Obj2, 0);
				Script_Functions.objSetLife(Empty, 0);
			}
			// Reached for every hitIndex, so the empty Obj never outlives this coroutine.
			Script_Functions.objSetLife(Obj, 0);
			yield break;
			
		}
#endregion
#region 'SkillCast1815'
		//---------------------------------------------------------------------------
		// 메이브 일점 집중 사격
		//---------------------------------------------------------------------------
		protected IEnumerator SkillCast1815(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			// Yields one frame and does nothing else.
			yield return null;
		}
		
		/// <summary>
		/// Two-stage shot: a frozen aim pose with a muzzle effect, then the w19at00001_1 sub-clip
		/// at speed 10 with a second effect, then idle after 0.4 s. angleEx starts at +1 here, and
		/// every use negates it, so -angleEx carries the same sign the 1813 and 1814 code gets from
		/// angleEx.
		/// </summary>
		protected IEnumerator SkillMagic1815(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			float Angle 	= Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx	= 1f;
			
			if(Angle == 90f){
				angleEx *= 1f;
			}else{
				angleEx *= -1f;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w19at00009", WrapMode.ClampForever, 0.02f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "hit003", 1f, false);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701822, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*0.1f, -0.9f, 0f));
			Script_Functions.objSetScale(Obj1, new Vector3(-angleEx*2.0f, 2f, 2f));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.12f);
			
			// The full clip is set first so the sub-clip can be built from it, using arguments 0
			// and 6.
			Script_Functions.objSetAnimation(Attacker, "w19at00001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "w19at00001", "w19at00001_1", 0, 6, false);
			Script_Functions.objSetAnimation(Attacker, "w19at00001_1", WrapMode.ClampForever, 0.15f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701823, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*0.4f, -1.1f, 0f));
			Script_Functions.objSetScale(Obj2, new Vector3(-angleEx*0.8f, 0.8f, 0.8f));
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			
			yield return null;
		}
		
		/// <summary>
		/// Same hurt-tag spark as SkillHit1813, but without jitter or flash, plus a short camera
		/// shake on each hit.
		/// </summary>
		protected IEnumerator SkillHit1815(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			
			// The shake acts on Y only: amplitude 0.07 and an angular rate of 16.666668 times 2π,
			// with both X components zero.
			Script_Functions.objEarthQuake(0.03f, new Vector2(0.0f, 0.07f), new Vector2(0.0f, 16.666668f) * 2.0f * Mathf.PI);
			
			yield return null;
		}
#endregion
#region 'SkillCast1816'
		//---------------------------------------------------------------------------
		// 블레이즈 클리어
		//---------------------------------------------------------------------------
		protected IEnumerator SkillCast1816(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			// Yields one frame and does nothing else.
			yield return null;
		}
#endregion
	}
}
