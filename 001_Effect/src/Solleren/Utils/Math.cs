/*
 * Provides static helpers that build a Vector3 from a Vector2 plus a third value, and that rescale
 * a vector to a given length.
 */
using UnityEngine;

namespace Solleren.Utils
{
	public class Math
	{
		public Math ()
		{
		}
		public static Vector3 MergeVector2AndZ(Vector2 a, float z)
		{
			return new Vector3(a.x, a.y, z);
		}
		public static Vector3 MergeVector2AndY(Vector2 a, float y)
		{
			return new Vector3(a.x, y, a.y);
		}
		public static Vector3 GetChangedVectorLength(Vector3 vector, float length)
		{
			return vector.normalized * length;
		}
	}
}
