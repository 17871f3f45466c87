using UnityEngine;

namespace Solleren.GUI.VirtualPad
{
	/// <summary>
	/// 仮想P贄状態.
	/// </summary>
	public class VirtualPadStatus
	{
		/// <summary>
		/// 開始位置を取得/設定します.
		/// </summary>
		public Vector2 StartPosition { get; set; }
		
		/// <summary>
		/// 移動ベクトルの基準座標を取得/設定します.
		/// </summary>
		public Vector2 PivotPosition { get; set; }
		
		/// <summary>
		/// 移動ベクトルを取得/設定します.
		/// </summary>
		public Vector2 MoveVector { get; set; }
		
		/// <summary>
		/// 有効状態を取得/設定します.
		/// </summary>
		public bool Enable { get; set; }

		/// <summary>
		/// 次の開始位置を取得します.
		/// </summary>
		/// <value>
		/// 次の開始位置を返します.<br/>
		/// </value>
		public Vector2 NextStartPosition {
			// The pivot plus the smoothed offset is the point the next frame's lerp starts from,
			// so movement eases toward the finger instead of jumping.
			get { return (PivotPosition + MoveVector); }
		}
	}
}
