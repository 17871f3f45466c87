// Stand-in for UnityEngine.GUI and UnityEngine.Graphics: immediate-mode widgets and blits with no screen behind them.
namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>Nothing is drawn, so no button is ever clicked.</summary>
		public static bool Button(Rect position, string text) { return false; }

		public static void Label(Rect position, string text) { }

		/// <summary>Nothing can be typed, so the text comes back as it was.</summary>
		public static string TextArea(Rect position, string text) { return text; }
	}

	public static class Graphics
	{
		/// <summary>Copies nothing: textures hold no rendered pixels.</summary>
		public static void Blit(Texture source, RenderTexture dest) { }

		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
