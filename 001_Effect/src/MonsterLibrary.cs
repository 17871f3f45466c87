using UnityEngine;
using Oblefen.GameData;

/// <summary>
/// Monster library window opened from the status menu (MainStatus.OpenMonsterLibraryWnd): on show
/// it lists each monster group, by the name of its first monster, with the kills that
/// GData.m_MonsterLibrary counts for it.
/// </summary>
public class MonsterLibrary : MonoBehaviour
{
	public UIScrollList m_List;
	/// <summary>The row copied for each group, its texts Name and Kills; kept hidden itself.</summary>
	public UIListItemContainer m_Container;

	public void ObjShow(bool bShow)
	{
		gameObject.SetActive(bShow);
		if (bShow)
			UpdateList();
	}

	void UpdateList()
	{
		m_Container.gameObject.SetActive(false);
		m_List.ClearList(true);
		for (uint uGroup = 1; uGroup < _MONSTERDATA_.GetGroupNum(); uGroup++)
		{
			_MONSTERDATA_ monster = _MONSTERDATA_.GetDataByGroup(uGroup);
			if (monster == null)
				continue;
			UIListItemContainer row = (UIListItemContainer)Instantiate(m_Container);
			row.gameObject.SetActive(true);
			row.transform.Find("Name").GetComponent<SpriteText>().Text = monster.pName;
			row.transform.Find("Kills").GetComponent<SpriteText>().Text = GData.m_MonsterLibrary[uGroup].ToString();
			m_List.AddItem(row);
		}
	}
}
