/*
 * Keeps a static, name-sorted table of the player's relations and rebuilds a grouped, scrollable
 * friend window from it. ReceivedFriendList and ReceivedFriendExtendList merge server records into
 * g_ClientFriendData and raise the static m_bIsNeedUpdate flag. Update, which runs only while this
 * window is active, consumes the flag and calls ResetAllList. The rebuild adds an invite-code
 * title, then one title per TitleData made in Start, and under each expanded title a sublist of
 * friends whose rank bit is in the title's mask, ordered by rank, online before offline, then
 * activity.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;


using Solleren.Network;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;

using Oblefen.GameData;

public class FriendGroupWnd : MonoBehaviour
{
    /// <summary>
    /// Values index CONTAINERRANK, so the member order fixes each rank's bit.
    /// </summary>
    public enum FRIENDRANK : ushort
    {
        NORELATION,
        BLACKLIST,
        GOODFRIEND,
        NOTICE_GOODFRIEND,
        LOVERFRIEND,
    }

    public enum LISTACTIVE
    {
        ACTIVE_NOTHING,
        ACTIVE_ADDTOFRIEND,
        ACTIVE_REMOVE,
        ACTIVE_ADDTOBLACKLIST,
    }

    /// <summary>
    /// One bit per FRIENDRANK value, indexed by the enum: NORELATION 1, BLACKLIST 2, GOODFRIEND 4,
    /// NOTICE_GOODFRIEND 8, LOVERFRIEND 16. A title's wContainRank is an OR of these bits; each
    /// friend's wContainerRank is exactly one of them.
    /// </summary>
    public static readonly ushort[] CONTAINERRANK = { 1, 2, 4, 8, 16 };

    public class FRIENDDATA
    {
        public string pName;
        public string pGuildName;
        public string pBirthDate;

        public short wLv;
        public UInt32 uRelationValue;
        public UInt32 uActivityValue;
        public UInt32 uCurrentMap;

        /// <summary>
        /// Indexes CONTAINERRANK, so only values 0 to 4 are usable.
        /// </summary>
        public short wRelationRank;
        public ushort wContainerRank;
        public byte cFaceIcon;
        public bool bSex;
        public byte cOnLineStatus;
        public bool bNeedDelete;
    }

    /// <summary>
    /// Shared by every window instance and by FriendDataProc through IsInList; sorted by name, so
    /// rebuilds visit friends in name order before the activity sort.
    /// </summary>
    public static SortedList<string, FRIENDDATA> g_ClientFriendData = new SortedList<string, FRIENDDATA>();
    /// <summary>
    /// Raised by the receive handlers and ObjShow(true), cleared by Update before a rebuild and by
    /// CloseWnd. Because it is static, the first active window to run Update takes the rebuild.
    /// </summary>
    protected static bool m_bIsNeedUpdate = false;

    public UIButton m_RelationActiveButton;
    public UIButton m_RelationSwitchButton;
    public UIButton m_CloseButton;
    public UIScrollList m_FirendGroupList;
    public FriendDataProc m_CurrnetFriendDataWnd;

    public InviteCodeWnd m_InviteCodeWnd;

    private bool m_IsStarted = false;

    /// <summary>
    /// Keyed by the title's display text from the string table, so two title IDs resolving to the
    /// same text would make the Add in Start throw.
    /// </summary>
    protected Dictionary<string, TitleData> m_TitleIsOpenMap = new Dictionary<string, TitleData>();
    public class TitleData
    {
        public bool IsTaped;
        public uint uTitleIconID;
        public uint uContainerIconID;
        public ushort wContainRank;
        public Color WordColor;
    }
    protected Dictionary<string, GameObject> m_GroupContainer = new Dictionary<string, GameObject>();
    protected Dictionary<string, GameObject> m_GroupSubList = new Dictionary<string, GameObject>();

    private uint[] m_DefaultTitleConnect = { 1901, 1902 };

    private uint[] m_DefaultTitleIconConnect = { 2011, 2013 };
    private uint[] m_DefaultContaiberIconConnect = { 2012, 2014 };
    /// <summary>
    /// Filled in Awake: index 0 holds 16|8|4 = 28 (lover and both good-friend ranks), index 1 holds
    /// 2 (blacklist).
    /// </summary>
    private ushort[] m_DefaultRank = new ushort[2];
    private Color[] m_DefaultColor = { Color.black, new Color(150.0f / 255.0f, 113.0f / 255.0f, 69.0f / 255.0f) };
    /// <summary>
    /// Empties the shared table and drops any pending rebuild, for every window since both are
    /// static.
    /// </summary>
    public static void Staticinitialize()
    {
        m_bIsNeedUpdate = false;
        g_ClientFriendData.Clear();
    }

    /// <summary>
    /// Merges basic records by name: unknown names get a new entry, and existing entries keep the
    /// fields this packet does not carry. Names missing from the packet stay in the table. Records
    /// with NORELATION or the player's own display name are collected and removed after the loop.
    /// Their rank is not copied, so wContainerRank is derived from whatever rank the entry already
    /// held.
    /// </summary>
    public static void ReceivedFriendList(FRIENDLISTDATA[] FriendListData)
    {
        List<string> ToDelList = new List<string>();
        foreach (FRIENDLISTDATA iter in FriendListData)
        {
            FRIENDDATA ExistData = null;

            if (g_ClientFriendData.TryGetValue(iter.pName, out ExistData) == false)
            {
                ExistData = new FRIENDDATA();
                g_ClientFriendData.Add(iter.pName, ExistData);
            }

            ExistData.pName = iter.pName;
            ExistData.cOnLineStatus = iter.cOnLineStatus;
            if (iter.wRelationRank == (ushort)FRIENDRANK.NORELATION || iter.pName.Equals(GData.Self.DisplayName))
            {
                ToDelList.Add(ExistData.pName);
            }
            else
            {
                ExistData.wRelationRank = iter.wRelationRank;
            }

            ExistData.uActivityValue = iter.uActivityValue;

            // Maps the rank to its bit, e.g. rank 2 (GOODFRIEND) gives 4.
            ExistData.wContainerRank = CONTAINERRANK[ExistData.wRelationRank];
        }
        foreach (string iter in ToDelList)
        {
            g_ClientFriendData.Remove(iter);
        }
        m_bIsNeedUpdate = true;
    }

    /// <summary>
    /// Same merge as ReceivedFriendList with the extended fields added; NORELATION and own-name
    /// entries are dropped afterwards in the same way.
    /// </summary>
    public static void ReceivedFriendExtendList(FRIENDLISTDATAEXTEND[] FriendListData)
    {
        List<string> ToDelList = new List<string>();
        foreach (FRIENDLISTDATAEXTEND iter in FriendListData)
        {
            FRIENDDATA ExistData = null;

            if (g_ClientFriendData.TryGetValue(iter.pName, out ExistData) == false)
            {
                ExistData = new FRIENDDATA();
                g_ClientFriendData.Add(iter.pName, ExistData);
            }
            ExistData.pGuildName = iter.pGuildName;
            ExistData.wLv = iter.wLevel;
            ExistData.uRelationValue = iter.uRelationExp;
            ExistData.pName = iter.pName;
            if (iter.wRelationRank == (ushort)FRIENDRANK.NORELATION || iter.pName.Equals(GData.Self.DisplayName))
            {
                ToDelList.Add(ExistData.pName);
            }
            else
            {
                ExistData.wRelationRank = iter.wRelationRank;
            }
            ExistData.cOnLineStatus = iter.cOnLineStatus;
            ExistData.uActivityValue = iter.uActivityValue;
            ExistData.wContainerRank = CONTAINERRANK[ExistData.wRelationRank];

            ExistData.bSex = iter.bSex;
            // Either part being 0 means no birth date; otherwise month 3 and day 14 give "3/14".
            if (iter.cBirthMonth == 0 || iter.cBirthDay == 0)
            {
                ExistData.pBirthDate = string.Empty;
            }
            else
            {
                ExistData.pBirthDate = iter.cBirthMonth + "/" + iter.cBirthDay;
            }
            ExistData.cFaceIcon = iter.cFace;
            ExistData.uCurrentMap = iter.uMapID;
        }
        foreach (string iter in ToDelList)
        {
            g_ClientFriendData.Remove(iter);
        }

        m_bIsNeedUpdate = true;
    }


    /// <summary>
    /// Only checks the stored rank: adding a friend goes on past the switch only when the name is
    /// absent or already blacklisted, adding to the blacklist only when it is absent or not yet
    /// blacklisted, and removing only when it is blacklisted. Nothing is sent after the switch.
    /// </summary>
    public static void ListActive(string FriendName, LISTACTIVE ActiveType)
    {
        FRIENDDATA FriendData = null;

        switch (ActiveType)
        {
            case LISTACTIVE.ACTIVE_ADDTOFRIEND:
                {
                    if (g_ClientFriendData.TryGetValue(FriendName, out FriendData) == true)
                    {
                        if (FriendData.wRelationRank == (ushort)FRIENDRANK.BLACKLIST)
                        {
                            break;
                        }
                        return;
                    }
                }
                break;
            case LISTACTIVE.ACTIVE_ADDTOBLACKLIST:
                {
                    if (g_ClientFriendData.TryGetValue(FriendName, out FriendData) == true)
                    {
                        if (FriendData.wRelationRank != (ushort)FRIENDRANK.BLACKLIST)
                        {
                            break;
                        }
                        return;
                    }
                }
                break;
            case LISTACTIVE.ACTIVE_REMOVE:
                bool IsRemove = false;
                if (g_ClientFriendData.TryGetValue(FriendName, out FriendData) == true &&
                    FriendData.wRelationRank == (ushort)FRIENDRANK.BLACKLIST)
                {
                    IsRemove = true;
                }
                if (IsRemove == false)
                {
                    return;
                }
                break;
            case LISTACTIVE.ACTIVE_NOTHING:
            default:
                return;
        }
    }

    public static bool IsInList(string SearchName, out FRIENDDATA GetData)
    {
        return g_ClientFriendData.TryGetValue(SearchName, out GetData);
    }

    /// <summary>
    /// Activates the panel before filling it, so that when the data is null or unlisted the panel's
    /// close coroutine can start on an active object.
    /// </summary>
    public void OpenFriendDataWnd(FRIENDDATA InSideData)
    {
        m_CurrnetFriendDataWnd.gameObject.SetActive(true);
        m_CurrnetFriendDataWnd.DataUpdateWithSetup(InSideData);
    }

    /// <summary>
    /// Builds the two default title masks before Start copies them into TitleData.
    /// </summary>
    void Awake()
    {
        m_DefaultRank[0] |= CONTAINERRANK[(ushort)FRIENDRANK.LOVERFRIEND];
        m_DefaultRank[0] |= CONTAINERRANK[(ushort)FRIENDRANK.NOTICE_GOODFRIEND];
        m_DefaultRank[0] |= CONTAINERRANK[(ushort)FRIENDRANK.GOODFRIEND];
        m_DefaultRank[1] |= CONTAINERRANK[(ushort)FRIENDRANK.BLACKLIST];
    }
	// Use this for initialization
	void Start ()
    {
        // Creates one expanded title per default string ID, pairing index i of the title, icon,
        // container icon, mask and colour arrays, which must therefore stay the same length. Start
        // runs once, so m_TitleIsOpenMap is filled only once.
        for(int i = 0;i<m_DefaultTitleConnect.Length;++i)
        {
            _STRINGDATA_ strdata = _GAMEDATA_<uint, _STRINGDATA_>.GetData(m_DefaultTitleConnect[i]);
            TitleData TitleSetData = new TitleData();
            TitleSetData.IsTaped = true;
            TitleSetData.uTitleIconID = m_DefaultTitleIconConnect[i];
            TitleSetData.uContainerIconID = m_DefaultContaiberIconConnect[i];
            TitleSetData.wContainRank = m_DefaultRank[i];
            TitleSetData.WordColor = m_DefaultColor[i];
            m_TitleIsOpenMap.Add(strdata.pString, TitleSetData);
        }
        BuildtheActionButton();
        // Unity calls OnEnable before Start, so this flag lets the first OnEnable skip the online
        // refresh.
        m_IsStarted = true;
	}

    private bool m_bShow = false;


    /// <summary>
    /// Toggles on m_bShow, which only CloseWnd clears, one frame end after a hide is requested.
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
    /// <summary>
    /// Showing stops any pending CloseWnd so it cannot hide the window afterwards, and raises the
    /// rebuild flag. Hiding starts CloseWnd only when the object is active; an inactive window is
    /// left as is.
    /// </summary>
    public void ObjShow(bool bShow)
    {
        if (bShow)
        {
            StopAllCoroutines();
            gameObject.SetActive(true);
            m_bIsNeedUpdate = true;
            m_bShow = true;
        }
        else
        {
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(CloseWnd());
            }
        }
    }


    /// <summary>
    /// Deactivates at the end of the frame and clears the static flag, which drops any rebuild
    /// still pending at that moment.
    /// </summary>
    private IEnumerator CloseWnd()
    {
        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
        m_bIsNeedUpdate = false;
        m_bShow = false;
    }


    private void BuildtheActionButton()
    {
        m_RelationActiveButton.SetIcon(2021);
        m_RelationSwitchButton.SetIcon(2027);
    }

    /// <summary>
    /// Rebuilds the scroll list from scratch: clears it, adds the invite-code title wired to
    /// OpenInviteCodeWnd by name, then adds each title. An expanded title (IsTaped) also gets one
    /// nested sublist. Friends are first bucketed into per-rank linked lists sorted by descending
    /// uActivityValue, then ListDataProcess moves them into the sublist in rank order.
    /// </summary>
    public void ResetAllList()
    {
        bool IsOpenDetailProcess = false;
        ClearAllContainer();

        GameObject GroupListContainerTitle = null;
        GroupListContainerTitle = GData.dataLoadManager.LoadObjectWithCopy("GroupListTitle_InviteCode", "Data/GUI/RelationWnd/");
        UIListItem TitleItemTemp = GroupListContainerTitle.GetComponent<UIListItem>();
        TitleItemTemp.scriptWithMethodToInvoke = this;
        TitleItemTemp.methodToInvoke = "OpenInviteCodeWnd";
        TitleItemTemp.SetIcon(2015);
        TitleItemTemp.spriteText.SetColor(Color.black);
        TitleItemTemp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3146).pString;
        m_FirendGroupList.AddItem(TitleItemTemp);
        // ClearAllContainer emptied this map first, so repeated rebuilds can add the same keys
        // again.
        m_GroupContainer.Add("titleInviteCode", GroupListContainerTitle);

        foreach (KeyValuePair<string, TitleData> iter in m_TitleIsOpenMap)
        {

            GameObject GroupListContainerTitleA = null;
            GroupListContainerTitleA = GData.dataLoadManager.LoadObjectWithCopy("GroupListTitle", "Data/GUI/RelationWnd/");
            GroupListContainerTitleA.name = iter.Key;
            GroupListContainerTitleA.layer = LayerMask.NameToLayer("GUI");
            RelationActive ActiveEx = GroupListContainerTitleA.GetComponent<RelationActive>();
            ActiveEx.m_Parent = this.gameObject;
            // Title items carry their TitleData and friend items their FRIENDDATA; RelationActive
            // receives either through ParamData.
            ActiveEx.ParamData = iter.Value;

            UIListItem TitleItem = GroupListContainerTitleA.GetComponent<UIListItem>();
            TitleItem.Text = iter.Key;
            TitleItem.spriteText.SetColor(iter.Value.WordColor);
            TitleItem.SetIcon(iter.Value.uTitleIconID);
            m_FirendGroupList.AddItem(TitleItem);
            m_GroupContainer.Add(iter.Key, GroupListContainerTitleA);

            // One empty bucket per bit in the title's mask, keyed by that bit; friends whose bit
            // has no bucket are skipped below.
            SortedList<ushort, LinkedList<UIListItemContainer>> TheSelectListCollections = new SortedList<ushort,LinkedList<UIListItemContainer>>();
            foreach(ushort wContainRank in CONTAINERRANK)
            {
                if((iter.Value.wContainRank & wContainRank) != 0)
                {
                    LinkedList<UIListItemContainer> NewContainerUnit = new LinkedList<UIListItemContainer>();
                    TheSelectListCollections.Add(wContainRank, NewContainerUnit);
                }
            }
            if (iter.Value.IsTaped)
            {
                LinkedList<UIListItemContainer> TheSelectListCollectionsContainer = null;

                GameObject GroupListContainerSubList = GData.dataLoadManager.LoadObjectWithCopy("GroupList", "Data/GUI/RelationWnd/");
                UIListItemContainer GroupListContainerContainer = GroupListContainerSubList.GetComponent<UIListItemContainer>();
                UIScrollList GroupListContainer = GroupListContainerSubList.GetComponent<UIScrollList>();

                foreach (KeyValuePair<string,FRIENDDATA> iter2 in g_ClientFriendData)
                {

                    GameObject GroupListContainerContainerSub = null;
                    // NORELATION entries never get a row.
                    if(iter2.Value.wRelationRank == (ushort)FRIENDRANK.NORELATION)
                    {
                        continue;
                    }
                    if(TheSelectListCollections.TryGetValue(iter2.Value.wContainerRank, out TheSelectListCollectionsContainer) == false)
                    {
                        continue;
                    }

                    if ((iter2.Value.wContainerRank & iter.Value.wContainRank) != 0)
                    {
                        GroupListContainerContainerSub = GData.dataLoadManager.LoadObjectWithCopy("FriendRelationItems", "Data/GUI/RelationWnd/");
                        GroupListContainerContainerSub.name = iter2.Key;


                        GroupListContainerContainerSub.layer = LayerMask.NameToLayer("GUI");

                        RelationActive ContainerActiveEx = GroupListContainerContainerSub.GetComponent<RelationActive>();
                        UIListItemContainer ContainerItems = GroupListContainerContainerSub.GetComponent<UIListItemContainer>();

                        UIButton SubContainerItems = GroupListContainerContainerSub.GetComponentInChildren<UIButton>();
                        // The loaded item is deactivated before it is configured and queued in a
                        // bucket.
                        GroupListContainerContainerSub.SetActive(false);
                        ContainerActiveEx.m_Parent = this.gameObject;
                        ContainerActiveEx.ParamData = iter2.Value;
                        SubContainerItems.SetIcon(iter.Value.uContainerIconID);
                        SubContainerItems.Text = iter2.Key;
                        SubContainerItems.spriteText.SetColor(iter.Value.WordColor);

                        // Insertion keeps the bucket in descending uActivityValue: the item goes
                        // before the first node with lower activity, right after the first node
                        // with equal activity, or at the tail. E.g. bucket [50, 30] with activity
                        // 40 gives [50, 40, 30]; a further 30 gives [50, 40, 30, 30-new].
                        if (TheSelectListCollectionsContainer.First == null)
                        {
                            TheSelectListCollectionsContainer.AddFirst(ContainerItems);
                        }
                        else
                        {
                            //sorted
                            bool AddList = false;
                            LinkedListNode<UIListItemContainer> tempnode = TheSelectListCollectionsContainer.First;
                            RelationActive tempnodeActiveEx = tempnode.Value.gameObject.GetComponent<RelationActive>();
                            while (AddList == false)
                            {
                                FRIENDDATA tempData = (FRIENDDATA)tempnodeActiveEx.ParamData;

                                if (tempData.uActivityValue < iter2.Value.uActivityValue)
                                {
                                    TheSelectListCollectionsContainer.AddBefore(tempnode, ContainerItems);
                                    AddList = true;
                                }
                                else if(tempnode.Next == null || tempData.uActivityValue == iter2.Value.uActivityValue)
                                {
                                    TheSelectListCollectionsContainer.AddAfter(tempnode, ContainerItems);
                                    AddList = true;
                                }
                                else
                                {
                                    tempnode = tempnode.Next;
                                    tempnodeActiveEx = tempnode.Value.gameObject.GetComponent<RelationActive>();
                                }

                            }

                        }
                    }

                    // Refreshes the open detail panel with the rebuilt record when the shown name
                    // matches. IsOpenDetailProcess limits this to one refresh across all titles.
                    // Only friends that passed the filters above reach this test, and a hidden
                    // panel is not refilled.
                    if (IsOpenDetailProcess == false && m_CurrnetFriendDataWnd != null && m_CurrnetFriendDataWnd.gameObject != null &&
                        m_CurrnetFriendDataWnd.m_CurrentFriendData != null && m_CurrnetFriendDataWnd.m_CurrentFriendData.pName.Equals(iter2.Value.pName))
                    {
                        if (m_CurrnetFriendDataWnd.gameObject.activeInHierarchy)
                        {
                            m_CurrnetFriendDataWnd.DataUpdateWithSetup(iter2.Value);
                        }
                        IsOpenDetailProcess = true;
                    }
                }

                // Moves bucketed items into the sublist; each bucket keeps only items not yet
                // added.
                ListDataProcess(TheSelectListCollections, GroupListContainer, iter.Value.wContainRank);

                if (GroupListContainer.Count > 0)
                {
                    // Height is 33 units per item plus 20, e.g. 4 items give 152. An empty sublist
                    // is destroyed instead, so a title with no matching friends shows no sublist.
                    GroupListContainer.viewableArea.y = 33 * GroupListContainer.Count + 20;
                    GroupListContainer.SetupCameraAndSizes();
                    GroupListContainer.PositionItems();
                    m_GroupSubList.Add(iter.Key, GroupListContainerSubList);
                    m_FirendGroupList.AddItem(GroupListContainerContainer);
                }
                else
                {
                    Destroy(GroupListContainerSubList);
                }
                // Runs once per expanded title over every sublist gathered so far, so earlier
                // sublists are refreshed again.
                UpdateOnLineStatus();
            }


            m_FirendGroupList.SetupCameraAndSizes();
            m_FirendGroupList.PositionItems();
        }
    }

    /// <summary>
    /// Appends buckets to ProcessList in a fixed rank order: lover, notice good friend, good
    /// friend, blacklist. Each bucket is added only when its bit is in wContainRank and it exists
    /// and is non-empty; the NORELATION bit is not handled here.
    /// </summary>
    private void ListDataProcess(SortedList<ushort, LinkedList<UIListItemContainer>> TheSelectListCollections, UIScrollList ProcessList, ushort wContainRank)
    {
        LinkedList<UIListItemContainer> ProcessLinkedList = null;


        if ((wContainRank & CONTAINERRANK[(int)FRIENDRANK.LOVERFRIEND]) != 0)
        {
            if (TheSelectListCollections.TryGetValue(CONTAINERRANK[(int)FRIENDRANK.LOVERFRIEND], out ProcessLinkedList))
            {
                if (ProcessLinkedList.Count > 0)
                {
                    ProcessInside(ProcessLinkedList, ProcessList);
                }
            }
        }

        if ((wContainRank & CONTAINERRANK[(int)FRIENDRANK.NOTICE_GOODFRIEND]) != 0)
        {
            if (TheSelectListCollections.TryGetValue(CONTAINERRANK[(int)FRIENDRANK.NOTICE_GOODFRIEND], out ProcessLinkedList))
            {
                if (ProcessLinkedList.Count > 0)
                {
                    ProcessInside(ProcessLinkedList, ProcessList);

                }
            }
        }

        if ((wContainRank & CONTAINERRANK[(int)FRIENDRANK.GOODFRIEND]) != 0)
        {
            if (TheSelectListCollections.TryGetValue(CONTAINERRANK[(int)FRIENDRANK.GOODFRIEND], out ProcessLinkedList))
            {
                if (ProcessLinkedList.Count > 0)
                {
                    ProcessInside(ProcessLinkedList, ProcessList);
                }
            }
        }

        if ((wContainRank & CONTAINERRANK[(int)FRIENDRANK.BLACKLIST]) != 0)
        {
            if (TheSelectListCollections.TryGetValue(CONTAINERRANK[(int)FRIENDRANK.BLACKLIST], out ProcessLinkedList))
            {
                if (ProcessLinkedList.Count > 0)
                {
                    ProcessInside(ProcessLinkedList, ProcessList);
                }
            }
        }
    }

    /// <summary>
    /// Walks the bucket from its tail twice, first moving every online item (status 1), then every
    /// offline one (status 0), into the scroll list and out of the bucket. The bucket is in
    /// descending activity, so each pass adds the lowest activity first: [50 online, 40 offline, 30
    /// online] adds 30, 50, then 40. Items with any other status stay in the bucket and are not
    /// shown.
    /// </summary>
    private void ProcessInside(LinkedList<UIListItemContainer> ProcessLinkedList, UIScrollList ProcessScrollList)
    {
        LinkedListNode<UIListItemContainer> currentnodeTemp = null;
        LinkedListNode<UIListItemContainer> nodeTemp = ProcessLinkedList.Last;
        int FirstProcesscount = 0;
        while (nodeTemp != null)
        {
            RelationActive ActiveEx = nodeTemp.Value.gameObject.GetComponent<RelationActive>();
            FRIENDDATA tempData = ((FRIENDDATA)ActiveEx.ParamData);
            if (nodeTemp != null && nodeTemp.Value != null && tempData.cOnLineStatus == (byte)1)
            {

                ProcessScrollList.AddItem(nodeTemp.Value);
                // Previous is read before Remove because a removed LinkedListNode no longer links
                // to its neighbours.
                currentnodeTemp = nodeTemp.Previous;
                ProcessLinkedList.Remove(nodeTemp);
                nodeTemp = currentnodeTemp;
            }
            else
            {
                nodeTemp = nodeTemp.Previous;
            }
            FirstProcesscount++;
        }

        nodeTemp = ProcessLinkedList.Last;
        currentnodeTemp = null;
        int SecondProcesscount = 0;
        while (nodeTemp != null)
        {
            RelationActive ActiveEx = nodeTemp.Value.gameObject.GetComponent<RelationActive>();
            FRIENDDATA tempData = ((FRIENDDATA)ActiveEx.ParamData);
            if (nodeTemp != null && nodeTemp.Value != null && tempData.cOnLineStatus == (byte)0)
            {

                ProcessScrollList.AddItem(nodeTemp.Value);
                currentnodeTemp = nodeTemp.Previous;
                ProcessLinkedList.Remove(nodeTemp);
                nodeTemp = currentnodeTemp;
            }
            else
            {
                nodeTemp = nodeTemp.Previous;
            }
            SecondProcesscount++;
        }
    }

    /// <summary>
    /// Asks each item in every stored sublist to refresh itself; every item there must carry a
    /// RelationActive component.
    /// </summary>
    private void UpdateOnLineStatus()
    {
        foreach (KeyValuePair<string, GameObject> iter2 in m_GroupSubList)
        {
            UIScrollList GroupListContainerSublist = iter2.Value.GetComponent<UIScrollList>();

            for (int i = 0; i < GroupListContainerSublist.Count; ++i)
            {
                RelationActive ActiveEx = GroupListContainerSublist.GetItem(i).gameObject.GetComponent<RelationActive>();
                ActiveEx.SecretTalkContainerUpdateSelf();
            }
        }
    }

    /// <summary>
    /// Empties the main list and both lookup maps so the next build can add the same keys again.
    /// </summary>
    private void ClearAllContainer()
    {
        m_FirendGroupList.ClearList(true);
        m_GroupSubList.Clear();
        m_GroupContainer.Clear();
    }

    /// <summary>
    /// Each enable also hides the detail panel and returns the invite-code window, when present, to
    /// page 0.
    /// </summary>
    private void OnEnable()
    {
        if (m_IsStarted)
        {
            UpdateOnLineStatus();
        }

        m_CurrnetFriendDataWnd.gameObject.SetActive(false);
        if(m_InviteCodeWnd != null)
        {
            m_InviteCodeWnd.ShowPage(0);
        }

    }

	// Update is called once per frame
	void Update () 
    {
        // Clears the flag before rebuilding, so one raised flag triggers one rebuild.
        if(m_bIsNeedUpdate)
        {
            m_bIsNeedUpdate = false;
            ResetAllList();
        }
	}


    /// <summary>
    /// Reached by name from the invite-code title item set up in ResetAllList; toggles on whether
    /// the invite-code window is active.
    /// </summary>
    private void OpenInviteCodeWnd()
    {
        if ((m_InviteCodeWnd != null) && (m_InviteCodeWnd.gameObject.activeInHierarchy) )
        {
            ShowInviteCodeWnd(false);
        }
        else
        {
            ShowInviteCodeWnd(true);
        }
    }


    /// <summary>
    /// Hiding only switches the invite-code window to page 0. Showing loads and parents it on first
    /// use, shows page 1 and hides the detail panel.
    /// </summary>
    public void ShowInviteCodeWnd(bool bShow)
    {
        if(bShow == false)
        {
            if(m_InviteCodeWnd != null)
            {
                m_InviteCodeWnd.ShowPage(0);
            }
            return;
        }

        if(m_InviteCodeWnd == null)
        {
            GameObject InviteCodeWndTemp = GData.dataLoadManager.LoadObjectWithCopy("InviteCodeWnd", "Data/GUI/RelationWnd/");
            InviteCodeWndTemp.transform.parent = this.gameObject.transform;
            m_InviteCodeWnd = InviteCodeWndTemp.GetComponent<InviteCodeWnd>();
        }
        

        m_InviteCodeWnd.ShowPage(1);
        m_CurrnetFriendDataWnd.gameObject.SetActive(false);

    }

    /// <summary>
    /// Hands closing to the parent's MainStatus component, which the parent must carry.
    /// </summary>
    private void CloseButton()
    {
        gameObject.transform.parent.GetComponent<MainStatus>().OpenFriendGroupWnd();
    }




};
