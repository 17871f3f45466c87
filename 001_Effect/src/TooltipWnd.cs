/*
 * Shows a tooltip that grows in along a quarter sine curve, stays open while list input keeps
 * calling Keep, then shrinks out and deactivates itself. Both animations share m_fTheta, the curve
 * position from 0 to pi/2, so each can resume from wherever the other stopped. Update watches
 * m_fCloseTime, which Keep pushes forward.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 툴팁 윈도우.
/// </summary>
public class TooltipWnd : MonoBehaviour
{
    public UIScrollList m_List;
    public SpriteText   m_Text;

    /// <summary>
    /// MaxValue means no close is scheduled; 0 means a close has already started, so Update starts
    /// it only once.
    /// </summary>
    private float m_fCloseTime = float.MaxValue;
    private float m_fTheta = 1.0f;
    private float m_fInterval = 0.5f;
    private float m_fKeepTime = 1.5f;

    void Start()
    {
        m_List.AddInputDelegate( ListInput );
    }

    void Update()
    {
        if( Time.time > m_fCloseTime && m_fCloseTime != 0.0f )
        {
            m_fCloseTime = 0.0f;
            StopAllCoroutines();
            StartCoroutine( _CloseTooltip() );
        }
    }

    private void ListInput( ref POINTER_INFO ptr )
    {
        // Hover, drag and idle pointer events extend the deadline; any other event lets it run
        // out.
        if( ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE )
        {
            Keep();
        }
    }

    public void Keep()
    {
        m_fCloseTime = Time.time + m_fKeepTime;
    }

    public void OpenTooltip()
    {
        gameObject.SetActive( true );
        StopAllCoroutines();
        StartCoroutine( _OpenTooltip() );
    }

    private IEnumerator _OpenTooltip()
    {
        // Back-dates the start so the animation continues from the current theta: at theta = pi/4
        // the start is 0.25 s ago, leaving 0.25 s of the 0.5 s interval.
        float begintime = Time.time - (m_fTheta / Mathf.PI * 2.0f * m_fInterval );

        while( Time.time < begintime + m_fInterval )
        {
            m_fTheta = (Time.time - begintime) / m_fInterval * Mathf.PI / 2.0f;
            // x = sin( theta )
            // sin 은 0 ~ pi/2 것을 사용해 0 ~ 1 만 사용하자.
            float scale = Mathf.Sin( m_fTheta );
            transform.localScale = new Vector3( scale, scale, scale );
            yield return null;
        }

        m_fTheta = Mathf.PI / 2.0f;
        transform.localScale = Vector3.one;
    }

    private IEnumerator _CloseTooltip()
    {
        float begintime = Time.time - ((Mathf.PI / 2.0f - m_fTheta ) / Mathf.PI * 2.0f * m_fInterval );

        while( Time.time < begintime + m_fInterval )
        {
            // A Keep call during the shrink moves the deadline past now, so the tooltip grows back
            // from its current size.
            if( Time.time < m_fCloseTime )
            {
                // 다시 열려야 한다.
                StartCoroutine( _OpenTooltip() );
                yield break;
            }

            m_fTheta = Mathf.PI / 2.0f - ( (Time.time - begintime) / m_fInterval * Mathf.PI / 2.0f );
            // x = sin( theta )
            // sin 은 0 ~ pi/2 것을 사용해 0 ~ 1 만 사용하자.
            float scale = Mathf.Sin( m_fTheta );
            transform.localScale = new Vector3( scale, scale, scale );
            yield return null;
        }

        // After this reset, the next open starts at theta 1.0, which is a scale of about 0.84,
        // with about 0.18 s left to run.
        m_fTheta = 1.0f;
        gameObject.SetActive( false );
    }
}
