/*
 * Moves a follow camera each LateUpdate. On landscape screens the target position is clamped to
 * the field bounds, and an optional earthquake shakes it. It is then blended with a delayed chase
 * point from three footprints, and the camera is placed at a yaw and distance animated by
 * TimerAnimetion values. OnRenderImage adds an optional accumulating motion blur and a gray blend.
 * Start must run before SetSmoothLookAtTarget, since Start allocates the footprints that call
 * fills. Animated values are offsets from each timer's DefaultValue, so the SetCameraDefault*
 * calls need to come before the Set*Animetion calls.
 */
using UnityEngine;
using System.Collections;
using Solleren.CameraUnits;

public class FieldCamera : MonoBehaviour
{
    /// <summary>
    /// Signature of CameraChenge, which SetCameraParam calls with each new camera position and
    /// look-at point.
    /// </summary>
    public delegate void CameraPositionChange(Vector3 pos, Vector3 LoogAt);

    private Transform target;
    /// <summary>
    /// Grows by Time.deltaTime every LateUpdate and sets how far the chase point has moved along
    /// the latest footprint interval.
    /// </summary>
    private float lapTime = 0f;

    public float LastDistance = 0.0f;

    // Create Work
    private Camera m_InsideCamera = null;
    public float m_fFieldWidth;
    public float m_fFieldHeight;

    public GameObject m_BackScene;

    /// <summary>
    /// Quake window in Time.fixedTime seconds; until SetEarthQuake runs, the amplitudes are zero,
    /// so the window's checks have no effect.
    /// </summary>
    private float m_fQuakeBegin;
    private float m_fQuakeEnd;
    private Vector2 m_QuakeFrequency = Vector2.zero;
    private Vector2 m_QuakeAmplitude = Vector2.zero;

    // Blur関連
    public float m_fBlurAmount;
    /// <summary>
    /// Kept across frames; each blurred frame is blended into it, so it carries earlier frames into
    /// the next blend.
    /// </summary>
    private RenderTexture m_BlurAccumTexture;

    /// <summary>
    /// A value of 1 skips the gray pass; any other value is sent to the FY/Gray shader as _Blend.
    /// </summary>
    public float m_fGray = 1.0f;

    /// <summary>
    /// Shared between GrayCo runs; a new run raises it to stop older runs still in their loop.
    /// </summary>
    private bool m_BreakGrayCo;

    /// <summary>
    /// Spacing in seconds between the footprint times seeded by SetSmoothLookAtTarget.
    /// </summary>
    public float moveOnDelayTime = 0.333f;

    TimerAnimetion DistanceAnimeTimer = new TimerAnimetion();

    float cameraDefaultDistance
    {
        get { return DistanceAnimeTimer.DefaultValue; }
        set { DistanceAnimeTimer.DefaultValue = value; }
    }


    /// <summary>
    /// Created on first use from the FY/MotionBlur shader and reused afterwards.
    /// </summary>
    protected Material BlurMaterial
    {
        get
        {
            if (m_BlurMaterial == null)
            {
                m_BlurMaterial = new Material(Shader.Find("FY/MotionBlur"));
            }
            return m_BlurMaterial;
        }
    }

    Material m_BlurMaterial;

    protected Material GrayMaterial
    {
        get
        {
            if (m_GrayMaterial == null)
            {
                m_GrayMaterial = new Material(Shader.Find("FY/Gray"));
            }
            return m_GrayMaterial;
        }
    }

    Material m_GrayMaterial;

    // エフェクト描画(ポストエフェクト)
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // 背景画面をテクスチャに設定
        source.SetGlobalShaderProperty("_MyGrabTexture");
        RenderTexture srcrt = source;
        // ブラー
        if (m_fBlurAmount > 0.0f)
        {
            // Reallocated when missing or when the source size changes, then seeded with the
            // current frame so the first blend starts from real content.
            if (m_BlurAccumTexture == null
                || m_BlurAccumTexture.width != source.width
                || m_BlurAccumTexture.height != source.height)
            {
                DestroyImmediate(m_BlurAccumTexture);
                m_BlurAccumTexture = new RenderTexture(source.width, source.height, 0);
                Graphics.Blit(srcrt, m_BlurAccumTexture);
            }

            // Clamping keeps _AccumOrig = 1 - amount at 0.08 or more; an amount of 0.75 sends
            // 0.25.
            m_fBlurAmount = Mathf.Clamp(m_fBlurAmount, 0.0f, 0.92f);

            BlurMaterial.SetTexture("_MainTex", m_BlurAccumTexture);
            BlurMaterial.SetFloat("_AccumOrig", 1.0f - m_fBlurAmount);

            Graphics.Blit(srcrt, m_BlurAccumTexture, BlurMaterial);
            srcrt = m_BlurAccumTexture;
        }
        // グレー
        if (m_fGray != 1.0f)
        {
            GrayMaterial.SetFloat("_Blend", m_fGray);
            Graphics.Blit(srcrt, destination, GrayMaterial);
        }
        else
        {
            Graphics.Blit(srcrt, destination);
        }
    }

    public void SetEarthQuake(float time, Vector2 amplitude, Vector2 frequency)
    {
        // Uses Time.fixedTime, the same clock LateUpdate checks the window against.
        m_fQuakeBegin = Time.fixedTime;
        m_fQuakeEnd = m_fQuakeBegin + time;
        m_QuakeAmplitude = amplitude;
        m_QuakeFrequency = frequency;
    }

    public IEnumerator MotionBlurCo(float time, float BlurAmount)
    {
        m_fBlurAmount = BlurAmount;
        yield return new WaitForSeconds(time);
        // Each run clears the blur after its own wait, so with overlapping runs the first to
        // finish sets it to 0.
        m_fBlurAmount = 0.0f;
    }

    public IEnumerator GrayCo(float speed, float dstgray)
    {
        float srcgray = m_fGray;
        float srctime = Time.fixedTime;
        // Duration is the gray distance over speed: from 1 to 0.2 at speed 0.4 gives 0.8 / 0.4 = 2
        // seconds; a speed of 0 makes dsttime infinite when the values differ.
        float dsttime = srctime + Mathf.Abs(dstgray - srcgray) / speed;
        // 特殊な技はこのコルーチンを中断させるフラグを使って
        m_BreakGrayCo = true;
        // The flag is raised for one frame before this run clears it, giving an older GrayCo still
        // looping the chance to see it and exit.
        yield return null;
        m_BreakGrayCo = false;// フラグを元に戻す
        while (Time.fixedTime < dsttime)
        {
            if (m_BreakGrayCo) // 特殊技がこのコルーチンを中断させたい時
            {
                yield break;
            }
            // Linear in time: 1 second into that 2-second change, gray = 1 + (0.2 - 1) × 0.5 =
            // 0.6.
            m_fGray = srcgray + (dstgray - srcgray) * (Time.fixedTime - srctime) / (dsttime - srctime);
            yield return null;
        }
        // Snaps to the target because the last loop step stops short of dsttime.
        m_fGray = dstgray;
    }



    public void SetCameraDefaultDistance(float distance)
    {
        cameraDefaultDistance = distance;
        DistanceAnimeTimer.LastValue = distance;
        SetCameraDistance( distance );
    }

    public void SetCameraDistance( float distance )
    {
        LastDistance = distance;
    }


    public float LastViewaAngle = 0.0f;

    TimerAnimetion ViewAngleAnimeTimer = new TimerAnimetion();

    float cameraDefaultViewAngle
    {
        get { return ViewAngleAnimeTimer.DefaultValue; }
        set { ViewAngleAnimeTimer.DefaultValue = value; }
    }

    public void SetCameraDefaultViewAngle(float digree)
    {
        cameraDefaultViewAngle = digree;
        ViewAngleAnimeTimer.LastValue = ViewAngleAnimeTimer.DefaultValue = digree;
        SetCameraViewAngle( digree );
    }

    public void SetCameraViewAngle(float digree)
    {
        // Keeps the camera's fieldOfView, the timer's LastValue and LastViewaAngle equal.
        camera.fieldOfView = ViewAngleAnimeTimer.LastValue = LastViewaAngle = digree;
    }

    // 初期化専用
    public void SetCameraDefaultPosition(Vector3 position)
    {
        //default position の設定
        PositionAnimeX.DefaultValue = PositionAnimeX.LastValue = position.x;
        PositionAnimeY.DefaultValue = PositionAnimeY.LastValue = position.y;
        PositionAnimeZ.DefaultValue = PositionAnimeZ.LastValue = position.z;
        
        SetCameraPosition(position);
    }
    /// <summary>
    /// Offset added to the computed chase position, not the camera's world position; each
    /// LateUpdate with a target overwrites it from the three position timers.
    /// </summary>
    public Vector3 LastPosition = Vector3.zero;

    #region Position

    public Vector3 GetCameraPosition()
    {
        return new Vector3(PositionAnimeX.LastValue, PositionAnimeY.LastValue, PositionAnimeZ.LastValue);
    }

    public Vector3 GetCameraDefaultPosition()
    {
        return new Vector3(PositionAnimeX.DefaultValue, PositionAnimeY.DefaultValue, PositionAnimeZ.DefaultValue);
    }

    TimerAnimetion PositionAnimeX = new TimerAnimetion();
    TimerAnimetion PositionAnimeY = new TimerAnimetion();
    TimerAnimetion PositionAnimeZ = new TimerAnimetion();

    public void SetCameraPosition(Vector3 position)
    {
        LastPosition = position;
    }
    #endregion Position

    #region Direction

    TimerAnimetion DirectionAnimeTimer = new TimerAnimetion();

    float cameraDefaultDirection
    {
        get { return DirectionAnimeTimer.DefaultValue; }
        set { DirectionAnimeTimer.DefaultValue = value; }
    }

    public void SetCameraDefaultDirection(float digree)
    {
        cameraDefaultDirection = digree;
        DirectionAnimeTimer.LastValue = digree;
        //現在カメラのdefaultの方向を設定する

        SetCameraDirection(digree);
    }

    public float LastDirection = 0.0f;
    public void SetCameraDirection(float digree)
    {
        DirectionAnimeTimer.LastValue = LastDirection = digree;
    }

    public float GetCameraDirection()
    {
        return LastDirection;
    }



    #endregion Direction

    private void ResetCamera()
    {
        // Restores distance, view angle and position offset to their defaults; direction is left
        // as it is.
        SetCameraDistance( DistanceAnimeTimer.DefaultValue );
        SetCameraViewAngle( ViewAngleAnimeTimer.DefaultValue );
        SetCameraPosition(new Vector3(PositionAnimeX.DefaultValue, PositionAnimeY.DefaultValue, PositionAnimeZ.DefaultValue));
    }

    // Use this for initialization
    void Start()
    {
        // The three footprints must exist before SetSmoothLookAtTarget writes into them.
        for (int i = 0; i < 3; i++)
        {
            footPrints[i] = new FootPrint();
        }

        Dbg_ShowEditCamera = false;
        Dbg_AngleOffset = 0.0f;
        m_InsideCamera = gameObject.GetComponent<Camera>();
    }


    public void SetSmoothLookAtTarget(Transform transform)
    {
        target = transform;

        for (int i = 0; i < 3; i++)
        {
            footPrints[i].Position = target.position;
            // Seeds all three footprints at the target's position with times spaced backward: with
            // 0.333 they get now - 0.999, now - 0.666 and now - 0.333, so the starting chase
            // motion is zero.
            footPrints[i].PrintTime = Time.time - (3 - i) * moveOnDelayTime;
        }
    }

    public void SetCameraParam(Vector3 pos, Vector3 LoogAt)
    {
        transform.position = pos;
        transform.LookAt(LoogAt);
        CameraChenge(pos, LoogAt);
        if (m_BackScene != null)
        {
            m_BackScene.transform.position = LoogAt + new Vector3(-0.5f * m_BackScene.transform.lossyScale.x, 0.5f * m_BackScene.transform.lossyScale.y + m_fFieldHeight / 1.732f, -m_fFieldHeight);
        }
    }

    /// <summary>
    /// Starts as the no-op Default so SetCameraParam can call it without a null check; setting it
    /// to null would make that call throw.
    /// </summary>
    public CameraPositionChange CameraChenge = Default;

    public static void Default(Vector3 pos, Vector3 LoogAt)
    {
    }


    public void EnableSmoothLookAt()
    {
        enabled = true;
    }

    public void DisableSmoothLookAt()
    {
        enabled = false;
    }


    public Vector3 centerOfTarget = new Vector3(0, 1f, 0);
    /// <summary>
    /// Weight of the clamped target against the chase point, kept in 0..1 by LateUpdate.
    /// </summary>
    float damper = 1;
    public float borderDampingSpeed = 1;
    public float incDampChangeValuePerSec = 0.333f;
    public float decDampChangeValuePerSec = 1f;

    Solleren.CameraUnits.FootPrint[] footPrints = new Solleren.CameraUnits.FootPrint[3];


    void LateUpdate()
    {
        if (!target)
            return;

        Vector3 playerPos = target.position;
        // Bounds clamping applies only when the screen is wider than it is tall; otherwise the
        // target is followed unclamped.
        if (Screen.width > Screen.height)
        {
            int srcScreen = Screen.height;
            // uw is the visible half-width in world units: orthographicSize 5 on 1280x720 gives 5
            // × 1280 / 720 ≈ 8.89, so x stays within [8.89, m_fFieldWidth - 8.89].
            float uw = m_InsideCamera.orthographicSize * Screen.width / srcScreen;
            if (playerPos.x < uw)
            {
                playerPos.x = uw;
            }
            else if (playerPos.x > (m_fFieldWidth - uw)) // フィールドサイズに合わせる
            {
                playerPos.x = m_fFieldWidth - uw;
            }

            // During a quake the margin widens by the x amplitude, so adding the sine offset below
            // cannot take x past the earlier bounds.
            if (Time.fixedTime >= m_fQuakeBegin && Time.fixedTime <= m_fQuakeEnd)
            {
                if (playerPos.x < (uw + m_QuakeAmplitude.x))
                {
                    playerPos.x = uw + m_QuakeAmplitude.x;
                }
                else if (playerPos.x > (m_fFieldWidth - uw - m_QuakeAmplitude.x))
                {
                    playerPos.x = m_fFieldWidth - uw - m_QuakeAmplitude.x;
                }
            }


            // srcScreen / 2 is integer division, so on 720 pixels uw is 5 × 720 / 360 = 10, and an
            // odd height such as 721 truncates to 360.
            uw = m_InsideCamera.orthographicSize * Screen.height / (srcScreen / 2);
            if (playerPos.z > (-uw - 1.73205f))
            {
                playerPos.z = -uw - 1.73205f;
            }
            else if (playerPos.z < (m_fFieldHeight + uw - 1.73205f))
            {
                playerPos.z = m_fFieldHeight + uw - 1.73205f;
            }

            if (Time.fixedTime >= m_fQuakeBegin && Time.fixedTime <= m_fQuakeEnd)
            {
                if (playerPos.z > (-uw - 1.73205f - m_QuakeAmplitude.y))
                {
                    playerPos.z = -uw - 1.73205f - m_QuakeAmplitude.y;
                }
                else if (playerPos.z < (m_fFieldHeight + uw - 1.73205f + m_QuakeAmplitude.y))
                {
                    playerPos.z = m_fFieldHeight + uw - 1.73205f + m_QuakeAmplitude.y;
                }
            }
        }

        if (Time.fixedTime >= m_fQuakeBegin && Time.fixedTime <= m_fQuakeEnd)
        {
            // The shake is a sine of elapsed quake time in radians: frequency 20 and amplitude 0.1
            // give sin(1) × 0.1 ≈ 0.084 at 0.05 s.
            playerPos.x += Mathf.Sin((Time.fixedTime - m_fQuakeBegin) * m_QuakeFrequency.x) * m_QuakeAmplitude.x;
            playerPos.z += Mathf.Sin((Time.fixedTime - m_fQuakeBegin) * m_QuakeFrequency.y) * m_QuakeAmplitude.y;
        }

        //カメラパラメータの更新
        LastDistance = DistanceAnimeTimer.LastValue = DistanceAnimeTimer.Calc(Time.deltaTime);

        // Each timer advances by this frame's deltaTime, and its result is written back to
        // LastValue and to the public Last* field.
        LastDirection = DirectionAnimeTimer.LastValue = DirectionAnimeTimer.Calc(Time.deltaTime);

        LastViewaAngle = ViewAngleAnimeTimer.LastValue = ViewAngleAnimeTimer.Calc(Time.deltaTime);
        SetCameraViewAngle( LastViewaAngle );

        LastPosition.x = PositionAnimeX.LastValue = PositionAnimeX.Calc(Time.deltaTime);
        LastPosition.y = PositionAnimeY.LastValue = PositionAnimeY.Calc(Time.deltaTime);
        LastPosition.z = PositionAnimeZ.LastValue = PositionAnimeZ.Calc(Time.deltaTime);

        //方向
        Quaternion AngleQ = Quaternion.Euler(0.0f, -180.0f + LastDirection + Dbg_AngleOffset, 0.0f);

        lapTime += Time.deltaTime;


        // Missing footprints, as when Start has not run, disable the component instead of
        // throwing.
        if (footPrints[0] == null
            || footPrints[1] == null
            || footPrints[2] == null
            )
        {
            enabled = false;
            return;
        }

        Vector3 lastDist = footPrints[1].Position - footPrints[0].Position;
        float lastTime = footPrints[1].PrintTime - footPrints[0].PrintTime;

        Vector3 currentDist = footPrints[2].Position - footPrints[1].Position;
        float currentTime = footPrints[2].PrintTime - footPrints[1].PrintTime;

        Vector3 currentPosition = footPrints[2].Position;
        // Compares the squared speeds of the latest and previous footprint intervals.
        float diffSpeed = ( currentDist / currentTime ).sqrMagnitude - ( lastDist / lastTime ).sqrMagnitude;

        // Steady motion raises damper toward following the target, and a jump in speed of at least
        // borderDampingSpeed lowers it toward the chase point; at the default rates a full swing
        // takes about 3 seconds up and 1 second down.
        if ( diffSpeed < borderDampingSpeed )
        {
            damper += incDampChangeValuePerSec * Time.deltaTime;
        }
        else
        {
            damper -= decDampChangeValuePerSec * Time.deltaTime;
        }
        damper = Mathf.Clamp01( damper );


        // Interpolates along the latest interval: lapTime 0 gives footPrints[1], lapTime equal to
        // currentTime gives footPrints[2], and a larger lapTime extrapolates past it.
        Vector3 chasePosOffset = currentPosition - currentDist * ( currentTime - lapTime ) / ( currentTime );

        // centerOfTarget raises the look-at point, by 1 unit in y by default.
        Vector3 displacementPos = Vector3.Lerp( chasePosOffset, playerPos, damper ) + centerOfTarget;

        // Yaw is -180 + LastDirection + Dbg_AngleOffset, so direction 0 turns forward into (0, 0,
        // -1), and distance 10 puts the camera 10 units along -z.
        Vector3 pos = displacementPos + AngleQ * Vector3.forward * DistanceAnimeTimer.LastValue;

        Vector3 goalpos = pos + LastPosition;

        SetCameraParam(goalpos, displacementPos);
    }

    public void JustSetCamera(Vector3 target)
    {
        // Snaps with yaw fixed at -180, the default view angle and position offset, and the
        // current distance, skipping clamping, quake and damping.
        Quaternion AngleQ = Quaternion.Euler(0.0f, -180.0f, 0.0f);
        SetCameraViewAngle(ViewAngleAnimeTimer.DefaultValue);
        LastPosition.x = PositionAnimeX.DefaultValue;
        LastPosition.y = PositionAnimeY.DefaultValue;
        LastPosition.z = PositionAnimeZ.DefaultValue;

        Vector3 pos = target;

        Vector3 goalpos = pos + AngleQ * Vector3.forward * DistanceAnimeTimer.LastValue + LastPosition;

        SetCameraParam(goalpos, pos);
    }



    #region Animetion

    public void SetPositionAnimetion(Vector3 target, float DeltaTime, bool justend)
    {
        // Targets are offsets from DefaultValue: a default x of 2 with target.x 1 animates x
        // toward 3.
        PositionAnimeX.SetAnimetion(PositionAnimeX.DefaultValue + target.x, DeltaTime, justend);
        PositionAnimeY.SetAnimetion(PositionAnimeY.DefaultValue + target.y, DeltaTime, justend);
        PositionAnimeZ.SetAnimetion(PositionAnimeZ.DefaultValue + target.z, DeltaTime, justend);
    }

    public void SetPositionNormalize()
    {
        PositionAnimeX.SetNormalize();
        PositionAnimeY.SetNormalize();
        PositionAnimeZ.SetNormalize();
    }

    public void SetViewAngleAnimetion(float target, float DeltaTime, bool justend)
    {
        ViewAngleAnimeTimer.SetAnimetion(ViewAngleAnimeTimer.DefaultValue + target, DeltaTime, justend);
    }

    public void SetViewAngleNormalize()
    {
        ViewAngleAnimeTimer.SetNormalize();
    }


    public void SetDistanceAnimetion(float target, float DeltaTime, bool justend)
    {
        DistanceAnimeTimer.SetAnimetion(DistanceAnimeTimer.DefaultValue + target, DeltaTime, justend);
    }

    public void SetDistanceNormalize()
    {
        DistanceAnimeTimer.SetNormalize();
    }


    public void SetDirectionAnimetion(float target, float DeltaTime, bool justend)
    {
        DirectionAnimeTimer.SetAnimetion(DirectionAnimeTimer.DefaultValue + target, DeltaTime, justend);
    }

    public void SetDirectionNormalize()
    {
        DirectionAnimeTimer.SetNormalize();
    }
    #endregion Animetion

    public bool Dbg_ShowEditCamera = false;
    /// <summary>
    /// Added to the yaw in LateUpdate; Start resets it to 0.
    /// </summary>
    private float Dbg_AngleOffset = 0.0f;

}
