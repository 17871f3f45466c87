/*
 * Plays a timed magic attack and its per-hit impact effect as Unity coroutines driven by the
 * SkillShell passed in. SkillMagic30000 hides the attacker's weapon, runs its attack animations,
 * spawns a series of effect objects placed relative to the attacker and mirrored by a left/right
 * sign, then fades them and restores the attacker's normal look. When the attacker is GData.Self
 * it also starts Cutin30000 on the same shell; that coroutine runs alongside and is not waited on.
 * SkillHit30000 is independent of the attack sequence: it spawns one jittered impact effect at the
 * defender's hurt tag, flashes the defender and parents the effect to them.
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
        /// Drives the whole attack on a fixed timeline of waits totalling 4.9 s (1.2 + 0.2 + 0.3 +
        /// 0.3 + 0.3 + 0.2 + 1.0 + 0.1 + 1.3). hitPosition, fAnimRate and pMagicData are accepted
        /// but not read, so positions come only from the attacker's object and angleEx.
        /// </summary>
        protected IEnumerator SkillMagic30000( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject ); // 90是右面方向出拳，-90是左面方向出拳
			// angleEx is the mirror sign used in every X offset and X scale below: an angle of
			// exactly 90 gives -1, and any other value gives +1. For example, with angleEx = -1
			// the offset (angleEx * 1.0, -1, 0) becomes (-1, -1, 0) and an X scale of angleEx *
			// 4.5 becomes -4.5, flipping the effect.
			float angleEx = 1.0f;
			if( Angle == 90 )
				angleEx *= -1.0f;
			else
				angleEx *= 1.0f;
				
			// The weapon is hidden and the other display switched on for the length of the
			// sequence; both are reversed only in the final steps, after the last wait.
			Script_Functions.objSetWeaponDisplay( Attacker, false );
			Script_Functions.objSetConstDisplay( Attacker, true );
			
			// Empty object whose life is set to 0 at the very end of the sequence.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
            Script_Functions.objSetAnimation(Attacker, "W02at00008", WrapMode.Loop, 0.2f);

			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700510, Attacker.NPCObjectView.gameObject, new Vector3( 0.0f, 0.0f, 0.0f ), false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			Script_Functions.objSetScale( Obj1, new Vector3( 1.0f, 1.0f, 1.0f ) );
			Script_Functions.objSetAnimaSpeed( Obj1, 20 );
			
			// The cut-in is started only for the local player's own attacker. It runs as a
			// separate coroutine on objMehaviour, so this method carries on at once without
			// waiting for it.
			if( Attacker == GData.Self )
				objMehaviour.StartCoroutine( Cutin30000( objMehaviour, Attacker, Defender, angleEx ) );
			
			// The 1.2 s wait overlaps the cut-in; the animation then switches to the second clip
			// and the sound plays.
			yield return new WaitForSeconds( 1.2f );  
			Script_Functions.objSetAnimation(Attacker, "W02at00006", WrapMode.Loop, 0.2f);
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg010", 1.0f, false );
			yield return new WaitForSeconds( 0.2f );		
			
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 50070, Attacker.NPCObjectView.gameObject, Vector3.zero, false );
			Script_Functions.objSetAnimaSpeed( ObjAttachTo, 20 ); // SHM
			// Target is the object's own position shifted 0.3 along X against the mirror sign.
			// With angleEx = 1 it moves 0.3 left; with angleEx = -1, Vector3.left * -0.3 moves it
			// 0.3 right.
			Script_Functions.objSetMoveToSHM( Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + Vector3.left * angleEx * 0.3f, 1.2f, 1.0f, 0.3f );
			ObjAttachTo.transform.rotation = Attacker.NPCObjectView.gameObject.transform.rotation;
	
			yield return new WaitForSeconds( 0.15f );  
			yield return new WaitForSeconds( 0.15f );  
			
			// From here on each layer is spawned at an offset mirrored by angleEx and gets its own
			// camera-relative offset, ranging from 3 to 7 along Vector3.back.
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
			// Both the start and end scale carry angleEx on X only, so the mirrored layer keeps
			// its flip for the whole scale change.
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
			
			yield return new WaitForSeconds( 1.0f );  
			Script_Functions.objPlaySoundEffect( Obj4, "cg004", 1.0f, false );
			Script_Functions.objPlaySoundEffect( Obj4, "cg053", 1.0f, false );
			Script_Functions.objPlaySoundEffect( Obj4, "sht024", 1.0f, false );
			
			GameObject Obj5 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.5f, -1.0f, 0.0f ), false ); 															
			Script_Functions.objSetScale( Obj5, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
			Script_Functions.objTranslateTo( Obj5, Camera.mainCamera.gameObject, Vector3.back * 6.0f );

			// Second instance of the same effect ID as Obj5, stretched taller on Y and Z (5.25
			// instead of 4.5) and given the subtract shader, so it renders differently from Obj5
			// at the same spot.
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

			// Final hold before the fade-out calls; Obj7 gets a different third fade argument (10)
			// from the other layers (20).
			yield return new WaitForSeconds( 1.3f );

			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj11, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj5, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj7, 255, 0, 10, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj12, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj13, 255, 0, 20, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj15, 255, 0, 20, 0 );
			
			// The shader is switched before the fade is started on this object.
			Script_Functions.objSetShader( ObjAttachTo, "FY/DiffuseAlphaBlend" );
			Script_Functions.objSetMixerFadeOut( objMehaviour, ObjAttachTo, 255, 0, 30, 0 );
			
			// Restore steps mirror the setup at the start; because they follow the last wait, they
			// run only if the coroutine reaches its end.
			Script_Functions.objSetConstDisplay( Attacker, false );
			Script_Functions.objSetWeaponDisplay( Attacker, true );
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetLife( Obj, 0);			
		}
		
		/// <summary>
		/// Spawns one impact effect per call and finishes after a single frame. pMagicData and
		/// hitIndex are not read, so every hit looks the same apart from the random jitter.
		/// </summary>
		protected IEnumerator SkillHit30000( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
		{
			// Random.Range with floats includes both ends, so each hit lands within ±0.3 on X and
			// Y around the tag.
			float ranfireX = UnityEngine.Random.Range( -0.3f, 0.3f );
			float ranfireY = UnityEngine.Random.Range( -0.3f, 0.3f );

            Vector3 Position = Vector3.zero;

            // Avatars and other NPC types use different tag index enums for the hurt point;
            // Position starts at Vector3.zero and is filled by reference.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
			    Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            // For example, a hurt tag at (2, 1, 0) with a jitter of (0.1, -0.2) spawns the effect
            // at (2.1, 0.8, 0).
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701828, Position + new Vector3(ranfireX, ranfireY, 0.0f));
            
			Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 2.5f, 2.5f, 2.5f), new Vector3( 3.0f, 3.0f, 3.0f), 5, 0 );          
			Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1.0f, false );  
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f  );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );	    
            // Parenting comes last, after the effect's scale, sound and camera offset have been
            // set up.
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);            
			
			yield return null;
		}  
	}
}
