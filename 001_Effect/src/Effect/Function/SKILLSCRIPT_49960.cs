/*
 * Plays an NPC's three-stage attack with two coroutines. SkillMagic49960 checks that the attacker
 * is alive and runs a sped-up windup cut of at002 with a startup effect. After half a second it
 * adds a slash on a hair bone and the strike cut, then returns to idle and ends Obj. SkillHit49960
 * drops an impact effect at the defender's hurt tag, flashes the defender and parents the effect
 * to the defender.
 */
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
	public partial class SkillScript {

		//怪151喵三段技
		protected IEnumerator SkillMagic49960(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition, float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			// A dead attacker ends the skill before any animation, effect or sound starts.
			if( Attacker.IsDead() )
				yield break;

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            // Frames 0 to 14 form the windup cut and frames 15 to 20 form the strike cut, so
            // together they cover frames 0 through 20 in order.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 14);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            // Speed 20 is set just after the windup cut starts, and this coroutine never resets
            // it.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20); 
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700419,
                                                                                 Attacker.NPCObjectView.gameObject,
                                                                                 new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(Obj2, new Vector3(3, 3, 3));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 30);
            Script_Functions.objSetLife(Obj2, 60);



			yield return new WaitForSeconds( 0.5f );

            // This slash hangs off the named bone Bone_hair_04 rather than a tag index. It points
            // along Vector3.left and is detached after the 0.5 s wait that follows.
            GameObject Slash = Script_Functions.objAddSwordSlash(Attacker, "Bone_hair_04",
                                                                          0.5f, 0.0f, 0.8f, true, 0, GData.dataLoadManager.LoadSlashMaterial(790030, "790030"), Vector3.left);

			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 15, 20 );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.3f );			
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "act005", 1.0f, false);			
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "swd019", 1.0f, false);
			yield return new WaitForSeconds( 0.5f );
		
			Script_Functions.objDetach( Slash );

			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			// Obj is given life 0 only after the attacker is back in idle.
			Script_Functions.objSetLife( Obj, 0 );
		}

		//怪151喵三段技
		protected IEnumerator SkillHit49960(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,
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
						
			// No jitter is added, so every hit of this skill spawns at the exact hurt-tag
			// position.
			GameObject Obj = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position )  ;

			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj, "hit001", 1.0f, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);

			// The effect is placed and moved toward the camera first, and only then tied to the
			// defender's view object with argument 3.
			Script_Functions.objAddChild( Obj, Defender.NPCObjectView.gameObject, 3 );

			yield break;

		}
	}
}
