// Stand-in for UnityEngine.MonoBehaviour: the base of game scripts; the player loop calls their
// messages (Awake, OnEnable, Start, Update, ...) by name and runs their coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_live;       // OnEnable called, OnDisable not yet
		internal bool m_started;
		internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

		/// <summary>Runs the routine to its first yield now; the player loop resumes it. As in Unity, a script
		/// on an inactive object starts none.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (gameObject == null || !gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			m_coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_coroutines.ToArray()) c.Stop();
			m_coroutines.Clear();
		}
	}
}
