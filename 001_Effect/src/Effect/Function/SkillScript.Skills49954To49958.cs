/*
 * Coroutines for five skills, each a pair: a SkillMagic method drives the attacker's casting
 * animation, sounds and spawned effects over timed waits, and a SkillHit method places an impact
 * effect, sound and colour flash on the defender. The magic coroutines share one order of calls:
 * create an empty holder object under the shell's transform, stop at once if the attacker is dead,
 * play the clip parts with WaitForSeconds between stages, check death again, then return the
 * attacker to a looping idle and pass 0 to objSetLife for the holder. Three of them derive a
 * facing sign from the attacker's angle and multiply effect x offsets and x scales by its
 * negation, so the effects mirror with the attacker. Every hit coroutine finds the defender's hurt
 * tag position through the PC or NPC tag table, depending on whether the defender is an avatar,
 * and all but one finish without yielding.
 */
using UnityEngine;

using Oblefen.Defines;
using Oblefen.GameData;

using Solleren.Characters;

using Oblefen;
using Random = UnityEngine.Random;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Runs for 1.4 s in total (waits of 0.5, 0.2, 0.1, 0.1 and 0.5). It plays a two-part at003
		/// swing, then spawns three staggered effects in front of the attacker, each placed and
		/// scaled by the facing sign.
		/// </summary>
		protected System.Collections.IEnumerator SkillMagic49954( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			
			float angleEx = 1.0f;
			
			// This is exact float equality. Only an angle of exactly 90.0f keeps angleEx at 1; any
			// other value, even 89.99, turns it to -1.
			if ( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
			// The holder is created before the death check. An early exit here skips both the idle
			// reset and the closing objSetLife( Obj, 0 ).
			GameObject Obj 		= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, "at003", WrapMode.ClampForever );
			// at003 is cut into two named parts, by the ranges 0 to 5 here and 6 to 10 after the
			// first wait. The second part is only added once this first part has had 0.5 s to
			// play.
			Script_Functions.objAddClipAnim( Attacker, "at003", "at003_1", 0, 5, false );
			
			Script_Functions.objSetAnimation( Attacker, "at003_1", WrapMode.ClampForever );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 20 );
			
			yield return new WaitForSeconds( 0.5f );
			
			Script_Functions.objAddClipAnim( Attacker, "at003", "at003_2", 6, 10, false );
			Script_Functions.objSetAnimation( Attacker, "at003_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 20 );
			
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "act007", 1.0f );
			
			yield return new WaitForSeconds( 0.2f );
			
			// The offset and x scale use -angleEx. Facing 90 gives angleEx 1, so the effect sits
			// at x = -1.6 with x scale -5.5. Any other facing gives x = +1.6 and scale +5.5,
			// putting the effect on the attacker's other side.
			GameObject Obj2 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705052, Attacker.NPCObjectView.gameObject, new Vector3( 1.6f * -angleEx, -2.0f, 0 ) );
			Script_Functions.objSetScale( Obj2, new Vector3( 5.5f * -angleEx, 5.5f, 5.5f ) );
			
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			Script_Functions.objPlaySoundEffect( Obj2, "sht015" );
			Script_Functions.objPlaySoundEffect( Obj2, "sht009" );
			
			// Created in the same frame and at the same offset as Obj2, but with an x scale
			// magnitude of 1.0 instead of 5.5 and no sound of its own.
			GameObject Obj12 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705053, Attacker.NPCObjectView.gameObject, new Vector3( 1.6f * -angleEx, -2.0f, 0 ) );
			Script_Functions.objSetScale( Obj12, new Vector3( 1.0f * -angleEx, 5.5f, 5.5f ) );
			
			Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			yield return new WaitForSeconds( 0.1f );
			
			// This effect sits further out at 3.8 and is created 0.1 s after the first pair. Its
			// objTranslateTo comes only after another 0.1 s wait, while the other effects get it
			// straight after scaling.
			GameObject Obj22 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705054, Attacker.NPCObjectView.gameObject, new Vector3( 3.8f * -angleEx, -2.0f, 0 ) );
			Script_Functions.objSetScale( Obj22, new Vector3( 5.0f * -angleEx, 12, 12 ) );
			
			yield return new WaitForSeconds( 0.1f) ;
			Script_Functions.objTranslateTo( Obj22, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			// Uses the same effect resource as Obj22 and is created 0.1 s later. It has half the y
			// and z scale (6 instead of 12) and an offset of 8 instead of 5 in its objTranslateTo
			// call.
			GameObject Obj32 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705054, Attacker.NPCObjectView.gameObject, new Vector3( 3.8f * -angleEx, -2.0f, 0 ) );
			Script_Functions.objSetScale( Obj32, new Vector3( 5.0f * -angleEx, 6.0f, 6.0f ) );

			Script_Functions.objTranslateTo( Obj32, Camera.mainCamera.gameObject, Vector3.back * 8.0f );
			
			yield return new WaitForSeconds( 0.5f );
			
			// Checked again after the last wait because the attacker can die while the coroutine
			// is suspended. In that case the attacker is not forced back to idle and the holder is
			// not given life 0.
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		/// <summary>
		/// Runs to completion on its first step. No wait is yielded, so all its calls happen in the
		/// frame the coroutine starts.
		/// </summary>
		protected System.Collections.IEnumerator SkillHit49954( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
		{
			Vector3 Position = Vector3.zero;
			
			// Jitter of up to 0.3 in x and y lets repeated hits land at slightly different points.
			// z stays at the tag position's depth.
			float ranfireX = Random.Range( -0.3f, 0.3f );
			float ranfireY = Random.Range( -0.3f, 0.3f );
			
			// Avatars and other NPCs use different tag tables for the hurt point. Position starts
			// at zero because C# requires a ref argument to be assigned before the call.
			if ( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject SourceObj 		= Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position + new Vector3( ranfireX, ranfireY, 0.0f ) );
			Script_Functions.objPlaySoundEffect( SourceObj, "hit003" );
			Script_Functions.objTranslateTo( SourceObj, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			// The defender flashes white with the values 3.0, 1 and 0.2, the same set used by
			// every other single-flash hit coroutine here.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f );
			
			Script_Functions.objAddChild( SourceObj, Defender.NPCObjectView.gameObject, 3 );
			yield break;
		}
		
		/// <summary>
		/// Lasts 1.0 s in total (0.5, 0.1, 0.1, 0.3). It plays a two-part at002 swing at speed 10
		/// with a fading effect on the attacker, then adds a sword slash trail and three copies of
		/// one effect at shrinking x scales of 7, 5.5 and 5.
		/// </summary>
		protected System.Collections.IEnumerator SkillMagic49955( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			
			float angleEx = 1.0f;
			
			if ( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
			GameObject Obj 		= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0, 4, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );
			
			// Obj2 sits at the attacker's own origin with uniform scale, so it is not multiplied
			// by the facing sign.
			GameObject Obj2 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ) );
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			Script_Functions.objSetScale( Obj2, new Vector3( 4.0f, 4.0f, 4.0f ) );
			// Obj2 gets a life of 80 and a fade from 255 to 0 with the values 20 and 30.
			Script_Functions.objSetLife( Obj2, 80 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 20, 30 );
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			
			yield return new WaitForSeconds( 0.5f );
			
			
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 5, 12, false );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );
			
			// The slash material is loaded by id and passed to the trail attached at the
			// attacker's TAGPOINT01 from the NPC tag table. TempObj01 is kept so it can be
			// detached at the end.
			Material useMaterial 	= GData.dataLoadManager.LoadSlashMaterial( 790030, "790034" );
			GameObject TempObj01 	= Script_Functions.objAddSwordSlash( Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward );
			
			Script_Functions.objPlaySoundEffect( TempObj01, "swd014" );
			
			
			// All three copies share the 2.0 by -0.8 offset mirrored by -angleEx. Only their x
			// scale magnitude and creation time differ, and they are created 0.1 s apart.
			GameObject Obj12 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705043, Attacker.NPCObjectView.gameObject, new Vector3( 2.0f * -angleEx, -0.8f, 0 ) );
			Script_Functions.objSetScale( Obj12, new Vector3( 7.0f * -angleEx, 7.0f, 7.0f ) );
			
			Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			yield return new WaitForSeconds( 0.1f );
			
			GameObject Obj22 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705043, Attacker.NPCObjectView.gameObject, new Vector3( 2.0f * -angleEx, -0.8f, 0 ) );
			Script_Functions.objSetScale( Obj22, new Vector3( 5.5f * -angleEx, 5.5f, 5.5f ) );
			
			Script_Functions.objTranslateTo( Obj22, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			yield return new WaitForSeconds( 0.1f );
			
			GameObject Obj32 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705043, Attacker.NPCObjectView.gameObject, new Vector3( 2.0f * -angleEx, -0.8f, 0 ) );
			Script_Functions.objSetScale( Obj32, new Vector3( 5.0f * -angleEx, 5.0f, 5.0f ) );
			
			Script_Functions.objTranslateTo( Obj32, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			yield return new WaitForSeconds( 0.3f );
			
			if ( Attacker.IsDead() )
				yield break;
			
			// The trail is detached only on the normal path. If the attacker died during the
			// waits, the early exit above skips this call.
			Script_Functions.objDetach( TempObj01 );
			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		protected System.Collections.IEnumerator SkillHit49955( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
		{
			Vector3 Position = Vector3.zero;
			
			if ( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// Unlike SkillHit49954, the impact is placed exactly on the hurt tag with no random
			// jitter.
			GameObject SourceObj = Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position );
			Script_Functions.objPlaySoundEffect( SourceObj, "hit003" );
			Script_Functions.objTranslateTo( SourceObj, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f );
			
			Script_Functions.objAddChild( SourceObj, Defender.NPCObjectView.gameObject, 3 );
			yield break;
		}
		
		/// <summary>
		/// Lasts 0.7 s (0.2 then 0.5) and uses no facing sign. Its one effect has a zero x offset
		/// and a uniform 3.5 scale, so nothing needs mirroring.
		/// </summary>
		protected System.Collections.IEnumerator SkillMagic49956( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			GameObject Obj 		= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, "at004", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at004", "at004_1", 0, 5, false );
			Script_Functions.objSetAnimation( Attacker, "at004_1", WrapMode.ClampForever, 0.2f );
			
			yield return new WaitForSeconds( 0.2f );
			
			GameObject Obj2 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705041, Attacker.NPCObjectView.gameObject, new Vector3( 0, -1.5f, 0 ) );
			Script_Functions.objSetScale( Obj2, new Vector3( 3.5f, 3.5f, 3.5f ) );
			
			// The second part covers the range 6 to 30. It starts right after the effect spawns,
			// and no animation speed is set here, unlike the at003 and at002 skills.
			Script_Functions.objAddClipAnim( Attacker, "at004", "at004_2", 6, 30, false );
			Script_Functions.objSetAnimation( Attacker, "at004_2", WrapMode.ClampForever );
			
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "swd004" );
			
			yield return new WaitForSeconds( 0.5f );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		/// <summary>
		/// Same steps as SkillHit49954 but with a different effect resource and sound. Drawing the
		/// jitter before the tag lookup does not change the result.
		/// </summary>
		protected System.Collections.IEnumerator SkillHit49956( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
		{
			float ranfireX = Random.Range( -0.3f, 0.3f );
			float ranfireY = Random.Range( -0.3f, 0.3f );
			
			Vector3 Position = Vector3.zero;
			
			if ( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject SourceObj = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position + new Vector3( ranfireX, ranfireY, 0.0f ) );
			Script_Functions.objPlaySoundEffect( SourceObj, "hit001" );
			Script_Functions.objTranslateTo( SourceObj, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f );
			
			Script_Functions.objAddChild( SourceObj, Defender.NPCObjectView.gameObject, 3 );
			yield break;
		}
		
		/// <summary>
		/// Lasts 1.0 s (0.2, 0.3, 0.5). Only one mirrored effect is spawned, during the first part,
		/// and the second part starts 0.3 s after it.
		/// </summary>
		protected System.Collections.IEnumerator SkillMagic49957( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			
			float angleEx = 1.0f;
			
			if ( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
			GameObject Obj 		= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, "at003", WrapMode.ClampForever );
			// Here at003 is split at 0 to 7 and 8 to 15, a different split of the same clip than
			// SkillMagic49954's 0 to 5 and 6 to 10.
			Script_Functions.objAddClipAnim( Attacker, "at003", "at003_1", 0, 7, false );
			Script_Functions.objSetAnimation( Attacker, "at003_1", WrapMode.ClampForever );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 20 );
			
			yield return new WaitForSeconds( 0.2f );
			
			// Facing 90 puts the effect at x = -2.0 with x scale -5.0; any other facing puts it at
			// +2.0 with +5.0.
			GameObject Obj2 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705040, Attacker.NPCObjectView.gameObject, new Vector3( 2.0f * -angleEx, -0.8f, 0 ) );
			Script_Functions.objSetScale( Obj2, new Vector3( 5.0f * -angleEx, 5.0f, 5.0f ) );
			
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			yield return new WaitForSeconds( 0.3f );
			
			Script_Functions.objAddClipAnim( Attacker, "at003", "at003_2", 8, 15, false );
			Script_Functions.objSetAnimation( Attacker, "at003_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 20 );
			
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht001" );
			
			yield return new WaitForSeconds( 0.5f );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		/// <summary>
		/// Same calls as SkillHit49955: the shared impact effect at the exact hurt point, a white
		/// flash and attachment to the defender, all in a single step.
		/// </summary>
		protected System.Collections.IEnumerator SkillHit49957( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
		{
			Vector3 Position = Vector3.zero;
			
			if ( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject SourceObj 		= Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position );
			Script_Functions.objPlaySoundEffect( SourceObj, "hit003" );
			Script_Functions.objTranslateTo( SourceObj, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f );
			
			Script_Functions.objAddChild( SourceObj, Defender.NPCObjectView.gameObject, 3 );
			yield break;
		}
		
		/// <summary>
		/// Lasts 1.0 s (0.5 then 0.5). Three charge effects appear at the attacker's origin during
		/// ds_1, then the mu clip plays with a burst effect and sounds. No facing sign is used
		/// because every offset has zero x.
		/// </summary>
		protected System.Collections.IEnumerator SkillMagic49958( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			GameObject Obj 		= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, "ds", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "ds", "ds_1", 0, 7, false );
			Script_Functions.objSetAnimation( Attacker, "ds_1", WrapMode.ClampForever, 0.2f );
			
			// 1차 기모은다 
			GameObject Obj13 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705038, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ) );
			// Fade values are 20 and 40 with a life of 60, matching Obj4. Obj3 and Obj11 use 20
			// and 60 with a life of 80.
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj13, 255, 0, 20, 40 );
			Script_Functions.objSetScale( Obj13, new Vector3( 1.4f, 1.4f, 1.4f ) );
			Script_Functions.objTranslateTo( Obj13, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			Script_Functions.objSetLife( Obj13, 60 );
			
			// 1차 기모은다 강조 
			GameObject Obj3 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705009, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ) );
			// Obj3 is tilted 60 about the x axis before objRotationWith receives both characters,
			// a y axis, 0.01 and 360.
			Script_Functions.objSetRotation( Obj3, Vector3.right, 60, true );
			Script_Functions.objSetScale( Obj3, new Vector3( 3.5f, 3.5f, 3.5f ) );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj3, 255, 0, 20, 60 );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			Script_Functions.objSetLife( Obj3, 80 );
			Script_Functions.objRotationWith( Attacker, Defender, Obj3, new Vector3( 0, 1.0f, 0 ), 0.01f, 360, false );
			
			// 기모은다   
			GameObject Obj4 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ) );
			Script_Functions.objTranslateTo( Obj4, Camera.mainCamera.gameObject, Vector3.forward * 1.0f );
			Script_Functions.objSetScale( Obj4, new Vector3( 4.0f, 4.0f, 4.0f ) );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj4, 255, 0, 20, 40 );
			// The attacker's animation speed of 10 is set here, after ds_1 has started, and is not
			// set again for mu.
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );
			Script_Functions.objSetLife( Obj4, 60 );
			
			yield return new WaitForSeconds( 0.5f );
			
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "mach009" );
			
			// mu is started directly, with no clip cutting and no fourth argument, replacing ds_1
			// after the 0.5 s charge.
			Script_Functions.objSetAnimation( Attacker, "mu", WrapMode.ClampForever );
			
			// The offset is along z only (-1.5), so this effect needs no mirroring. It is the
			// object that carries four of the sounds, all issued in the same frame.
			GameObject Obj11 		= Script_Functions.objCreateObjectRelative( objMehaviour.transform, 701313, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, -1.5f ) );
			Script_Functions.objSetScale( Obj11, new Vector3( 5.0f, 5.0f, 5.0f ) );
			Script_Functions.objTranslateTo( Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			Script_Functions.objSetLife( Obj11, 80 );
			Script_Functions.objPlaySoundEffect( Obj11, "cg000" );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj11, 255, 0, 20, 60 );
			
			Script_Functions.objPlaySoundEffect( Obj11, "swd006" );
			Script_Functions.objPlaySoundEffect( Obj11, "swd007" );
			Script_Functions.objPlaySoundEffect( Obj11, "swd008" );
			
			yield return new WaitForSeconds( 0.5f );
			
			if ( Attacker.IsDead() )
				yield break;
			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		/// <summary>
		/// Runs 0.6 s: two impact effects 0.1 s apart, then six flashes at 0.1 s intervals, cycling
		/// twice through white with -0.5, white with 3.0 and cyan with 3.0.
		/// </summary>
		protected System.Collections.IEnumerator SkillHit49958( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
		{
			GameObject Obj 		= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			// This holder gets life 180 on creation, while the SkillMagic holders receive 0 at
			// their end.
			Script_Functions.objSetLife( Obj, 180 );
			
			// Jitter is narrower here, at most 0.2, and is drawn once, so both impact effects
			// below share the same point.
			float ranfireX = Random.Range( -0.2f, 0.2f );
			float ranfireY = Random.Range( -0.2f, 0.2f );
			
			Vector3 Position = Vector3.zero;
			
			if ( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// 장풍 원형 
			GameObject SourceObj = Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position + new Vector3( ranfireX, ranfireY, 0.0f ) );
			// Scaled from 0.5 to 1.0 with the values 5 and 0, and given no objTranslateTo call,
			// unlike the other hit effects.
			Script_Functions.objSetScaleFade( objMehaviour, SourceObj, new Vector3( 0.5f, 0.5f, 0.5f ), new Vector3( 1.0f, 1.0f, 1.0f ), 5, 0 );
			
			Script_Functions.objPlaySoundEffect( SourceObj, "hit003" );
			
			yield return new WaitForSeconds( 0.1f );
			
			// Created 0.1 s after the first effect at the same jittered point, with scale 1.5,
			// life 30 and a smaller camera offset of 4.
			GameObject SourceObj2 = Script_Functions.objCreateObject( objMehaviour.transform, 700431, Position + new Vector3( ranfireX, ranfireY, 0.0f ) );
			Script_Functions.objSetScale( SourceObj2, new Vector3( 1.5f, 1.5f, 1.5f ) );
			Script_Functions.objSetLife( SourceObj2, 30 );
			Script_Functions.objTranslateTo( SourceObj2, Camera.mainCamera.gameObject, Vector3.back * 4.0f );
			
			// Each flash passes 0.1 as its last argument, matching the 0.1 s waits between them.
			// The triple starting here repeats once.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f );
			
			yield return new WaitForSeconds( 0.1f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f );
			
			yield return new WaitForSeconds( 0.1f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f );
			
			yield return new WaitForSeconds( 0.1f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f );
			
			yield return new WaitForSeconds( 0.1f );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f );
			
			yield return new WaitForSeconds( 0.1f );
			
			// No wait follows the last flash, so the coroutine ends as soon as this flash is
			// issued.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f );
		}
	}
}
