/*
 * SkillHit51001 creates a hit effect at the defender's hurt tag point, flashes the defender, plays
 * a hit sound and pulls the effect toward the camera. It finishes on its first step. The same
 * pattern is used by SkillHit1004, without its random jitter.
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
		protected IEnumerator SkillHit51001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position=Vector3.zero;
			// Avatar defenders read their hurt point through the PC tag enum and all other types
			// through the NPC one.
			if (Defender.type==NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender, MODELTAGINDEX_PC.TAGHURT );						
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender, MODELTAGINDEX_NPC.TAGHURT );						
			}
			// Effect placed exactly on the hurt point, with no offset.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020 , Position);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2,1,0.2f);	
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);	
			// Ends the coroutine on its first MoveNext, so every effect is issued in the same
			// frame.
			yield break;
		}
	}
}
