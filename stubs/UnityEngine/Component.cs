// Stand-in for UnityEngine.Component: a part attached to a GameObject; its lookups go to that object.
using System;

namespace UnityEngine
{
	public partial class Component : Object
	{
		GameObject m_gameObject;

		public override string name
		{
			get { return m_gameObject != null ? m_gameObject.name : base.name; }
			set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
		}
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject != null ? m_gameObject.transform : null; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		internal void Attach(GameObject go) { m_gameObject = go; }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

		/// <summary>Removes this component from its object (OnDisable/OnDestroy for scripts).</summary>
		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			if (this is Transform) { if (m_gameObject != null) m_gameObject.DestroyNow(); return; }
			Lifecycle.Destroyed(this);
			m_destroyed = true;
			if (m_gameObject != null) m_gameObject.RemoveComponent(this);
		}

		/// <summary>Cloning a component clones the whole object it sits on and returns the copy's counterpart.</summary>
		internal override Object CloneObject(Action<Transform> place)
		{
			GameObject clone = Cloner.CloneTree(m_gameObject, place);
			return clone.m_components[m_gameObject.m_components.IndexOf(this)];
		}
	}
}
