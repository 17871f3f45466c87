/*
 * Plays the player character's three-stage attack as two coroutines of the partial SkillScript
 * class. SkillMagic49959 takes the attacker through two cuts of the at002 clip and attaches a
 * sword slash. It then spawns two effects mirrored by facing and returns the attacker to a looping
 * idle after 1.4 seconds of waits in total. SkillHit49959 places an impact effect with a small
 * random offset at the defender's hurt tag and flashes the defender.
 */
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
	public partial class SkillScript {

		//主角9喵三段技
		protected IEnumerator SkillMagic49959(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
            Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition, float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife( Obj, 300 );

			// angleEx turns facing into a signed factor: an angle of exactly 90 gives 0.9 and
			// anything else gives -0.9, because the float comparison is exact.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			
			if( Angle == 90.0f )
			{
				angleEx *= 0.9f;
			}
			else
			{
				angleEx *= -0.9f;
			}

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            // Frames 0 to 8 become at002_1 and frames 9 to 13 later become at002_2, so the two
            // cuts split the swing without overlap.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 8);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.5f);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790034");
            // The slash is tied to TAGPOINT01 and stays until objDetach at the end, after 0.9 s of
            // further waits.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01,
                                                                              2.0f, 0.0f, 0.4f, true, 0, useMaterial, Vector3.forward);
			Script_Functions.objPlaySoundEffect( TempObj01, "swd021", 1.0f, false);


            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 13);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
            Script_Functions.objPlaySoundEffect(TempObj01, "sht025", 1.0f, false);
			yield return new WaitForSeconds( 0.1f );

			// With facing 90 (angleEx 0.9), the offset x is -1.08 and the scale x is -2.25. For
			// the other facing both flip to +1.08 and +2.25, which keeps the effect on the
			// attacker's side.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                                                                                 705036, Attacker.NPCObjectView.gameObject,
                                                                                 new Vector3(-angleEx * 1.2f, 0.7f, -0.4f), false);

	        Script_Functions.objSetScale(Obj1, new Vector3(-angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife( Obj1, 55 );

			yield return new WaitForSeconds( 0.1f );
            GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                                                                                 705037, Attacker.NPCObjectView.gameObject,
                                                                                 new Vector3(-angleEx * 2.3f, 0.0f, -2.3f), false);
            // Obj2 scales x by +angleEx (5.4 for facing 90) while Obj1 uses -angleEx, so the two
            // effects are mirrored against each other.
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 6.0f, 6.0f, 6.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 40);
			Script_Functions.objPlaySoundEffect( Obj2, "cg039", 1.0f, false);


			yield return new WaitForSeconds( 0.7f );
		
			Script_Functions.objDetach( TempObj01 );			
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
		}

		//主角9喵三段技
		protected IEnumerator SkillHit49959(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex)
		{
			
            // A jitter of up to 0.2 on x and y spreads repeated hits around the hurt tag, while z
            // stays at the tag's depth.
            float ranfireX = Random.Range(-0.2f, 0.2f);
			float ranfireY = Random.Range(-0.2f, 0.2f);
			Vector3 Position = Vector3.zero;
			// Avatars and other characters use different tag index sets, so the hurt tag is looked
			// up with the set that matches the defender's type.
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
			}
						
			GameObject Obj = Script_Functions.objCreateObject( objMehaviour.transform, 700503,
                                                                                 Position + new Vector3(ranfireX, ranfireY, 0.0f) )  ;

			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj, "hit003", 1.0f, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);

			yield break;

		}
	}
}
