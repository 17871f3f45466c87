// Stand-in for UnityEngine.LayerMask: the project's layer names (the engine's built-in ones and the game's).
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		private static readonly string[] s_LayerNames =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"GUI", "Character", "FieldGUI", "FadeGUI", "MapField", "MapObject", "PostEffect",
		};

		/// <summary>The layer index of a layer name, -1 when no layer has that name.</summary>
		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_LayerNames, layerName);
		}
	}
}
