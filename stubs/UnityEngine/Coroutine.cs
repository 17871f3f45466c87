// Stand-in for UnityEngine.Coroutine and the yield instructions (WaitForSeconds by game time,
// WaitForEndOfFrame, WaitForFixedUpdate); WWW and nested IEnumerator/Coroutine are waited on too.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Update, EndOfFrame, FixedUpdate }

		readonly MonoBehaviour m_owner;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_waitingOn;
		float m_resumeTime;
		internal Phase m_phase = Phase.Update;
		internal bool m_done;
		internal int m_frameOfLastStep = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_stack.Push(routine);
		}

		internal void Stop() { m_done = true; m_stack.Clear(); }

		/// <summary>True when what the routine waits on is over and it may run in this phase.</summary>
		internal bool Ready(Phase phase)
		{
			if (m_done || phase != m_phase || m_frameOfLastStep == Time.frameCount && phase == Phase.Update) return false;
			if (m_waitingOn is WaitForSeconds) return Time.time >= m_resumeTime;
			if (m_waitingOn is Coroutine c) return c.m_done;
			if (m_waitingOn is WWW w) return w.isDone;
			return true;
		}

		/// <summary>Runs the routine to its next yield and records what it waits on.</summary>
		internal void Step()
		{
			m_frameOfLastStep = Time.frameCount;
			while (m_stack.Count > 0)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (System.Exception e)
				{
					Debug.LogException(e);
					Finish();
					return;
				}
				if (m_done) return;
				if (!more) { m_stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { m_stack.Push(nested); continue; }
				m_waitingOn = y;
				m_phase = y is WaitForEndOfFrame ? Phase.EndOfFrame : y is WaitForFixedUpdate ? Phase.FixedUpdate : Phase.Update;
				if (y is WaitForSeconds s) m_resumeTime = Time.time + s.m_seconds;
				return;
			}
			Finish();
		}

		void Finish()
		{
			m_done = true;
			m_owner.m_coroutines.Remove(this);
		}
	}
}
