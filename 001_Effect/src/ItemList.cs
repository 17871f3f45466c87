/*
 * Keeps a row of radio buttons in step with the scroll position of the sibling UIScrollList and
 * offers fixed-index and paging scroll actions.
 */
using Oblefen.GameData;

using UnityEngine;
public class ItemList : MonoBehaviour {
	private UIScrollList	m_ItemList;
	public UIRadioBtn[]		m_RadioButton;
	/// <summary>
	/// 255 never matches a computed page, so the first Update always sets the buttons.
	/// </summary>
	private byte nPageIndex = 255;

	void Start () {
		m_ItemList = gameObject.GetComponent<UIScrollList>();
		Update();
	}

	private void Update() {

		// Maps the 0 to 1 scroll fraction onto page slots: with 5 buttons, 0.5 gives 2.5,
		// truncated to page 2; 1.0 gives 5, which the next check clamps to 4.
		byte nPage = (byte)(m_ItemList.ScrollPosition*m_RadioButton.Length);

		if ( nPage >= (byte)m_RadioButton.Length )
			nPage = (byte)(m_RadioButton.Length-1);

		// Buttons are rewritten only when the page changes, and exactly one ends up selected.
		if ( nPageIndex != nPage )
		{
			nPageIndex = nPage;
			for ( int i = 0; i < m_RadioButton.Length; i++ )
			{
				if ( nPage == i )
					m_RadioButton[i].Value = true;
				else
					m_RadioButton[i].Value = false;
			}
		}
	}

	private void ScrollTo(int index)
	{
		// Out-of-range indexes are ignored, so ScrollTo4 or ScrollTo5 do nothing on a shorter
		// list.
		if ( index >= 0 && index < m_ItemList.Count )
		{ 
			m_ItemList.ScrollToItem(index, 0.5f);
		}
	}

	/// <summary>
	/// Parameterless wrappers, each passing one fixed item index from 0 to 4 to ScrollTo.
	/// </summary>
	private void ScrollTo1()
	{
		ScrollTo(0);
	}

	private void ScrollTo2()
	{
		ScrollTo(1);
	}

	private void ScrollTo3()
	{
		ScrollTo(2);
	}

	private void ScrollTo4()
	{
		ScrollTo(3);
	}

	private void ScrollTo5()
	{
		ScrollTo(4);
	}

	private void ScrollNextView()
	{
		m_ItemList.NextView();
	}

	private void ScrollPreviousView()
	{
		m_ItemList.PreviousView();
	}
}
