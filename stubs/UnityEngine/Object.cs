// Stand-in for UnityEngine.Object: the base of every engine object (name, identity, a destroyed
// object compares equal to null, Destroy at the end of the frame, Instantiate clones the tree).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Object
	{
		static int s_nextInstanceID = 1;
		int m_instanceID = s_nextInstanceID++;
		string m_name;
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }
		public HideFlags hideFlags { get; set; }

		static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null)) return !IsAlive(b);
			if (ReferenceEquals(b, null)) return !IsAlive(a);
			return false;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return IsAlive(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !IsAlive(this)); }
		public override int GetHashCode() { return m_instanceID; }
		public override string ToString() { return m_name + " (" + GetType().FullName + ")"; }

		/// <summary>Removes the object at the end of the frame (or after t seconds of game time).</summary>
		public static void Destroy(Object obj, float t) { if (IsAlive(obj)) PlayerLoop.ScheduleDestroy(obj, Time.time + t); }
		public static void Destroy(Object obj) { if (IsAlive(obj)) PlayerLoop.ScheduleDestroy(obj, -1f); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { if (IsAlive(obj)) obj.DestroyNow(); }

		/// <summary>Takes the object out of the world now; GameObject and Component extend it.</summary>
		internal virtual void DestroyNow() { m_destroyed = true; }

		public static Object Instantiate(Object original)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			return original.CloneObject(null);
		}
		/// <summary>The copy is placed before its scripts wake, as in Unity.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			return original.CloneObject(t => { t.position = position; t.rotation = rotation; });
		}

		/// <summary>A copy of a plain asset (material, texture...): all fields copied.</summary>
		internal virtual Object CloneObject(Action<Transform> place)
		{
			Object clone = (Object)MemberwiseClone();
			clone.m_instanceID = s_nextInstanceID++;
			clone.m_name = m_name + "(Clone)";
			return clone;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.s_sceneObjects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return result as Object[] ?? found.ToArray();
		}
	}

	[Flags]
	public enum HideFlags
	{
		None = 0, HideInHierarchy = 1
	}
}
