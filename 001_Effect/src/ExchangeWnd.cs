/*
 * Drives an NPC exchange window. Init builds one ExchangeItemContainer per exchange entry into the
 * scroll list and remembers each one. InfoUpdate then redraws the detail panel for the container
 * held in m_SelectedItem, showing its limits, flags and the up to four required materials with
 * owned and needed counts. Tapping a material button records its index in m_cMatrialItemNum and
 * toggles a popup that shows where that material comes from, pulling the button in front of the
 * popup while it is open. OnBuyConfirm posts a RequestExchange for the selected entry and clears
 * the selection, and ItemBuyFinish refreshes money, weight, the panel and every remembered
 * container.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.Structure;
using Solleren.FieldTasks;
using Solleren.Characters;
using Solleren.Tasks.Base;

public class ExchangeWnd : MonoBehaviour
{
    public UIScrollList m_ExchangeList;
    public ExchangeShopSlider m_BuySlider;
    public ItemInfoWnd m_ItemInfo;
    public UIScrollList m_ExchangedMatrialInfo;
    public UIScrollList m_NeedItemTargetList;
    public UIListItemContainer m_ExchangedMatrialInfoContainer;
    public SpriteText m_ExchangedMatrialInfoTitle;
    public SpriteText m_ExchangedMatrialName;
    public SimpleSprite m_ExchangedMatrialIcon;
    /// <summary>
    /// InfoUpdate shows or hides these, and when showing them it uses indexes 0 to 3.
    /// </summary>
    public UIButton[] m_HaveSlots;
    /// <summary>
    /// Indexed 0 to 3, both by the loop in InfoUpdate and through m_cMatrialItemNum.
    /// </summary>
    public UIButton[] m_NeedItems;
    public SpriteText m_SelfWeight;
    public SpriteText m_SelfMoney;
    /// <summary>
    /// Holds each container created by the last Init that passed its owner checks, in the same
    /// order as the exchange array, so ItemBuyFinish can call SelfUpdate on each one.
    /// </summary>
    protected ArrayList m_ExchangeListButtonRemeber = new ArrayList();
    [HideInInspector]
    public ExchangeItemContainer m_SelectedItem;
    /// <summary>
    /// Holds the material item IDs by slot, filled by InfoUpdate and read by the four
    /// OnMatrialBtnNTap handlers; a slot that InfoUpdate hides keeps the ID it had before.
    /// </summary>
    private uint[] m_MatrialItemID = new uint[4];
    [HideInInspector]
    public ushort m_wSelectGroupID;    
    private Vector3 m_PosSelectedNeedItem;                                          // 押された必要アイテムのポジション
    /// <summary>
    /// Set by Init from the field's status object; UpdatePackMoney and UpdatePackWeight do nothing
    /// while it is null.
    /// </summary>
    [HideInInspector]
    public ItemWnd m_OwnerPackage;
    /// <summary>
    /// This is the NPC the list was first built for. Init ignores a call for a different NPC until
    /// a call with a null field resets it to null.
    /// </summary>
    [HideInInspector]
    public NPCCharacter m_Owner;
    /// <summary>
    /// Index, 0 to 3, of the material button last tapped; the wrappers set it before
    /// OnMatrialBtnTap reads it.
    /// </summary>
    private byte m_cMatrialItemNum;

    /// <summary>
    /// Rebuilds the detail panel from m_SelectedItem every time: texts are blanked and the buy
    /// slider and material popup are hidden, then either placeholder icons or the item's data are
    /// written. The have-slots are shown only when LimitReturn on the selected item returns true,
    /// so with no selection they are hidden.
    /// </summary>
    public void InfoUpdate()
    {
        bool bEnableExchange = false;
        m_ExchangedMatrialInfo.gameObject.SetActive(false);
        UIButton itemIcon = m_ItemInfo.m_ItemInfo;
        ItemInfoCollection itemInfo = itemIcon.GetComponent<ItemInfoCollection>();
        itemInfo.m_ItemName.Text = "";
        itemInfo.m_ItemType.Text = "";
        itemInfo.m_ItemRefine.Text = "";
        itemInfo.m_ItemLevel.Text = "";
        itemInfo.m_ItemWeight.Text = "";
        m_ItemInfo.m_EquipmentCommentsContainer.Text = "";

        m_BuySlider.gameObject.SetActive(false);
        m_ItemInfo.gameObject.SetActive(true);
        if (m_ItemInfo.m_EquipmentComments != null)
            m_ItemInfo.m_EquipmentComments.gameObject.SetActive(false);

        _ITEMDATA_ pItem = null;
        if (m_SelectedItem == null || m_SelectedItem.m_Item == null)
        {    // アイテムのImageがない場合
            // With no selection every flag and gender icon gets index 16 and all need-item buttons
            // are hidden.
            itemIcon.SetIcon(16);
            itemInfo.m_IconDrop.SetIcon(16);
            itemInfo.m_IconStorage.SetIcon(16);
            itemInfo.m_IconTrade.SetIcon(16);
            itemInfo.m_IconBoy.SetIcon(16);
            itemInfo.m_IconGirl.SetIcon(16);
            for (int i = 0; i < m_NeedItems.Length; i++)
                m_NeedItems[i].gameObject.SetActive(false);
        }
        else
        {
            pItem = m_SelectedItem.m_Item.GetItemData();

            // A flag bit that is set shows OX_X and a clear bit shows OX_O, read from the same
            // GetItemFlag value for each of the three icons.
            itemInfo.m_IconDrop.SetIcon((m_SelectedItem.m_Item.GetItemFlag() & _ITEMDATA_.FLAG_NO_DELETE) != 0 ? (uint)ICON_INDEX.OX_X : (uint)ICON_INDEX.OX_O);   // ドロップ可/不可
            itemInfo.m_IconStorage.SetIcon((m_SelectedItem.m_Item.GetItemFlag() & _ITEMDATA_.FLAG_NO_STORED) != 0 ? (uint)ICON_INDEX.OX_X : (uint)ICON_INDEX.OX_O); // 保管可/不可
            itemInfo.m_IconTrade.SetIcon((m_SelectedItem.m_Item.GetItemFlag() & _ITEMDATA_.FLAG_NO_TRADE) != 0 ? (uint)ICON_INDEX.OX_X : (uint)ICON_INDEX.OX_O); // 譲渡可/不可
            // A prefix name, when present, is joined in front of the item name with one space.
            if (m_SelectedItem.m_Item.GetItemProtoName() == "")
                itemInfo.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
            else
                itemInfo.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() + " " + m_SelectedItem.m_Item.GetItemName();
            // Quality text is written only for quality above zero. The type string is then
            // appended, looked up at ITEM_TYPE_WEAPON plus the item type, so type 0 maps to the
            // ITEM_TYPE_WEAPON entry itself.
            if (m_SelectedItem.m_Item.GetItemQuality() > 0)
                itemInfo.m_ItemType.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_SelectedItem.m_Item.GetItemQuality()).pString;
            itemInfo.m_ItemType.Text += _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_SelectedItem.m_Item.GetItemType() + _STRINGDATA_._INDEX.ITEM_TYPE_WEAPON).pString;  // こっちが物の種類    
            // These defaults go by ref into LimitReturn, which may overwrite them. Its return
            // value alone decides whether the have-slots are shown.
            int nSex = ((int)_ITEMDATA_.GENDER.BOTH);
            int nClassLimitFlag = 0;
            int nLevelLimit = 0;
            int nNationLimit = 0;
            bEnableExchange = _ITEMDATA_.LimitReturn(pItem, ref nLevelLimit, ref nSex, ref nClassLimitFlag, ref nNationLimit);
            m_ItemInfo.m_EquipmentCommentsContainer.Text = ItemWnd.GetAttrWithText(pItem, null);
            itemInfo.m_ItemLevel.Text = "LV " + nLevelLimit;
            itemInfo.m_ItemWeight.Text = m_SelectedItem.m_Item.GetItemWeight().ToString();
            // BOTH shows both gender icons and a single gender sets the other icon to 16; any
            // other value leaves both icons as they were.
            if (nSex == (int)_ITEMDATA_.GENDER.BOTH)
            {   // 男女可
                itemInfo.m_IconBoy.SetIcon((uint)ICON_INDEX.SEX_BOY);
                itemInfo.m_IconGirl.SetIcon((uint)ICON_INDEX.SEX_GIRL);
            }
            else if (nSex == (int)_ITEMDATA_.GENDER.MALE)
            {
                itemInfo.m_IconBoy.SetIcon((uint)ICON_INDEX.SEX_BOY);
                itemInfo.m_IconGirl.SetIcon(16);
            }
            else if (nSex == (int)_ITEMDATA_.GENDER.FEMALE)
            {
                itemInfo.m_IconBoy.SetIcon(16);
                itemInfo.m_IconGirl.SetIcon((uint)ICON_INDEX.SEX_GIRL);
            }

            // A zero m_uSelfItemIcon falls back to icon 16.
            itemIcon.SetIcon((uint)(m_SelectedItem.m_uSelfItemIcon == 0 ? 16 : (int)m_SelectedItem.m_uSelfItemIcon)); // shop purchase item image

            if (m_ItemInfo.m_EquipmentComments != null)
                m_ItemInfo.m_EquipmentComments.gameObject.SetActive(true);

            // 交換アイテム用必要アイテムセット
            for (int i = 0; i < 4; i++)
            {
                // Each of the four material slots starts blank. A slot whose ID is 0 or has no
                // item data is hidden and skipped.
                uint uiconIndex = (uint)ICON_INDEX.BLANK;
                m_NeedItems[i].SetIcon(uiconIndex);
                _ITEMDATA_ pNeedItemData = null;
                if (m_SelectedItem.m_ExchangeData.uNeedItem[i] == 0 || (pNeedItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_SelectedItem.m_ExchangeData.uNeedItem[i])) == null)
                {
                    m_NeedItems[i].gameObject.SetActive(false);
                    continue;
                }
                m_NeedItems[i].gameObject.SetActive(true);
                m_MatrialItemID[i] = pNeedItemData.id;

                // Limits are recomputed for each material with fresh defaults, here only to learn
                // its gender rule for the icon choice.
                nSex = ((int)_ITEMDATA_.GENDER.BOTH);
                nClassLimitFlag = 0;
                nLevelLimit = 0;
                nNationLimit = 0;            
                _ITEMDATA_.LimitReturn(pNeedItemData, ref nLevelLimit, ref nSex, ref nClassLimitFlag, ref nNationLimit);
                if (pNeedItemData.uIcons != null)
                {
                    // A material with two or more icons and no gender limit uses the player's
                    // gender as the icon index; otherwise the first icon is used; with no icon
                    // array it stays BLANK.
                    if (pNeedItemData.uIcons.Length >= 2 && nSex == (int)_ITEMDATA_.GENDER.BOTH)
                    {
                        uiconIndex = pNeedItemData.uIcons[(int)GData.PlayerParams.Gender]; // dual image items
                    }
                    else
                    {
                        uiconIndex = pNeedItemData.uIcons[0];
                    }

                }

                m_NeedItems[i].SetIcon(uiconIndex);

                // Owned count is the bag total from the item window. Example: owning 2 of a needed
                // 5 shows 2 in red, a white slash and 5 in yellow; owning 5 or more shows the
                // count with no colour tag, then /5 with the 5 in yellow.
                uint uiHasCount = ItemWnd.GetItemTotalCount(m_SelectedItem.m_ExchangeData.uNeedItem[i]);

                if (uiHasCount < m_SelectedItem.m_ExchangeData.uNeedNum[i])
                {
                    m_NeedItems[i].Text = "[#FF0000]" + uiHasCount.ToString() + "[#FFFFFF]/[#FFFF00]" + m_SelectedItem.m_ExchangeData.uNeedNum[i] + "[#FFFFFF]";
                }
                else
                {
                    m_NeedItems[i].Text = uiHasCount.ToString() + "/[#FFFF00]" + m_SelectedItem.m_ExchangeData.uNeedNum[i] + "[#FFFFFF]";
                }
                m_NeedItems[i].SetIcon(uiconIndex);
            }
        }

        // An item that is missing or not allowed hides every have-slot.
        if (!bEnableExchange)
        {
            foreach (UIButton slotIcon in m_HaveSlots)
                slotIcon.gameObject.SetActive(false);
        }
        else
        {
            // This assumes m_HaveSlots has at least four entries. Slots that an earlier call hid
            // are turned back on here.
            for (int i = 0; i < 4; i++)
            {
                m_HaveSlots[i].gameObject.SetActive(true);
                m_HaveSlots[i].SetIcon((uint)ICON_INDEX.LIGHT1);
            }
        }
    }

    /// <summary>
    /// Stores the group ID and clears the list first, so a group ID of 0 or a null array leaves an
    /// empty window. With no field the owner is reset and nothing is built; otherwise the first NPC
    /// found becomes m_Owner, and a call for another NPC returns with the list already cleared.
    /// </summary>
    public void Init(_EXCHANGEDATA_[] ExchangeLists, ushort wGroupID, FieldTask field)
    {
        m_wSelectGroupID = wGroupID;
        m_ExchangeList.ClearList(true);
        if (m_wSelectGroupID <= 0 || ExchangeLists == null)
            return;
        NPCCharacter ownerChar;
        if (field != null)
            ownerChar = (NPCCharacter)field.NPCObjectList.FindById(field.ContorolNPCID);
        else
        {
            m_Owner = null;
            return;
        }
        if (m_Owner == null)
            m_Owner = ownerChar;
        if (ownerChar.Id != m_Owner.Id)
            return;

        // Each container is a fresh copy of the ExchangeItemContainer prefab. It is added to the
        // scroll list, bound to its exchange data and this window, drawn, then remembered.
        m_ExchangeListButtonRemeber.Clear();
        m_OwnerPackage = field.m_StatusObject.m_ItemWnd;    // プレイヤーのアイテムリストのリンク

        GameObject containerObject;
        ExchangeItemContainer container;
        for (int i = 0; i < ExchangeLists.Length; i++)
        {
            containerObject = GData.dataLoadManager.LoadObjectWithCopy("ExchangeItemContainer", "Data/GUI/ItemWnd/");
            m_ExchangeList.AddItem(containerObject.GetComponent<UIListItemContainer>());
            container = containerObject.GetComponent<ExchangeItemContainer>();
            container.SetCurrentExchangeData(ExchangeLists[i], this);
            container.SelfUpdate();
            m_ExchangeListButtonRemeber.Add(container);
        }

        // These refreshes run after m_OwnerPackage is set, because the money and weight updates
        // return early without it.
        InfoUpdate();
        UpdatePackMoney();
        UpdatePackWeight();
    }

    //decisionパケットを届ける
    private void OnBuyConfirm()
    {
        // Nothing is sent unless the slider exists and holds a count above zero; that count is
        // narrowed to ushort for wExchangeNum.
        if (m_BuySlider == null || m_BuySlider.m_ConfirmSlider == null || m_BuySlider.m_ConfirmSlider.CurrentNumberValue <= 0)
            return;

        RequestExchange requestData = new RequestExchange();
        requestData.wExchangeGropID = m_wSelectGroupID;
        requestData.uExchangeItemID = m_SelectedItem.m_ExchangeData.id;
        requestData.wExchangeNum = (ushort)m_BuySlider.m_ConfirmSlider.CurrentNumberValue;

        m_BuySlider.gameObject.SetActive(false);
        NetworkTask.PostPacket(requestData);
        // The selection is dropped right after posting, and the panel is not redrawn here.
        m_SelectedItem = null;
    }

    /// <summary>
    /// Toggles the material popup. If it is open, it closes and the button at m_cMatrialItemNum
    /// goes back to its saved position, whatever itemID is. Otherwise the position is saved first;
    /// an itemID with no item data then returns and leaves the popup closed.
    /// </summary>
    public void OnMatrialBtnTap(uint itemID)
    {
        if (m_ExchangedMatrialInfo.gameObject.activeInHierarchy)
        {
            m_ExchangedMatrialInfo.gameObject.SetActive(false);
            m_NeedItems[m_cMatrialItemNum].transform.position = m_PosSelectedNeedItem;  //元の場所
            return;
        }
        m_PosSelectedNeedItem = m_NeedItems[m_cMatrialItemNum].transform.position;      //元の場所を保存

        _ITEMDATA_ needItem = _GAMEDATA_<uint, _ITEMDATA_>.GetData(itemID);
        if (needItem == null)
            return;

        m_NeedItemTargetList.ClearList(true);
        // The title joins two shared strings. That same joined text plus a newline is cut from the
        // attribute text, so it does not appear again under the title.
        m_ExchangedMatrialInfoTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(_STRINGDATA_._INDEX.COMMON_UI_OBJECT).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData(_STRINGDATA_._INDEX.COMMON_ABOUT_INFO).pString;
        m_ExchangedMatrialName.Text = needItem.pName;
        m_ExchangedMatrialIcon.SetIcon(m_NeedItems[m_cMatrialItemNum].m_nIcon);
        m_ExchangedMatrialInfoContainer.Text = ItemWnd.GetAttrWithText(needItem, null).Replace(_GAMEDATA_<uint, _STRINGDATA_>.GetData(_STRINGDATA_._INDEX.COMMON_UI_OBJECT).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData(_STRINGDATA_._INDEX.COMMON_ABOUT_INFO).pString + '\n', "");

        // A source map or tag of 0 falls back to 1 before it is handed to the target container.
        uint mapId = needItem.uSourceMap <= 0 ? 1 : needItem.uSourceMap;
        byte tagId = needItem.cSourceTag <= 0 ? (byte)1 : needItem.cSourceTag;
        // The list was cleared above, so the popup holds just this one freshly copied target
        // entry.
        GameObject containerLink = GData.dataLoadManager.LoadObjectWithCopy("ExchangeNeedItemTargetContainer", "Data/GUI/ItemWnd/");
        ExchangeNeedItemTargetContainer container = containerLink.GetComponent<ExchangeNeedItemTargetContainer>();
        container.SetTarget(mapId, tagId);      // send to 機能のためのセット
        m_NeedItemTargetList.AddItem(container.gameObject);

        m_ExchangedMatrialInfo.gameObject.SetActive(true);
        // x and y stay the same and z becomes the popup's z minus 5; for example, a popup at z 0
        // puts the button at z -5.
        m_NeedItems[m_cMatrialItemNum].transform.position = new Vector3(m_PosSelectedNeedItem.x, m_PosSelectedNeedItem.y, m_ExchangedMatrialInfo.transform.position.z + -5.0f);   // 選んでいる交換アイテムを前に出す
    }
    /// <summary>
    /// Each wrapper records which of the four buttons was tapped, then passes that slot's stored
    /// ID, so OnMatrialBtnTap moves and restores the right button.
    /// </summary>
    public void OnMatrialBtn1Tap()
    {
        m_cMatrialItemNum = 0;
        OnMatrialBtnTap(m_MatrialItemID[0]);
        return;
    }
    public void OnMatrialBtn2Tap()
    {
        m_cMatrialItemNum = 1;
        OnMatrialBtnTap(m_MatrialItemID[1]);
        return;
    }
    public void OnMatrialBtn3Tap()
    {
        m_cMatrialItemNum = 2;
        OnMatrialBtnTap(m_MatrialItemID[2]);
        return;
    }
    public void OnMatrialBtn4Tap()
    {
        m_cMatrialItemNum = 3;
        OnMatrialBtnTap(m_MatrialItemID[3]);
        return;
    }
    /// <summary>
    /// A tap on the blocking area passes ID 0 one frame later, which closes the popup if it is
    /// open.
    /// </summary>
    public void OnMatrialBtnBlockTap()
    {
        StartCoroutine(MatrialBtnBlockSwitch());
        return;
    }
    /// <summary>
    /// yield return null delays the toggle by one frame.
    /// </summary>
    IEnumerator MatrialBtnBlockSwitch()
    {
        yield return null;
        OnMatrialBtnTap(0);
    }

    /// <summary>
    /// Forwards a tap to the first ExchangeNeedItemTargetContainer under the popup, inactive ones
    /// included, and does nothing if there is none.
    /// </summary>
    private void SendToItemTarget()
    {
        ExchangeNeedItemTargetContainer[] containers
             = m_ExchangedMatrialInfo.GetComponentsInChildren<ExchangeNeedItemTargetContainer>(true);
        if (containers == null || containers.Length == 0 || containers[0] == null)
            return;

        containers[0].OnTargetButtonTap();
    }

    /// <summary>
    /// Money and weight are refreshed before InfoUpdate, then each remembered container redraws;
    /// entries that Unity reports as destroyed are skipped.
    /// </summary>
    public void ItemBuyFinish()
    {
        UpdatePackMoney();
        UpdatePackWeight();
        InfoUpdate();
        foreach (ExchangeItemContainer container in m_ExchangeListButtonRemeber)
        {
            if (container == null || container.gameObject == null) continue;

            container.SelfUpdate();
        }
    }

    /// <summary>
    /// The bag's total count of one item, as the item window keeps it.
    /// </summary>
    public uint TotalItemCount(int nItemID)
    {
        return ItemWnd.GetItemTotalCount((uint)nItemID);
    }

    /// <summary>
    /// Gold is the bag total of item GData.GALDID. For example, 1234567 shows as 1,234,567G. Zero
    /// takes the other branch and shows 0G, because the #,### pattern formats zero as an empty
    /// string.
    /// </summary>
    protected void UpdatePackMoney()
    {
        if (m_SelfMoney == null || m_OwnerPackage == null)
            return;
        uint nowGoldNum = ItemWnd.GetItemTotalCount(GData.GALDID);
        if (nowGoldNum != 0)
            m_SelfMoney.Text = string.Format("{0:#,###}", nowGoldNum);  // 単に1000で区切る
        else
            m_SelfMoney.Text = nowGoldNum.ToString();
        m_SelfMoney.Text += "G";
    }

    /// <summary>
    /// A current weight above the maximum draws the current value in red and the rest in black, for
    /// example 120 / 100; otherwise all of it is black.
    /// </summary>
    protected void UpdatePackWeight()
    {
        if (m_SelfWeight == null || m_OwnerPackage == null)
            return;
        SpriteText text = m_SelfWeight.GetComponent<SpriteText>();
        if (m_OwnerPackage.m_uNowWeight > m_OwnerPackage.m_uMaxWeight)
            text.ReProcessString("[#FF0000]" + m_OwnerPackage.m_uNowWeight.ToString() + "[#000000] / " + m_OwnerPackage.m_uMaxWeight.ToString());
        else
            text.ReProcessString("[#000000]" + m_OwnerPackage.m_uNowWeight.ToString() + " / " + m_OwnerPackage.m_uMaxWeight.ToString());
    }

    /// <summary>
    /// Only hides the slider; the selection and panel stay as they are.
    /// </summary>
    private void OnCancelConfirm()
    {
        m_BuySlider.gameObject.SetActive(false);
    }
}
