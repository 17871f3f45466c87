/*
 * Coroutines that stage the visuals and sounds of several skills: each one spawns effect objects
 * under the SkillShell's transform, drives the attacker's animation and display, and paces the
 * steps with WaitForSeconds or single-frame yields. Most sequences hold or play an attacker
 * animation, add effects, flash the defender or attacker white, and end by blending the attacker
 * back to its idle loop over 0.2 s. The hit coroutines anchor their effects to the defender's hurt
 * tag and attach them to the defender's view object, while several hit and every cast coroutine
 * here only yield once. The methods share no fields; each works only through its parameters,
 * Script_Functions, the main camera and, in one case, GData.gameMainTotalTime.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Solleren;
using Solleren.Characters;
using Oblefen;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	public partial class SkillScript{
        /// <summary>
        /// Hides the weapon and turns on the const display for a 0.8 s ping-pong animation, then
        /// undoes both calls and returns to idle. The empty object made with life 180 is parented
        /// to the shell, so it is created and positioned alongside the shell's other effects.
        /// </summary>
        protected IEnumerator SkillMagic1611(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			Script_Functions.objSetAnimation(Attacker,"w17at00003",WrapMode.PingPong);
			yield return new WaitForSeconds(0.8f);	
			// The display calls are undone in reverse order of the setup; the idle switch comes
			// last so the blend starts only once the normal look is back.
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
		}
		
		/// <summary>
		/// Places one effect on the attacker and one on the defender, 0.6 units back in z and
		/// mirrored in z by the (1,1,-1) scale, and sets both drifting upward at speed 2 while a
		/// burst loop runs.
		/// </summary>
		protected IEnumerator SkillHit1611(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701410,Attacker.NPCObjectView.gameObject,new Vector3(0f,0f,-0.6f),false);
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701411,Defender.NPCObjectView.gameObject,new Vector3(0f,0f,-0.6f),false);
			Script_Functions.objSetScale(Obj1,new Vector3(1f,1f,-1f));
			Script_Functions.objSetScale(Obj2,new Vector3(1f,1f,-1f));
			Script_Functions.objSetMoveDir(Attacker,Defender,Obj1,new Vector3(0,1f,0),2f,true);	
			Script_Functions.objSetMoveDir(Attacker,Defender,Obj2,new Vector3(0,1f,0),2f,true);	
			// Three passes with a 0.3 s wait after each spawn a pair of 701412 objects at 0, 0.3
			// and 0.6 s, six in total, and the drift keeps running until 0.9 s.
			for(int i = 0; i < 3;i++){
				GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701412,Attacker.NPCObjectView.gameObject,new Vector3(0f,0f,-0.6f),false);
				GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701412,Defender.NPCObjectView.gameObject,new Vector3(0f,0f,-0.6f),false);
				Script_Functions.objSetScale(Obj3,new Vector3(2f,2f,2f));
				Script_Functions.objSetScale(Obj4,new Vector3(2f,2f,2f));
				Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.back*5);
				Script_Functions.objTranslateTo(Obj4,Camera.mainCamera.gameObject,Vector3.back*5);
				  yield return new WaitForSeconds(0.3f);
			}
			// A zero direction with zero speed halts the drift before the fade-out begins, so the
			// two objects fade in place rather than while moving.
			Script_Functions.objSetMoveDir(Attacker,Defender,Obj1,new Vector3(0,0,0),0,true);	
			Script_Functions.objSetMoveDir(Attacker,Defender,Obj2,new Vector3(0,0,0),0,true);	
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,5,5);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,255,0,5,5);
			  // Only Obj1 carries the sound; Obj2 fades silently.
			  Script_Functions.objPlaySoundEffect(Obj1, "cg060", 1f, false);	
			yield return null;
		}



        /// <summary>
        /// Cast coroutines in this file do no work and finish after one yielded frame.
        /// </summary>
        protected IEnumerator SkillCast1612(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Dashes the attacker while leaving a trail: every 0.04 s of game time during auto-move it
		/// spawns a 700203 effect beside the attacker and a tinted, fading clone of the attacker,
		/// then restores the displays and idle.
		/// </summary>
		protected IEnumerator SkillMagic1612(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,300);
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);					
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float	angleEx = -1;
			if(Angle == 90){
				angleEx = angleEx*1;
			}
			else{
				angleEx = angleEx*-1;
			}			
			Script_Functions.objSetAnimation(Attacker,"w17at00008",WrapMode.PingPong);
	        Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht031", 1f, false);	
			//前摇动作，发出声音
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject,8,0);
			// One baseline serves both loops: the 0.16 s start timeout and the 0.04 s spawn
			// schedule.
			float time = GData.gameMainTotalTime;
		    // Waits at most 0.16 s for auto-move to begin; if it never does, the next loop is
		    // skipped and the method goes straight to the restore steps.
		    while(!Attacker.IsAutoMove() && GData.gameMainTotalTime <time + 0.16f)
					{
						yield return null;
					}
					// The trail stops as soon as auto-move ends or m_nAnim drops to 0, whichever
					// comes first.
					while(Attacker.IsAutoMove() && Attacker.m_nAnim != 0)
					{
						// Only this branch yields, so a long frame catches up in one go: with time
						// = t and the clock at t + 0.1, spawns happen at the checks for t and t +
						// 0.04, then t + 0.1 < t + 0.12 yields, giving two spawns in that frame.
						if(GData.gameMainTotalTime < time+0.04f)
						{
							yield return null;
						}
						else
						{
							// Stepping the baseline by a fixed amount, rather than resetting it to
							// the clock, keeps the trail spaced at 0.04 s of game time even when
							// frames vary.
							time+= 0.04f;
							
							Vector3 pos;
							{
								// A negative x scale puts the effect on the left: an attacker at
								// (3,0,0) with scale.x = -1 gives (2.4,0.4,0), and otherwise
								// (3.6,0.4,0).
								if(Attacker.NPCObjectView.gameObject.transform.localScale.x < 0f)
								{
									pos = Attacker.GetPosition()+ Vector3.up*0.4f + Vector3.left*0.6f; 
								}
								else
								{
									pos = Attacker.GetPosition() + Vector3.up*0.4f + Vector3.right*0.6f; 
								}
							}					
						    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700203,pos);			

							// The effect is mirrored in x to match the attacker's facing; at
							// exactly zero the position branch above picks the right side while
							// this branch picks the mirrored scale.
							if(Attacker.NPCObjectView.gameObject.transform.localScale.x > 0f){
								Script_Functions.objSetScale(Obj1,new Vector3(2f,2f,2f)); 	
							}
							else{
								Script_Functions.objSetScale(Obj1,new Vector3(-2f,2f,2f)); 	
							}
							Script_Functions.objSetAnimaSpeed(Obj1,30);	
							Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*15);	
							// The clone is switched to an alpha-blend shader at mixer level 128,
							// tinted with colour components above 1 (2,2,6), and faded from 128 to
							// 0.
							GameObject Obj2 = Script_Functions.CloneObject(objMehaviour.transform,Attacker);				
							Script_Functions.objSetShader(Obj2,"FY/DiffuseAlphaBlend");
							Script_Functions.objSetMixerLevel(Obj2,128f);
							Script_Functions.objSetColor(Obj2,new Color(2f,2f,6f));
							Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,128,0,20,15);
						}
					}
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject,0,8);
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
		}
		
		/// <summary>
		/// Spawns a 701806 effect at the defender's hurt tag at animation speed 20 and scale 2,
		/// flashes the defender white, plays two sounds on the effect and attaches it to the
		/// defender's view object.
		/// </summary>
		protected IEnumerator SkillHit1612(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			////2级命中动作，血溅效果穿过人物身体，受击人物闪烁3次，发出声音
			Vector3 Position = Vector3.zero;
			// AVATAR defenders are looked up with the PC tag index, every other type with the NPC
			// one; Position keeps Vector3.zero as its starting value.
			if(Defender.type == NPC_TYPE.AVATAR){
				Script_Functions.objGetTagPosition(ref Position, Defender,  MODELTAGINDEX_PC.TAGHURT);	
			}
			else{
				Script_Functions.objGetTagPosition(ref Position, Defender,  MODELTAGINDEX_NPC.TAGHURT);	
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,701806,Position);		
			Script_Functions.objSetAnimaSpeed(Obj1,20);
			Script_Functions.objSetScale(Obj1,new Vector3(2f,2f,2f));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3f,1,0.2f,0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit003",1,false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			// Attaching comes after the spawn position and camera offset are set, so the effect
			// starts at the hurt tag before it follows the defender.
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);	
			Script_Functions.objPlaySoundEffect(Obj1, "cg025", 1f, false);	
			yield return null;
		}
		
		///////////////1领技能////////////////
		protected IEnumerator SkillCast1801(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Holds a frozen pose for 0.5 s while a large fading 700401 effect and two 701812 effects
		/// fade in and out, then releases the pose, plays a second sound 0.1 s later and goes idle
		/// at 1.0 s.
		/// </summary>
		protected IEnumerator SkillMagic1801(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
				
			
			
			Script_Functions.objSetAnimation(Attacker,"w19at00004",WrapMode.PingPong,0.2f);
			// Speed 0 holds the pose of the animation just set until objResetAnimationSpeed runs
			// after the 0.5 s wait.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
				
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700401,Attacker.NPCObjectView.gameObject,new Vector3(0f,0f,0f),false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.forward*6);
			Script_Functions.objSetScale(Obj1,new Vector3(3f,3f,3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,20,30);
			  Script_Functions.objPlaySoundEffect(Obj1, "cg008", 1f, false);	
				// Two copies of the same effect differ in height (-1.9 vs -1.3), camera offset
				// (forward 3 vs back 5) and scale (2.5 vs 1.5); both get a fade-in to 255 and a
				// fade-out to 0.
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701812,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1.9f,0f),false);
				Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.forward*3f);
				Script_Functions.objSetScale(Obj2,new Vector3(2.5f,2.5f,2.5f));
				Script_Functions.objSetMixerFade(objMehaviour,Obj2,0,255,20,0);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,255,0,20,30);
			Script_Functions.objSetAnimaSpeed(Obj2,40);
				
				GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701812,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1.3f,0f),false);
				Script_Functions.objTranslateTo(Obj21,Camera.mainCamera.gameObject, Vector3.back*5);
				Script_Functions.objSetScale(Obj21,new Vector3(1.5f,1.5f,1.5f));
				Script_Functions.objSetMixerFade(objMehaviour,Obj21,0,255,20,0);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj21,255,0,20,30);
			Script_Functions.objSetAnimaSpeed(Obj21,40);
			// The timeline is 0.5 s frozen, 0.1 s to the cg009 sound, and 0.4 s more, so idle
			// starts 1.0 s after the attack animation.
			yield return new WaitForSeconds(0.5f);
						
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			yield return new WaitForSeconds(0.1f);
				
			  Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg009", 1f, false);	
				
			yield return new WaitForSeconds(0.4f);
							
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
			
		}
		
		/// <summary>
		/// Offsets the 701813 effect from the hurt tag by (-0.1,0.2,0): a tag at (1,2,0) gives
		/// (0.9,2.2,0). It is attached to the defender and the defender flashes white.
		/// </summary>
		protected IEnumerator SkillHit1801(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR){
				Script_Functions.objGetTagPosition(ref Position, Defender,  MODELTAGINDEX_PC.TAGHURT);	
			}
			else{
				Script_Functions.objGetTagPosition(ref Position, Defender,  MODELTAGINDEX_NPC.TAGHURT);	
			}
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform,701813,Position+new Vector3(-0.1f,0.2f,0f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.forward*5f);
			Script_Functions.objSetScale(Obj3,new Vector3(1.5f,1.5f,1.5f));
			Script_Functions.objAddChild(Obj3,Defender.NPCObjectView.gameObject,3);	
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3f,1,0.2f,0f);
			yield return null;
		}


        protected IEnumerator SkillCast1802(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Freezes the pose for 0.3 s with a sound at its midpoint, then releases it, spawns a
		/// 700103 effect 1 unit below the attacker and flashes the defender, going idle 0.5 s
		/// later, 0.8 s in all.
		/// </summary>
		protected IEnumerator SkillMagic1802(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			Script_Functions.objSetAnimation(Attacker,"w19at00006",WrapMode.PingPong,0.1f);
		
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
				
			yield return new WaitForSeconds(0.15f);
				
			  Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act000", 1f, false);	
				
			yield return new WaitForSeconds(0.15f);
							
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
				
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700103,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1f,0f),false);
				Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back*5f);
				Script_Functions.objSetScale(Obj1,new Vector3(2f,2f,2f));					
			
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2f,1,0.2f,0f);
	
			yield return new WaitForSeconds(0.5f);
							
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
			
		}
		
		/// <summary>
		/// The hit stages of 1802, 1803, 1804 and 1806 only yield one frame; those skills' defender
		/// flash, where one appears, is issued from the magic stage.
		/// </summary>
		protected IEnumerator SkillHit1802(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			yield return null;
		}
		
				
		protected IEnumerator SkillCast1803(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Holds the pose for 0.3 s, then releases it, plays two sounds together and flashes the
		/// defender, returning to idle after another 0.5 s.
		/// </summary>
		protected IEnumerator SkillMagic1803(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			Script_Functions.objSetAnimation(Attacker,"w19at00006",WrapMode.PingPong,0.1f);
		
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
				
			yield return new WaitForSeconds(0.3f);
				
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
				
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg057", 1f, false);	
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg012", 1f, false);	
			
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2f,1,0.2f,0f);
	
			yield return new WaitForSeconds(0.5f);
							
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
			
		}
		
		protected IEnumerator SkillHit1803(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			yield return null;
		}
		
		protected IEnumerator SkillCast1804(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Sets the animation with a 0.02 blend, holds it at speed 0, plays two sounds, flashes the
		/// attacker rather than the defender at 0.15 s, and switches to idle at 0.3 s with no
		/// objResetAnimationSpeed call in between.
		/// </summary>
		protected IEnumerator SkillMagic1804(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			
			Script_Functions.objSetAnimation(Attacker,"w19at00009",WrapMode.PingPong,0.02f);
		
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
				
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg013", 1f, false);	
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);	
				
			yield return new WaitForSeconds(0.15f);

				Script_Functions.objFlashCos(objMehaviour,Attacker,Color.white,3f,1,0.2f,0f);
				
			yield return new WaitForSeconds(0.15f);
							
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
			
			yield return null;
		}
		
		protected IEnumerator SkillHit1804(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			yield return null;
		}
		
		protected IEnumerator SkillCast1805(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Holds the pose for 0.3 s, releases it, spawns four effects on the attacker that grow by
		/// scale fades, and switches to idle 0.3 s later.
		/// </summary>
		protected IEnumerator SkillMagic1805(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
				
			
			Script_Functions.objSetAnimation(Attacker,"w19at00004",WrapMode.PingPong,0.2f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);

			yield return new WaitForSeconds(0.3f);
						
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
				
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701804,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1f,0f),false);
				Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.back*5);
				// Each effect grows from scale 1 to 5 with the fade arguments 20 and 0; Obj1
				// further below grows to 7 instead.
				Script_Functions.objSetScaleFade(objMehaviour,Obj2,new Vector3(1,1f,1f),new Vector3(5,5f,5f),20,0);
				 Script_Functions.objPlaySoundEffect(Obj2, "swd032", 1f, false);
				GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701804,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1f,0f),false);
				Script_Functions.objTranslateTo(Obj21,Camera.mainCamera.gameObject, Vector3.back*5f);
				Script_Functions.objSetScaleFade(objMehaviour,Obj21,new Vector3(1,1f,1f),new Vector3(5,5f,5f),20,0);
				Script_Functions.objSetShader(Obj21,"FY/Water");	
				// The _Scale property is written after objSetShader, so it targets the material as
				// it stands once the water shader has been applied.
				float _Scale = 0.001f;
            	Obj21.renderer.material.SetFloat("_Scale", _Scale);			
                Script_Functions.objSetAnimaSpeed(Obj2,10);
				Script_Functions.objPlaySoundEffect(Obj2, "swd032", 1f, false);	
				GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701805,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1f,0f),false);
				Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject, Vector3.back*5f);
				Script_Functions.objSetScaleFade(objMehaviour,Obj3,new Vector3(1,1f,1f),new Vector3(5,5f,5f),20,0);
				Script_Functions.objSetAnimaSpeed(Obj3,10);
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701803,Attacker.NPCObjectView.gameObject,new Vector3(0f,0f,0f),false);
				Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back*5f);
				Script_Functions.objSetScaleFade(objMehaviour,Obj1,new Vector3(1,1f,1f),new Vector3(7,7f,7f),20,0);
				Script_Functions.objSetAnimaSpeed(Obj1,15);
				
			yield return new WaitForSeconds(0.3f);
							
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
			
		}
		
		/// <summary>
		/// Jitters the 700503 effect around the hurt tag by a random x and y in [-0.3, 0.3]: draws
		/// of 0.12 and -0.25 put it at tag + (0.12,-0.25,0), so repeated hits land at varied spots.
		/// </summary>
		protected IEnumerator SkillHit1805(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			float ranfireX = UnityEngine.Random.Range(-0.3f,0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f,0.3f);
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR){
				Script_Functions.objGetTagPosition(ref Position, Defender,  MODELTAGINDEX_PC.TAGHURT);	
			}
			else{
				Script_Functions.objGetTagPosition(ref Position, Defender,  MODELTAGINDEX_NPC.TAGHURT);	
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position + new Vector3(ranfireX,ranfireY,0));
			  Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);	
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back*5f);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3f,1,0.2f,0f);
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);	
			yield return null;
		}
		
		protected IEnumerator SkillCast1806(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{
			yield return null;	
		}

		/// <summary>
		/// Plays the attack animation with a fading 701820 effect below the attacker, flashes the
		/// defender at 0.4 s and returns to idle at 0.8 s.
		/// </summary>
		protected IEnumerator SkillMagic1806(SkillShell objMehaviour,
			NPCCharacter Attacker,
		    NPCCharacter Defender,
		    Vector3 hitPosition,
		    float fAnimRate,
		    _MAGICDATA_ pMagicData)
		{			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			
			Script_Functions.objSetAnimation(Attacker,"w19at00007",WrapMode.PingPong,0.2f);
							
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701820,Attacker.NPCObjectView.gameObject,new Vector3(0f,-1.2f,0f),false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back*5f);
			Script_Functions.objSetScale(Obj1,new Vector3(2f,2f,2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,30,20);
			  Script_Functions.objPlaySoundEffect(Obj1, "cg011", 1f, false);	
			yield return new WaitForSeconds(0.4f);	
				
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3f,1,0.2f,0f);
	
			yield return new WaitForSeconds(0.4f);
							
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);	
			
		}
		
		protected IEnumerator SkillHit1806(SkillShell objMehaviour,
		    NPCCharacter Attacker,
		    NPCCharacter Defender,
		    _MAGICDATA_ pMagicData,
		    int hitIndex)
		{			
			yield return null;
		}

		
		
    }
	
}
