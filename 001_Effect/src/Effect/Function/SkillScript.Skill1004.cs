/*
 * Plays skill 1004 in two coroutines. SkillMagic1004 freezes the attacker briefly at the start of
 * its animation, releases it, then spawns one effect on the defender and returns to idle after 1.0
 * second in total. SkillHit1004 takes a hurt point that depends on the defender type, adds a small
 * random jitter, spawns a hit effect there, flashes the defender and plays a sound. SkillCast1004
 * only yields one frame.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
namespace Effect.Function
{
	public partial class SkillScript
	{
		protected IEnumerator SkillCast1004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillMagic1004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 240);
			Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever);	
			// A speed of 0 holds the attacker on the clip's first pose for the 0.2 second wait.
			// objResetAnimationSpeed must follow, or the animation stays frozen.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			yield return new WaitForSeconds(0.2f);	
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			// 0.2 + 0.3 = 0.5 seconds pass before the effect appears on the defender.
			yield return new WaitForSeconds(0.3f);	
			// Placed relative to the defender view, not the attacker, at 1.5 units below it.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform , 701003 , Defender.NPCObjectView.gameObject , new Vector3(0, -1.5f, 0) , false );
			Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);	
			Script_Functions.objSetAnimaSpeed(Obj1, 40);	

			// Idle returns 0.5 seconds after the effect, 1.0 second after the start.
			yield return new WaitForSeconds(0.5f);	
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			yield return null;
		}
		
		protected IEnumerator SkillHit1004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Random.Range with float bounds includes both ends, so each axis moves by between
			// -0.2 and 0.2. For example, 0.1 and -0.15 put the effect at Position + (0.1, -0.15,
			// 0).
			float ranfireX=Random.Range(-0.2f,0.2f);
			float ranfireY=Random.Range(-0.2f,0.2f);
			// objGetTagPosition fills this by ref; zero is only the starting value.
			Vector3 Position=Vector3.zero;
			// Avatars and other NPC types use different tag index enums for the same hurt point,
			// so the defender type selects which one to read.
			if (Defender.type==NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT  );						
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT  );						
			}
			// Z gets no jitter, so only the screen-plane position varies between hits.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020 , Position + new Vector3(ranfireX,ranfireY,0));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2,1,0.2f);	
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);	
			yield return null;
		}		
	}
}
