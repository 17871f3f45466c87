/*
 * Shows a column of rect clones ending in an arrow, one item at a time, then hides them and
 * repeats. PlayByRectNumber checks the gap and the interval, rebuilds the clones along the local
 * down axis and sets m_bPlay. Update then starts PlayAnimation, which clears m_bPlay, reveals one
 * item per interval, hides every item after the final wait, and sets m_bPlay again so the next
 * frame starts a new pass. StopAnimation clears the flag and stops the pass.
 */
using UnityEngine;
using System.Collections;

public class System80017 : MonoBehaviour 
{
	public GameObject m_Arrow;
	public GameObject m_Rect;
	/// <summary>
	/// Distance between neighbouring items: the height of the rect sprite plus the requested gap.
	/// </summary>
	private float m_nIntervalLength; // px
	private float m_nIntervalTime; // sec
    private float m_fWaitBeforeStart;
    private float m_fWaitAfterFinished;
    private Vector3 m_StartPos;
    private GameObject[] m_Rects;
    private bool  m_bPlay;
	
	// Use this for initialization
	void Start () 
    {
        
		// The templates stay hidden, and only their clones are shown.
		m_Rect.SetActive(false);
		m_Arrow.SetActive(false);
	}

    void Awake() {
        m_bPlay = false;

    }
	// Update is called once per frame
	void Update () 
    {
        if (!m_bPlay)
        {
            return;
        }
        
        // A new coroutine starts only when m_bPlay is true, and the pass still running is
        // stopped first, so only one pass runs at a time.
        StopAllCoroutines();
        StartCoroutine(PlayAnimation());
	}

    IEnumerator PlayAnimation()
    {
        m_bPlay = false;

        transform.position = m_StartPos;
        yield return new WaitForSeconds(m_fWaitBeforeStart);

        // Runs Length + 1 times. With 3 rects plus the arrow, i = 0 to 3 reveals the four items
        // and i = 4 waits and then hides them all.
        for (int i = 0; m_Rects.Length > 0 && i <= m_Rects.Length; ++i)
        {
            // A new PlayByRectNumber call sets m_bPlay, which ends this pass early.
            if (true == m_bPlay)
            {
                break;
            }
            
            if (i < m_Rects.Length)
            {
                m_Rects[i].SetActive(true);
            }
            else
            {
                // Wait for time.
                yield return new WaitForSeconds(m_fWaitAfterFinished);

                for (int j = 0; j < m_Rects.Length; ++j)
                {
                    m_Rects[j].SetActive(false);
                }
            }

            yield return new WaitForSeconds(m_nIntervalTime);
        }

        m_bPlay = true;
        yield break;
    }

	public void PlayByLenghth( int nTotalLength, float IntervalLength, float IntervalTime)
	{
        if (nTotalLength <= 0)
        {
            return;
        }

        m_bPlay = false;
	}

    public void PlayByRectNumber( int nRectNum, float IntervalLength, float IntervalTime,
                                Vector3 startPos, Vector3 angle, 
                                float fWaitBeforeStart, float fWaitAfterFinished)
    {
        if(nRectNum <= 0)
        {
            return;
        }

        if (false == SetIntervalLength(IntervalLength))
        {
            return;
        }
        if (false == SetIntervalTime(IntervalTime))
        {
            return;
        }
        SetAngle(angle);
        m_StartPos = startPos;
        
        m_fWaitBeforeStart = fWaitBeforeStart;
        m_fWaitAfterFinished = fWaitAfterFinished;

        m_bPlay = false;

        if (null != m_Rects)
        {
            for (int i = 0; i < m_Rects.Length; ++i)
            {
                Destroy(m_Rects[i]);
            }
        }

        // One slot for each rect, plus a last slot for the arrow.
        m_Rects = new GameObject[nRectNum+1];

        for(int i=0 ; i<m_Rects.Length ; i++)
        {
            if (i != (m_Rects.Length - 1))
            {
                m_Rects[i] = (GameObject)Instantiate(m_Rect);
            }
            else
            {
                m_Rects[i] = (GameObject)Instantiate(m_Arrow);
            }
            m_Rects[i].transform.parent = transform;

			// With height 10 and gap 2 the interval is 12, so item i sits at y = -12i and, for 3
			// rects, the arrow sits at -36.
			m_Rects[i].transform.localPosition = new Vector3(0.0f, (-m_nIntervalLength*i), 0.0f);

            m_Rects[i].SetActive(false);
            m_Rects[i].transform.localRotation = new Quaternion(0f, 0f, 0f, 1f);
        }

        m_bPlay = true;
    }

    
    // Stop Animation
    public void StopAnimation()
    {
        m_bPlay = false;
        StopAllCoroutines();
    }

    public bool SetIntervalLength(float fLength)
    {
        // The interval must stay positive. With height 10, a gap of -10 or less is rejected and
        // the previous setup is kept.
        if (fLength <= -(m_Rect.GetComponent<SimpleSprite>().height))
        {
            return false;
        }
        m_nIntervalLength = m_Rect.GetComponent<SimpleSprite>().height + fLength;
        return true;
    }

    public bool SetIntervalTime(float fTime)
    {
        if (0f >= fTime)
        {
            return false;
        }
        m_nIntervalTime = fTime;
        return true;
    }
    public void SetAngle(Vector3 angle)
    {
        // Rotation is reset first, so angle is applied from identity instead of being added to the
        // previous rotation.
        transform.localRotation = new Quaternion(0f, 0f, 0f, 1f);
        transform.Rotate(angle);
    }
}
