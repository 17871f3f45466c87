/*
 * Plays the timed animation, sound and effect sequences for skills 49986 to 49989. Each skill has
 * a SkillMagic coroutine and a SkillHit coroutine. The SkillMagic coroutines follow one path:
 * create an empty object with a life under the SkillShell, stop if the attacker is dead, add
 * sub-clips of a source clip and play them one after another, and attach two sword-slash trails
 * that share one loaded material. After the last wait they detach the trails and, only for a
 * living attacker, loop idle. The SkillHit coroutines find the defender's hurt tag, spawn an
 * impact with a scale fade and sound, flash the defender white, and finish without waiting.
 */
using System.Collections;
using UnityEngine;
using Solleren.Characters; 
using Oblefen.Defines;
using Oblefen.GameData;


/// <summary>
/// Skill script.
/// </summary>
namespace Effect.Function
{
	public partial class SkillScript
	{
		//  全段撃
		protected IEnumerator SkillMagic49986(
			SkillShell		objMehaviour,
			NPCCharacter	Attacker,
			NPCCharacter	Defender,
			Vector3			hitPosition,
			float			fAnimRate,
			_MAGICDATA_		pMagicData)
		{
			// Skill Shell
			GameObject		Obj				= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
						   
							// The shell object and its life are set before the dead check further
							// down, so they exist even when the coroutine exits early.
							Script_Functions.objSetLife( Obj, 120 );

			// Angle
			float			Angle			= Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			// All three factors start at 1, and only their sign changes. angleEx offsets the
			// thrust clone's x position. angleEx1 both offsets and mirrors the cloth effect.
			float			angleEx			= 1.0f;
			float			angleEx1		= 1.0f;
			float			angleEx2		= 1.0f;
			
			// This is an exact float comparison. Only a returned value of precisely 90.0 keeps the
			// factors at +1. Any other value, such as 89.9 or 270, turns every factor to -1.
			if		( Angle == 90.0f )
			{
						angleEx				*= 1.0f;
						angleEx1			*= 1.0f;
						angleEx2			*= 1.0f;
			}
			else
			{
						angleEx				*= -1.0f;
						angleEx1			*= -1.0f;
						angleEx2			*= -1.0f;
			}
			
			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						// In this skill the dead check comes after the angle is read but before
						// any animation or sound, so a dead attacker leaves only the shell object
						// behind.
						yield break;
			}

			// Animation.
			Script_Functions.objSetAnimation(		Attacker, 
												   "at001",  
											       WrapMode.ClampForever );

			// The speed of 40 is set on the attacker's view object before the at001 sub-clips are
			// played. SkillMagic49988 sets the same speed, and the at002-based skills 49987 and
			// 49989 never call this.
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 40 );

			// Adds at001_1 from at001 with bounds 0 and 8. The next call plays it by that name, so
			// it must be added first. The later sub-clips of this skill use 9 to 17 and 17 to 24.
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at001",
											 "at001_1",
											 (uint) 0, 
											 (uint) 8, 
											 false );

			// The fourth argument, 0.2f, is also passed when at001_2 is played. The at001_3 call
			// below omits it, and so do all of SkillMagic49988's calls.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at001_1",  
											       WrapMode.ClampForever, 
												   0.2f );
												
			// SoundEffect
			Script_Functions.objPlaySoundEffect(    Attacker.NPCObjectView.gameObject,
													"swd005",
													1.0f,
													false);
	
			// Wait
			yield return new WaitForSeconds( (float) 12 / 60 );

			//----------------------------------------------------------------------------------
			// てぬぐい.
			//----------------------------------------------------------------------------------
			if		( true )
			{
					// The cloth effect is placed relative to the attacker at x = angleEx1 (±1), y
					// 0, z -3.6. The constant condition above only scopes these locals, so the
					// block always runs.
					GameObject		Obj11			  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 
					                                                                   705005, 
																					   Attacker.NPCObjectView.gameObject, 
																					  new Vector3( angleEx1, 
																								   0.0f, 
																								  -3.6f ), 
																					   false );
	
							// Matrix
							Script_Functions.objSetScale(    Obj11, new Vector3( angleEx1 * 8.0f, 8.0f, 8.0f ) );
							// The x scale of angleEx1 * 8 from the line above is +8 at angle 90
							// and -8 otherwise, so the effect is mirrored horizontally to follow
							// the attacker's side.
							Script_Functions.objTranslateTo( Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
							
							// Life
							Script_Functions.objSetLife( Obj11, 40 );

							//SoundEffect
							Script_Functions.objPlaySoundEffect(   Obj11, "cg000", 1.0f, false );
			}

			// Wait
			yield return new WaitForSeconds( (float) 30 / 60 );

			// At001_2
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at001",
											 "at001_2",
											 (uint) 9, 
											 (uint) 17, 
											 false );

			// This plays frames 9 to 17 of at001. The waits of 12 and 30 sixtieths put this 42 /
			// 60 = 0.7 s after the coroutine started.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at001_2",
											       WrapMode.ClampForever, 
												   0.2f );

			// 斬撃.
			Material	useMaterial		= GData.dataLoadManager.LoadSlashMaterial(

											 790020, "790029");

			// SlashShader.
			GameObject	TempObj01		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT01,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// The second trail hangs on TAGPOINT02 with the same material and settings. Both
			// returned objects are kept so they can be detached after the last wait.
			GameObject	TempObj02		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT02,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			
			// The cast binds to 12 before the division, so this is 12f / 60 = 0.2 s. Plain integer
			// 12 / 60 would give 0 and the wait would end at once.
			yield return new WaitForSeconds( (float) 12 / 60 );

			//----------------------------------------------------------------------------------
			// 突き.
			//----------------------------------------------------------------------------------
			if		( true )
			{

					// The source effect is created at Vector3.zero. Only its clone is positioned,
					// aimed, scaled, faded and given a life. The clone sits at the attacker
					// position plus (angleEx * 1.5, 2.4, 0), so its x offset is +1.5 at angle 90
					// and -1.5 otherwise.
					GameObject	Obj4 =
					Script_Functions.objCreateObject( 
													  objMehaviour.transform,
													  701313,
													  Vector3.zero
													  );

							// Relative.
							GameObject	ObjTemp2		= Script_Functions.CloneObject(
																					   objMehaviour.transform,
																					   Obj4, 
																					   Attacker.NPCObjectView.gameObject.transform.position + 
																					   new Vector3( angleEx * 1.5f, 2.4f, 0.0f ) 
																					 );													

							// Direction.
							Script_Functions.objSetMoveDir( Attacker, 
  				  										    Defender,
													        ObjTemp2,
															Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward,
															9.0f,
															false );

							// Matrix.
							Script_Functions.objSetScale(    ObjTemp2, new Vector3( 6.0f, 6.0f, 6.0f ) );
							// The clone is given its direction from the attacker's rotation times
							// Vector3.forward with 9.0f just above. Here it gets life 80, against
							// the 120 set on the shell.
							Script_Functions.objSetLife(     ObjTemp2, 80 );
							// The translate is applied after scale and life, and before the fade
							// is added.
							Script_Functions.objTranslateTo( ObjTemp2, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

							// Alpha.
							Script_Functions.objSetMixerFadeOut( objMehaviour, ObjTemp2, 255, 0, 20, 60 );
	
							// SoundEffect.
							Script_Functions.objPlaySoundEffect(   ObjTemp2, "swd006", 1.0f, false );
							// Three sounds start on the clone in the same step, with no waits
							// between them.
							Script_Functions.objPlaySoundEffect(   ObjTemp2, "swd007", 1.0f, false );
							Script_Functions.objPlaySoundEffect(   ObjTemp2, "swd008", 1.0f, false );
			}

			// At001_3
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at001",
											 "at001_3",
											 (uint) 17, 
											 (uint) 24, 
											 false );

			// at001_3 starts at frame 17, which is also the end bound given for at001_2. This call
			// omits the 0.2f fourth argument.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at001_3",
											       WrapMode.ClampForever );

			// Wait.
			yield return new WaitForSeconds( (float) 30 / 60 );

			// SlashShader Detatch.
			Script_Functions.objDetach( TempObj01 );
			// Both trails are detached before the dead check, so the detach runs whether or not
			// the attacker died during the waits.
			Script_Functions.objDetach( TempObj02 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						// A dead attacker keeps whatever animation it has, because the idle loop
						// below is set only on a living one.
						yield break;
			}

			// Animation.
			Script_Functions.objSetAnimation(       Attacker, 
												    PLAY_ANIME.IDLE,
											        WrapMode.Loop, 
												    0.2f );

			// Total wait is 12 + 30 + 12 + 30 = 84 sixtieths, or 1.4 s, from start to idle.
			yield break;

		}


		//  全段の当り
		protected IEnumerator SkillHit49986(
			SkillShell		objMehaviour,
			NPCCharacter 	Attacker, 
			NPCCharacter 	Defender, 
			_MAGICDATA_		pMagicData,
			int				hitIndex )
		{
					// Jitter of up to ±0.3 on x and y moves each call's impact slightly off the
					// tag point. The hits of 49987 to 49989 use the exact tag position.
					float		ranfireX = UnityEngine.Random.Range( -0.3f, 0.3f );
					float		ranfireY = UnityEngine.Random.Range( -0.3f, 0.3f );

					// Position.
					Vector3	Position = new Vector3();

					// Avatars take the hurt tag from MODELTAGINDEX_PC, and every other type takes
					// it from MODELTAGINDEX_NPC. Position starts as (0, 0, 0) and is filled
					// through ref.
					if		( Defender.type == NPC_TYPE.AVATAR )
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_PC.TAGHURT );
					}
					else
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_NPC.TAGHURT );
					}

					//----------------------------------------------------------------------------------
					//光弾.
					//----------------------------------------------------------------------------------
					{
							// Create.
							GameObject	Obj1 =
							Script_Functions.objCreateObject( 
															  objMehaviour.transform,
															  700503,
															  Position + new Vector3( ranfireX, ranfireY, 0.0f ) );

							// Scale.
							Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 0.5f, 0.5f, 0.5f ), new Vector3( 1.0f, 1.0f, 1.0f ), 5, 0 );

							// SoundEffect
							Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1.0f, false );

							// The impact is created at the jittered point, and this translate is
							// applied after the scale fade and sound are set.
							Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
							
					}
					
					// Flash
					Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );

					// No wait is yielded, so the impact, sound and flash all start on the first
					// step and the coroutine ends there.
					yield break;

		}


		//  斬り上げ
		protected IEnumerator SkillMagic49987(
			SkillShell		objMehaviour,
			NPCCharacter	Attacker,
			NPCCharacter	Defender,
			Vector3			hitPosition,
			float			fAnimRate,
			_MAGICDATA_		pMagicData)
		{
			// Skill Shell
			GameObject		Obj				= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
						   
							// This shell has life 300, against 120 in the other three skills. Like
							// the others, it is created before the dead check.
							Script_Functions.objSetLife( Obj, 300 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						yield break;
			}

			//Entity.
			float Angle		= Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			// The magnitude is 2 here, not 1 as in 49986. It stays 2 at exactly 90 and becomes -2
			// otherwise. The effects below use it or its negation as an x offset.
			float angleEx	= 2.0f;
			
			if		( Angle == 90.0f )
			{
						angleEx		*= 1.0f;
			}
			else
			{
						angleEx		*= -1.0f;
			}

			// Animation.
			Script_Functions.objSetAnimation(		Attacker, 
												   "at002",  
											       WrapMode.ClampForever );
	
			// At0012
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at002",
											 "at002_1",
											 (uint) 0, 
											 (uint) 10, 
											 false );

			// This plays frames 0 to 10 of at002, and at002_2 later takes frames 11 to 20. No
			// animation speed is set in this skill.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at002_1",
											       WrapMode.ClampForever, 
												   0.2f );



			//----------------------------------------------------------------------------------
			// Defender progression circle.
			//----------------------------------------------------------------------------------
			if		( true )
			{
					// The circle is built relative to the defender, not the attacker, at x =
					// angleEx (±2). The explosions, sparks and smoke below use -angleEx around the
					// attacker instead. It gets a spin, a fade, life 120 and an objRotationWith
					// call that takes both characters.
					GameObject	Obj3 =
					Script_Functions.objCreateObjectRelative( 
															  objMehaviour.transform,
															  705007,
															  Defender.NPCObjectView.gameObject,
															  new Vector3( angleEx, 0.0f, 0.0f ),
															  false
															  );

							// Roll Animation.
							Script_Functions.objSetRotation( Obj3, Vector3.right, 10.0f, true );

							//  Matrix.
							Script_Functions.objSetScale(    Obj3, new Vector3( 8.0f, 8.0f, 8.0f ) );

							// Alpha.
							Script_Functions.objSetMixerFadeOut( objMehaviour, Obj3, 255, 0, 40, 90 );
							
							// Life.
							Script_Functions.objSetLife( Obj3, 120 );

							// Rotation.
							Script_Functions.objRotationWith ( Attacker, Defender, Obj3, new Vector3( 0.0f, 1.0f, 0.0f ), 0.02f, 360, false );

			}



			// Wait.
			yield return new WaitForSeconds( 30.0f / 60.0f );
	
			// At0012
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at002",
											 "at002_2",
											 (uint) 11, 
											 (uint) 20, 
											 false );

			// This starts after the 30 / 60 = 0.5 s wait and creates the trails in the same step.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at002_2",
											       WrapMode.ClampForever, 
												   0.2f );
			

			// 斬撃.
			Material	useMaterial		= GData.dataLoadManager.LoadSlashMaterial(

											 790020, "790029");

			// SlashShader.
			GameObject	TempObj01		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT01,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// Unlike 49989, the swd004 sound below plays on this trail object rather than on the
			// attacker's view object.
			GameObject	TempObj02		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT02,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// Fire SoundEffect
			Script_Functions.objPlaySoundEffect(   TempObj02, "swd004", 1.0f, false );

			// Wait.
			yield return new WaitForSeconds( 6.0f / 60.0f );

			//----------------------------------------------------------------------------------
			// 爆発.
			//----------------------------------------------------------------------------------
			{
					// Two explosions use the same effect at x = -angleEx around the attacker. This
					// one is at z 0 with scale 6. The second is at z -0.5 with scale 9.
					GameObject	Obj311 = 
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 705006,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx, 0.0f, 0.0f ),
															 false
															);

							// Matrix.
							Script_Functions.objSetScale(    Obj311, new Vector3( 6.0f, 6.0f, 6.0f ) );
							// Here the fade is set before the camera translate. For the second
							// explosion the order is reversed, but the fade arguments are the
							// same.
							Script_Functions.objSetMixerFadeOut( objMehaviour, Obj311, 255, 0, 20, 10 );
							Script_Functions.objTranslateTo( Obj311, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

							// SoundEffect
							Script_Functions.objPlaySoundEffect( Obj311, "bomb004", 1.0f, false );

					GameObject	Obj321 = 
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 705006,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx, 0.0f, -0.5f ),
															 false
															);

							// Matrix.
							Script_Functions.objSetScale(    Obj321, new Vector3( 9.0f, 9.0f, 9.0f ) );
							// This explosion is translated with Vector3.forward * 5, the opposite
							// direction vector to the first explosion's Vector3.back * 5.
							Script_Functions.objTranslateTo( Obj321, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
							Script_Functions.objSetMixerFadeOut( objMehaviour, Obj321, 255, 0, 20, 10 );
			}

			//----------------------------------------------------------------------------------
			// 火花.
			//----------------------------------------------------------------------------------
			{
					// Spark x is -angleEx * ranfireX1. At angle 90, angleEx is 2 and x falls
					// between -3.0 and -2.0. Otherwise it falls between 2.0 and 3.0.
					float		ranfireX1 = UnityEngine.Random.Range( 1.0f, 1.5f );
					float		ranfireY1 = UnityEngine.Random.Range( -0.5f, -1.5f );
					
					GameObject	Obj1 =
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 700417,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx * ranfireX1, ranfireY1, 0.0f ),
															 false
															 );

					Script_Functions.objSetScale(    Obj1, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					// SoundEffect
					Script_Functions.objPlaySoundEffect( Obj1, "swd006", 1.0f, false );
					// Only the first spark plays sounds (swd006 and stp006). The other two are
					// silent.
					Script_Functions.objPlaySoundEffect( Obj1, "stp006", 1.0f, false );


					// Each spark redraws its offsets, so the three land at separate random points.
					ranfireX1 = UnityEngine.Random.Range( 1.0f, 1.5f );
					ranfireY1 = UnityEngine.Random.Range( -0.5f, -1.5f );

					GameObject	Obj12 =
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 700417,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx * ranfireX1, ranfireY1, 0.0f ),
															 false
															 );

					Script_Functions.objSetScale(    Obj12, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					ranfireX1 = UnityEngine.Random.Range( 1.0f, 1.5f );
					ranfireY1 = UnityEngine.Random.Range( -0.5f, -1.5f );

					GameObject	Obj13 =
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 700417,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx * ranfireX1, ranfireY1, 0.0f ),
															 false
															 );

					Script_Functions.objSetScale(    Obj13, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj13, Camera.mainCamera.gameObject, Vector3.back * 5.0f );



			}
			// Wait.
			yield return new WaitForSeconds( 6.0f / 60.0f );

			//----------------------------------------------------------------------------------
			// 煙.
			//----------------------------------------------------------------------------------
			{
					// Smoke spreads wider than the sparks. The x magnitude runs from 2 × 0.2 = 0.4
					// up to 2 × 2.0 = 4.0, on the same side as the sparks because it also uses
					// -angleEx. All puffs reuse effect 700417 with scale 5.
					float		ranfireX = UnityEngine.Random.Range( 0.2f, 2.0f );
					float		ranfireY = UnityEngine.Random.Range( -0.0f, -3.5f );

					GameObject	Obj1 =
					Script_Functions.objCreateObjectRelative( 
													 objMehaviour.transform,
													 700417,
													 Attacker.NPCObjectView.gameObject,
													 new Vector3( -angleEx * ranfireX, ranfireY, 0.0f ),
													 false
													 );

					Script_Functions.objSetScale(    Obj1, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					// SoundEffect
					Script_Functions.objPlaySoundEffect( Obj1, "swd006", 1.0f, false );

					// Each of the five puffs redraws x and y before it is created. Only the first
					// puff plays a sound.
					ranfireX = UnityEngine.Random.Range( 0.2f, 2.0f );
					ranfireY = UnityEngine.Random.Range( -0.0f, -3.5f );

					GameObject	Obj2 =
					Script_Functions.objCreateObjectRelative( 
													 objMehaviour.transform,
													 700417,
													 Attacker.NPCObjectView.gameObject,
													 new Vector3( -angleEx * ranfireX, ranfireY, 0.0f ),
													 false
													 );

					Script_Functions.objSetScale(    Obj2, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					ranfireX = UnityEngine.Random.Range( 0.2f, 2.0f );
					ranfireY = UnityEngine.Random.Range( -0.0f, -3.5f );

					GameObject	Obj3 =
					Script_Functions.objCreateObjectRelative( 
													 objMehaviour.transform,
													 700417,
													 Attacker.NPCObjectView.gameObject,
													 new Vector3( -angleEx * ranfireX, ranfireY, 0.0f ),
													 false
													 );

					Script_Functions.objSetScale(    Obj3, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					ranfireX = UnityEngine.Random.Range( 0.2f, 2.0f );
					ranfireY = UnityEngine.Random.Range( -0.0f, -3.5f );

					GameObject	Obj4 =
					Script_Functions.objCreateObjectRelative( 
													 objMehaviour.transform,
													 700417,
													 Attacker.NPCObjectView.gameObject,
													 new Vector3( -angleEx * ranfireX, ranfireY, 0.0f ),
													 false
													 );

					Script_Functions.objSetScale(    Obj4, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj4, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					ranfireX = UnityEngine.Random.Range( 0.2f, 2.0f );
					ranfireY = UnityEngine.Random.Range( -0.0f, -3.5f );

					GameObject	Obj5 =
					Script_Functions.objCreateObjectRelative( 
													 objMehaviour.transform,
													 700417,
													 Attacker.NPCObjectView.gameObject,
													 new Vector3( -angleEx * ranfireX, ranfireY, 0.0f ),
													 false
													 );

					Script_Functions.objSetScale(    Obj5, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj5, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
					
					// The last effect of this block sits at a fixed x = -angleEx with no random
					// part. It is scaled to 20 and translated with Vector3.forward, like the
					// second explosion.
					GameObject	Obj6 =
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 701803,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx, 0.0f, 0.0f ),
															 false
															);
					
							// Matrix.
							Script_Functions.objSetScale( Obj6, new Vector3( 20.0f, 20.0f, 20.0f ) );
							Script_Functions.objSetMixerFadeOut( objMehaviour, Obj6, 255, 0, 20, 0 );

							Script_Functions.objTranslateTo( Obj6, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
			}

			// Wait.
			yield return new WaitForSeconds( 30.0f / 60.0f );

			// SlashShader Detatch.
			Script_Functions.objDetach( TempObj01 );
			// The trails are detached after 30 + 6 + 6 + 30 = 72 sixtieths, or 1.2 s. This comes
			// before the dead check, so it runs whether the attacker lives or not.
			Script_Functions.objDetach( TempObj02 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						// The idle loop with the 0.2f fourth argument is set only when the
						// attacker is still alive.
						yield break;
			}

			// Animation.
			Script_Functions.objSetAnimation(       Attacker, 
												    PLAY_ANIME.IDLE,
											        WrapMode.Loop, 
												    0.2f );

		}

		//  斬り上げの当り
		protected IEnumerator SkillHit49987(
			SkillShell		objMehaviour,
			NPCCharacter 	Attacker, 
			NPCCharacter 	Defender, 
			_MAGICDATA_		pMagicData,
			int				hitIndex )
		{
					// Position.
					Vector3	Position = new Vector3();

					// This matches SkillHit49986 except that the impact is placed at the exact tag
					// position, with no random jitter.
					if		( Defender.type == NPC_TYPE.AVATAR )
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_PC.TAGHURT );
					}
					else
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_NPC.TAGHURT );
					}
					
					//----------------------------------------------------------------------------------
					//光弾.
					//----------------------------------------------------------------------------------
					{
							// Create.
							GameObject	Obj1 =
							Script_Functions.objCreateObject( 
															  objMehaviour.transform,
															  700503,
															  Position );

							// Scale.
							Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 0.5f, 0.5f, 0.5f ), new Vector3( 1.0f, 1.0f, 1.0f ), 5, 0 );

							// SoundEffect
							Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1.0f, false );

							Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
							
					}
					
					// Flash
					Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );

					// No wait is yielded, so everything starts on the first step and the coroutine
					// ends there.
					yield break;

		}



		//  片手突き
		protected IEnumerator SkillMagic49988(
			SkillShell		objMehaviour,
			NPCCharacter	Attacker,
			NPCCharacter	Defender,
			Vector3			hitPosition,
			float			fAnimRate,
			_MAGICDATA_		pMagicData)
		{
			// Skill Shell
			GameObject		Obj				= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
						   
							// The shell gets life 120 and is created before the dead check, as in
							// 49986.
							Script_Functions.objSetLife( Obj, 120 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						yield break;
			}

			// Animation.
			Script_Functions.objSetAnimation(		Attacker, 
												   "at001",  
											       WrapMode.ClampForever );

			// This uses the same speed of 40 and the same at001_1 bounds, 0 to 8, as 49986. No
			// angle factor is read, because nothing here is placed with an x offset.
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 40 );

			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at001",
											 "at001_1",
											 (uint) 0, 
											 (uint) 8, 
											 false );

			Script_Functions.objSetAnimation(       Attacker, 
												   "at001_1",  
											       WrapMode.ClampForever );
												
			// SoundEffect
			Script_Functions.objPlaySoundEffect(    Attacker.NPCObjectView.gameObject,
													"swd005",
													1.0f,
													false);

			// Wait
			yield return new WaitForSeconds( (float) 12 / 60 );

			// At001_2
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at001",
											 "at001_2",
											 (uint) 9, 
											 (uint) 24, 
											 false );

			// at001_2 here spans 9 to 24, covering in one clip what 49986 splits into at001_2 (9
			// to 17) and at001_3 (17 to 24). None of this method's objSetAnimation calls pass a
			// fourth argument.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at001_2",
											       WrapMode.ClampForever );

			// SoundEffect
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "swd001", 1.0f, false );

			// 斬撃.
			Material	useMaterial		= GData.dataLoadManager.LoadSlashMaterial(

											 790020, "790029");

			// SlashShader.
			GameObject	TempObj01		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT01,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// Apart from these two trails and the shell, this coroutine spawns no effect objects.
			GameObject	TempObj02		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT02,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// Wait.
			yield return new WaitForSeconds( 24.0f / 60.0f );

			// SlashShader Detatch.
			Script_Functions.objDetach( TempObj01 );
			// The trails are detached after 12 + 24 = 36 sixtieths, or 0.6 s. This comes before
			// the dead check, so it runs whether the attacker lives or not.
			Script_Functions.objDetach( TempObj02 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						// On death the coroutine ends without setting idle, and the idle call
						// below passes no fourth argument.
						yield break;
			}

			// Animation.
			Script_Functions.objSetAnimation(       Attacker, 
												    PLAY_ANIME.IDLE,
											        WrapMode.Loop );
		}

		//  片手突きの当り
		protected IEnumerator SkillHit49988(
			SkillShell		objMehaviour,
			NPCCharacter 	Attacker, 
			NPCCharacter 	Defender, 
			_MAGICDATA_		pMagicData,
			int				hitIndex )
		{
					// Position.
					Vector3	Position = new Vector3();

					// This hit uses impact 700310 and sound hit000, where the 49986 and 49987 hits
					// use 700503 and hit003. The tag choice by defender type is the same.
					if		( Defender.type == NPC_TYPE.AVATAR )
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_PC.TAGHURT );
					}
					else
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_NPC.TAGHURT );
					}
					
					//----------------------------------------------------------------------------------
					//打撃.
					//----------------------------------------------------------------------------------
					{
							// Create.
							GameObject	Obj1 =
							Script_Functions.objCreateObject( 
															  objMehaviour.transform,
															  700310,
															  Position );

							// Scale.
							Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 0.5f, 0.5f, 0.5f ), new Vector3( 1.0f, 1.0f, 1.0f ), 5, 0 );

							Script_Functions.objPlaySoundEffect( Obj1, "hit000", 1.0f, false );

							// The translate is applied after the scale fade and sound, matching
							// the other hit coroutines.
							Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
					}

					// Flash
					Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );

					yield break;

		}


		//  両手突き
		protected IEnumerator SkillMagic49989(
			SkillShell		objMehaviour,
			NPCCharacter	Attacker,
			NPCCharacter	Defender,
			Vector3			hitPosition,
			float			fAnimRate,
			_MAGICDATA_		pMagicData)
		{
			// Skill Shell
			GameObject		Obj				= Script_Functions.objCreateEmptyObject( objMehaviour.transform );
						   
							// The shell gets life 120 and is created before the dead check.
							Script_Functions.objSetLife( Obj, 120 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						yield break;
			}

			//Entity.
			float Angle		= Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			// This is the same ±2 factor as 49987. Here it only sets the x offset of the two
			// sparks below.
			float angleEx	= 2.0f;
			
			if		( Angle == 90.0f )
			{
						angleEx		*= 1.0f;
			}
			else
			{
						angleEx		*= -1.0f;
			}

			// Animation.
			Script_Functions.objSetAnimation(		Attacker, 
												   "at002",  
											       WrapMode.ClampForever );
	
			// At0012
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at002",
											 "at002_1",
											 (uint) 0, 
											 (uint) 10, 
											 false );

			// at002_1 plays with the 0.2f fourth argument, then swd005 sounds and an 18 / 60 = 0.3
			// s wait follows. That wait is shorter than the 30 / 60 used by 49987.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at002_1",
											       WrapMode.ClampForever, 
												   0.2f );

			// SoundEffect
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "swd005", 1.0f, false );

			// Wait.
			yield return new WaitForSeconds( 18.0f / 60.0f );

			// At0012
			Script_Functions.objAddClipAnim( 
											 Attacker, 
											 "at002",
											 "at002_2",
											 (uint) 11, 
											 (uint) 20, 
											 false );

			// This plays frames 11 to 20 of at002. The trails are attached in the same step,
			// before the next wait.
			Script_Functions.objSetAnimation(       Attacker, 
												   "at002_2",
											       WrapMode.ClampForever, 
												   0.2f );
			
			// 斬撃.
			Material	useMaterial		= GData.dataLoadManager.LoadSlashMaterial(

											 790020, "790029");

			// SlashShader.
			GameObject	TempObj01		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT01,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// The swd004 sound below plays on the attacker's view object once both trails exist.
			GameObject	TempObj02		= Script_Functions.objAddSwordSlash( 
																			 Attacker, 
																			 MODELTAGINDEX_NPC.TAGPOINT02,
																			 0.6f, 
																			 0, 
																			 0.6f, 
																			 true,  
																			 0,
																			 useMaterial,
																			 Vector3.forward );

			// Fire SoundEffect
			Script_Functions.objPlaySoundEffect(   Attacker.NPCObjectView.gameObject, "swd004", 1.0f, false );

			// Wait.
			yield return new WaitForSeconds( 12.0f / 60.0f );

			//----------------------------------------------------------------------------------
			// 火花.
			//----------------------------------------------------------------------------------
			{
					// The offsets are fixed, not random. At angle 90 the two sparks sit at x = -2
					// × 1.1 = -2.2 and -2 × 0.9 = -1.8, both at y -0.7. Otherwise they sit at +2.2
					// and +1.8.
					float		ranfireX1 = 1.1f;
					float		ranfireY1 = -0.7f;
					
					GameObject	Obj1 =
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 700417,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx * ranfireX1, ranfireY1, 0.0f ),
															 false
															 );

					Script_Functions.objSetScale(    Obj1, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

					// SoundEffect
					Script_Functions.objPlaySoundEffect( Obj1, "swd006", 1.0f, false );
					// Only the first spark carries sound. The second is created silent.
					Script_Functions.objPlaySoundEffect( Obj1, "stp006", 1.0f, false );

					ranfireX1 = 0.9f;
					ranfireY1 = -0.7f;

					GameObject	Obj12 =
					Script_Functions.objCreateObjectRelative( 
															 objMehaviour.transform,
															 700417,
															 Attacker.NPCObjectView.gameObject,
															 new Vector3( -angleEx * ranfireX1, ranfireY1, 0.0f ),
															 false
															 );

					Script_Functions.objSetScale(    Obj12, new Vector3( 5.0f, 5.0f, 5.0f ) );
					Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			}


			// Wait.
			yield return new WaitForSeconds( 18.0f / 60.0f );

			// SlashShader Detatch.
			Script_Functions.objDetach( TempObj01 );
			// The trails are detached after 18 + 12 + 18 = 48 sixtieths, or 0.8 s. This comes
			// before the dead check, so it runs for a dead attacker too.
			Script_Functions.objDetach( TempObj02 );

			// Dead Check.
			if		( Attacker.IsDead() == true )
			{
						// A dead attacker is left without the idle loop.
						yield break;
			}

			// Animation.
			Script_Functions.objSetAnimation(       Attacker, 
												    PLAY_ANIME.IDLE,
											        WrapMode.Loop, 
												    0.2f );

		}

		//  両手突きの当り
		protected IEnumerator SkillHit49989(
			SkillShell		objMehaviour,
			NPCCharacter 	Attacker, 
			NPCCharacter 	Defender, 
			_MAGICDATA_		pMagicData,
			int				hitIndex )
		{
					// Position.
					Vector3	Position = new Vector3();

					// This matches SkillHit49988 throughout: the same tag choice, impact 700310,
					// scale fade arguments, hit000 sound and white flash.
					if		( Defender.type == NPC_TYPE.AVATAR )
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_PC.TAGHURT );
					}
					else
					{
								Script_Functions.objGetTagPosition( ref Position, 
																	Defender,
																	MODELTAGINDEX_NPC.TAGHURT );
					}

					//----------------------------------------------------------------------------------
					//打撃.
					//----------------------------------------------------------------------------------
					{
							// Create.
							GameObject	Obj1 =
							Script_Functions.objCreateObject( 
															  objMehaviour.transform,
															  700310,
															  Position );

							// Scale.
							Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 0.5f, 0.5f, 0.5f ), new Vector3( 1.0f, 1.0f, 1.0f ), 5, 0 );

							Script_Functions.objPlaySoundEffect( Obj1, "hit000", 1.0f, false );

							Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
					}

					// Flash
					Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );

					// No wait is yielded, so the coroutine finishes on its first step.
					yield break;

		}

	}

}
