/*
 * Coroutines that script the visual timeline of skills 1021 to 1025 as part of SkillScript. Skills
 * 1021 to 1024 share one Magic sequence and one Hit routine and differ only in the object ids they
 * spawn. Skill 1025 instead fires three randomized bursts through Magic1025Set, which starts
 * obj1025MoveToDir and obj1025LerpToDir on the same sprite; those two run until that sprite
 * compares equal to null. Each Magic routine first turns the attacker's angle into a sign of +1 or
 * -1, and that sign mirrors every x offset, scale and direction derived from it. Work that must
 * overlap is started with objMehaviour.StartCoroutine, and the sequencing between steps is done
 * only by WaitForSeconds yields.
 */
using System;
using UnityEngine;
using Solleren;
using Solleren.Characters;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Oblefen.Defines;
using Effect.Function;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Timeline from the moment the coroutine starts: at 0s the main object fades in and starts
		/// rotating; at 0.1s two sub-objects scale in and are attached to it; at 0.33s all three
		/// begin fading out; at about 0.6633s the attacker is put back into its looping idle
		/// animation.
		/// </summary>
		protected IEnumerator SkillMagic1021(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Only an angle of exactly 90 gives angleEx = +1. Any other value, for example 270 or
			// 89.9, gives -1, and that sign mirrors the start offset and flips the rotation flag
			// below.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1;
			if( 90 == Angle )
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			// This holder is created under the shell and given a life value of 300, the same as in
			// SkillMagic1022 to 1024; SkillMagic1025 uses 800.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife( Obj, 300 );
			// ClampForever holds the last frame of "at002" instead of looping, so the attacker
			// stays in that pose until the idle call at the end of this routine replaces it.
			Script_Functions.objSetAnimation( Attacker, "at002" , WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 33);
			// With angleEx = 1 this is (1.5, 0, 0), and with angleEx = -1 it is (-1.5, 0, 0). The
			// two sub-objects reuse it only as their spawn point before they are reparented.
			Vector3 StartPosition = new Vector3( 1.5f * angleEx , 0, 0 );
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708049, Attacker.NPCObjectView.gameObject , StartPosition, false);
			Script_Functions.objSetMixerFade( objMehaviour , Obj1 , 0 , 255 , 10 , 0);
			// The rotation coroutine is started without being awaited, so it runs in parallel with
			// the rest of this timeline. Its last argument is true only when the attacker's angle
			// was exactly 90.
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			objMehaviour.StartCoroutine(CycleRotationWith( Obj1 , Attacker , 1.5f 
				, 0 , 0.15f , ( angleEx > 0 ) ? true : false ) );
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject SubObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708048 , Attacker.NPCObjectView.gameObject , StartPosition , false );
			Script_Functions.objSetScaleFade( objMehaviour , SubObj1 , Vector3.zero , Vector3.one , 10 , 0 );
			// The parent is assigned before localPosition is written, so the offset that follows
			// is measured in Obj1's space. From then on the sub-object follows Obj1's movement and
			// rotation. Written in the other order, the z offset would be applied in the old
			// parent's space.
			SubObj1.transform.parent = Obj1.transform;
			// This overrides the StartPosition offset used at creation, leaving the sub-object
			// centred on Obj1 and 0.2 along its local z axis; SubObj2 below sits at 0.05.
			SubObj1.transform.localPosition = new Vector3( 0 , 0,  0.2f ); 
			
			GameObject SubObj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708050 , Attacker.NPCObjectView.gameObject , StartPosition , false);
			Script_Functions.objSetScaleFade( objMehaviour , SubObj2 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj2.transform.parent = Obj1.transform;
			SubObj2.transform.localPosition = new Vector3(0,0,0.05f);
			
			// At 0.1 + 0.23 = 0.33s the three fade-outs begin together, each with a different
			// final argument (15, 5 and 10).
			yield return new WaitForSeconds(0.23f);
			
			Script_Functions.objSetMixerFadeOut( objMehaviour , Obj1 , 255 , 0 , 5 , 15 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj1 , 255 , 0 , 5 , 5 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj2 , 255 , 0 , 5 , 10 );
			
			// Gives the fades 0.3333s before the attacker is released, so the whole routine lasts
			// about 0.6633s.
			yield return new WaitForSeconds(0.3333f);
			
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE , WrapMode.Loop , 0.1f);
		}
		
		/// <summary>
		/// Picks the defender's hurt point with the tag index set that matches its type: the PC
		/// indices for NPC_TYPE.AVATAR and the NPC indices for every other type. It then spawns the
		/// hit object there, plays "hit002", flashes the defender white and attaches the object to
		/// the defender's view.
		/// </summary>
		protected IEnumerator SkillHit1021(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017 , Position);
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1.0f , false);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white , 3 , 1 , 0.2f , 0.0f );
			Script_Functions.objAddChild( Obj1 , Defender.NPCObjectView.gameObject , 3);
			
			// Every step runs before the first yield, so the whole hit effect happens in the first
			// step of the coroutine.
			yield break;
		}

		/// <summary>
		/// Has no body beyond yield break, so starting it ends at once without waiting a frame.
		/// </summary>
		protected IEnumerator SkillCast1022(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Same sequence and timing as SkillMagic1021; only the three spawned ids differ (708055
		/// main, 708054 and 708056 attached).
		/// </summary>
		protected IEnumerator SkillMagic1022(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1;
			if( 90 == Angle )
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife( Obj, 300 );
			Script_Functions.objSetAnimation( Attacker, "at002" , WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 33);
			Vector3 StartPosition = new Vector3( 1.5f * angleEx , 0, 0 );
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708055 , Attacker.NPCObjectView.gameObject , StartPosition, false);
			Script_Functions.objSetMixerFade( objMehaviour , Obj1 , 0 , 255 , 10 , 0);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			objMehaviour.StartCoroutine(CycleRotationWith( Obj1 , Attacker , 1.5f 
				,  0 , 0.15f , ( angleEx > 0 ) ? true : false ) );
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject SubObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708054 , Attacker.NPCObjectView.gameObject , StartPosition , false );
			Script_Functions.objSetScaleFade( objMehaviour , SubObj1 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj1.transform.parent = Obj1.transform;
			SubObj1.transform.localPosition = new Vector3( 0 , 0,  0.2f ); 
			
			GameObject SubObj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708056 , Attacker.NPCObjectView.gameObject , StartPosition , false);
			Script_Functions.objSetScaleFade( objMehaviour , SubObj2 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj2.transform.parent = Obj1.transform;
			SubObj2.transform.localPosition = new Vector3(0,0,0.05f);
			
			yield return new WaitForSeconds(0.23f);
			
			Script_Functions.objSetMixerFadeOut( objMehaviour , Obj1 , 255 , 0 , 5 , 15 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj1 , 255 , 0 , 5 , 5 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj2 , 255 , 0 , 5 , 10 );
			
			yield return new WaitForSeconds(0.3333f);
			
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE , WrapMode.Loop , 0.1f);
		}
		
		/// <summary>
		/// Identical to SkillHit1021: same object id, sound, flash and attachment.
		/// </summary>
		protected IEnumerator SkillHit1022(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017 , Position);
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1.0f , false);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white , 3 , 1 , 0.2f , 0.0f );
			Script_Functions.objAddChild( Obj1 , Defender.NPCObjectView.gameObject , 3);
			
			yield break;
		}

		/// <summary>
		/// Ends on its first step and does nothing.
		/// </summary>
		protected IEnumerator SkillCast1023(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Same sequence and timing as SkillMagic1021 with ids 708002 main, 708001 and 708043
		/// attached.
		/// </summary>
		protected IEnumerator SkillMagic1023(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1;
			if( 90 == Angle )
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife( Obj, 300 );
			Script_Functions.objSetAnimation( Attacker, "at002" , WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 33);
			Vector3 StartPosition = new Vector3( 1.5f * angleEx , 0, 0 );
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708002 , Attacker.NPCObjectView.gameObject , StartPosition, false);
			Script_Functions.objSetMixerFade( objMehaviour , Obj1 , 0 , 255 , 10 , 0);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			objMehaviour.StartCoroutine(CycleRotationWith( Obj1 , Attacker , 1.5f 
				,  0 , 0.15f , ( angleEx > 0 ) ? true : false ) );
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject SubObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708001 , Attacker.NPCObjectView.gameObject , StartPosition , false );
			Script_Functions.objSetScaleFade( objMehaviour , SubObj1 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj1.transform.parent = Obj1.transform;
			SubObj1.transform.localPosition = new Vector3( 0 , 0,  0.2f ); 
			
			GameObject SubObj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708043 , Attacker.NPCObjectView.gameObject , StartPosition , false);
			Script_Functions.objSetScaleFade( objMehaviour , SubObj2 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj2.transform.parent = Obj1.transform;
			SubObj2.transform.localPosition = new Vector3(0,0,0.05f);
			
			yield return new WaitForSeconds(0.23f);
			
			Script_Functions.objSetMixerFadeOut( objMehaviour , Obj1 , 255 , 0 , 5 , 15 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj1 , 255 , 0 , 5 , 5 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj2 , 255 , 0 , 5 , 10 );
			
			yield return new WaitForSeconds(0.3333f);
			
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE , WrapMode.Loop , 0.1f);
		}
		
		/// <summary>
		/// Identical to SkillHit1021.
		/// </summary>
		protected IEnumerator SkillHit1023(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017 , Position);
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1.0f , false);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white , 3 , 1 , 0.2f , 0.0f );
			Script_Functions.objAddChild( Obj1 , Defender.NPCObjectView.gameObject , 3);
			
			yield break;
		}

		/// <summary>
		/// Ends on its first step and does nothing.
		/// </summary>
		protected IEnumerator SkillCast1024(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Same sequence and timing as SkillMagic1021 with ids 708052 main, 708051 and 708053
		/// attached.
		/// </summary>
		protected IEnumerator SkillMagic1024(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1;
			if( 90 == Angle )
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife( Obj, 300 );
			Script_Functions.objSetAnimation( Attacker, "at002" , WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 33);
			Vector3 StartPosition = new Vector3( 1.5f * angleEx , 0, 0 );
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708052 , Attacker.NPCObjectView.gameObject , StartPosition, false);
			Script_Functions.objSetMixerFade( objMehaviour , Obj1 , 0 , 255 , 10 , 0);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			objMehaviour.StartCoroutine(CycleRotationWith( Obj1 , Attacker , 1.5f 
				,  0 , 0.15f , ( angleEx > 0 ) ? true : false ) );
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject SubObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708051 , Attacker.NPCObjectView.gameObject , StartPosition , false );
			Script_Functions.objSetScaleFade( objMehaviour , SubObj1 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj1.transform.parent = Obj1.transform;
			SubObj1.transform.localPosition = new Vector3( 0 , 0,  0.2f ); 
			
			GameObject SubObj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708053 , Attacker.NPCObjectView.gameObject , StartPosition , false);
			Script_Functions.objSetScaleFade( objMehaviour , SubObj2 , Vector3.zero , Vector3.one , 10 , 0 );
			SubObj2.transform.parent = Obj1.transform;
			SubObj2.transform.localPosition = new Vector3(0,0,0.05f);
			
			yield return new WaitForSeconds(0.23f);
			
			Script_Functions.objSetMixerFadeOut( objMehaviour , Obj1 , 255 , 0 , 5 , 15 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj1 , 255 , 0 , 5 , 5 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj2 , 255 , 0 , 5 , 10 );
			
			yield return new WaitForSeconds(0.3333f);
			
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE , WrapMode.Loop , 0.1f);
		}
		
		/// <summary>
		/// Identical to SkillHit1021.
		/// </summary>
		protected IEnumerator SkillHit1024(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017 , Position);
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1.0f , false);
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back * 5 );
			
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white , 3 , 1 , 0.2f , 0.0f );
			Script_Functions.objAddChild( Obj1 , Defender.NPCObjectView.gameObject , 3);
			
			yield break;
		}
		
		/// <summary>
		/// Moves MoveObject by Axis * fSpeed in its local space once per frame, so the speed
		/// depends on the frame rate. For example, Vector3.right with 0.1 adds 0.1 to local x each
		/// frame, which is 6 units per second at 60 frames per second.
		/// </summary>
		protected IEnumerator obj1025MoveToDir( GameObject MoveObject, Vector3 Axis , float fSpeed )
		{
			// UnityEngine.Object overloads ==, so this check also becomes false once the object
			// has been destroyed. Destruction is the only way this loop ends.
			while( MoveObject != null )
			{
				MoveObject.transform.localPosition = new Vector3( 
					MoveObject.transform.localPosition.x + Axis.x * fSpeed , 
					MoveObject.transform.localPosition.y + Axis.y * fSpeed , 
					MoveObject.transform.localPosition.z + Axis.z * fSpeed );
				yield return new WaitForEndOfFrame();
			}
			
			yield break;
		}
		
		/// <summary>
		/// Every 0.2s while MoveObject exists, spawns one trail object offset by -0.3 * Angle on x,
		/// scales it in to 1.5 and parents it to MoveObject so it travels along. When the next wait
		/// ends, that object's fade-out is started and the loop spawns the next one at once.
		/// </summary>
		protected IEnumerator obj1025LerpToDir(SkillShell objMehaviour, GameObject MoveObject, float Angle )
		{
			while( MoveObject != null )
			{
				// Magic1025Set passes finverse as Angle. With finverse = 1 the offset is -0.3
				// while obj1025MoveToDir moves right, and with -1 it is +0.3 while it moves left,
				// so the offset always has the opposite sign to the travel direction.
				GameObject SubObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708005 , MoveObject , new Vector3( -0.3f * Angle , 0, 0 )  , false );
				Script_Functions.objTranslateTo( SubObj1 , Camera.mainCamera.gameObject , Vector3.forward * (-1) );
				Script_Functions.objSetScaleFade( objMehaviour , SubObj1 , Vector3.zero , new Vector3( 1.5f , 1.5f , 1.5f ) , 12 , 0 );
				Script_Functions.objSetMixerLevel( SubObj1 , 255 );
				SubObj1.transform.parent = MoveObject.transform;
				yield return new WaitForSeconds(0.2f);
				// The fade is started only after the wait, so each trail object is fully visible
				// for its first 0.2s.
				Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj1 , 255 , 0 , 10 , 0);
			}
			
			yield break;
		}
		
		/// <summary>
		/// Spawns one burst for skill 1025. finverse is the attacker's ±1 facing sign, and RX and
		/// RY shift the spawn point. For example, finverse = 1, RX = 0.3 and RY = -1 give x = -(0.5
		/// + 0.3) * 1 = -0.8 and y = -0.5 - 1 = -1.5.
		/// </summary>
		protected IEnumerator Magic1025Set(SkillShell objMehaviour, NPCCharacter Attacker, float finverse, float RX, float RY)
		{
			float xflogOffset = 0.5f;
			
			// The two flog objects share one position and differ only in z (+0.2 or -0.2) and in
			// scale (1.5 or 0.75). Both get the same fade arguments, animation speed and life
			// value of 49.
			GameObject flogObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708006, Attacker.NPCObjectView.gameObject , new Vector3( -( xflogOffset + RX ) * finverse , -0.5f + RY , 0.2f ) , false);
			Script_Functions.objSetMixerFadeOut( objMehaviour , flogObj1 , 127 , 0 , 6 , 43 );
			Script_Functions.objSetScale(flogObj1, new Vector3( 1.5f , 1.5f , 1.5f ) );
			Script_Functions.objSetAnimaSpeed(flogObj1, 49);
			Script_Functions.objSetLife(flogObj1, 49);
			
			
			GameObject flogObj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708006, Attacker.NPCObjectView.gameObject , new Vector3( -( xflogOffset + RX ) * finverse , -0.5f + RY , -0.2f ) , false);
			Script_Functions.objSetMixerFadeOut( objMehaviour , flogObj2 , 127 , 0 , 6 , 43 );
			Script_Functions.objSetScale(flogObj2, new Vector3( 0.75f , 0.75f , 0.75f ) );
			Script_Functions.objSetAnimaSpeed(flogObj2, 49);
			Script_Functions.objSetLife(flogObj2, 49);
			
			GameObject spriteObj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708004 , Attacker.NPCObjectView.gameObject , new Vector3( -( xflogOffset + RX ) * finverse , -0.5f + RY , 0 ) , false);
			Script_Functions.objTranslateTo( spriteObj2 , Camera.mainCamera.gameObject , Vector3.forward * (-1) );
			Script_Functions.objSetMixerLevel( spriteObj2 ,  255 );
			// An x scale of -finverse mirrors the sprite: with finverse = 1 the scale is (-1, 1,
			// 1), and with -1 it is (1, 1, 1).
			Script_Functions.objSetScale(spriteObj2, new Vector3 (-1 * finverse , 1 , 1 ));
			
			// Direction follows the facing sign: finverse < 0 moves left and anything else moves
			// right, at 0.1 local units per frame, until spriteObj2 is gone.
			objMehaviour.StartCoroutine(obj1025MoveToDir( spriteObj2 , ( finverse < 0 ) ? Vector3.left : Vector3.right , 0.1f ) );
			// SubObj1 is spawned on the sprite and handed to objAddChild, so it travels with the
			// sprite while obj1025MoveToDir moves it.
			GameObject SubObj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708003 , spriteObj2 , Vector3.zero , false );
			Script_Functions.objTranslateTo( SubObj1 , Camera.mainCamera.gameObject , Vector3.forward * 1 );
			Script_Functions.objAddChild( SubObj1 , spriteObj2 , 9 );
			
			// Started after the movement coroutine and also ends only when spriteObj2 compares
			// equal to null, so trail spawning continues through the fade-out below.
			objMehaviour.StartCoroutine(obj1025LerpToDir( objMehaviour ,spriteObj2 , finverse ) );	
			
			// After about 0.667s the sprite fades out and SubObj1 shrinks and fades at the same
			// time. Nothing here stops the movement or trail coroutines.
			yield return new WaitForSeconds(0.6666667f);
			
			Script_Functions.objSetMixerFadeOut( objMehaviour , spriteObj2 , 255 , 0 , 10 , 0);
			Script_Functions.objSetScaleFade( objMehaviour , SubObj1 , Vector3.one , Vector3.zero , 10 , 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour , SubObj1 , 255 , 0 , 10 , 0);
			
			// 0.15s later a second pair of flog objects appears at the sprite's current position,
			// which by then lies well along its path. These use fixed offsets and ignore RX and
			// RY.
			yield return new WaitForSeconds(0.15f);
			
			GameObject flogObj3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708006, spriteObj2 , new Vector3( 0 , -0.5f , 0.2f ) , false);
			Script_Functions.objSetMixerFadeOut( objMehaviour , flogObj3 , 127 , 0 , 6 , 43 );
			Script_Functions.objSetScale(flogObj3, new Vector3( 1.5f , 1.5f , 1.5f ) );
			Script_Functions.objSetAnimaSpeed(flogObj3, 49);
			Script_Functions.objSetLife(flogObj3, 49);
			
			
			GameObject flogObj4 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 708006, spriteObj2 , new Vector3( 0 , -0.5f , -0.2f ) , false);
			Script_Functions.objSetMixerFadeOut( objMehaviour , flogObj4 , 127 , 0 , 6 , 43 );
			Script_Functions.objSetScale(flogObj4, new Vector3( 0.75f , 0.75f , 0.75f ) );
			Script_Functions.objSetAnimaSpeed(flogObj4, 49);
			Script_Functions.objSetLife(flogObj4, 49);
			
			yield break;
		}
		
		/// <summary>
		/// Ends on its first step and does nothing.
		/// </summary>
		protected IEnumerator SkillCast1025(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Plays three Magic1025Set bursts: the first at 0.166s, the second a random 0.001 to 0.3s
		/// later, and the third at 0.166 + 0.333 = 0.499s. Each burst is started as its own
		/// coroutine, so its effects carry on after this routine ends.
		/// </summary>
		protected IEnumerator SkillMagic1025(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1;
			if( 90 == Angle )
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			// The holder gets a life value of 800 here, compared with 300 in skills 1021 to 1024,
			// and also serves as the source of both sounds.
			Script_Functions.objSetLife( Obj, 800 );
			
			Script_Functions.objSetAnimation( Attacker, "mu", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Obj, "cg011" , 1.0f , false);
			
			yield return new WaitForSeconds(0.166f);
			
			// If the attacker has died during a wait, the routine ends there. Any bursts not yet
			// started and the final idle reset are skipped, so the last ClampForever animation
			// stays in place.
			if (Attacker.IsDead() == true)
			{
				yield break;
			}
			
			// delay is at most 0.3, so the wait of 0.333 - delay further down is always at least
			// 0.033s.
			float delay = UnityEngine.Random.Range(0.001f , 0.3f);
			Script_Functions.objSetAnimation( Attacker, "mf", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Obj, "cg001" , 1.0f , false);
			// RX is drawn from 0.2 to 0.5. RY is drawn between -2.0 and 0.6, so the burst's y
			// offset, -0.5 + RY, lies between -2.5 and 0.1.
			objMehaviour.StartCoroutine( Magic1025Set( objMehaviour , Attacker , angleEx, UnityEngine.Random.Range(0.2f, 0.5f) , UnityEngine.Random.Range(0.6f,-2.0f) ) );
			yield return new WaitForSeconds(delay);
			
			if (Attacker.IsDead() == true)
			{
				yield break;
			}
			
			objMehaviour.StartCoroutine( Magic1025Set( objMehaviour , Attacker , angleEx  , UnityEngine.Random.Range(0.2f, 0.5f) , UnityEngine.Random.Range(0.6f,-2.0f) ) );
			// The two waits add up to 0.333s whatever delay was. For example, delay = 0.1 puts the
			// second burst at 0.266s, this wait lasts 0.233s, and the third burst comes at 0.499s.
			yield return new WaitForSeconds(0.333f - delay);
			
			if (Attacker.IsDead() == true)
			{
				yield break;
			}
			
			objMehaviour.StartCoroutine( Magic1025Set( objMehaviour , Attacker , angleEx  , UnityEngine.Random.Range(0.2f, 0.5f) , UnityEngine.Random.Range(0.6f,-2.0f) ) );
			// The idle animation is set as soon as the third burst has started, while all three
			// bursts are still running their 0.8s timelines.
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE , WrapMode.Loop , 0.1f);
		}
	}
}
