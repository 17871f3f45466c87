/*
 * Moves m_Pointer down and up between its start position and 20 units below it, 1.5 units per
 * frame, and reverses once a bound is reached or passed.
 */
using UnityEngine;

public class System80016 : MonoBehaviour 
{
	public GameObject m_Pointer;
    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private bool m_bGoForward;

	// Use this for initialization
	void Start ()
    {
        m_StartPos = m_Pointer.transform.position;
        m_EndPos = m_Pointer.transform.position + new Vector3(0f, -20f, 0f);
        m_bGoForward = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_bGoForward)
        {
            m_Pointer.transform.position += new Vector3(0f, -1.5f, 0f);
            // 1.5 does not divide 20, so from y 0 the 14th step lands at -21 and turns back, and
            // 14 steps up return the pointer to 0.
            if (m_Pointer.transform.position.y <= m_EndPos.y)
            {
                m_bGoForward = false;
            }
        }
        else
        {
            m_Pointer.transform.position += new Vector3(0f, 1.5f, 0f);
            if (m_Pointer.transform.position.y >= m_StartPos.y)
            {
                m_bGoForward = true;
            }
        }
	}
}
