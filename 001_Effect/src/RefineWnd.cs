/*
 * Drives an equipment-upgrade window. The player places an equipment item and then one of a refine
 * stone, pliers or a gem, with an optional medium, and presses a single button to refine or embed.
 * Each placed item is kept only as its inventory slot number, with EMPTY_SLOT_NUM meaning nothing
 * is placed, and is read again through ItemWnd.GetItemBySlot whenever it is needed. The Set
 * methods fill a slot and its icons and the Drop methods clear them; most of them finish by
 * calling RenewBtnExecute, which chooses the button's action and price and stores the action in
 * m_bExecuteState. Execute checks currency and item compatibility for that action and posts a
 * request packet, and UpdateRefineWnd brings the slots back in line with the inventory.
 */
using Solleren.Network.Protocols.Structure;
using Oblefen.GameData;
using UnityEngine;

/// <summary>
/// The window shares one ItemWnd through m_itemWnd. The Drop methods clear that window's selection,
/// and CloseRefineWnd restores it.
/// </summary>
public class RefineWnd : MonoBehaviour 
{
    public GameObject m_ParentObject;
    public ItemWnd m_itemWnd;
    public UIButton m_ItemInfo;
    public UIButton m_RefineButton;
    public UIButton m_CancelButton;
    public UIButton m_IconEquip;
    public UIButton m_IconRefineStone;
    public UIButton m_IconMedium;
    /// <summary>
    /// m_GemFrame and m_GemIcon are indexed in parallel, and position i shows the equipment's gem
    /// i.
    /// </summary>
    public UIButton[] m_GemFrame;
    /// <summary>
    /// Start indexes m_GemIcon over the length of m_GemFrame, and SetGemTextColor indexes positions
    /// 1 to 4 directly. This array therefore needs at least as many entries as m_GemFrame, and at
    /// least four.
    /// </summary>
    public UIButton[] m_GemIcon;
    public SpriteText m_TextPercent;
    public SpriteText m_TextRefineStoneInfo;
    public SpriteText m_TextMediumInfo;

    public SpriteText m_displayPrice;

    public SpriteText m_TextAvoidDestory;
    public SpriteText m_TextAvoidDecrease;

    private int m_nMaxRefineLevel = 15;
    /// <summary>
    /// Slot number that means no item is placed. The slot fields below are compared with it before
    /// the item in that slot is looked up.
    /// </summary>
    private const int EMPTY_SLOT_NUM = 0;

    /// <summary>
    /// Inventory slot numbers of the placed equipment, refine stone, medium and pliers. The
    /// equipment, stone and medium numbers are copied into the request packets.
    /// </summary>
    private int m_nEquipSlot;
    private int m_nRefineStoneSlot;
    private int m_nMediumSlot;
    private int m_nPliersSlot;

    /// <summary>
    /// 1-based position of the embedded gem picked by DropGem1 to DropGem4 in the removal state, or
    /// 0 when none is picked. SetGemTextColor colours that position blue.
    /// </summary>
    private int m_nRemoveGemNum;
    /// <summary>
    /// Inventory slot of a gem waiting to be embedded. It shares the stone icon and text with the
    /// refine stone and the pliers.
    /// </summary>
    private int m_nGemSlot;    
    private bool m_bShow;

    /// <summary>
    /// Fixed prices shown on the button. Execute checks the embed price against currency.
    /// m_nRemovePrice is also the linear coefficient of the MYTH refine price.
    /// </summary>
    const int m_nEmbedPrice = 1000;
    const int m_nRemovePrice = 2000;

    /// <summary>
    /// Set by RenewBtnExecute from the equipment's grade and its next refine level, then compared
    /// with the player's currency in Execute.
    /// </summary>
    private int m_nRefinePrice;

    private enum ExeState
    {
        none,
        refine,
        embed,
        removeGem
    };
    /// <summary>
    /// Action the single execute button performs now. RenewBtnExecute and UpdateRefineWnd write it;
    /// Execute and DropGem1 to DropGem4 read it.
    /// </summary>
    private ExeState m_bExecuteState;

    /// <summary>
    /// The ItemWnd selection captured when an item was last placed here. CloseRefineWnd hands it
    /// back to ItemWnd.
    /// </summary>
    private ItemButton m_SelectedItem;

    void Awake() 
    {
    }

    // Use this for initialization
    void Start()
    {
        // Every gem position starts with the FRAMETOPBIG frame and a blank icon. SetEquip later
        // switches the first slot-count frames to FRAMETOP.
        for (int nCount = 0; nCount < m_GemFrame.Length; nCount++)
        {
            if (m_GemFrame[nCount] != null)
            {
                m_GemFrame[nCount].SetIcon((uint)EZUISprite.eSpriteSet.BASE_P_PAGE_FRAMETOPBIG);
                m_GemFrame[nCount].Text = "";
            }
            if (m_GemIcon[nCount] != null)
            {
                m_GemIcon[nCount].SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
            }
        }

        m_RefineButton.Text = "";
        m_TextPercent.Text = "";
        m_TextAvoidDestory.Text = "";
        m_TextAvoidDecrease.Text = "";

        // Going through the Drop methods resets the slot fields, the item info panel and the
        // button state, not only the icons.
        DropEquip();
        DropAllToolsWithoutMedium();
    }

	// Update is called once per frame
	void Update()
    {
    }

    public void ObjShow(bool bShow)
    {
        // Showing only activates the object. Hiding first drops every gem, the equipment, the
        // tools and the medium, so the window reopens empty and no slot number stays behind while
        // it is closed.
        if (bShow == true)
        {
            gameObject.SetActive(true);
            m_bShow = true;
        }
        else
        {
            DropAllGems();
            DropEquip();
            DropAllToolsWithoutMedium();
            DropMedium();
            gameObject.SetActive(false);
            m_bShow = false;
        }
    }

    /// <summary>
    /// Toggles on m_bShow, the flag that ObjShow(bool) keeps in step with the object's active
    /// state.
    /// </summary>
    public void ObjShow()
    {
        if (m_bShow == true)
            ObjShow(false);
        else
            ObjShow(true);
    }

    /// <summary>
    /// Reads the placed equipment from its slot again so the refine level and gems on screen match
    /// the inventory. If the slot is empty or no longer holds an item, the equipment and its gem
    /// display are cleared.
    /// </summary>
    public void UpdateRefineWnd()
    {
        if (m_nEquipSlot != EMPTY_SLOT_NUM && ItemWnd.GetItemBySlot(m_nEquipSlot) != null)
        {
            DB_ITEM_DATA updateEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            _ITEMDATA_ updateEquipItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(updateEquipItemDBData.uItemID);
            SetEquip(updateEquipItemDBData, updateEquipItemData, m_nEquipSlot);
        }
        else
        {
            DropAllGems();
            DropEquip();
        }

        // A refine stone that has gone from its slot clears the whole tool area and resets the
        // state, so Execute does not act on an item that is missing.
        if (ItemWnd.GetItemBySlot(m_nRefineStoneSlot) == null)
        {
            DropAllToolsWithoutMedium();
            m_bExecuteState = ExeState.none;
        }

        // A medium that has left the inventory is dropped along with its protection texts.
        if (ItemWnd.GetItemBySlot(m_nMediumSlot) == null)
        {
            DropMedium();
        }

        // The same reset applies when the pending gem has gone.
        if (ItemWnd.GetItemBySlot(m_nGemSlot) == null)
        {
            DropAllToolsWithoutMedium();
            m_bExecuteState = ExeState.none;
        }
        // Execute hides the button before posting, and showing it here allows the next action.
        // RenewBtnExecute(false) favours embedding when a gem and a stone or pliers are both set.
        m_RefineButton.gameObject.SetActive(true);
        RenewBtnExecute(false);
    }

    /// <summary>
    /// ObjShow(false) drops every placed item. The item info panel is then reactivated, and the
    /// selection saved in m_SelectedItem is restored; when none was saved, the first item is
    /// selected.
    /// </summary>
    public void CloseRefineWnd()
    {
        ObjShow(false);

        if (m_itemWnd.m_ItemInfoWnd.gameObject.activeInHierarchy == false)
        {
            m_itemWnd.m_ItemInfoWnd.gameObject.SetActive(true);
        }

        m_itemWnd.m_SelectedItem = m_SelectedItem;
        if (m_itemWnd.m_SelectedItem != null)
        {
            m_itemWnd.InfoUpdate();
        }
        else
        {
            m_itemWnd.SetSelectionToFirstItem();
        }
    }
    public void Execute()
    {
        // Currency is the total count of the currency item held in the inventory. Each branch
        // compares it with its price before any other check.
        uint itemCount = ItemWnd.GetItemTotalCount((uint)GameDefine.CurrencyID.CURRENCY_ID);
        if (m_bExecuteState == ExeState.refine)
        {
            // Example: a refine price of 635 against 600 currency shows NOT_ENOUGH_MONEY with 635
            // as its argument and sends nothing.
            if (m_nRefinePrice > itemCount)
            {
                object[] param ={ m_nRefinePrice };
                m_itemWnd.m_ItemMsgWnd.ShowMsg(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.NOT_ENOUGH_MONEY).pString, param, false);
                return;
            }

            if (m_nEquipSlot == EMPTY_SLOT_NUM || m_nRefineStoneSlot == EMPTY_SLOT_NUM)
                return;
            if (ItemWnd.GetItemBySlot(m_nEquipSlot) == null || ItemWnd.GetItemBySlot(m_nRefineStoneSlot) == null)
                return;

            _ITEMDATA_ refineStoneData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nRefineStoneSlot).uItemID);
            DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            _ITEMDATA_ eEquipData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nEquipSlot).uItemID);
            // This lookup runs only when a medium is placed. mediumData is only read inside the
            // branch below that requires a placed medium.
            _ITEMDATA_ mediumData = m_nMediumSlot != EMPTY_SLOT_NUM ? _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nMediumSlot).uItemID) : null;

            // The stone's equip type must fit the equipment. A Weapon stone needs a weapon, an
            // Armor stone needs equipment, and Both accepts either. Any other pairing shows
            // WRONG_REFINE_STONE_TYPE.
            if (!(_ITEMDATA_.IsWeapon(cEquipItemDBData.cItemType) && refineStoneData.GetReinforceEquipType() == (int)_ITEMDATA_.ReinforceEquipType.Weapon) && !(_ITEMDATA_.IsEquipment(cEquipItemDBData.cItemType) && refineStoneData.GetReinforceEquipType() == (int)_ITEMDATA_.ReinforceEquipType.Armor) && !(refineStoneData.GetReinforceEquipType() == (int)_ITEMDATA_.ReinforceEquipType.Both && (_ITEMDATA_.IsWeapon(cEquipItemDBData.cItemType) || _ITEMDATA_.IsEquipment(cEquipItemDBData.cItemType))))
            {
                m_itemWnd.m_ItemMsgWnd.ShowMsg(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.WRONG_REFINE_STONE_TYPE).pString, false);
                return;
            }

            // 레어아이템이상은 강화석으로 강화할 수 없음.
            if (eEquipData.cQuality > refineStoneData.cQuality)
            {
                m_itemWnd.m_ItemMsgWnd.ShowMsg(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.UNUSABLE_REFINE_STONE).pString, false);
                return;
            }

            // For refining, a placed medium passes only if it is a reinforce item of type
            // RESISTANT_TO_DESTROY. A RESISTANT_TO_FALL or APPROPRIATION medium, which SetMedium
            // also accepts, stops the request here.
            if (m_nMediumSlot != EMPTY_SLOT_NUM)
            {
                if (mediumData.cType != _ITEMDATA_.ITEMTYPE_REINFORCE || mediumData.GetReinforceType() != (int)REINFORCE_TYPE.RESISTANT_TO_DESTROY)
                {
                    m_itemWnd.m_ItemMsgWnd.ShowMsg(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.WRONG_MEDIUM_TYPE).pString, false);
                    return;
                }
            }

            Solleren.Network.Protocols.GameClient.GameServer.RequestRefine unRefine = new Solleren.Network.Protocols.GameClient.GameServer.RequestRefine();
            unRefine.nEquipSlot = m_nEquipSlot;
            unRefine.nRefineStoneSlot = m_nRefineStoneSlot;
            unRefine.nMediumSlot = m_nMediumSlot;
            // The button stays hidden after posting until UpdateRefineWnd or RenewBtnExecute
            // activates it again, so repeated clicks in the meantime post no second request.
            m_RefineButton.gameObject.SetActive(false);
            Solleren.NetworkTasks.NetworkTask.PostPacket(unRefine);
        }
        else if (m_bExecuteState == ExeState.embed)
        {
            if (itemCount < m_nEmbedPrice)
            {
                object[] param = { m_nEmbedPrice };
                m_itemWnd.m_ItemMsgWnd.ShowMsg(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.NOT_ENOUGH_MONEY).pString, param, false);
                return;
            }

            if (m_nGemSlot == EMPTY_SLOT_NUM || m_nMaxRefineLevel == EMPTY_SLOT_NUM)
                return;
            if (ItemWnd.GetItemBySlot(m_nEquipSlot) == null)
                return;

            _ITEMDATA_ GemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nGemSlot).uItemID);
            DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            _ITEMDATA_ eEquipData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nEquipSlot).uItemID);
            _ITEMDATA_ mediumData = m_nMediumSlot != EMPTY_SLOT_NUM ? _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nMediumSlot).uItemID) : null;
            
            // The gem's table data decides which equipment types it fits. It is checked against
            // the equipment's type.
            if (GemData.IsGemEquipType(eEquipData.cType) == false)
            {
                m_itemWnd.m_ItemMsgWnd.ShowMsg( _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.WRONG_GEM_TYPE).pString, new string[] { "" }, false);
                return;
            }

            // For embedding, only an APPROPRIATION reinforce medium is accepted. Any other medium
            // reports WRONG_GEM_TYPE.
            if (m_nMediumSlot != EMPTY_SLOT_NUM)
            {
                if (mediumData.cType != _ITEMDATA_.ITEMTYPE_REINFORCE || mediumData.GetReinforceType() != (int)REINFORCE_TYPE.APPROPRIATION)
                {
                    m_itemWnd.m_ItemMsgWnd.ShowMsg(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.WRONG_GEM_TYPE).pString, false);
                    return;
                }
            }

            // Counts gems from the first position up to the first empty one, at most 4. Gem ids
            // [12, 40, 0, 0] give a count of 2.
            int nEquipGemCount = 0;
            while (nEquipGemCount < 4 && cEquipItemDBData.GetParam_Equip_Gem(nEquipGemCount) != 0)
            {
                nEquipGemCount++;
            }

            int nSlots = 0;
            _ITEMDATA_.SlotsReturn(eEquipData, ref nSlots);

            // Refuses when the equipment has no slots or all of its slots are filled. For example,
            // with nSlots 2 and two gems present, NO_MORE_GEM_SLOT is shown with the equipment
            // name.
            if (nSlots <= 0 || nEquipGemCount >= nSlots || nEquipGemCount >= _ITEMDATA_.ITEM_MAX_SLOTSNUM)
            {
                string pString = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)STRING_INDEX.NO_MORE_GEM_SLOT).pString, (object[])new string[] { eEquipData.pName });
                m_itemWnd.m_ItemMsgWnd.ShowMsg(pString, false);
                return;
            }

            Solleren.Network.Protocols.GameClient.GameServer.RequestGemEmbedding gemEmbeding = new Solleren.Network.Protocols.GameClient.GameServer.RequestGemEmbedding();
            gemEmbeding.nGemSlot = m_nGemSlot;
            gemEmbeding.nEquipSlot = m_nEquipSlot;
            gemEmbeding.nMediumSlot = m_nMediumSlot;
            m_RefineButton.gameObject.SetActive(false);
            Solleren.NetworkTasks.NetworkTask.PostPacket(gemEmbeding);
        }
        else if (m_bExecuteState == ExeState.removeGem)
        {
        }
    }

    /// <summary>
    /// Passes embeded true, so every position is blanked without looking at the equipment and
    /// m_nGemSlot is cleared. RenewBtnExecute runs once per position.
    /// </summary>
    public void DropAllGems()
    {
        for (int nCount = 0; nCount < m_GemIcon.Length; nCount++)
        {
            DropGem((uint)(nCount + 1), true);
        }
    }

    /// <summary>
    /// In the removal state, clicking an occupied first position toggles it as the removal choice
    /// (1, or back to 0) and recolours the gems. Any other click goes to DropGem(1, false).
    /// DropGem2 to DropGem4 do the same for positions 2 to 4.
    /// </summary>
    public void DropGem1()
    {
        DB_ITEM_DATA cDBData = null;
        if (m_bExecuteState == ExeState.removeGem && m_nEquipSlot != EMPTY_SLOT_NUM)
        {
            DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            cDBData = cEquipItemDBData;
            if (cEquipItemDBData != null)
            {
                if (cDBData.GetParam_Equip_Gem(0) != 0)
                {
                    if (m_nRemoveGemNum == 1)
                    {
                        m_nRemoveGemNum = 0;
                    }
                    else
                    {
                        m_nRemoveGemNum = 1;
                    }
                    SetGemTextColor();
                    return;
                }
            }
        }
        DropGem(1, false);
    }

    /// <summary>
    /// Example: with position 3 picked, clicking an occupied second position moves the pick to 2,
    /// and a second click sets it back to 0.
    /// </summary>
    public void DropGem2()
    {
        DB_ITEM_DATA cDBData = null;
        if (m_bExecuteState == ExeState.removeGem && m_nEquipSlot != EMPTY_SLOT_NUM)
        {
            DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            cDBData = cEquipItemDBData;
            if (cEquipItemDBData != null)
            {
                if (cDBData.GetParam_Equip_Gem(1) != 0)
                {
                    if (m_nRemoveGemNum == 2)
                    {
                        m_nRemoveGemNum = 0;
                    }
                    else
                    {
                        m_nRemoveGemNum = 2;
                    }
                    SetGemTextColor();
                    return;
                }
            }
        }
        DropGem(2, false);
    
    }

    /// <summary>
    /// Same toggle for the third position. A click on an empty third position, or outside the
    /// removal state, falls through to DropGem(3, false).
    /// </summary>
    public void DropGem3()
    {
        DB_ITEM_DATA cDBData = null;
        if (m_bExecuteState == ExeState.removeGem && m_nEquipSlot != EMPTY_SLOT_NUM)
        {
            DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            cDBData = cEquipItemDBData;
            if (cEquipItemDBData != null)
            {
                if (cDBData.GetParam_Equip_Gem(2) != 0)
                {
                    if (m_nRemoveGemNum == 3)
                    {
                        m_nRemoveGemNum = 0;
                    }
                    else
                    {
                        m_nRemoveGemNum = 3;
                    }
                    SetGemTextColor();
                    return;
                }
            }
        }
        DropGem(3, false);
    }

    /// <summary>
    /// Same toggle for the fourth position, which SetGemTextColor also covers in its fixed 1 to 4
    /// loop.
    /// </summary>
    public void DropGem4()
    {
        DB_ITEM_DATA cDBData = null;
        if (m_bExecuteState == ExeState.removeGem && m_nEquipSlot != EMPTY_SLOT_NUM)
        {
            DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            cDBData = cEquipItemDBData;
            if (cEquipItemDBData != null)
            {
                if (cDBData.GetParam_Equip_Gem(3) != 0)
                {
                    if (m_nRemoveGemNum == 4)
                    {
                        m_nRemoveGemNum = 0;
                    }
                    else
                    {
                        m_nRemoveGemNum = 4;
                    }
                    SetGemTextColor();
                    return;
                }
            }
        }
        DropGem(4, false);
    }
    /// <summary>
    /// Clears only the pending gem and the shared stone icon and text. The button is not renewed
    /// here; DropAllToolsWithoutMedium renews it afterwards.
    /// </summary>
    public void DropGem()
    {
        m_nGemSlot = EMPTY_SLOT_NUM;
        m_TextRefineStoneInfo.Text = "";
        m_IconRefineStone.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
    }
    /// <summary>
    /// count is a 1-based gem position, and values outside 1 to m_GemIcon.Length do nothing. With
    /// embeded false, a position is blanked only when the placed equipment holds no gem there, so
    /// an embedded gem's icon stays. Every in-range call renews the button, favouring refine or
    /// removal, and clears ItemWnd's selection.
    /// </summary>
    public void DropGem(uint count, bool embeded)
    {
        if (count >= 1 && count <= m_GemIcon.Length)
        {
            if (embeded == true)
            {
                uint DropGemIndex = count - 1;
                m_GemFrame[DropGemIndex].Text = "";
                m_GemIcon[DropGemIndex].SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
                m_nGemSlot = EMPTY_SLOT_NUM;
            }
            else
            {
                if (m_nEquipSlot != EMPTY_SLOT_NUM)
                {
                    DB_ITEM_DATA cEquipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
                    DB_ITEM_DATA cDBData = cEquipItemDBData;
                    if (cEquipItemDBData != null)
                    {
                        if (cDBData.GetParam_Equip_Gem((int)count - 1) == 0)
                        {
                            uint DropGemIndex = count - 1;
                            m_GemFrame[DropGemIndex].Text = "";
                            m_GemIcon[DropGemIndex].SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
                            m_nGemSlot = EMPTY_SLOT_NUM;
                        }
                    }
                }
            }
            RenewBtnExecute(true);
            m_itemWnd.m_SelectedItem = null;
        }
    }
    /// <summary>
    /// Paints position m_nRemoveGemNum blue and the other positions black. With 0, all four are
    /// black.
    /// </summary>
    public void SetGemTextColor()
    {
        for (int nCount = 1; nCount <= 4; nCount++)
        {
            if (nCount != m_nRemoveGemNum)
            {
                m_GemIcon[nCount - 1].spriteText.color = Color.black;
            }
            else
            {
                m_GemIcon[nCount - 1].spriteText.color = Color.blue;
            }
            m_GemIcon[nCount - 1].spriteText.Text += "";
            
        }    
    }
    public void DropEquip()
    {
        // The equipment's name, type, refine text and gender icons are fields of this component.
        ItemInfoCollection itemInfoClt = m_ItemInfo.GetComponent<ItemInfoCollection>();

        // The stone, pliers and medium slots keep their values. The gem positions and m_nGemSlot
        // are cleared through DropAllGems below.
        m_nEquipSlot = EMPTY_SLOT_NUM;
        m_IconEquip.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);        
        m_ItemInfo.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
        m_RefineButton.Text = "";

        itemInfoClt.m_ItemName.Text = "";
        itemInfoClt.m_ItemType.Text = "";
        itemInfoClt.m_ItemRefine.Text = "";

        itemInfoClt.m_IconBoy.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
        itemInfoClt.m_IconGirl.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);


        DropAllGems();
        RenewBtnExecute(false);
        m_itemWnd.m_SelectedItem = null;
    }
    /// <summary>
    /// Clears the refine stone, pliers and pending gem together because all three share one icon
    /// and text. The medium is left in place because it pairs with any of them.
    /// </summary>
    public void DropAllToolsWithoutMedium()
    {
        if (m_nRefineStoneSlot != EMPTY_SLOT_NUM)
        {
            m_nRefineStoneSlot = EMPTY_SLOT_NUM;
        }
        if (m_nPliersSlot != EMPTY_SLOT_NUM)
        {
            m_nPliersSlot = EMPTY_SLOT_NUM;
        }
        DropGem();

        m_IconRefineStone.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
        m_TextRefineStoneInfo.Text = "";
        RenewBtnExecute(false);
        m_itemWnd.m_SelectedItem = null;
    }
    /// <summary>
    /// Clears the medium and the two protection texts it set. The button is not renewed, because
    /// the medium does not change which action is offered.
    /// </summary>
    public void DropMedium()
    {
        m_nMediumSlot = EMPTY_SLOT_NUM;
        m_IconMedium.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
        m_TextMediumInfo.Text = "";
        m_TextAvoidDecrease.Text = "";
        m_TextAvoidDestory.Text = "";
    }

	// refinewnd 가격표시에 대한 부분.
    public void RenewBtnExecute(bool bRefineOrRemoveFirst)
    {
        // Each action needs the equipment plus its own tool: refining needs a stone, removal needs
        // the pliers, embedding needs a gem. The flag settles a clash between embedding and refine
        // or removal: true keeps refine or removal, false keeps embedding. The first remaining
        // action in the order refine, embed, removal sets the label, the price text and
        // m_bExecuteState.
        bool refineOn = false;
        bool embedOn = false;
        bool removeGemOn = false;

        if (m_nEquipSlot != EMPTY_SLOT_NUM && m_nRefineStoneSlot != EMPTY_SLOT_NUM)
        {
            refineOn = true;
        }
        if (m_nEquipSlot != EMPTY_SLOT_NUM && m_nPliersSlot != EMPTY_SLOT_NUM)
        {
            removeGemOn = true;
        }
        if (m_nEquipSlot != EMPTY_SLOT_NUM && m_nGemSlot != EMPTY_SLOT_NUM)
        {
            embedOn = true;
        }
        // 두가지가 동일하게 RefineButton 에 동작하는 경우.
        // refine과 embed
        if ((refineOn || removeGemOn) == true)
        {
            if (embedOn == true)
            {
               if (bRefineOrRemoveFirst == true)
               {
                   embedOn = false;
                }
               else
               {
                    removeGemOn = false;
                    refineOn = false;
                }
            }
        }

        if (refineOn == true)
        {
            ItemObject refineItemObj = new ItemObject();
            DB_ITEM_DATA equipItemDBData = ItemWnd.GetItemBySlot(m_nEquipSlot);
            refineItemObj.SetItemDBData(equipItemDBData);
            // The price is for the next level, so an item at +2 gives itemRefine 3.
            int itemRefine = refineItemObj.GetItemRefine() + 1;
            _ITEMDATA_ equipItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemWnd.GetItemBySlot(m_nEquipSlot).uItemID);
            int priceOptionConst = 1;

            // Example for COMMON with itemRefine 3: 500 + 3*3*5 + 3*30 = 635. FREEMIUM with
            // itemRefine 1: (6000 + 75 + 390) / 8 = 808 after integer division. A grade with no
            // case leaves m_nRefinePrice at its previous value.
            switch (equipItemData.cQuality)
            {
                case (int)GameDefine.ItemGrade.COMMON:
                    m_nRefinePrice = 500 + itemRefine * itemRefine * 5 + itemRefine * 30;
                    priceOptionConst = 5;
                    break;
                case (int)GameDefine.ItemGrade.FREEMIUM:
                    m_nRefinePrice = (6000 + itemRefine * itemRefine * 75 + itemRefine * 390) / 8;
                    priceOptionConst = 3;
                    break;
                case (int)GameDefine.ItemGrade.PREMIUM:
                    m_nRefinePrice = (3000 + itemRefine * itemRefine * 75 + itemRefine * 210) / 2;
                    priceOptionConst = 3;
                    break;
                case (int)GameDefine.ItemGrade.RARE:
                    m_nRefinePrice = 3000 + itemRefine * itemRefine * 150 + itemRefine * 225;
                    priceOptionConst = 3;
                    break;
                case (int)GameDefine.ItemGrade.EQLC:
                    m_nRefinePrice = (19500 + itemRefine * itemRefine * 1300 + itemRefine * 1560) / 3;
                    priceOptionConst = 3;
                    break;
                case (int)GameDefine.ItemGrade.SSRR:
                    m_nRefinePrice = 12000 + itemRefine * itemRefine * 2400 + itemRefine * 1080;
                    priceOptionConst = 4;
                    break;
                case (int)GameDefine.ItemGrade.MYTH:
                    // MYTH with itemRefine 1: 20000 + 1*1*10000 + 1*2000 = 32000.
                    m_nRefinePrice = 20000 + itemRefine * itemRefine * 10000 + itemRefine * m_nRemovePrice;
                    priceOptionConst = 3;
                    break;
            }
            // Items that IsEquipment accepts are charged a fraction of the price. The COMMON 635
            // becomes 635 / 5 = 127; the other grades divide by 3 or 4.
            if(_ITEMDATA_.IsEquipment(equipItemDBData.cItemType))
                m_nRefinePrice = m_nRefinePrice / priceOptionConst;


            m_RefineButton.gameObject.SetActive(true);
            // The label is the string at 301 plus the action's InputStructType value. The embed
            // and removal branches use the same scheme.
            m_RefineButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)301 + (uint)GameDefine.InputStructType.REFINE).pString;
            // The #,### format inserts group separators, so 32000 shows as 32,000 G. A price of 0
            // prints no digits, leaving only G.
            m_displayPrice.Text = string.Format("{0:#,###}",m_nRefinePrice) + " G";

            m_bExecuteState = ExeState.refine;
        }
        else if (embedOn == true)
        {
            m_RefineButton.gameObject.SetActive(true);
            m_RefineButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)301 + (uint)GameDefine.InputStructType.EMBED).pString;
            m_displayPrice.Text = string.Format("{0:#,###}",m_nEmbedPrice) + " G";
            m_bExecuteState = ExeState.embed;
        }
        else if (removeGemOn == true)
        {
            m_RefineButton.gameObject.SetActive(true);
            m_RefineButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)301 + (uint)GameDefine.InputStructType.REMOVE_GEM).pString;
            m_displayPrice.Text = string.Format("{0:#,###}",m_nRemovePrice) + " G";
            m_bExecuteState = ExeState.removeGem;
        }
        else
        {
            // The button stays visible with no action ready. Execute then finds state none and
            // does nothing.
            m_RefineButton.gameObject.SetActive(true);
            m_RefineButton.Text = "";
            m_displayPrice.Text = " G";
            m_bExecuteState = ExeState.none;
        }
    }

    /// <summary>
    /// Takes the stored record, table data and slot from an inventory item object and forwards them
    /// to the full overload.
    /// </summary>
    public void SetEquip(ItemObject itemobj)
    {
        SetEquip(itemobj.GetItemDBData(), itemobj.GetItemData(), itemobj.GetItemSlot());
    }

    /// <summary>
    /// Places equipment and redraws its info panel and gem positions from the stored item record.
    /// An item count below 1 clears the equipment instead. An item that is neither weapon nor
    /// equipment is ignored, and whatever was placed before stays.
    /// </summary>
    public void SetEquip(DB_ITEM_DATA dbdata, _ITEMDATA_ itemData, int nEquipSlot)
    {

        ItemInfoCollection itemInfoClt = m_ItemInfo.GetComponent<ItemInfoCollection>();
        // 아이템 수량이 1보다 작으면 닫기~
        if (dbdata.uItemCount < 1)
        {
            DropEquip();
            return;
        }

        // 아이템의 타입이 장비류가 아니면 봉인(?)
        if (_ITEMDATA_.IsEquipment(itemData.cType) == false && _ITEMDATA_.IsWeapon(itemData.cType) == false)
            return;

        // 사용성별 제한 정보를 얻어옴
        int nClass = 2;
        int nSex = 0;

        int nStigma = 0;
        int nMarriage = 0;

        // nClass starts at 2, so both gender icons show unless LimitReturn sets it to 1 or 0.
        // nStigma, nSex and nMarriage are filled but not read in this method.
        _ITEMDATA_.LimitReturn(itemData, ref nStigma, ref nClass, ref nSex, ref nMarriage);

        // UIButton의 정보를 바꿔준다~
        m_nEquipSlot = nEquipSlot;
        // Only the item's first icon id is shown.
        m_IconEquip.SetIcon(itemData.uIcons[0]);
        m_ItemInfo.SetIcon(itemData.uIcons[0]);
        
        itemInfoClt.m_ItemName.Text = itemData.pName;
        if (dbdata.GetParam_Equip_Refine() > 0)
        {
            itemInfoClt.m_ItemRefine.Text = "+" + dbdata.GetParam_Equip_Refine().ToString();
        }
        else
        {
            itemInfoClt.m_ItemRefine.Text = "";
        }

        itemInfoClt.m_ItemType.Text = "";
        if (itemData.cQuality > 0)
        {
            itemInfoClt.m_ItemType.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)itemData.cQuality).pString;
        }
        // The type text is the grade string, when the grade is above 0, followed by the string at
        // 16 plus the item type.
        itemInfoClt.m_ItemType.Text += _GAMEDATA_<uint, _STRINGDATA_>.GetData(((uint)16 + (uint)itemData.cType)).pString;

        if (nClass == 2)
        {
            // 혼합형
            itemInfoClt.m_IconBoy.SetIcon((uint)EZUISprite.eSpriteSet.MANIMG);
            itemInfoClt.m_IconGirl.SetIcon((uint)EZUISprite.eSpriteSet.WOMANIMG);
        }
        else if (nClass == 1)
        {
            // 남자
            itemInfoClt.m_IconBoy.SetIcon((uint)EZUISprite.eSpriteSet.MANIMG);
            itemInfoClt.m_IconGirl.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
        }
        else if (nClass == 0)
        {
            // 여자
            itemInfoClt.m_IconBoy.SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
            itemInfoClt.m_IconGirl.SetIcon((uint)EZUISprite.eSpriteSet.WOMANIMG);
        }

        int nSlots = 0;
        _ITEMDATA_.SlotsReturn(itemData, ref nSlots);
        // The first nSlots frames get FRAMETOP and the rest FRAMETOPBIG. For example, with nSlots
        // 2 and four frames, positions 3 and 4 keep the big frame.
        for (int nCount = 0; nCount < m_GemFrame.Length; nCount++)
        {
            if (nCount < nSlots)
                m_GemFrame[nCount].SetIcon((uint)EZUISprite.eSpriteSet.BASE_P_PAGE_FRAMETOP);
            else
                m_GemFrame[nCount].SetIcon((uint)EZUISprite.eSpriteSet.BASE_P_PAGE_FRAMETOPBIG);
        }

        for (int nCount = 0; nCount < m_GemIcon.Length; nCount++)
        {
            // Each gem parameter holds the embedded gem's item id, or 0 for an empty position.
            // Resetting the colour to black also clears a removal highlight left by
            // SetGemTextColor.
            int index = dbdata.GetParam_Equip_Gem(nCount);
            m_GemIcon[nCount].spriteText.color = Color.black;
            if (index > 0)
            {
                _ITEMDATA_ GemData;
                GemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)index);
                m_GemIcon[nCount].Text = GemData.pName;
                if (GemData.uIcons.Length > 0)
                {
                    m_GemIcon[nCount].SetIcon(GemData.uIcons[0]);
                }
            }
            else
            {
                m_GemIcon[nCount].Text = "";
                m_GemIcon[nCount].SetIcon((uint)EZUISprite.eSpriteSet.UI_BLANK);
            }
        }
        // Passing true favours refine or removal if a gem is also pending.
        RenewBtnExecute(true);
        m_IconEquip.gameObject.SetActive(true);
        // Remembers ItemWnd's current selection so that closing the window can restore it.
        m_SelectedItem = m_itemWnd.m_SelectedItem;
    }
    /// <summary>
    /// Accepts only reinforce items of type WEAPON_REFINE, stored as the refine stone, or
    /// WEAPON_SHAVE, stored as the pliers; anything else returns without change. The previous
    /// stone, pliers or gem is dropped first, so stone and pliers are never both set this way.
    /// </summary>
    public void SetStoneOrPliers(ItemObject itemobj)
    {
        DB_ITEM_DATA itemDbData = itemobj.GetItemDBData();
        _ITEMDATA_ itemGameData = itemobj.GetItemData();
        if (itemDbData == null || itemDbData.cItemType != _ITEMDATA_.ITEMTYPE_REINFORCE
            || (itemGameData.GetReinforceType() != (int)REINFORCE_TYPE.WEAPON_REFINE
            && itemGameData.GetReinforceType() != (int)REINFORCE_TYPE.WEAPON_SHAVE))
            return;

        DropAllToolsWithoutMedium();
        // 강화아이템 - 리파인 아이템일 경우
        if (itemGameData.GetReinforceType() == (int)REINFORCE_TYPE.WEAPON_REFINE)
        {
            m_nRefineStoneSlot = itemobj.GetItemSlot();
            m_nPliersSlot = EMPTY_SLOT_NUM;
        }
        else if(itemGameData.GetReinforceType() == (int)REINFORCE_TYPE.WEAPON_SHAVE)
        {
            m_nRefineStoneSlot = EMPTY_SLOT_NUM;
            m_nPliersSlot = itemobj.GetItemSlot();
        }
        else
        {
            return;
        }

        // Stone and pliers share this icon and text with a pending gem.
        m_TextRefineStoneInfo.Text = itemobj.GetItemName();
        if (itemGameData.uIcons.Length > 0)
        {
            m_IconRefineStone.SetIcon(itemGameData.uIcons[0]);
        }
        RenewBtnExecute(true);
        m_SelectedItem = m_itemWnd.m_SelectedItem;
    }
    /// <summary>
    /// Accepts reinforce items of type RESISTANT_TO_DESTROY, RESISTANT_TO_FALL or APPROPRIATION as
    /// the medium and shows their protection texts. It leaves the tools and the button untouched;
    /// Execute later decides whether the medium suits the action.
    /// </summary>
    public void SetMedium(ItemObject itemobj)
    {
        DB_ITEM_DATA incomeItemDBData = itemobj.GetItemDBData();
        _ITEMDATA_ incomeItemData = itemobj.GetItemData();
        if (incomeItemDBData == null || incomeItemDBData.cItemType != _ITEMDATA_.ITEMTYPE_REINFORCE
            || (incomeItemData.GetReinforceType() != (int)REINFORCE_TYPE.RESISTANT_TO_DESTROY
            && incomeItemData.GetReinforceType() != (int)REINFORCE_TYPE.RESISTANT_TO_FALL
            && incomeItemData.GetReinforceType() != (int)REINFORCE_TYPE.APPROPRIATION))
            return;
                
        m_nMediumSlot = itemobj.GetItemSlot();
        m_TextMediumInfo.Text = itemobj.GetItemName();
        if (incomeItemData.uIcons.Length > 0)
        {
            m_IconMedium.SetIcon(incomeItemData.uIcons[0]);
        }

        // The destroy text depends on the reinforce type even when the item reports destroy
        // avoiding. The decrease text below is set on its own, so one medium can show both texts.
        if (incomeItemData.IsReinforceDestroyAvoiding() == true)
        {
            if (incomeItemData.GetReinforceType() == (int)REINFORCE_TYPE.RESISTANT_TO_DESTROY)
            {
                m_TextAvoidDestory.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)837).pString;
            }
            else if (incomeItemData.GetReinforceType() == (int)REINFORCE_TYPE.RESISTANT_TO_FALL)
            {
                m_TextAvoidDestory.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)839).pString;
            }
            else
            {
                m_TextAvoidDestory.Text = "";
            }
        }
        else
        {
            m_TextAvoidDestory.Text = "";
        }
        if (incomeItemData.IsReinforceDecreaseAvoiding() == true)
        {
            m_TextAvoidDecrease.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)838).pString;
        }
        else
        {
            m_TextAvoidDecrease.Text = "";
        }
        m_SelectedItem = m_itemWnd.m_SelectedItem;
    }
    /// <summary>
    /// Accepts only gem items. Dropping the tools first clears any stone or pliers, and the gem
    /// then takes the shared icon and text.
    /// </summary>
    public void SetGem(ItemObject itemobj)
    {
        DB_ITEM_DATA cItemObjDBData = itemobj.GetItemDBData();
        _ITEMDATA_ cItemObjData = itemobj.GetItemData();

        if (cItemObjDBData == null || cItemObjDBData.cItemType != _ITEMDATA_.ITEMTYPE_GEM)
            return;

        DropAllToolsWithoutMedium();
        m_nGemSlot = itemobj.GetItemSlot();
        m_TextRefineStoneInfo.Text = itemobj.GetItemName();
        if (cItemObjData.uIcons.Length > 0)
        {
            m_IconRefineStone.SetIcon(cItemObjData.uIcons[0]);
        }
        // With the stone and pliers just cleared, embedding is the only action left, and it is
        // offered once equipment is placed.
        RenewBtnExecute(false);
        m_SelectedItem = m_itemWnd.m_SelectedItem;
    }
}
