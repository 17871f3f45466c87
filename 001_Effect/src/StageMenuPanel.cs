/*
 * Slides a panel down by m_fRadius and back up over m_fDuration seconds, swapping the arrow
 * indicators. ObjOpenWnd and ObjCloseWnd start a slide by setting m_fAnimCount to the duration,
 * but only when idle. Update moves the panel each frame, then snaps it to the end position and
 * flips m_bOpen. ObjPositionOnScreen re-lays out the children and records the result as the closed
 * position.
 */
using UnityEngine;

public class StageMenuPanel : MonoBehaviour
{
	public  MonoBehaviour m_ArrowDown;
	public  MonoBehaviour m_ArrowUp;
	
	protected bool m_bOpen = false;
	protected Vector3 m_Vector3;
	/// <summary>
	/// -10 marks idle; the open and close calls compare against it exactly.
	/// </summary>
	protected float m_fAnimCount = -10f;

	public float m_fDuration = 0.1f; // animation time
	public float m_fRadius = 75f;

	/////////////////////////////////////////////////////////////////////////
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
		m_Vector3 = gameObject.transform.position;
		m_ArrowDown.gameObject.SetActive(true);
		m_ArrowUp.gameObject.SetActive(false);
		// The closed position is recorded before the panel hides itself.
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update()
	{
		// Moves at radius/duration per second, so 75/0.1 gives 750 units per second, while the
		// remaining time is above this frame's delta. The next frame snaps to the exact end
		// position.
		if (m_fAnimCount > Time.deltaTime)
		{
			if (m_bOpen)
			{
				Vector3 vec3= new Vector3(0.0f, 1.0f, 0.0f);
				gameObject.transform.Translate (Time.deltaTime * m_fRadius / m_fDuration* vec3.x,Time.deltaTime * m_fRadius / m_fDuration* vec3.y, Time.deltaTime * m_fRadius / m_fDuration* vec3.z);
		   		m_fAnimCount -= Time.deltaTime;
			}
			else
			{
				Vector3 vec3 = new Vector3(0.0f,1.0f,0.0f);
				gameObject.transform.Translate (-(float)(Time.deltaTime * m_fRadius / m_fDuration* vec3.x),- (float)(Time.deltaTime * m_fRadius / m_fDuration* vec3.y), -(float)(Time.deltaTime * m_fRadius / m_fDuration* vec3.z));
		   		m_fAnimCount -= Time.deltaTime;
			}
		}
		else if (m_fAnimCount > -10f)
		{
			if (m_bOpen)
			{
				gameObject.transform.position = m_Vector3;
				m_bOpen = false;
				m_ArrowDown.gameObject.SetActive(true);
				m_ArrowUp.gameObject.SetActive(false);
			}
			else
			{
				// Open means lowered by m_fRadius from the recorded position.
				gameObject.transform.position = m_Vector3 + new Vector3(0.0f, -m_fRadius, 0.0f);
				m_bOpen = true;
				m_ArrowDown.gameObject.SetActive(false);
				m_ArrowUp.gameObject.SetActive(true);
			}
			m_fAnimCount = -10f;
		}
	}


	
	void ObjOpenWnd()
	{
		if (!m_bOpen && m_fAnimCount == -10f)
		{
			m_fAnimCount = m_fDuration;
		}
	}
	
	void ObjCloseWnd()
	{
		if (m_bOpen && m_fAnimCount == -10f)
		{
			m_fAnimCount = m_fDuration;
		}
	}
	
	void ObjPositionOnScreen()
	{
		EZScreenPlacement[] EZScreenPlacementList = gameObject.GetComponentsInChildren<EZScreenPlacement>(true);
		foreach(EZScreenPlacement item in EZScreenPlacementList)
		{
			item.PositionOnScreen();
		}
		m_Vector3 = gameObject.transform.position;
	}
}
