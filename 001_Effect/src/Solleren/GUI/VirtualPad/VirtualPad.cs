using Solleren.GUI.VirtualPadInput;
using Solleren.Utils;
using UnityEngine;

namespace Solleren.GUI.VirtualPad
{
	/// <summary>
	/// 仮想パッド.
	/// </summary>
	public class VirtualPad
	{
		/// <summary>
		/// 次の開始位置を格納します.
		/// </summary>
		private Vector2 nextStartPosition = new Vector2();
		/// <summary>
		/// 操作開始位置を格納します.
		/// </summary>
		private Vector2 pivot = new Vector2();
		/// <summary>
		/// ひとつ前のフレームでの指の位置を格納します.
		/// </summary>
		private Vector2 lastFingerPosition = new Vector2();
		/// <summary>
		/// 既に触っているかを毛たいします.
		/// </summary>
		private bool alreadyTouched = false;

		/// <summary>
		/// インスタンスを初期化します.
		/// </summary>
		public VirtualPad()
		{
		}
		
		/// <summary>
		/// リセット実行.
		/// </summary>
		public void Reset() {
			// Clearing alreadyTouched means the next jitter check compares the finger with itself
			// and passes it through unchanged.
			this.nextStartPosition = new Vector2();
			this.pivot = new Vector2();
			this.lastFingerPosition = new Vector2();
			this.alreadyTouched = false;
		}

		/// <summary>
		/// 入力情報から次の仮想パッド状態を推論します.
		/// </summary>
		/// <returns>
		/// 次の仮想パッド状態を返します.<br/>
		/// </returns>
		/// <param name='touch'>
		/// タッチ入力情報.<br/>
		/// </param>
		/// <param name='deltaTime'>
		/// 差分時間.<br/>
		/// </param>
		public VirtualPadStatus GetNextStatus(VirtualPadInputData touch, float deltaTime)
			{
			TouchState state = this.GetTouchState(touch);
			// The start position must be resolved before the lerp, because a Began phase resets
			// the pivot that the move vector is measured from.
			VirtualPadStatus next = this.GetMoveVectorFromPivot(state.StartPosition, state.CurrentPosition, deltaTime);
			
			// Stored for the next frame; a Began phase ignores it and restarts from the finger.
			this.nextStartPosition = next.NextStartPosition;
			next.Enable = state.Enable;
			return(next);
		}

		/// <summary>
		/// 基準座標を元に、指定位置への移動量を算出します.
		/// </summary>
		/// <returns>
		/// 結果を返します.<br/>
		/// </returns>
		/// <param name='start'>
		/// 開始位置.<br/>
		/// </param>
		/// <param name='goal'>
		/// 目的位置.<br/>
		/// </param>
		/// <param name='deltaTime'>
		/// 差分時間.<br/>
		/// </param>
		private VirtualPadStatus GetMoveVectorFromPivot(Vector2 start, Vector2 goal, float deltaTime)
			{
			VirtualPadStatus next = new VirtualPadStatus();
			// A frame of 0.1 s or longer lands on the goal at once; at 60 fps (about 0.0167 s) the
			// point moves about a sixth of the way per frame.
			float ratio = deltaTime / 0.1f;
			if(ratio > 1) { ratio = 1.0f; }
			// The vector is measured from the pivot set on Began, not from the smoothed start, so
			// it grows with the whole drag.
			next.MoveVector = Vector2.Lerp(start, goal, ratio) - this.pivot;
			next.PivotPosition = this.pivot;
			next.StartPosition = start;
			return(next);
		}

		/// <summary>
		/// タッチ入力情報から現在の状態を取得します.
		/// </summary>
		/// <returns>
		/// 現在の状態を取得します.<br/>
		/// </returns>
		/// <param name='touch'>
		/// タッチ入力情報.<br/>
		/// </param>
		private TouchState GetTouchState(VirtualPadInputData touch)
			{
			TouchState state = new TouchState();
			Vector2 trimedPosition = this.TrimJitter(touch.position);
			state.StartPosition = this.GetStartPosition(touch.phase, trimedPosition);
			state.CurrentPosition = trimedPosition;
			// Only Ended disables the pad; Neutral, Began and Moved all count as active.
			state.Enable = (touch.phase != VirtualPadInput.VirtualPadInputData.InputPhase.Ended);
			return(state);
		}
		
		/// <summary>
		/// 開始位置を取得します.
		/// </summary>
		/// <returns>
		/// 開始位置を取得します.<br/>
		/// </returns>
		/// <param name='phase'>
		/// 入力フェイズ情報.<br/>
		/// </param>
		/// <param name='fingerPosition'>
		/// 指のタッチ位置.<br/>
		/// </param>
		private Vector2 GetStartPosition(VirtualPadInputData.InputPhase phase, Vector2 fingerPosition)
			{
			// タッチ開始直後の場合
			if(phase == VirtualPadInputData.InputPhase.Began) {
				// 最後の指の位置をを改めて書き込む
				this.lastFingerPosition = fingerPosition;
				// 移動量基準座標は、指の場所のぶん更新する
				this.pivot = fingerPosition;
				// 既に触り済みにしておく
				this.alreadyTouched = true;
				// 指の位置を基準にする
				return(fingerPosition);
			}
						
			// 基準位置優先で返す
			return(this.nextStartPosition);
		}

		/// <summary>
		/// 指のジッタを除去した位置を返します.
		/// </summary>
		/// <returns>
		/// ジッタを除去した位置を返します.<br/>
		/// </returns>
		/// <param name='fingerPosition'>
		/// 指の入力位置.<br/>
		/// </param>
		public Vector2 TrimJitter(Vector2 fingerPosition) {
			// 既に触っている場合は以前の値を指定することで、ブレを防ぐ
			Vector2 currentTouchPosition;
			// Once touched, positions inside the jitter radius snap back to the last accepted
			// position, so small tremors give no movement.
			if (this.alreadyTouched) {
				currentTouchPosition = this.lastFingerPosition;
			}
			else {
				currentTouchPosition = fingerPosition;
			}
			
			// 移動量がジッター幅以上あるなら、指の方がブレを起こした以上、ジッタを除去しない
			if ((currentTouchPosition - fingerPosition).magnitude > this.FingerJitter) {
				// 最後の位置を指の値に入れなおす
				this.lastFingerPosition = fingerPosition;
				// A move larger than FingerJitter is accepted and becomes the new reference; for
				// example, with jitter 10 a 12-pixel move passes but an 8-pixel one is held.
				return (fingerPosition);
			}
			
			return(currentTouchPosition);
		}

		/// <summary>
		/// jitterを取得/設定します.
		/// </summary>
		public float FingerJitter { get; set; }
	}
}
