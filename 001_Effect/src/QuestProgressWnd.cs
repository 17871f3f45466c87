/*
 * Lists the player's unfinished hunt quests for monsters placed on the current map, one list entry
 * per quest. It also updates or removes an entry as that quest's progress changes.
 * UpdateQuestProgressWnd rebuilds the list from the map's object slots. Refresh rewrites the
 * progress text of entries that match a quest id. Entry i of m_List always pairs with
 * m_Questid[i], and m_iContainer counts both. The window hides itself once no entries remain.
 */
using System.Collections.Generic;
using UnityEngine;
using Oblefen.GameData;
using Oblefen.Utilities;
using Solleren.Network.Protocols.GameClient.GameServer;

public class QuestProgressWnd : MonoBehaviour
{
	public UIListItemContainer		m_Container;
	public UIScrollList				m_List;

	/// <summary>
	/// Kept in the same order as the entries in m_List, so an entry's index finds its quest id.
	/// </summary>
	public List<uint>				m_Questid = new List<uint>();
	public int						m_iContainer;
	private int						m_nMonster;

	private _MONSTERDATA_			m_MonsterData;
	private DB_QUEST_DATA			m_DbQuestData;

	void Start()
	{
		Utilities.setActive(m_Container.gameObject, false);
	}

	public void UpdateQuestProgressWnd(uint uMapId)
	{
		if(m_iContainer > 0)
		{
			m_List.ClearList(true);
			m_iContainer = 0;
			m_Questid.Clear();
		}

		List<_OBJECTDATA_> listObject	= new List<_OBJECTDATA_>();
		List<_MONSTERDATA_> listMonster = new List<_MONSTERDATA_>();

		// Maps 6000 through 6300 only get the list cleared. Nothing is rebuilt and the window's
		// visibility is left unchanged.
		if((uMapId < 6000) || (uMapId > 6300))
		{
			// Checks slots 21 through 49. Each filled slot adds its generated monster, so the same
			// monster can appear more than once.
			for(byte i = 21; i < 50; i++)
			{
				_OBJECTDATA_ data = _OBJECTDATA_.GetData(uMapId, i);
				if(data != null)
				{
					listMonster.Add(_MONSTERDATA_.GetData((uint)data.GetParam_GenMonsterID()));
					listObject.Add(data);
				}
			}

			// Takes quests from at most three distinct monsters. For ids A,A,B,B,C,D: j=0 takes A,
			// j=2 takes B (m_nMonster=2), j=3 is skipped, j=4 takes C and breaks, so D is never
			// read.
			for(int j = 0; j < listMonster.Count; j++)
			{
				if(j == 0)
				{
					m_MonsterData = _GAMEDATA_<uint, _MONSTERDATA_>.GetData(listMonster[j].id);

					foreach(uint questID in m_MonsterData.m_QuestHunt)
					{
						// Adds the quest only if the player has it, its uFlag is nonzero and its
						// lFinishTime is still zero.
						if((QuestWnd.g_DbQuestData.TryGetValue(questID, out m_DbQuestData)) && (_QUESTDATA_.GetData(questID).uFlag != 0) && (m_DbQuestData.lFinishTime == 0))
						{
							UIListItemContainer item	= (UIListItemContainer)Instantiate(m_Container);
							Utilities.setActive(item.gameObject, true);
							m_List.AddItem(item);
							m_Questid.Add(questID);
							m_iContainer++;
						}
					}
				}
				else if((listMonster[j].id != listMonster[0].id) && m_bMonster)
				{
					m_nMonster = j;
					m_bMonster = false;
					m_MonsterData = _GAMEDATA_<uint, _MONSTERDATA_>.GetData(listMonster[j].id);

					foreach(uint questID in m_MonsterData.m_QuestHunt)
					{
						if((QuestWnd.g_DbQuestData.TryGetValue(questID, out m_DbQuestData)) && (_QUESTDATA_.GetData(questID).uFlag != 0) && (m_DbQuestData.lFinishTime == 0))
						{
							UIListItemContainer item	= (UIListItemContainer)Instantiate(m_Container);
							Utilities.setActive(item.gameObject, true);
							m_List.AddItem(item);
							m_Questid.Add(questID);
							m_iContainer++;
						}
					}
				}
				else if((listMonster[j].id != listMonster[0].id) && (listMonster[j].id != listMonster[m_nMonster].id))
				{
					m_MonsterData = _GAMEDATA_<uint, _MONSTERDATA_>.GetData(listMonster[j].id);

					foreach(uint questID in m_MonsterData.m_QuestHunt)
					{
						if((QuestWnd.g_DbQuestData.TryGetValue(questID, out m_DbQuestData)) && (_QUESTDATA_.GetData(questID).uFlag != 0) && (m_DbQuestData.lFinishTime == 0))
						{
							UIListItemContainer item	= (UIListItemContainer)Instantiate(m_Container);
							Utilities.setActive(item.gameObject, true);
							m_List.AddItem(item);
							m_Questid.Add(questID);
							m_iContainer++;
						}
					}

					break;
				}
			}

			// Resets the flag so the next rebuild can pick a second monster again.
			m_bMonster	= true;
			bool active = (m_iContainer > 0) ? true : false;
			if(active)
			{
				m_List.collider.enabled = false;
			}
			Utilities.setActive(gameObject, active);

			// Iterates over a copy because Refresh can remove ids from m_Questid while this loop
			// runs.
			foreach(uint uQuestID in m_Questid.ToArray())
			{
				Refresh(uQuestID, 0);
			}
		}
	}

	public void Refresh(uint uQuestID)
	{
		Refresh(uQuestID, 0);
	}

	/// <summary>
	/// Monster goals compare the stored kill count against nGoalParam[0,2]; for example, 5/5 clears
	/// the entry and 3/5 does not. Item goals show the inventory total but clear only when
	/// uItemCount equals nGoalParam[0,4].
	/// </summary>
	public void Refresh(uint uQuestID, uint uItemCount)
	{
		if(Utilities.isActive(gameObject))
		{
			for(int i = 0; i < m_List.Count; i++)
			{
				UIListItemContainer item	= m_List.GetItem(i) as UIListItemContainer;
				SpriteText spriteText		= item.GetComponentInChildren<SpriteText>();
				if(uQuestID == m_Questid[i])
				{
					_QUESTDATA_ data		= _QUESTDATA_.GetData(m_Questid[i]);
					bool clear				= false;
					if(data.cGoalType[0] == (byte)MISSION_TYPE.EMISSION_MONSTER)
					{
						DB_QUEST_DATA questData = QuestWnd.GetQuest(m_Questid[i]);
						spriteText.Text = data.pName + " (" + questData.nGoalParam[0] + "/" + data.nGoalParam[0, 2] + ")";

						if(questData.nGoalParam[0] == data.nGoalParam[0, 2])
							clear = true;
					}
					else if(data.cGoalType[0] == (byte)MISSION_TYPE.EMISSION_ITEM)
					{
						spriteText.Text = data.pName + " (" + ItemWnd.GetItemTotalCount((uint)_QUESTDATA_.GetData(m_Questid[i]).nGoalParam[0, 2]) + "/" + data.nGoalParam[0, 4] + ")";
						if(uItemCount == data.nGoalParam[0, 4])
							clear = true;
					}

					if(clear)
					{
						// Removes from both collections at the same index so they stay paired.
						m_List.RemoveItem(i, true);
						m_Questid.RemoveAt(i);
						m_iContainer--;

						if(m_iContainer == 0)
						{
							// Hides the window when its last entry has been removed.
							Utilities.setActive(gameObject, false);
							break;
						}
					}
				}
			}
		}
	}

	private bool m_bMonster = true;
}
