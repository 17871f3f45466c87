using System.Collections;

using UnityEngine;

using Solleren.Characters;

namespace Effect.Function
{
	// DoEvent
	public delegate IEnumerator DoEvent(SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender);
}
