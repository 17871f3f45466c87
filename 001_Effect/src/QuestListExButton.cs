/*
 * One row in the QuestListEx quest picker. Init, called after QuestListEx has set m_nParam1 to a
 * quest ID, looks up the quest, styles the row's badge text by quest state 1 to 5 and picks an
 * icon from the first goal type. OnButtonTap makes this row the parent's selection and writes the
 * quest's name, rewards, narration, goal icon and up to four reward items into the parent's shared
 * widgets. It does nothing while the quest state is 0.
 */
using UnityEngine;
using Oblefen.GameData;

public class QuestListExButton : MonoBehaviour
{
    [HideInInspector]
    public QuestListEx m_QuestListEx;		// 부모quest창

    [HideInInspector]
    public int m_nParam1;					// 퀘스트 hash

    [HideInInspector]
    public _QUESTDATA_ m_QuestData;

    public UIButton m_QuestButton;
    public UIButton m_QuestText;

    public void Init()
    {
        if (m_nParam1 > 0)
        {
            m_QuestData = _GAMEDATA_<uint, _QUESTDATA_>.GetData((uint)m_nParam1);
            byte state = 0;

            // The state drives both the badge below and the icon choice; any state outside 1 to 5,
            // including 0, leaves the badge text as it came from the prefab.
            state = QuestButton.GetQuestStateByQuestID((uint)m_nParam1);

            switch(state)
            {
                case 1:
                    // State 1 clears the badge and recentres it without changing colour or size.
                    m_QuestButton.Text = string.Empty;
                    m_QuestButton.spriteText.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                case 2:
                    m_QuestButton.Text = "Clear!";
                    m_QuestButton.spriteText.SetColor(Color.yellow);
                    m_QuestButton.spriteText.SetCharacterSize(16);
                    m_QuestButton.spriteText.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                case 3:
                    m_QuestButton.Text = "Failed";
                    m_QuestButton.spriteText.SetColor(Color.red);
                    m_QuestButton.spriteText.SetCharacterSize(16);
                    m_QuestButton.spriteText.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                // Unlike states 2 and 3, states 4 and 5 offset the badge from the centre: (24, 13)
                // here and (16, 20) for state 5.
                case 4:
                    m_QuestButton.Text = "!";
                    m_QuestButton.spriteText.SetColor(Color.green);
                    m_QuestButton.spriteText.SetCharacterSize(32);
                    m_QuestButton.spriteText.transform.localPosition = new Vector3(24, 13, 0);
                    break;
                case 5:
                    m_QuestButton.Text = "OK";
                    m_QuestButton.spriteText.SetColor(Color.yellow);
                    m_QuestButton.spriteText.SetCharacterSize(20);
                    m_QuestButton.spriteText.transform.localPosition = new Vector3(16, 20, 0);
                    break;
            }

            // State 0 gets icon 10 whatever the goal type.
            if (state == 0)
            {
                m_QuestButton.SetIcon(10);
            }
            else
            {
                // Only the first goal slot decides the icon. For an effect-use goal, a positive
                // second parameter selects icon 13 instead of 17. OnButtonTap repeats this same
                // mapping for the detail icon.
                switch (m_QuestData.cGoalType[0])
                {
                    case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_EFFECT_USE:
                        if (m_QuestData.nGoalParam[0, 1] > 0)
                        {
                            m_QuestButton.SetIcon(13);
                        }
                        else
                        {
                            m_QuestButton.SetIcon(17);
                        }
                        break;
                    case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_BOSS_KILL:
                        m_QuestButton.SetIcon(11);
                        break;
                    case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_DEVA_KILL:
                    case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_ITEM_USE:
                    case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_MOB_MULTI_KILL:
                        m_QuestButton.SetIcon(14);
                        break;
                    default:
                        m_QuestButton.SetIcon(12);
                        break;
                }
            }

            // The name is set for every state, including 0.
            m_QuestText.Text = m_QuestData.pName;
        }
    }

    public void OnButtonTap()
    {
        // Taps on state-0 quests return here, so such a quest never becomes the selection or fills
        // the detail panel.
        if (QuestButton.GetQuestStateByQuestID((uint)m_nParam1) == 0)
        {
            return;
        }

        m_QuestListEx.m_SelectedButton = gameObject;
        // Shows the quest name on a UIButton expected on the QuestListEx object itself.
        m_QuestListEx.gameObject.GetComponent<UIButton>().Text = m_QuestData.pName;

        if (m_QuestData != null)
        {
            string titles = string.Empty;
            string values = string.Empty;
            // Counts the lines already written, so a newline goes only between two present rewards
            // and never before the first.
            int num = 0;

            if (m_QuestData.uPrizeExp > 0)
            {
                titles += "EXP";
                values += m_QuestData.uPrizeExp.ToString();
                num++;
            }

            // For example, EXP 0 and C.EXP 50 gives titles "C.EXP" and values "50" with no leading
            // newline.
            if (m_QuestData.uPrizeCExp > 0)
            {
                if (num > 0)
                {
                    titles += "\n";
                    values += "\n";
                }
                titles += "C.EXP";
                values += m_QuestData.uPrizeCExp.ToString();
                num++;
            }

            // Block 1 holds EXP and C.EXP; both strings stay empty when neither reward is set.
            m_QuestListEx.m_RewardTitle1.Text = titles;
            m_QuestListEx.m_RewardValue1.Text = values;

            // Reset so the MONEY and G.EXP block starts from fresh strings with its own line
            // count.
            titles = string.Empty;
            values = string.Empty;
            num = 0;

            if (m_QuestData.uPrizeGold > 0)
            {
                titles += "MONEY";
                values += m_QuestData.uPrizeGold.ToString();
                num++;
            }

            if (m_QuestData.uPrizeGExp > 0)
            {
                if (num > 0)
                {
                    titles += "\n";
                    values += "\n";
                }
                titles += "G.EXP";
                values += m_QuestData.uPrizeGExp.ToString();
                num++;
            }

            // Same goal-type icon mapping as Init, applied to the parent's detail icon.
            switch (m_QuestData.cGoalType[0])
            {
                case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_EFFECT_USE:
                    if (m_QuestData.nGoalParam[0, 1] > 0)
                    {
                        m_QuestListEx.m_QuestInfoIcon.SetIcon(13);
                    }
                    else
                    {
                        m_QuestListEx.m_QuestInfoIcon.SetIcon(17);
                    }
                    break;
                case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_BOSS_KILL:
                    m_QuestListEx.m_QuestInfoIcon.SetIcon(11);
                    break;
                case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_DEVA_KILL:
                case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_ITEM_USE:
                case (byte)_QUESTDATA_.GOAL_TYPE.GOAL_TYPE_MOB_MULTI_KILL:
                    m_QuestListEx.m_QuestInfoIcon.SetIcon(14);
                    break;
                default:
                    m_QuestListEx.m_QuestInfoIcon.SetIcon(12);
                    break;
            }

            m_QuestListEx.m_RewardTitle2.Text = titles;
            m_QuestListEx.m_RewardValue2.Text = values;
            m_QuestListEx.m_InfoText.Text = m_QuestData.pTakeNarrate;
            // Re-lays out the info list after the narration text may have changed length.
            m_QuestListEx.m_InfoList.RepositionItems();

            _ITEMDATA_ itemData;

            // Four fixed reward slots; the parent's m_RewardItem, m_RewardItemCount and
            // m_RewardItemName arrays are indexed 0 to 3 in step with uPrizeItem.
            for (int i = 0; i < 4; i++)
            {
                if (m_QuestData.uPrizeItem[i] > 0)
                {
                    if ((itemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_QuestData.uPrizeItem[i])) != null)
                    {
                        m_QuestListEx.m_RewardItem[i].SetIcon(itemData.uIcons[0]);
                        m_QuestListEx.m_RewardItemCount[i].Text = m_QuestData.uPrizeItemNum[i].ToString();
                        m_QuestListEx.m_RewardItemName[i].Text = itemData.pName;
                        m_QuestListEx.m_RewardItem[i].gameObject.SetActive(true);

                        // A count of exactly 1 shows the item name in place of the count; any
                        // other count shows the count and hides the name.
                        if (m_QuestData.uPrizeItemNum[i] == 1)
                        {
                            m_QuestListEx.m_RewardItemCount[i].gameObject.SetActive(false);
                            m_QuestListEx.m_RewardItemName[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            m_QuestListEx.m_RewardItemName[i].gameObject.SetActive(false);
                            m_QuestListEx.m_RewardItemCount[i].gameObject.SetActive(true);
                        }
                        continue;
                    }
                    
                }
                // Reached when the slot's item ID is 0 or no item data is found, which hides the
                // whole slot.
                m_QuestListEx.m_RewardItem[i].gameObject.SetActive(false);
            }
        }        
    }
}
