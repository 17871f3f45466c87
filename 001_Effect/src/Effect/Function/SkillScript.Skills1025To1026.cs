/*
 * Drives the on-screen effects of skills 1025 and 1026 as Unity coroutines that spawn numbered
 * effect objects through Script_Functions and then place, scale, time and retire them.
 * SkillMagic1026 runs the whole skill: it picks a facing sign from the attacker's angle and plays
 * the attacker's animations and cast sound. It also starts two Magic1026Shot and three
 * Magic1026Buster coroutines on the SkillShell, so they run in parallel with it and with each
 * other. The two SkillHit methods are separate per-hit handlers that burst effects at the
 * defender's hurt tag. The coroutines share no state beyond the arguments each receives, and the
 * facing sign flows into every offset and mirrored scale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{			
		/// <summary>
		/// Spawns one hit spark at the defender's hurt tag, plays the hit sound on it and flashes
		/// the defender. It contains no wait, so the whole effect happens on the coroutine's first
		/// step.
		/// </summary>
		protected IEnumerator SkillHit1025(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			// Avatars and NPCs keep their hurt tag under different index enums, so the lookup
			// branches on the defender's type.
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			// Unity's float Random.Range includes both ends, so the spark lands somewhere in a 0.2
			// by 0.2 square around the tag. Only x and y are jittered; z is left as the tag gives
			// it.
			float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
			float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position+new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f);
			// SkillHit1026 applies the same Vector3.back*5 camera-relative offset, so hits from
			// both skills sit at one depth.
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			
			Script_Functions.objFlashCos(objMehaviour, Defender);
			
			yield break;
		}
		
		/// <summary>
		/// Builds five steps of effects outward from inPut, one step every 0.1 s, then tears them
		/// down in the same order, also 0.1 s apart, so one run lasts about 0.9 s. Each step has a
		/// main object (StartAt+0 to +4), a 708011 object above it whose z scale shrinks 15, 12, 9,
		/// 6, 3 from step to step, and a 708012 object half a unit below that one. Each step moves
		/// 0.5*fAngle toward -x: fAngle 1 with inPut (-1,-2.5,0) gives x values -1, -1.5, -2, -2.5,
		/// -3.
		/// </summary>
		protected IEnumerator Magic1026Buster(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, float fAngle, float depth, Vector3 inPut)
		{	
			uint StartAt = 708016;
			Vector3 Position5 = inPut;				// 5파
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt, Attacker.NPCObjectView.gameObject, Position5);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetAnimaSpeed(Obj1, 25);
			
			GameObject Obj1Sub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708011, Attacker.NPCObjectView.gameObject, new Vector3(Position5.x, Position5.y+2.5f, Position5.z));
			// The main object takes depth while its two companions take the opposite sign, with
			// the 708011 one 0.1 further. With the caller's depth of -3, the companions get +2.9
			// and +3 against -3 for the main object.
			Script_Functions.objTranslateTo(Obj1Sub, Camera.mainCamera.gameObject, Vector3.forward*(-depth-0.1f));
			Script_Functions.objSetScale(Obj1Sub, new Vector3(1.5f, 1.5f, 15.0f));
			
			GameObject Obj1BSub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708012, Attacker.NPCObjectView.gameObject, new Vector3(Position5.x, Position5.y+2.0f, Position5.z));
			Script_Functions.objTranslateTo(Obj1BSub, Camera.mainCamera.gameObject, Vector3.forward*-depth);
			Script_Functions.objSetScale(Obj1BSub, new Vector3(1.5f, 1.5f, 1.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			// Steps 2 to 5 take only x and y from inPut. Their y is lifted by 0.5, z is forced to
			// 0 rather than copied from inPut, and their scale is 2 instead of 2.5. For example,
			// inPut (-1,-2.5,0) with fAngle 1 gives (-1.5,-2,0) here.
			Vector3 Position4 = new Vector3(Position5.x-0.5f*fAngle, Position5.y+0.5f, 0);				  // 4파
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+1, Attacker.NPCObjectView.gameObject, Position4);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj2, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetAnimaSpeed(Obj2, 25);
			
			GameObject Obj2Sub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708011, Attacker.NPCObjectView.gameObject, new Vector3(Position4.x, Position4.y+2.0f, Position4.z));
			Script_Functions.objTranslateTo(Obj2Sub, Camera.mainCamera.gameObject, Vector3.forward*(-depth-0.1f));
			Script_Functions.objSetScale(Obj2Sub, new Vector3(1.5f, 1.5f, 12.0f));
			
			GameObject Obj2BSub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708012, Attacker.NPCObjectView.gameObject, new Vector3(Position4.x, Position4.y+1.5f, Position4.z));
			Script_Functions.objTranslateTo(Obj2BSub, Camera.mainCamera.gameObject, Vector3.forward*-depth);
			Script_Functions.objSetScale(Obj2BSub, new Vector3(1.5f, 1.5f, 1.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			Vector3 Position3 = new Vector3(Position5.x-1.0f*fAngle, Position5.y+0.5f, 0);				  // 3파
			
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+2, Attacker.NPCObjectView.gameObject, Position3);
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj3, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetAnimaSpeed(Obj3, 25);
			
			GameObject Obj3Sub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708011, Attacker.NPCObjectView.gameObject, new Vector3(Position3.x, Position3.y+2.0f, Position3.z));
			Script_Functions.objTranslateTo(Obj3Sub, Camera.mainCamera.gameObject, Vector3.forward*(-depth-0.1f));
			Script_Functions.objSetScale(Obj3Sub, new Vector3(1.5f, 1.5f, 9f));
			
			GameObject Obj3BSub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708012, Attacker.NPCObjectView.gameObject, new Vector3(Position3.x, Position3.y+1.5f, Position3.z));
			Script_Functions.objTranslateTo(Obj3BSub, Camera.mainCamera.gameObject, Vector3.forward*-depth);
			Script_Functions.objSetScale(Obj3BSub, new Vector3(1.5f, 1.5f, 1.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			Vector3 Position2 = new Vector3(Position5.x-1.5f*fAngle, Position5.y+0.5f, 0);				  // 2파
			
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+3, Attacker.NPCObjectView.gameObject, Position2);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj4, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetAnimaSpeed(Obj4, 25);
			
			GameObject Obj4Sub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708011, Attacker.NPCObjectView.gameObject, new Vector3(Position2.x, Position2.y+2.0f, Position2.z));
			Script_Functions.objTranslateTo(Obj4Sub, Camera.mainCamera.gameObject, Vector3.forward*(-depth-0.1f));
			Script_Functions.objSetScale(Obj4Sub, new Vector3(1.5f, 1.5f, 6.0f));
			
			GameObject Obj4BSub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708012, Attacker.NPCObjectView.gameObject, new Vector3(Position2.x, Position2.y+1.5f, Position2.z));
			Script_Functions.objTranslateTo(Obj4BSub, Camera.mainCamera.gameObject, Vector3.forward*-depth);
			Script_Functions.objSetScale(Obj4BSub, new Vector3(1.5f, 1.5f, 1.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			Vector3 Position = new Vector3(Position5.x-2.0f*fAngle, Position5.y+0.5f, 0);				  // 1파
			
			GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+4, Attacker.NPCObjectView.gameObject, Position);
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj5, new Vector3(2.0f, 2.0f, 2.0f));
			// Obj5 alone is given a life of 30 here; like the other main objects it is set to 0 in
			// the last teardown step.
			Script_Functions.objSetLife(Obj5, 30);
			Script_Functions.objSetAnimaSpeed(Obj5, 25);
			
			GameObject Obj5Sub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708011, Attacker.NPCObjectView.gameObject, new Vector3(Position.x, Position.y+2.0f, Position.z));
			Script_Functions.objTranslateTo(Obj5Sub, Camera.mainCamera.gameObject, Vector3.forward*(-depth-0.1f));
			Script_Functions.objSetScale(Obj5Sub, new Vector3(1.5f, 1.5f, 3f));
			
			GameObject Obj5BSub = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708012, Attacker.NPCObjectView.gameObject, new Vector3(Position.x, Position.y+1.5f, Position.z));
			Script_Functions.objTranslateTo(Obj5BSub, Camera.mainCamera.gameObject, Vector3.forward*-depth);
			Script_Functions.objSetScale(Obj5BSub, new Vector3(1.5f, 1.5f, 1.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			// Teardown step 1 sets life 0 on the main and lower objects and runs a 255-to-0 mixer
			// fade on the tall 708011 object. It then places a StartAt+10 object with life 25 at
			// the same spot. Steps 2 to 4 repeat this with StartAt+11 to +13.
			Script_Functions.objSetLife(Obj1, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1Sub, 255, 0, 25);
			Script_Functions.objSetLife(Obj1BSub, 0);
			GameObject Obj1Ex = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+10, Attacker.NPCObjectView.gameObject, Position5);
			Script_Functions.objTranslateTo(Obj1Ex, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj1Ex, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(Obj1Ex, 25);
			Script_Functions.objSetAnimaSpeed(Obj1Ex, 25);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetLife(Obj2, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2Sub, 255, 0, 25);
			Script_Functions.objSetLife(Obj2BSub, 0);
			GameObject Obj2Ex = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+11, Attacker.NPCObjectView.gameObject, Position4);
			Script_Functions.objTranslateTo(Obj2Ex, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj2Ex, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetLife(Obj2Ex, 25);
			Script_Functions.objSetAnimaSpeed(Obj2Ex, 25);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetLife(Obj3, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3Sub, 255, 0, 25);
			Script_Functions.objSetLife(Obj3BSub, 0);
			GameObject Obj3Ex = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+12, Attacker.NPCObjectView.gameObject, Position3);
			Script_Functions.objTranslateTo(Obj3Ex, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj3Ex, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetLife(Obj3Ex, 25);
			Script_Functions.objSetAnimaSpeed(Obj3Ex, 25);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetLife(Obj4, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4Sub, 255, 0, 25);
			Script_Functions.objSetLife(Obj4BSub, 0);
			GameObject Obj4Ex = Script_Functions.objCreateObjectRelative(objMehaviour.transform, StartAt+13, Attacker.NPCObjectView.gameObject, Position2);
			Script_Functions.objTranslateTo(Obj4Ex, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj4Ex, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetLife(Obj4Ex, 25);
			Script_Functions.objSetAnimaSpeed(Obj4Ex, 25);
			
			yield return new WaitForSeconds(0.1f);
			
			// The fifth step gets no replacement object, so four StartAt+10-series objects are
			// created per run.
			Script_Functions.objSetLife(Obj5, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5Sub, 255, 0, 25);
			Script_Functions.objSetLife(Obj5BSub, 0);
			
			yield break;	
		}
		
		/// <summary>
		/// Animates one projectile in three phases. A start object grows and rises near the
		/// attacker for fFlyTime seconds. A shot object then holds at the top for 0.4 s and flies
		/// to HitPosition in fShotTime seconds. Finally an impact object (loadObject+2) appears at
		/// HitPosition. All offsets are added in local space after placing at the attacker's hurt
		/// tag, and fAngle mirrors both the offsets and the x scale. Extra light and impact layers
		/// are added only when loadObject is 708007.
		/// </summary>
		protected IEnumerator Magic1026Shot(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, uint loadObject, float RotationTime, float fAngle, float fFlyTime, float fShotTime, Vector3 HitPosition, float depth, Vector3 Offset)
		{
			// START OBJECT
			Vector3 Position = Vector3.zero;

			// The attacker's hurt tag, read once here, is the origin every phase offsets from.
			if(Attacker.type == Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			float xOffset1 = 0.5f;
			// With fAngle 1 the start object moves from (-0.25,0,0) to (-1,1.5,0); with fAngle -1
			// the x values flip to 0.25 and 1.
			Vector3 OutPosition = new Vector3(-xOffset1*0.5f*fAngle, 0, 0);
			Vector3 OutEndPosition = new Vector3(-xOffset1*2.0f*fAngle, 1.5f, 0);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, loadObject, Attacker.NPCObjectView.gameObject, OutPosition);
			
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward*depth);
			// The x target of -4*fAngle is -4 when fAngle is 1 and +4 when it is -1, mirroring the
			// object with the facing while it grows from zero over 36.
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, Vector3.zero, new Vector3(-4.0f*fAngle, 4.0f, 4.0f), 36);
			
			float MoveAngle = 0.05f;
			Script_Functions.objRotationWith(Attacker, null, Obj1, Vector3.up, (fAngle > 0 ? MoveAngle : -MoveAngle), 360, false);

			float fStart = 0;
			// Vector3.Slerp clamps its fraction to 0..1 and Unity's Vector3 equality is
			// approximate. Once fStart reaches fFlyTime the interpolated point matches
			// OutEndPosition and the loop ends. With fFlyTime 0.4 at 60 frames per second it runs
			// about 24 frames.
			while (OutEndPosition != Vector3.Slerp(OutPosition, OutEndPosition, fStart/fFlyTime))
			{
				Vector3 CurrentPostion = Vector3.Slerp(OutPosition, OutEndPosition, fStart/fFlyTime);
				
				// The world position is reset to the stored hurt tag each frame before the offset
				// is added, so the offset never accumulates across frames. Because Position was
				// read only once, later attacker movement is not followed.
				Obj1.transform.position = Position;
				
				Obj1.transform.localPosition = new Vector3(Obj1.transform.localPosition.x+CurrentPostion.x, 
														   Obj1.transform.localPosition.y+CurrentPostion.y, 
														   Obj1.transform.localPosition.z+CurrentPostion.z);
				
				// The depth offset is reapplied every frame because the two assignments above
				// overwrite the position it adjusted.
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward*depth);
	
				yield return new WaitForEndOfFrame();
				
				// Time advances only after the frame ends, so the first frame always draws at
				// fraction 0.
				fStart += Time.deltaTime;
			}
			
			// The start object is retired as the shot object takes over at OutEndPosition, the
			// point where the rise loop stopped.
			Script_Functions.objSetLife(Obj1, 0);
			
			
			// START OBJECT END

			// SHOT OBJECT
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, loadObject, Attacker.NPCObjectView.gameObject, Vector3.zero);
			
			Obj2.transform.position = Position;
				
			Obj2.transform.localPosition = new Vector3(Obj2.transform.localPosition.x+OutEndPosition.x, 
													   Obj2.transform.localPosition.y+OutEndPosition.y, 
													   Obj2.transform.localPosition.z+OutEndPosition.z);
				
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward*depth);

			// The shot object starts at the full mirrored size instead of growing like the start
			// object.
			Script_Functions.objSetScale(Obj2, new Vector3(-4.0f*fAngle, 4.0f, 4.0f));
			
			if(loadObject.Equals(708007))
			{
				// Both lights are created relative to the shot object, at depth-2 and depth-1 on
				// the camera axis. Each grows from zero over 10 and fades 255 to 0.
				GameObject LightObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708014, Obj2, Vector3.zero);
				Script_Functions.objTranslateTo(LightObj, Camera.mainCamera.gameObject, Vector3.forward*(depth-2));
				Script_Functions.objSetScaleFade(objMehaviour, LightObj, Vector3.zero, new Vector3(1.0f, 2.0f, 2.0f), 10);
				Script_Functions.objSetMixerFadeOut(objMehaviour, LightObj, 255, 0, 10, 20);
				Script_Functions.objSetAnimaSpeed(LightObj, 30);
				
				GameObject LightObj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708015, Obj2, Vector3.zero);
				Script_Functions.objTranslateTo(LightObj2, Camera.mainCamera.gameObject, Vector3.forward*(depth-1));
				Script_Functions.objSetScaleFade(objMehaviour, LightObj2, Vector3.zero, Vector3.one*3, 10);
				Script_Functions.objSetMixerFadeOut(objMehaviour, LightObj2, 255, 0, 10, 20);
				Script_Functions.objSetAnimaSpeed(LightObj2, 30);
			}
				
			// The shot holds for 0.4 s before moving, so with the caller's timings one projectile
			// takes roughly 0.4 + 0.4 + 0.1 s from start to impact.
			yield return new WaitForSeconds(0.4f);
			

			fStart = 0;
			// This uses the same clamped-fraction loop as the rise but with a straight Lerp. With
			// fShotTime 0.1 it lasts only a few frames, for example from (-1,1.5,0) to (0.5,0,0)
			// when fAngle is 1.
			while (HitPosition != Vector3.Lerp(OutEndPosition, HitPosition, fStart/fShotTime))
			{
				Vector3 CurrentPostion = Vector3.Lerp(OutEndPosition, HitPosition, fStart/fShotTime);

				Obj2.transform.position = Position;
				
				Obj2.transform.localPosition = new Vector3(Obj2.transform.localPosition.x+CurrentPostion.x, 
														   Obj2.transform.localPosition.y+CurrentPostion.y, 
														   Obj2.transform.localPosition.z+CurrentPostion.z);
														   
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward*depth);
						
				yield return new WaitForEndOfFrame();
				
				fStart += Time.deltaTime;
			}
			Script_Functions.objSetLife(Obj2, 0); // 맞는 순간 Life 삭제
			
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, loadObject+2, Attacker.NPCObjectView.gameObject, new Vector3(-0.3f*fAngle, 0.6f, 0));
			
			// The impact object is placed like the shot: hurt tag first, then HitPosition added in
			// local space, at half the shot object's scale.
			Obj3.transform.position = Position;
				
			Obj3.transform.localPosition = new Vector3(Obj3.transform.localPosition.x+HitPosition.x, 
													   Obj3.transform.localPosition.y+HitPosition.y, 
													   Obj3.transform.localPosition.z+HitPosition.z);
			
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward*depth);
			Script_Functions.objSetScale(Obj3, new Vector3(-2.0f*fAngle, 2.0f, 2.0f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 10, 20);
			

			if(loadObject.Equals(708007))
			{
				// The 708013 layer sits at the caller's Offset from the impact object. The 701803
				// layer is pushed along the camera's back axis by depth+1.5 (back*-1.5 for depth
				// -3) while growing from 1 to 7 over 20.
				GameObject EffectObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 708013, Obj3, Offset);
				Script_Functions.objTranslateTo(EffectObj, Camera.mainCamera.gameObject, Vector3.forward*(depth+1));
				Script_Functions.objSetScale(EffectObj, Vector3.one*4.0f);
				Script_Functions.objSetMixerFadeOut(objMehaviour, EffectObj, 255, 0, 10, 30);
				Script_Functions.objSetAnimaSpeed(EffectObj, 40);
				
				GameObject ShackObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701803, Obj3, Vector3.zero);
				Script_Functions.objTranslateTo(ShackObj, Camera.mainCamera.gameObject, Vector3.back*(depth+1.5f));
				Script_Functions.objSetScaleFade(objMehaviour, ShackObj, Vector3.one, Vector3.one*7, 20);
				Script_Functions.objSetAnimaSpeed(ShackObj, 15);
			}
			
			// SHOT OBJECT END
			yield break;	
		}
		
		protected IEnumerator SkillCast1026(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{	
			
			yield break;
		}	
		
		/// <summary>
		/// Plays skill 1026 on a fixed timeline from its first step: shots at 0 and 0.04 s, the
		/// at002 animation at about 0.49 s, one buster at 0.79 s, two more at 0.89 s and idle at
		/// 0.93 s. Coroutines started on the SkillShell run independently of this one. The IsDead
		/// checks therefore only stop further launches and do not cancel effects already in flight.
		/// </summary>
		protected IEnumerator SkillMagic1026(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{		
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;

			// This is an exact float comparison: only an angle of exactly 90 gives +1, and every
			// other value mirrors the skill with -1.
			if(Angle == 90.0f)
				angleEx *= 1;
			else
				angleEx *= -1;
			
			// 2. 시전자 에니메이션
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 800);
			Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.Once);
			// The cast sound plays on an empty holder object rather than on the attacker.
			Script_Functions.objPlaySoundEffect(Obj, "cg006", 1.0f);
				
			// With angleEx 1 both shots end 0.5 to the +x side of the attacker's hurt tag. The
			// 708007 impact layer sits a further (-0.5,1,0) from the impact object.
			Vector3 HitPosition = new Vector3(0.5f*angleEx, 0, 0);
			Vector3 LastOffset = new Vector3(-0.5f*angleEx, 1f, 0);
			// After loadObject the arguments are 59, facing, rise time 0.4, shot time 0.1, target,
			// depth -3 and the impact offset. The second shot differs only in object 708008 and
			// depth -2, so it gets no light or impact layers.
			objMehaviour.StartCoroutine(Magic1026Shot(objMehaviour, Attacker, 708007, 59, angleEx, 0.4f, 0.1f, HitPosition, -3.0f, LastOffset));
			
			yield return new WaitForSeconds(0.04f);
			if(Attacker.IsDead())
				yield break;
			objMehaviour.StartCoroutine(Magic1026Shot(objMehaviour, Attacker, 708008, 59, angleEx, 0.4f, 0.1f, HitPosition, -2.0f, LastOffset));
			
			yield return new WaitForSeconds(0.45f);
			if(Attacker.IsDead())
				yield break;
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
			
			yield return new WaitForSeconds(0.3f);	
			if(Attacker.IsDead())
				yield break;
			
			// All three busters use depth -3. With angleEx 1 the first starts at (-1,-2.5,0); 0.1
			// s later two more start at (-1.5,-2.8,0) and (-1.5,-2.2,0), 0.6 apart in y. Each then
			// runs its own 0.9 s build and teardown.
			objMehaviour.StartCoroutine(Magic1026Buster(objMehaviour, Attacker, angleEx, -3, new Vector3(-1.0f*angleEx, -2.5f, 0)));
			
			yield return new WaitForSeconds(0.1f);
			
			objMehaviour.StartCoroutine(Magic1026Buster(objMehaviour, Attacker, angleEx, -3, new Vector3(-1.5f*angleEx, -2.8f, 0)));
			objMehaviour.StartCoroutine(Magic1026Buster(objMehaviour, Attacker, angleEx, -3, new Vector3(-1.5f*angleEx, -2.2f, 0)));
			
			yield return new WaitForSeconds(0.04f);
			// The attacker returns to looping idle about 0.04 s after the last busters start,
			// while they are still in their build phase.
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			
			yield break;	
		}
				
		/// <summary>
		/// Does the same as SkillHit1025 plus a 700310 object at the same jittered point. Both
		/// objects use the same back*5 offset, so the two layers stay aligned.
		/// </summary>
		protected IEnumerator SkillHit1026(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;

			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
			float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position+new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position+new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back*5);
			
			Script_Functions.objFlashCos(objMehaviour, Defender);			
		
			yield break;
		}		
	}
}
