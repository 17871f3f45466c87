using UnityEngine;
using System.Collections.Generic;
using Oblefen.GameData;

/// <summary>
/// Recommended quests for the player's level: one QuestRecommendItem row per quest up to that
/// level that is not finished. The rows are built on the first open (SelectByLevel) and again
/// after a level up; m_ActivityQuest holds the open quests flagged as activity.
/// </summary>
public class QuestRecommendWnd : MonoBehaviour
{
	public UIScrollList m_List;
	public QuestRecommendItem m_Item;
	public UIButton m_Btn_Empty;

	[HideInInspector]
	public bool m_bInit = false;
	[HideInInspector]
	public bool m_bLevelUP = false;
	[HideInInspector]
	public List<uint> m_ActivityQuest = new List<uint>();

	List<QuestRecommendItem> m_Items = new List<QuestRecommendItem>();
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

	/// <summary>
	/// Rebuilds the rows for quests recommended up to cLevel.
	/// </summary>
	public void SelectByLevel(byte cLevel)
	{
		m_List.ClearList(true);
		m_Items.Clear();

		foreach (uint uQuestID in GetQuests(cLevel))
		{
			QuestRecommendItem l_Item = (QuestRecommendItem)Instantiate(m_Item);
			l_Item.gameObject.SetActive(true);
			l_Item.m_QuestData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID);
			m_List.AddItem(l_Item.gameObject);
			l_Item.InitData(QuestButton.GetQuestStateByQuestID(uQuestID));
			m_Items.Add(l_Item);
		}
		m_Btn_Empty.gameObject.SetActive(m_Items.Count == 0);
		m_bInit = true;
	}

	/// <summary>
	/// Counts the activity quests again. After a level up the rows are dropped so the next open
	/// selects them for the new level; otherwise the rows get their quests' current state.
	/// </summary>
	public void UpdateData()
	{
		m_ActivityQuest.Clear();
		foreach (uint uQuestID in GetQuests(GData.PlayerParams.Level))
		{
			if ((_GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID).uFlag & _QUESTDATA_.FLAG_Activity) != 0)
			{
				m_ActivityQuest.Add(uQuestID);
			}
		}

		if (m_bLevelUP)
		{
			m_bLevelUP = false;
			m_bInit = false;
			return;
		}
		foreach (QuestRecommendItem l_Item in m_Items)
		{
			l_Item.InitData(QuestButton.GetQuestStateByQuestID(l_Item.m_QuestData.id));
		}
	}

	public void Refresh(uint uQuestID)
	{
		foreach (QuestRecommendItem l_Item in m_Items)
		{
			if (l_Item.m_QuestData.id == uQuestID)
			{
				l_Item.InitData(QuestButton.GetQuestStateByQuestID(uQuestID));
			}
		}
	}

	/// <summary>
	/// Shows the goal count uItemCount on the quest's row.
	/// </summary>
	public void Refresh(uint uQuestID, uint uItemCount)
	{
		foreach (QuestRecommendItem l_Item in m_Items)
		{
			if (l_Item.m_QuestData.id == uQuestID)
			{
				l_Item.UpdateData(QuestButton.GetQuestStateByQuestID(uQuestID), uItemCount);
			}
		}
	}

	/// <summary>
	/// Quests recommended at levels 1 to cLevel, lowest level first, without the finished ones
	/// (state 2).
	/// </summary>
	private List<uint> GetQuests(byte cLevel)
	{
		List<uint> l_Quests = new List<uint>();
		foreach (KeyValuePair<uint, HashSet<uint>> l_Pair in _QUESTDATA_.m_RecommendQuestByLevel)
		{
			if (l_Pair.Key > cLevel)
			{
				break;
			}
			foreach (uint uQuestID in l_Pair.Value)
			{
				if (QuestButton.GetQuestStateByQuestID(uQuestID) != 2)
				{
					l_Quests.Add(uQuestID);
				}
			}
		}
		return l_Quests;
	}
}
