// Stand-in for Unity's player loop: what the host program (Start/) and the tests call to run frames.
// Each frame: the touches of the frame (Input), FixedUpdate steps, Start of new scripts, Update, coroutines, LateUpdate,
// WaitForEndOfFrame coroutines, then the objects destroyed during the frame go.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>Game time one frame lasts, in seconds (before Time.timeScale).</summary>
		public static float frameTime = 1f / 30f;

		static readonly List<KeyValuePair<Object, float>> s_toDestroy = new List<KeyValuePair<Object, float>>();

		internal static void ScheduleDestroy(Object obj, float atTime) { s_toDestroy.Add(new KeyValuePair<Object, float>(obj, atTime)); }

		/// <summary>Runs one frame.</summary>
		public static void RunFrame()
		{
			Time.BeginFrame(frameTime);
			Input.BeginFrame();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time.BeginFixedStep();
				ForEachScript(mb => { if (mb.m_started) Lifecycle.Send(mb, "FixedUpdate"); });
				ResumeCoroutines(Coroutine.Phase.FixedUpdate);
				Time.EndFixedStep();
			}
			ForEachScript(mb => { if (!mb.m_started) { mb.m_started = true; Lifecycle.Send(mb, "Start"); } });
			ForEachScript(mb => { if (mb.m_started) Lifecycle.Send(mb, "Update"); });
			ResumeCoroutines(Coroutine.Phase.Update);
			ForEachScript(mb => { if (mb.m_started) Lifecycle.Send(mb, "LateUpdate"); });
			DestroyDue();
			ResumeCoroutines(Coroutine.Phase.EndOfFrame);
			DestroyDue();
		}

		/// <summary>Runs count frames (stops early when Application.Quit was called).</summary>
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count && !Application.m_quitting; i++) RunFrame();
		}

		/// <summary>Runs frames at the pace of real time until Application.Quit is called or maxSeconds
		/// of real time have passed; returns the number of frames run.</summary>
		public static int Run(double maxSeconds = double.PositiveInfinity)
		{
			Stopwatch clock = Stopwatch.StartNew();
			int frames = 0;
			while (!Application.m_quitting && clock.Elapsed.TotalSeconds < maxSeconds)
			{
				RunFrame();
				frames++;
				double ahead = frames * frameTime - clock.Elapsed.TotalSeconds;
				if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
			}
			if (Application.m_quitting) Application.Shutdown();
			return frames;
		}

		/// <summary>Empties the scene and starts time again from zero (for tests that build their own scene).</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_sceneObjects.ToArray())
				if (go.transform.parent == null) go.DestroyNow();
			GameObject.s_sceneObjects.Clear();
			s_toDestroy.Clear();
			Time.Reset();
			Input.Reset();
			Application.m_quitting = false;
		}

		/// <summary>Every script on an active object that is enabled, in scene order.</summary>
		static void ForEachScript(Action<MonoBehaviour> action)
		{
			foreach (GameObject go in GameObject.s_sceneObjects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_enabled && mb.m_awoken && !mb.m_destroyed && go.activeInHierarchy) action(mb);
				}
			}
		}

		static void ResumeCoroutines(Coroutine.Phase phase)
		{
			foreach (GameObject go in GameObject.s_sceneObjects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_destroyed || mb.m_coroutines.Count == 0) continue;
					foreach (Coroutine co in mb.m_coroutines.ToArray())
						if (co.Ready(phase) && !mb.m_destroyed) co.Step();
				}
			}
		}

		static void DestroyDue()
		{
			List<KeyValuePair<Object, float>> due = s_toDestroy.FindAll(p => p.Value <= Time.time);
			s_toDestroy.RemoveAll(p => p.Value <= Time.time);
			foreach (KeyValuePair<Object, float> p in due) p.Key.DestroyNow();
		}
	}
}
