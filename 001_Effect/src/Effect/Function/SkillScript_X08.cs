/*
 * This holds only the cast coroutine for skill 308, which yields a single frame and ends, so
 * starting it adds a one-frame delay and no effect.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen;
using GameData = Oblefen.GameData;
using SharpUnit;
/***
 *	@date   : 2014-06-26
 *	@desc   : 专有技能_R.O.S.E
 */
namespace Effect.Function
{
	
	public partial class SkillScript
	{
		
		/***
		 *	@desc  : R.O.S.E_吟唱
		 */
		protected IEnumerator SkillCast308(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			yield return null;
		}

	}

	
}
