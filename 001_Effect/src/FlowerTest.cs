/*
 * Moves four flower objects between a gathered position and four points spread around a base
 * object, and each call to ObjOpenFlower flips them between open and closed. Start works out the
 * open destinations once, from the base position and the radius. ObjOpenFlower records the offset
 * each flower must travel and a start time. Update then moves every flower by a frame-sized share
 * of its offset until the duration has passed, and snaps them to their final place. m_bOpen
 * records which way the last toggle went, and m_bAnim says a move is still running.
 */
using UnityEngine;

public class FlowerTest : MonoBehaviour
{
    public MonoBehaviour m_FlowerBase;
    public MonoBehaviour m_Flower1;
    public MonoBehaviour m_Flower2;
    public MonoBehaviour m_Flower3;
    public MonoBehaviour m_Flower4;

    /// <summary>
    /// Open destinations, fixed in Start from the base position at that moment; later moves of the
    /// base do not change them.
    /// </summary>
    protected Vector3   m_DestFlower1;
    protected Vector3   m_DestFlower2;
    protected Vector3   m_DestFlower3;
    protected Vector3   m_DestFlower4;

    /// <summary>
    /// Offset from each flower's position at toggle time to its target; Update spreads it over
    /// m_fDuration.
    /// </summary>
    protected Vector3   m_DeltaVector1;
    protected Vector3   m_DeltaVector2;
    protected Vector3   m_DeltaVector3;
    protected Vector3   m_DeltaVector4;

    /// <summary>
    /// m_bOpen is flipped at the start of a move, not at its end, so it names the target state
    /// while m_bAnim is true.
    /// </summary>
    protected bool      m_bOpen;
    protected bool      m_bAnim;
    protected float     m_fStartTime;
    protected float     m_fAnimCount = -10.0f;

    public float        m_fDuration = 0.1f;
    /// <summary>
    /// Distance of each open destination from the base along the four screen axes.
    /// </summary>
    public float        m_fRadius = 75.0f;

    // Use this for initialization
    void Start()
    {
        // The object starts inactive, so Update does not run and nothing animates until ObjActive
        // switches it on.
        gameObject.SetActive(false);

        Vector3 vecPivot = new Vector3(0, 0, 1);

        // With the base at (0,0,0) and radius 75 the four targets are (75,0,1), (0,75,1),
        // (-75,0,1) and (0,-75,1); the +1 on z comes from vecPivot.
        m_DestFlower1 = m_FlowerBase.transform.position + vecPivot + new Vector3(1, 0, 0) * m_fRadius;
        m_DestFlower2 = m_FlowerBase.transform.position + vecPivot + new Vector3(0, 1, 0) * m_fRadius;
        m_DestFlower3 = m_FlowerBase.transform.position + vecPivot + new Vector3(-1, 0, 0) * m_fRadius;
        m_DestFlower4 = m_FlowerBase.transform.position + vecPivot + new Vector3(0, -1, 0) * m_fRadius;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_bAnim)
        {
            // Elapsed time is measured with real time since startup, while the per-frame step
            // below uses Time.deltaTime.
            float elapsed = Time.realtimeSinceStartup - m_fStartTime;

            if (elapsed < m_fDuration)
            {
                // Each frame adds delta * deltaTime / duration; over a 0.1 s duration at 0.02 s
                // frames that is a fifth of the offset per frame.
                m_Flower1.transform.position += m_DeltaVector1 * Time.deltaTime / m_fDuration;
                m_Flower2.transform.position += m_DeltaVector2 * Time.deltaTime / m_fDuration;
                m_Flower3.transform.position += m_DeltaVector3 * Time.deltaTime / m_fDuration;
                m_Flower4.transform.position += m_DeltaVector4 * Time.deltaTime / m_fDuration;
            }
            else
            {
                // Once the time is up the flowers are placed exactly, so any over- or under-shoot
                // from the frame steps is removed.
                if (false == m_bOpen)
                {
                    // A closed flower is snapped to this object's own position, not to the
                    // base-plus-pivot point the closing move aimed at.
                    m_Flower1.transform.position = transform.position;
                    m_Flower2.transform.position = transform.position;
                    m_Flower3.transform.position = transform.position;
                    m_Flower4.transform.position = transform.position;
                }
                else
                {
                    m_Flower1.transform.position = m_DestFlower1;
                    m_Flower2.transform.position = m_DestFlower2;
                    m_Flower3.transform.position = m_DestFlower3;
                    m_Flower4.transform.position = m_DestFlower4;
                }
                
                // Clearing the flag stops further movement and lets ObjCloseFlower act again.
                m_bAnim = false;
            }
        }
    }

    // 매직 클릭 시 발동되는 함수
    void ObjOpenFlower()
    {
        // Acts as a toggle: closed flowers are sent outward, open ones back to the base. A call
        // during a move recomputes the offsets from the current positions and restarts the timer.
        if (false == m_bOpen)
        {
            m_DeltaVector1 = m_DestFlower1 - m_Flower1.transform.position;
            m_DeltaVector2 = m_DestFlower2 - m_Flower2.transform.position;
            m_DeltaVector3 = m_DestFlower3 - m_Flower3.transform.position;
            m_DeltaVector4 = m_DestFlower4 - m_Flower4.transform.position;

            m_fStartTime = Time.realtimeSinceStartup;
            m_bAnim = true;
            m_bOpen = true;
        }
        else
        if(m_bOpen)
        {
            Vector3 vecPivot = new Vector3(0, 0, 1);

            // The closing target is the base position plus the same pivot used for the open
            // destinations, read now rather than cached.
            m_DeltaVector1 = (m_FlowerBase.transform.position + vecPivot) - m_Flower1.transform.position;
            m_DeltaVector2 = (m_FlowerBase.transform.position + vecPivot) - m_Flower2.transform.position;
            m_DeltaVector3 = (m_FlowerBase.transform.position + vecPivot) - m_Flower3.transform.position;
            m_DeltaVector4 = (m_FlowerBase.transform.position + vecPivot) - m_Flower4.transform.position;

            m_fStartTime = Time.realtimeSinceStartup;
            m_bAnim = true;
            m_bOpen = false;
        }
    }
    
    // 캐릭터 이동시 무조건 닫기
    void ObjCloseFlower()
    {
        // Closes only from a finished open state; a move in progress or an already closed set is
        // left alone, so it never opens the flowers.
        if(true == m_bOpen && false == m_bAnim)
        {
            ObjOpenFlower();
        }
    }

    // 디버그용 파라미터
    void ObjActive()
    {
        // Flips the object's active state, which also starts or stops Update for this component.
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    void ObjUseMagic0()
    {
        Debug.Log("Magic0");
        // Only this magic slot drives the flower toggle; the other slots just log.
        ObjOpenFlower();
    }

    void ObjUseMagic1()
    {
        Debug.Log("Magic1");
    }

    void ObjUseMagic2()
    {
        Debug.Log("Magic2");
    }

    void ObjUseMagic3()
    {
        Debug.Log("Magic3");
    }

    void ObjUseMagic4()
    {
        Debug.Log("Magic4");
    }
}
