/*
 * Shows and positions the two sprites of an on-screen virtual pad and forwards touch input to
 * delegates. Update places the ground sprite at the pivot and the movable knob at the touch point,
 * kept within MovableRange of the pivot and eased toward its target. Update does nothing while
 * fixedStatus is null, and both Hide and Reset set it to null. The sprites are found by scene path
 * on every access, so they must exist before construction, because the constructor calls Hide.
 */
using UnityEngine;
using Solleren.Utils;


namespace Solleren.GUI.VirtualPad {
public class MainVirtualPad {
	// public:
	
	public MainVirtualPad( Camera camera )
	{
		// Hide runs before BaseCamera is set. It only touches the sprites, so it does not need the
		// camera.
		virtualPad = new VirtualPad();
		Hide();
		BaseCamera = camera;
	}

	private Camera BaseCamera { get; set; }
	public float MovableRange { get; set; }
	public MoveVectorDelegate UpdatedMoveVector { get; set; }
	public MultiMoveVectorDelegate UpdatedMultiMoveVector { get; set; }
	public float NotificationJitter { get; set; }
	public bool Enable { get; set; }
	public Vector2 CurrentMoveVector { get; private set; }
	public bool CurrentMoveVectorUpdated { get; private set; }
	
	/// <summary>
	/// Reset replaces the inner VirtualPad, so a FingerJitter set earlier is lost and must be set
	/// again.
	/// </summary>
	public void Reset()
	{
		virtualPad = new VirtualPad();
		MovableRange = 0f;
		NotificationJitter = 0f;
		Enable = false;
		fixedStatus = null;
		CurrentMoveVector = Vector2.zero;
		CurrentMoveVectorUpdated = false;
		lastMoveVector = Vector3.zero;
		Hide();
	}
	
	// privates:
	
	private VirtualPad virtualPad;
	private VirtualPadStatus fixedStatus;
	/// <summary>
	/// GameObject.Find runs on each access and returns null if the path is absent. The caller's
	/// .renderer or .transform access would then throw.
	/// </summary>
	private GameObject MainVirtualPadGround { get {
		return GameObject.Find("VirtualPad/VirtualPadGroundSprite");
	} }
	
	private GameObject MainVirtualPadMovable { get {
		return GameObject.Find("VirtualPad/VirtualPadMovableSprite");
	} }
	private Vector3 lastMoveVector;
	
	/// <summary>
	/// If the point is farther from the pivot than length, the offset goes through
	/// Math.GetChangedVectorLength with that length and is added back to the pivot. Within range it
	/// is returned as is: for example, distance 1.5 with length 2 stays put.
	/// </summary>
	private Vector3 GetPositionCutByLength(Vector3 movablePosition, Vector3 pivotPosition, float length)
	{
		if((movablePosition - pivotPosition).magnitude > length){
			return Math.GetChangedVectorLength(movablePosition - pivotPosition, length) + pivotPosition;
		}
		return movablePosition;
	}
	
	private Vector3 ScreenToWorldPoint(Vector2 point)
	{
		return BaseCamera.ScreenToWorldPoint(point);
	}
	
	public void Update()
	{
		if( fixedStatus == null ) {
			return;
		}
		
		if( fixedStatus.Enable ) {
			// The status holds screen-space points, which are converted to world space through
			// BaseCamera before any distance test.
			Vector3 nextStartPosition = ScreenToWorldPoint(fixedStatus.NextStartPosition);
			Vector3 pivotPosition = ScreenToWorldPoint(fixedStatus.PivotPosition);
			Vector3 lastMovablePosition = GetPositionCutByLength(nextStartPosition, pivotPosition, MovableRange);
			Vector3 nextMovablePosition = lastMovablePosition;
			
			if(fixedStatus.MoveVector != Vector2.zero){
				// While the move vector is non-zero, the knob covers 10% of the remaining gap per
				// frame: 10 units away becomes 9. With a zero vector it snaps straight to the
				// target.
				nextMovablePosition = Vector3.Lerp(MainVirtualPadMovable.transform.position, lastMovablePosition, 0.1f);
			}
			
			// Only x and y come from the computed point. Each sprite's current z is passed back
			// in, which keeps the draw order.
			MainVirtualPadMovable.transform.position = Math.MergeVector2AndZ(nextMovablePosition, MainVirtualPadMovable.transform.position.z);
			MainVirtualPadGround.transform.position = Math.MergeVector2AndZ(pivotPosition, MainVirtualPadGround.transform.position.z);
			Show();
		}
		else {
			Hide();
		}
	}

	/// <summary>
	/// Forwards to the inner VirtualPad instead of storing the value here.
	/// </summary>
	public float FingerJitter {
		get {
			return virtualPad.FingerJitter;
		}
		set {
			virtualPad.FingerJitter = value;
		}
	}
	
	public void UpdateMoveVector( VirtualPadInput.VirtualPadInputData touch )
	{
		// With no delegate assigned, the touch is dropped silently.
		if( UpdatedMoveVector != null ) {
			UpdatedMoveVector( touch );
		}
	}
	
	public void UpdateMultiMoveVector( VirtualPadInput.VirtualPadInputData begin0, VirtualPadInput.VirtualPadInputData begin1, VirtualPadInput.VirtualPadInputData touch0, VirtualPadInput.VirtualPadInputData touch1 )
	{
		if( UpdatedMultiMoveVector != null ) {
			UpdatedMultiMoveVector( begin0, begin1, touch0, touch1 );
		}
	}
	
	/// <summary>
	/// Reports a change only when it exceeds NotificationJitter. With jitter 0.1 and a last vector
	/// of (0,0), (0.05,0) returns false and keeps the stored vector, so small moves add up until
	/// one exceeds the threshold.
	/// </summary>
	private bool CanNotifyMoveVector( Vector3 vector )
	{
		if( (vector - lastMoveVector).magnitude > NotificationJitter ) {
			lastMoveVector = vector;
			return true;
		}
		return false;
	}

	public void Hide()
	{
		MainVirtualPadGround.renderer.enabled = false;
		MainVirtualPadMovable.renderer.enabled = false;
		fixedStatus = null;
	}
	
	public void Show()
	{
		MainVirtualPadGround.renderer.enabled = true;
		MainVirtualPadMovable.renderer.enabled = true;
	}
}

}
