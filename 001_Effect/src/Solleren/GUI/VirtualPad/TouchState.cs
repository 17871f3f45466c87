using UnityEngine;

namespace Solleren.GUI.VirtualPad
{
	/// <summary>
	/// Start, current and enabled state for one frame of touch input, built fresh on every call.
	/// </summary>
	public class TouchState
	{
		/// <summary>
		/// 開始位置を取得/設定します.
		/// </summary>
		public Vector2 StartPosition { get; set; }
		
		/// <summary>
		/// 現在位置を取得/設定します.
		/// </summary>
		public Vector2 CurrentPosition { get; set; }
		
		/// <summary>
		/// タッチ有効状態を取得/設定します.
		/// </summary>
		public bool Enable { get; set; }
	}
}
