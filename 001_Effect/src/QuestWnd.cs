/*
 * Drives the main quest window. For each map index 0 to 4 it builds a tree of NPC containers, each
 * holding one QuestButton per catchable quest, and shows one tree page at a time. Init is lazy and
 * guarded by m_bInit, so a page is built the first time QuestTreePage opens it. Every quest button
 * is registered in m_QuestButtons by quest ID, where Refresh and ShowQuestInfo find it later.
 * Start and OnEnable re-tap the selected button to repaint the detail panel. Update animates the
 * info list's scroll after a tap on the info item, and the reward buttons toggle an item-detail
 * popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;
using Solleren.NetworkTasks;

public class QuestWnd : MonoBehaviour
{
    public UIScrollList m_QuestInfoList;
    /// <summary>
    /// One tree per map index; Init and QuestTreePage index it by page number.
    /// </summary>
    public UIScrollList[] m_QuestTree;

    public UnityEngine.Object m_QuestListContainer;                     // 퀘스트 맵 컨테이너
    public UnityEngine.Object m_QuestItemContainer;                     // 퀘스트 아이템 컨테이너

    public UIListItem m_QuestInfoItem;
    public SpriteText m_SubTitle;
    public SimpleSprite m_QuestIcon;
    public SpriteText m_RewardTitle;
    public SpriteText m_RewardValue;
    public SpriteText m_InfoText;
    public SpriteText m_QuestLV;

    public QuestButton m_DestBtn;

    public QuestButton m_ButtonGoTo;
    public QuestButton[] m_ButtonTarget;    
    public SpriteText[] m_TextGoal;
    public GameObject[] m_NPCObject;

    public UIButton[] m_TargetIcon;

    public UIButton[] m_RewardItem;                // 버튼
    public SpriteText[] m_RewardItemCount;             // 갯수
    public SpriteText[] m_RewardItemName;              // 아이템명
    public UIScrollList m_RewardItemInfo;
    public UIListItemContainer m_RewardItemInfoContainer;
    public SpriteText m_RewardItemInfoTitle;

    public SpriteText m_DestText;
    public SpriteText m_TargetText;

    /// <summary>
    /// Quest ID to button for every page built so far; SortedDictionary.Add throws on a repeated
    /// key, so a quest ID must occur only once across all built pages.
    /// </summary>
    protected SortedDictionary<uint, QuestButton> m_QuestButtons = new SortedDictionary<uint, QuestButton>();

    /// <summary>
    /// Slot 0 gets the button for quest 2 and slot 1 the button for quest 1 when they are built;
    /// nothing in this class writes slot 2.
    /// </summary>
    public QuestButton[] m_BeginnerQB = new QuestButton[3];
    /// <summary>
    /// Containers of the NPCs holding those two quests; if one NPC holds both, only slot 0 is set.
    /// </summary>
    public UIListItemContainer[] m_BeginnerContainer = new UIListItemContainer[2];

    /// <summary>
    /// Read by OnRewardBtn1Tap to OnRewardBtn4Tap; nothing in this class writes its entries.
    /// </summary>
    public uint[] m_RewardItemID = new uint[4];

    private byte m_cPage = 0;

    private bool m_bShow = false;

    /// <summary>
    /// Static quest table read by GetQuest and emptied by Staticinitialize.
    /// </summary>
    public static SortedDictionary<uint, DB_QUEST_DATA> g_DbQuestData = new SortedDictionary<uint, DB_QUEST_DATA>();
    public static void Staticinitialize()
    {
        g_DbQuestData.Clear();
    }

    [HideInInspector]
    public GameObject m_SelectedButton = null;		// 선택된 버튼

    /// <summary>
    /// Per-page built flags; Awake resets all five, and Init sets an entry once that page is built,
    /// so later calls return at once.
    /// </summary>
    [HideInInspector]
    public bool[] m_bInit = new bool[5];

    /// <summary>
    /// One-shot scroll animation flags: PressMissionInfoWnd sets them on a tap, and Update clears
    /// each one when the scroll reaches its end.
    /// </summary>
    private bool m_bClickOnQuestInfoList;
    private bool m_bClickOffQuestInfoList;

    /// <summary>
    /// World position of the reward button that was pulled in front of the popup, restored when the
    /// popup closes.
    /// </summary>
    private UnityEngine.Vector3 m_PosLastRewardItem;

    private void Start()
    {
        if (m_SelectedButton != null)
        {
            m_SelectedButton.GetComponent<QuestButton>().OnButtonTap();
        }
    }

    public void Awake()
    {
        for (int i = 0; i < m_bInit.Length; i++)
        {
            m_bInit[i] = false;
        }

        // String 3022 is also what PressMissionInfoWnd restores when the info list scrolls back.
        m_SubTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3022).pString;

        ((AutoSpriteControlBase)m_QuestInfoItem).SetInputDelegate(PressMissionInfoWnd);
    }

    public void Init(byte cMapIndex)
    {
        // cMapIndex is used unchecked to index m_bInit, the catch-stage table and m_QuestTree.
        if (m_bInit[cMapIndex])
        {
            return;
        }

        _STAGEDATA_ stageData = null;

        foreach (uint uStageID in _QUESTDATA_.m_QuestCatchStageID[cMapIndex])
        {
            stageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData(uStageID);

            if (stageData == null)
            {
                // A missing stage stops the walk over the rest of this map's stages, whereas the
                // checks below each skip only one entry.
                break;
            }

            foreach (uint cTagID in stageData.m_Tag2QuestCatch.Keys)
            {
                HashSet<uint> hash = null;
                GameObject container = null;
                GameObject obj = null;

                _OBJECTDATA_ objData = null;
                _QUESTDATA_ questData = null;

                bool[] bBeginnerQuest = new bool[2];

                //npc icon button
                objData = _OBJECTDATA_.GetData(stageData.id, (byte)cTagID);

                // A container is loaded for every tag, then destroyed if the tag has no object
                // data or no quest passes the filters.
                container = GData.dataLoadManager.LoadObjectWithCopy("QuestListContainer", "Data/GUI/QuestWnd/");

                UIScrollList uiScrollList = container.GetComponentInChildren<UIScrollList>();
                UIListItemContainer uiListItem = container.GetComponent<UIListItemContainer>();

                if (objData != null && container != null)
                {
                    bBeginnerQuest[0] = false;
                    bBeginnerQuest[1] = false;
                    bool bContainer = false;

                    if (stageData.m_Tag2QuestCatch.TryGetValue(cTagID, out hash))
                    {
                        foreach (uint questUID in hash)
                        {
                            questData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(questUID);

                            // 기본 퀘스트, 임무 퀘스트. 세력 미션 제외
                            if (questData == null || (questData.uFlag & (uint)_QUESTDATA_.FLAG.CATEGORY_SIEGE) != 0)
                            {
                                continue;
                            }

                            // 진영 체크
                            if (questData.cCondAlign != 0 && questData.cCondAlign != GData.PlayerParams.cAlign)
                            {
                                continue;
                            }

                            //quest button
                            obj = GData.dataLoadManager.LoadObjectWithCopy("QuestItemContainer", "Data/GUI/QuestWnd/");

                            if (obj != null)
                            {
                                QuestButton customButton = obj.GetComponent<QuestButton>();

                                customButton.m_cType = (byte)QuestButton.QuestButtonType.Quest;
                                customButton.m_nParam1 = (int)questUID;
                                customButton.m_nParam2 = (int)stageData.id;
                                customButton.m_nParam3 = (int)cTagID;
                                customButton.m_QuestWnd = this;
                                customButton.Init();

                                m_QuestButtons.Add(questUID, customButton);

                                customButton.UpdataData();

                                uiScrollList.AddItem(obj.GetComponent<UIListItemContainer>() as IUIListObject);

                                // The first quest built on any page becomes the selection and is
                                // tapped at once; pages built later do not change it.
                                if (m_SelectedButton == null)
                                {
                                    m_SelectedButton = obj;
                                    m_SelectedButton.GetComponent<QuestButton>().OnButtonTap();
                                }

                                bContainer = true;

                                // Quest IDs 2 and 1 are recorded in m_BeginnerQB and flagged so
                                // their container is kept below.
                                if (questUID == 2)
                                {
                                    m_BeginnerQB[0] = customButton;
                                    bBeginnerQuest[0] = true;
                                }
                                else if (questUID == 1)
                                {
                                    m_BeginnerQB[1] = customButton;
                                    bBeginnerQuest[1] = true;
                                }
                            }
                        }
                    }

                    if (bContainer)
                    {
                        // Reparents the tree under this window, then adds the NPC container
                        // labelled with the object's name.
                        m_QuestTree[cMapIndex].transform.parent = transform;
                        m_QuestTree[cMapIndex].AddItem(uiListItem, objData.pName);

                        // The container's own QuestButton is a Map-type button carrying the stage
                        // and tag but no quest ID.
                        QuestButton tempButton = container.GetComponent<QuestButton>();

                        tempButton.m_cType = (byte)QuestButton.QuestButtonType.Map;
                        tempButton.m_nParam2 = (int)stageData.id;
                        tempButton.m_nParam3 = (int)cTagID;
                        tempButton.m_QuestWnd = this;

                        if (bBeginnerQuest[0])
                        {
                            m_BeginnerContainer[0] = container.GetComponent<UIListItemContainer>();
                        }
                        else if (bBeginnerQuest[1])
                        {
                            m_BeginnerContainer[1] = container.GetComponent<UIListItemContainer>();
                        }
                    }
                    else
                    {
                        UnityEngine.Object.Destroy(container);
                    }
                }
                else
                {
                    UnityEngine.Object.Destroy(container);
                }
            }
        }

        // Set even when no container was kept, so an empty page is not rebuilt.
        m_bInit[cMapIndex] = true;
    }

    private void Update()
    {
        // Each frame moves the scroll 0.1 toward 1.0 and clamps, so 0.95 becomes 1.0; once the
        // scroll is at 1.0 the flag is cleared.
        if (m_bClickOnQuestInfoList && m_QuestInfoList.ScrollPosition < 1.0f)
        {
            if (m_QuestInfoList.ScrollPosition + 0.1f > 1.0f)
            {
                m_QuestInfoList.ScrollPosition = 1.0f;
            }
            else
            {
                m_QuestInfoList.ScrollPosition += 0.1f;
            }
        }
        else
        {
            m_bClickOnQuestInfoList = false;
        }

        // Mirror of the block above, moving toward 0.0.
        if (m_bClickOffQuestInfoList && m_QuestInfoList.ScrollPosition > 0.0f)
        {
            if (m_QuestInfoList.ScrollPosition - 0.1f < 0.0f)
            {
                m_QuestInfoList.ScrollPosition = 0.0f;
            }
            else
            {
                m_QuestInfoList.ScrollPosition -= 0.1f;
            }
        }
        else
        {
            m_bClickOffQuestInfoList = false;
        }

        for(int i = 0; i < m_NPCObject.Length; i++)
        {
            if(m_NPCObject[i] != null)
            {
                // NPC objects are shown only while the info list is scrolled to 0.94 or beyond;
                // null entries are skipped.
                if(m_QuestInfoList.ScrollPosition >= 0.94f)
                {
                    if (m_NPCObject[i].activeInHierarchy == false)
                    {
                        m_NPCObject[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (m_NPCObject[i].activeInHierarchy == true)
                    {
                        m_NPCObject[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    #region 앱 제어
    /// <summary>
    /// Toggles on m_bShow rather than on whether the GameObject is active.
    /// </summary>
    public void ObjShow()
    {
        if (m_bShow)
        {
            ObjShow(false);
        }
        else
        {
            ObjShow(true);
        }
    }
    #endregion

    public void ObjShow(bool bShow)
    {
        if (bShow)
        {
            gameObject.SetActive(true);
            // Reopening shows the last page, building it first if needed.
            QuestTreePage(m_cPage);
            m_bShow = true;

        }
        else
        {
            gameObject.SetActive(false);
            foreach (UIScrollList list in m_QuestTree)
            {
                list.gameObject.SetActive(false);
            }

            m_bShow = false;
        }

        // The reward popup is closed on both show and hide.
        m_RewardItemInfo.gameObject.SetActive(false);
    }

    public void OnRewardBtnTap(uint itemID)
    {
        // Any tap while the popup is open only closes it and moves the raised button back,
        // whatever itemID was passed.
        if (m_RewardItemInfo.gameObject.activeInHierarchy == true)
        {
            m_RewardItemInfo.gameObject.SetActive(false);
            m_RewardItem[m_bLastRewardItemNum].transform.position = m_PosLastRewardItem;
            return;
        }

        // Stored before the itemID check, so it is overwritten even when itemID is 0 and nothing
        // opens.
        m_PosLastRewardItem = m_RewardItem[m_bRewardItemNum].transform.position;

        // As a uint, itemID fails here only at 0; OnRewardBtnBlockTap passes 0 so that it closes
        // an open popup without opening another.
        if (itemID <= 0)
        {
            return;
        }

        m_RewardItemInfoTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(724).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData(725).pString;
        // Removes the heading built from strings 724 and 725 plus a newline from the attribute
        // text, because the title above already shows that heading.
        m_RewardItemInfoContainer.Text = ItemWnd.GetAttrWithText(_GAMEDATA_<uint, _ITEMDATA_>.GetData(itemID), null).Replace(_GAMEDATA_<uint, _STRINGDATA_>.GetData(724).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData(725).pString + "\n", string.Empty);

        m_RewardItemInfo.gameObject.SetActive(true);
        // Moves the tapped button to 5 units less than the popup's z so it is drawn in front, and
        // records its index for the close.
        m_RewardItem[m_bRewardItemNum].transform.position = new UnityEngine.Vector3(m_PosLastRewardItem.x, m_PosLastRewardItem.y, m_RewardItemInfo.transform.position.z - 5.0f);
        m_bLastRewardItemNum = m_bRewardItemNum;
    }

    /// <summary>
    /// Index 0 to 3 of the tapped reward button, set by the OnRewardBtn handlers before they call
    /// OnRewardBtnTap.
    /// </summary>
    private byte m_bRewardItemNum = 0;
    /// <summary>
    /// Index of the button moved forward when the popup opened, used to put it back on close.
    /// </summary>
    private byte m_bLastRewardItemNum = 0;

    public void OnRewardBtn1Tap()
    {
        m_bRewardItemNum = 0;
        OnRewardBtnTap(m_RewardItemID[0]);
    }

    public void OnRewardBtn2Tap()
    {
        m_bRewardItemNum = 1;
        OnRewardBtnTap(m_RewardItemID[1]);
    }

    public void OnRewardBtn3Tap()
    {
        m_bRewardItemNum = 2;
        OnRewardBtnTap(m_RewardItemID[2]);
    }

    public void OnRewardBtn4Tap()
    {
        m_bRewardItemNum = 3;
        OnRewardBtnTap(m_RewardItemID[3]);
    }

    public void OnRewardBtnBlockTap()
    {
        StartCoroutine(RewardBtnBlockSwitch());
    }

    private IEnumerator RewardBtnBlockSwitch()
    {
        // The close runs one frame after the block tap.
        yield return null;
        OnRewardBtnTap(0);
    }

    private void OnEnable()
    {
        if (m_SelectedButton != null)
        {
            m_SelectedButton.GetComponent<QuestButton>().OnButtonTap();
        }
    }

    /// <summary>
    /// Returns null when the ID is not in the static table.
    /// </summary>
    public static DB_QUEST_DATA GetQuest(uint uQuestID)
    {
        DB_QUEST_DATA pQuestData = null;

        if (g_DbQuestData.TryGetValue(uQuestID, out pQuestData) == true)
        {
            return pQuestData;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// IDs of quests not built on any opened page are ignored.
    /// </summary>
    public void Refresh(uint uQuestID)
    {
        QuestButton quest = null;
        if (m_QuestButtons.TryGetValue(uQuestID, out quest) == true)
        {
            quest.UpdataData();
        }
    }

    public void QuestTreePage1()
    {
        QuestTreePage(0);
    }
    public void QuestTreePage2()
    {
        QuestTreePage(1);
    }
    public void QuestTreePage3()
    {
        QuestTreePage(2);
    }
    public void QuestTreePage4()
    {
        QuestTreePage(3);
    }
    public void QuestTreePage5()
    {
        QuestTreePage(4);
    }

    public void QuestTreePage(byte cPage)
    {
        // Building happens here, so the first visit to a page fills it and later visits reuse it.
        Init(cPage);

        foreach (UIScrollList list in m_QuestTree)
        {
            list.gameObject.SetActive(false);
        }

        m_QuestTree[cPage].gameObject.SetActive(true);

        m_cPage = cPage;
    }

    void OnDestroy()
    {
        m_QuestButtons.Clear();
    }

    void PressMissionInfoWnd(ref POINTER_INFO ptr)
    {
        // Only taps count. At scroll 0 a tap sets subtitle 3023 and starts scrolling to the end;
        // at 1 it restores 3022 and starts scrolling back. In between, or while the other
        // animation runs, nothing happens.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (m_QuestInfoList.ScrollPosition <= 0.0f && m_bClickOffQuestInfoList == false)
            {
                m_SubTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3023).pString;
                m_bClickOnQuestInfoList = true;
            }
            else if (m_QuestInfoList.ScrollPosition >= 1.0f && m_bClickOnQuestInfoList == false)
            {
                m_SubTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3022).pString;
                m_bClickOffQuestInfoList = true;
            }
        }
    }

    public void ShowQuestInfo(uint uQuestID)
    {
        StartCoroutine(CoShowQuestInfo(uQuestID));
    }

    /// <summary>
    /// Finds the first map index whose catch-stage list contains the quest's source map, opens that
    /// page and waits for the end of the frame before scrolling to the quest's button.
    /// </summary>
    IEnumerator CoShowQuestInfo(uint uQuestID)
    {
        _QUESTDATA_ questData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID);

        if(questData == null)
        {
            yield break;
        }

        byte i = 0;

        // Probes i from 0 up to the table's key count, indexing the table by i.
        while(i < _QUESTDATA_.m_QuestCatchStageID.Keys.Count)
        {
            if (_QUESTDATA_.m_QuestCatchStageID[i].Contains(questData.uSrcMap))
            {
                QuestTreePage(i);
                yield return new WaitForEndOfFrame();

                QuestButton questButton;

                if(m_QuestButtons.TryGetValue(uQuestID, out questButton) == true)
                {
                    // Four parent steps reach the NPC container and two reach the inner scroll
                    // list holding the button, matching the prefab nesting; both scrolls use a
                    // time of 0.
                    m_QuestTree[i].ScrollToItem(questButton.transform.parent.parent.parent.parent.GetComponent<UIListItemContainer>(), 0.0f);
                    questButton.transform.parent.parent.GetComponent<UIScrollList>().ScrollToItem(questButton.transform.GetComponent<UIListItemContainer>(), 0.0f);
                    questButton.OnButtonTap();
                    m_QuestInfoList.ScrollListTo(1.0f);
                }
                break;
            }
            i++;
        }
    }

    private void CloseButton()
    {
        // Closing goes through MainStatus on the parent transform.
        transform.parent.GetComponent<MainStatus>().OpenQuestWnd();
    }
}
