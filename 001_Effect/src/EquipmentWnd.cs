/*
 * Runs the equipment window: a scroll list of inventory equipment filtered by slot category, an
 * avatar panel of worn slots, and an info panel for the selected entry. Refreshing is deferred:
 * OnEnable, slot taps and a successful use set m_bNeedUpdate, and the next Update calls Init,
 * which rebuilds the avatar slots and the list through AddItemSelects and EquipmentItemAddTo. The
 * filter is a bit mask in m_uSelectEquipmentFlag with one g_uFlagList bit per EQUIPMENTTYPE. List
 * entries (EquipmentButton) and avatar slots (EquipmentButtonEx) write the selection and the
 * filter back into this window. Start must run before Init does any work, since Start sets
 * m_bIsInit and wires the avatar slots.
 */
#region USING
using UnityEngine;
using Oblefen.GameData;

using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.Characters;
using Solleren.FieldTasks;
#endregion
public class EquipmentWnd : MonoBehaviour
{
    /// <summary>
    /// Order matters: each value is both the avatar slot index and the g_uFlagList index, and
    /// LENGTH counts the twelve categories.
    /// </summary>
    public enum EQUIPMENTTYPE
    {
        EQUIPMENTTYPE_HELMET, 
        EQUIPMENTTYPE_ARMOR, 
        EQUIPMENTTYPE_GLOVES, 
        EQUIPMENTTYPE_BOOTS, 
        EQUIPMENTTYPE_ACCESSORIES, 
        EQUIPMENTTYPE_MAINHAND,
        EQUIPMENTTYPE_OFFHAND, 
		EQUIPMENTTYPE_OUTLOOKHEAD, 
		EQUIPMENTTYPE_OUTLOOKMASK,
		EQUIPMENTTYPE_OUTLOOKBACK, 
		EQUIPMENTTYPE_OUTLOOKRIDE,
		EQUIPMENTTYPE_OUTLOOKSUIT,
        LENGTH
    }
    /// <summary>
    /// Label string id for each avatar slot, indexed by EQUIPMENTTYPE in Start.
    /// </summary>
    protected static uint[] g_uStringIndex = new uint[] 
    {
        2523,
        2520,
        2522,
        2521,
        2519,
        2524,
        2525,
        2527,
        2528,
        2526, 
        2529, 
        2530 
    };

    /// <summary>
    /// Entry i is 1 &lt;&lt; i and belongs to EQUIPMENTTYPE value i; EquipmentButtonEx indexes it
    /// by its button type, and EquipmentItemAddTo by the slot-table value minus 2.
    /// </summary>
    public static uint[] g_uFlagList = new uint[] 
    {
        0x0000000001,
        0x0000000002,
        0x0000000004,
        0x0000000008,
        0x0000000010,
        0x0000000020,
        0x0000000040,
        0x0000000080,
        0x0000000100,
        0x0000000200,
        0x0000000400,
        0x0000000800
    };
	
	[HideInInspector]
    public FieldTask m_FieldTask;

    [HideInInspector]
    public EquipmentButton m_SelectedItem;

    public EquipmentAvatarPreviewRoom m_AvatarPreviewRoom;

    public ItemInfoSimpleWnd m_ItemInfoSimpleWnd;
    
    public UIButton m_CommandButton;
	
    public UIScrollList m_EquipmentSelectList;
    
    /// <summary>
    /// Controlled NPC fetched in Init; its job flags decide which job-limited items are listed and
    /// usable.
    /// </summary>
    protected NPCCharacter m_Owner;

    /// <summary>
    /// Read and cleared by Update, so any number of requests in one frame cause a single rebuild.
    /// </summary>
    protected bool m_bNeedUpdate;

    // Widget button
    private bool m_bShow;
    /// <summary>
    /// Set in Start; Init does nothing until it is true.
    /// </summary>
    protected bool m_bIsInit;
    // scrollList값 변경하기
    public void SnappedItemActive(IUIListObject SnappedItem)
    {
        if (m_EquipmentSelectList == null)
        {
            return;
        }

        // Walks from Count down to 0, skipping indexes for which GetItem returns null, and
        // restores normal scale on every entry except the snapped one.
        for (int i = m_EquipmentSelectList.Count; i > -1; i--)
        {
            IUIListObject pItem = m_EquipmentSelectList.GetItem(i);
            if (pItem == null)
            {
                continue;
            }

            if (pItem != SnappedItem)
            {
                pItem.transform.localScale = Vector3.one;
            }
        }

        if (m_SelectedItem != null)
        {
            // The selected entry is shown at 1.1 scale, whichever item snapped.
            m_SelectedItem.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        UISliderEx pySlider = null;

        if (m_EquipmentSelectList.slider != null)
        {
            if ((pySlider = m_EquipmentSelectList.slider as UISliderEx) != null)
            {
                // The slider range follows the current entry count.
                pySlider.LargeValue = m_EquipmentSelectList.Count;
                pySlider.Setup();
            }
        }
    }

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
    }
    
    /// <summary>
    /// Toggles between shown and hidden using the m_bShow state.
    /// </summary>
    public void ObjShow()
    {
        if (m_bShow)
        {
            this.ObjShow(false);
        }
        else
        {
            this.ObjShow(true);
        }
    }
    // end Widget button

    // Widget Flag 
    public bool FlagCheck(uint uFlag)
    {
        // True only when the whole mask equals uFlag, not when the bit is merely set.
        if (m_uSelectEquipmentFlag == uFlag)
        {
            return true;
        }

        return false;
    }

    public void ResetFlag()
    {
        m_uSelectEquipmentFlag = 0;
    }

    /// <summary>
    /// Bits are added before they are removed, so a bit present in both arguments ends up cleared.
    /// </summary>
    public void ModifyFlag(uint uAdd, uint uRemove)
    {
        m_uSelectEquipmentFlag |= uAdd;
        m_uSelectEquipmentFlag &= ~uRemove;
    }

    protected uint m_uSelectEquipmentFlag;

    // ~Widget Flag 

    protected void Init()
    {
        if (m_bIsInit == false)
        {
            return;
        }

        if (m_FieldTask == null)
        {
            m_FieldTask = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
        }

        if (m_Owner == null)
        {
            m_Owner = m_FieldTask.GetContorolNPC();
        }

        // A zero mask (after OnEnable or ResetFlag) means the default filter: every category bit
        // except index 10 (OUTLOOKRIDE), that is 0x3FF | 0x800 = 0xBFF.
        if (m_uSelectEquipmentFlag == 0)
        {
            this.ModifyFlag(
                g_uFlagList[0] | g_uFlagList[1] | g_uFlagList[2] | g_uFlagList[3] | g_uFlagList[4] | g_uFlagList[5] | g_uFlagList[6] | g_uFlagList[7] | g_uFlagList[8] | g_uFlagList[9] | g_uFlagList[11], 0);
        }

        AddItemSelects();

        UISliderEx pySlider = null;
        if (m_EquipmentSelectList.slider != null)
        {
            if ((pySlider = m_EquipmentSelectList.slider as UISliderEx) != null)
            {
                // The slider is set up again after the list is rebuilt so it matches the new
                // entries.
                pySlider.ReSetup();
            }
        }
    }

    public void OnUse()
    {
        if (m_SelectedItem == null)
        {
            return;
        }

        // On success the selection is dropped and the window rebuilds on the next frame.
        if (m_SelectedItem.Use(m_Owner.JobData))
        {
            m_SelectedItem = null;
            m_bNeedUpdate = true;
        }
    }

    protected void AddItemSelects()
    {
        // All avatar slots are emptied first; only slots whose worn item appears in the package
        // are filled again below.
        foreach (EquipmentButtonEx iter in m_AvatarPreviewRoom.m_EquipmentSlots)
        {
            iter.SelfUpdate(null);
        }

        // ClearList(true) empties the scroll list before every package record is offered to the
        // filter.
        m_EquipmentSelectList.ClearList(true);
        foreach (DB_ITEM_DATA iter in ItemWnd.g_ItemPackage.Values)
        {
            this.EquipmentItemAddTo(iter, m_uSelectEquipmentFlag);
        }
    }

    private void EquipmentItemAddTo(DB_ITEM_DATA SlotData, uint uFlag)
    {
        // Slot 0 and slots 14 to 25 are neither shown on the avatar nor listed.
        if (0 == SlotData.nSlot || (14 <= SlotData.nSlot && 25 >= SlotData.nSlot))
        {
            return;
        }

        _ITEMDATA_ ItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(SlotData.uItemID);
        if (ItemData == null)
        {
            return;
        }

        // Worn slots 2 to 13 map to avatar index nSlot - 2; for example, slot 5 fills
        // EQUIPMENTTYPE_BOOTS at index 3. This runs before filtering, so worn items show on the
        // avatar whatever the filter.
        if (SlotData.nSlot >= 2 && SlotData.nSlot <= 13 && m_AvatarPreviewRoom.m_EquipmentSlots.Length > SlotData.nSlot - 2
            && m_AvatarPreviewRoom.m_EquipmentSlots[SlotData.nSlot - 2] != null)
        {
            m_AvatarPreviewRoom.m_EquipmentSlots[SlotData.nSlot - 2].SelfUpdate(SlotData);
        }

		// A negative slot-table value means the item type has no equipment category, so it is
		// never listed.
		int iFilter = _ITEMDATA_.EquipmentsSlotTable(ItemData.cType);
		if( iFilter < 0 )
		{
			return;
		}

        // Defaults for LimitReturn: 2 means no gender limit, and an upper level of 0 means no
        // upper limit.
        int iSex = 2, iRace = 0, iGradeLimit = 0, iToGradeLimit = 0;
        _ITEMDATA_.LimitReturn(ItemData, ref iGradeLimit, ref iSex, ref iRace, ref iToGradeLimit);

        // The category bit is the table value minus 2; for example, value 7 tests g_uFlagList[5]
        // (0x20, MAINHAND) against the current mask.
        if ((g_uFlagList[iFilter - 2] & uFlag) == 0)
        {
            return;
        }

        // Items outside the level range are left out; for example, at level 30 an item limited to
        // levels 20 to 25 is skipped.
        if (GData.PlayerParams.Level < iGradeLimit || (0 != iToGradeLimit && iToGradeLimit < GData.PlayerParams.Level))
        {
            return;
        }

        if (_ITEMDATA_.IsJobLimitedEquipment(ItemData.cType) && (_ITEMDATA_.WeaponJobFlagTransform(ItemData.cType) & m_Owner.JobData.uFlag) == 0)
		{
			return;
		}

        // Each entry is a fresh copy of the EquipmentContainer prefab; its parent is set before
        // SelfUpdate so later taps reach this window.
        GameObject ListInvenItem = GData.dataLoadManager.LoadObjectWithCopy("EquipmentContainer", "Data/GUI/ItemWnd/");
        EquipmentButton ListInvenItem_script = ListInvenItem.GetComponent<EquipmentButton>();
        ListInvenItem_script.m_ParentObject = this.gameObject;
        ListInvenItem_script.SelfUpdate(SlotData);

        // Widget Api
        m_EquipmentSelectList.AddItem(ListInvenItem.GetComponent<UIListItemContainer>());
    }

    public void InfoUpdate()
    {
        // Fills the info panel for m_SelectedItem; it only writes fields and returns early without
        // a selection, so callers run Initialize first to clear old values.
        UIButton pItemInfoIcon = m_ItemInfoSimpleWnd.m_ItemInfo;
        ItemInfoCollectionSimple pItemInfoCollection = pItemInfoIcon.GetComponent<ItemInfoCollectionSimple>();

        if (GData.Self == null)
        {
            return;
        }

        if (m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemData() == null)
        {
            return;
        }

        // A non-empty prototype name is put before the item name with a space between them.
        if (m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
        {
            pItemInfoCollection.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
        }
        else
        {
            pItemInfoCollection.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() + " " + m_SelectedItem.m_Item.GetItemName();
        }

        pItemInfoCollection.m_ItemType.Text = string.Empty;
        if (m_SelectedItem.m_Item.GetItemQuality() > 0)
        {
            // The type text is the quality string (looked up by the quality value) followed by the
            // string whose id is the item type plus 16.
            pItemInfoCollection.m_ItemType.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_SelectedItem.m_Item.GetItemQuality()).pString;    
        }

        pItemInfoCollection.m_ItemType.Text += _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)(m_SelectedItem.m_Item.GetItemType() + 16)).pString;

        int iSex = 2, iRace = 0, iGradeLimit = 0, iToGradeLimit = 0;
        _ITEMDATA_.LimitReturn(m_SelectedItem.m_Item.GetItemData(), ref iGradeLimit, ref iSex, ref iRace, ref iToGradeLimit);
        // Refined equipment shows "+n", pets show "LV" and their level, and anything else clears
        // the refine text.
        if (_ITEMDATA_.IsEquipment(m_SelectedItem.m_Item.GetItemData().cType) && m_SelectedItem.m_Item.GetItemDBData().GetParam_Equip_Refine() > 0)
        {
            pItemInfoCollection.m_ItemRefine.Text = "+" + m_SelectedItem.m_Item.GetItemDBData().GetParam_Equip_Refine();
            m_ItemInfoSimpleWnd.m_CommentsContainer.spriteText.color = new Color(0f, 128f, 0f, 255f);
        }
        else if (_ITEMDATA_.IsPet(m_SelectedItem.m_Item.GetItemData().cType))
        {
            pItemInfoCollection.m_ItemRefine.Text = "LV" + m_SelectedItem.m_Item.GetItemDBData().GetParam_Pet_Level();
            m_ItemInfoSimpleWnd.m_CommentsContainer.spriteText.color = Color.green;
        }
        else
        {
            pItemInfoCollection.m_ItemRefine.Text = string.Empty;
            m_ItemInfoSimpleWnd.m_CommentsContainer.spriteText.color = Color.black;
        }
        
        // iSex 2 sets both gender icons, 1 sets only m_IconBoy and 0 sets only m_IconGirl; any
        // other value leaves both icons as they were.
        if (2 == iSex)
        {
            pItemInfoCollection.m_IconBoy.SetIcon(1009);
            pItemInfoCollection.m_IconGirl.SetIcon(1008);
        }
        else if (1 == iSex)
        {
            pItemInfoCollection.m_IconBoy.SetIcon(1009);
            pItemInfoCollection.m_IconGirl.SetIcon(16);
        }
        else if (0 == iSex)
        {
            pItemInfoCollection.m_IconBoy.SetIcon(16);
            pItemInfoCollection.m_IconGirl.SetIcon(1008);
        }
        

        uint uIcon = 16;
        if (m_SelectedItem.m_Item.GetItemData().uIcons != null && m_SelectedItem.m_Item.GetItemData().uIcons.Length > 0)
        {
            // Same gender-indexed icon rule as the list entries, but driven by the sex value from
            // LimitReturn.
            if (m_SelectedItem.m_Item.GetItemData().uIcons.Length >= 2 && iSex == 2)
            {
                uIcon = m_SelectedItem.m_Item.GetItemData().uIcons[GData.PlayerParams.Gender];
            }
            else
            {
                uIcon = m_SelectedItem.m_Item.GetItemData().uIcons[0];
            }
        }

		GData.dataLoadManager.ResetStringBuilder();
        DB_ITEM_DATA ThisItemData = m_SelectedItem.m_Item.GetItemDBData();

        _ITEMDATA_ ItemProtoData = m_SelectedItem.m_Item.GetItemData();

        {
            m_ItemInfoSimpleWnd.m_CommentsContainer.Text = ItemWnd.GetAttrWithText(ItemProtoData, ThisItemData);
		}

        int iNeedSlot = 0;
        _ITEMDATA_.SlotsReturn(ItemProtoData, ref iNeedSlot);

        // The first iNeedSlot frames get icon 1003 and the rest get 1004; for example, 2 slots
        // across 4 frames give 1003, 1003, 1004, 1004.
        for (int i = 0; i < m_ItemInfoSimpleWnd.m_GemFrame.Length; i++)
        {
            if (i < iNeedSlot)
            {
                m_ItemInfoSimpleWnd.m_GemFrame[i].SetIcon(1003);
            }
            else
            {
                m_ItemInfoSimpleWnd.m_GemFrame[i].SetIcon(1004);
            }
        }

        for (int i = 0; i < m_ItemInfoSimpleWnd.m_GemIcon.Length; i++)
        {
            // A positive gem id shows that gem's name and first icon; zero or less clears the
            // socket.
            int iGemItemId = ThisItemData.GetParam_Equip_Gem(i);
            if (iGemItemId > 0)
            {
                _ITEMDATA_ GemItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)iGemItemId);
                m_ItemInfoSimpleWnd.m_GemIcon[i].Text = GemItemData.pName;
                if (GemItemData.uIcons.Length > 0)
                {
                    m_ItemInfoSimpleWnd.m_GemIcon[i].SetIcon(GemItemData.uIcons[0]);
                }
            }
            else
            {
                m_ItemInfoSimpleWnd.m_GemIcon[i].Text = string.Empty;
                m_ItemInfoSimpleWnd.m_GemIcon[i].SetIcon(16);
            }
        }

        pItemInfoIcon.SetIcon(uIcon);

        // The command button shows only inside the level range and for a matching gender or no
        // gender limit; an upper limit of 0 means no upper level limit.
        if (GData.PlayerParams.Level >= iGradeLimit && (0 == iToGradeLimit || GData.PlayerParams.Level <= iToGradeLimit))
        {
            if (iSex == 2 || GData.PlayerParams.Gender == iSex)
            {
                m_CommandButton.gameObject.SetActive(true);
            }
            else
            {
                m_CommandButton.gameObject.SetActive(false);
            }
        }
        else
        {
            m_CommandButton.gameObject.SetActive(false);
        }

        _STRINGDATA_ pCommandString;
        // Worn items (slots 2 to 13) use string 280 for the button text, and all others use string
        // 271.
        if (m_SelectedItem.m_Item.GetItemSlot() >= 2 && m_SelectedItem.m_Item.GetItemSlot() <= 13)
        {
            pCommandString = _GAMEDATA_<uint, _STRINGDATA_>.GetData(257 + 23);
        }
        else
        {
            pCommandString = _GAMEDATA_<uint, _STRINGDATA_>.GetData(257 + 14);
        }

        if (pCommandString == null)
        {
            // If the string is missing, the button keeps its previous text.
            return;
        }
        m_CommandButton.Text = pCommandString.pString;
    }

    public void SetNeedUpdate()
    {
        // The rebuild waits for the next Update.
        m_bNeedUpdate = true;
    }
    
    private void Awake()
    {
        if (m_FieldTask == null)
        {
            m_FieldTask = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
        }
        // Passes the field task's character creator to the preview room.
        m_AvatarPreviewRoom.m_CharacterCreator = m_FieldTask.CharacterCreator;
    }

    private void Start()
    {
        if (m_EquipmentSelectList != null && m_EquipmentSelectList.slider != null)
        {
            // The snap callback is registered only when the list has a slider.
            m_EquipmentSelectList.AddItemSnappedDelegate(SnappedItemActive);
        }
        m_bIsInit = true;
        // Wires each existing avatar slot with this window, its EQUIPMENTTYPE and its label, and
        // shows the fallback icon until Init fills it.
        for (int i = 0; i < g_uFlagList.Length; ++i )
        {
            if (m_AvatarPreviewRoom != null && m_AvatarPreviewRoom.m_EquipmentSlots != null && m_AvatarPreviewRoom.m_EquipmentSlots.Length > i
                && m_AvatarPreviewRoom.m_EquipmentSlots[i] != null)
            {
                m_AvatarPreviewRoom.m_EquipmentSlots[i].m_ParentObject = this.gameObject;
                m_AvatarPreviewRoom.m_EquipmentSlots[i].m_ButtonType = (EQUIPMENTTYPE)i;

                UIButton pySlotButton = m_AvatarPreviewRoom.m_EquipmentSlots[i].gameObject.GetComponent<UIButton>();
                // widget button
                pySlotButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(g_uStringIndex[i]).pString;

                pySlotButton.SetIcon(16);
            }
        }
    }

    private void Update()
    {
        if (m_bNeedUpdate)
        {
            this.Init();
            // Cleared after Init, so a request made during Init itself is dropped.
            m_bNeedUpdate = false;
        }
    }

    public void Initialize()
    {
        UIButton pItemInfoIcon = m_ItemInfoSimpleWnd.m_ItemInfo;

        ItemInfoCollectionSimple pItemInfoCollection = pItemInfoIcon.GetComponent<ItemInfoCollectionSimple>();

        pItemInfoCollection.m_ItemName.Text = string.Empty;
        pItemInfoCollection.m_ItemType.Text = string.Empty;
        pItemInfoCollection.m_ItemRefine.Text = string.Empty;
        m_ItemInfoSimpleWnd.m_CommentsContainer.Text = string.Empty;

        pItemInfoIcon.SetIcon(16);

        // Indexes m_GemIcon with the same i, so m_GemIcon needs at least as many entries as
        // m_GemFrame.
        for (int i = 0; i < m_ItemInfoSimpleWnd.m_GemFrame.Length; ++i)
        {
            m_ItemInfoSimpleWnd.m_GemFrame[i].SetIcon(1004);
            m_ItemInfoSimpleWnd.m_GemIcon[i].SetIcon(16);
            m_ItemInfoSimpleWnd.m_GemIcon[i].Text = string.Empty;
        }
        
        pItemInfoCollection.m_IconBoy.SetIcon(16);
        pItemInfoCollection.m_IconGirl.SetIcon(16);
        // The command button stays hidden until InfoUpdate finds the item usable.
        m_CommandButton.gameObject.SetActive(false);
    }
    
    private void OnEnable()
    {
        // A zero mask makes the next Init apply the default filter, so each opening starts with
        // the full list and no selection.
        this.ResetFlag();
        m_SelectedItem = null;
        this.Initialize();
        m_bNeedUpdate = true;
    }

    private void CloseButton()
    {
       
        this.transform.parent.GetComponent<MainStatus>().OpenEquipmentWnd();
    }
}
