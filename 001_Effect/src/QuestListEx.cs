/*
 * Builds a paged quest picker for one stage object. Init looks up the quests tied to that tag in
 * the stage data, clones one QuestListExButton per quest and files it into one of five scroll
 * lists by the quest's page number. QuestListPage shows one list at a time and remembers which.
 * The first button whose quest state is nonzero becomes the selection. Clearing m_bButtonTap at
 * the end of Init lets LateUpdate tap that button once, which fills the shared detail widgets.
 * OnQuestCatch sends the selected quest's ID to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using Oblefen.GameData;

public class QuestListEx : MonoBehaviour
{
    // reference the UI object
    public UIScrollList[] m_QuestList;			// 목록
    public SpriteText m_InfoText;					// 설명
    public SpriteText m_RewardTitle1;				// 경험치타이틀
    public SpriteText m_RewardValue1;				// 경험치
    public SpriteText m_RewardTitle2;				// 기타보상타이틀
    public SpriteText m_RewardValue2;				// 기타보상
    public UIScrollList m_InfoList;
    // 아이템
    public UIButton[] m_RewardItem;                // 버튼
    public SpriteText[] m_RewardItemCount;             // 갯수
    public SpriteText[] m_RewardItemName;              // 아이템명
    public SimpleSprite m_QuestInfoIcon;

    /// <summary>
    /// Index into m_QuestList of the page on show; Init reopens this page after building.
    /// </summary>
    private byte m_cPage = 0;                           // 현재페이지
    private uint m_uStageID = 56;
    private byte m_cNPCID = 102;

    [HideInInspector]
    public GameObject m_SelectedButton = null;		// 선택된 버튼

    public UnityEngine.Object m_QuestListExButton;

    [HideInInspector]
    public QuestWnd m_QuestWnd;

    [HideInInspector]
    public bool m_bButtonTap = true;

    public void Init(uint uStageID, byte cTagID)
    {
        m_uStageID = uStageID;
        m_cNPCID = cTagID;

        _STAGEDATA_ stageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData(m_uStageID);

        if (stageData == null)
        {
            return;
        }

        HashSet<uint> hash = null;

        _OBJECTDATA_ objData = _OBJECTDATA_.GetData(stageData.id, m_cNPCID);

        // Nothing is built when the tag has no object data or no quest set, but the stored page is
        // still shown below.
        if (objData != null && stageData.m_Tag2QuestCatch.TryGetValue(m_cNPCID, out hash))
        {
            GameObject obj = null;
            _QUESTDATA_ questData = null;

            foreach (uint questUID in hash)
            {
                questData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(questUID);

                //quest button
                obj = GData.dataLoadManager.LoadObjectWithCopy("QuestListExButton", "Data/GUI/QuestWnd/");

                // Quests with page 0 are dropped; pages above 5 pass this check but match no case
                // below and are added to no list.
                if (questData != null && obj != null && questData.cPage > 0)
                {
                    QuestListExButton customButton = obj.GetComponent<QuestListExButton>();

                    customButton.m_nParam1 = (int)questUID;
                    customButton.m_QuestListEx = this;
                    customButton.Init();

                    switch (questData.cPage)
                    {
                        case 1:
                            m_QuestList[0].AddItem(obj.GetComponent<UIListItemContainer>() as IUIListObject);
                            break;
                        case 2:
                            m_QuestList[1].AddItem(obj.GetComponent<UIListItemContainer>() as IUIListObject);
                            break;
                        case 3:
                            m_QuestList[2].AddItem(obj.GetComponent<UIListItemContainer>() as IUIListObject);
                            break;
                        case 4:
                            m_QuestList[3].AddItem(obj.GetComponent<UIListItemContainer>() as IUIListObject);
                            break;
                        case 5:
                            m_QuestList[4].AddItem(obj.GetComponent<UIListItemContainer>() as IUIListObject);
                            break;
                    }

                    // Only the first quest with a nonzero state, in set order, is selected; state
                    // 0 is the state OnButtonTap ignores.
                    if (m_SelectedButton == null && QuestButton.GetQuestStateByQuestID(questUID) != 0)
                    {
                        m_SelectedButton = obj;
                    }
                }
                else
                {
                    Destroy(obj);
                }
            }
        }

        // Runs even when no button was built, so the list for the stored page is still activated.
        QuestListPage(m_cPage);

        // Arms the one-shot tap, which then runs in the next LateUpdate rather than inside Init.
        m_bButtonTap = false;
    }

    private void LateUpdate()
    {
        if (m_bButtonTap == false && m_SelectedButton != null)
        {
            m_SelectedButton.GetComponent<QuestListExButton>().OnButtonTap();
            m_bButtonTap = true;
        }
    }

    public void QuestListPage1()
    {
        QuestListPage(0);
    }
    public void QuestListPage2()
    {
        QuestListPage(1);
    }
    public void QuestListPage3()
    {
        QuestListPage(2);
    }
    public void QuestListPage4()
    {
        QuestListPage(3);
    }
    public void QuestListPage5()
    {
        QuestListPage(4);
    }

    public void QuestListPage(byte cPage)
    {
        foreach (UIScrollList list in this.m_QuestList)
        {
            list.gameObject.SetActive(false);
        }

        // cPage is used unchecked; the QuestListPage1 to QuestListPage5 handlers pass 0 to 4.
        m_QuestList[cPage].gameObject.SetActive(true);

        m_cPage = cPage;
    }

    public void OnQuestCatch()
    {
        if (m_SelectedButton != null)
        {
            // m_nParam1 holds the quest ID set in Init, cast back to uint for the request.
            Solleren.NetworkTasks.NetworkTask.PostPacket(new Solleren.Network.Protocols.GameClient.GameServer.RequestQuestListEx() { uQuestID = (uint)m_SelectedButton.GetComponent<QuestListExButton>().m_nParam1 });
        }
    }
}
