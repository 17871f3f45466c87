/*
 * Category tab that asks its MallStore window to open its assigned type; a missing window or the
 * DEFAULT type is ignored.
 */
using UnityEngine;
using Oblefen.GameData;

public class MallPageListItemContainer : MonoBehaviour
{
	
	[HideInInspector]
	public _MALLSTORE_.TYPEDEFINE m_CurrentType = _MALLSTORE_.TYPEDEFINE.DEFAULT;
	[HideInInspector]
	public MallStore	m_Wnd = null;
	public void OnButtonTap()
	{
		if (m_Wnd == null || m_CurrentType == _MALLSTORE_.TYPEDEFINE.DEFAULT)
			return;
		m_Wnd.OpenType(m_CurrentType);
	}
}
