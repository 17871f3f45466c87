/*
 * Skill 40011's cast coroutine ends as soon as it starts, so nothing is shown and no time passes
 * when it is cast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
	public partial class SkillScript
	{

        protected IEnumerator SkillCast40011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }
    }
}
