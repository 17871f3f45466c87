using UnityEngine;

/// <summary>
/// World map window. MainStatus makes a copy from its prefab on open and destroys it on close.
/// </summary>
public class MapWnd : MonoBehaviour
{
	bool m_bShow = false;

	public void ObjShow()
	{
		ObjShow(!m_bShow);
	}

	public void ObjShow(bool bShow)
	{
		gameObject.SetActive(bShow);
		m_bShow = bShow;
	}
}
