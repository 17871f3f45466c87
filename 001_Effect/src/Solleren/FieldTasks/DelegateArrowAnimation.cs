using UnityEngine;

namespace Solleren.FieldTasks
{
	// DelegateArrowAnimation
	internal delegate void DelegateArrowAnimation(Vector3 playerpos);
}
