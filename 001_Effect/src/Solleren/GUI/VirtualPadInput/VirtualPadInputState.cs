/*
 * Turns raw Unity touch or mouse input into a per-frame list of VirtualPadInputData, keeping only
 * points whose GUI camera ray hits a collider tagged VirtualPad. Update reads touches on Android
 * and iPhone and the mouse on other platforms. Each call clears and rebuilds the list, so callers
 * use HasTouch and GetTouch after Update in the same frame. lastInput carries the previous point
 * across frames. This lets a release be reported as an Ended entry at the last known position when
 * a finger that was Moved disappears.
 */
using System.Collections.ObjectModel;
using UnityEngine;

namespace Solleren.GUI.VirtualPadInput
{
	/// <summary>
	///	仮想パッドタッチRAWデータ.<br/> 
	/// </summary>
	public class VirtualPadInputData
	{
        /// <summary>
        /// Neutral is the default, meaning no reportable phase. Entries left Neutral are never
        /// added to the list.
        /// </summary>
        public enum InputPhase
        {
            Neutral = 0,
            Began,
            Moved,
            Ended,
        }

        public InputPhase phase;

        public Vector2 position { get; set; }

	}

	/// <summary>
	/// 仮想パッドタッチ状態RAW.
	/// </summary>
	public class VirtualPadInputState
	{
		/// <summary>
		/// マウスタッチを有効化するフラグを格納します.
		/// </summary>
		private bool mouseClickEnable;
		/// <summary>
		/// タッチを格納します.
		/// </summary>
		private Collection<VirtualPadInputData> inputs;
		/// <summary>
		/// GUI用カメラを格納します.
		/// </summary>
		private Camera guiCamera;
        /// <summary>
        /// 最後の入力情報を格納します.
        /// </summary>
        private VirtualPadInputData lastInput;

		/// <summary>
		/// An object tagged GUICamera must exist at construction, because its camera is captured
		/// once here and used for every hit test.
		/// </summary>
		public VirtualPadInputState()
			{
			this.inputs = new Collection<VirtualPadInputData>();
			this.mouseClickEnable = (!this.IsMobile);
			this.guiCamera = (GameObject.FindWithTag("GUICamera")).camera; 
			}
		
		/// <summary>
		/// スマートフォンであるか否かを判定.
		/// </summary>
		/// <value>
		/// スマートフォンであればtrue、それ以外はfalseを返します.<br/>
		/// </value>
		private bool IsMobile { get {
			return(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer);
		} }
		
		/// <summary>
		/// リセット.
		/// </summary>
		public void Reset() {
			this.inputs.Clear();
            this.lastInput = null;
		}

		/// <summary>
		/// 更新.
		/// </summary>
		public void Update() {
			if(this.mouseClickEnable == false) {
				this.UpdateStateByTouch();
			}
			else {
				this.UpdateStateByMouse();
			}
		}
		
		/// <summary>
		/// タッチが指定インデックス分数あるかを判定.
		/// </summary>
		/// <returns>
		/// <c>true</c> タッチがみつかった場合.<br/>
		/// <c>false</c> タッチがみつからない場合.<br/>
		/// </returns>
		/// <param name='index'>
		/// 調査インデックス.<br/>
		/// </param>
		public bool HasTouch(int index) {
			// For example, HasTouch(1) is true only when at least two pad points were collected
			// this frame.
			return(this.inputs.Count > index);
		}
		
		/// <summary>
		/// タッチ情報を取得.
		/// </summary>
		/// <returns>
		/// タッチ情報.<br/>
		/// </returns>
		/// <param name='index'>
		/// 取得インデックス.<br/>
		/// </param>
		public VirtualPadInputData GetTouch(int index) {
			return(this.inputs[index]);
		}
		
		/// <summary>
		/// タッチ状態を再取得.
		/// </summary>
		private void UpdateStateByTouch() {
			// Entries from the previous frame are dropped before the new touches are read.
			this.inputs.Clear();
            
            // When the last point was Moved and no fingers remain, a single Ended entry is
            // reported at that old position. GetTouchReleased ensures lastInput is non-null here.
            if (GetTouchReleased(Input.touchCount))
            {
                VirtualPadInputData input = new VirtualPadInputData();
                input.phase = VirtualPadInputData.InputPhase.Ended;
                input.position = lastInput.position;
                this.inputs.Add(input);

                lastInput = input;
            }
            else
            {
                foreach (Touch touch in Input.touches)
                {
                    // Touches that miss the pad are skipped completely and leave lastInput
                    // unchanged.
                    if (this.IsVirtualPadHit(touch.position))
                    {
                        VirtualPadInputData input = new VirtualPadInputData();
                        input.position = touch.position;

                        if (touch.phase == TouchPhase.Began)
                        {
                            input.phase = VirtualPadInputData.InputPhase.Began;
                        }
                        else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        {
                            input.phase = VirtualPadInputData.InputPhase.Ended;
                        }
                        else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                        {
                            input.phase = VirtualPadInputData.InputPhase.Moved;
                        }
                        else
                        {
                            input.phase = VirtualPadInputData.InputPhase.Neutral;
                        }

                        // lastInput is updated even for a Neutral phase, which is not added to the
                        // list.
                        lastInput = input;

                        if (input.phase != VirtualPadInputData.InputPhase.Neutral)
                        {
                            this.inputs.Add(input);
                        }
                    } 
                }
            }
		}

        /// <summary>
        /// True only when the previous point was Moved and the touch count is zero. A tap whose
        /// last phase was Began does not trigger it.
        /// </summary>
        private bool GetTouchReleased(int touchCount)
        {
            bool isTouchReleased = false;

            if (this.lastInput == null)
                return isTouchReleased;

            if (this.lastInput.phase == VirtualPadInputData.InputPhase.Moved && touchCount == 0)
                isTouchReleased = true;

            return isTouchReleased;
        }
		
		/// <summary>
		/// マウス状態を再取得.
		/// </summary>
		private void UpdateStateByMouse() {
			this.inputs.Clear();
            VirtualPadInputData input = new VirtualPadInputData();

            // The count is 1 while the button is pressed, held or released this frame, and 0 when
            // the mouse is idle.
            int touchCount = 1;

			if (Input.GetMouseButtonDown(0)) {
                input.phase = VirtualPadInputData.InputPhase.Began;
			}
			else if(Input.GetMouseButtonUp(0)) {
                input.phase = VirtualPadInputData.InputPhase.Ended;
			}
			else if(Input.GetMouseButton(0)) {
                // A held button reports Moved only after a Began or Moved. Otherwise the phase
                // stays at the default Neutral and nothing is added.
                if (this.lastInput != null)
                    if (this.lastInput.phase == VirtualPadInputData.InputPhase.Began || this.lastInput.phase == VirtualPadInputData.InputPhase.Moved)
                        input.phase = VirtualPadInputData.InputPhase.Moved;
			}
			else {
                input.phase = VirtualPadInputData.InputPhase.Neutral;
                touchCount = 0;
			}
		
            // An Ended is accepted even off the pad when the previous phase was Began or Moved, so
            // a drag released outside the pad still ends.
            if (touchCount > 0 && (this.IsVirtualPadHit(Input.mousePosition) ||
                (input.phase == VirtualPadInputData.InputPhase.Ended && this.lastInput != null &&
                 (this.lastInput.phase == VirtualPadInputData.InputPhase.Began || this.lastInput.phase == VirtualPadInputData.InputPhase.Moved))))
			{
                if (GetTouchReleased(touchCount))
                {
                    input.phase = VirtualPadInputData.InputPhase.Ended;
                    input.position = lastInput.position;
                }

                this.lastInput = input;

                if (input.phase != VirtualPadInputData.InputPhase.Neutral)
                {
                    // The entry always carries the current mouse position when added.
                    input.position = Input.mousePosition;
                    this.inputs.Add(input);
                }
			}
		}
		
		/// <summary>
		/// 仮想パッドに対するタッチ判定.
		/// </summary>
		/// <returns>
		/// <c>true</c> 仮想パッドに対してタッチが発生している場合.<br/>
		/// <c>false</c> 仮想パッドに対してタッチが発生していない場合.<br/>
		/// </returns>
		/// <param name='position'>
		/// 判定座標.<br/>
		/// </param>
		private bool IsVirtualPadHit(Vector2 position) {
			// Only the nearest collider on the ray is checked, so any collider in front of the pad
			// blocks the hit.
			Ray ray = this.guiCamera.ScreenPointToRay(position);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)) {
				// 仮想パッドタグなら
				if(hit.collider.tag == "VirtualPad") {
					return(true);
				}
			}
			return(false);
		}
	}
}
