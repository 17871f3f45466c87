/*
 * Runs the in-game mall window: it stores the shop entries the server sends, lists them by
 * category, shows details for the selected item and prices a purchase before posting it to the
 * server. MallDataRecevied fills m_CurrentMallDatas and advances the linked MallActivity;
 * OpenMallStore then shows the window and OpenType builds one MallItemContainer per entry of the
 * chosen category. Picking an entry goes through the Select setter, which refreshes the detail
 * panel. SetupConfirmDetail, UpdateWhileSlide and UpdateContent drive the quantity slider and cost
 * text, and OnBuyConfirm either sends CMD_AskToBuyAMallItem or turns the confirm window into a
 * not-enough-points prompt. OnDisable drops all stored data, so each opening needs a fresh data
 * load.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren;
using Solleren.Tasks.Base;
using Solleren.Tasks;
using Solleren.Characters;
using Solleren.Network;
using Solleren.NetworkTasks;

/// <summary>
/// Unity component for the mall window; buttons reach its public methods by method name, so
/// renaming those methods breaks the button wiring.
/// </summary>
public class MallStore : MonoBehaviour
{
    public const string SendObject = "MallStoreWnd";

    public MallConfirm m_ConfirmWnd;
    public GameObject m_PointContext;
    public ItemInfoSimpleWnd m_ItemInfoDetail;
    public EquipmentAvatarPreviewRoom m_EquipmentAvatarPreviewRoom;
    public UIScrollList m_ItemScrollList;
    public SpriteText m_SelfCurrentMoney;
    public SpriteText m_SelfCurrentWeight;
    public ItemInfoSimpleWnd m_ItemInfoSimpleWnd;
    [HideInInspector]
    public ItemWnd m_OwnerPackage;
    /// <summary>
    /// Warning window copy created lazily by openBundle and destroyed by onTipToTitle or
    /// onTipContinue.
    /// </summary>
    protected GameObject m_TipWnd;


    /// <summary>
    /// Backing field for Select; UpdateContent and UpdateItemInfoDetial read it directly.
    /// </summary>
    protected MallItemContainer m_SelectedItem;

    [HideInInspector]
    public MallActivity m_MallActivity;

    /// <summary>
    /// Category shown last; OpenMallStore reopens it, or MAINHAND while it is still UNKONW.
    /// </summary>
    protected _MALLSTORE_.TYPEDEFINE m_CurrentSelectType;

    private bool m_bShow = false;

    /// <summary>
    /// One shop entry as received from the server, plus the pricing helpers used by the confirm
    /// window.
    /// </summary>
    public class ClientMallData
    {
        public uint uId;
        public byte cAmountLimit;
        public byte cSellType;
        public short wSellNumber;
        public int nTimeLimit;
        public uint uFlag;
        public uint uItemProto;
        public string pEndTime = string.Empty;
        public ushort[] wPrices;
        public short wSort;

        /// <summary>
        /// Units already bought by the player; it offsets the discount tier lookup and is refreshed
        /// by UpdateMallItem.
        /// </summary>
        public byte cCurrentNum;

        /// <summary>
        /// Sums the price of BuyNums more units. With the discount flag each unit n (counting from
        /// cCurrentNum + 1) costs wPrices[n - 1] while n is below DISCOUNT_MAX, otherwise
        /// wPrices[DISCOUNT_MIN]; for example cCurrentNum 1 and BuyNums 2 adds wPrices[1] and
        /// wPrices[2] if both counts stay below DISCOUNT_MAX. Without the flag the result is
        /// BuyNums * wPrices[0]. A BuyNums of zero or less returns 0.
        /// </summary>
        public int TotalNeedPoint(int BuyNums)
        {
            int Sum = 0;
            if ((uFlag & (uint)_ITEMMALL_._TYPEDEFINE_.ITEMMALL_FLAG_DISCOUNT) != 0)
            {
                for (int i = 1; i <= BuyNums; i++)
                {
                    if (i + cCurrentNum >= Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MAX))
                    {
                        Sum += wPrices[Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MIN)];
                    }
                    else
                    {
                        Sum += wPrices[(i + cCurrentNum - 1)];
                    }
                }
            }
            else
            {
                for (int i = 1; i <= BuyNums; i++)
                {
                    Sum += wPrices[0];
                }
            }

            return Sum;
        }

        /// <summary>
        /// Builds the discount description for BuyNums units and returns whether it should be
        /// shown. Without the discount flag it returns false with an empty Content.
        /// </summary>
        public bool DiscountContent(int BuyNums, out string Content)
        {
            Content = string.Empty;
            if ((uFlag & (uint)_ITEMMALL_._TYPEDEFINE_.ITEMMALL_FLAG_DISCOUNT) != 0)
            {
                bool bvisible = false;
                // Visible when nothing has been bought yet or the bought count is still below
                // DISCOUNT_MIN.
                if (cCurrentNum == 0)
                {
                    bvisible = true;
                }
                else if (cCurrentNum >= Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MIN))
                {
                    bvisible = false;
                }
                else
                {
                    bvisible = true;
                }

                bool bTitle = false;
                bool bContentAppend = false;

                _STRINGDATA_ DiscountTitle = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.SHOP_MALL_DISCOUNT_TITLE);
                _STRINGDATA_ DiscountContent = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.SHOP_MALL_DISCOUNT_CONTENT);
               // Uses the shared builder on dataLoadManager, so Content must be taken with
               // ToString before anything else resets it.
               GData.dataLoadManager.ResetStringBuilder();
                for (int i = 1; i <= BuyNums; i++)
                {
                    // The title is added once, on the first pass, so BuyNums of zero or less adds
                    // no title.
                    if (!bTitle)
                    {
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append(DiscountTitle.pString);
                        bTitle = true;
                    }
                    if (i + cCurrentNum < Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MAX))
                    {
                        // Percent saving against the full price at index DISCOUNT_MIN, truncated
                        // by integer division: a full price of 100 and a tier price of 80 gives
                        // (100 - 80) * 100 / 100 = 20.
                        int Discount = (wPrices[Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MIN)] - wPrices[(i + cCurrentNum - 1)]) * 100 / wPrices[Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MIN)];
                        GData.dataLoadManager.m_DataLoadStringBuilder.AppendFormat(DiscountContent.pString, (i + cCurrentNum), Discount);
                    }
                    // Ends the text with "!" the first time the unit count reaches BuyNums;
                    // otherwise counts below DISCOUNT_MIN get a ", " separator.
                    if (i + cCurrentNum >= BuyNums && !bContentAppend)
                    {
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append("!");
                        bContentAppend = true;
                    }
                    else if (i + cCurrentNum < Convert.ToByte( _MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MIN))
                    {
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append(", ");
                    }
                }

                Content = GData.dataLoadManager.m_DataLoadStringBuilder.ToString();

                return bvisible;
            }

            return false;
        }
    }

    /// <summary>
    /// Shop entries grouped by category byte (cType), each group ordered by wSort; a wSort may
    /// occur once per category.
    /// </summary>
    protected SortedList<byte, SortedList<short, ClientMallData>> m_CurrentMallDatas = new SortedList<byte, SortedList<short, ClientMallData>>();



    /// <summary>
    /// Unhooks both warning buttons so a pending click no longer calls back into this component.
    /// </summary>
    protected void disableErrorWnd()
    {

        if (m_TipWnd != null)
        {
            ActiveWarningWnd tempWarningWnd = m_TipWnd.GetComponent<ActiveWarningWnd>();
            tempWarningWnd.m_ButtonOK.scriptWithMethodToInvoke = null;
            tempWarningWnd.m_ButtonOK.methodToInvoke = string.Empty;
            tempWarningWnd.m_ButtonCancel.scriptWithMethodToInvoke = null;
            tempWarningWnd.m_ButtonCancel.methodToInvoke = string.Empty;

        }

    }
    /// <summary>
    /// Hooks the warning buttons to onTipToTitle and onTipContinue by name; m_TipWnd must already
    /// exist, which openBundle ensures. Button labels are set only when their strings are found.
    /// </summary>
    protected void enableErrorWnd()
    {
        ActiveWarningWnd tempWarningWnd = m_TipWnd.GetComponent<ActiveWarningWnd>();
        tempWarningWnd.m_ButtonOK.scriptWithMethodToInvoke = this;
        tempWarningWnd.m_ButtonOK.methodToInvoke = "onTipToTitle";
        _STRINGDATA_ dataString1 = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_PATCH_TOTITLE);
        if (dataString1 != null)
        {

            tempWarningWnd.m_ButtonOK.Text = dataString1.pString;
        }
        tempWarningWnd.m_ButtonCancel.scriptWithMethodToInvoke = this;
        tempWarningWnd.m_ButtonCancel.methodToInvoke = "onTipContinue";
        dataString1 = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.SYSTEM_PUBLIC_COLSE);
        if (dataString1 != null)
        {
            tempWarningWnd.m_ButtonCancel.Text = dataString1.pString;
        }

    }
    /// <summary>
    /// Closes the warning, sets GData.bTryLogin and disconnects through MallStorePageX. The
    /// insufficient-points prompt in OnBuyConfirm also routes its cancel button here.
    /// </summary>
    public void onTipToTitle()
    {
        disableErrorWnd();

        if (m_TipWnd != null)
        {
            ActiveWarningWnd tempWarningWnd = m_TipWnd.GetComponent<ActiveWarningWnd>();


            tempWarningWnd.m_ButtonCancel.gameObject.SetActive(false);
            tempWarningWnd.m_ButtonOK.gameObject.SetActive(false);
            GameObject.Destroy(m_TipWnd);
        }
        GData.bTryLogin = true;
        // Posts the disconnect packet and the disconnect message to the network task.
        MallStorePageX();

    }
    /// <summary>
    /// Only closes the warning window; the connection and login flag stay as they are.
    /// </summary>
    public void onTipContinue()
    {
        disableErrorWnd();

        if (m_TipWnd != null)
        {
            ActiveWarningWnd tempWarningWnd = m_TipWnd.GetComponent<ActiveWarningWnd>();


            tempWarningWnd.m_ButtonCancel.gameObject.SetActive(false);
            tempWarningWnd.m_ButtonOK.gameObject.SetActive(false);
            GameObject.Destroy(m_TipWnd);
        }


    }
    /// <summary>
    /// Shows the timeout warning, loading a copy of ErrorWnd the first time and reusing it while it
    /// exists.
    /// </summary>
    public void openBundle()
    {
        if (m_TipWnd == null)
        {
            m_TipWnd = GData.dataLoadManager.LoadObjectWithCopy("ErrorWnd", "Data/GUI/PatchWnd/");
            // Places the warning 200 units lower on z than this window so it is drawn apart from
            // the mall window.
            m_TipWnd.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z - 200f);
            m_TipWnd.SetActive(true);
        }


        enableErrorWnd();

        _STRINGDATA_ dataString = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_PATCH_TIMEOUT_TIP);
        if (dataString != null)
        {
            ActiveWarningWnd AV1 = null;

            if ((AV1 = m_TipWnd.GetComponent<ActiveWarningWnd>()) != null)
            {
                AV1.m_Context.Text = dataString.pString;
            }
        }






    }

    static public void Staticinitialize()
    {
    }

    /// <summary>
    /// Shows or hides the window and keeps m_bShow in step; the confirm window is hidden in both
    /// cases.
    /// </summary>
    public void ObjShow(bool bShow)
    {
        if (bShow)
        {
            this.gameObject.SetActive(true);
            m_bShow = true;

        }
        else
        {
            this.gameObject.SetActive(false);
            m_bShow = false;
        }
        m_ConfirmWnd.gameObject.SetActive(false);
    }
    /// <summary>
    /// Toggle overload that flips visibility based on m_bShow.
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
    /// Empties each category list and then the outer table; OnDisable calls it, so data does not
    /// survive a close.
    /// </summary>
    public void RemoveMallItemList()
    {
        foreach (KeyValuePair<byte, SortedList<short, ClientMallData>> item in m_CurrentMallDatas)
        {
            item.Value.Clear();
        }

        m_CurrentMallDatas.Clear();
    }
    public void UpdateWeight()
    {
        if (m_SelfCurrentWeight == null || m_OwnerPackage == null)
        {
            return;
        }
        SpriteText Weight = m_SelfCurrentWeight.GetComponent<SpriteText>();


        // Formats the package weight as "now / max", for example "120 / 500".
        Weight.Text = m_OwnerPackage.m_uNowWeight.ToString() + " / " + m_OwnerPackage.m_uMaxWeight.ToString();
    }

    /// <summary>
    /// Applies bought counts sent by the server; receivednums is read by the same index as
    /// receiveditems. Nothing happens while the window is inactive or the current category has no
    /// data.
    /// </summary>
    public void UpdateMallItem(uint[] receiveditems, byte[] receivednums)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        SortedList<short, ClientMallData> MallDataByType = null;

        if (m_CurrentMallDatas.TryGetValue(Convert.ToByte(m_CurrentSelectType), out MallDataByType ))
        {


            // Removal is deferred because changing the SortedList while enumerating its Values
            // would throw.
            List<short> ToBeRemoveList = new List<short>();

            for (int i = 0; i < receiveditems.Length; i++)
            {
                foreach (ClientMallData Client in MallDataByType.Values)
                {
                    if (Client.uId == receiveditems[i])
                    {
                        Client.cCurrentNum = receivednums[i];

                        // Entries with the INFINITE flag are dropped once their bought count
                        // reaches cAmountLimit.
                        if ((Client.uFlag & (uint)_ITEMMALL_._TYPEDEFINE_.ITEMMALL_FLAG_INFINITE) != 0 && Client.cAmountLimit <=  Client.cCurrentNum)
                        {
                            ToBeRemoveList.Add(Client.wSort);

                        }
                    }
                }

            }


            foreach (short item in ToBeRemoveList)
            {
                MallDataByType.Remove(item);

            }

            // Rebuilds the visible list so bought counts and removals show at once.
            OpenType(m_CurrentSelectType);
        }
    }

    public void UpdateVirtualPoint()
    {
        if (m_SelfCurrentMoney == null)
        {
            return;
        }
        // The "#,###" format prints nothing for zero, so zero is written with ToString; 1234567
        // becomes "1,234,567P".
        if (GData.Self.nCurrentPoint != 0)
        {
            m_SelfCurrentMoney.Text = string.Format("{0:#,###}", GData.Self.nCurrentPoint);
        }
        else
        {
            m_SelfCurrentMoney.Text = GData.Self.nCurrentPoint.ToString();
        }
        m_SelfCurrentMoney.Text += "P";

    }
    public void Exit()
    {
        GData.bTryLogin = false;
        ObjShow(false);
    }

    /// <summary>
    /// Loads the player's avatar into the preview room with the given equipment, or the current
    /// equipment when Equips is null; returns false if there is no player.
    /// </summary>
    public bool AvatarPreviewRoom(EquipmentInfomation Equips)
    {
        if (GData.Self == null)
        {
            return false;
        }
        if (Equips == null)
        {
            Equips = GData.Self.equips;
        }
        m_EquipmentAvatarPreviewRoom.SetAvatarInfo(GData.Self.m_cSex, GData.Self.JobData, Equips, 600.0f, PLAY_ANIME.IDLE);
        return true;
    }

    /// <summary>
    /// Clearing the data and returning the activity to STANDBY makes the next opening request
    /// everything again.
    /// </summary>
    void OnDisable()
    {
        RemoveMallItemList();

        if (m_MallActivity != null && m_MallActivity.gameObject != null)
        {
            m_MallActivity.MALLSTORESTATUS = MallActivity.MALLSTATUS.STANDBY;
        }
        m_MallActivity = null;

    }

    /// <summary>
    /// Stores the server's shop entries grouped by cType and ordered by wSort, creating a category
    /// list on first sight.
    /// </summary>
    public bool MallDataRecevied(ITEMMALL_SHOPDATA[] AllMallItemList)
    {
        SortedList<short, ClientMallData> CurrentExistList = null;

        ClientMallData TheMallDAta = null;
        for (int i = 0; i < AllMallItemList.Length; i++)
        {
            if (!m_CurrentMallDatas.TryGetValue(AllMallItemList[i].cType, out CurrentExistList))
            {
                CurrentExistList = new SortedList<short, ClientMallData>();

                m_CurrentMallDatas.Add(AllMallItemList[i].cType, CurrentExistList);
            }

            // A wSort already present in the category logs an error and returns false; entries
            // stored before it remain, and the activity status is not advanced.
            if (CurrentExistList.TryGetValue(AllMallItemList[i].wSort,out TheMallDAta))
            {
                Debug.Log(" CurrentExistList.TryGetValue( TheUnit.wSort, out TheMallDAta ) Data Error with MallItemID " + AllMallItemList[i].uID);
                return false;
            }
            TheMallDAta = new ClientMallData();
            TheMallDAta.cAmountLimit = AllMallItemList[i].cAmountLimit;

            TheMallDAta.wSellNumber = AllMallItemList[i].wNum;

            TheMallDAta.cSellType = AllMallItemList[i].cType;

            TheMallDAta.uId = AllMallItemList[i].uID;

            TheMallDAta.pEndTime = AllMallItemList[i].pEndTime;

            TheMallDAta.nTimeLimit = AllMallItemList[i].nTimeLimit;

            TheMallDAta.uFlag = AllMallItemList[i].uFlag;

            TheMallDAta.uItemProto = AllMallItemList[i].uItemID;

            TheMallDAta.wPrices = AllMallItemList[i].wPrices;

            TheMallDAta.wSort = AllMallItemList[i].wSort;

            TheMallDAta.cCurrentNum = AllMallItemList[i].cCurrentNum;

            CurrentExistList.Add(TheMallDAta.wSort, TheMallDAta);
        }

        // Tells the activity all entries arrived; m_MallActivity must be set before this is
        // called.
        m_MallActivity.MALLSTORESTATUS = MallActivity.MALLSTATUS.ASK_FORALLVTRECEVIED;
        return true;
    }

    /// <summary>
    /// Resets the detail panel before any item is selected.
    /// </summary>
    void Start()
    {
        UpdateItemInfoDetial();
    }

    /// <summary>
    /// Opens the window after data has loaded; with no data at all it stops and detaches the
    /// activity instead of showing an empty store.
    /// </summary>
    public void OpenMallStore()
    {
        if (m_CurrentMallDatas.Count == 0)
        {
            m_MallActivity.MALLSTORESTATUS = MallActivity.MALLSTATUS.STANDBY;
            m_MallActivity.enabled = false;
            m_MallActivity = null;
            return;
        }
        ObjShow(true);
        m_ItemScrollList.ClearList(true);
        m_ConfirmWnd.gameObject.SetActive(false);

        AvatarPreviewRoom(null);
        _MALLSTORE_.TYPEDEFINE TempType = _MALLSTORE_.TYPEDEFINE.MAINHAND;


        UpdateWeight();

        UpdateVirtualPoint();
        if (m_CurrentSelectType != _MALLSTORE_.TYPEDEFINE.UNKONW)
        {
            OpenType(m_CurrentSelectType);
        }
        else
        {
            OpenType(TempType);
        }
    }

    /// <summary>
    /// Sets the window title, falling back to "MallStore" when its string is missing, then rebuilds
    /// the scroll list for the given category.
    /// </summary>
    public void OpenType(_MALLSTORE_.TYPEDEFINE OpenType)
    {
        UIButton tempButton = this.gameObject.GetComponent<UIButton>();
        _STRINGDATA_ TempStringData = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_VIRTUAL_ITEMMALL);
        if (TempStringData == null)
        {
            tempButton.Text = "MallStore";
        }
        else
        {
            tempButton.Text = TempStringData.pString;
        }

        m_ItemScrollList.ClearList(true);
        m_CurrentSelectType = OpenType;
        SortedList<short, ClientMallData> CurrentExistList = null;
        // CHARACTER and PET never build an item list; they show m_PointContext instead. Other
        // categories with no stored data leave the list empty.
        if (m_CurrentSelectType != _MALLSTORE_.TYPEDEFINE.CHARACTER && m_CurrentSelectType != _MALLSTORE_.TYPEDEFINE.PET && m_CurrentMallDatas.TryGetValue((byte)m_CurrentSelectType, out CurrentExistList))
        {
            m_PointContext.SetActive(false);
            foreach (KeyValuePair<short, ClientMallData> Client in CurrentExistList)
            {
                GameObject MallItemObject = GData.dataLoadManager.LoadObjectWithCopy("MallItemContainer", "Data/GUI/MallStore/");

                MallItemContainer MallItem = MallItemObject.GetComponent<MallItemContainer>();
                UIListItemContainer ItemContainer = MallItemObject.GetComponent<UIListItemContainer>();
                // The container gets this window as parent before its data is applied, and is
                // added to the list before OnCreateMallObject runs.
                MallItem.m_ParentWnd = this.gameObject;

                m_ItemScrollList.AddItem(ItemContainer);

                MallItem.OnCreateMallObject(Client.Value);



            }
        }
        else if (m_CurrentSelectType == _MALLSTORE_.TYPEDEFINE.CHARACTER || m_CurrentSelectType == _MALLSTORE_.TYPEDEFINE.PET)
        {
            m_PointContext.SetActive(true);
        }
    }

    /// <summary>
    /// Setting the selection also refreshes the detail panel, including when it is set to null.
    /// </summary>
    public MallItemContainer Select
    {
        get
        {
            return m_SelectedItem;
        }
        set
        {
            m_SelectedItem = value;
            UpdateItemInfoDetial();
        }
    }
    /// <summary>
    /// Clears the detail panel and, when an item with data is selected, fills in its name, quality
    /// and type, gender icons, main icon and attribute text. Nothing happens if the detail window
    /// has no item info.
    /// </summary>
    public void UpdateItemInfoDetial()
    {
        if (m_ItemInfoDetail.m_ItemInfo != null)
        {
            ItemInfoCollectionSimple ClearNowData = m_ItemInfoDetail.m_ItemInfo.gameObject.GetComponent<ItemInfoCollectionSimple>();


            ClearNowData.m_ItemName.Text = string.Empty;
            ClearNowData.m_ItemType.Text = string.Empty;
            ClearNowData.m_ItemRefine.Text = string.Empty;
            m_ItemInfoSimpleWnd.m_CommentsContainer.Text = string.Empty;

            if (GData.Self == null)
            {
                return;
            }
            // Without a selected item that has data, icon id 16 goes to the main icon and both
            // gender icons.
            if (m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemData() == null)
            {

                m_ItemInfoSimpleWnd.m_ItemInfo.SetIcon(16);
                ClearNowData.m_IconBoy.SetIcon(16);
                ClearNowData.m_IconGirl.SetIcon(16);
            }
            else
            {

                if (m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
                {
                    ClearNowData.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
                }
                else
                {
                    ClearNowData.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() + " " + m_SelectedItem.m_Item.GetItemName();
                }

                if (m_SelectedItem.m_Item.GetItemQuality() > 0)
                {
                    // The quality value is used directly as a string-table id; the type string id
                    // is the item type offset from ITEMTYPE_BOTH.
                    ClearNowData.m_ItemType.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_SelectedItem.m_Item.GetItemQuality()).pString;
                }
                ClearNowData.m_ItemType.Text += _GAMEDATA_<uint, _STRINGDATA_>.GetData(m_SelectedItem.m_Item.GetItemType() + (uint)SYSTEMSTRING.ITEMTYPE_BOTH).pString;

                int iLimit = (int)_ITEMDATA_.GENDER.BOTH;
                int Para1 = 0;
                int Para2 = 0;
                int Para3 = 0;
                // LimitReturn fills iLimit with the item's gender limit; it starts at BOTH.
                _ITEMDATA_.LimitReturn(m_SelectedItem.m_Item.GetItemData(), ref Para1, ref iLimit, ref Para2, ref Para3);
                if (iLimit == (int)_ITEMDATA_.GENDER.BOTH)
                {
                    ClearNowData.m_IconBoy.SetIcon(1009);
                    ClearNowData.m_IconGirl.SetIcon(1008);

                }
                else if (iLimit == (int)_ITEMDATA_.GENDER.MALE)
                {
                    ClearNowData.m_IconBoy.SetIcon(1009);
                    ClearNowData.m_IconGirl.SetIcon(16);
                }
                else if (iLimit == (int)_ITEMDATA_.GENDER.FEMALE)
                {
                    ClearNowData.m_IconBoy.SetIcon(16);
                    ClearNowData.m_IconGirl.SetIcon(1008);
                }

                uint SelectedIcons = (uint)ITEM_ICON.UKNOWITEM;

                if (m_SelectedItem.m_Item.GetItemData().uIcons != null && m_SelectedItem.m_Item.GetItemData().uIcons.Length > 0)
                {

                    // With two or more icons and no gender limit, the icon is chosen by the
                    // player's gender; otherwise the first icon is used.
                    if (m_SelectedItem.m_Item.GetItemData().uIcons.Length >= 2 && iLimit == (int)_ITEMDATA_.GENDER.BOTH)
                    {
                        SelectedIcons = m_SelectedItem.m_Item.GetItemData().uIcons[(int)GData.PlayerParams.Gender];

                    }
                    else
                    {
                        SelectedIcons = m_SelectedItem.m_Item.GetItemData().uIcons[0];
                    }
                }
                GData.dataLoadManager.ResetStringBuilder();
                GData.dataLoadManager.m_DataLoadStringBuilder.AppendLine( m_SelectedItem.m_Item.GetItemCommemt());

                DB_ITEM_DATA SelectedDBData = m_SelectedItem.m_Item.GetItemDBData();
                _ITEMDATA_ SelectedServerData = m_SelectedItem.m_Item.GetItemData();


                m_ItemInfoSimpleWnd.m_CommentsContainer.Text = ItemWnd.GetAttrWithText(SelectedServerData, SelectedDBData);

                m_ItemInfoSimpleWnd.m_ItemInfo.SetIcon(SelectedIcons);
            }
        }
    }

    /// <summary>
    /// Final purchase step: compares the cost of the slider quantity with the player's points and
    /// either posts the order or shows a not-enough-points message.
    /// </summary>
    public void OnBuyConfirm()
    {
        if (m_ConfirmWnd != null && Select != null)
        {
            if (Select.m_ClientMallData.TotalNeedPoint(m_ConfirmWnd.m_CountSlider.CurrentNumberValue) > GData.Self.nCurrentPoint)
            {
                // Clearing the selection first keeps the refused item from being sent by a later
                // confirm.
                Select = null;
                m_ConfirmWnd.m_CancelButton.gameObject.SetActive(true);
                m_ConfirmWnd.m_OKButton.gameObject.SetActive(true);
                m_ConfirmWnd.m_DiscountContent.gameObject.SetActive(false);

                m_ConfirmWnd.m_CountSlider.transform.localPosition = new Vector3(m_ConfirmWnd.m_CountSlider.transform.localPosition.x, -55f, m_ConfirmWnd.m_CountSlider.transform.localPosition.z);
                m_ConfirmWnd.m_CountSlider.gameObject.SetActive(false);
                m_ConfirmWnd.m_CountSlider.spriteText.gameObject.SetActive(true);
                m_ConfirmWnd.m_CountSlider.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_ANNOUNCEMENT_POINTNOTENOUGH).pString;

                // The confirm window is reused: OK now only closes it, and Cancel leaves the store
                // through onTipToTitle.
                m_ConfirmWnd.m_OKButton.scriptWithMethodToInvoke = this;
                m_ConfirmWnd.m_OKButton.methodToInvoke = "OnCancelConfirm";
                m_ConfirmWnd.m_OKButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.SYSTEM_PUBLIC_COLSE).pString;

                m_ConfirmWnd.m_CancelButton.scriptWithMethodToInvoke = this;
                m_ConfirmWnd.m_CancelButton.methodToInvoke = "onTipToTitle";
                m_ConfirmWnd.m_CancelButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_PATCH_TOTITLE).pString;
            }
            else
            {
                CMD_AskToBuyAMallItem SendData = new CMD_AskToBuyAMallItem();
                // The packet is filled while Select still points to the item; it is cleared only
                // after.
                Select.FillSendData(ref SendData, m_ConfirmWnd.m_CountSlider.CurrentNumberValue);

                Select = null;

                NetworkTask.PostPacket(SendData);

                m_ConfirmWnd.m_DiscountContent.gameObject.SetActive(false);
                m_ConfirmWnd.Clear(false);
                m_ConfirmWnd.m_CountSlider.gameObject.SetActive(false);
                m_ConfirmWnd.m_CountSlider.spriteText.gameObject.SetActive(true);

            }


        }
    }

    public void BackToTitle()
    {
    }
    public void OnCancelConfirm()
    {
        m_ConfirmWnd.Clear(true);
    }

    /// <summary>
    /// Sets up the quantity slider for the selected item; Select must not be null. Mounts get no
    /// slider and only show the text line.
    /// </summary>
    public void SetupConfirmDetail()
    {

        byte tmpType = Select.m_Item.GetItemType();
        if (!(tmpType.Equals((byte)CLIENT_ITEM_TYPE.MOUNT)))
        {
            int ItemCountmax =0;

            if ((Select.m_ClientMallData.uFlag & (uint)_ITEMMALL_._TYPEDEFINE_.ITEMMALL_FLAG_INFINITE) != 0)
            {
                ItemCountmax = Select.m_ClientMallData.cAmountLimit;
            }
            else
            {
                // Caps the quantity by free package space: free slots * stack maximum /
                // wSellNumber, so 5 slots, a stack maximum of 99 and 10 per purchase give 49. The
                // division requires a nonzero wSellNumber.
                ItemCountmax = (int)(m_OwnerPackage.GetTotalValidEmptySlot() * _ITEMDATA_.GetItemCountMax(Select.m_Item.GetItemType()) / Select.m_ClientMallData.wSellNumber);
            }

            m_ConfirmWnd.m_CountSlider.LargeValue = ItemCountmax;
            int SmallValues = 1;

            // Quantity starts at 1; if the maximum is also 1 the slider is hidden.
            m_ConfirmWnd.m_CountSlider.CurrentNumberValue = m_ConfirmWnd.m_CountSlider.SmallValue = SmallValues;
            m_ConfirmWnd.m_CountSlider.Value = 0f;

            if (m_ConfirmWnd.m_CountSlider.SmallValue == m_ConfirmWnd.m_CountSlider.LargeValue)
            {
                m_ConfirmWnd.m_CountSlider.gameObject.SetActive(false);
            }

            m_ConfirmWnd.m_CountSlider.m_IncreaseButton.gameObject.SetActive((m_ConfirmWnd.m_CountSlider.CurrentNumberValue < m_ConfirmWnd.m_CountSlider.LargeValue));
            m_ConfirmWnd.m_CountSlider.m_DecreaseButton.gameObject.SetActive((m_ConfirmWnd.m_CountSlider.CurrentNumberValue > m_ConfirmWnd.m_CountSlider.SmallValue));
            m_ConfirmWnd.m_CountSlider.spriteText.gameObject.SetActive(false);
            m_ConfirmWnd.m_CostPoint.gameObject.SetActive(true);
            m_ConfirmWnd.m_CurrentPoint.gameObject.SetActive(true);

        }
        else
        {
            m_ConfirmWnd.m_CountSlider.gameObject.SetActive(false);
            m_ConfirmWnd.m_CountSlider.spriteText.gameObject.SetActive(true);
        }
        UpdateContent();
    }

    /// <summary>
    /// Called while the slider moves; unless IsNeedUpdate is set, the quantity is derived from the
    /// slider position, then buttons and text follow.
    /// </summary>
    public void UpdateWhileSlide()
    {
        if (!m_ConfirmWnd.m_CountSlider.IsNeedUpdate)
        {
            m_ConfirmWnd.m_CountSlider.CurrentNumberValue = m_ConfirmWnd.m_CountSlider.ValueConversion();
        }
        m_ConfirmWnd.m_CountSlider.m_IncreaseButton.gameObject.SetActive((m_ConfirmWnd.m_CountSlider.CurrentNumberValue < m_ConfirmWnd.m_CountSlider.LargeValue));
        m_ConfirmWnd.m_CountSlider.m_DecreaseButton.gameObject.SetActive((m_ConfirmWnd.m_CountSlider.CurrentNumberValue > m_ConfirmWnd.m_CountSlider.SmallValue));

        UpdateContent();
    }
    /// <summary>
    /// Refreshes the point balance, cost, discount text, unit count and confirmation line for the
    /// current quantity.
    /// </summary>
    void UpdateContent()
    {

        _STRINGDATA_ dataString = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_ANNOUNCEMENT_CURRENTPOINT);
        if (GData.Self.nCurrentPoint != 0)
        {
            m_ConfirmWnd.m_CurrentPoint.Text = dataString.pString + string.Format("{0:#,###}", GData.Self.nCurrentPoint) + "P";
        }
        else
        {
            m_ConfirmWnd.m_CurrentPoint.Text = dataString.pString + GData.Self.nCurrentPoint.ToString() + "P";
        }

        // The balance is always refreshed; the rest needs a selected item with shop data.
        if (m_SelectedItem == null || m_SelectedItem.m_ClientMallData == null)
        {
            return;
        }

        int TotalCost = m_SelectedItem.m_ClientMallData.TotalNeedPoint(m_ConfirmWnd.m_CountSlider.CurrentNumberValue);
        dataString = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_ANNOUNCEMENT_COSTPOINT);
        if (TotalCost != 0)
        {
            m_ConfirmWnd.m_CostPoint.Text = dataString.pString + string.Format("{0:#,###}", TotalCost) + "P";
        }
        else
        {
            m_ConfirmWnd.m_CostPoint.Text = dataString.pString + TotalCost.ToString() + "P";
        }

        // Cost is shown in red when it exceeds the player's points, matching the check in
        // OnBuyConfirm.
        if (TotalCost > GData.Self.nCurrentPoint)
        {
            m_ConfirmWnd.m_CostPoint.Color = Color.red;
        }
        else
        {
            m_ConfirmWnd.m_CostPoint.Color = Color.white;
        }

        string DiscountContent = string.Empty;
        bool bDisCountVisible = m_SelectedItem.m_ClientMallData.DiscountContent(m_ConfirmWnd.m_CountSlider.CurrentNumberValue, out DiscountContent);
        m_ConfirmWnd.m_DiscountContent.gameObject.SetActive(bDisCountVisible);
        m_ConfirmWnd.m_DiscountContent.Text = DiscountContent;

        // Total units received, for example 3 purchases of 10 each gives 30; a total of 1 or less
        // leaves the count blank.
        int BuyCount = m_ConfirmWnd.m_CountSlider.CurrentNumberValue * m_SelectedItem.m_ClientMallData.wSellNumber;
        if (BuyCount > 1)
        {
            m_ConfirmWnd.m_BuyCount.Text = BuyCount.ToString();

        }
        else
        {
            m_ConfirmWnd.m_BuyCount.Text = string.Empty;

        }
        // The confirmation line is written only when the discount text is hidden, so the two never
        // show together.
        if (!bDisCountVisible)
        {
            _STRINGDATA_ BuyConfirmContent = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)SYSTEMSTRING.UI_ANNOUNCEMENT_CONFIRM);
            string BuyItemName = null;
            if (m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
            {

                BuyItemName = m_SelectedItem.m_Item.GetItemName();
            }
            else
            {
                BuyItemName = m_SelectedItem.m_Item.GetItemProtoName() +  m_SelectedItem.m_Item.GetItemName();
            }

            BuyItemName = BuyItemName + " " + BuyCount;

            m_ConfirmWnd.m_CountSlider.Text = string.Format(BuyConfirmContent.pString, BuyItemName, TotalCost);
            m_ConfirmWnd.m_CountSlider.spriteText.gameObject.SetActive(!bDisCountVisible);
        }
    }

    /// <summary>
    /// Category button handlers; each one only switches the listed category through OpenType.
    /// </summary>
    public void MallStorePage1()
    {
        OpenType(_MALLSTORE_.TYPEDEFINE.PET);
    }

    public void MallStorePage2()
    {
        OpenType(_MALLSTORE_.TYPEDEFINE.ARMOR);
    }

    public void MallStorePage3()
    {
        OpenType(_MALLSTORE_.TYPEDEFINE.EQUIPMENT);
    }

    public void MallStorePage4()
    {
        OpenType(_MALLSTORE_.TYPEDEFINE.MAGIC);
    }

    public void MallStorePage5()
    {
        OpenType(_MALLSTORE_.TYPEDEFINE.OTHER);
    }

    public void MallStorePage6()
    {
        OpenType(_MALLSTORE_.TYPEDEFINE.MAINHAND);
    }

    /// <summary>
    /// Disconnects by posting CMD_Disconnect and then the disconnect message to the network task.
    /// </summary>
    public void MallStorePageX()
    {
        CMD_Disconnect tempCmd = new CMD_Disconnect();
        NetworkTask.PostPacket(tempCmd);
        GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_Disconnect, null);
    }
}
