// Stand-in for UnityEngine.GameObject: a node of the scene that holds components (Find by path and
// tag, SetActive with the lifecycle calls it causes, AddComponent, GetComponent(s)(InChildren)).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed partial class GameObject : Object
	{
		/// <summary>Every live GameObject of the scene (assets loaded from Resources are not in it).</summary>
		internal static readonly List<GameObject> s_sceneObjects = new List<GameObject>();

		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_isAsset;
		bool m_destroying;
		bool m_activeSelf = true;
		Transform m_transform;

		public Transform transform { get { return m_transform; } }
		/// <summary>
		/// Any string is kept here, while Unity throws when the tag set is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is kept here, while Unity accepts only layers 0 to 31 and reports an error for
		/// others.
		/// </summary>
		public int layer { get; set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			m_isAsset = isAsset;
			m_transform = new Transform();
			m_transform.Attach(this);
			m_components.Add(m_transform);
			if (!isAsset) s_sceneObjects.Add(this);
		}

		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t != null; t = t.parent)
					if (!t.gameObject.m_activeSelf) return false;
				return !m_destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool wasActive = activeInHierarchy;
			m_activeSelf = value;
			if (m_isAsset) return;
			bool isActive = activeInHierarchy;
			if (!wasActive && isActive) Lifecycle.Activate(this);
			else if (wasActive && !isActive) Lifecycle.Deactivate(this);
		}

		internal void SetActiveSilently(bool value) { m_activeSelf = value; }

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_transform;
			Component c = (Component)Activator.CreateInstance(componentType);
			c.Attach(this);
			m_components.Add(c);
			if (!m_isAsset && activeInHierarchy) Lifecycle.Awaken(c);
			return c;
		}
		/// <summary>Unity 3/4 form: the class is named by a string and found over the loaded assemblies.</summary>
		public Component AddComponent(string className)
		{
			Type t = TypeByName(className);
			if (t == null) { Debug.LogWarning("AddComponent: class '" + className + "' not found"); return null; }
			return AddComponent(t);
		}

		internal static Type TypeByName(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className, false);
				if (t == null)
				{
					foreach (Type candidate in SafeTypes(a))
						if (candidate.Name == className) { t = candidate; break; }
				}
				if (t != null && typeof(Object).IsAssignableFrom(t)) return t;
			}
			return null;
		}
		static Type[] SafeTypes(System.Reflection.Assembly a)
		{
			try { return a.GetTypes(); }
			catch (System.Reflection.ReflectionTypeLoadException e) { return Array.FindAll(e.Types, x => x != null); }
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { return GetComponentsIn<T>(false, true); }
		/// <summary>Calls the named method on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) Lifecycle.Send(mb, methodName, value);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsIn<T>(true, false);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsIn<T>(true, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsIn<T>(true, includeInactive); }

		internal T[] GetComponentsIn<T>(bool children, bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, children, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool children, bool includeInactive, List<T> found)
		{
			if (children && !includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_components)
				if (c is T t) found.Add(t);
			if (!children) return;
			foreach (Transform child in go.transform.m_children)
				Collect(child.gameObject, true, includeInactive, found);
		}

		// ---- finding ----
		/// <summary>Finds an active object by name, or by path "a/b/c" (a leading "/" anchors at a root).</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject go in s_sceneObjects.ToArray())
			{
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in s_sceneObjects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		// ---- destroying and cloning ----
		internal override void DestroyNow()
		{
			if (m_destroyed || m_destroying) return;
			m_destroying = true;
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.DestroyNow();
			if (!m_isAsset && activeInHierarchy) Lifecycle.Deactivate(this);
			for (int i = m_components.Count - 1; i >= 1; i--)
				m_components[i].DestroyNow();
			m_transform.SetParentInternal(null);
			s_sceneObjects.Remove(this);
			m_transform.m_destroyed = true;
			m_destroyed = true;
		}
		internal void RemoveComponent(Component c) { m_components.Remove(c); }

		internal override Object CloneObject(Action<Transform> place) { return Cloner.CloneTree(this, place); }
	}
}
