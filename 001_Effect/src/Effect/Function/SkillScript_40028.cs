/*
 * Shows the hit reaction for skill 40027 at the defender's hurt tag. It reads the PC tag when the
 * defender is an AVATAR and the NPC tag otherwise, then spawns two effects there, flashes the
 * defender white and plays a sound. Everything happens in one step, with no waits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Oblefen.GameData;
using Oblefen.Defines;

using Solleren.Characters;

namespace Effect.Function
{
	public partial class SkillScript
	{
		protected IEnumerator SkillHit40027(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife (Obj, 180);
			
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 700020, Position);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 3.0f, 1, 0.5f, 0);
			
			// Adding (0, 0, 0) leaves Obj11 at the same point as Obj1, and only the scale differs.
			GameObject Obj11 = Script_Functions.objCreateObject (objMehaviour.transform, 700414, Position + new	Vector3 (0, 0, 0));
			Script_Functions.objSetScale (Obj11, new Vector3 (1.5f, 1.5f, 1.5f));
			Script_Functions.objTranslateTo (Obj11, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objPlaySoundEffect (Obj11, "ice008", 1.0f, false);
			yield break;
		}
	}
}
