using UnityEngine;

namespace Solleren.Characters
{
	// Delegate_MovementUpData
	public delegate Vector3 Delegate_MovementUpData(float time);
}
