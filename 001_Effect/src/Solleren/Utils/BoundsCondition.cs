using UnityEngine;

namespace Solleren.Utils
{
	// BoundsCondition
	public delegate float BoundsCondition(float init, Renderer renderer);
}
