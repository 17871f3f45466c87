/*
 * SkillCast110 is a coroutine that only yields null once. A caller that runs it sees it finish on
 * the next resume, with no visible effect.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast110( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )                        //暗牧 病泡咒术 蓄力开始
        {

            yield return null;
        }
    }

}
