/*
 * SkillCast1009 ends immediately with yield break, so starting it as a coroutine produces no
 * effects and completes without waiting a frame.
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
        protected IEnumerator SkillCast1009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }
	}
}
