/*
 * Plays the animations, effects and sounds for skills 1029 and 1101 to 1106 as Unity coroutines on
 * a partial SkillScript class. Each skill has Cast, Magic and Hit entry points that take the same
 * SkillShell host, attacker, defender and magic data, and several of these only yield once. The
 * effect routines spawn effect objects through Script_Functions under objMehaviour's transform.
 * They anchor each object to the attacker, the defender or a tag point, then scale, shift, speed
 * up and fade it, with WaitForSeconds steps setting the timing. Many derive a sign from the
 * attacker's facing angle to mirror offsets and scales, and most end by returning the attacker to
 * the looping idle animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Solleren.Characters;
using Oblefen;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
    public partial class SkillScript
    {
			/// <summary>中級暗器---連星矢.(槍智法)</summary>
			protected IEnumerator SkillMagic1029(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				// Facing sign: angleEx stays 1 only when objGetAngleEx returns exactly 90, and
				// becomes -1 for any other value, including a near miss such as 89.9. It is used
				// to flip the x scale of the effect layers below.
				float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
										float angleEx = 1;
		
		if ( Angle == 90){
			angleEx *= 1;
		}else{
			angleEx *= -1;
		}
				
				
				// Empty holder under the skill host, on which the cast sound is played; objSetLife
				// gets 800 here, against 180 in the other skills of this file.
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
				Script_Functions.objSetLife(Obj, 800);
				
				// Plays at001, registers a derived clip at001_1 from it with the arguments 0 and
				// 2, then switches to that clip by name, so the add has to come before the second
				// objSetAnimation.
				Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
				Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 2, false);
				Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever);
				
				Script_Functions.objPlaySoundEffect(Obj, "me23", 1f, false);
				
				
				// Because xOffset1 is 0, the term -xOffset1 * angleEx is 0 for both facings and
				// only the y offset of -1.25 applies. A non-zero value would move the layer to
				// opposite sides depending on facing.
				float	xOffset1 = 0;//+是朝自已面前移位,-朝後移
				float	yOffset1 = -1.25f;//+飛高,-飛低
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 708041																		//物件
			   ,  Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(-xOffset1 * angleEx, yOffset1, 0)							//影響方向
			   ,false);										//跟著stage									//偏移量
				
				// Each layer in this skill passes a different multiple of Vector3.forward with the
				// main camera: -5 for Obj1, 1 for Obj3 and 2 for each Obj2.
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * -5);
				
				// Worked: with the angle exactly 90, angleEx is 1 and the x scale becomes -1,
				// mirroring the layer; any other angle gives +1.
				Script_Functions.objSetScale(Obj1, new Vector3(-1 * angleEx, 1, 1f));
				Script_Functions.objSetAnimaSpeed(Obj1, 30);
				// Obj1, Obj3 and every Obj2 share the fade-out arguments 255, 0, 10, 20 and the
				// animation speed 30.
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255,0, 10, 20);
				
				float	xOffset3 = 0;//+是朝自已面前移位,-朝後移
				float	yOffset3 = -2f;//+飛高,-飛低
				
				GameObject Obj3 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 708042																		//物件
			   ,  Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(-xOffset3 * angleEx, yOffset3, 0)							//影響方向
			   ,false);										//跟著stage									//偏移量
				
				Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 1);
				
				// Obj3 is mirrored with angleEx like Obj1, but it is scaled 4 by 3, the same size
				// as each Obj2 spawned in the loop.
				Script_Functions.objSetScale(Obj3, new Vector3(-4 * angleEx, 3, 3f));
				Script_Functions.objSetAnimaSpeed(Obj3, 30);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255,0, 10, 20);
				
				// The 0.1 s pause lets the short at001_1 clip play before the attacker is put back
				// on at001 for the volley.
				yield return new WaitForSeconds (0.1f);
				
				Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
				float	xOffset2 = 0;//+是朝自已面前移位,-朝後移
				float	yOffset2 = -2f;//+飛高,-飛低
						
			
			
			
				
				// Volley of 22 iterations spaced 0.0266 s apart, about 0.585 s after the first 0.1
				// s. Worked: i = 0, 10 and 20 pass i % 10 == 0, so three Obj2 layers spawn, while
				// ArrowDown1029 starts on every one of the 22 iterations. WaitForSeconds resumes
				// on frame boundaries, so at 60 fps each wait takes about two frames.
				for ( int i=0; i < 22; ++i){
						
				if (i%10==0){
					
					GameObject Obj2 = Script_Functions.objCreateObjectRelative(
			   	objMehaviour.transform															//父物件
			   ,	708040																		//物件
			   , Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(-xOffset2 * angleEx, yOffset2, 0)							//影響方向
			   ,false);										//跟著stage									//偏移量
					Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 2);
					
					Script_Functions.objSetScale(Obj2, new Vector3(-4 * angleEx, 3, 3f));
					Script_Functions.objSetAnimaSpeed(Obj2, 30);
					Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255,0, 10, 20);
					}
					// ArrowDown1029 runs as a separate coroutine on objMehaviour, so this loop
					// does not wait for it. Up to 22 copies overlap and may still be running when
					// the attacker goes back to idle.
					objMehaviour.StartCoroutine(ArrowDown1029(objMehaviour,Attacker,Defender,hitPosition));
					yield return new WaitForSeconds (0.0266f);
					}
					
					// Idle is requested with a 0.1 blend right after the last wait; the yield
					// break that follows only ends the coroutine.
					Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
					
					yield break;
			
			}
			
			/// <summary>中級暗器---連星矢.(槍智法)</summary>
			protected IEnumerator SkillHit1029(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
					
					// Position starts at Vector3.zero and is passed by reference to the tag
					// lookup. The tag index table is chosen by defender type: MODELTAGINDEX_PC for
					// NPC_TYPE.AVATAR and MODELTAGINDEX_NPC for every other type.
					Vector3 Position = Vector3.zero;
					
				if (Defender.type == NPC_TYPE.AVATAR)
				{
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
				}
				else
				{
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				}
				
				// The hit effect is placed at the looked-up world position and carries the hit
				// sound. It is then handed to objAddChild with the defender's view object and 3.
				GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
				Script_Functions.objPlaySoundEffect(Obj, "hit002", 1f, false);
				Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject,  Vector3.back * 5);
				// Defender flash in white with 3, 1, 0.2, 0; the other flashes in this file pass 2
				// as the third argument.
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1,0.2f, 0);	
						Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3);
				
				yield break;
			}
				
				/// <summary>中級暗器--
				//射針神劍.
				//
				//(針器法)
				//
				//</summary>
			protected IEnumerator SkillCast1101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				// Yields null once and ends, so a coroutine started on it finishes after one frame
				// without creating anything.
				yield return null;
				
				}
				/// <summary>中級暗器--
				//射針神劍.
				//
				//(針器法)
				//
				//</summary>
			protected IEnumerator SkillMagic1101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
					// angleEx starts at -1 here, which reverses SkillMagic1029: an angle of
					// exactly 90 gives -1 and anything else gives +1. It only sets which side the
					// 0.1 x offset of the hand effect falls on.
					float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
										float angleEx = -1;
		
		if ( Angle == 90){
			angleEx *= 1;
		}else{
			angleEx *= -1;
		}
		
		// Hides the weapon and shows the other display for the throw. Both are swapped back only
		// at the end, about 0.9 s later (0.1 + 0.4 + 0.4), so stopping the coroutine early leaves
		// them swapped.
		Script_Functions.objSetWeaponDisplay(Attacker, false);
		Script_Functions.objSetConstDisplay(Attacker, true);
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
				Script_Functions.objSetLife(Obj, 180);
				
				
						
				// The attack animation starts with a 0.2 blend, and the 0.1 s wait lets it get
				// under way before the effect is anchored to the hand.
				Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.ClampForever, 0.2f);
				yield return new WaitForSeconds (0.1f);
			
				
			// The GameObject returned for the attacker's TAGRHAND tag, from the PC index table
			// with 0 as the second argument, is the anchor of the hand effect, offset by (0.1 *
			// angleEx, -0.5, 0).
			GameObject Empty= Script_Functions.objAttachToTag(
					Attacker ,
		   			0,
		   			MODELTAGINDEX_PC.TAGRHAND) ;	
		   			
		   			
		   	GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   ,701101//物件
			   , Empty //anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(angleEx * 0.1f, -0.5f, 0)//影響方向
			   ,false);		//跟著stage									//偏移量
				
				
				// The scale is 4 on every axis for both facings; only the anchor offset depends on
				// angleEx.
				Script_Functions.objSetScale(Obj1, new Vector3(4, 4, 4));
				
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
				
				Script_Functions.objSetAnimaSpeed(Obj1, 30);
				
			
			yield return new WaitForSeconds (0.4f);	
			
			// The defender flashes 0.5 s after the start (0.1 + 0.4), and another 0.4 s passes
			// before the displays are restored.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.3f, 0);	
				
			yield return new WaitForSeconds (0.4f);
			
				
				// Undoes the earlier swap in reverse order (other display off, then weapon on)
				// before the attacker goes to idle without a blend argument.
				Script_Functions.objSetConstDisplay(Attacker, false);
		Script_Functions.objSetWeaponDisplay(Attacker, true);
							
				Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);	
				}
				
			/// <summary>中級暗器/
			//射針神劍.
			//
			//(針器法)
			//
			//</summary>
			protected IEnumerator SkillHit1101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
				
				// Only yields once; no effect is spawned on hit for this skill.
				yield return null;
			}
				/// <summary>無本逃命
				//
				//飛空斬
				//
				//(槍極法)
				//</summary>
			protected IEnumerator SkillCast1102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
					
					// Returns after one frame with no side effects.
					yield return null;
				}
				
				/// <summary>無本逃命
				//
				//飛空斬
				//
				//(槍極法)
				//</summary>
			protected IEnumerator SkillMagic1102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
										float angleEx = 1;
		
		if ( Angle == 90){
			angleEx *= 1;
		}else{
			angleEx *= -1;
		}
				
				
				
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
				Script_Functions.objSetLife(Obj, 180);
				
				// First part of the swing: w06at00002 is played, a derived clip w06at00002_1 is
				// added with 0 and 6 and played with a 0.2 blend. The same name is registered
				// again 0.5 s later with 7 and 10.
				Script_Functions.objSetAnimation(Attacker, "w06at00002", WrapMode.ClampForever);
				Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_1", 0, 6, false);
				Script_Functions.objSetAnimation(Attacker, "w06at00002_1", WrapMode.ClampForever, 0.2f);
				
				// The four effect layers appear 0.2 s into the swing.
				yield return new WaitForSeconds (0.2f);
				
				// Obj1 and Obj2 sit on the attacker with no offset, and both are passed to
				// objRotationWith with attacker, defender, axis (0,1,0), 0.03 and 360. They differ
				// only in scale (1.5 against 1.9) and in the last fade argument (30 against 40).
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 701340																		//物件
			   , Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, 0 , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				
				Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
				
				Script_Functions.objRotationWith(Attacker, Defender, Obj1, new Vector3 (0,1,0), 0.03f,360, false);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5);
				
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255,0, 30, 30);
				// The swing sound is played on Obj1, the first fading layer, and not on the holder
				// Obj.
				Script_Functions.objPlaySoundEffect(Obj1, "cg030", 1f, false);
				
				
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 701344																		//物件
			   , Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, 0 , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				
				Script_Functions.objSetScale(Obj2, new Vector3(1.9f, 1.9f, 1.9f));
				
				Script_Functions.objRotationWith(Attacker, Defender, Obj2, new Vector3 (0,1,0),0.03f, 360, false);
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255,0, 30, 40);
				
				
				// Obj3 and Obj4 sit below the attacker's anchor, at y -1.3 and -0.5, and get
				// Vector3.back multiples with the camera. Obj3 is stretched to 2.5 in y and z
				// against 1.25 in x.
				GameObject Obj3 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 700412																		//物件
			   , Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, -1.3f, 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj3, new Vector3(1.25f, 2.5f, 2.5f));
				Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 2);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255,0, 30, 50);
				Script_Functions.objSetAnimaSpeed(Obj3, 20);
				
				
				GameObject Obj4 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 700502																		//物件
			   , Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0,-0.5f, 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj4, new Vector3(0.8f, 0.8f, 0.8f));
				// Obj4 is tinted with (1, 0.788, 0.054) and given animation speed 60, the highest
				// in this method (Obj3 gets 20).
				Script_Functions.objSetColor(Obj4, new Color(1f, 0.788f, 0.054f));
				Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 3);
				
				Script_Functions.objSetAnimaSpeed(Obj4, 60);
				
				yield return new WaitForSeconds (0.3f);
				
				// Second swing segment at 0.5 s, with a 0.15 blend; idle follows after another 0.5
				// s, 1.0 s in all.
				Script_Functions.objSetAnimation(Attacker, "w06at00002", WrapMode.ClampForever);
				Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_1", 7, 10, false);
				Script_Functions.objSetAnimation(Attacker, "w06at00002_1", WrapMode.ClampForever, 0.15f);
				
				yield return new WaitForSeconds (0.5f);
				
				Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f)	;			
				}
				
			/// <summary>盲流無本逃命
			//
			//飛空斬
			//
			//(槍極法)
			//</summary>
			protected IEnumerator SkillHit1102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
				// The four hit layers anchor to the defender's view object at y -1.9, -3.3, -1.2
				// and -1.2. No objAddChild call follows, unlike SkillHit1029 and SkillHit1104.
				GameObject Obj5 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 701341																		//物件
			   , Defender.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, -1.9f , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj5, new Vector3(1.6f, 2.5f, 2.5f));				
				Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back *4);
				
				GameObject Obj6 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 701342																		//物件
			   , Defender.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, -3.3f , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj6, new Vector3(1.6f, 2.5f, 2.5f));				
				Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back *4);				
				
				GameObject Obj7 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 701343																		//物件
			   , Defender.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, -1.2f , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj7, new Vector3(1.2f, 2, 2));				
				Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back *1);
				
				// Obj71 repeats Obj7's object id, offset and scale and differs only in the vector
				// passed with the camera: forward by 1 where Obj7 uses back by 1.
				GameObject Obj71 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 701343																		//物件
			   , Defender.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, -1.2f , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj71, new Vector3(1.2f, 2, 2));				
				Script_Functions.objTranslateTo(Obj71, Camera.mainCamera.gameObject, Vector3.forward *1);
				
				// Only Obj5 carries the hit sound; the 0.1 s wait just delays the end of the
				// coroutine.
				Script_Functions.objPlaySoundEffect(Obj5, "cg026", 1f, false);
				
				
				
				
				
				
				yield return new WaitForSeconds (0.1f);
				}
				
				
				/// <summary>猛龍蹴龍
				//
				//(墜法)
				//</summary>
			protected IEnumerator SkillCast1103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
					
					// Single null yield, nothing else.
					yield return null;
				}
				
				/// <summary>猛龍蹴龍
				//
				//(墜法)
				//</summary>
			protected IEnumerator SkillMagic1103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				
				// The weapon is hidden and the other display shown while w06at00005 plays for 0.5
				// s, then idle with a 0.2 blend. The displays are restored right after idle is
				// requested, with no further wait.
				Script_Functions.objSetWeaponDisplay(Attacker, false);
		Script_Functions.objSetConstDisplay(Attacker, true);
		
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
				Script_Functions.objSetLife(Obj, 180);
				
				
						
				Script_Functions.objSetAnimation(Attacker, "w06at00005", WrapMode.ClampForever, 0.15f);
				yield return new WaitForSeconds (0.5f);
				Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);	
				
				Script_Functions.objSetConstDisplay(Attacker, false);
				Script_Functions.objSetWeaponDisplay(Attacker, true);
				}
			
				/// <summary>猛龍蹴龍
				//
				//(墜法)
				//</summary>
			protected IEnumerator SkillHit1103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
				
					// angleEx starts at -1, so an angle of exactly 90 gives -1 and any other angle
					// +1. Only Obj1's x scale uses it, because the offset term angleEx * 0 is 0
					// for both facings.
					float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
										float angleEx = -1;
		
		if ( Angle == 90){
			angleEx *= 1;
		}else{
			angleEx *= -1;
		}
		
		// The defender's TAGHURT point, taken from the MODELTAGINDEX_PC table whatever the
		// defender's type, anchors both layers. SkillHit1029 instead chooses the table by defender
		// type.
		GameObject Empty= Script_Functions.objAttachToTag(
					Defender ,
		   			0,
		   			MODELTAGINDEX_PC.TAGHURT) ;	
		   			
		   			
		   	GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   ,701103//物件
			   , Empty //anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(angleEx * 0, -0.4f, 0)//影響方向
			   ,false);		//跟著stage									//偏移量
				
				
				// Worked: a facing of 90 gives x scale -4.5, which mirrors the layer, and any
				// other angle gives +4.5. Obj2 below stays at 6 on every axis.
				Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
				
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4);
				
				Script_Functions.objSetAnimaSpeed(Obj1, 24);
				
				
				
					GameObject Obj2 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   ,701103//物件
			   , Empty //anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(angleEx *0, -0.4f, 0)//影響方向
			   ,false);		//跟著stage									//偏移量
				
				
				Script_Functions.objSetScale(Obj2, new Vector3(6f, 6f, 6f));
				
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 6);
				
				Script_Functions.objSetAnimaSpeed(Obj2, 24);
				// Obj2 uses the same effect id as Obj1 but is switched to the FY/Water shader,
				// then 0.005 is written to its material's _Scale property. This needs Obj2 to have
				// a renderer, or the material access throws.
				Script_Functions.objSetShader(Obj2, "FY/Water");
					float _Scale = 0.005f;
					Obj2.renderer.material.SetFloat("_Scale", _Scale);
				
				// The defender flashes 0.1 s after both layers appear.
				yield return new WaitForSeconds (0.1f);
				
						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.3f, 0);	
				}
				
				/// <summary>盲流屍拳
				//
				//(墜法)
				//</summary>
			protected IEnumerator SkillCast1104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
					
					// One null yield; the cast phase does nothing visible.
					yield return null;
				}
				/// <summary>盲流屍
				//
				//(墜法)
				//</summary>
			protected IEnumerator SkillMagic1104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				
				// Same display swap as SkillMagic1103, but held for 0.9 s: 0.7 s of w06at00003,
				// then idle with a 0.2 blend and 0.2 s more before the swap is undone.
				Script_Functions.objSetWeaponDisplay(Attacker, false);
		Script_Functions.objSetConstDisplay(Attacker, true);
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
				Script_Functions.objSetLife(Obj, 180);
				
				
				
				
				Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.ClampForever, 0.15f);
				
				yield return new WaitForSeconds (0.7f);
				Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f)	;		
					yield return new WaitForSeconds (0.2f);
				
				Script_Functions.objSetConstDisplay(Attacker, false);
				Script_Functions.objSetWeaponDisplay(Attacker, true);
				}
			
				/// <summary>盲流屍
				//
				//(墜法)
				//</summary>
			protected IEnumerator SkillHit1104(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
				
				// The facing sign starts at -1 and feeds both the 0.1 x offset and the sign of the
				// 4.5 x scale. Worked: a facing of 90 gives offset -0.1 and scale -4.5, and any
				// other angle gives +0.1 and +4.5.
				float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
										float angleEx = -1;
		
		if ( Angle == 90){
			angleEx *= 1;
		}else{
			angleEx *= -1;
		}
		
		 	GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   ,701102//物件
			   , Defender.NPCObjectView.gameObject //anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(angleEx * 0.1f, -1.2f, 0)//影響方向
			   ,false);		//跟著stage									//偏移量
				
				
				Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
				
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
				
				// Hands the effect to objAddChild with the defender's view object and 3, the same
				// call as in SkillHit1029.
				Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
				
				// This flash passes 0.5 as its fourth argument, the largest used in this file.
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.5f, 0);	
				
				yield return new WaitForSeconds (0.1f);
				
				}
			/// <summary>無面閻羅
			//
			//落沙箭殺
			//
			//(針極法)
			//</summary>
			protected IEnumerator SkillCast1105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				// The cast freezes the attacker: w06at00003 starts and the view object's animation
				// speed is set to 0, then reset 0.7 s later (0.5 + 0.2). Idle follows after 0.8 s
				// more, 1.5 s in all.
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
		
				Script_Functions.objSetLife(Obj, 180);
				
					
				Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.ClampForever);
				Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
				
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   ,701339//物件
			   , Attacker.NPCObjectView.gameObject //anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0,0,0)//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward*1);
				
				Script_Functions.objSetScale(Obj1, new Vector3(3f, 1.5f, 1.5f));
				Script_Functions.objSetColor(Obj1, new Color(1,0,1.9f));
				Script_Functions.objSetAnimaSpeed(Obj1, 30);
				// Obj1 fades out with 255, 0, 20, 60, while Obj2 below, spawned after the 0.5 s
				// wait, fades the other way, from 0 to 255, through objSetMixerFade.
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255,0, 20, 60);
				
				yield return new WaitForSeconds (0.5f);
				
				
			
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   , 700511																		//物件
			   , Attacker.NPCObjectView.gameObject																//anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, 0 , 0)							//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objSetMixerFade(objMehaviour, Obj2, 0,255, 20, 0);
				Script_Functions.objSetScale(Obj2, new Vector3(1, 1, 1));
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward);
				
				Script_Functions.objSetAnimaSpeed(Obj2, 60);
				
				
				yield return new WaitForSeconds (0.2f);
				// The attacker moves again only after this reset; if the coroutine stops before
				// this line, the view object stays at speed 0.
				Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
				yield return new WaitForSeconds (0.8f);
				
				Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);		
				}
				/// <summary>無面閻羅
				//
				//落沙箭殺
				//
				//(針極法)
				//</summary>
			protected IEnumerator SkillMagic1105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				// A single effect at hitPosition; adding the zero vector leaves the position
				// unchanged. Its last fade argument, 1050, is far above the 20 to 60 used
				// elsewhere here, and the method yields only once after setting it up.
				GameObject Obj1 = Script_Functions.objCreateObject(
			   objMehaviour.transform															//父物件
			   ,701112																		//物件
			   , hitPosition + new Vector3(0 ,0 ,0)																//anchor(增加環大傷害跑到背後的特效)
			   );		//跟著stage									//偏移量
				
				Script_Functions.objSetScale(Obj1, new Vector3(4.5f, 4.5f, 4.5f));
				
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255,0, 20, 1050);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward*5);
				yield return null;
				}	
			
				/// <summary>無面閻羅
				//
				//落沙箭殺
				//
				//(針極法)
				//</summary>
			protected IEnumerator SkillHit1105(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
				
				// Yields once with no effect.
				yield return null;
			}
				/// <summary>哀家傷不起
				//
				//驢打滾
				//
				//(針墜法)
				//</summary>
			protected IEnumerator SkillCast1106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
					
					// Cast step that only waits one frame.
					yield return null;
				}
				/// <summary>哀家傷不起
				//
				//驢打滾
				//
				//(針墜法)
				//</summary>
			protected IEnumerator SkillMagic1106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData){
				// Same freeze as SkillCast1105: the speed goes to 0 right after w06at00003 starts
				// and is reset at 0.7 s, the defender flashes at 0.9 s and the attacker goes idle
				// at 1.3 s.
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
				Script_Functions.objSetLife(Obj, 180);
				
				
				Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.ClampForever);
				Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
				
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(
			   objMehaviour.transform															//父物件
			   ,701111//物件
			   , Attacker.NPCObjectView.gameObject //anchor(增加環大傷害跑到背後的特效)
			   , new Vector3(0, -1, 0 )//影響方向
			   ,false);		//跟著stage									//偏移量
				
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back *5);
				
				Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 2.5f, 2.5f));
				
				// Obj1 sits one unit below the attacker's anchor and fades in from 0 to 255
				// instead of out.
				Script_Functions.objSetMixerFade(objMehaviour, Obj1, 0,255, 20, 0);
				
				yield return new WaitForSeconds (0.7f);
				
				Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
				yield return new WaitForSeconds (0.2f);
				
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1,0.3f, 0);
				yield return new WaitForSeconds (0.4f);
				
				Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
				}
				/// <summary>哀家傷不起
				//
				//驢打滾
				//
				//(針墜法)
				//</summary>
			protected IEnumerator SkillHit1106(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex){
				
				// The hit phase yields one frame and ends.
				yield return null;
				}
		
		
  }
}
