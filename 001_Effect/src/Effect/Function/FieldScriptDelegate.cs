using System.Collections;

using UnityEngine;

namespace Effect.Function
{
	// FieldScriptDelegate
	public delegate IEnumerator FieldScriptDelegate(EffectShell Owner, Vector3 EffectPosotion);
}
