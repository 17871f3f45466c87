/*
 * Drives one avatar equipment slot in the equipment window: it shows the item worn in that slot
 * and, when tapped, narrows the window's item list to that slot's category. EquipmentWnd sets
 * m_ParentObject and m_ButtonType in its Start. On every refresh it calls SelfUpdate with null,
 * then with each worn item. m_bDisPlay switches the slot off entirely: the object deactivates
 * itself on enable, and both SelfUpdate and taps return at once.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;
using Solleren.FieldTasks;

public class EquipmentButtonEx : MonoBehaviour
{
    public SpriteText m_Text_Embed;
    public SpriteText m_Text_Refine;

    [HideInInspector]
    public ItemObject m_Item;

    [HideInInspector]
    public GameObject m_ParentObject;
    [HideInInspector]
    public EquipmentWnd.EQUIPMENTTYPE m_ButtonType;

    public bool m_bDisPlay = true;

    public void OnEnable()
    {
        gameObject.SetActive(m_bDisPlay);
    }

    public void SelfUpdate(DB_ITEM_DATA ItemDBData)
    {
        if (m_bDisPlay == false)
        {
            return;
        }

        // The icon is drawn on the UIButton on this same object; without one the slot is left
        // unchanged.
        UIButton pButton = gameObject.GetComponent<UIButton>();
        if (pButton == null)
        {
            return;
        }

        if (m_Item == null)
        {
            m_Item = new ItemObject();
        }

        m_Text_Embed.Text = string.Empty;
        m_Text_Refine.Text = string.Empty;

        // Stays at the fallback 16 when the record is null, so an empty slot shows no item.
        uint uIcon = 16;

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
                // An unknown item id returns before SetIcon, leaving the previous icon in place.
                return;
            }
            m_Item.SetItemDBData(ItemDBData);
            m_Item.SetItemData(Item);

            if (_ITEMDATA_.IsEquipment(m_Item.GetItemType()))
            {
                EquipItemObject pEquipmentItem = (m_Item as EquipItemObject);
                // Same icon rule as the list entries: the gender-indexed icon is used only for sex
                // limit 2 with two or more icons.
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
        }
        pButton.SetIcon(uIcon);
    }

    public void OnSelfButtonTap()
    {
        if (m_bDisPlay == false)
        {
            return;
        }

        FieldTask pFieldTask = (FieldTask)GData.GetTask(TaskType.FieldTask);

        EquipmentWnd ThisWindow = m_ParentObject.GetComponent<EquipmentWnd>();
        // Tapping the slot whose bit already makes up the whole filter does nothing; FlagCheck
        // compares the entire mask, so from the multi-bit default the first tap always narrows the
        // list.
        if (ThisWindow.FlagCheck(EquipmentWnd.g_uFlagList[(byte)m_ButtonType]))
        {
            return;
        }

        // Taps are ignored until the beginner tutorial is finished.
        if (pFieldTask.m_StatusObject.m_Beginner.m_bTutorialFin == false)
        {
            return;
        }

        ThisWindow.m_SelectedItem = null;
        // The filter is replaced by this slot's single bit; for example, OFFHAND (index 6) leaves
        // only 0x40. The list is rebuilt on the window's next Update.
        ThisWindow.ResetFlag();
        ThisWindow.ModifyFlag(EquipmentWnd.g_uFlagList[(byte)m_ButtonType], 0);
        ThisWindow.SetNeedUpdate();
    }
}
