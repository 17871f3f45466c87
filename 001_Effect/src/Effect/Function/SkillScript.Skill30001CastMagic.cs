/*
 * Defines skill 30001 as three coroutines on the SkillShell. SkillCast30001 does nothing visible
 * and finishes after one frame. SkillMagic30001 plays the same attack timeline as SkillMagic30000
 * step for step; the only difference is that for GData.Self it starts Cutin30001 in parallel
 * instead of Cutin30000. Cutin30001 shows a 1.7 s overlay: two bars slide in from the top and
 * bottom edges, and a main image and four tinted copies sweep in from a lower corner along the
 * same path, staggered in time. The copies then leave together in the same order before the bars
 * and the main image fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.GameData;

namespace Effect.Function
{   
	public partial class SkillScript 
	{
		/// <summary>
		/// Yields once and ends; no objects are created in the cast phase.
		/// </summary>
		protected IEnumerator SkillCast30001( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{		
			yield return null;
		}
		
        /// <summary>
        /// angle is the mirror sign passed in by SkillMagic30001, either 1 or -1, and it decides
        /// which corner the images enter from and which side they exit to. Total run time is 1.7 s
        /// (0.35 s of entry waits, 0.15 s of copy staggering, a 0.6 s hold, 0.2 s of exit
        /// staggering and 0.4 s before fading).
        /// </summary>
        protected IEnumerator Cutin30001( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, float angle )
		{
			// Both bars start 260 beyond half the screen height. On a 720-high screen that is y =
			// 620 and y = -620, and they then move to y = 400 and y = -400.
			GameObject Obj0 = Script_Functions.objCreateObject( objMehaviour.transform, 707104, new Vector3( 0.0f, (Camera.mainCamera.GetScreenHeight() /2) + 260.0f, 1.0f ) );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj0, new Vector3( 0.0f, 400.0f, 1.0f ), 300, 0.1f, false );
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 707104, new Vector3( 0.0f, -(Camera.mainCamera.GetScreenHeight() /2) - 260.0f, 1.0f ) );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj1, new Vector3( 0.0f, -400.0f, 1.0f ), 300, 0.1f, false );

			yield return new WaitForSeconds( 0.1f );
			
		    // Main image starts at (angle * 700, -700) and is mirrored on X with -angle. For angle
		    // = -1 it starts at (-700, -700) with an X scale of 0.9; for angle = 1 it starts at
		    // (700, -700) with -0.9.
		    GameObject Obj2 = Script_Functions.objCreateObject( objMehaviour.transform, 707101, new Vector3( angle * 700.0f, -700, 3.0f ) );
			Script_Functions.objSetScale( Obj2, new Vector3( - angle * 0.9f, 0.9f, 0.9f ) );
			// Every image in the entry sweep uses the same target and speed, so the later copies
			// follow exactly the path Obj2 takes.
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj2, new Vector3( 0.0f, 0.0f, 2.0f ), 1696.8f, 0.1f, false );
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 50.0f );

			yield return new WaitForSeconds( 0.15f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg060", 1.0f, false );
			yield return new WaitForSeconds( 0.1f );

			// Four copies of Obj2's image are launched 0.05 s apart from the same start. They sit
			// at z = 2 while Obj2 uses z = 3, so their depth differs from Obj2.
			GameObject Obj3 = Script_Functions.objCreateObject( objMehaviour.transform, 707101, new Vector3( angle * 700.0f, -700, 2.0f ) );
			Script_Functions.objSetScale( Obj3, new Vector3( - angle * 0.9f, 0.9f, 0.9f ) );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj3, new Vector3( 0.0f, 0.0f, 2.0f ), 1696.8f, 0.1f, false );
			// Each copy is tinted and has its own fade started right after launch. These are the
			// only fades the copies receive, since the closing fades cover only Obj0, Obj1 and
			// Obj2.
			Script_Functions.objSetColor( Obj3, 0x80FF8080 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj3, 128, 0, 50, 30 );
			yield return new WaitForSeconds( 0.05f );
			
			GameObject Obj4 = Script_Functions.objCreateObject( objMehaviour.transform, 707101, new Vector3( angle * 700.0f, -700, 2.0f ) );
			Script_Functions.objSetScale( Obj4, new Vector3( - angle * 0.9f, 0.9f, 0.9f ) );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj4, new Vector3( 0.0f, 0.0f, 2.0f ), 1696.8f, 0.1f, false );
			Script_Functions.objSetColor( Obj4, 0x80FF8080 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj4, 128, 0, 50, 30 );
			yield return new WaitForSeconds( 0.05f );
			GameObject Obj5 = Script_Functions.objCreateObject( objMehaviour.transform, 707101, new Vector3( angle * 700.0f, -700, 2.0f ) );
			Script_Functions.objSetScale( Obj5, new Vector3( - angle * 0.9f, 0.9f, 0.9f ) );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj5, new Vector3( 0.0f, 0.0f, 2.0f ), 1696.8f, 0.1f, false );
			Script_Functions.objSetColor( Obj5, 0x80FF8080 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj5, 128, 0, 50, 30 );
			yield return new WaitForSeconds( 0.05f );

			GameObject Obj6 = Script_Functions.objCreateObject( objMehaviour.transform, 707101, new Vector3( angle * 700.0f, -700, 2.0f ) );
			Script_Functions.objSetScale( Obj6, new Vector3( - angle * 0.9f, 0.9f, 0.9f ) );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj6, new Vector3( 0.0f, 0.0f, 2.0f ), 1696.8f, 0.1f, false );
			Script_Functions.objSetColor( Obj6, 0x80FF8080 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj6, 128, 0, 50, 30 );
			
			// The two waits hold all images at the centre for a combined 0.6 s before the exit
			// sweep.
			yield return new WaitForSeconds( 0.2f );  
			
			yield return new WaitForSeconds( 0.4f );
			// Exit target is on the opposite side from the entry. For angle = -1 the entry starts
			// at x = -700 and the exit goes to x = 700. The exits are staggered 0.05 s apart in
			// the same order as the entries, so the spacing between images is kept.
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj2, new Vector3( -angle * 700.0f, 0.0f, 2.0f ), 1400.0f, 0.1f, false );
			
			yield return new WaitForSeconds( 0.05f );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj3, new Vector3( -angle * 700.0f, 0.0f, 2.0f ), 1400.0f, 0.1f, false );
			yield return new WaitForSeconds( 0.05f );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj4, new Vector3( -angle * 700.0f, 0.0f, 2.0f ), 1400.0f, 0.1f, false );
			yield return new WaitForSeconds( 0.05f );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj5, new Vector3( -angle * 700.0f, 0.0f, 2.0f ), 1400.0f, 0.1f, false );
			yield return new WaitForSeconds( 0.05f );
			Script_Functions.objSetMoveTo( Attacker, Defender, Obj6, new Vector3( -angle * 700.0f, 0.0f, 2.0f ), 1400.0f, 0.1f, false );
			
			yield return new WaitForSeconds( 0.4f );
			// The closing fades start 0.4 s after the last exit move, and the coroutine ends right
			// after starting them.
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj0, 255, 0, 30, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 30, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 50, 0 );
		}
		
        /// <summary>
        /// Runs the same 4.9 s timeline of waits, spawns, fades and restores as SkillMagic30000.
        /// Any change to timing or layers has to be made in both methods if the two skills are to
        /// stay alike.
        /// </summary>
        protected IEnumerator SkillMagic30001( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			// Same mirror rule: only an angle of exactly 90 flips the sign to -1.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject ); // 90是右面方向出拳，-90是左面方向出拳
			float angleEx = 1.0f;
			if( Angle == 90 )
				angleEx *= -1.0f;
			else
				angleEx *= 1.0f;
				
			Script_Functions.objSetWeaponDisplay( Attacker, false );
			Script_Functions.objSetConstDisplay( Attacker, true );
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
            Script_Functions.objSetAnimation(Attacker, "W02at00008", WrapMode.Loop, 0.2f);

			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700510, Attacker.NPCObjectView.gameObject, new Vector3( 0.0f, 0.0f, 0.0f ), false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			Script_Functions.objSetScale( Obj1, new Vector3( 1.0f, 1.0f, 1.0f ) );
			Script_Functions.objSetAnimaSpeed( Obj1, 20 );
			
			// The only step that differs from SkillMagic30000: Cutin30001 receives angleEx and is
			// not waited on. Its 1.7 s run overlaps the opening 1.2 s wait and the start of the
			// effect spawns.
			if( Attacker == GData.Self )
				objMehaviour.StartCoroutine( Cutin30001( objMehaviour, Attacker, Defender, angleEx ) );
			
			yield return new WaitForSeconds( 1.2f );  
			Script_Functions.objSetAnimation(Attacker, "W02at00006", WrapMode.Loop, 0.2f);
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg010", 1.0f, false );
			yield return new WaitForSeconds( 0.2f );		
			
			// This object is created relative to the attacker at zero offset, oscillated 0.3
			// against the mirror sign, and given the attacker's rotation. Near the end it gets a
			// new shader before it fades.
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 50070, Attacker.NPCObjectView.gameObject, Vector3.zero, false );
			Script_Functions.objSetAnimaSpeed( ObjAttachTo, 20 ); // SHM
			Script_Functions.objSetMoveToSHM( Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + Vector3.left * angleEx * 0.3f, 1.2f, 1.0f, 0.3f );
			ObjAttachTo.transform.rotation = Attacker.NPCObjectView.gameObject.transform.rotation;
	
			yield return new WaitForSeconds( 0.15f );  
			yield return new WaitForSeconds( 0.15f );  
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707000, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj2, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );      
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 3.0f );
			
			yield return new WaitForSeconds( 0.3f );  
			Script_Functions.objPlaySoundEffect( Obj2, "cg044", 1.0f, false );
			GameObject Obj3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707002, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj3, new Vector3( angleEx * 3.0f, 3.0f, 3.0f ) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back * 4.0f );
			Script_Functions.objSetAnimaSpeed( Obj3, 10 );
			
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 707008, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1.0f, -0.8f, 0.0f), false);
			Script_Functions.objSetScaleFade( objMehaviour, Obj11, new Vector3( angleEx * 3.75f, 6.0f, 6.0f), new Vector3( angleEx * 6.0f, 9.75f, 9.75f), 40, 0 ); 						
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
			Script_Functions.objSetAnimaSpeed( Obj11, 20 );
			
			yield return new WaitForSeconds( 0.3f );  
			
			GameObject Obj12 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707001, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj12, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
			Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back * 3.0f );
			
			yield return new WaitForSeconds( 0.2f );  
			
			GameObject Obj13 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707003, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj13, new Vector3( angleEx * 3.0f, 3.0f, 3.0f ) );
			Script_Functions.objTranslateTo( Obj13, Camera.mainCamera.gameObject, Vector3.back * 4.0f );
			
			GameObject Obj4 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707004, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj4, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
			Script_Functions.objTranslateTo( Obj4, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			// The 1.0 s wait separates the first group of layers from the three sounds and the
			// larger layers spawned next.
			yield return new WaitForSeconds( 1.0f );  
			Script_Functions.objPlaySoundEffect( Obj4, "cg004", 1.0f, false );
			Script_Functions.objPlaySoundEffect( Obj4, "cg053", 1.0f, false );
			Script_Functions.objPlaySoundEffect( Obj4, "sht024", 1.0f, false );
			
			GameObject Obj5 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.5f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj5, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
			Script_Functions.objTranslateTo( Obj5, Camera.mainCamera.gameObject, Vector3.back * 6.0f );

			// Second instance of Obj5's effect ID, taller on Y and Z and drawn with the subtract
			// shader.
			GameObject Obj15 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.5f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj15, new Vector3( angleEx * 4.5f, 5.25f, 5.25f ) );
			Script_Functions.objTranslateTo( Obj15, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			Script_Functions.objSetShader( Obj15, "FY/Substract" );
			
			GameObject Obj6 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707006, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 4.1f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj6, new Vector3( angleEx * 9.0f, 9.0f, 9.0f ) );
			Script_Functions.objTranslateTo( Obj6, Camera.mainCamera.gameObject, Vector3.back * 7.0f );
			
			yield return new WaitForSeconds( 0.1f );  
			
			GameObject Obj7 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707007, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 4.0f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj7, new Vector3( angleEx * 9.0f, 9.0f, 9.0f ) );
			Script_Functions.objTranslateTo( Obj7, Camera.mainCamera.gameObject, Vector3.back * 7.0f );

			// After this last 1.3 s wait, the fades, shader change and attacker restore all run in
			// the same frame.
			yield return new WaitForSeconds( 1.3f );

			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj11, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj5, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj7, 255, 0, 10, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj12, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj13, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj15, 255, 0, 20, 0 );
			
			Script_Functions.objSetShader( ObjAttachTo, "FY/DiffuseAlphaBlend" );
			Script_Functions.objSetMixerFadeOut( objMehaviour, ObjAttachTo, 255, 0, 30, 0 );
			
			// The attacker is returned to idle only after its displays are swapped back, and Obj's
			// life is set to 0 last.
			Script_Functions.objSetConstDisplay( Attacker, false );
			Script_Functions.objSetWeaponDisplay( Attacker, true );
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetLife( Obj, 0);			
		}
	}
}
