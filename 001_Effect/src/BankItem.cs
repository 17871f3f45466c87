/*
 * Shows one bank or pack slot. SelfUpdate takes an item record and, if it belongs to this slot,
 * fills the icon, refine and count labels; otherwise it shows an empty slot. A tap selects this
 * slot in the parent BankWnd, while Use and Delete send RequestBankActive packets for whatever
 * item BankWnd currently has selected. m_ParentObject must point to an object carrying BankWnd, or
 * every handler returns early.
 */
using UnityEngine;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Oblefen.GameData; 
public class BankItem : MonoBehaviour
{
    [HideInInspector]
    public GameObject m_ParentObject;
    public SpriteText m_Text_Embed;
    public SpriteText m_Text_Refine;
    public SpriteText m_Text_Count;

    [HideInInspector]
    public ItemObject m_Item = null;

    /// <summary>
    /// Zero-based position, compared with the record's slot minus the bank or pack base position.
    /// </summary>
    [HideInInspector]
    public int m_Slot = -1;
    protected UIButton m_Icon;
    /// <summary>
    /// Cleared by ButtonDisable and never set back to true in this class.
    /// </summary>
    protected bool m_bActive = true;

    void Awake()
    {
        m_Icon = GetComponent<UIButton>();
    }

    public void ButtonDisable()
    {
        // Clearing the flag first makes this and every later SelfUpdate return early, so the slot
        // keeps icon 10.
        m_bActive = false;

        SelfUpdate(null);
        m_Icon.SetIcon(10);
    }
    public void SelfUpdate(DB_ITEM_DATA ItemDBData)
    {

        if (m_ParentObject == null || m_bActive == false)
        {
            return;
        }
        if(m_Item == null)
        {
            m_Item = new ItemObject();
        }
        // Everything is reset to the empty state first, so a record for another slot, or null,
        // leaves an empty slot with icon 16.
        uint uIcon                  = 16;
        m_Item.SetItemDBData(null);	
        m_Item.SetItemData(null);	
        m_Text_Embed.Text           = string.Empty;
        m_Text_Refine.Text          = string.Empty;
        m_Text_Count.Text           = string.Empty;            

        if (ItemDBData != null)
        {
            // The record belongs here only if its slot minus the base position of its storage type
            // equals m_Slot.
            if ( (ItemDBData.cStorageType == (byte)_STORAGE_TYPE_.ST_BANK && ItemDBData.nSlot - (int)_PLAYER_INVENTORY_POS_.PIP_BANK1 == m_Slot)
                || (ItemDBData.cStorageType == (byte)_STORAGE_TYPE_.ST_PACK && ItemDBData.nSlot - (int)_PLAYER_INVENTORY_POS_.PIP_PACKUP == m_Slot))
            {
                _ITEMDATA_ itemData     = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemDBData.uItemID);
                if (itemData == null)
                {
                    // Returns before SetIcon, so the icon stays as it was.
                    return;
                }

                m_Item.SetItemDBData(ItemDBData);
                m_Item.SetItemData(itemData);
                int nGender             = (int)_ITEMDATA_.GENDER.BOTH;
                int nType               = 0;
                int nID                 = 0;
                int nCountMax           = 0;
                
                bool bLimit = _ITEMDATA_.LimitReturn(itemData,
                                                    ref nID,
                                                    ref nGender,
                                                    ref nType,
                                                    ref nCountMax);
                // Refine is shown only when LimitReturn succeeds and the value is above zero.
                if (bLimit)
                {   
                    int nRefine = m_Item.GetItemRefine();
                    if (nRefine > 0)
                    {
                        m_Text_Refine.Text      = "+" + nRefine.ToString();
                    }
                }
                // Count is shown only for stackable items.
                if (m_Item.GetMaxCount() > 1)
                {
                    m_Text_Count.Text = m_Item.GetItemCount().ToString();
                }
                // Two or more icons on an item for both genders are picked by the player's gender;
                // a single icon is used as is; an icon of 0 falls back to 16.
                if (itemData.uIcons != null && itemData.uIcons.Length >= 2 && nGender == (int)_ITEMDATA_.GENDER.BOTH)
                {
                    uIcon = itemData.uIcons[(int)GData.PlayerParams.Gender];
                }
                else if (itemData.uIcons != null && itemData.uIcons.Length == 1)
                {
                    uIcon = itemData.uIcons[0];
                }
                if (uIcon == 0)
                {
                    uIcon = 16;
                }
            }
        }
         
        m_Icon.SetIcon(uIcon);
    }
    public void OnButtonTap()
    {
        if (m_ParentObject == null)
        {
            return;
        }

        BankWnd bankWnd = m_ParentObject.GetComponent<BankWnd>();

        // InfoUpdate runs only when the selection actually changes.
        if (bankWnd.m_SelectedItem != this)
        {
            bankWnd.m_SelectedItem = this;
            bankWnd.InfoUpdate();
        }
    }
    public void Use()
    {
        if (m_ParentObject == null)
        {
            return;
        }
        BankWnd bankWnd     = m_ParentObject.GetComponent<BankWnd>();

        // Works on BankWnd's selected item, not necessarily this one, and skips items marked
        // IsNoDelete.
        if (bankWnd.m_SelectedItem == null || bankWnd.m_SelectedItem.m_Item == null || bankWnd.m_SelectedItem.m_Item.GetItemDBData() == null || bankWnd.m_SelectedItem.m_Item.IsNoDelete())
        {
            return;
        }
        // Pack items are stored and bank items are taken out; any other storage type returns, so
        // the initial 5 is never sent.
        byte type               = 5;
        switch ((_STORAGE_TYPE_)bankWnd.m_SelectedItem.m_Item.GetItemDBData().cStorageType)
        {
            case _STORAGE_TYPE_.ST_PACK:
                type            = (byte)RequestBankActive.BANKCOMMAND.STORAGE_IN;
                break;
            case _STORAGE_TYPE_.ST_BANK:
                type            = (byte)RequestBankActive.BANKCOMMAND.TAKEN_OUT;
                break;
            default:
                return;
        }
        RequestBankActive pkt   = new RequestBankActive();
        pkt.nSlot               = bankWnd.m_SelectedItem.m_Item.GetItemDBData().nSlot;
        pkt.nParam1             = -1;
        // The whole stack count is sent.
        pkt.nParam2             = (int)bankWnd.m_SelectedItem.m_Item.GetItemCount();
        pkt.cCommand            = type;
        pkt.cStorageType        = bankWnd.m_SelectedItem.m_Item.GetItemDBData().cStorageType;
        NetworkTask.PostPacket(pkt);
    }
    public void Delete()
    {
        if (m_ParentObject == null)
        {
            return;
        }
        BankWnd bankWnd     = m_ParentObject.GetComponent<BankWnd>();

        if (bankWnd.m_SelectedItem == null || bankWnd.m_SelectedItem.m_Item == null || bankWnd.m_SelectedItem.m_Item.GetItemDBData() == null || bankWnd.m_SelectedItem.m_Item.IsNoDelete())
        {
            return;
        }
        switch ((_STORAGE_TYPE_)bankWnd.m_SelectedItem.m_Item.GetItemDBData().cStorageType)
        {
            case _STORAGE_TYPE_.ST_PACK:
            case _STORAGE_TYPE_.ST_BANK:
                break;
            default:
                return;
        }
        RequestBankActive pkt   = new RequestBankActive();
        pkt.nSlot               = bankWnd.m_SelectedItem.m_Item.GetItemDBData().nSlot;
        pkt.nParam1             = -1;
        pkt.nParam2             = (int)bankWnd.m_SelectedItem.m_Item.GetItemCount();
        // Command 2 is used for both pack and bank items.
        pkt.cCommand            = 2;
        pkt.cStorageType        = bankWnd.m_SelectedItem.m_Item.GetItemDBData().cStorageType;
        NetworkTask.PostPacket(pkt);
    }
}
