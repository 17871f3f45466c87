using System.Collections;

using UnityEngine;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
	// SkillHit
	public delegate IEnumerator SkillHit(
		SkillShell objMehaviour,
		NPCCharacter Attacker,
		NPCCharacter Defender,
		_MAGICDATA_ pMagicData,
		int hitIndex
	);
}
