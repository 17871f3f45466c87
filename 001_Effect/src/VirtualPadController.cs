/*
 * Drives a MainVirtualPad from a VirtualPadInputState every frame. A single point feeds
 * single-stick movement, and two points feed a multi-touch gesture measured against the points
 * recorded when the second finger began. Initialize must run before Update or Reset because it
 * creates both objects, copies the tuning fields into the pad, and stretches the VirtualPad-tagged
 * BoxCollider to screen size. m_MultiTouchBegin1's phase also acts as a mode latch: while it is
 * not Neutral, single touches are ignored until all fingers lift.
 */
using UnityEngine;
using Solleren.GUI.VirtualPad;
using Solleren.GUI.VirtualPadInput;
using Solleren.Utils;

public class VirtualPadController {
	public float smoothWalkMotionSpeed = 15.0f;
	/// <summary>
	/// These tuning values are copied into the pad only in Initialize, so later changes do not
	/// reach it.
	/// </summary>
	public float movableRange = 26.0f;
	public float fingerJitter = 10.0f;
	public float notifyMoveJitter = 1.0f;
    private VirtualPadInputState virtualPadInput;
    private VirtualPadInputData m_MultiTouchBegin0 = new VirtualPadInputData();
    private VirtualPadInputData m_MultiTouchBegin1 = new VirtualPadInputData();

    public MainVirtualPad MainVirtualPad { get; set; }
    public void Initialize(Camera guicamera, MoveVectorDelegate VectorIn, MultiMoveVectorDelegate multiVectorIn)
   {
        this.MainVirtualPad = new MainVirtualPad(guicamera);
		this.MainVirtualPad.FingerJitter = this.fingerJitter;
        this.MainVirtualPad.MovableRange = this.movableRange;
		this.MainVirtualPad.NotificationJitter = this.notifyMoveJitter;
		this.MainVirtualPad.Enable = true;
		this.virtualPadInput = new VirtualPadInputState();
		BoxCollider collider = GameObject.FindWithTag("VirtualPad").GetComponent<BoxCollider>();
		// Sizing the collider to the full screen makes nearly every touch on screen hit the pad.
		collider.size = new Vector3(Screen.width, Screen.height, 0.1f);
		this.MainVirtualPad.UpdatedMoveVector = VectorIn;
        this.MainVirtualPad.UpdatedMultiMoveVector = multiVectorIn;
   }
		
	public void Reset()
		{
		this.MainVirtualPad.Reset();
		this.virtualPadInput.Reset();
		}

    public void Update(float viewangle)
    {
        this.virtualPadInput.Update();

        if (this.virtualPadInput.HasTouch(1))
        {
            var move0 = this.virtualPadInput.GetTouch(0);
            var move1 = this.virtualPadInput.GetTouch(1);

            // The gesture's reference points are captured only on the frame the second finger
            // begins.
            if (move1.phase == VirtualPadInputData.InputPhase.Began)
            {
                m_MultiTouchBegin0 = move0;
                m_MultiTouchBegin1 = move1;
            }

            this.MainVirtualPad.UpdateMultiMoveVector(m_MultiTouchBegin0, m_MultiTouchBegin1, move0, move1);

            // When either finger ends, the latch moves to Ended, so a remaining single finger is
            // not taken as movement.
            if (move0.phase == VirtualPadInputData.InputPhase.Ended || move1.phase == VirtualPadInputData.InputPhase.Ended)
            {
                this.m_MultiTouchBegin1.phase = VirtualPadInputData.InputPhase.Ended;
            }
        }
        else if (this.virtualPadInput.HasTouch(0))
        {
            // Single-touch movement runs only while the latch is Neutral, which happens only after
            // a frame with no touches at all.
            if (this.m_MultiTouchBegin1.phase == VirtualPadInputData.InputPhase.Neutral)
                this.MainVirtualPad.UpdateMoveVector(this.virtualPadInput.GetTouch(0));
        }
        else
        {
            this.m_MultiTouchBegin1.phase = VirtualPadInputData.InputPhase.Neutral;
        }

        this.MainVirtualPad.Update();
    }

	public void ResizeVirtualPad(float guisize)
		{
			GameObject virtualPad = GameObject.Find("VirtualPad");
			SimpleSprite[] sprites = virtualPad.GetComponentsInChildren<SimpleSprite>(true);
			foreach(SimpleSprite sprite in sprites) {
				float oldWidth = sprite.width;
				float oldHeight = sprite.height;
				// Each sprite's width and height are rescaled from their current values by the GUI
				// orthographic size.
				sprite.SetSize(GUIScreenSizer.GetAdjustedLengthByOrthographicSize(guisize, oldWidth), 
				               GUIScreenSizer.GetAdjustedLengthByOrthographicSize(guisize, oldHeight));
				}
		}

	public void EnableVirtualPad(bool enable) {
		if (this.MainVirtualPad != null) {
			this.MainVirtualPad.Enable = enable;
		}
		// Both the enable and the disable path replace the input state, which discards lastInput
		// and any pending release. Both paths then hide the pad.
		this.virtualPadInput = new VirtualPadInputState();
		if (this.MainVirtualPad != null) {
			this.MainVirtualPad.Hide();
		}
		}

		/// <summary>
		/// タッチ状態を取得する.
		/// </summary>
		public bool IsTouch()
				{
			// Reflects the entries collected by the latest Update.
			return( this.virtualPadInput.HasTouch(0) );
				}
}
