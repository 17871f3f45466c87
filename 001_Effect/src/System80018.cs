/*
 * Animates the m_SysEff80015 button through a timed sequence. SetParameters checks and stores the
 * timings and positions, ends any running pass and sets m_bPlay, after which Update starts
 * PlayAnimation. The coroutine clears m_bPlay and walks a step machine: frame 0, then frame 1 held
 * for the press time, a move to m_EndPos, frame 1 again, frame 0 held for the release time, and
 * finally hiding the button.
 */
using UnityEngine;
using System.Collections;

public class System80018 : MonoBehaviour 
{
	public UIButton m_SysEff80015;
	public GameObject m_Arrow;
	public GameObject m_Rect;
    private float m_fPressTime; //sec
    private float m_fReleaseTime; //sec
    private float m_fMoveSpeed;
    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private bool m_bLoop;
    private bool  m_bPlay;
    private bool m_bEnd;
	
	// Use this for initialization
	void Start () 
    {
        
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

        StartCoroutine(PlayAnimation());
	}
	
	/// <summary>
	/// Destroys the button's object and both referenced objects along with this component.
	/// </summary>
	void OnDestroy()
	{
		if (null != m_SysEff80015)
		{
			Destroy(m_SysEff80015.gameObject);
		}
		if (null != m_Arrow) 
		{
			Destroy(m_Arrow);
		}
		if (null != m_Rect) 
		{
			Destroy(m_Rect);
		}
	}
	
    IEnumerator PlayAnimation()
    {
        m_bPlay = false;
        m_bEnd = false;
        int nStep = 0;
        	
		m_SysEff80015.gameObject.SetActive(true);
		transform.position = m_StartPos;
		m_SysEff80015.transform.localPosition = Vector3.zero;
        
        // Steps that do not yield, such as 2, 4 and 6, go straight on to the next step in the same
        // frame.
        while (false == m_bEnd)
        {
            // Pausing on every step means the shown frame changes only through SetCurFrame.
            m_SysEff80015.PauseAnim();

            switch(nStep)
            {
                case 0:
				
					m_Arrow.SetActive(false);
					m_SysEff80015.SetCurFrame(0);
					yield return new WaitForSeconds( 0.1f );
					nStep = 1;
				break;
                case 1:
				
					m_SysEff80015.SetCurFrame(1);
					yield return new WaitForSeconds( m_fPressTime );
                    
                    yield return new WaitForSeconds( 0.3f );
					nStep = 2;
				break;
                case 2:
					
                    //Move
                    Effect.Function.Script_Functions.objSetMoveTo( null,
                                                                null,
                                                                m_SysEff80015.gameObject,
                                                                m_EndPos, 
                                                                m_fMoveSpeed,
                                                                0.0f,
                                                                false);
					nStep = 3;
				break;
                case 3:
					
					// Waits one frame at a time until the button reaches m_EndPos. Unity's Vector3
					// inequality is approximate, so a position within a tiny distance of the
					// target counts as arrived.
					if(true == (m_SysEff80015.transform.position != m_EndPos))
					{
						yield return null;
					}
					else
					{
						nStep = 4;
					}
				break;
                case 4:
					m_SysEff80015.SetCurFrame(1);
					nStep = 5;
				break;
                case 5:
					
					m_SysEff80015.SetCurFrame(0);
					yield return new WaitForSeconds( m_fReleaseTime );
					nStep = 6;
				break;
                case 6:
					
					m_SysEff80015.gameObject.SetActive(false);
					nStep = 7;
				break;
                default:
					m_bEnd = true;
					// With looping, the next frame starts another pass. Without it, m_bPlay stays
					// false and nothing plays until SetParameters is called again.
					m_bPlay = m_bLoop ? true : false;
					m_SysEff80015.gameObject.SetActive(false);
				break;
            }
        }
        
        yield break;
    }

    // Parameters setting
    public bool SetParameters(  float fPressTime, float fReleaseTime, 
		                        Vector3 startPos, Vector3 endPos, 
                                float fMoveSpeed, int nRectNum, 
                                float fRotateAngle, bool bLoop)
    {
        // Zero press and release times are accepted, but the move speed must be positive.
        if (fPressTime < 0f ||
            fReleaseTime < 0f ||
            fMoveSpeed <= 0f)
        {
            return false;
        }
        m_bPlay = false;
        // Stop sets m_bEnd, and any running sequence is ended at once before the new
        // parameters take effect.
        Stop();
        StopAllCoroutines();
        m_SysEff80015.gameObject.SetActive(false);

        m_fPressTime = fPressTime;
        m_fReleaseTime = fReleaseTime;
        m_StartPos = startPos;
        m_EndPos = endPos;
        m_fMoveSpeed = fMoveSpeed;
        m_bLoop = bLoop;

        m_bPlay = true;
        return true;
    }

    // Stop Animation
    public void Stop()
    {
        m_bEnd = true;
    }
}
