/*
 * Shows one inventory item as a tappable entry in the equipment window's scroll list, and sends
 * the equip request for it. SelfUpdate fills the reused ItemObject from a DB record and the item
 * table, then picks the icon and sets the refine and worn labels. OnButtonTap toggles the parent
 * EquipmentWnd's selection and refreshes the window's info panel. Use checks storage type and job
 * limits before posting an item command. m_ParentObject must be set to the window's GameObject
 * before taps do anything.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;
using Solleren.FieldTasks;

public class EquipmentButton : MonoBehaviour
{
    public UIButton m_Icon;
    public SpriteText m_Text_Embed;
    public SpriteText m_Text_Refine;

    [HideInInspector]
    public ItemObject m_Item;

    [HideInInspector]
    public GameObject m_ParentObject;

    public void SelfUpdate(DB_ITEM_DATA ItemDBData)
    {
        if (m_Item == null)
        {
            m_Item = new ItemObject();
        }

        // Labels are cleared first so a reused entry never keeps text from a previous item, even
        // when the item lookup below returns early.
        m_Text_Embed.Text = string.Empty;
        m_Text_Refine.Text = string.Empty;

        m_Icon.Text = string.Empty;

        bool bIconCheck = false;
        // 16 is the icon used when there is no record or the item has no icon list.
        uint uIcon = 16;

        // A null record empties the item and leaves the fallback icon with no labels.
        if (ItemDBData == null)
        {
            m_Item.SetItemDBData(null);
            m_Item.SetItemData(null);
        }
        else
        {
            _ITEMDATA_ Item = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemDBData.uItemID);
            if (Item == null)
            {
                // An unknown item id returns before SetIcon, so the button keeps whatever icon it
                // showed before.
                return;
            }
            m_Item.SetItemDBData(ItemDBData);
            m_Item.SetItemData(Item);

            if (Item.uIcons != null)
            {
                if (_ITEMDATA_.IsEquipment(m_Item.GetItemType()))
                {
                    EquipItemObject pEquipmentItem = (m_Item as EquipItemObject);
                    bIconCheck = true;
                    // With a sex limit of 2 and at least two icons, the icon is picked by the
                    // player's gender index; otherwise the first icon is used.
                    if (pEquipmentItem != null && Item.uIcons.Length >= 2 && pEquipmentItem.GetSexLimit() == 2)
                    {
                        uIcon = Item.uIcons[GData.PlayerParams.Gender];
                    }
                    else
                    {
                        uIcon = Item.uIcons[0];
                    }
                }
                else if (_ITEMDATA_.IsWeapon(m_Item.GetItemType()))
                {
                    WeaponItemObject pWeaponItem = (m_Item as WeaponItemObject);
                    bIconCheck = true;
                    // As in the equipment branch, pWeaponItem is checked for null before
                    // GetSexLimit is called.
                    if (pWeaponItem != null && Item.uIcons.Length >= 2 && pWeaponItem.GetSexLimit() == 2)
                    {
                        uIcon = Item.uIcons[GData.PlayerParams.Gender];
                    }
                    else
                    {
                        uIcon = Item.uIcons[0];
                    }
                }
                else
                {
                    uIcon = Item.uIcons[0];
                }

                // Only equipment and weapons get a refine label; for example, refine 3 shows "+3".
                if (bIconCheck)
                {
                    if (m_Item.GetItemRefine() > 0)
                    {
                        m_Text_Refine.Text = "+" + m_Item.GetItemRefine();
                    }
                }
            }

            // Slots 2 to 13 are the worn slots that EquipmentWnd maps onto its avatar slots, so
            // these entries get the "E" mark.
            if (ItemDBData.nSlot >= 2 && ItemDBData.nSlot <= 13)
            {
                m_Icon.Text = "E";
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

        EquipmentWnd ThisWindow = m_ParentObject.GetComponent<EquipmentWnd>();

        // Tapping the selected entry again deselects it and returns it to normal scale; tapping
        // any other entry selects that entry.
        if (ThisWindow.m_SelectedItem == this)
        {
            ThisWindow.m_SelectedItem.transform.localScale = Vector3.one;
            ThisWindow.m_SelectedItem = null;
        }
        else
        {
            ThisWindow.m_SelectedItem = this;
        }

        // Widget Api
        if (ThisWindow.m_EquipmentSelectList != null && ThisWindow.m_SelectedItem != null)
        {
            // Scrolls the list to the newly selected entry; nothing scrolls on a deselect.
            IUIListObject pSelectItem = (IUIListObject)ThisWindow.m_SelectedItem.GetComponent(typeof(IUIListObject));
            ThisWindow.m_EquipmentSelectList.ScrollToItem(pSelectItem, 0.5f);
        }
        // ~Widget Api

        ThisWindow.Initialize();
        // Initialize clears the info panel first, so after a deselect InfoUpdate returns early and
        // the panel stays empty.
        ThisWindow.InfoUpdate();
    }

    public bool Use(_JOBDATA_ OwnerJob)
    {
        // Returns false when nothing is loaded, so OnUse keeps the selection.
        if (OwnerJob == null || m_Item == null || m_Item.GetItemDBData() == null)
        {
            return false;
        }

        // Only items whose storage type is 1 can be used from here.
        if (1 != m_Item.GetItemStorageType())
        {
            return false;
        }

        // A job-limited item is refused when its job bits share nothing with the owner's job
        // flags.
        if (_ITEMDATA_.IsJobLimitedEquipment(m_Item.GetItemData().cType) && (_ITEMDATA_.WeaponJobFlagTransform(m_Item.GetItemData().cType) & OwnerJob.uFlag) == 0)
        {
            return false;
        }

        if (_ITEMDATA_.IsWeapon(m_Item.GetItemType()) || _ITEMDATA_.IsEquipment(m_Item.GetItemType()))
        {
            // Posts command 1 for the item's slot with both parameters at -1; true is returned
            // once PostPacket returns, not when the server answers.
            NetworkTask.PostPacket(new RequestItemCommand
            {
                cCommand = 1,
                nSlot = (sbyte)m_Item.GetItemSlot(),
                nParam1 = -1,
                nParam2 = -1,
            });
            
            return true;
        }

        return false;
    }
}
