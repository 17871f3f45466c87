/*
 * Drives the bank window. It builds paged grids of item cells for the character's backpack and for
 * the account storage. It also keeps a per-slot copy of the storage items with a running total for
 * each item id, and redraws cells, gold labels and an item detail panel as updates arrive. Init
 * must run first: it checks the bank NPC, builds both grids, rebuilds the storage tables, then
 * refreshes the gold labels and the detail panel. After that, SetItemData applies pushed changes,
 * while InfoUpdate, UseItem and DeleteItem act on the cell held in m_SelectedItem. Backpack
 * contents are read from ItemWnd's g_ItemPackage and g_ItemTotalCount rather than kept here.
 */
using UnityEngine;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols.Structure;

public class BankWnd : MonoBehaviour
{
    public ItemInfoWnd m_ItemInfoWnd;
    public UIButton m_StorageCashButton;
    /// <summary>
    /// Storage items keyed by slot number, taken from the full list and from later updates; gold,
    /// cash and quest entries are stored here too so that they count toward the totals.
    /// </summary>
    protected SortedDictionary<int, DB_ITEM_DATA> m_ItemStorage = new SortedDictionary<int, DB_ITEM_DATA>();
    /// <summary>
    /// Sum of counts for each item id across m_ItemStorage. SetItemData drops an id once its total
    /// reaches zero, and UpdateGoldCount reads the bank gold total from here.
    /// </summary>
    protected SortedDictionary<uint, uint> m_ItemTotalCount = new SortedDictionary<uint, uint>();
    public BankPageContainer m_PackageContainer = null;
    public BankPageContainer m_StorageContainer = null;
    /// <summary>
    /// Storage grid cells, where index = storage slot minus 3; storage slots below 3 have no cell.
    /// </summary>
    protected BankItem[] m_CurrentBankItems;
    /// <summary>
    /// Backpack grid cells; SetItemData maps package slot s to index s - 26, and only indices 0 to
    /// 124 are ever filled.
    /// </summary>
    protected BankItem[] m_CurrentPackageItems;
    protected int m_nStorageGold;
    public BankConfirm m_BankConfirmWnd = null;
    /// <summary>
    /// The NPC the window was first opened with; Init ignores calls for a different NPC until a
    /// null field resets this.
    /// </summary>
    protected Solleren.Characters.NPCCharacter m_Owner = null;
    [HideInInspector] public ItemWnd m_PackageData = null;
    [HideInInspector] public BankItem m_SelectedItem = null;

    /// <summary>
    /// Applies one pushed item change. The storage type picks the grid: account storage slot s maps
    /// to bank cell s - 3, backpack slot s maps to package cell s - 26, and lower slots leave
    /// TargetItem null. Any other storage type is ignored. Nothing happens while the window is
    /// inactive or when the item id has no definition.
    /// </summary>
    public void SetItemData(DB_ITEM_DATA Data, byte cType)
    {
        if (gameObject.activeInHierarchy == false) return;
        
        PushItem.UPDATETYPE cUpdateType = (PushItem.UPDATETYPE)cType;
        BankItem TargetItem = null;
        
        bool bInBank = false;
        switch((DB_ITEM_DATA.STORAGETYPE)Data.cStorageType)
        {
        case DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE:
            {
                bInBank = true;
                if(Data.nSlot < 0x03)
                    break;
                TargetItem = m_CurrentBankItems[Data.nSlot - 0x03];
                break;
            }
        case DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE:
            {
                if(Data.nSlot < 26)
                    break;
                TargetItem = m_CurrentPackageItems[Data.nSlot - 26];
                break;
            }
        default:
            return;
        }

        int nSlot = Data.nSlot;
        uint uItemID = Data.uItemID;
        uint uItemCount = Data.uItemCount;
        
        _ITEMDATA_ ResultItem = _GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID);
        
        if (ResultItem == null)
            return;
        
        // Backpack changes: the cell is redrawn from ItemWnd.g_ItemPackage, not from Data, so a
        // slot that is missing there or holds zero items is drawn empty.
        if (bInBank == false)
        {
            if (uItemID == (uint)_ITEMDATA_.ITEM.GOLD)
            {
                UpdateGoldCount();
            }
            else
            {
                if (TargetItem == null)
                    return;

                DB_ITEM_DATA NewData = null;
                if(ItemWnd.g_ItemPackage.TryGetValue(nSlot, out NewData) == true)
                {
                    if(NewData.uItemCount > 0)
                        TargetItem.SelfUpdate(NewData);
                    else
                        TargetItem.SelfUpdate(null);
                }
                else
                {
                    TargetItem.SelfUpdate(null);
                }
            }
        }
        else
        {
            DB_ITEM_DATA Old_Data = null;

            switch (cUpdateType)
            {
                case PushItem.UPDATETYPE.DB_UPDATE:
                case PushItem.UPDATETYPE.CLIENT_UPDATE:
                case PushItem.UPDATETYPE.ALL_UPDATE:
                    {
                        // The update path keeps m_ItemTotalCount in step with m_ItemStorage.
                        // Example: slot 5 holds item 7 x10 and the update says 4, so bReduced is
                        // set and the total drops by 6. If the update says 15, the total rises by
                        // 5. If it says 10 again, the switch is left early and the cell is not
                        // redrawn.
                        bool bReduced = false;
                        uint uOldItemCount = 0;
                        if (m_ItemStorage.TryGetValue(nSlot, out Old_Data))
                        {
                            if (Old_Data.uItemID == uItemID)
                            {
                                uOldItemCount = Old_Data.uItemCount;
                                if (uOldItemCount > uItemCount)
                                    bReduced = true;
                                else if (uOldItemCount == uItemCount)
                                    break;
                            }
                            else
                            {
                                // The slot now holds a different item: the old item's count leaves
                                // its total, and uOldItemCount stays 0 so that the full new count
                                // is added below.
                                m_ItemTotalCount[Old_Data.uItemID] -= Old_Data.uItemCount;

                                if (m_ItemTotalCount[Old_Data.uItemID] == 0)
                                {
                                    m_ItemTotalCount.Remove(Old_Data.uItemID);
                                }
                            }

                            m_ItemStorage[nSlot] = Data;
                        }
                        else
                        {
                            // For a new slot, setting the old count equal to the new one sends the
                            // branch below to its last case, which adds the full count; for
                            // example, 3 items add 3.
                            m_ItemStorage.Add(nSlot, Data);
                            uOldItemCount = uItemCount;
                        }

                        if (bReduced)
                        {
                            m_ItemTotalCount[uItemID] -= (uOldItemCount - uItemCount);
                        }
                        else
                        {
                            // Amount added to the total: the growth in count, or the full count
                            // when the old count was 0 or the slot was new.
                            uint uInnerItemCount = 0;
                            if (uItemCount > uOldItemCount)
                                uInnerItemCount = uItemCount - uOldItemCount;
                            else if(uItemCount < uOldItemCount)
                                uInnerItemCount = uOldItemCount - uItemCount;
                            else
                                uInnerItemCount = uItemCount;
                            
                            uint uNowTotalCount = 0;
                            if (m_ItemTotalCount.TryGetValue(uItemID, out uNowTotalCount) == false)
                            {
                                m_ItemTotalCount.Add(uItemID, uInnerItemCount);
                            }
                            else
                            {
                                m_ItemTotalCount[uItemID] += uInnerItemCount;
                            }
                        }

                        // Gold is shown as a label rather than a cell, so a gold change refreshes
                        // both gold labels instead.
                        if (Data.uItemID == (uint)_ITEMDATA_.ITEM.GOLD)
                        {
                            UpdateGoldCount();
                        }
                        else if (TargetItem != null)
                        {
                            // TargetItem is null for bank slots below 3, so those slots are not
                            // redrawn.
                            TargetItem.SelfUpdate(Data);
                        }
                    }
                    break;
                case PushItem.UPDATETYPE.DB_DELETE:
                case PushItem.UPDATETYPE.CLIENT_DELETE:
                case PushItem.UPDATETYPE.ALL_DELETE:
                    // Delete path: with no stored entry for the slot, nothing changes. The stored
                    // count is subtracted from the total of the id given in Data, and that id is
                    // dropped once its total reaches zero.
                    if (m_ItemStorage.TryGetValue(nSlot, out Old_Data) == false)
                        return;

                    m_ItemTotalCount[uItemID] -= Old_Data.uItemCount;

                    if (m_ItemTotalCount[uItemID] == 0)
                    {
                        m_ItemTotalCount.Remove(uItemID);
                    }
                    
                    m_ItemStorage.Remove(nSlot);

                    if (Data.uItemID == (uint)_ITEMDATA_.ITEM.GOLD)
                    {
                        UpdateGoldCount();
                    }
                    else if (TargetItem != null)
                    {
                        TargetItem.SelfUpdate(null);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Snap callback registered in Start. After the backpack list snaps, the scrollbar range is set
    /// to the number of list entries, one per page, and the scrollbar is rebuilt; lists whose
    /// slider is not a UISliderEx are left alone.
    /// </summary>
    public void PackageContainerSnappedItemActive(IUIListObject SnappedItem)
    {
        if (m_PackageContainer == null)
            return;

        UISliderEx ScrollBar = null;
        UIScrollList BankPackageContainer = m_PackageContainer.m_ListData;

        if (BankPackageContainer.slider != null)
        {
            if ((ScrollBar = BankPackageContainer.slider as UISliderEx) != null)
            {
                ScrollBar.LargeValue = m_PackageContainer.m_ListData.Count;
                ScrollBar.Setup();
            }
        }
    }

    /// <summary>
    /// Same as the backpack callback, for the storage list.
    /// </summary>
    public void StorageContainerSnappedItemActive(IUIListObject SnappedItem)
    {
        if (m_StorageContainer == null)
            return;

        UISliderEx ScrollBar = null;
        UIScrollList BankStorageContainer = m_StorageContainer.m_ListData;

        if (BankStorageContainer.slider != null)
        {
            if ((ScrollBar = BankStorageContainer.slider as UISliderEx) != null)
            {
                ScrollBar.LargeValue = m_StorageContainer.m_ListData.Count;
                ScrollBar.Setup();
            }
        }
    }

    /// <summary>
    /// Builds the backpack grid. It has 125 slots in pages of 10, so 125 / 10 = 12 full pages plus
    /// 1 for the remaining 5, giving 13 pages and 130 cells. Cells below the valid-slot count from
    /// the item window are cleared and enabled; the rest are disabled. Items are copied in from
    /// ItemWnd.g_ItemPackage at BASE_SLOTINDEX.PACKAGE plus the cell number.
    /// </summary>
    private void InitPackageData(Solleren.FieldTasks.FieldTask field)
    {
        // The item window is taken from the field only once; later calls keep the first one.
        if (field != null && m_PackageData == null)
            m_PackageData = field.m_StatusObject.m_ItemWnd;

        // Created once and reused; each build overwrites entries 0 to 124 with the new cells.
        if (m_CurrentPackageItems == null)
        {
            m_CurrentPackageItems = new BankItem[126];
        }

        GameObject NewItemContainer = null;
        GameObject NewObject = null;

        UIScrollList BankPackageContainer = m_PackageContainer.m_ListData;
        if (BankPackageContainer == null) return;

        UIButton PackageIcon = m_PackageContainer.GetComponent<UIButton>();
        PackageIcon.SetIcon(1501);

        m_PackageContainer.m_nTotalVaildSlots = m_PackageData.GetTotalValidSlotNum();
        m_PackageContainer.m_nMaxSlotNums = 125;
        m_PackageContainer.m_nTotalPage =  (m_PackageContainer.m_nMaxSlotNums / 10) + (m_PackageContainer.m_nMaxSlotNums % 10 == 0 ? 0 : 1);

        for (int i = 0; i < m_PackageContainer.m_nTotalPage; ++i)
        {
            m_PackageContainer.m_nCurrentPageNumeber = i;

            NewItemContainer = GData.dataLoadManager.LoadObjectWithCopy("BankItemContainer", "Data/GUI/BankWnd/");
            UIButton ItemContainerIcon = NewItemContainer.GetComponentInChildren<UIButton>();
            ItemContainerIcon.SetIcon(1504);
            BankItemContainer BankItemContainer = ItemContainerIcon.gameObject.GetComponent<BankItemContainer>();
            
            for (int j = 0; j < 10; ++j)
            {
                NewObject = GData.dataLoadManager.LoadObjectWithCopy("BankItem", "Data/GUI/BankWnd/");
                NewObject.transform.parent = NewItemContainer.transform;

                // Cell numbers run from 0 to 129 across the 13 pages.
                int nSlotNumber = i * 10 + j;
                BankItemContainer.m_PageItems[j] = NewObject.GetComponent<BankItem>();
                BankItemContainer.m_PageItems[j].m_Slot = nSlotNumber;
                BankItemContainer.m_PageItems[j].m_ParentObject = gameObject;
                // Five columns by two rows, 70 units apart: j = 0 sits at (-140, 35), j = 4 at
                // (140, 35), j = 5 at (-140, -35) and j = 9 at (140, -35).
                NewObject.transform.localPosition = new Vector3(-140 + 70 * (j % 5), 35 - 70 * (j / 5), -0.1f);

                if (nSlotNumber < m_PackageContainer.m_nTotalVaildSlots)
                {
                    BankItemContainer.m_PageItems[j].SelfUpdate(null);
                }
                else
                {
                    BankItemContainer.m_PageItems[j].ButtonDisable();
                }

                // Cells 125 to 129 only fill out the last page; they are neither stored nor
                // loaded.
                if (nSlotNumber < 125)
                {
                    DB_ITEM_DATA NewData = null;
                    
                    m_CurrentPackageItems[nSlotNumber] = BankItemContainer.m_PageItems[j];
                    
                    if(ItemWnd.g_ItemPackage.TryGetValue((int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE + nSlotNumber, out NewData))
                    {
                        m_CurrentPackageItems[(i * 10) + j].SelfUpdate(NewData);
                    }
                }
            }
            // Each page becomes one entry of the scroll list, and the snap callback counts these
            // entries.
            BankPackageContainer.AddItem(NewItemContainer);
        }

        // The scrollbar range becomes the page count, and its small value is set to 0 before the
        // rebuild.
        UISliderEx ScrollBar = BankPackageContainer.slider as UISliderEx;
        if (ScrollBar)
        {
            ScrollBar.LargeValue = m_PackageContainer.m_nTotalPage;
            ScrollBar.SmallValue = 0;
            ScrollBar.ReSetup();
        }
    }

    /// <summary>
    /// Builds the storage grid of 100 cells in exactly 10 pages, with none left over, then rebuilds
    /// m_ItemStorage and m_ItemTotalCount from the full item list. Cells below uTotalVaildStorage
    /// are cleared and enabled; the rest are disabled.
    /// </summary>
    private void InitStorageData(DB_ITEM_DATA[] Itemdatas, byte cStorageType, uint uTotalVaildStorage)
    {
        if (m_CurrentBankItems == null)
        {
            m_CurrentBankItems = new BankItem[100];
        }

        GameObject NewItemContainer = null;
        GameObject NewObject = null;

        UIScrollList BankStorageContainer = m_StorageContainer.m_ListData;
        if (BankStorageContainer == null) return;

        UIButton StorageIcon = m_StorageContainer.GetComponent<UIButton>();
        StorageIcon.SetIcon(1502);
        
        m_StorageContainer.m_nTotalVaildSlots = (int)uTotalVaildStorage;
        m_StorageContainer.m_nMaxSlotNums = 100;
        m_StorageContainer.m_nTotalPage = (m_StorageContainer.m_nMaxSlotNums / 10) + (m_StorageContainer.m_nMaxSlotNums % 10 == 0 ? 0 : 1);

        for (int i = 0; i < m_StorageContainer.m_nTotalPage; ++i)
        {
            m_StorageContainer.m_nCurrentPageNumeber = i;

            NewItemContainer = GData.dataLoadManager.LoadObjectWithCopy("BankItemContainer", "Data/GUI/BankWnd/");
            UIButton ItemContainerIcon = NewItemContainer.GetComponentInChildren<UIButton>();
            ItemContainerIcon.SetIcon(1505);
            BankItemContainer BankItemContainer = ItemContainerIcon.gameObject.GetComponent<BankItemContainer>();

            for (int j = 0; j < 10; ++j)
            {
                NewObject = GData.dataLoadManager.LoadObjectWithCopy("BankItem", "Data/GUI/BankWnd/");
                NewObject.transform.parent = NewItemContainer.transform;
                BankItemContainer.m_PageItems[j] = NewObject.GetComponent<BankItem>();
                BankItemContainer.m_PageItems[j].m_Slot = i * 10 + j;
                BankItemContainer.m_PageItems[j].m_ParentObject = gameObject;
                NewObject.transform.localPosition = new Vector3(-140 + 70 * (j % 5), 35 - 70 * (j / 5), -0.1f);

                if (i * 10 + j < m_StorageContainer.m_nTotalVaildSlots)
                {
                    BankItemContainer.m_PageItems[j].SelfUpdate(null);
                }
                else
                {
                    BankItemContainer.m_PageItems[j].ButtonDisable();
                }

                if (i * 10 + j < 100)
                {
                    m_CurrentBankItems[(i * 10) + j] = BankItemContainer.m_PageItems[j];
                }
            }

            BankStorageContainer.AddItem(NewItemContainer);
        }

        // The tables are cleared after the grid is built and before refilling, so the totals come
        // only from Itemdatas.
        m_ItemStorage.Clear();
        m_ItemTotalCount.Clear();

        // With no list, the tables stay empty and the method returns before the scrollbar reset
        // below.
        if (Itemdatas == null)
            return;

        foreach (DB_ITEM_DATA Data in Itemdatas)
        {
            // Adds the slot's entry, or replaces the one already there.
            m_ItemStorage[Data.nSlot] = Data;

            // Gold, cash and quest entries, matched by slot or by item id, stay in the tables for
            // the totals but get no grid cell; every other entry is drawn in cell slot - 3.
            if (Data.nSlot != (int)DB_ITEM_DATA.BASE_SLOTINDEX.GOLD &&
                Data.uItemID != (uint)_ITEMDATA_.ITEM.GOLD &&
                Data.nSlot != (int)DB_ITEM_DATA.BASE_SLOTINDEX.CASH &&
                Data.uItemID != (uint)_ITEMDATA_.ITEM.CASH &&
                Data.nSlot != (int)DB_ITEM_DATA.BASE_SLOTINDEX.QUEST &&
                Data.uItemID != (uint)_ITEMDATA_.ITEM.QUEST)
            {
                m_CurrentBankItems[Data.nSlot - 0x03].SelfUpdate(Data);
            }

            uint iCount = 0;
            // Counts of the same id held in several slots add up; for example, 20 and 5 of one id
            // give a total of 25.
            if (m_ItemTotalCount.TryGetValue(Data.uItemID, out iCount) == true)
            {
                m_ItemTotalCount[Data.uItemID] = iCount + Data.uItemCount;
            }
            else
            {
                m_ItemTotalCount.Add(Data.uItemID, Data.uItemCount);
            }
        }

        UISliderEx ScrollBar = BankStorageContainer.slider as UISliderEx;
        if (ScrollBar)
        {
            ScrollBar.LargeValue = m_StorageContainer.m_nTotalPage;
            ScrollBar.SmallValue = 0;
            ScrollBar.ReSetup();
        }
    }

    /// <summary>
    /// Writes the backpack gold total from ItemWnd.g_ItemTotalCount onto the backpack container's
    /// button, and the bank gold total from m_ItemTotalCount onto the storage container's button.
    /// The format groups thousands, so 1234567 becomes 1,234,567G; with no gold entry the label
    /// reads 0G.
    /// </summary>
    private void UpdateGoldCount()
    {
        UIButton PackageGoldCount = m_PackageContainer.GetComponent<UIButton>();
        if (PackageGoldCount != null)
        {
            uint CurGoldCount = 0;
            if (ItemWnd.g_ItemTotalCount.TryGetValue((uint)_ITEMDATA_.ITEM.GOLD, out CurGoldCount) == true)
            {
                PackageGoldCount.Text = string.Format("{0:#,###}", CurGoldCount);
            }
            else
            {
                PackageGoldCount.Text = CurGoldCount.ToString();
            }
            PackageGoldCount.Text += 'G';
        }
        
        UIButton BankGoldCount = m_StorageContainer.GetComponent<UIButton>();
        if (BankGoldCount != null)
        {
            uint CurGoldCount = 0;
            if (m_ItemTotalCount.TryGetValue((uint)_ITEMDATA_.ITEM.GOLD, out CurGoldCount) == true)
            {
                BankGoldCount.Text = string.Format("{0:#,###}", CurGoldCount);
            }
            else
            {
                BankGoldCount.Text = CurGoldCount.ToString();
            }

            BankGoldCount.Text += 'G';
        }
    }

    /// <summary>
    /// Refreshes the detail panel for m_SelectedItem. All text fields are cleared first, and with
    /// no player it stops there. With no selected item or no database record, icon 16 goes on the
    /// item and on each flag, and the use and detail buttons are hidden. Otherwise it fills in the
    /// name, type, refine, level, weight, flag and gender icons and the button labels. Either way,
    /// it then shows either the equipment comments or the normal comments.
    /// </summary>
    public void InfoUpdate()
    {
        bool isEquipment = false;

        UIButton ItemIcon = m_ItemInfoWnd.m_ItemInfo;
        ItemInfoCollection InfoCollection = m_ItemInfoWnd.m_ItemInfo.GetComponent<ItemInfoCollection>();
        InfoCollection.m_ItemName.Text = string.Empty;
        InfoCollection.m_ItemType.Text = string.Empty;
        InfoCollection.m_ItemRefine.Text = string.Empty;
        InfoCollection.m_ItemLevel.Text = string.Empty;
        InfoCollection.m_ItemWeight.Text = string.Empty;
        m_ItemInfoWnd.m_EquipmentCommentsContainer.Text = string.Empty;
        m_ItemInfoWnd.m_NormalCommentsContainer.Text = string.Empty;

        if (GData.Self == null)
            return;

        if (m_SelectedItem == null || 
            m_SelectedItem.m_Item == null || 
            m_SelectedItem.m_Item.GetItemDBData() == null)
        {
            ItemIcon.SetIcon(16);
            InfoCollection.m_IconDrop.SetIcon(16);
            InfoCollection.m_IconStorage.SetIcon(16);
            InfoCollection.m_IconTrade.SetIcon(16);
            InfoCollection.m_IconBoy.SetIcon(16);
            InfoCollection.m_IconGirl.SetIcon(16);
            m_ItemInfoWnd.m_UseButton.gameObject.SetActive(false);
            m_ItemInfoWnd.m_ItemInfoDetail.gameObject.SetActive(false);
        }
        else
        {
            m_ItemInfoWnd.m_UseButton.gameObject.SetActive(true);
            m_ItemInfoWnd.m_ItemInfoDetail.gameObject.SetActive(true);
            // Each restriction flag shows icon 1002 when set and icon 1001 when not.
            InfoCollection.m_IconDrop.SetIcon((uint)(m_SelectedItem.m_Item.IsNoDelete() == true ? 1002 : 1001));
            InfoCollection.m_IconStorage.SetIcon((uint)(m_SelectedItem.m_Item.IsNoStored() == true ? 1002 : 1001));
            InfoCollection.m_IconTrade.SetIcon((uint)(m_SelectedItem.m_Item.IsNoTrade() == true ? 1002 : 1001));
            
            // A non-empty proto name is placed before the item name, with a space between them.
            if (m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
            {
                InfoCollection.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
            }
            else
            {
                InfoCollection.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() + ' ' + 
                    m_SelectedItem.m_Item.GetItemName();
            }

            // The type text is the quality string, when quality is above 0, followed by the string
            // at item type plus 16.
            if (m_SelectedItem.m_Item.GetItemQuality() > 0)
            {
                InfoCollection.m_ItemType.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(
                    (uint)m_SelectedItem.m_Item.GetItemQuality()).pString;
            }

            InfoCollection.m_ItemType.Text += _GAMEDATA_<uint, _STRINGDATA_>.GetData(
                (uint)(m_SelectedItem.m_Item.GetItemType() + 16)).pString;

            int iGender = 2;
            int iJob = 0;
            int iLevel = 0;
            int iRefine = 0;
            int iRing = 0;
            // LimitReturn fills in the level, gender, job and ring limits and returns whether the
            // item counts as equipment; iGender starts at 2 before the call.
            isEquipment = _ITEMDATA_.LimitReturn(m_SelectedItem.m_Item.GetItemData(), ref iLevel, ref iGender, ref iJob, ref iRing);
            
            iRefine = m_SelectedItem.m_Item.GetItemRefine();

            UIButton ItemUseButton = m_ItemInfoWnd.m_UseButton;
            // Items that cannot be stored get no use button; otherwise its icon and label depend
            // on where the item sits, backpack or storage.
            if (m_SelectedItem.m_Item.IsNoStored() == true)
            {
                m_ItemInfoWnd.m_UseButton.gameObject.SetActive(false);
            }
            else
            {
                if (m_SelectedItem.m_Item.GetItemDBData().cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE)
                {
                    ItemUseButton.SetIcon(1507);
                    ItemUseButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(816).pString;
                }
                else if (m_SelectedItem.m_Item.GetItemDBData().cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE)
                {
                    ItemUseButton.SetIcon(1508);
                    ItemUseButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(815).pString;
                }
            }

            // Delete button: hidden for undeletable items and for items in storage; otherwise its
            // label depends on whether the recycle value is above 0. The method's last line sets
            // it hidden again, whatever is chosen here.
            if (m_SelectedItem.m_Item.IsNoDelete() == true || 
                m_SelectedItem.m_Item.GetItemStorageType() == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE)
            {
                m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(false);
            }
            else
            {
                m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(true);
                
                ItemUseButton = m_ItemInfoWnd.m_DeleteButton;
                if (m_SelectedItem.m_Item.GetItemRecycle() <= 0)
                {
                    ItemUseButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(273).pString;
                }
                else
                {
                    ItemUseButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(274).pString;
                }

                ItemUseButton.SetIcon(1012);
            }
            
            ItemUseButton = m_ItemInfoWnd.m_ItemInfoDetail;
            ItemUseButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(278).pString;

            if (isEquipment)
            {
                _JOBDATA_ CurrentJob = _GAMEDATA_<uint, _JOBDATA_>.GetData(GData.Self.JobData.id);
                // For equipment whose type is job-limited and whose job flag matches the player's
                // job, the detail button text becomes three strings joined together.
                if (_ITEMDATA_.IsJobLimitedEquipment(m_SelectedItem.m_Item.GetItemType()) == true &&
                    (CurrentJob.uFlag & _ITEMDATA_.WeaponJobFlagTransform(m_SelectedItem.m_Item.GetItemType())) != 0)
                {
                    ItemUseButton.Text = 
                        _GAMEDATA_<uint, _STRINGDATA_>.GetData(275).pString +
                        _GAMEDATA_<uint, _STRINGDATA_>.GetData(277).pString +
                        _GAMEDATA_<uint, _STRINGDATA_>.GetData(271).pString;
                }

                GData.dataLoadManager.ResetStringBuilder();
                GData.dataLoadManager.m_DataLoadStringBuilder.AppendLine(m_SelectedItem.m_Item.GetItemCommemt());
            }

            DB_ITEM_DATA ItemDBData = m_SelectedItem.m_Item.GetItemDBData();
            _ITEMDATA_ ItemData = m_SelectedItem.m_Item.GetItemData();

            UIListItemContainer AttrNormalComments = m_ItemInfoWnd.m_EquipmentCommentsContainer;
            
            // The same attribute text goes into both comment containers; only one of them is shown
            // at the end, chosen by isEquipment.
            string strAttr = ItemWnd.GetAttrWithText(ItemData, ItemDBData);
            m_ItemInfoWnd.m_NormalCommentsContainer.Text = strAttr;
            AttrNormalComments.Text = strAttr;
            
            if (iRefine > 0)
                InfoCollection.m_ItemRefine.Text = '+' + iRefine.ToString();

            // Levels of 0 or less are shown as LV 1.
            if (iLevel <= 0)
                iLevel = 1;
            InfoCollection.m_ItemLevel.Text = "LV " + iLevel.ToString();

            InfoCollection.m_ItemWeight.Text = m_SelectedItem.m_Item.GetItemWeight().ToString();

            // Gender values other than these three leave both gender icons as they were.
            if (iGender == (int)_ITEMDATA_.GENDER.BOTH)
            {
                InfoCollection.m_IconBoy.SetIcon(1009);
                InfoCollection.m_IconGirl.SetIcon(1008);
            }
            else if (iGender == (int)_ITEMDATA_.GENDER.MALE)
            {
                InfoCollection.m_IconBoy.SetIcon(1009);
                InfoCollection.m_IconGirl.SetIcon(16);
            }
            else if (iGender == (int)_ITEMDATA_.GENDER.FEMALE)
            {
                InfoCollection.m_IconBoy.SetIcon(16);
                InfoCollection.m_IconGirl.SetIcon(1008);
            }
            
            uint ItemIconID = 0;
            // Items for both genders with two or more icons use the player's gender as the index;
            // an item with a single icon uses it as is; any other case sets icon 0.
            if (m_SelectedItem.m_Item.GetItemData().uIcons.Length >= 2 && iGender == (int)_ITEMDATA_.GENDER.BOTH)
            {
                ItemIconID = m_SelectedItem.m_Item.GetItemData().uIcons[(int)GData.PlayerParams.Gender];
            }
            else if (m_SelectedItem.m_Item.GetItemData().uIcons.Length == 1)
            {
                ItemIconID = m_SelectedItem.m_Item.GetItemData().uIcons[0];
            }

            ItemIcon.SetIcon(ItemIconID);
        }

        m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(isEquipment);
        m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(!isEquipment);
        m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the bank for account storage only; other storage types return right after the confirm
    /// window is hidden. A null field clears m_Owner and stops. The first NPC seen is kept in
    /// m_Owner, and a call for a different NPC id returns before anything is built. Gold is
    /// refreshed after InitStorageData because the bank gold total is rebuilt there.
    /// </summary>
    public void Init(DB_ITEM_DATA[] Itemdatas, byte cStorageType, Solleren.FieldTasks.FieldTask field, uint uTotalVaildStorage)
    {
        m_BankConfirmWnd.gameObject.SetActive(false);

        if (cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE)
        {
            // The grid array is created on first use; InitStorageData refills every cell.
            if (m_CurrentBankItems == null)
                m_CurrentBankItems = new BankItem[100];
        }
        else
        {
            return;
        }

        Solleren.Characters.NPCCharacter Owner = null;

        if (field != null)
        {
            Owner = (Solleren.Characters.NPCCharacter)field.NPCObjectList.FindById(field.ContorolNPCID);
        }
        else
        {
            m_Owner = null;
            return;
        }

        if (m_Owner == null)
        {
            m_Owner = Owner;
        }

        if (Owner.Id != m_Owner.Id)
            return;

        InitPackageData(field);
        InitStorageData(Itemdatas, cStorageType, uTotalVaildStorage);

        UpdateGoldCount();

        InfoUpdate();
    }

    /// <summary>
    /// Snap callbacks are registered only for lists that have a slider, since the callbacks only
    /// adjust the slider.
    /// </summary>
    void Start()
    {
        if (m_PackageContainer != null &&
            m_PackageContainer.m_ListData != null &&
            m_PackageContainer.m_ListData.slider != null)
        {
            m_PackageContainer.m_ListData.AddItemSnappedDelegate(PackageContainerSnappedItemActive);
        }
        if (m_StorageContainer != null &&
            m_StorageContainer.m_ListData != null &&
            m_StorageContainer.m_ListData.slider != null)
        {
            m_StorageContainer.m_ListData.AddItemSnappedDelegate(StorageContainerSnappedItemActive);
        }
    }

    /// <summary>
    /// Deletes the selected cell's item when it has a database record, then clears the selection
    /// and redraws the panel in its empty state.
    /// </summary>
    public void DeleteItem()
    {
        if (m_SelectedItem == null)
            return;

        if (m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
            return;

        m_SelectedItem.Delete();
        m_SelectedItem = null;

        InfoUpdate();
    }

    /// <summary>
    /// Same as DeleteItem, but calls Use on the cell.
    /// </summary>
    public void UseItem()
    {
        if (m_SelectedItem == null)
            return;

        if (m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
            return;

        m_SelectedItem.Use();
        m_SelectedItem = null;

        InfoUpdate();
    }

    /// <summary>
    /// Opens the transfer dialog for item id 0x100, using its backpack total from ItemWnd and its
    /// bank total from m_ItemTotalCount. Missing counts are treated as 0, and when both are 0 the
    /// dialog stays closed. The selection is cleared first.
    /// </summary>
    public void CallTradeConfirm()
    {
        m_SelectedItem = null;
        
        uint CashCount = 0;

        if (ItemWnd.g_ItemTotalCount.TryGetValue(0x100, out CashCount) == false)
            CashCount = 0;
        
        uint BankCashCount = 0;

        if (m_ItemTotalCount.TryGetValue(0x100, out BankCashCount) == false)
            BankCashCount = 0;

        if (BankCashCount == 0 && CashCount == 0)
            return;

        m_BankConfirmWnd.gameObject.SetActive(true);
        // Backpack amount passed as negative and bank amount as positive; the casts to int assume
        // each count fits in an int.
        m_BankConfirmWnd.SlideValueInitial(-1 * (int)(CashCount), (int)BankCashCount, 0);
    }
}
