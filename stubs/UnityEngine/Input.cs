// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: there is no keyboard, mouse or
// touch screen, so no key is down, no button pressed and no finger on the screen.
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
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	/// <summary>Stand-in for UnityEngine.Screen: the size of the device screen the client lays out for.</summary>
	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	/// <summary>Stand-in for UnityEngine.TouchScreenKeyboard: there is no on-screen keyboard, so none is
	/// visible and an opened one is never done.</summary>
	public sealed class TouchScreenKeyboard
	{
		TouchScreenKeyboard(string text) { this.text = text; }

		public string text { get; set; }
		public bool done { get { return false; } }
		public static bool visible { get { return false; } }

		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(text); }
	}
}
