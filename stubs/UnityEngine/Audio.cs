// Stand-in for UnityEngine.AudioSource, AudioClip and AudioListener: a source plays a clip by game time only; no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }

		/// <summary>Clips are held in memory whole, so they are ready at once.</summary>
		public bool isReadyToPlay { get { return true; } }
	}

	public class AudioSource : Behaviour
	{
		private bool m_Playing;
		private float m_StartTime;
		private float m_PausedAt = -1f;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		private float m_Volume = 1f;
		/// <summary>Kept within 0..1, as the engine keeps it.</summary>
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

		/// <summary>True from Play until Stop, or until the clip's length has passed when it does not loop.</summary>
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_PausedAt >= 0f)
					return false;
				if (clip == null || (!loop && Time.time - m_StartTime >= clip.length))
					m_Playing = false;
				return m_Playing;
			}
		}

		public void Play()
		{
			if (m_PausedAt >= 0f && m_Playing)
				m_StartTime = Time.time - m_PausedAt;
			else
				m_StartTime = Time.time;
			m_PausedAt = -1f;
			m_Playing = clip != null;
		}

		public void Pause()
		{
			if (isPlaying)
				m_PausedAt = Time.time - m_StartTime;
		}

		public void Stop()
		{
			m_Playing = false;
			m_PausedAt = -1f;
		}
	}

	public class AudioListener : Behaviour
	{
	}
}
