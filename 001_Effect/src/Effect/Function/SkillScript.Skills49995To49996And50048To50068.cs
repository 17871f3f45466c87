/*
 * Skill coroutines for the SkillScript partial class, all driving Script_Functions helpers and
 * parenting spawned objects under objMehaviour.transform. Each SkillMagic routine plays the
 * attacker's side of a skill: it checks Attacker.IsDead() before acting and again after its timed
 * waits, swaps animation clips and ends by returning the attacker to a looping idle. Each SkillHit
 * routine places an impact effect and sound at the defender's hurt tag. The hit routines never
 * wait, so all their work happens in one step.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.Characters;
using Oblefen;
using Defines = Oblefen.Defines;
using Oblefen.GameData;
using static GData;

namespace Effect.Function
{
	public partial class SkillScript
	{
		#region 技能 49995

		/// <summary>
		/// Finds the defender's hurt tag, spawns effect 700310 there with a scale fade and the
		/// hit000 sound, then shifts it using the main camera.
		/// </summary>
		protected IEnumerator SkillHit49995(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			// Avatars and other NPCs keep the hurt tag under different index tables, so the lookup
			// must use the table that matches Defender.type.
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700310,Position);
			// Scale fade goes from half size (0.5,0.5,0.5) up to full (1,1,1), with 5 as the last
			// argument.
			Script_Functions.objSetScaleFade(objMehaviour,Obj1,new Vector3(0.5f,0.5f,0.5f),new Vector3(1f,1f,1f),5);

			Script_Functions.objPlaySoundEffect(Obj1,"hit000");
			// Vector3.back*5 is the offset (0,0,-5) handed to objTranslateTo together with the
			// main camera object.
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);

			// Nothing is yielded before this, so the coroutine completes on its first MoveNext.
			yield break;
		}

		#endregion 
		#region 技能 49996

		/// <summary>
		/// Plays at002 once on the attacker at a raised speed, plays mos002 after 0.2 s, and goes
		/// back to idle after another 0.3 s unless the attacker has died.
		/// </summary>
		protected IEnumerator SkillMagic49996(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The empty holder is created and given a life of 120 before the death check, so it
			// exists even when the routine exits at once. This routine never resets that life to
			// 0.
			Script_Functions.objSetLife(Obj,120);

			if(Attacker.IsDead()){

				yield break;
			}
			Script_Functions.objSetAnimation(Attacker,"at002",WrapMode.Once);
			// Speed is set on the view's GameObject, not on the NPCCharacter that objSetAnimation
			// takes.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,40);

			yield return new WaitForSeconds(0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"mos002");
			// The second check follows the 0.5 s of waits, so an attacker that dies mid-swing is
			// not forced back to idle.
			yield return new WaitForSeconds(0.3f);
			
			if(Attacker.IsDead()){
				
				yield break;
			}

			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);
			yield break;

		}

		/// <summary>
		/// Same steps, effect id and sound as SkillHit49995.
		/// </summary>
		protected IEnumerator SkillHit49996(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700310,Position);
			Script_Functions.objSetScaleFade(objMehaviour,Obj1,new Vector3(0.5f,0.5f,0.5f),new Vector3(1f,1f,1f),5);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit000");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);

			yield break;
		}

		#endregion 
		#region 技能 50048

		/// <summary>
		/// Splits at001 into two sub-clips and plays them in turn, 0.2 s apart. After a further 0.3
		/// s it returns to idle and ends the holder object.
		/// </summary>
		protected IEnumerator SkillMagic50048(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead()){
				
				yield break;
			}

			Script_Functions.objSetAnimation(Attacker,"at001",WrapMode.Once);
			// A sub-clip is registered under at001_1 from at001 with range arguments 0 and 2,
			// before it is played by that name on the next line.
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_1",0,2,false);
			Script_Functions.objSetAnimation(Attacker,"at001_1",WrapMode.Once,0.2f);
			
			yield return new WaitForSeconds(0.2f);
			// The second part uses range arguments 3 and 8, so in this routine the two halves do
			// not share the boundary values.
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_2",3,8,false);
			Script_Functions.objSetAnimation(Attacker,"at001_2",WrapMode.Once,0.2f);

			yield return new WaitForSeconds(0.3f);
			// If the attacker died, the routine exits before the idle reset and before the
			// holder's life is set to 0.
			if(Attacker.IsDead()){
				
				yield break;
			}

			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);
			// Setting life to 0 closes the empty holder made at the start, once the swing has
			// finished.
			Script_Functions.objSetLife(Obj, 0);
			yield break;
			
		}

		/// <summary>
		/// Unlike the 49995/49996 hits, effect 700020 is spawned here with no scale fade.
		/// </summary>
		protected IEnumerator SkillHit50048(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700020,Position);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit000");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			
			yield break;
		}

		#endregion 
		#region 技能 50049

		/// <summary>
		/// Plays at002 as two sub-clips (range arguments 0 to 7, then 8 to 17). While the second
		/// part plays, sword slash trails are attached to the attacker, and they are detached after
		/// 0.3 s.
		/// </summary>
		protected IEnumerator SkillMagic50049(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead()){
				
				yield break;
			}
			
			Script_Functions.objSetAnimation(Attacker,"at002",WrapMode.Once);
			Script_Functions.objAddClipAnim(Attacker,"at002","at002_1",0,7,false);
			Script_Functions.objSetAnimation(Attacker,"at002_1",WrapMode.Once,0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker,"at002","at002_2",8,17,false);
			Script_Functions.objSetAnimation(Attacker,"at002_2",WrapMode.Once,0.2f);
			
			// The same material, loaded by LoadSlashMaterial(790020, "790029"), is shared by both
			// trails.
			Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790029");
			// One trail comes from TAGPOINT01 with direction Vector3.forward and the other from
			// TAGPOINT02 with Vector3.back. Both use the NPC tag table whatever the attacker's
			// type.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.6f,  0, 0.6f,true, 0, useMaterial, Vector3.forward);
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT02, 0.6f,  0, 0.6f,true, 0, useMaterial, Vector3.back); 
			
			yield return new WaitForSeconds(0.3f);
			if(Attacker.IsDead()){
				
				yield break;
			}
			
			// Detaching runs only when the attacker is still alive after the wait. The early exit
			// skips it.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);

			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
			
		}
		
		/// <summary>
		/// Spawns effect 700503 with the same half-to-full scale fade as 49995, but plays hit003.
		/// </summary>
		protected IEnumerator SkillHit50049(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position);
			Script_Functions.objSetScaleFade(objMehaviour,Obj1,new Vector3(0.5f,0.5f,0.5f),new Vector3(1f,1f,1f),5);
			Script_Functions.objPlaySoundEffect(Obj1,"hit003");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			
			yield break;
		}

		#endregion 
		#region 技能 50066

		/// <summary>
		/// Plays the first half of at001, waits 0.2 s, then adds two slash trails and starts the
		/// second half in the same frame. It detaches them and blends to idle after 0.3 s.
		/// </summary>
		protected IEnumerator SkillMagic50066(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead()){
				
				yield break;
			}
			
			Script_Functions.objSetAnimation(Attacker,"at001",WrapMode.Once);
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"at001_1",WrapMode.Once,0.2f);
			yield return new WaitForSeconds(0.2f);
			
			Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790029");
			// Both trails start at TAGPOINT01. The second direction is Vector3.forward plus
			// (0,0.5,0), which is (0,0.5,1), so the two trails split upward.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.5f,  0, 0.2f,true, 0, useMaterial, Vector3.forward);
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.5f,  0, 0.2f,true, 0, useMaterial, Vector3.forward + new Vector3(0, 0.5f, 0));
			

			// No wait separates the trail creation from this clip, so the trails and the second
			// half begin together.
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_2",5,8,false);
			Script_Functions.objSetAnimation(Attacker,"at001_2",WrapMode.Once,0.2f);
			yield return new WaitForSeconds(0.3f);
			if(Attacker.IsDead()){
				
				yield break;
			}
			 Script_Functions.objDetach(TempObj01);
			 Script_Functions.objDetach(TempObj02);
			// Idle is blended in over 0.2 s here, where the 50048 and 50049 routines switch
			// without a blend value.
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
			
		}
		
		/// <summary>
		/// Identical to SkillHit50048: effect 700020 and hit000, with no scale fade.
		/// </summary>
		protected IEnumerator SkillHit50066(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700020,Position);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit000");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			
			yield break;
		}

		#endregion 
		#region 技能 50067

		/// <summary>
		/// Staged multi-object skill. It plays mu, then drops three 705024 objects at growing x
		/// offsets 0.1 s apart. It switches to mf, then fires three rounds of 700412/700417/701803
		/// effects 0.1 s apart. The last wait is 0.5 s, about 1.2 s in total.
		/// </summary>
		protected IEnumerator SkillMagic50067(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead()){
				
				yield break;
			}
			// The facing angle sets the sign used for every x offset below.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;
			// This is an exact float comparison. Only a value of exactly 90 gives angleEx = 1, and
			// any other angle, including one close to 90, gives -1.
			if(Angle == 90)
			{
				angleEx *= 1;
			}else{
				angleEx *= -1;
			}

			Script_Functions.objSetAnimation( Attacker, "mu", WrapMode.Once, 0.2f );
		
			// Obj2 is placed on the attacker with zero offset, scaled by 3, faded from 255 to 0
			// and given a life of 60.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700419,Attacker.NPCObjectView.gameObject,new Vector3(0,0,0));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.forward*5f);
			Script_Functions.objSetScale(Obj2,new Vector3(3f,3f,3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 30);
			Script_Functions.objSetLife(Obj2,60);
			// -1*-angleEx equals angleEx. With Angle 90 the x offset is +1, and otherwise it is
			// -1.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705024,Attacker.NPCObjectView.gameObject,new Vector3(-1*-angleEx,0,0));
			Script_Functions.objSetRotation(Obj3,Vector3.right,60, true);
			Script_Functions.objSetScale(Obj3,new Vector3(2f,2f,2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 30);
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject, Vector3.forward*5f);
			Script_Functions.objSetLife(Obj3,60);
			// Each 705024 object is also handed to objRotationWith with the attacker, the
			// defender, axis (0,1,0), 0.01 and 360.
			Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0,1f,0), 0.01f,360,false);
			
			yield return new WaitForSeconds(0.1f);

			// Second object at -2.8*-angleEx, so +2.8 when Angle is 90, 0.1 s after the first.
			GameObject Obj103 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705024,Attacker.NPCObjectView.gameObject,new Vector3(-2.8f*-angleEx,0,0));
			Script_Functions.objSetRotation(Obj103,Vector3.right,60, true);
			Script_Functions.objSetScale(Obj103,new Vector3(2f,2f,2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj103, 255, 0, 20, 30);
			Script_Functions.objTranslateTo(Obj103,Camera.mainCamera.gameObject, Vector3.forward*5f);
			Script_Functions.objSetLife(Obj103,60);
			Script_Functions.objRotationWith(Attacker, Defender, Obj103, new Vector3(0,1f,0), 0.01f,360,false);

			yield return new WaitForSeconds(0.1f);

			// Third object at ±4.6, which continues the 1, 2.8, 4.6 spacing of 1.8 units.
			GameObject Obj113 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705024,Attacker.NPCObjectView.gameObject,new Vector3(-4.6f*-angleEx,0,0));
			Script_Functions.objSetRotation(Obj113,Vector3.right,60, true);
			Script_Functions.objSetScale(Obj113,new Vector3(2f,2f,2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj113, 255, 0, 20, 30);
			Script_Functions.objTranslateTo(Obj113,Camera.mainCamera.gameObject, Vector3.forward*5f);
			Script_Functions.objSetLife(Obj113,60);
			Script_Functions.objRotationWith(Attacker, Defender, Obj113, new Vector3(0,1f,0), 0.01f,360,false);

			yield return new WaitForSeconds(0.2f);

			// mf starts 0.2 s after the third object, and the first burst follows 0.1 s later.
			Script_Functions.objSetAnimation( Attacker, "mf", WrapMode.Once, 0.2f );

			yield return new WaitForSeconds(0.1f);

			// Obj12 is placed relative to Obj3, 1.5 below it, so that object must still exist at
			// this point.
			GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700412,Obj3,new Vector3(0,-1.5f,0));
			Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject,Vector3.back*15f);
			Script_Functions.objSetScale(Obj12,new Vector3(3f,3f,3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 30);
			Script_Functions.objSetLife(Obj12,60);
			// The first bomb006 is played on the holder Obj, while the later two are played on
			// their own 700412 objects.
			Script_Functions.objPlaySoundEffect(Obj, "bomb006");
			// 1*-angleEx is the opposite sign of Obj3's offset. With Angle 90, Obj3 sits at x = +1
			// while Obj22 and Obj33 sit at x = -1.
			GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700417,Attacker.NPCObjectView.gameObject,new Vector3(1*-angleEx,-0.8f,0));
			Script_Functions.objSetScale(Obj22,new Vector3(3f,3f,3f));
			GameObject Obj33 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701803,Attacker.NPCObjectView.gameObject,new Vector3(1*-angleEx,-0.2f,0));
			Script_Functions.objSetScale(Obj33,new Vector3(3f,3f,3f));
			Script_Functions.objTranslateTo(Obj22,Camera.mainCamera.gameObject, Vector3.back*5f);
			Script_Functions.objTranslateTo(Obj33,Camera.mainCamera.gameObject, Vector3.forward*5f);

			yield return new WaitForSeconds(0.1f);

			// Second round, tied to Obj103 and to x = ±2.8.
			GameObject Obj102 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700412,Obj103,new Vector3(0,-1.5f,0));
			Script_Functions.objTranslateTo(Obj102,Camera.mainCamera.gameObject,Vector3.back*15f);
			Script_Functions.objSetScale(Obj102,new Vector3(3f,3f,3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj102, 255, 0, 20, 30);
			Script_Functions.objSetLife(Obj102,60);
			Script_Functions.objPlaySoundEffect(Obj102, "bomb006");
			GameObject Obj42 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700417,Attacker.NPCObjectView.gameObject,new Vector3(2.8f*-angleEx,-0.8f,0));
			Script_Functions.objSetScale(Obj42,new Vector3(3f,3f,3f));
			GameObject Obj43 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701803,Attacker.NPCObjectView.gameObject,new Vector3(2.8f*-angleEx,-0.2f,0));
			Script_Functions.objSetScale(Obj43,new Vector3(3f,3f,3f));
			Script_Functions.objTranslateTo(Obj42,Camera.mainCamera.gameObject, Vector3.back*5f);
			Script_Functions.objTranslateTo(Obj43,Camera.mainCamera.gameObject, Vector3.forward*5f);

			yield return new WaitForSeconds(0.1f);

			// Third round, tied to Obj113 and to x = ±4.6.
			GameObject Obj112 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700412,Obj113,new Vector3(0,-1.5f,0));
			Script_Functions.objTranslateTo(Obj112,Camera.mainCamera.gameObject,Vector3.back*15f);
			Script_Functions.objSetScale(Obj112,new Vector3(3f,3f,3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj112, 255, 0, 20, 30);
			Script_Functions.objSetLife(Obj112,60);
			Script_Functions.objPlaySoundEffect(Obj112, "bomb006");
			GameObject Obj52 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700417,Attacker.NPCObjectView.gameObject,new Vector3(4.6f*-angleEx,-0.8f,0));
			Script_Functions.objSetScale(Obj52,new Vector3(3f,3f,3f));
			GameObject Obj53 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701803,Attacker.NPCObjectView.gameObject,new Vector3(4.6f*-angleEx,-0.2f,0));
			Script_Functions.objSetScale(Obj53,new Vector3(3f,3f,3f));
			Script_Functions.objTranslateTo(Obj52,Camera.mainCamera.gameObject, Vector3.back*5f);
			Script_Functions.objTranslateTo(Obj53,Camera.mainCamera.gameObject, Vector3.forward*5f);

			// The 0.5 s wait is the only gap in this routine that is followed by a death check,
			// and the 700417 and 701803 objects never get a life value here.
			yield return new WaitForSeconds(0.5f);
			
			if(Attacker.IsDead()){
				
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
			
		}
		
		/// <summary>
		/// Spawns effect 700503 near the hurt tag with a random jitter, plays hit003 and flashes
		/// the defender white.
		/// </summary>
		protected IEnumerator SkillHit50067(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			// Each axis is drawn from [-0.3, 0.3]. For example, X 0.2 and Y -0.1 place the effect
			// at Position + (0.2, -0.1, 0), so repeated hits do not stack on one point.
			float ranfireX = UnityEngine.Random.Range(-0.3f,0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f,0.3f);
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position + new Vector3(ranfireX,ranfireY,0));
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit003");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			// The flash runs on the Defender through objMehaviour, with white, 3f, 1 and 0.1f as
			// its arguments.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3f, 1, 0.1f);
			yield break;
		}
		#endregion 
		#region 技能 50068
		
		/// <summary>
		/// Same sequence as SkillMagic50066: the two at001 halves, the two TAGPOINT01 slash trails,
		/// then detach and a blended idle.
		/// </summary>
		protected IEnumerator SkillMagic50068(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead()){
				
				yield break;
			}
			
			Script_Functions.objSetAnimation(Attacker,"at001",WrapMode.Once);
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"at001_1",WrapMode.Once,0.2f);
			yield return new WaitForSeconds(0.2f);
			
			Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790029");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.5f,  0, 0.2f,true, 0, useMaterial, Vector3.forward);
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.5f,  0, 0.2f,true, 0, useMaterial, Vector3.forward + new Vector3(0, 0.5f, 0));
			
			
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_2",5,8,false);
			Script_Functions.objSetAnimation(Attacker,"at001_2",WrapMode.Once,0.2f);
			yield return new WaitForSeconds(0.3f);
			if(Attacker.IsDead()){
				
				yield break;
			}
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
			
		}
		
		/// <summary>
		/// Same as SkillHit50048 and SkillHit50066: effect 700020 at the hurt tag with hit000 and
		/// no scale fade.
		/// </summary>
		protected IEnumerator SkillHit50068(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR){
				
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else{
				Script_Functions.objGetTagPosition(ref Position,Defender, Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700020,Position);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit000");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			
			yield break;
		}
		#endregion 

	}
}
