using System.Collections;

using UnityEngine;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
	// SkillCast
	public delegate IEnumerator SkillCast(
		SkillShell objMehaviour,
		NPCCharacter Attacker,
		NPCCharacter Defender,
		Vector3 hitPosition,
		float fAnimRate,
		_MAGICDATA_ pMagicData
	);
}
