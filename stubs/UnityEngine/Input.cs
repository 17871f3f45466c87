// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: the device's touch screen. There is
// no hardware keyboard, so no key is down (the on-screen one is TouchScreenKeyboard, below). The
// host's part (Start or a test) plays fingers onto the screen
// with TouchDown/TouchMove/TouchUp; the player loop turns them into the touches of each frame as the
// device does: Began on the first frame of a finger, then Moved (it moved since the last frame) or
// Stationary, Ended on the frame it lifts, gone the frame after. The mouse is simulated from the
// first finger, as Unity does on a touch device.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Return = 13, Escape = 27, KeypadEnter = 271 }

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		/// <summary>A finger the host has put on the screen: where it is now, and whether it was lifted.</summary>
		class Finger
		{
			public int id;
			public Vector2 position;
			public bool up;
			public bool seen;
			public Touch touch;
		}

		static readonly List<Finger> s_fingers = new List<Finger>();
		static Touch[] s_touches = new Touch[0];
		static int s_nextId;
		static Vector3 s_mousePosition;

		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return button == 0 && s_touches.Length > 0; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_touches.Length > 0 && s_touches[0].phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_touches.Length > 0 && s_touches[0].phase == TouchPhase.Ended; }
		public static Vector3 mousePosition { get { return s_mousePosition; } }
		public static int touchCount { get { return s_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }

		/// <summary>Host side: a finger is put down at a screen point (it begins on the next frame); returns its id.</summary>
		public static int TouchDown(Vector2 position)
		{
			s_fingers.Add(new Finger() { id = s_nextId++, position = position });
			return s_nextId - 1;
		}

		/// <summary>Host side: the finger slides to a screen point.</summary>
		public static void TouchMove(int fingerId, Vector2 position) { s_fingers.Find(f => f.id == fingerId).position = position; }

		/// <summary>Host side: the finger is lifted (it ends on the frame after it began, at the earliest).</summary>
		public static void TouchUp(int fingerId) { s_fingers.Find(f => f.id == fingerId).up = true; }

		/// <summary>The player loop, at the start of each frame: the touches of this frame.</summary>
		internal static void BeginFrame()
		{
			s_fingers.RemoveAll(f => f.seen && f.touch.phase == TouchPhase.Ended);
			foreach (Finger f in s_fingers)
			{
				TouchPhase phase = !f.seen ? TouchPhase.Began
					: f.up ? TouchPhase.Ended
					: f.position != f.touch.position ? TouchPhase.Moved : TouchPhase.Stationary;
				Vector2 delta = f.seen ? f.position - f.touch.position : Vector2.zero;
				f.touch = new Touch() { position = f.position, deltaPosition = delta, phase = phase };
				f.seen = true;
			}
			s_touches = s_fingers.ConvertAll(f => f.touch).ToArray();
			if (s_touches.Length > 0) s_mousePosition = s_touches[0].position;
		}

		/// <summary>No finger on the screen (a fresh scene).</summary>
		internal static void Reset()
		{
			s_fingers.Clear();
			s_touches = new Touch[0];
			s_mousePosition = Vector3.zero;
			TouchScreenKeyboard.Reset();
		}
	}

	/// <summary>Stand-in for UnityEngine.Screen: the size of the device screen the client lays out for.</summary>
	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	/// <summary>Stand-in for UnityEngine.TouchScreenKeyboard: the device's on-screen keyboard. Open shows
	/// one (while it shows, it is visible); the host's part types into it and taps its done key (Type).</summary>
	public sealed class TouchScreenKeyboard
	{
		static TouchScreenKeyboard s_shown;

		TouchScreenKeyboard(string text) { this.text = text; }

		public string text { get; set; }
		public bool done { get; private set; }
		public bool wasCanceled { get; private set; }
		public static bool visible { get { return s_shown != null; } }

		public static TouchScreenKeyboard Open(string text) { return s_shown = new TouchScreenKeyboard(text); }

		/// <summary>Host side: the user types the text into the keyboard shown and taps done, which closes it.</summary>
		public static void Type(string text)
		{
			s_shown.text = text;
			s_shown.done = true;
			s_shown = null;
		}

		/// <summary>No keyboard shown (a fresh scene).</summary>
		internal static void Reset() { s_shown = null; }
	}
}
