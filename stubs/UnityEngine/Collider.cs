// Stand-in for UnityEngine.Collider and UnityEngine.BoxCollider: shapes that rays can hit (no physics simulation).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>Casts a world-space ray against this collider alone.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Bounds local;
			if (!enabled || !GetLocalBox(out local))
				return false;
			Matrix4x4 toWorld = transform.localToWorldMatrix;
			Matrix4x4 toLocal = toWorld.inverse;
			Ray localRay = new Ray(toLocal.MultiplyPoint3x4(ray.origin), toLocal.MultiplyVector(ray.direction));
			float localDistance;
			// as in Unity, a ray that starts inside the collider does not hit it
			if (local.Contains(localRay.origin) || !local.IntersectRay(localRay, out localDistance))
				return false;
			Vector3 localPoint = localRay.GetPoint(localDistance);
			Vector3 point = toWorld.MultiplyPoint3x4(localPoint);
			float distance = Vector3.Distance(ray.origin, point);
			if (distance > maxDistance)
				return false;
			hitInfo.point = point;
			hitInfo.distance = distance;
			hitInfo.normal = toWorld.MultiplyVector(FaceNormal(local, localPoint)).normalized;
			hitInfo.collider = this;
			return true;
		}

		/// <summary>The shape as a box in the object's own space; false for a collider without a shape.</summary>
		internal virtual bool GetLocalBox(out Bounds box)
		{
			box = new Bounds();
			return false;
		}

		private static Vector3 FaceNormal(Bounds box, Vector3 p)
		{
			Vector3 d = p - box.center, e = box.extents;
			float ax = e.x > 0f ? System.Math.Abs(d.x / e.x) : 0f;
			float ay = e.y > 0f ? System.Math.Abs(d.y / e.y) : 0f;
			float az = e.z > 0f ? System.Math.Abs(d.z / e.z) : 0f;
			if (ax >= ay && ax >= az) return new Vector3(Mathf.Sign(d.x), 0f, 0f);
			if (ay >= az) return new Vector3(0f, Mathf.Sign(d.y), 0f);
			return new Vector3(0f, 0f, Mathf.Sign(d.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		internal override bool GetLocalBox(out Bounds box)
		{
			box = new Bounds(center, size);
			return true;
		}
	}
}
