// Stand-in for UnityEngine.Physics: ray casts against the colliders of active objects; no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		private const int DefaultRaycastLayers = ~(1 << 2);

		private static readonly bool[,] s_IgnoredLayerPairs = new bool[32, 32];

		/// <summary>Kept for the game's set-up; with no simulation nothing collides anyway.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			s_IgnoredLayerPairs[layer1, layer2] = true;
			s_IgnoredLayerPairs[layer2, layer1] = true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		/// <summary>The nearest hit of the colliders on the layers in layerMask; false when nothing is hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			return RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
		}

		/// <summary>Every hit along the ray, nearest first.</summary>
		private static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider collider = (Collider)o;
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
					continue;
				RaycastHit hit;
				if (collider.Raycast(ray, out hit, maxDistance))
					hits.Add(hit);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}
}
