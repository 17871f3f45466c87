// Stand-in for UnityEngine.Animation, AnimationState, AnimationClip and WrapMode: clips play by game time only
// (a state's time runs at its speed, a clip that does not repeat stops at its length); nothing is posed or drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public class AnimationClip : Object
	{
		public float length { get; internal set; }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		private readonly Animation m_Animation;
		private float m_Time;
		private float m_Speed = 1f;
		private bool m_Enabled;
		private float m_LastSync;
		private WrapMode m_WrapMode;

		internal AnimationState(Animation animation, AnimationClip clip, string name)
		{
			m_Animation = animation;
			this.clip = clip;
			this.name = name;
			m_WrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : animation.wrapMode;
		}

		/// <summary>A copy of this state that belongs to another Animation (the copy of an instantiated object).</summary>
		internal AnimationState CopyFor(Animation animation)
		{
			AnimationState copy = new AnimationState(animation, clip, name);
			copy.m_Time = m_Time;
			copy.m_Speed = m_Speed;
			copy.m_Enabled = m_Enabled;
			copy.m_LastSync = m_LastSync;
			copy.m_WrapMode = m_WrapMode;
			return copy;
		}

		internal Animation Owner { get { return m_Animation; } }

		public string name { get; private set; }
		public AnimationClip clip { get; internal set; }
		public float length { get { return clip.length; } }

		public float speed
		{
			get { return m_Speed; }
			set { m_Animation.Sync(); m_Speed = value; }
		}

		/// <summary>Seconds into the clip; it goes on past the length for clips that repeat or hold the last frame.</summary>
		private float time
		{
			get { m_Animation.Sync(); return m_Time; }
			set { m_Animation.Sync(); m_Time = value; }
		}

		public float normalizedTime
		{
			// A clip of no length is at its end from the start.
			get { float t = time; return length > 0f ? t / length : 1f; }
			set { time = value * length; }
		}

		public float normalizedSpeed
		{
			get { return length > 0f ? speed / length : 0f; }
			set { speed = value * length; }
		}

		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set { m_Animation.Sync(); m_WrapMode = value; }
		}

		/// <summary>Starts (or goes on) playing from the given game time.</summary>
		internal void Start(float at)
		{
			if (!m_Enabled)
				m_LastSync = at;
			m_Enabled = true;
		}

		internal void Stop()
		{
			m_Enabled = false;
			m_Time = 0f;
		}

		internal bool IsPlayingNow { get { return m_Enabled; } }

		/// <summary>Moves time on to now. Returns the game time at which a clip that plays once
		/// reached its end during this step, or null when it did not.</summary>
		internal float? Advance(float now)
		{
			if (!m_Enabled || now <= m_LastSync)
				return null;
			m_Time += (now - m_LastSync) * m_Speed;
			m_LastSync = now;
			WrapMode mode = m_WrapMode == WrapMode.Default ? WrapMode.Once : m_WrapMode;
			if (mode != WrapMode.Once)
				return null;
			bool ended = m_Speed >= 0f ? m_Time >= length : m_Time <= 0f;
			if (!ended)
				return null;
			float over = m_Speed != 0f ? (m_Speed > 0f ? m_Time - length : m_Time) / m_Speed : 0f;
			Stop();
			return now - over;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> m_States = new List<AnimationState>();
		private List<AnimationState> m_Queued = new List<AnimationState>();
		private WrapMode m_WrapMode;
		private AnimationClip m_Clip;

		/// <summary>The default clip; setting it also adds it under its name.</summary>
		public AnimationClip clip
		{
			get { return m_Clip; }
			set
			{
				m_Clip = value;
				if (value != null && this[value.name] == null)
					AddClip(value, value.name);
			}
		}

		/// <summary>Sets the wrap mode of every state and of those added later.</summary>
		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set
			{
				m_WrapMode = value;
				foreach (AnimationState state in States)
					state.wrapMode = value;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState state in States)
					if (state.name == name)
						return state;
				return null;
			}
		}

		public bool isPlaying
		{
			get
			{
				Sync();
				foreach (AnimationState state in States)
					if (state.IsPlayingNow)
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			Sync();
			AnimationState state = this[name];
			return state != null && state.IsPlayingNow;
		}

		/// <summary>Plays the named clip and stops the others; a clip already playing goes on without rewinding.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			Sync();
			Queued.Clear();
			foreach (AnimationState other in States)
				if (other != state)
					other.Stop();
			state.Start(Time.time);
			return true;
		}

		/// <summary>Plays the named clip; there is no blending, so the others stop at once.</summary>
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		/// <summary>Plays the named clip once every clip playing now has stopped (at once when none is).</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength)
		{
			AnimationState state = this[animation];
			if (state == null)
				return null;
			if (!isPlaying)
				Play(animation);
			else if (!Queued.Contains(state))
				Queued.Add(state);
			return state;
		}

		public void Stop()
		{
			Sync();
			Queued.Clear();
			foreach (AnimationState state in States)
				state.Stop();
		}

		public void Stop(string name)
		{
			Sync();
			AnimationState state = this[name];
			if (state != null)
				state.Stop();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = this[newName];
			if (state != null)
				state.clip = clip;
			else
				States.Add(new AnimationState(this, clip, newName));
		}

		/// <summary>Adds the frames firstFrame..lastFrame of clip as a new clip under newName.</summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
		{
			AnimationClip part = new AnimationClip();
			part.name = newName;
			part.frameRate = clip.frameRate;
			part.wrapMode = clip.wrapMode;
			part.length = clip.frameRate > 0f ? System.Math.Max(0, lastFrame - firstFrame) / clip.frameRate : 0f;
			AddClip(part, newName);
		}

		public void RemoveClip(string clipName)
		{
			AnimationState state = this[clipName];
			if (state != null)
			{
				States.Remove(state);
				Queued.Remove(state);
			}
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state != null ? state.clip : null;
		}

		private List<AnimationState> States { get { TakeOwnStates(); return m_States; } }
		private List<AnimationState> Queued { get { TakeOwnStates(); return m_Queued; } }

		/// <summary>The copy of an instantiated object starts out holding the original's states; on
		/// first use it takes copies of its own, so the two play apart.</summary>
		private void TakeOwnStates()
		{
			if (m_States.Count == 0 || m_States[0].Owner == this)
				return;
			List<AnimationState> own = new List<AnimationState>();
			List<AnimationState> queued = new List<AnimationState>();
			foreach (AnimationState state in m_States)
			{
				AnimationState copy = state.CopyFor(this);
				own.Add(copy);
				if (m_Queued.Contains(state))
					queued.Add(copy);
			}
			m_States = own;
			m_Queued = queued;
		}

		public IEnumerator GetEnumerator() { return new List<AnimationState>(States).GetEnumerator(); }

		/// <summary>Brings every state up to the current game time and starts the queued clip once the others are done.</summary>
		internal void Sync()
		{
			float now = Time.time;
			float? endedAt = null;
			foreach (AnimationState state in States)
			{
				float? end = state.Advance(now);
				if (end.HasValue && (!endedAt.HasValue || end.Value > endedAt.Value))
					endedAt = end;
			}
			if (Queued.Count == 0)
				return;
			foreach (AnimationState state in States)
				if (state.IsPlayingNow && !Queued.Contains(state))
					return;
			AnimationState next = Queued[0];
			Queued.RemoveAt(0);
			next.Start(endedAt ?? now);
			next.Advance(now);
		}
	}
}
