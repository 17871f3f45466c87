/*
 * Runs one bag slot button of the item window. SelfUpdate fills the button only from a non-empty
 * character-package record whose slot, minus EQT_TOTAL, equals m_Slot, setting the icon, count,
 * refine text and draggability. A tap selects the slot on the parent ItemWnd, a press starts a
 * quick-key drag, and a release may swap items within the package. Use and Delete work with the
 * parent window's selection: Use sends stones and gems to the refine window and posts a use
 * request for wearable and consumable types, and Delete posts a delete request for a slot.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols.Structure;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;

public class ItemButton : MonoBehaviour
{
    /// <summary>
    /// Object holding the owning ItemWnd. While it is null, tap, press, Use and Delete do nothing
    /// and Start skips the drag hookup.
    /// </summary>
    [HideInInspector]
    public GameObject m_ParentObject;
    public SpriteText m_Text_Embed;
    public SpriteText m_Text_Refine;
    public SpriteText m_Text_Count;                                                 // 現在の個数文字列
    /// <summary>
    /// Package slot this button shows, compared with the record's nSlot minus EQT_TOTAL; with
    /// m_Slot 3, only a record at EQT_TOTAL + 3 is drawn.
    /// </summary>
    [HideInInspector]
    public int m_Slot = -1;
    [HideInInspector]
    public ItemObject m_Item;                                                       // 取得されたアイテム
    [HideInInspector]
    public UIButton m_Icon;
    /// <summary>
    /// Cleared by ButtonDisable. SelfUpdate returns early only when this is false and
    /// m_ParentObject is also null.
    /// </summary>
    protected bool m_bActive = true;

    private void Awake()
    {
        // Every other method works through m_Icon, the UIButton on this same object.
        m_Icon = GetComponent<UIButton>();
    }

    /// <summary>
    /// Hooks the parent window's drag-position delegate into the icon; a button without a parent
    /// ItemWnd never gets it.
    /// </summary>
    private void Start()
    {
        if (m_ParentObject == null)
            return;
        ItemWnd wnd = m_ParentObject.GetComponent<ItemWnd>();
        if (wnd == null)
            return;
        m_Icon.SetDragPosUpdater(wnd.m_QuickWndSet.DragPosDelegate);
    }

    /// <summary>
    /// Marks the slot inactive, clears it through SelfUpdate(null), then replaces the blank icon
    /// with OX_S_X.
    /// </summary>
    public void ButtonDisable()
    {
        m_bActive = false;
        SelfUpdate(null);
        m_Icon.SetIcon((uint)ICON_INDEX.OX_S_X);
    }

    /// <summary>
    /// Draggability is turned off first, so only a record that passes every check below leaves the
    /// button draggable. The item object is created on first use and reset to no data on each call.
    /// </summary>
    public void SelfUpdate(DB_ITEM_DATA ItemDBData)
    {
        m_Icon.IsDraggable = false;//表示動作前にオフに//trueになるのはその後にボタンを押した時
        if (m_ParentObject == null && !m_bActive)
            return;

        if (m_Item == null)
            m_Item = new ItemObject();

        uint uimgArrayNumber = (uint)ICON_INDEX.BLANK;
        m_Item.SetItemDBData(null);
        m_Item.SetItemData(null);
        m_Text_Embed.Text = "";
        m_Text_Refine.Text = "";
        m_Text_Count.Text = "";
        // A null record, a count of 0, a storage type other than ITEM_CHARPACKAGE, or a slot that
        // belongs to another button skips to the end and shows the blank icon. A record whose item
        // ID has no item data returns before the icon is set.
        if (ItemDBData != null && ItemDBData.uItemCount > 0 && ItemDBData.cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE && ItemDBData.nSlot - (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL == m_Slot)
        {
            _ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemDBData.uItemID);

            if (pItemData == null)
                return;

            m_Item.SetItemDBData(ItemDBData);               // アイテムDBを登録
            if (pItemData == null)
                return;
            m_Item.SetItemData(pItemData);                  // アイテムDataを登録

            int sex = ((int)_ITEMDATA_.GENDER.BOTH);
            int classLimitFlag = 0;
            int levelLimit = 0;
            int nationLimit = 0;
            bool bLimit = _ITEMDATA_.LimitReturn(pItemData, ref levelLimit, ref sex, ref classLimitFlag, ref nationLimit);

            // The count text is shown only for stackable items, whose max count is above 1.
            if (m_Item.GetMaxCount() > 1)
            {
                m_Text_Count.Text = m_Item.GetItemCount().ToString();
            }
            // Two or more icons with no gender limit pick the entry at the player's gender, and
            // exactly one icon is used as is; any other case keeps BLANK.
            if (pItemData.uIcons != null && pItemData.uIcons.Length >= 2 && sex == (int)_ITEMDATA_.GENDER.BOTH)
            {   // alternative of different image male and female
                uimgArrayNumber = pItemData.uIcons[(int)GData.PlayerParams.Gender];
            }
            else if (pItemData.uIcons != null && pItemData.uIcons.Length == 1)
            {
                uimgArrayNumber = pItemData.uIcons[0];
            }

            // Refine appears as +N, for example +3, only when LimitReturn returned true and the
            // refine is above zero.
            if (bLimit)
            {
                int refine = m_Item.GetItemRefine();
                if (refine > 0)
                {
                    m_Text_Refine.Text = "+" + refine;
                }
            }

            //画像部分
            if (uimgArrayNumber == 0)
                uimgArrayNumber = (uint)ICON_INDEX.BLANK;
            //紙の画像を特定のモンスターなら消えた状態にする
            if (ItemDBData.GetParam_Pet_HP() <= 0 && ItemDBData.cItemType == (byte)ITEM_TYPE.PET_PAPER)
            {   // グレイスケール^^
                m_Icon.renderer.material.shader = Shader.Find("FY/Gray");
            }
            else
            {                                                                           // 常駐に戻す
                m_Icon.renderer.material.shader = Shader.Find("FY/GuiTransparent");
            }
            // Only a fully loaded record gets this far, so only filled slots can be dragged.
            m_Icon.IsDraggable = true;
        }
        m_Icon.SetIcon(uimgArrayNumber);
    }

    /// <summary>
    /// Cancels any pending drag, then selects this slot. InfoUpdate runs only when the selection
    /// changes, so repeated taps do not redraw.
    /// </summary>
    public void OnButtonTap()
    {
        if (m_ParentObject == null)
            return;

        ItemWnd itemWnd = m_ParentObject.GetComponent<ItemWnd>();
        itemWnd.m_QuickWndSet.SetDrag(null, "", 0);

        if (itemWnd.m_SelectedItem != this)
        {
            itemWnd.m_SelectedItem = this;
            itemWnd.InfoUpdate();
        }
    }

    /// <summary>
    /// Starts a drag from an occupied slot. The count, embed and refine texts are detached while
    /// SetDrag runs, along with the window's selection marker when it shares their parent. All of
    /// them are then reattached under m_Icon.transform.
    /// </summary>
    public void OnButtonPress()
    {
        if (m_ParentObject == null)
            return;

        if (m_Item == null || m_Item.GetItemDBData() == null)
            return;

        ItemWnd itemWnd = m_ParentObject.GetComponent<ItemWnd>();
        bool bNeedPic = false;
        if (itemWnd.m_SelectedPic != null && itemWnd.m_SelectedPic.transform.parent == m_Text_Count.transform.parent)
        {
            bNeedPic = true;
            itemWnd.m_SelectedPic.transform.parent = null;
        }
        m_Text_Count.transform.parent = null;
        m_Text_Embed.transform.parent = null;
        m_Text_Refine.transform.parent = null;

        // The window records the source slot of the drag.
        itemWnd.DragFromPacketIndex = m_Slot;

        // Items with a max count of 1 are dragged by unique ID; stackable items are dragged by
        // item ID with the ITEM_PROTO quick-key type.
        if (m_Item.GetMaxCount() == 1)
            itemWnd.m_QuickWndSet.SetDrag(m_Icon, m_Item.GetItemData().pName, m_Item.GetItemUniqueID());
        else
            itemWnd.m_QuickWndSet.SetDrag(m_Icon, m_Item.GetItemData().pName, DB_QUICK_KEY_DATA.Type.ITEM_PROTO, m_Item.GetItemID());

        if (bNeedPic)
        {
            itemWnd.m_SelectedPic.transform.parent = m_Icon.transform;
        }
        m_Text_Count.transform.parent = m_Icon.transform;
        m_Text_Embed.transform.parent = m_Icon.transform;
        m_Text_Refine.transform.parent = m_Icon.transform;           
    }

    /// <summary>
    /// The package swap runs only once the tutorial is finished. An empty slot returns before the
    /// drag is cleared.
    /// </summary>
    public void OnButtonReleaseOff()
    {
        ItemWnd itemWnd = m_ParentObject.GetComponent<ItemWnd>();
        if (itemWnd == null)
            return;

        if (m_Item == null || m_Item.GetItemDBData() == null)
            return;

        FieldTask task = (FieldTask)GData.GetTask(TaskType.FieldTask);  //１つしかないのでcastしてもよし
        if (task.m_StatusObject.m_Beginner.m_bTutorialFin) {
            itemWnd.SwapItemOnPackage();                                // 最悪だなあ強引過ぎる
        }

        itemWnd.m_QuickWndSet.SetDrag(null, "", 0);
    }

    /// <summary>
    /// Returns true only when a use request was posted. It needs a parent, a job, a
    /// character-package item, and this button as the window's current selection. Stones and gems
    /// open the refine window instead and return false.
    /// </summary>
    public bool Use(_JOBDATA_ OwnerJob)
    {
        if (m_ParentObject == null || OwnerJob == null)
            return false;

        if (m_Item.GetItemStorageType() != (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE)
            return false;

        ItemWnd itemWnd = m_ParentObject.GetComponent<ItemWnd>();
        if (itemWnd.m_SelectedItem == null || itemWnd.m_SelectedItem != this)
            return false;

        RequestItemCommand requestData = new RequestItemCommand();
        byte itemType = m_Item.GetItemType();

        if (itemType == (byte)ITEM_TYPE.STONE || itemType == (byte)ITEM_TYPE.GEM)
        {   // RefineWndを使用できます
            itemWnd.m_ItemInfoWnd.gameObject.SetActive(false);
            itemWnd.m_RefineWnd.gameObject.SetActive(true);

            // A stone whose reinforce type is weapon refine or shave goes in as stone or pliers;
            // any other reinforce type goes in as a medium.
            if (itemType == (byte)ITEM_TYPE.STONE)
            {
                int nType = m_Item.GetItemData().GetReinforceType();
                if (nType == (ushort)REINFORCE_TYPE.WEAPON_REFINE || nType == (ushort)REINFORCE_TYPE.WEAPON_SHAVE)
                { // 武器精錬や削りはストーンもしくは削り
                    itemWnd.m_RefineWnd.SetStoneOrPliers(m_Item);
                }
                else
                { // 防具精錬はブレイク用
                    itemWnd.m_RefineWnd.SetMedium(m_Item);
                }
            }
            else if (itemType == (byte)ITEM_TYPE.GEM)
            {
                itemWnd.m_RefineWnd.SetGem(m_Item);
            }
            return false;
        }
        else if ((_ITEMDATA_.IsWeapon(itemType) || _ITEMDATA_.IsEquipment(itemType))
            && (!_ITEMDATA_.IsJobLimitedEquipment(itemType) || (_ITEMDATA_.WeaponJobFlagTransform(itemType) & OwnerJob.uFlag) != 0))   // BowArrow同時計算
        {   // 武器or防具
            // Weapons and equipment qualify when they are not job-limited, or when their
            // transformed job flag shares a bit with the owner's job flag. Both wear indices are
            // sent as ITEM_WEAR_INDEX_ERROR.
            requestData.cCommand = (byte)RequestItemCommand.COMMAND.COMMAND_USE;
            requestData.nSlot = m_Item.GetItemSlot();
            requestData.nParam1 = GData.ITEM_WEAR_INDEX_ERROR;
            requestData.nParam2 = GData.ITEM_WEAR_INDEX_ERROR;
        }
        else if (itemType == (byte)ITEM_TYPE.BOW || itemType == (byte)ITEM_TYPE.CONSUMING || itemType == (byte)ITEM_TYPE.PET_FOODSTUFFS ||
                    itemType == (byte)ITEM_TYPE.PET || itemType == (byte)ITEM_TYPE.PET_PAPER || itemType == (byte)ITEM_TYPE.PET_STONE ||
                    itemType == (byte)ITEM_TYPE.FUEL || itemType == (byte)ITEM_TYPE.POWER || itemType == (byte)ITEM_TYPE.ARROW ||
                    itemType == (byte)ITEM_TYPE.MEDICAGE_HP || itemType == (byte)ITEM_TYPE.MEDICAGE_MP_OR_SP || itemType == (byte)ITEM_TYPE.RECOVER)
        {   // 残りアイテム群
            // The remaining usable types post the same use command for their slot.
            requestData.cCommand = (byte)RequestItemCommand.COMMAND.COMMAND_USE;
            requestData.nSlot = m_Item.GetItemSlot();
            requestData.nParam1 = GData.ITEM_WEAR_INDEX_ERROR;
            requestData.nParam2 = GData.ITEM_WEAR_INDEX_ERROR;

            if (itemType == (byte)ITEM_TYPE.PET_PAPER || itemType == (byte)ITEM_TYPE.PET)
            {   // ペット関連は使用前に注意ポップアップを出します
                // A pet paper with pet HP of zero or less also opens a reborn confirmation holding
                // a C2Mc_RequestPetReborn and the price for its pet level. The use request below
                // is still posted.
                if (itemType == (byte)ITEM_TYPE.PET_PAPER && m_Item.GetItemDBData().GetParam_Pet_HP() <= 0)
                {   // 回復薬になっているペット紙
                    GameObject confirmCommon = GData.dataLoadManager.LoadObjectWithCopy("CommonWndAlternative", "Data/GUI/");
                    confirmCommon.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;

                    CommonWnd wnd = confirmCommon.GetComponent<CommonWnd>();
                    if (wnd != null)
                    {
                        wnd.m_cType = (byte)CommonWnd.REQUEST_TYPE.REQUEST_TYPE_PET_REBORN;

                        C2Mc_RequestPetReborn sendData = new C2Mc_RequestPetReborn();
                        sendData.nPetItemSlot = m_Item.GetItemSlot();
                        sendData.nRebornItemSlot = 0;       //新ペットパケット
                        wnd.m_protocol = sendData;

                        int price = _ITEMDATA_.GetPetRebornPrice((int)m_Item.GetItemDBData().GetParam_Pet_Level());
                        wnd.m_Text.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(_STRINGDATA_._INDEX.PET_REBORN_POPUP).pString, price);
                    }
                }
            }
            else
            {   // メインメニューを閉じます
                // For other types in this group the main menu is closed; a parent without
                // MainStatus is skipped.
                MainStatus status = (itemWnd.transform.parent.GetComponent<MainStatus>());
                if(status != null)
                {
                    status.CloseWndUntilEndOfFrame();

                    status.m_MenuWnd.SetActive(false);
                }
            }
        }
        else
            return false;
        NetworkTask.PostPacket(requestData);
        itemWnd.InfoUpdate();
        return true;
    }

    /// <summary>
    /// Acts on the window's selected item, which may not be this button, and refuses items flagged
    /// no-delete. nDecrease is sent as nParam2 with drop type SLOT.
    /// </summary>
    public void Delete(int nDecrease)
    {
        if (m_ParentObject == null)
            return;

        ItemWnd itemWnd = m_ParentObject.GetComponent<ItemWnd>();
        if (itemWnd.m_SelectedItem == null || itemWnd.m_SelectedItem.m_Item == null || itemWnd.m_SelectedItem.m_Item.IsNoDelete())
            return;

        RequestItemCommand requestData = new RequestItemCommand();
        requestData.cCommand = (byte)RequestItemCommand.COMMAND.COMMAND_DELETE;
        requestData.nSlot = itemWnd.m_SelectedItem.m_Item.GetItemSlot();
        requestData.nParam1 = ((int)ITEM_DROP_TYPE.SLOT);
        requestData.nParam2 = nDecrease;

        NetworkTask.PostPacket(requestData);

        // The selection is cleared only when the current count plus nDecrease is zero, for example
        // a count of 4 with nDecrease -4.
        if (itemWnd.m_SelectedItem != null && itemWnd.m_SelectedItem.m_Item != null && itemWnd.m_SelectedItem.m_Item.GetItemCount() + nDecrease == 0)
            itemWnd.m_SelectedItem = null;

        itemWnd.InfoUpdate();
    }
}
