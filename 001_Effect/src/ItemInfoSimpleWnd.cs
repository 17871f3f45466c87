/*
 * On start, resets each assigned gem slot so the frame shows icon 1004 with empty text and the
 * matching gem shows icon 16.
 */
using UnityEngine;

public class ItemInfoSimpleWnd : MonoBehaviour {

	public UIListItemContainer m_CommentsContainer;
	public UIButton 	m_ItemInfo;
	public UIButton[]	m_GemFrame;
	public UIButton[]	m_GemIcon;

	void Start () {
		if ( m_GemFrame != null )
		{
			for ( int i = 0; i < m_GemFrame.Length; i++ )
			{
				if ( m_GemFrame[i] == null )
					continue;

				m_GemFrame[i].SetIcon(1004);
				m_GemFrame[i].Text = string.Empty;
				// Indexed by the same i as a non-null frame, so m_GemIcon needs at least as many
				// entries as m_GemFrame.
				m_GemIcon[i].SetIcon(16);
			}
		}
	}
}
