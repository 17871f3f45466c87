/*
 * Holds references for the full item window, with normal and equipment comment lists and action
 * buttons. On start it puts each gem slot into its default state: icon 1004 with no text for the
 * frame and icon 16 for the gem.
 */
using UnityEngine;

public class ItemInfoWnd : MonoBehaviour {

	public UIScrollList			m_NormalComments;
	public UIListItemContainer	m_NormalCommentsContainer;
	public UIScrollList			m_EquipmentComments;
	public UIListItemContainer	m_EquipmentCommentsContainer;
	public UIButton	m_ItemInfo;
	public UIButton	m_ItemInfoDetail;
	public UIButton	m_UseButton;
	public UIButton	m_RefineButton;
	public UIButton	m_EmbedButton;
	public UIButton	m_DeleteButton;
	public UIButton	m_SortButton;
	public UIButton[]	m_GemFrame;
	public UIButton[]	m_GemIcon;

	void Start () {
		if ( m_GemFrame != null )
		{
			for ( int i = 0; i < m_GemFrame.Length; i++ )
			{
				if ( m_GemFrame[i] != null )
				{
					m_GemFrame[i].SetIcon(1004);
					m_GemFrame[i].Text = string.Empty;
				}
				// The icon is null-checked apart from the frame, so a slot can lack either half,
				// but m_GemIcon still needs as many entries as m_GemFrame.
				if ( m_GemIcon[i] != null )
					m_GemIcon[i].SetIcon(16);
			}
		}
	}
}
