/*
 * Holds the cast phase of skill 1203, a coroutine that yields a single frame and then ends without
 * spawning anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast1203(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

            yield return null;
        }
    }
}
