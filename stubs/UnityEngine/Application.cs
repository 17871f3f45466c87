// Stand-in for UnityEngine.Application: the platform (the Android device the client is made for),
// the app's data folder, OpenURL, and Quit, which ends the player loop.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsWebPlayer = 5, WindowsEditor = 7,
		IPhonePlayer = 8, Android = 11
	}

	public static class Application
	{
		internal static bool m_quitting;

		public static bool runInBackground { get; set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>A folder beside the program that outlives it (PlayerPrefs, caches, logs).</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>The player loop stops at the end of the current frame.</summary>
		public static void Quit() { m_quitting = true; }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		/// <summary>What Unity does on the way out: OnApplicationQuit to every script, prefs saved.</summary>
		internal static void Shutdown()
		{
			foreach (GameObject go in GameObject.s_sceneObjects.ToArray())
				foreach (Component c in go.m_components.ToArray())
					if (c is MonoBehaviour mb && mb.m_awoken) Lifecycle.Send(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}
}
