/*
 * Plays the attacker animations, visual effects and sounds for skill ids 49949 to 49953 as paired
 * coroutines on the partial SkillScript class. Each SkillMagic method drives the cast on the
 * attacker over timed WaitForSeconds steps, and the matching SkillHit method spawns the impact at
 * the defender. All effects are created under objMehaviour's transform and then placed, scaled,
 * faded and timed through Script_Functions helpers. The cast coroutines call Attacker.IsDead() at
 * set points and stop early when it is true. No state is shared between the methods; each keeps
 * its objects in locals.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;

using Solleren.Characters;

namespace Effect.Function
{
	public partial class SkillScript
	{
	    /// <summary>
	    /// The swing has two stages: the first sub-clip plays for 0.2 seconds, then the second
	    /// plays with a slash trail for 0.4 seconds before the idle request, 0.6 seconds of waiting
	    /// in all.
	    /// </summary>
	    protected IEnumerator SkillMagic49949(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	    {            
			// angleEx becomes +1 only when the angle helper returns exactly 90.0f, because the
			// test is exact float equality; any other value, even 89.999f, gives -1.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			
			if (Angle == 90.0f)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
				// The helper object is created before the death check, so it is made and given a
				// life of 180 even when the coroutine stops at the next line.
				GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
				Script_Functions.objSetLife(Obj0, 180);
				
				if(Attacker.IsDead())
				{
					yield break;
				}			
				
				// at001 is set before sub-clips are cut from it; frames 0–5 here and 6–14 below
				// split it into two back-to-back ranges with no gap or overlap.
				Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
				Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
				Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever);
				
				// No death check runs after this pause, so the second stage is requested even if
				// the attacker died during the wait.
				yield return new WaitForSeconds(0.2f);
				
				Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			    Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 14, false);
				Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever);
				// The speed value is set after at001_2 is started, so it comes into force with the
				// second stage rather than the first.
				Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 13);				

				
				// The slash material comes from the pair 790030 and "790035"; SkillMagic49950
				// passes "790034" instead, so the two trails differ only in this argument.
				Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790035");
				GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 3.3f, 0.0f, 1.5f, true, 0, useMaterial, Vector3.forward);
				Script_Functions.objPlaySoundEffect(TempObj01, "swd001", 1.0f, false);

				yield return new WaitForSeconds(0.4f);
	
				// The trail's life is set to 4 only after the 0.4 second wait, once the second
				// stage has played.
				Script_Functions.objSetLife(TempObj01, 4);
				
				// Second death check, 0.6 seconds after the start; when the attacker is dead, the
				// idle animation is never requested.
				if(Attacker.IsDead())
				{
					yield break;
				}	
				
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
      
		    yield break;  	
	    }
		
		/// <summary>
		/// The impact places effect 700310 at the defender's hurt tag, jittered on X and Y, with a
		/// white flash and the hit000 sound. It has no waits, so it completes on its first step.
		/// </summary>
		protected IEnumerator SkillHit49949(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	    {           
				// Float Random.Range includes both bounds, so each offset lies in [-0.3, 0.3]; for
				// example 0.1 and -0.2 put the effect +0.1 on X and -0.2 on Y from the tag, with Z
				// unchanged.
				float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
				float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);	
				
				// Position is assigned first because C# requires a variable to be definitely
				// assigned before it is passed by ref.
				Vector3 Position = Vector3.zero;
				
				// Avatars take the hurt tag index from MODELTAGINDEX_PC, and every other NPC_TYPE
				// takes it from MODELTAGINDEX_NPC.
				if (Defender.type == NPC_TYPE.AVATAR)
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
				}
				else
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				}	
					
				GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);	
				Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
				
		    yield break;  	
	    }		

	    /// <summary>
	    /// This cast has the same two-stage shape as SkillMagic49949, with at002 split at frames
	    /// 0–6 and 7–15. Its waits are 0.2 and 0.3 seconds, 0.5 in all, and it sets no speed; the
	    /// second sub-clip and the idle pass the extra values 0.1 and 0.3 to objSetAnimation.
	    /// </summary>
	    protected IEnumerator SkillMagic49950(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	    {            
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			
			if (Angle == 90.0f)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}			
			
				GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
				Script_Functions.objSetLife(Obj0, 180);
				
				if(Attacker.IsDead())
				{
					yield break;
				}			
				
				Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
				Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
				Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever);
				
				yield return new WaitForSeconds(0.2f);
				
				Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			    Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 15, false);
				Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
				
				Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790034");
				GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 3.3f, 0.0f, 1.5f, true, 0, useMaterial, Vector3.forward);			
				Script_Functions.objPlaySoundEffect(TempObj01, "swd014", 1.0f, false);

				yield return new WaitForSeconds(0.3f);
	
				Script_Functions.objSetLife(TempObj01, 4);
				
				if(Attacker.IsDead())
				{
					yield break;
				}	
				
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.3f);

      
		    yield break;  	
	    }
		
		/// <summary>
		/// Same as SkillHit49949: effect 700310, the same flash values and the hit000 sound.
		/// </summary>
		protected IEnumerator SkillHit49950(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	    {           
				float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
				float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);	
				
				Vector3 Position = Vector3.zero;
				
				if (Defender.type == NPC_TYPE.AVATAR)
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
				}
				else
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				}	
					
				GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);	
				Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
				
		    yield break;  	
	    }			

	    /// <summary>
	    /// This is the longest cast here: waits of 0.15, 0.40, 0.05, 0.20 and 0.8 seconds put the
	    /// idle request 1.6 seconds after the start. Two 705061 effects appear on the attacker 0.15
	    /// seconds apart. From 0.55 seconds, three 705062 effects build up at the defender, then
	    /// shrink and fade at the end.
	    /// </summary>
	    protected IEnumerator SkillMagic49951(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	    {            
			// Obj is set to life 0 only on the path that reaches the end with the attacker alive;
			// any early yield break skips that call.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			// Here angleEx sets the sign of the X scale and the spin axis. At exactly 90 degrees
			// angleEx is +1, so Obj14 gets X scale -1.25 and axis +Y; at any other angle it gets
			// +1.25 and axis -Y.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			
			if (Angle == 90.0f)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
				if(Attacker.IsDead())
				{
					yield break;
				}			
				
				Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);

				// Both 705061 effects use the attacker as anchor with scale 3; only the third
				// numeric argument of objSetMixerFade differs, 33 here and 24 for Obj22.
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705061, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
				Script_Functions.objSetScale(Obj2, new Vector3(3, 3, 3));
				Script_Functions.objSetMixerFade(objMehaviour, Obj2, 8, 192, 33, 0);
				
				Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 14, false);
				Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 1.5f);

				yield return new WaitForSeconds(0.15f);
				
				GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705061, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
				Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.forward * 5);
				Script_Functions.objSetScale(Obj22, new Vector3(3, 3, 3));
				Script_Functions.objSetMixerFade(objMehaviour, Obj22, 8, 192, 24, 0);				

				yield return new WaitForSeconds(0.40f);

			    // At 0.55 seconds the closing frames 15–18 start, and both attacker effects get
			    // identical fade-out values before the defender effect is spawned.
			    Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 15, 18, false);
				Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 192, 0, 18, 0);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj22, 192, 0, 18, 0);
				GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705062, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.5f), false);
				Script_Functions.objSetScale(Obj14, new Vector3(-angleEx*1.25f, 1.25f, 1.25f));
				// The shader is swapped to FY/Water before _Scale is set, so the float is written
				// to the material that now uses that shader.
				Script_Functions.objSetShader(Obj14, "FY/Water");
				float _Scale = 0.005f;
				Obj14.renderer.material.SetFloat("_Scale", _Scale);
				// The scale fades from 1.25 to 2.5 and keeps the -angleEx sign on X; for example
				// it goes from -1.25 to -2.5 at exactly 90 degrees.
				Script_Functions.objSetScaleFade(objMehaviour, Obj14, new Vector3(-angleEx*1.25f, 1.25f, 1.25f), new Vector3(-angleEx*2.5f, 2.5f, 2.5f), 18, 18);
				Script_Functions.objTranslateTo(Obj14, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
				// -(angleEx * -1.0f) equals angleEx, so the axis is (0, angleEx, 0). The three
				// defender effects pass 0.025, 0.020 and 0.030 as the fifth argument.
				Script_Functions.objRotationWith(Attacker, Defender, Obj14, new Vector3(0.0f, -(angleEx * -1.0f), 0.0f), 0.025f, 360.0f, false);
				
				yield return new WaitForSeconds(0.05f);
	
				Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act000", 1.0f, false);
				// Obj12 and Obj13 take Obj14, not the defender, as their reference object, with
				// zero offset.
				GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705062, Obj14, new Vector3(0, 0, 0), false);
				Script_Functions.objSetScale(Obj12, new Vector3(-angleEx*1.5f, 1.5f, 1.5f));
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*1.5f, 1.5f, 1.5f), new Vector3(-angleEx*4, 4, 4), 18, 18);
				Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.forward * 9.0f);
				Script_Functions.objSetMixerFade(objMehaviour, Obj12, 8, 255, 60, 0);

				Script_Functions.objRotationWith(Attacker, Defender, Obj12, new Vector3(0.0f, -(angleEx * -1.0f), 0.0f), 0.020f, 360.0f, false);
				
				yield return new WaitForSeconds(0.20f);
				
				GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705062, Obj14, new Vector3(0, 0, 0), false);
				Script_Functions.objSetScale(Obj13, new Vector3(-angleEx*1f, 1f, 1f));
				Script_Functions.objSetScaleFade(objMehaviour, Obj13, new Vector3(-angleEx*1f, 1f, 1f), new Vector3(-angleEx*2.5f, 2.5f, 2.5f), 30, 18);
				Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.forward * 3.0f);
				Script_Functions.objSetMixerFade(objMehaviour, Obj13, 8, 255, 72, 0);

				Script_Functions.objRotationWith(Attacker, Defender, Obj13, new Vector3(0.0f, -(angleEx * -1.0f), 0.0f), 0.030f, 360.0f, false);

				yield return new WaitForSeconds(0.8f);
				
				// This check comes 1.6 seconds in. When the attacker is dead, the idle request and
				// the closing fades below are skipped, so Obj12, Obj13 and Obj14 keep the settings
				// given above.
				if(Attacker.IsDead())
				{
					yield break;
				}
				
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

				Script_Functions.objSetLife(Obj, 0);
				// The closing fades use staggered last arguments of 60, 90 and 120 for Obj12,
				// Obj13 and Obj14 in that order.
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 60, 60);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(4, 4, 4), new Vector3(0.5f, 0.5f, 0.5f), 60, 60);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj13, 255, 0, 30, 90);
				Script_Functions.objSetScaleFade(objMehaviour, Obj13, new Vector3(3.5f, 3.5f, 3.5f), new Vector3(0.5f, 0.5f, 0.5f), 30, 90);
				Script_Functions.objSetScaleFadeOut(objMehaviour, Obj14, new Vector3(2.5f, 2.5f, 2.5f), new Vector3(0.5f, 0.5f, 0.5f), 30, 120); 					              
      
		    yield break;  	
	    }
		
		/// <summary>
		/// Same shape as SkillHit49949, but with effect 700017, the hit002 sound and a flash
		/// strength of 3.0 instead of 2.0.
		/// </summary>
		protected IEnumerator SkillHit49951(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	    {           
				float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
				float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);	
				
				Vector3 Position = Vector3.zero;
				
				if (Defender.type == NPC_TYPE.AVATAR)
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
				}
				else
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				}	
					
				GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position + new Vector3(ranfireX, ranfireY, 0));
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0);	
				Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1.0f, false);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
				
		    yield break;  	
	    }		

	    /// <summary>
	    /// The cast charges for 1.0 second with a spinning 705024 marker at the defender. At 1.0
	    /// second it stacks three pieces under that marker, and at 1.8 seconds it requests idle.
	    /// The death check comes before the angle is read, so a dead attacker gets only Obj
	    /// created.
	    /// </summary>
	    protected IEnumerator SkillMagic49952(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	    {            
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
				
				if(Attacker.IsDead())
				{
					yield break;
				}
			
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			
			if (Angle == 90.0f)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}				
				
				Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
			    Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 4, false);
				Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.2f);
				
				GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700401, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
				Script_Functions.objSetScale(Obj5, new Vector3(2, 2, 2));
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 20, 40);
				
				// The X offset 0 * angleEx is always 0. Obj4 is tilted 60 about Vector3.right and
				// given a life of 120. objRotationWith gets Attacker for both characters and a
				// fixed +Y axis, so its spin does not depend on the angle.
				GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705024, Defender.NPCObjectView.gameObject, new Vector3(0 * angleEx, 0, 0), false);
				Script_Functions.objSetRotation(Obj4, Vector3.right, 60, true);
				Script_Functions.objSetScale(Obj4, new Vector3(2, 2, 2));
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 80);
				Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 5);
				Script_Functions.objSetLife(Obj4, 120);
				Script_Functions.objRotationWith(Attacker, Attacker, Obj4, new Vector3(0.0f, 1.0f, 0.0f), 0.05f, 360.0f, false);

				yield return new WaitForSeconds(1.0f);
				
				Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 5, 7, false);
				Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
				Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
				
				// (int)angleEx * 0 is 0 for both angleEx values, so all three pieces sit at X 0
				// relative to Obj4. They differ in Y offset (0, -2.4 and -8) and in scale. Only
				// the sign of their X scale follows angleEx; for example Obj1 gets -3 at exactly
				// 90 degrees and +3 otherwise.
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705055, Obj4, new Vector3(((int)angleEx * 0), 0, 0), false);
				Script_Functions.objSetScale(Obj1, new Vector3(-angleEx*3, 3, 3));
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 40);
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705056, Obj4, new Vector3(((int)angleEx * 0), -2.4f, 0), false);		
				Script_Functions.objSetScale(Obj2, new Vector3(-angleEx*4.5f, 4.5f, 4.5f));
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 30);				
				GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705057, Obj4, new Vector3(((int)angleEx * 0), -8, 0), false);
				// Obj3 is scaled unevenly: 3 on X against 11 on Y and Z.
				Script_Functions.objSetScale(Obj3, new Vector3(-angleEx*3, 11, 11));	
				Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 15);
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 20);		

				// A death during the 0.8 second wait below still reaches the idle call, which
				// objSetAnimation refuses for a dead attacker.
				if(Attacker.IsDead())
				{
					yield break;
				}
				
				yield return new WaitForSeconds(0.8f);

				// Reached 1.8 seconds after the start. Obj is released here, after the idle
				// request.
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
				Script_Functions.objSetLife(Obj, 0);
      
		    yield break;  	
	    }
		
		/// <summary>
		/// The impact places effect 700503 at the jittered hurt tag with the hit003 sound and a
		/// flash. After that it passes the defender's view object and 3 to objAddChild, which no
		/// other hit coroutine here does.
		/// </summary>
		protected IEnumerator SkillHit49952(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	    {           
				float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
				float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);	
				
				Vector3 Position = Vector3.zero;
				
				if (Defender.type == NPC_TYPE.AVATAR)
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
				}
				else
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				}	
					
				GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0));
				Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0f);		
				Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
				
		    yield break;  	
	    }			

	    /// <summary>
	    /// The cast for 49953 does nothing and ends on its first step; all visuals for this skill
	    /// come from SkillHit49953.
	    /// </summary>
	    protected IEnumerator SkillMagic49953(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	    {            
	    yield break;  	
	    }
		
		/// <summary>
		/// This is the only hit coroutine here with waits. It raises effect 700425 at the defender,
		/// offset -1.7 on Z and scaled 6.5, 30, 6.5, then places effect 700431 at the hurt tag with
		/// no jitter. It then issues six flashes 0.1 seconds apart, the last one 0.5 seconds after
		/// the start.
		/// </summary>
		protected IEnumerator SkillHit49953(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	    {           
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
				Script_Functions.objSetLife(Obj, 180);
				
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700425, Defender.NPCObjectView.gameObject, new Vector3(0 , 0, -1.7f), false);					      				                                                                                                       
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetScale(Obj2, new Vector3(6.5f, 30, 6.5f));				
				
                                
				Vector3 Position = Vector3.zero;
				
				if (Defender.type == NPC_TYPE.AVATAR)
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
				}
				else
				{					
					Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				}					

				// Unlike the other hits, Position is used without a random offset, and the
				// effect's life is set to 50.
				GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position);
				Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
				Script_Functions.objSetLife(Obj1, 50);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4);
				
				// The flashes run white with -0.5, white with 3.0, cyan with 3.0, and then repeat
				// once; the defender's state is not checked between them.
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);
				yield return new WaitForSeconds(0.1f);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f, 0);
				yield return new WaitForSeconds(0.1f);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f, 0);
				yield return new WaitForSeconds(0.1f);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);
				yield return new WaitForSeconds(0.1f);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f, 0);
				yield return new WaitForSeconds(0.1f);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f, 0);			
				
		    yield break;  	
	    }			
	}
}
