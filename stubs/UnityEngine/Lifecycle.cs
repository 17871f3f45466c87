// Part of the engine stand-in: calls a script's messages (Awake, OnEnable, Start, Update, ...)
// by method name, as Unity does, whatever their visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Lifecycle
	{
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find(Type type, string message)
		{
			if (s_methods.TryGetValue((type, message), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found != null) break;
			}
			s_methods[(type, message)] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour mb, string message) { return Find(mb.GetType(), message) != null; }

		/// <summary>Calls the message if the script has it; an exception is logged, as Unity does, and the loop goes on.</summary>
		internal static void Send(MonoBehaviour mb, string message)
		{
			MethodInfo m = Find(mb.GetType(), message);
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, null);
				if (result is IEnumerator routine && !mb.m_destroyed) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		/// <summary>Calls the named method with the argument if it takes one (SendMessage); false when the script has none.</summary>
		internal static bool Send(MonoBehaviour mb, string message, object arg)
		{
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != message || m.GetParameters().Length > 1) continue;
					try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
					return true;
				}
			return false;
		}

		/// <summary>A script on an active object: Awake once, then OnEnable if enabled.</summary>
		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, "Awake");
			}
			if (mb.m_enabled && !mb.m_live && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.m_live = true;
				Send(mb, "OnEnable");
			}
		}

		/// <summary>The object became active in the hierarchy: wake its scripts and those of its active children.</summary>
		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray()) Awaken(c);
			foreach (Transform child in go.transform.m_children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		/// <summary>The object became inactive: OnDisable for its live scripts, their coroutines stop.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				mb.StopAllCoroutines();
				if (mb.m_live) { mb.m_live = false; Send(mb, "OnDisable"); }
			}
			foreach (Transform child in go.transform.m_children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.gameObject == null || mb.gameObject.m_isAsset || !mb.gameObject.activeInHierarchy) return;
			if (mb.m_enabled) Awaken(mb);
			else if (mb.m_live) { mb.m_live = false; Send(mb, "OnDisable"); }
		}

		internal static void Destroyed(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (mb.m_live) { mb.m_live = false; Send(mb, "OnDisable"); }
			mb.StopAllCoroutines();
			if (mb.m_awoken) Send(mb, "OnDestroy");
		}
	}
}
