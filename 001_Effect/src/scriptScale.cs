/*
 * Animates this transform's local scale through a queue of segments, each with a delay, a
 * duration, start and end scales, and a destroy setting. The setScaleFade methods queue a segment
 * and turn Update on. Update finishes the current segment, lets endCheck stop or destroy, then
 * dequeues the next segment and interpolates through its active time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class scriptScale : MonoBehaviour {
	
	// Scale
	public const byte INITIALIZE_TIEESIZE = 5;
	public const short INITIALIZE_VALUESSIZE = 10;
    private bool m_bStartActive;
    /// <summary>
    /// Set only while NaN, so queuing more segments during a run does not move the current start.
    /// </summary>
    protected float m_fStartTime = float.NaN;//초기시작시간
    protected float m_fEndTime = float.NaN;//종료시간
    //clear delayTime activeTime startVector endVector destroy delay
    protected Queue<float> m_fDelayTimes = new Queue<float>(INITIALIZE_TIEESIZE);//딜레이 시간
    protected Queue<float> m_fActiveTimes = new Queue<float>(INITIALIZE_TIEESIZE);//뉴스케일까지 걸린시간	
	/// <summary>
	/// NaN means no destroy, negative infinity destroys the GameObject at once, and any other value
	/// destroys it after that many seconds.
	/// </summary>
	protected Queue<float> m_fDestroyTimes = new Queue<float>(INITIALIZE_TIEESIZE);//스케일 호출 끝나면 bool에 대한 delay값
    protected Queue<Vector3> m_StartVector3s = new Queue<Vector3>(INITIALIZE_VALUESSIZE);//출발 스케일
    protected Queue<Vector3> m_EndVector3s = new Queue<Vector3>(INITIALIZE_VALUESSIZE);//도착 스케일
    private Vector3 m_StartVector3 = Vector3.one;//출발 스케일
    private Vector3 m_EndVector3 = Vector3.one;//도착 스케일
    private Vector3 m_OffsetVector3 = Vector3.zero;//스케일로 인한 변화량
	
    private float m_fDelayTime = float.NaN;//딜레이 시간
    private float m_fActiveTime = float.NaN;//뉴스케일까지 걸린시간
	private float m_fDelayForDestroy = float.NaN;//스케일 호출 끝나면 bool에 대한 delay값
	#region Function
	
    public Vector3 OffsetVector3{ get { return m_OffsetVector3; } }
    protected virtual void scaleFadeBase(float fDelayTime, float fScaleTime, Vector3 ScaleStart, Vector3 ScaleEnd)
    {
		if (float.IsNaN(m_fStartTime)) m_fStartTime = Time.time;
		
		m_fDelayTimes.Enqueue(fDelayTime);
	    m_fActiveTimes.Enqueue(fScaleTime);
		m_StartVector3s.Enqueue(ScaleStart);
		m_EndVector3s.Enqueue(ScaleEnd);
        if(!enabled)
            enabled = true;
        m_bStartActive = true;
    }
	
	protected virtual bool endCheck()
	{
		// Uses the destroy setting of the segment just finished. With NaN, the component removes
		// only itself, and only once every queue is empty; otherwise it returns false so play
		// continues. Any other setting destroys the whole GameObject, even if segments remain
		// queued.
		if(float.IsNaN(m_fDelayForDestroy))
		{
			if(m_fDelayTimes.Count == 0
	            && m_fActiveTimes.Count == 0
				&& m_fDestroyTimes.Count == 0
	            && m_StartVector3s.Count == 0
            	&& m_EndVector3s.Count == 0)
				Destroy(this);
			else
				return false;
		}
		else if(float.IsNegativeInfinity(m_fDelayForDestroy))
			Destroy (this.gameObject);
		else
			Destroy(this.gameObject, m_fDelayForDestroy);
		
		clearAllData();
		
		m_bStartActive = false;
		
		return true;
	}
	
	public void clearAllData()
	{
		m_fDelayTimes.Clear();
		m_fActiveTimes.Clear();
		m_fDestroyTimes.Clear();
        m_StartVector3s.Clear();
        m_EndVector3s.Clear();
		//float
		m_fStartTime = float.NaN;//초기시작시간
		m_fEndTime = float.NaN;//종료시간
		//Vector3
		m_StartVector3 = Vector3.one;//출발 스케일
		m_EndVector3 = Vector3.one;//도착 스케일
		m_OffsetVector3 = Vector3.zero;//스케일로 인한 변화량
		//float
		m_fDelayTime = float.NaN;//딜레이 시간
		m_fActiveTime = float.NaN;//뉴스케일까지 걸린시간
		m_fDelayForDestroy = float.NaN;//스케일 호출 끝나면 bool에 대한 delay값
	}
	
    public void setScale(Vector3 setScale)
    {
        Vector3 lastVector3 = transform.localScale;
        transform.localScale = setScale;
        m_OffsetVector3 = this.transform.localScale - lastVector3;
    }

    public void setScaleFade(float fDelayTime, float fScaleTime, Vector3 ScaleStart, Vector3 ScaleEnd)
    {
		scaleFadeBase(fDelayTime, fScaleTime, ScaleStart, ScaleEnd);
		m_fDestroyTimes.Enqueue(float.NaN);
    }

    public void setScaleFadeOut(float fDelayTime, float fScaleTime, Vector3 ScaleStart, Vector3 ScaleEnd)
    {
		scaleFadeBase(fDelayTime, fScaleTime, ScaleStart, ScaleEnd);
    	m_fDestroyTimes.Enqueue(float.NegativeInfinity);
    }

    public void setScaleFadeOut(float fDelayTime, float fScaleTime, Vector3 ScaleStart, Vector3 ScaleEnd, float fDestoryDelay)
    {
		scaleFadeBase(fDelayTime, fScaleTime, ScaleStart, ScaleEnd);
		m_fDestroyTimes.Enqueue(fDestoryDelay);
    }

    #endregion
    void Start()
    {
    }
    void Update()
    {
        if (!m_bStartActive)
		{
 			return;
		}
		
        if (float.IsNaN(m_fEndTime) || Time.time >= m_fEndTime)
        {
            // Snaps to the exact end scale, since the last interpolated frame may have stopped
            // short of it.
            if(!float.IsNaN(m_fEndTime) && !m_StartVector3.Equals(m_EndVector3))
                setScale(m_EndVector3);
            if(endCheck())
			{
				return;
			}

			// The next segment starts where this one ended rather than at the current time, so a
			// late frame does not shift the schedule.
			if(!float.IsNaN(m_fEndTime))
				m_fStartTime = m_fEndTime;
			
			m_fDelayTime = m_fDelayTimes.Dequeue();
			m_fDelayForDestroy = m_fDestroyTimes.Dequeue();
			m_fActiveTime = m_fActiveTimes.Dequeue();
			m_StartVector3 = m_StartVector3s.Dequeue();
            m_EndVector3 = m_EndVector3s.Dequeue();
	
			// With start 10, delay 0.5 and active time 2, the end time is 12.5 and scaling runs
			// from 10.5 to 12.5.
			m_fEndTime = m_fStartTime + (float.IsNaN(m_fDelayTime) ? 0 : m_fDelayTime) + m_fActiveTime;
        }
        float fDelayTime = float.IsNaN(m_fDelayTime) ? 0 : m_fDelayTime;
        if ( Time.time < m_fStartTime + fDelayTime ) 
		{
			return;
		}
        // Equal start and end scales make the segment a pure wait.
        if (m_StartVector3.Equals(m_EndVector3)) 
		{
			return;
		}
        Vector3 lastVector3 = transform.localScale;
        // Vector3.Lerp clamps the fraction to 0..1. In the example above, at time 11.5 the
        // fraction is 0.5.
        transform.localScale =
            Vector3.Lerp(m_StartVector3, m_EndVector3, (Time.time - m_fStartTime - fDelayTime) / m_fActiveTime);
        m_OffsetVector3 = this.transform.localScale - lastVector3;
    }
}
