/*
 * Coroutine pairs for three more NPC skills, plus a timed spawner. Each SkillMagic coroutine cuts
 * sub-clips from a base attack clip with objAddClipAnim and cross-fades into them between
 * WaitForSeconds pauses. Along the way it adds slashes or effects tied to the attacker. It
 * finishes by returning to the looping IDLE animation and giving its Obj life 0. Each SkillHit
 * coroutine reads the defender's hurt tag, picking the PC or NPC tag set by whether the defender
 * is an AVATAR. It spawns impact effects there and flashes the defender, all without waiting.
 * Blin49964 spawns small effects at the attacker's tag point at a fixed interval over a span
 * measured on GData.gameMainTotalTime.
 */
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
	public partial class SkillScript {

		//怪151喵双连百裂斩
		protected IEnumerator SkillMagic49961(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition, float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			// The death check comes before any animation, so a dead attacker plays nothing.
			if( Attacker.IsDead() )
				yield break;

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever, 0.0f);
            // at001 starts, jumps to normalized time 1/12 (about 0.083 of the clip) and is frozen
            // with speed 0, so the attacker holds that pose through the 0.3 s charge effect.
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "at001", 1.0f / 12);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700419,
                                                                                 Attacker.NPCObjectView.gameObject,
                                                                                new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(Obj2, new Vector3(3, 3, 3));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 20);
            // The charge effect gets life 30, half of the 60 that SkillMagic49960 gives the same
            // effect id, to match the shorter 0.3 s hold.
            Script_Functions.objSetLife(Obj2, 30);


			yield return new WaitForSeconds( 0.3f );


            // The speed 0 used for the held pose is cleared before the strike cut of frames 2 to 8
            // starts, and speed 10 is then applied to that cut.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 2, 8 );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.2f );
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10); 
	
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790032");
            // The three slashes share one material and TAGPOINT02 and differ only in direction:
            // straight back, and back tilted 0.5 up or down on y, which spreads them into a fan.
            // Only the first one plays the swing sound.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT02,
                                                                              1.5f, 0f, 0.3f, true, 0, useMaterial, Vector3.back);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT02,
                                                                              1.5f, 0f, 0.3f, true, 0, useMaterial, Vector3.back + new Vector3(0, 0.5f, 0));
            GameObject TempObj03 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT02,
                                                                              1.5f, 0f, 0.3f, true, 0, useMaterial, Vector3.back + new Vector3(0, -0.5f, 0));
			Script_Functions.objPlaySoundEffect( TempObj01, "swd002", 1.0f, false);
			yield return new WaitForSeconds( 0.5f );
			
			// This check comes after the 0.5 s wait, so if the attacker dies during the strike the
			// coroutine ends before the detaches, the idle and Obj's life 0.
			if( Attacker.IsDead() )
				yield break;
		
			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objDetach( TempObj02 );
			Script_Functions.objDetach( TempObj03 );			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}

		//怪151喵双连百裂斩
		protected IEnumerator SkillHit49961(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex)
		{
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife( Obj, 300 );
			
			// Facing gives angleEx +1 for an angle of exactly 90 and -1 otherwise, and it is used
			// to mirror Obj2 below.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			
			if( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
			// The jitter of up to 0.3 on x and y applies only to Obj11, while Obj1 and Obj2 use
			// the unjittered positions.
			float ranfireX = Random.Range( -0.3f, 0.3f );
			float ranfireY = Random.Range( -0.3f, 0.3f );
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
			}
						
			GameObject Obj11 = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position + new Vector3( ranfireX, ranfireY, 0.0f ) )  ;
			Script_Functions.objPlaySoundEffect( Obj11, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5);

			// Obj1 shares the raw hurt-tag position, is enlarged 1.5 times and gets its own hit
			// sound, so each hit plays two sounds.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700605, Position )  ;
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objPlaySoundEffect( Obj1, "hit004", 1.0f, false);
						
			// With facing 90 (angleEx 1), Obj2 sits at offset (-1, 0, -0.5) from the defender and
			// is scaled to (-2, 2, 2). The other facing gives (1, 0, -0.5) and (2, 2, 2). It is
			// moved 6 back, one more than the other two effects.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700606, Defender.NPCObjectView.gameObject,
                                                                                 new Vector3(angleEx * -1, 0.0f, -0.5f), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 6);
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 2, 2, 2));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 10);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);


			yield break;

		}

		//怪152喵燃疾斩
		protected IEnumerator SkillMagic49962(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition, float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			
			if( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
			
            // The windup uses frames 0 to 6 of at001 and plays during the 0.3 s wait.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 6);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700419,
                                                                                 Attacker.NPCObjectView.gameObject,
                                                                                new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(Obj2, new Vector3(3, 3, 3));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 30);

			yield return new WaitForSeconds( 0.3f );

            // The same at001_2 cut (frames 7 to 12) is re-added and re-entered five times, each
            // followed by a 0.1 s wait, which gives 0.5 s of repeated strikes in all.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			yield return new WaitForSeconds( 0.1f );
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			yield return new WaitForSeconds( 0.1f );
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			yield return new WaitForSeconds( 0.1f );
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 12);
			Script_Functions.objSetAnimation( Attacker, "at001_2", WrapMode.ClampForever, 0.1f );
			yield return new WaitForSeconds( 0.1f );
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 12);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			yield return new WaitForSeconds( 0.1f );
			// The finisher cuts frames 4 to 12 from at002, a different clip from the at001
			// strikes.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 4, 12 );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );
			
			// A dead attacker stops here without returning to idle or giving Obj life 0. Otherwise
			// the finisher gets 0.5 s more.
			if( Attacker.IsDead() )
				yield break;
				
			yield return new WaitForSeconds( 0.5f );

			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}

		//怪152喵燃疾斩
		protected IEnumerator SkillHit49962(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex)
		{
			
			Vector3 Position = Vector3.zero;

			// Each spark lands within 0.2 of the hurt tag on x and y.
			float ranfireX = Random.Range( -0.2f, 0.2f );
			float ranfireY = Random.Range( -0.2f, 0.2f );
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
			}
						
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position + new Vector3( ranfireX, ranfireY, 0.0f ) )  ;
			Script_Functions.objPlaySoundEffect( Obj1, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);


			yield break;

		}
		//怪153喵冲锋突击
		protected IEnumerator SkillMagic49963(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition, float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			// angleEx is +1 for an angle of exactly 90 and -1 otherwise, and it both positions and
			// mirrors Obj20 below.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			
			if( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			

			if( Attacker.IsDead() )
				yield break;
			
			if( Attacker.IsDead() )
				yield break;


            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 10);
            Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.2f);

			yield return new WaitForSeconds( 0.3f );

            // For facing 90, Obj20 sits at (0.5, 0.8, 0) from the attacker and is scaled to (-1.5,
            // 1.5, 1.5); the other facing flips both x values. Unlike the other relative spawns
            // here, it passes true as the last argument and is moved 15 back instead of 5.
            GameObject Obj20 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705035,
                                                                                  Attacker.NPCObjectView.gameObject,
                                                                                  new Vector3(angleEx * 0.5f, 0.8f, 0), true);
            Script_Functions.objSetScale(Obj20, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj20, Camera.mainCamera.gameObject, Vector3.back * 15);
			Script_Functions.objPlaySoundEffect( Obj20, "sht021", 1.0f, false);

			yield return new WaitForSeconds( 0.1f );
            // Frames 11 to 16 follow the windup's frames 0 to 10, so the two cuts cover frames 0
            // through 16 with no gap.
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 11, 16);
            Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds( 0.3f );
			
			// If the attacker dies during the last 0.3 s, idle is not set and Obj keeps its life.
			if( Attacker.IsDead() )
				yield break;
		
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife( Obj, 0 );
		}

		//怪153喵冲锋突击
		protected IEnumerator SkillHit49963(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex)
		{
			
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
			}
						
			// No jitter is added, so every hit spawns at the exact hurt-tag position.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700017, Position )  ;
			Script_Functions.objPlaySoundEffect( Obj1, "hit014", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			yield break;
		}
		//怪154隠魔技
		protected IEnumerator Blin49964(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			float time,float deltatime)
		{
			// now fixes the start of the window. The loop runs while the total time stays below
			// now + time, and lasttime holds the last interval boundary passed.
			float now = GData.gameMainTotalTime;
			float lasttime = now; 
			while( GData.gameMainTotalTime < (now + time) )
			{
				// The coroutine yields only in this branch, so deltatime must be positive. With
				// zero or less, lasttime never gets ahead of the current time and the loop never
				// yields, so it does not end within the frame.
				if( GData.gameMainTotalTime < (lasttime + deltatime))
				{
					yield return null;
					continue;
				}
				// lasttime advances by deltatime rather than jumping to the current time, so a
				// long frame catches up. With now 10 and deltatime 0.2, a frame that jumps from
				// 10.1 to 10.5 spawns for the 10.2 and 10.4 boundaries in that same frame, then
				// yields at the 10.6 check. With time 1, the 11.0 boundary falls outside the
				// window.
				lasttime += deltatime;

				Vector3 Position = Vector3.zero;
				if( Attacker.type == Solleren.Characters.NPC_TYPE.AVATAR )
				{
					Script_Functions.objGetTagPosition( ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01 );
				}
				else
				{
					Script_Functions.objGetTagPosition( ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01 );
				}
				
				Script_Functions.objGetTagPosition( ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT02 );

				// Each spawned effect is half size and gets life 10, so the effects from earlier
				// intervals fade while new ones appear.
				GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700431, Position );
				Script_Functions.objSetLife( Obj1,10);
                Script_Functions.objSetScale(Obj1, new Vector3(0.5f, 0.5f, 0.5f));
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			}

				


			yield break;
		}
	}
}
