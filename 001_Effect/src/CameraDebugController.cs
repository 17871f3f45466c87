/*
 * Drives a debug camera from touch input. Update sorts the current touches into an input pattern
 * and a ±1 direction held in the CameraModel. LateUpdate then turns that pattern into a zoom, a
 * pan, a forward move, an orbit or a field-of-view change. The camera orbits and faces a helper
 * GameObject made in Awake, and the model keeps the camera-minus-target offset, so moving the
 * target carries the camera with it. Public members let console commands rotate, zoom, retarget
 * and query the camera without touch input, and a mapMode of 1 stops both per-frame steps.
 */
using System;
using Solleren.CameraBase;
using Solleren.Utils;
using UnityEngine;

public class CameraDebugController : MonoBehaviour
{
    private const float smoothMove = 12f;    //移動速度
    private const float smoothRotate = 100f; //回転速度
    private const float smoothZoom = 10f;    //Zoomの速度
    private const float jitter = 2f;
    private const float minDistance = 5f; //最小Zoom距離
    /// <summary>
    /// Width over height, read once when the component is created and used only to scale horizontal
    /// pan steps, e.g. 1920x1080 gives about 1.78.
    /// </summary>
    private readonly float ratio = (float)Screen.width / Screen.height;

    /// <summary>
    /// A value of 1 makes Update and LateUpdate return at once, so touches are ignored.
    /// </summary>
    public int mapMode = 0;
    public bool battleDebugOn = false;

    public float distance = 0f;       //デフォの距離
    public float verticalAngle = 0f;  //垂直角
    public float horizontalAngle = 0f;//水平角

    /// <summary>
    /// Holds the target object, the sign of the last swipe, the pinch flag and the camera-to-target
    /// offset that every move and rotate step reads.
    /// </summary>
    private CameraModel data;
    /// <summary>
    /// Result of the latest touch classification; null when no finger is down, which makes
    /// LateUpdate skip the frame.
    /// </summary>
    private InputInfo inputInfo = null;
    /// <summary>
    /// True sends single-finger swipes to orbiting and two-finger swipes to field-of-view changes;
    /// false sends both to translation.
    /// </summary>
    private bool rotateMode = false;  //回転のモード
    /// <summary>
    /// When true, Reverse flips the sign of every rotation and pan step.
    /// </summary>
    private bool reverse = false;     //回転の方向

    public bool Enable
    {
        get
        {
            return enabled;
        }
        set
        {
            // Re-reads the offset from the camera's current position before enabling, so a camera
            // moved while disabled does not jump back on the next pan.
            if (value == true)
            {
                if (data != null && data.target != null)
                {
                    data.distance = transform.position - data.targetPosition;
                    transform.LookAt(data.targetPosition);
                }
            }
            enabled = value;
        }
    }

    public bool Trace { get; set; }

    private void Awake()
    {
        // Removes a target left by an earlier instance before the new one takes the same name.
        GameObject go = GameObject.Find("debug camera target");
        if (go != null)
        {
            UnityEngine.Object.Destroy(go);
        }

        // The new target starts at the world origin and the offset is taken from wherever the
        // camera already stands, so the first orbit centres on the origin.
        data = new CameraModel();
        data.target = new GameObject();
        data.target.name = "debug camera target";
        data.target.transform.position = Vector3.zero;
        data.distance = transform.position - data.targetPosition;

    }

    private void Update()
    {
        if (mapMode == 1)
        {
            return;
        }
        // Clearing inputInfo here is what stops LateUpdate from repeating the last gesture after
        // the finger lifts.
        if (Input.touchCount == 0)
        {
            inputInfo = null;
            return;
        }
        inputInfo = InputRecognizer.GetCurrentInputInfo(Input.touchCount, Input.touches, jitter);
        switch (inputInfo.pattern)
        {
            case InputPattern.SingleSlideHorizontal:
            case InputPattern.SingleStayHorizontal:
            case InputPattern.DoubleSlideHorizontal:
            //水平移動
            case InputPattern.DoubleStayHorizontal:
                // Only the sign of the swipe is kept: a positive x gives 1, zero or negative gives
                // -1; the vertical patterns below do the same with y.
                data.direction = inputInfo.direction.x > 0 ? 1 : -1;
                break;
            case InputPattern.SingleSlideVertical:
            case InputPattern.SingleStayVertical:
            case InputPattern.DoubleSlideVertical:
            case InputPattern.DoubleStayVertical:
                data.direction = inputInfo.direction.y > 0 ? 1 : -1;
                break;
            case InputPattern.PinchIn:
                data.pinchIn = true;
                break;
            case InputPattern.PinchOut:
                data.pinchIn = false;
                break;
        }
    }

    private void LateUpdate()
    {
        if (mapMode == 1)
        {
            return;
        }
        if (inputInfo == null)
        {
            return;
        }

        // Refreshes the offset from the current position first, so zoom and pan below use the
        // camera's real distance even if something else moved it.
        data.distance = transform.position - data.targetPosition;
        if (inputInfo.pattern == InputPattern.PinchIn)
        {
            if (IsValidDistance())
            {
                // Moves up to 10 units per frame toward the target while it is farther than 5 units,
                // stopping at that limit.
                transform.position -= data.distance.normalized * Mathf.Min(smoothZoom, data.distance.magnitude - minDistance);
            }
            return;
        }
        if (inputInfo.pattern == InputPattern.PinchOut)
        {
            // Zooming out has no lower or upper check: each frame adds 10 units along the offset,
            // e.g. 12 units away becomes 22.
            transform.position += data.distance.normalized * smoothZoom;
            return;
        }
        if (rotateMode)
        {
            // Orbit steps are scaled by deltaTime, so at 100 degrees per second a 60 fps frame
            // turns about 1.67 degrees; horizontal swipes use the negated direction.
            if (inputInfo.pattern == InputPattern.SingleSlideHorizontal || inputInfo.pattern == InputPattern.SingleStayHorizontal)
            {
                //カメラの垂直軸（画面上では水平軸）まわりで回転する.
                DoRotate(Up, -data.direction * Time.deltaTime * smoothRotate);
                return;
            }
            if (inputInfo.pattern == InputPattern.SingleSlideVertical || inputInfo.pattern == InputPattern.SingleStayVertical)
            {
                //ｶﾒﾗの水平軸（画面上での垂直軸）まわりで回転する.
                DoRotate(Right, data.direction * Time.deltaTime * smoothRotate);
                return;
            }
            if (inputInfo.pattern == InputPattern.DoubleSlideHorizontal || inputInfo.pattern == InputPattern.DoubleStayHorizontal ||
                inputInfo.pattern == InputPattern.DoubleSlideVertical || inputInfo.pattern == InputPattern.DoubleStayVertical)
            {
                //FOV.
                if (data.direction < 0)
                {
                    camera.fieldOfView++;
                }
                else
                {
                    camera.fieldOfView = Mathf.Max(camera.fieldOfView - 1, 1);
                }
                return;
            }
        }
        else
        {
            // Pan steps are per frame, not scaled by deltaTime, and grow with the field of view:
            // at 1920x1080 and 60 degrees a horizontal step is 1.78*12*60/1080 ≈ 1.19 units and a
            // vertical one 12*60/1080 ≈ 0.67.
            if (inputInfo.pattern == InputPattern.SingleSlideHorizontal || inputInfo.pattern == InputPattern.SingleStayHorizontal)
            {
                //ｶﾒﾗの水平軸（画面上での垂直軸）方向に移動する.
                DoMove(Right * data.direction * (ratio * smoothMove * CurrentFieldOfView / Screen.height));
                return;
            }
            if (inputInfo.pattern == InputPattern.SingleSlideVertical || inputInfo.pattern == InputPattern.SingleStayVertical)
            {
                //ｶﾒﾗの垂直軸（画面上で水平軸）方向に移動する.
                DoMove(Up * data.direction * (smoothMove * CurrentFieldOfView / Screen.height));
                return;
            }
            if (inputInfo.pattern == InputPattern.DoubleSlideHorizontal || inputInfo.pattern == InputPattern.DoubleStayHorizontal ||
                inputInfo.pattern == InputPattern.DoubleSlideVertical || inputInfo.pattern == InputPattern.DoubleStayVertical)
            {
                //カメラの前進方向に移動する.
                DoMove(Forward * data.direction * (CurrentFieldOfView / smoothMove));
                return;
            }
        }
    }

    private float ParseInputSetp(string inputStep)
    {
        float val;
        return float.TryParse(inputStep, out val) ? val : 0 /* default value */;
    }

    private void DoRotate(Vector3 direction, float angle)
    {
        // RotateAround keeps the distance to the target and LookAt keeps it centred; the stored
        // offset is not updated here and is re-read by LateUpdate or Enable.
        transform.RotateAround(data.targetPosition, direction, angle * Reverse);
        transform.LookAt(data.targetPosition);
    }

    private void DoMove(Vector3 delta)
    {
        // Moves only the target; the CurrentTargetPosition setter then places the camera at the
        // target plus the stored offset, so the camera shifts by the same delta.
        CurrentTargetPosition += delta * Reverse;
    }

    /// <summary>
    /// Console entry for rotation: only the single-slide horizontal and vertical patterns act, any
    /// other pattern is ignored, and the angle in degrees still passes through Reverse.
    /// </summary>
    public void SetRotation(InputPattern pattern, float angle)
    {
        if (pattern == InputPattern.SingleSlideHorizontal)
        {
            DoRotate(Up, angle);
        }
        else if (pattern == InputPattern.SingleSlideVertical)
        {
            DoRotate(Right, angle);
        }
    }

    /// <summary>
    /// True while the camera is strictly farther than 5 units from the target; used to stop zooming
    /// in.
    /// </summary>
    private bool IsValidDistance()
    {
        return Vector3.Distance(transform.position, data.targetPosition) > minDistance;
    }

    private float Reverse
    {
        get { return reverse ? -1 : 1; }
    }

    /// <summary>
    /// Moves one unit per iteration along the stored offset direction, away from the target for
    /// positive input and toward it for negative. The float count rounds up: 2.5 gives three steps
    /// and 0 gives none. Inward steps stop once the distance is 5 or less, so from 5.5 one step
    /// still runs and ends at 4.5.
    /// </summary>
    public void SetDistance(float inputValue)
    {
        var dir = (inputValue > 0 ? 1 : -1);
        var count = Mathf.Abs(inputValue);
        while (count-- > 0)
        {
            if (dir < 0 && !IsValidDistance())
            {
                break;
            }
            transform.position += dir * data.distance.normalized;
        }
    }

    public Vector3 CurrentPosition
    {
        get { return gameObject.transform.position; }
        set { gameObject.transform.position = value; }
    }

    public string CurrentRotation
    {
        get { return "(" + transform.eulerAngles.x + "," + transform.eulerAngles.y + "," + transform.eulerAngles.z + ")"; }
    }

    public float CurrentFieldOfView
    {
        get { return gameObject.camera.fieldOfView; }
        // Values below 1 are raised to 1, e.g. a console value of -5 sets 1.
        set { gameObject.camera.fieldOfView = Mathf.Max(value, 1); }
    }

    public Vector3 CurrentTargetPosition
    {
        get { return data.targetPosition; }
        // Moves the target object, then re-places the camera at the new target plus the unchanged
        // stored offset and aims it at the target.
        set
        {
            data.target.transform.position = value;
            transform.position = data.targetPosition + data.distance;
            transform.LookAt(data.targetPosition);
        }
    }

    public Vector3 Forward
    {
        get
        {
            // Takes the camera's local forward in world space and rotates it by the negated pitch
            // and roll Euler angles; this is the direction used for two-finger moves.
            var preDirectino = transform.TransformDirection(Vector3.forward).normalized;
            var q = Quaternion.Euler(-transform.eulerAngles.x, 0, -transform.eulerAngles.z);
            return q * preDirectino;
        }
    }

    public Vector3 Right
    {
        get
        {
            return transform.TransformDirection(Vector3.right).normalized;
        }
    }

    public Vector3 Up
    {
        get
        {
            return transform.TransformDirection(Vector3.up).normalized;
        }
    }

    private ConsoleGUIController Console
    {
        get { return GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>(); }
    }
}
