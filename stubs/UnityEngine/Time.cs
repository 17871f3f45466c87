// Stand-in for UnityEngine.Time: game time advanced by the player loop (scaled by timeScale),
// and real time since the program started.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch s_realClock = Stopwatch.StartNew();
		static float s_time, s_deltaTime, s_fixedTime;
		static bool s_inFixedStep;

		public static float time { get { return s_inFixedStep ? s_fixedTime : s_time; } }
		public static float deltaTime { get { return s_inFixedStep ? fixedDeltaTime : s_deltaTime; } }
		public static float fixedTime { get { return s_fixedTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get { return (float)s_realClock.Elapsed.TotalSeconds; } }

		internal static void BeginFrame(float unscaledDelta)
		{
			frameCount++;
			// There is no cap here, unlike Unity, which limits deltaTime to maximumDeltaTime (a
			// third of a second by default).
			s_deltaTime = unscaledDelta * timeScale;
			s_time += s_deltaTime;
		}
		internal static void BeginFixedStep() { s_inFixedStep = true; s_fixedTime += fixedDeltaTime; }
		internal static void EndFixedStep() { s_inFixedStep = false; }
		internal static void Reset()
		{
			s_time = s_deltaTime = s_fixedTime = 0f;
			s_inFixedStep = false;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
