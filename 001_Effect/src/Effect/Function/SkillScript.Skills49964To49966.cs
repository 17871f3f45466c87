/*
 * Coroutine scripts for three skills. Each skill has a Magic routine that plays the caster's
 * animation and spawns effects across timed waits, and a Hit routine that places effects at the
 * defender's hurt tag. All of them run on the SkillShell passed in, which parents the spawned
 * objects and hosts side coroutines; the 49964 and 49966 Magic routines start a helper coroutine
 * on it. Timing comes from WaitForSeconds, fixed loop counts and random offsets. A dead attacker
 * ends any Magic routine at its start check or before its final cleanup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen;
using Oblefen.GameData;
using Oblefen.Defines;
namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Plays at002 in two clipped segments with a burst of effects around each, attaches two
		/// sword-slash trails and two tag-bound effects, then restores idle and ends the objects it
		/// owns.
		/// </summary>
		protected IEnumerator SkillMagic49964( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			// angleEx becomes +1 only when the facing angle equals exactly 90, otherwise -1, and
			// it multiplies every x offset below so the effects mirror with the attacker's facing.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			
			float angleEx = 1f;
			if(Angle == 90f)
			{
				angleEx *= 1f;
			}else
			{
				angleEx *= -1f;
			}
			
			// If the attacker is already dead, the routine stops before any animation or object is
			// created; Obj then stays alive with no life set here.
			if( Attacker.IsDead() )
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker,"at002",WrapMode.ClampForever);
			// Cuts frames 0 to 7 of at002 into at002_1. The clip must exist before the next call
			// plays it with a 0.2 blend.
			Script_Functions.objAddClipAnim(Attacker,"at002","at002_1",0,7,false);
			Script_Functions.objSetAnimation(Attacker,"at002_1",WrapMode.ClampForever,0.2f);
			
			yield return new WaitForSeconds(0.2f);
			
			// Three effects appear 0.1 s apart behind the attacker. With angleEx = -1,
			// Range(-1.3f,-2.3f) gives x between 1.3 and 2.3, so the side flips with facing.
			for(var i = 0;i<3;i++)
			{
				GameObject Obj20;
				Obj20 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700431,Attacker.NPCObjectView.gameObject,new Vector3(angleEx*UnityEngine.Random.Range(-1.3f,-2.3f),UnityEngine.Random.Range(1.5f,2.5f),0f),true);
				Script_Functions.objSetScale(Obj20,new Vector3(1f,1f,1f));
				Script_Functions.objSetLife(Obj20,20);
				Script_Functions.objTranslateTo(Obj20,Camera.mainCamera.gameObject,Vector3.back*5);
				yield return new WaitForSeconds(0.1f);
			}
			
			// One material is loaded once and shared by both slash trails, which differ only in
			// tag point and direction (forward or back).
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020,"790029");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker,MODELTAGINDEX_NPC.TAGPOINT01,0.6f,0f,0.6f,true,0,useMaterial,Vector3.forward);
			
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker,MODELTAGINDEX_NPC.TAGPOINT02,0.6f,0f,0.6f,true,0,useMaterial,Vector3.back);
			
			// The second segment, frames 8 to 17, must be added before it is played. It starts
			// after the opening burst and the 0.2 s wait.
			Script_Functions.objAddClipAnim(Attacker,"at002","at002_2",8,17,false);
			Script_Functions.objSetAnimation(Attacker,"at002_2",WrapMode.ClampForever,0.2f);

			// obj10 and obj11 follow tag points 01 and 02 at 0.15 scale; the end of the routine
			// releases them by setting their life to 0.
			GameObject obj10 = Script_Functions.objAttachToTagEx(Attacker,700431,MODELTAGINDEX_NPC.TAGPOINT01);
			Script_Functions.objSetScale(obj10,new Vector3(0.15f,0.15f,0.15f));
			
			GameObject obj11 = Script_Functions.objAttachToTagEx(Attacker,700431,MODELTAGINDEX_NPC.TAGPOINT02);
			Script_Functions.objSetScale(obj11,new Vector3(0.15f,0.15f,0.15f));
			
			// The helper coroutine is started on objMehaviour rather than yielded on, so it runs
			// beside the rest of this sequence.
			objMehaviour.StartCoroutine(Blin49964(objMehaviour,Attacker,0.3f,0.01f));
			
			// The three sound effects play from obj11, so they follow tag point 02.
			Script_Functions.objPlaySoundEffect(obj11,"th000",1.0f,false);
			Script_Functions.objPlaySoundEffect(obj11,"swd004",1.0f,false);
			Script_Functions.objPlaySoundEffect(obj11,"th005",1.0f,false);
			yield return new WaitForSeconds(0.3f);
			
			// Five larger (1.3 scale) effects appear 0.1 s apart in front of the attacker: x is
			// angleEx times 1.5 to 2.5, and y is 0 to 0.5.
			for(var i = 0;i<5;i++)
			{
				GameObject Obj21;
				Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700431,Attacker.NPCObjectView.gameObject,new Vector3(angleEx*UnityEngine.Random.Range(1.5f,2.5f),UnityEngine.Random.Range(0f,0.5f),0f),true);
				Script_Functions.objSetScale(Obj21,new Vector3(1.3f,1.3f,1.3f));
				Script_Functions.objSetLife(Obj21,20);
				Script_Functions.objTranslateTo(Obj21,Camera.mainCamera.gameObject,Vector3.back*5);
				yield return new WaitForSeconds(0.1f);
			}
			
			// Cleanup runs only for a living attacker. The detach, idle animation and life resets
			// below are all skipped if the attacker died during the sequence.
			if( Attacker.IsDead() )
			{
				yield break;
			}
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
			Script_Functions.objSetLife(Obj,0);
			Script_Functions.objSetLife(obj10,0);
			Script_Functions.objSetLife(obj11,0);
			yield break;
		}
		/// <summary>
		/// Hit effect for 49964: a scale-fading burst at the hurt point, then a second effect and
		/// six colour flashes on the defender, 0.1 s apart.
		/// </summary>
		protected IEnumerator SkillHit49964( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife(Obj,180);
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs use different tag enums, so the hurt point is read with the
			// index that matches the defender's model type.
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);	
			}
			
			GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position);
			// Scales Obj11 from 0.5 to 1 through objSetScaleFade, which is driven by objMehaviour.
			Script_Functions.objSetScaleFade(objMehaviour,Obj11,new Vector3(0.5f,0.5f,0.5f),new Vector3(1f,1f,1f),5,0);
			Script_Functions.objPlaySoundEffect(Obj11,"hit003",1.0f,false);
			yield return new WaitForSeconds(0.1f);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700431,Position);
			Script_Functions.objSetScale(Obj1,new Vector3(1.5f,1.5f,1.5f));
			Script_Functions.objSetLife(Obj1,50);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*4);
			// The flashes alternate an intensity of -0.5 with two of 3.0 (white, then cyan), and
			// the three-step pattern runs twice; each step is one 0.1 s wait apart.
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,-0.5f,1,0.1f,0);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3.0f,1,0.1f,0);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.cyan,3.0f,1,0.1f,0);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,-0.5f,1,0.1f,0);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3.0f,1,0.1f,0);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.cyan,3.0f,1,0.1f,0);
			yield break;
		}
		/// <summary>
		/// Shooting routine for 49965: it sets up a template projectile, then fires six shots 0.2 s
		/// apart, each with a muzzle effect, a moving clone, a sound and a trail.
		/// </summary>
		protected IEnumerator SkillMagic49965( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			
			float angleEx = 1f;
			if(Angle == 90f)
			{
				angleEx *= 1f;
			}else
			{
				angleEx *= -1f;
			}
			if( Attacker.IsDead() )
			{
				yield break;
			}
			// Obj4 is a template created at the origin and never moved. Each shot clones it, and
			// it is given life 0 only at the end.
			GameObject Obj4 =Script_Functions.objCreateObject(objMehaviour.transform,614006,Vector3.zero);
			
			Script_Functions.objSetAnimation(Attacker,"at002",WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker,"at002","at002_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"at002_1",WrapMode.ClampForever,0.2f);
			
			// This effect is placed relative to the attacker with zero offset and scaled unevenly
			// (1.6 on y). The 0.5 s wait after it delays the first shot.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701607,Attacker.NPCObjectView.gameObject,new Vector3(0f,0f,0f),true);
			Script_Functions.objSetScale(Obj1,new Vector3(1.5f,1.6f,1.5f));
			yield return new WaitForSeconds(0.5f);
			
			for(var i = 0;i<6;i++)
			{
				// The random height is drawn once per shot and used only for the projectile's
				// spawn position.
				var ranfireY = UnityEngine.Random.Range(0.3f,0.7f);
				
				// Frames 5 to 8 are re-added and replayed as at002_2 on every pass, so the firing
				// pose restarts with each shot.
				Script_Functions.objAddClipAnim(Attacker,"at002","at002_2",5,8,false);
				Script_Functions.objSetAnimation(Attacker,"at002_2",WrapMode.ClampForever,0.2f);

				Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"gsht010",1.0f,false);
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701608,Attacker.NPCObjectView.gameObject,new Vector3(angleEx*UnityEngine.Random.Range(0.2f,0.4f),UnityEngine.Random.Range(0.4f,0.6f),0f),true);
				// A negative x scale of -angleEx mirrors the muzzle effect. For example, with
				// angleEx = 1 the scale is (-1,1,1).
				Script_Functions.objSetScale(Obj2,new Vector3(-angleEx,1f,1f));
				Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.back*5);

				// The spawn point is in world space: attacker position plus (angleEx, 0.3 to 0.7,
				// 0). The x offset does not rotate with the model, only its sign flips.
				GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform,Obj4,Attacker.NPCObjectView.gameObject.transform.position+new Vector3(angleEx,ranfireY,0f));
				Script_Functions.objSetForwardTo(ObjTemp2,null,Attacker.NPCObjectView.gameObject.transform.rotation*Vector3.forward);
				// The move direction is the attacker's rotated forward plus a small fixed z of
				// 0.08, at speed 12. Each clone's life of 10 limits how long the shot lasts.
				Script_Functions.objSetMoveDir(Attacker,Defender,ObjTemp2,Attacker.NPCObjectView.gameObject.transform.rotation*Vector3.forward+new Vector3(0f,0f,0.08f),12f,true);
				Script_Functions.objSetLife(ObjTemp2,10);
				Script_Functions.objPlaySoundEffect(ObjTemp2,"gsht002",1.0f,false);
				// A new slash material is loaded on each pass for each trail.
				Script_Functions.objAddTrailTrack(objMehaviour,ObjTemp2,0.05f,0.0f,0.2f,true,0xFF0000FF,GData.dataLoadManager.LoadSlashMaterial(790010,"790010"));
				
				yield return new WaitForSeconds(0.2f);
			}
			// After the last shot there is 0.3 s more, so the volley takes about 0.5 + 6 × 0.2 +
			// 0.3 = 2.0 s before cleanup.
			yield return new WaitForSeconds(0.3f);
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.1f);
			Script_Functions.objSetLife(Obj,0);
			Script_Functions.objSetLife(Obj4,0);
			yield break;
		}
		/// <summary>
		/// Hit effect for 49965: two effects at one jittered hurt point, a white flash, and two
		/// timed scale changes on the larger effect.
		/// </summary>
		protected IEnumerator SkillHit49965( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife(Obj,180);
			
			// The same random X and Y, each within ±0.2, are added to both effects below, so the
			// effects overlap while hits land at slightly different places.
			var ranfireX = UnityEngine.Random.Range(-0.2f,0.2f);
			var ranfireY = UnityEngine.Random.Range(-0.2f,0.2f);
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);	
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700016,Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objPlaySoundEffect(Obj1,"hit004",1.0f,false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetLife(Obj1,60);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.2f,0);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform,700015,Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objTranslateTo(Obj5,Camera.mainCamera.gameObject,Vector3.back*7);
			Script_Functions.objSetScale(Obj5,new Vector3(2.5f,2.5f,2.5f));
			Script_Functions.objSetLife(Obj5,30);
			
			yield return new WaitForSeconds(0.05f);
			// The scale is set to 2.5 again after 0.05 s, then to 2.2 after 0.02 s more; this late
			// shrink is the only change over time.
			Script_Functions.objSetScale(Obj5,new Vector3(2.5f,2.5f,2.5f));
			
			yield return new WaitForSeconds(0.02f);
			Script_Functions.objSetScale(Obj5,new Vector3(2.2f,2.2f,2.2f));
			yield break;
		}
		/// <summary>
		/// Helper that copies the attacker while it auto-moves. It first waits up to 0.2 s of game
		/// time for movement to begin.
		/// </summary>
		protected IEnumerator Blin49966(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker)
		{
			var time = GData.gameMainTotalTime;
			// This loop ends as soon as IsAutoMove turns true or 0.2 s pass. If neither happens
			// first, the next loop simply does not run.
			while(!Attacker.IsAutoMove()&&(GData.gameMainTotalTime<time+0.2f))
			{
				yield return null; 
			}
			
			// The loop runs while the attacker auto-moves with a nonzero m_nAnim. A copy is made
			// each time game time passes time + 0.1, and then time moves forward by 0.1.
			while(Attacker.IsAutoMove()&&Attacker.m_nAnim!=0)
			{
				// The else branch does not yield. If game time is already far ahead (for example
				// 0.25 s after the start), copies are made in the same frame until time catches
				// up: at +0.1 and +0.2 here.
				if(GData.gameMainTotalTime<time+0.1f)
				{
					yield return null; 
				}else
				{
					time+=0.1f;
					GameObject Obj222 = Script_Functions.CloneObject(objMehaviour.transform,Attacker);
					// Each copy gets an alpha-blend shader and an over-bright blue tint of
					// (2,2,6), and its mixer level fades from 128 to 0.
					Script_Functions.objSetShader(Obj222,"FY/DiffuseAlphaBlend");
					Script_Functions.objSetMixerLevel(Obj222,128);
					Script_Functions.objSetColor(Obj222,new Color(2f,2f,6f));
					Script_Functions.objSetMixerFadeOut(objMehaviour,Obj222,128,0,20,15);
				}
			}
		}
		/// <summary>
		/// Dash routine for 49966. It plays mu then mf, starts the copy helper, and drops three
		/// rings of effects in steps along the line toward hitPosition.
		/// </summary>
		protected IEnumerator SkillMagic49966( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation(Attacker,"mu",WrapMode.ClampForever);
			// The position is captured before any wait, so every ring is measured from where the
			// dash began, not from where the attacker is later.
			Vector3 attackerpos = Attacker.GetPosition();
			// The step vector has length 0.25 of the bump move value. For example, a value of 8
			// gives step 2, and the rings land 2, 4 and 6 units from the start. If hitPosition
			// equals the attacker's position, normalized gives zero and all rings stack.
			Vector3 dir =(hitPosition-attackerpos).normalized*(pMagicData.GetParam_Bump_Attacker_Move()*0.25f);
			yield return new WaitForSeconds(0.5f);
			
			Script_Functions.objSetAnimation(Attacker,"mf",WrapMode.ClampForever);
			yield return new WaitForSeconds(0.2f);
			// The helper starts after mf begins, so copies follow the movement that this animation
			// or the skill's bump movement produces.
			objMehaviour.StartCoroutine(Blin49966(objMehaviour,Attacker));
			
			// One ring: a tilted 705024 effect that turns with the attacker and defender. After
			// 0.1 s, three effects are placed under it at fixed depths. The same block repeats at
			// two and three steps.
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform,705024,attackerpos+dir);
			Script_Functions.objSetRotation(Obj3,Vector3.right,60,true);
			Script_Functions.objSetScale(Obj3,new Vector3(1.5f,1.5f,1.5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj3,255,0,20,30);
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.forward*5);
			Script_Functions.objSetLife(Obj3,80);
			Script_Functions.objRotationWith(Attacker,Defender,Obj3,new Vector3(0f,1f,0f),0.01f,360);
			yield return new WaitForSeconds(0.1f);
			
			// Only this one of the three child effects gets a fade, a life and a sound. Obj22 and
			// Obj32 are scaled and offset only.
			GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700412,Obj3,new Vector3(0f,-0.9f,0.0f),false);
			Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject,Vector3.back*15);
			Script_Functions.objSetScale(Obj12,new Vector3(2.5f,2.5f,2.5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj12,255,0,20,30);
			Script_Functions.objSetLife(Obj12,80);
			Script_Functions.objPlaySoundEffect(Obj12,"sht014",1.0f,false);
			
			GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700413,Obj3,new Vector3(0f,-1.3f,0.0f),false);
			Script_Functions.objTranslateTo(Obj22,Camera.mainCamera.gameObject,Vector3.back*15);
			Script_Functions.objSetScale(Obj22,new Vector3(2.5f,2.5f,2.5f));
			
			GameObject Obj32 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700417,Obj3,new Vector3(0f,-0.5f,0.0f),false);
			Script_Functions.objTranslateTo(Obj32,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj32,new Vector3(2.5f,2.5f,2.5f));
			
			yield return new WaitForSeconds(0.1f);
			// The variables are reused. Earlier objects are not touched again, so each ring
			// depends on its own life and fade settings.
			Obj3 = Script_Functions.objCreateObject(objMehaviour.transform,705024,attackerpos+dir*2);
			Script_Functions.objSetRotation(Obj3,Vector3.right,60,true);
			Script_Functions.objSetScale(Obj3,new Vector3(1.5f,1.5f,1.5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj3,255,0,20,30);
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.forward*5);
			Script_Functions.objSetLife(Obj3,80);
			Script_Functions.objRotationWith(Attacker,Defender,Obj3,new Vector3(0f,1f,0f),0.01f,360);
			yield return new WaitForSeconds(0.1f);
			
			Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700412,Obj3,new Vector3(0f,-0.9f,0.0f),false);
			Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject,Vector3.back*15);
			Script_Functions.objSetScale(Obj12,new Vector3(2.5f,2.5f,2.5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj12,255,0,20,30);
			Script_Functions.objSetLife(Obj12,80);
			Script_Functions.objPlaySoundEffect(Obj12,"sht014",1.0f,false);
			
			Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700413,Obj3,new Vector3(0f,-1.3f,0.0f),false);
			Script_Functions.objTranslateTo(Obj22,Camera.mainCamera.gameObject,Vector3.back*15);
			Script_Functions.objSetScale(Obj22,new Vector3(2.5f,2.5f,2.5f));
			
			Obj32 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700417,Obj3,new Vector3(0f,-0.5f,0.0f),false);
			Script_Functions.objTranslateTo(Obj32,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj32,new Vector3(2.5f,2.5f,2.5f));
			
			yield return new WaitForSeconds(0.1f);
			Obj3 = Script_Functions.objCreateObject(objMehaviour.transform,705024,attackerpos+dir*3);
			Script_Functions.objSetRotation(Obj3,Vector3.right,60,true);
			Script_Functions.objSetScale(Obj3,new Vector3(1.5f,1.5f,1.5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj3,255,0,20,30);
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.forward*5);
			Script_Functions.objSetLife(Obj3,80);
			Script_Functions.objRotationWith(Attacker,Defender,Obj3,new Vector3(0f,1f,0f),0.01f,360);
			yield return new WaitForSeconds(0.1f);
			
			Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700412,Obj3,new Vector3(0f,-0.9f,0.0f),false);
			Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject,Vector3.back*15);
			Script_Functions.objSetScale(Obj12,new Vector3(2.5f,2.5f,2.5f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj12,255,0,20,30);
			Script_Functions.objSetLife(Obj12,80);
			Script_Functions.objPlaySoundEffect(Obj12,"sht014",1.0f,false);
			
			Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700413,Obj3,new Vector3(0f,-1.3f,0.0f),false);
			Script_Functions.objTranslateTo(Obj22,Camera.mainCamera.gameObject,Vector3.back*15);
			Script_Functions.objSetScale(Obj22,new Vector3(2.5f,2.5f,2.5f));
			
			Obj32 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700417,Obj3,new Vector3(0f,-0.5f,0.0f),false);
			Script_Functions.objTranslateTo(Obj32,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj32,new Vector3(2.5f,2.5f,2.5f));
			
			// A 0.5 s tail lets the last ring play before idle is restored.
			yield return new WaitForSeconds(0.5f);
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
			Script_Functions.objSetLife(Obj,0);
			yield break;
		}
		/// <summary>
		/// Hit effect for 49966: a single effect at the hurt point, then attached to the defender's
		/// object so that it follows the defender.
		/// </summary>
		protected IEnumerator SkillHit49966( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
		{
			Vector3 Position =Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);	
			}
			
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform,705051,Position);
			Script_Functions.objSetScale(Obj2,new Vector3(2,2,2));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.back*5);
			// This step is last, after the position and scale are set. The routine never waits and
			// finishes in the frame it starts.
			Script_Functions.objAddChild(Obj2,Defender.NPCObjectView.gameObject,3);
			yield break;
		}

	}
}
