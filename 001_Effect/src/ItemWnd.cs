/*
 * Keeps the client's item package in two static tables, one mapping slot number to item record and
 * one mapping item ID to a summed count, and drives a paged window of 125 item buttons from them.
 * Server pushes enter through SetItemData, which adjusts the tables, the carried weight and the
 * used-slot count, then refreshes the slot's button, the money and weight labels and the info
 * panel. InfoUpdate fills the detail panel from m_SelectedItem. The description text in that panel
 * comes from GetAttrWithText, which builds it in the shared data-load string builder from the
 * item, refine, gem, job and magic tables. Swap, sort, sell, delete and use actions either post
 * item commands to the server or pass the work to the selected button or a helper window.
 * InitializeItemSlots must fill the button array before SetTotalValidSlotNum or SetItemData index
 * into it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using GameData = Oblefen.GameData;

public class ItemWnd : MonoBehaviour
{
	public ItemInfoWnd m_ItemInfoWnd;
	public RefineWnd m_RefineWnd;
	public ItemMsgWnd m_ItemMsgWnd;
	/// <summary>
	/// Fetched from the parent in Start; the quick-key toggles use it to switch the main quick bar
	/// and menu on and off.
	/// </summary>
	private MainStatus m_MainStatus;
	[HideInInspector]public EquipmentWnd m_EquipmentWnd;
	/// <summary>
	/// Button whose item fills the info panel; null means nothing is selected, and InfoUpdate then
	/// blanks the panel and hides its action buttons.
	/// </summary>
	[HideInInspector]public ItemButton m_SelectedItem = null;
	/// <summary>
	/// Carried weight: each change SetItemData makes to a count adds or removes that change times
	/// the item's per-unit weight; UpdatePackWeight compares it with m_uMaxWeight.
	/// </summary>
	[HideInInspector]public uint m_uNowWeight = 0;
	[HideInInspector]public uint m_uMaxWeight = 0;
	/// <summary>
	/// Occupied slots inside the valid package range; SetItemData raises or lowers it only for
	/// slots in that range, so occupied slots outside the range are not counted.
	/// </summary>
	[HideInInspector]public int m_nUsedValidSlot = 0;
	public GameObject m_PageObj;
	public GameObject m_SelfMoney;
	public GameObject m_SelfWeight;
	public UIButton m_QuickButton;
	public GameObject m_ItemButton;
	public GameObject m_SelectedPic;
	public UIButton[] m_InfoEquipGems;
	public SpriteText m_WndTitle;
	public UIScrollList m_ItemList;
	public QuickWndSet m_QuickWndSet;
	public ItemSellSlider m_ItemSellSlider;
	/// <summary>
	/// One button per package slot, five pages of 25; the index is the absolute slot minus
	/// EQT_TOTAL, and InitializeItemSlots fills every entry.
	/// </summary>
	protected ItemButton[] m_TotalItemButton = new ItemButton[125];
	/// <summary>
	/// Stays -1 until SetTotalValidSlotNum runs; while it is -1, IsValidItemSlot accepts every
	/// slot.
	/// </summary>
	[HideInInspector]public int m_nTotalValidPackageSlot = -1;
	/// <summary>
	/// Package index of the button the drag ray last hit, or -1 when the ray hits none; at -1
	/// SwapItemOnPackage sends nothing.
	/// </summary>
	int m_nFocusIndexOnPacket = -1;
	/// <summary>
	/// World position of the dragged object at the moment the focus moved to the current button;
	/// the glide toward that button starts from here.
	/// </summary>
	Vector3 m_LastDragPosOnPacket = Vector3.zero;
	/// <summary>
	/// Package index, not an absolute slot, where the drag began; SwapItemOnPackage adds EQT_TOTAL
	/// to it, so it must hold the source index before that call.
	/// </summary>
	public int DragFromPacketIndex = -1;
	bool m_bShow;
	float m_fLastDragTimeOnPacket = 0f;		//上一次拖拽的岁月
	protected ulong m_qDragDataOnPacket;
	public delegate bool FindItemFunc(DB_ITEM_DATA dbdata);
	/// <summary>
	/// Static, so every instance shares it and it outlives the window; keyed by the absolute slot
	/// number of each push, and enumerated in ascending slot order by the sorted dictionary.
	/// </summary>
	public static SortedDictionary<int, DB_ITEM_DATA> g_ItemPackage = new SortedDictionary<int, DB_ITEM_DATA>();
	/// <summary>
	/// Item ID to the count summed over all records in g_ItemPackage; SetItemData keeps it in step
	/// and removes entries that fall to zero, so a missing key means none held.
	/// </summary>
	public static SortedDictionary<uint, uint> g_ItemTotalCount = new SortedDictionary<uint, uint>();
	/// <summary>
	/// Clears both static tables; ResetPackage does the same and also zeroes the weight and the
	/// used-slot count.
	/// </summary>
	public static void Staticinitialize()
	{
		g_ItemPackage.Clear();
		g_ItemTotalCount.Clear();
	}
	void Start()
	{
		// The window must sit directly under an object that carries MainStatus, or the quick-key
		// toggles have nothing to switch.
		m_MainStatus = transform.parent.GetComponent<MainStatus>();
	}
	void Update()
	{
	}
	/// <summary>
	/// Writes uItemID into the EquipmentInfomation field for the given equipment slot type and
	/// returns true only when that field actually changed. A null target, a slot type outside the
	/// six handled ones, or an ID equal to the stored one returns false with nothing written; for
	/// example EQT_MASK with an ID already in Base.Mask returns false.
	/// </summary>
	public static bool EquipmentInfomationTrans(int nSlotTo, uint uItemID, ref EquipmentInfomation Base)
	{
		if(Base == null)
			return false;
			
		switch(nSlotTo)
		{
			case (int)RequestItemCommand.EQUIPTYPE.EQT_HELMET:
				if(Base.Head != uItemID)
					Base.Head = uItemID;
				else
					return false;
				break;
			case (int)RequestItemCommand.EQUIPTYPE.EQT_MASK:
				if(Base.Mask != uItemID)
					Base.Mask = uItemID;
				else
					return false;
				break;
			case (int)RequestItemCommand.EQUIPTYPE.EQT_BACK:
				if(Base.Back != uItemID)
					Base.Back = uItemID;
				else
					return false;
				break;
			case (int)RequestItemCommand.EQUIPTYPE.EQT_SUIT:
				if(Base.Suit != uItemID)
					Base.Suit = uItemID;
				else
					return false;
				break;
			case (int)RequestItemCommand.EQUIPTYPE.EQT_SECOND:
				if(Base.OffHand != uItemID)
					Base.OffHand = uItemID;
				else
					return false;
				break;
			case (int)RequestItemCommand.EQUIPTYPE.EQT_MAIN:
				if(Base.MainHand != uItemID)
					Base.MainHand = uItemID;
				else
					return false;
				break;
			default:
				return false;
		}
		return true;
	}
	/// <summary>
	/// Showing also hides the quick-key set and selects the first package item, so the panel opens
	/// populated; hiding only deactivates the window.
	/// </summary>
	public void ObjShow(bool bShow)
	{
		if(bShow == true)
		{

			gameObject.SetActive(true);
			m_QuickWndSet.gameObject.SetActive(false);
			m_bShow = true;
		}
		else
		{
			gameObject.SetActive(false);
			m_bShow = false;
		}
		
		if(bShow == true)
		{
			SetSelectionToFirstItem();
		}
	}
	/// <summary>
	/// Toggles on m_bShow rather than on the GameObject's active state, so the toggle only tracks
	/// reality when showing and hiding go through ObjShow(bool).
	/// </summary>
	public void ObjShow()
	{	
		if(m_bShow == true)
		{
			ObjShow(false);
		}
		else
		{
			ObjShow(true);
		}
	}
	/// <summary>
	/// On every activation the message window, refine window and sell slider are closed; when
	/// nothing is selected the info panel's sections and the refine object are also hidden before
	/// InfoUpdate rebuilds the panel.
	/// </summary>
	void OnEnable()
	{
		if(m_SelectedItem == null)
		{
			m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(false);
			m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(false);
			m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(false);
			m_ItemInfoWnd.m_UseButton.gameObject.SetActive(false);
			m_ItemInfoWnd.m_ItemInfoDetail.gameObject.SetActive(false);
			m_RefineWnd.gameObject.SetActive(false);
		}
			
		m_ItemMsgWnd.ObjShow(false);
		m_RefineWnd.ObjShow(false);
		m_ItemSellSlider.gameObject.SetActive(false);
		
		InfoUpdate();
	}
	public void Awake()
	{
		// Replaces the serialized prefab reference with a fresh instance parented under this
		// window, so all later code works on that copy; the drag delegate is attached to the copy
		// as well.
		m_QuickWndSet = (QuickWndSet)GameObject.Instantiate(m_QuickWndSet);
		m_QuickWndSet.transform.parent = transform;
		m_QuickWndSet.gameObject.SetActive(false);
		// Selection highlight that InfoUpdate reparents onto the selected button; it starts
		// hidden.
		m_SelectedPic = GData.dataLoadManager.LoadObjectWithCopy("SelectedBtn","Data/GUI/ItemWnd/");
		m_SelectedPic.SetActive(false);
		m_QuickWndSet.SetDragDelegate(DragPosDelegateOnPackage);
	}
	/// <summary>
	/// Builds five pages of 5×5 buttons spaced 70 units apart and adds each page to the scroll list
	/// in order. Rows run downward (y minus 70 per row) and columns rightward, both centred on the
	/// page.
	/// </summary>
	public void InitializeItemSlots()
	{
		GameObject gameObject, itemButton;
		for(int i=0; i<5; i++)
		{
			gameObject = GData.dataLoadManager.LoadObjectWithCopy("ItemPage","Data/GUI/ItemWnd/");
			for(int nRow = -2; nRow <= 2; nRow++)
			{
				for(int nCoulumn = -2; nCoulumn <= 2; nCoulumn++)
				{
					itemButton = GData.dataLoadManager.LoadObjectWithCopy("ItemButton","Data/GUI/ItemWnd/");
					// The -0.1 z offset draws each button just in front of its page.
					itemButton.transform.localPosition = new Vector3(gameObject.transform.position.x + 70 * nCoulumn, gameObject.transform.position.y - 70 * nRow, gameObject.transform.position.z - 0.1f);
					itemButton.transform.parent = gameObject.transform;
					
					ItemButton ItemBtn = itemButton.GetComponent<ItemButton>();
					ItemBtn.m_ParentObject = this.gameObject;
					// Package index = column+2 + (row+2)×5 + page×25, covering 0..124. Example:
					// page 1, top row (nRow -2), middle column (nCoulumn 0) gives 2 + 0 + 25 = 27.
					ItemBtn.m_Slot = nCoulumn + 2 + (nRow + 2) * 5 + i * 25;
					m_TotalItemButton[ItemBtn.m_Slot] = ItemBtn;
				}
			}
			m_ItemList.AddItem(gameObject);
		}
	}
	/// <summary>
	/// Drag callback from the quick-key set: it finds the first button in index order whose
	/// collider the pointer ray hits, then glides the dragged object onto that button.
	/// </summary>
	public void DragPosDelegateOnPackage(POINTER_INFO ptr)
	{
		RaycastHit hit;
		for(int i=0; i<125; i++)
		{
			ItemButton button = m_TotalItemButton[i];
			if(button != null)
			{
				// Buttons without a collider cannot be hit and are skipped.
				if(button.gameObject.collider == null)
					continue;
				
				if(!button.gameObject.collider.Raycast(ptr.ray, out hit, Mathf.Infinity))
					continue;
				// Moving onto a different button restarts the glide from the object's current
				// position and the current time.
				if(m_nFocusIndexOnPacket != i)
				{
					m_nFocusIndexOnPacket = i;
					m_LastDragPosOnPacket = ptr.targetObj.transform.position;
					m_fLastDragTimeOnPacket = Time.time;
				}
				
				// Eases over 0.3 s: the angle climbs from 0 to π/2 and its sine is the lerp
				// factor. Example: 0.15 s after the focus change the angle is π/4, the sine about
				// 0.707, so the object sits about 71% of the way to the button; from 0.3 s on it
				// rests on the button.
				float radians = (Time.time - m_fLastDragTimeOnPacket) / 0.3f * Mathf.PI / 2;
				if(radians < 0)
				{
					radians = 0;
				}
				else if(radians > Mathf.PI / 2)
				{
					radians = Mathf.PI / 2;
				}
				ptr.targetObj.transform.position = Vector3.Lerp(m_LastDragPosOnPacket, button.transform.position, Mathf.Sin(radians));
				// A fixed local z of -10 keeps the dragged object drawn in front of the buttons.
				ptr.targetObj.transform.localPosition = new Vector3(ptr.targetObj.transform.localPosition.x, ptr.targetObj.transform.localPosition.y, -10.0f);
				return;
			}
		}
		// Reached only when no button was hit; clearing the focus turns a drop here into no swap.
		m_nFocusIndexOnPacket = -1;
	}
	public void SwapItemOnPackage()
	{
		if(m_nFocusIndexOnPacket == -1)
			return;
		// Both package indexes are turned into absolute slots by adding EQT_TOTAL before the swap
		// request is posted.
		SwapItem((int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL + DragFromPacketIndex, (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL + m_nFocusIndexOnPacket);
	}
	/// <summary>
	/// Returns 0 for an item ID that has no entry in the table.
	/// </summary>
	public static uint GetItemTotalCount(uint uItemID)
	{
		uint uiTotalCount;
		if(g_ItemTotalCount.TryGetValue(uItemID, out uiTotalCount))
		{
			return uiTotalCount;
		}
		else
			return 0;
	}
	/// <summary>
	/// Sum of the counts of one item over the package's slots.
	/// </summary>
	public uint GetItemsCount(uint uItemID)
	{
		uint uCount = 0;
		foreach(DB_ITEM_DATA dbdata in g_ItemPackage.Values)
		{
			if(dbdata.uItemID == uItemID)
				uCount += dbdata.uItemCount;
		}
		return uCount;
	}
	/// <summary>
	/// Scans the package in slot order and returns the first record with this unique ID, or null
	/// when none matches.
	/// </summary>
	public static DB_ITEM_DATA FindItemByUniqueID(ulong unique_id)
	{
		foreach(DB_ITEM_DATA dbdata in g_ItemPackage.Values)
		{
			if(dbdata.lUniqueID == unique_id)
				return dbdata;
		}
		return null;
	}
	/// <summary>
	/// Same ascending scan, returning the first record the predicate accepts, or null.
	/// </summary>
	public static DB_ITEM_DATA FindItemByFunc(FindItemFunc func)
	{
		foreach(DB_ITEM_DATA dbdata in g_ItemPackage.Values)
		{
			if(func(dbdata))
				return dbdata;
		}
		return null;
	}
	/// <summary>
	/// Returns null for an empty slot.
	/// </summary>
	public static DB_ITEM_DATA GetItemBySlot(int slot)
	{
		DB_ITEM_DATA itemData;
		if(g_ItemPackage.TryGetValue(slot, out itemData))
		{	
			return itemData;
		}
		return null;
	}
	/// <summary>
	/// Convenience overload that throws away the page number.
	/// </summary>
	public ItemButton GetItemButtont(int slot)
	{
		int page = 0;
		return GetItemButton(slot, ref page);
	}
	/// <summary>
	/// Turns an absolute slot into its button through the scroll list's pages. Example: slot
	/// EQT_TOTAL+37 gives inSlot 37, page 1 and the thirteenth button (index 12) on that page. The
	/// page is also returned so callers can scroll to it; the lookup depends on the page containers
	/// coming back in list order.
	/// </summary>
	public ItemButton GetItemButton(int slot, ref int page)
	{
		int inSlot = slot - (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL;
		page = inSlot/25;
		if(slot < 0 || page < 0)
			return null;
		UIListItemContainer[] itemPage = m_ItemList.GetComponentsInChildren<UIListItemContainer>(true);
		ItemButton[] item = itemPage[page].GetComponentsInChildren<ItemButton>(true);
		return item[inSlot % 25];
	}
	/// <summary>
	/// Scans package slots EQT_TOTAL..EQT_TOTAL+124 for the first occupied one, scrolls its page
	/// into view and taps its button. Returns false when the package slots are empty or the button
	/// holds no item data.
	/// </summary>
	public bool SetSelectionToFirstItem()
	{
		bool bSerZero = false;
		int page = 0;
		DB_ITEM_DATA dbdata = null;
		ItemButton itemButton = null;
		for (int i = (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL; i <= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL + 124; i++)
		{
			if (g_ItemPackage.TryGetValue(i, out dbdata)) 
			{					
				break;
			}
		}
		// A failed TryGetValue sets dbdata to null, so null here means no package slot is
		// occupied.
		if (dbdata == null)
			return bSerZero;
		itemButton = GetItemButton(dbdata.nSlot, ref page);
		if(itemButton != null && itemButton.m_Item != null && itemButton.m_Item.GetItemData() != null)
		{
			m_ItemList.ScrollToItem(page, 0.5f);
			itemButton.OnButtonTap();
			bSerZero = true;
		}
		
		return bSerZero;
	}
	/// <summary>
	/// Only the counters and tables are cleared; the max weight, the valid slot count and the
	/// button visuals stay as they are.
	/// </summary>
	public void ResetPackage()
	{
		m_uNowWeight = 0;
		m_nUsedValidSlot = 0;
		g_ItemPackage.Clear();
		g_ItemTotalCount.Clear();
	}
	/// <summary>
	/// Example: 50 valid slots with 12 used leaves 38 empty.
	/// </summary>
	public int GetTotalValidEmptySlot()
	{
		return m_nTotalValidPackageSlot - m_nUsedValidSlot;
	}
	public int GetTotalValidSlotNum()
	{
		return m_nTotalValidPackageSlot;
	}
	/// <summary>
	/// Stores the count, then refreshes every button. Indexes below it show their slot's record, or
	/// an empty slot, and the rest are disabled. Example: 50 enables indexes 0..49 and disables
	/// 50..124. InitializeItemSlots must have run first, since every array entry is dereferenced.
	/// </summary>
	public void SetTotalValidSlotNum(int nValidSlotNum)
	{
		m_nTotalValidPackageSlot = nValidSlotNum;
		for(int i=0; i<125; i++)
		{
			UIButton button = m_TotalItemButton[i].gameObject.GetComponent<UIButton>();
			// Buttons without a UIButton component are left alone.
			if(button == null)
				continue;
			if(i < m_nTotalValidPackageSlot)
			{
				if ( ItemWnd.g_ItemPackage.ContainsKey(i + (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL) )
				{
					m_TotalItemButton[i].SelfUpdate( ItemWnd.g_ItemPackage[i + (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL] );
				}
				else
				{
					m_TotalItemButton[i].SelfUpdate( null );
				}
			}

			else
			{
				m_TotalItemButton[i].ButtonDisable( );
			}

		}
	}
	/// <summary>
	/// Rebuilds the info panel for m_SelectedItem. The text fields are blanked first, so even the
	/// early return when no player exists leaves an empty panel.
	/// </summary>
	public void InfoUpdate()
	{
		bool bMutiVersion = false;
		UIButton itemInfo = m_ItemInfoWnd.m_ItemInfo;
		
		ItemInfoCollection content = m_ItemInfoWnd.m_ItemInfo.GetComponent<ItemInfoCollection>();
		content.m_ItemName.Text = string.Empty;
		content.m_ItemType.Text = string.Empty;
		content.m_ItemRefine.Text = string.Empty;
		content.m_ItemLevel.Text = string.Empty;
		content.m_ItemWeight.Text = string.Empty;
		
		m_ItemInfoWnd.m_EquipmentCommentsContainer.Text = string.Empty;
		m_ItemInfoWnd.m_NormalCommentsContainer.Text = string.Empty;
		
		if(GData.Self == null)
			return;
		
		// No usable selection: the panel shows blank icons and closed gem frames, and its action
		// buttons are hidden. Refine and embed stay as they are while the refine window is open.
		if(m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
		{
			m_SelectedPic.SetActive(false);
			itemInfo.SetIcon((uint)ICON_INDEX.BLANK);
			content.m_IconDrop.SetIcon((uint)ICON_INDEX.BLANK);
			content.m_IconStorage.SetIcon((uint)ICON_INDEX.BLANK);
			content.m_IconTrade.SetIcon((uint)ICON_INDEX.BLANK);
			content.m_IconBoy.SetIcon((uint)ICON_INDEX.BLANK);
			content.m_IconGirl.SetIcon((uint)ICON_INDEX.BLANK);
			for(int i=0; i<m_ItemInfoWnd.m_GemFrame.Length; i++)
			{
				m_ItemInfoWnd.m_GemFrame[i].Text = string.Empty;
				m_ItemInfoWnd.m_GemFrame[i].SetIcon((uint)ICON_INDEX.SLOT_CLOSE);
				m_ItemInfoWnd.m_GemIcon[i].SetIcon((uint)ICON_INDEX.BLANK);
			}
			if(!m_RefineWnd.gameObject.activeInHierarchy)
			{
				m_ItemInfoWnd.m_EmbedButton.gameObject.SetActive(false);
				m_ItemInfoWnd.m_RefineButton.gameObject.SetActive(false);
			}
			m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(false);
			m_ItemInfoWnd.m_UseButton.gameObject.SetActive(false);
			m_ItemInfoWnd.m_SortButton.gameObject.SetActive(false);
			m_ItemInfoWnd.m_ItemInfoDetail.gameObject.SetActive(false);
		}
		else
		{
			m_SelectedPic.SetActive(true);
			// The highlight becomes a child of the selected button, one unit in front of it.
			m_SelectedPic.transform.parent = m_SelectedItem.transform;
			m_SelectedPic.transform.localPosition = new Vector3(0f, 0f, -1f);
			byte itemType = m_SelectedItem.m_Item.GetItemType();
			
			// While the refine window is open, the selection only feeds that window according to
			// its type; the descriptive fields keep the blank text set above.
			if(m_RefineWnd.gameObject.activeInHierarchy)
			{
				int nReinforceType = m_SelectedItem.m_Item.GetItemData().GetReinforceType();
				if(itemType == (byte)ITEM_TYPE.REINFORCE)
				{
					// Reinforce subtypes 0 and 3 go to the stone-or-pliers input and 1, 2 and 4 to
					// the medium input; any other subtype changes nothing.
					if(nReinforceType == 0 || nReinforceType == 3)
					{
						m_RefineWnd.SetStoneOrPliers(m_SelectedItem.m_Item);
					}
					else if(nReinforceType == 1 || nReinforceType == 2 || nReinforceType == 4)
					{
						m_RefineWnd.SetMedium(m_SelectedItem.m_Item);
					}
				}
				else if(itemType == (byte)ITEM_TYPE.GEM)
				{
					m_RefineWnd.SetGem(m_SelectedItem.m_Item);
				}
				else if(itemType >= (byte)ITEM_TYPE.CLOTHES && itemType <= (byte)ITEM_TYPE.VENTRICULUS)
				{
					m_RefineWnd.SetEquip(m_SelectedItem.m_Item);
				}
			}
			else
			{
				m_ItemInfoWnd.m_SortButton.gameObject.SetActive(true);
				m_ItemInfoWnd.m_RefineButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 305 ).pString;
				m_ItemInfoWnd.m_EmbedButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 306 ).pString;
				m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(true);
				m_ItemInfoWnd.m_UseButton.gameObject.SetActive(false);
				
				int job = (int)JOB.TOTAL;
				int gender = -1;
				int minLevel = 0;
				int maxLevel = 0;
					
				// LimitReturn fills the level range, gender and job limits. Its return value later
				// picks the equipment comment box over the normal one and changes the use button's
				// icon and label.
				bMutiVersion = _ITEMDATA_.LimitReturn(m_SelectedItem.m_Item.GetItemData(), ref minLevel, ref gender, ref job, ref maxLevel);
				
				UIButton goItemInfoDetail = m_ItemInfoWnd.m_ItemInfoDetail;
				goItemInfoDetail.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 278 ).pString;				
				
				if(itemType == (byte)ITEM_TYPE.REINFORCE)
				{
					m_ItemInfoWnd.m_RefineButton.gameObject.SetActive(true);
					m_ItemInfoWnd.m_EmbedButton.gameObject.SetActive(false);
				}
				else if(itemType == (byte)ITEM_TYPE.GEM)
				{
					m_ItemInfoWnd.m_RefineButton.gameObject.SetActive(false);
					m_ItemInfoWnd.m_EmbedButton.gameObject.SetActive(true);
				}
				else
				{
					m_ItemInfoWnd.m_RefineButton.gameObject.SetActive(false);
					m_ItemInfoWnd.m_EmbedButton.gameObject.SetActive(false);
					// The use button is a candidate when LimitReturn returned true and, for
					// job-limited types, the item's job flags share a bit with the player's job
					// flag, or when the type is one of the listed consumables. It is shown only if
					// the player's level is within minLevel..maxLevel and the gender matches, with
					// gender 2 matching anyone.
					if( ( bMutiVersion && ( _ITEMDATA_.IsJobLimitedEquipment(itemType)? (((_ITEMDATA_.WeaponJobFlagTransform(itemType) & GData.Self.JobData.uFlag) != 0x0)) : true ) ) ||
						(itemType == (int)ITEM_TYPE.GAME  ||
						 itemType == (int)ITEM_TYPE.MEDICAGE_HP  ||
						 itemType == (int)ITEM_TYPE.MEDICAGE_MP_OR_SP  ||
						  itemType == (int)ITEM_TYPE.EGG    ||
						   itemType == (int)ITEM_TYPE.PET_SCROLL    ||
						    itemType == (int)ITEM_TYPE.PET_SKILL  ||
						 itemType == (int)ITEM_TYPE.CHAREDIT  ||
						 itemType == (int)ITEM_TYPE.WARP		||
						 itemType == (int)ITEM_TYPE.RECOVER ))
					{
						if( bMutiVersion )
						{
							goItemInfoDetail.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 275 ).pString + GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 277 ).pString + GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 271 ).pString;
						}
						if(GData.PlayerParams.Level >= minLevel && GData.PlayerParams.Level <= maxLevel
							&& (gender == 2 ? true : GData.PlayerParams.Gender == gender))
						{
							m_ItemInfoWnd.m_UseButton.gameObject.SetActive(true);
						}
					}
				}
								
				// Reads the state just set above, so label and icon are only set when the button
				// is actually shown.
				if(m_ItemInfoWnd.m_UseButton.gameObject.activeInHierarchy)
				{
					if( bMutiVersion )
					{
						m_ItemInfoWnd.m_UseButton.SetIcon( (uint)ICON_INDEX.REVERSION_ITEM );
						m_ItemInfoWnd.m_UseButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 271 ).pString;
					}
					else
					{
						m_ItemInfoWnd.m_UseButton.SetIcon( 1010u );
						// A pet scroll whose stored pet HP is zero or below gets string 309 on the
						// use button instead of 272.
						if(m_SelectedItem.m_Item.GetItemDBData().cItemType == (uint)ITEM_TYPE.PET_SCROLL &&
							m_SelectedItem.m_Item.GetItemDBData().GetParam_Pet_HP() <= 0)
						{
							m_ItemInfoWnd.m_UseButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 309 ).pString;
						}
						else
							m_ItemInfoWnd.m_UseButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 272 ).pString;
					}
				}

				m_ItemInfoWnd.m_ItemInfoDetail.gameObject.SetActive(true);

				// Each restriction icon shows 1002 when the item carries that restriction and 1001
				// when it does not.
				content.m_IconDrop.SetIcon((uint)(m_SelectedItem.m_Item.IsNoDelete()? 1002 : 1001));
				content.m_IconStorage.SetIcon((uint)(m_SelectedItem.m_Item.IsNoStored()? 1002 : 1001));
				content.m_IconTrade.SetIcon((uint)(m_SelectedItem.m_Item.IsNoTrade()? 1002 : 1001));
				
				// When the item has a non-empty prefix name, it is put before the item name with a
				// space.
				if(m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
				{
					content.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
				}
				else
				{
					content.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() + " " + m_SelectedItem.m_Item.GetItemName();
				}
				// Quality above 0 puts the quality's own string first; the type name, string ID
				// type + 16, is always appended.
				if(m_SelectedItem.m_Item.GetItemQuality() > 0)
				{
					content.m_ItemType.Text = GameData._GAMEDATA_<uint,_STRINGDATA_>.GetData((uint)m_SelectedItem.m_Item.GetItemQuality()).pString;
				}
				content.m_ItemType.Text += GameData._GAMEDATA_<uint,_STRINGDATA_>.GetData((uint)(m_SelectedItem.m_Item.GetItemType() + 16)).pString;

				
				// No-delete items hide the delete button; otherwise its label depends on whether
				// the recycle value is above 0 (string 274) or not (string 273).
				if(m_SelectedItem.m_Item.IsNoDelete())
				{
					m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(false);
				}
				else
				{
					m_ItemInfoWnd.m_DeleteButton.gameObject.SetActive(true);
					if(m_SelectedItem.m_Item.GetItemRecycle() <= 0)
					{
						m_ItemInfoWnd.m_DeleteButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 273 ).pString;
					}
					else
					{
						m_ItemInfoWnd.m_DeleteButton.Text = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 274 ).pString;
					}
				}

			// GetAttrWithText resets the same shared builder again before it writes.
			if( bMutiVersion == true )
			{
				GData.dataLoadManager.ResetStringBuilder();
			}

			// Equipment and weapons with refine above 0 show "+N"; pet scrolls show the pet's
			// level as "LV N"; anything else shows no refine text.
			if((_ITEMDATA_.IsEquipment(m_SelectedItem.m_Item.GetItemData().cType) || 
			   _ITEMDATA_.IsWeapon(m_SelectedItem.m_Item.GetItemData().cType))
			   && m_SelectedItem.m_Item.GetItemRefine() > 0)
			{
					content.m_ItemRefine.Text = "+" + m_SelectedItem.m_Item.GetItemRefine().ToString();
					m_ItemInfoWnd.m_EquipmentCommentsContainer.spriteText.color = new Color(0f,128f,0f,255f);			
			}
			else if(m_SelectedItem.m_Item.GetItemData().cType == (byte)ITEM_TYPE.PET_SCROLL)
			{
					content.m_ItemRefine.Text = "LV" + m_SelectedItem.m_Item.GetItemDBData().GetParam_Pet_Level();
					m_ItemInfoWnd.m_EquipmentCommentsContainer.spriteText.color = Color.black;
			}
			else
			{
				content.m_ItemRefine.Text = string.Empty;
				m_ItemInfoWnd.m_EquipmentCommentsContainer.spriteText.color = Color.black;
			}

			DB_ITEM_DATA dbdata = m_SelectedItem.m_Item.GetItemDBData();
			_ITEMDATA_ itemdata = m_SelectedItem.m_Item.GetItemData();
			// Both boxes get the same text; the last two lines of this branch decide which box is
			// visible.
			string commentText = GetAttrWithText(itemdata, dbdata);
			m_ItemInfoWnd.m_NormalCommentsContainer.Text = commentText;
			m_ItemInfoWnd.m_EquipmentCommentsContainer.Text = commentText;
			
			if(_ITEMDATA_.IsWeapon(dbdata.cItemType) ||
			   _ITEMDATA_.IsEquipment(dbdata.cItemType) ||
			   _ITEMDATA_.IsOutLookEquipment(dbdata.cItemType))
			{
				int slots = 0;
				_ITEMDATA_.SlotsReturn(itemdata, ref slots);
				// The first `slots` frames are open and the rest closed. Example: 2 slots with 4
				// frames opens frames 0 and 1 and closes 2 and 3.
				for(int i=0; i<m_ItemInfoWnd.m_GemFrame.Length; i++)
				{
					if(i < slots)
						m_ItemInfoWnd.m_GemFrame[i].SetIcon((uint)ICON_INDEX.SLOT_OPEN);
					else
						m_ItemInfoWnd.m_GemFrame[i].SetIcon((uint)ICON_INDEX.SLOT_CLOSE);
				}
				
				for(int i=0; i<m_ItemInfoWnd.m_GemIcon.Length; i++)
				{
					// A positive gem ID fills the socket with the gem's name and its first icon,
					// when it has one; zero or negative clears the socket.
					int nGemID = dbdata.GetParam_Equip_Gem(i);
					if(nGemID > 0)
					{
						_ITEMDATA_ gemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)nGemID);
						m_ItemInfoWnd.m_GemIcon[i].Text = gemData.pName;
						if(gemData.uIcons.Length > 0)
							m_ItemInfoWnd.m_GemIcon[i].SetIcon(gemData.uIcons[0]);
					}
					else
					{
						m_ItemInfoWnd.m_GemIcon[i].Text = string.Empty;
						m_ItemInfoWnd.m_GemIcon[i].SetIcon((uint)ICON_INDEX.BLANK);
					}
				}
			}
			
			// A level limit of 0 or less is shown as LV 1.
			if(minLevel <= 0)
				minLevel = 1;
			content.m_ItemLevel.Text = "LV " + minLevel.ToString();
			
			content.m_ItemWeight.Text = m_SelectedItem.m_Item.GetItemWeight().ToString();
			// Gender 2 shows both icons, 1 the boy icon only, 0 the girl icon only; any other
			// value leaves the icons as they were.
			if(gender == 2)
			{
				content.m_IconBoy.SetIcon((uint)ICON_INDEX.BOY);
				content.m_IconGirl.SetIcon((uint)ICON_INDEX.GIRL);
			}
			else if(gender == 1)
			{
				content.m_IconBoy.SetIcon((uint)ICON_INDEX.BOY);
				content.m_IconGirl.SetIcon((uint)ICON_INDEX.BLANK);
			}
			else if(gender == 0)
			{
				content.m_IconBoy.SetIcon((uint)ICON_INDEX.BLANK);
				content.m_IconGirl.SetIcon((uint)ICON_INDEX.GIRL);
			}
			uint itemIcon = 0;
			// Items with two or more icons and no gender limit use the icon indexed by the
			// player's gender; single-icon items use that icon; otherwise 0 is set.
			if(m_SelectedItem.m_Item.GetItemData().uIcons.Length >= 2 && gender == 2)
				itemIcon = m_SelectedItem.m_Item.GetItemData().uIcons[GData.PlayerParams.Gender];
			else if(m_SelectedItem.m_Item.GetItemData().uIcons.Length == 1)
				itemIcon = m_SelectedItem.m_Item.GetItemData().uIcons[0];
			itemInfo.SetIcon(itemIcon);
			
			// LimitReturn's result picks which comment box is visible, the equipment one when true
			// and the normal one when false.
			m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(bMutiVersion);
			m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(!bMutiVersion);
			}
		}
	}
	/// <summary>
	/// Builds the description in GData.dataLoadManager's shared builder, which is reset first, so
	/// its earlier contents are lost and the result must be taken before anything else uses it.
	/// Sections come in order: medicine auto-use, remaining time, attributes including refine and
	/// gems, gem fit list, job reset, item magic with attached buffs, then the item comment.
	/// Strings 724 and 725 form a header line in front. A null itemData returns null.
	/// </summary>
	public static string GetAttrWithText(_ITEMDATA_ itemData, DB_ITEM_DATA itemDBData)
	{
		if(itemData == null)
			return null;
		
		
		GData.dataLoadManager.ResetStringBuilder();
		
		// Type 38 items with a database record get the auto-medicine lines, but only when both the
		// target (0 or 1, or 4) and the HP/MP/SP rule (0, 1 or 2) map to known text.
		if(itemDBData != null && itemData.cType == 38)
		{
			uint uResHint1 = 0;
			int nMedicageTarget = itemData.GetMedicineTarget();
			switch(nMedicageTarget)
			{
				case 0:
				case 1:
					uResHint1 = (uint)_GAMETEXT_.ITEM_MEDICINE_TARGET_1;
					break;
				case 4:
					uResHint1 = (uint)_GAMETEXT_.ITEM_MEDICINE_TARGET_2;
					break;
				default:
					break;
			}
			
			uint uResHint2 = 0;
			if(itemData.GetMedicineProbMagicRule() == 0)
			{
				uResHint2 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_HP;
			}
			else if(itemData.GetMedicineProbMagicRule() == 1)
			{
				uResHint2 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_MP;
			}
			else if(itemData.GetMedicineProbMagicRule() == 2)
			{
				uResHint2 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_SP;
			}
			
			if(uResHint1 != 0 && uResHint2 != 0)
			{
				_STRINGDATA_ hintObject2 = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2);
				_STRINGDATA_ hintObject1 = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1);
				_STRINGDATA_ hintAffect = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_PRODUCTIVE_RESULT);
				_STRINGDATA_ hintAutoUse = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.ITEM_MEDICINE_AUTO_ACTIVE);
				string[] param = new string[4]{	hintObject1.pString,
												hintObject2.pString,
												itemData.GetAutoMMedicineCheckRate().ToString(),
												itemData.GetAutoMMedicineHealRate().ToString() };
				GData.dataLoadManager.m_DataLoadStringBuilder.AppendFormat(hintAffect.pString, param);
				GData.dataLoadManager.m_DataLoadStringBuilder.Append("\n");
				// The auto-use line shows the record's first parameter beside the item's capacity.
				GData.dataLoadManager.m_DataLoadStringBuilder.AppendFormat(hintAutoUse.pString, new object[]{	itemDBData.nParam[0], 
																												itemData.GetAutoMMedicineCapacity()
																										});
			}
		}
		
		_ATTRIBDATA_ addAttr = itemData.Attr;
		if(addAttr != null)
		{
			// Works on a copy of the base attributes, so adding refine and gem bonuses leaves the
			// item table data unchanged.
			_ATTRIBDATA_ totalAttr = new _ATTRIBDATA_(itemData.Attr);
			HashSet<uint> getHash = new HashSet<uint>();
			HashSet<uint> gemHash = new HashSet<uint>();
			
			if(itemDBData != null)
			{
				if(itemDBData.lParamTime > 0)
				{
					// Remaining time is lParamTime minus the ticks elapsed since lCreateTime,
					// shown as a DateTime built from that tick count.
					long durationTime = DateTime.Now.Ticks - itemDBData.lCreateTime;
					GData.dataLoadManager.m_DataLoadStringBuilder.AppendFormat(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(3021).pString, (new DateTime(itemDBData.lParamTime - durationTime).ToString()));
				}
				if(itemDBData.GetParam_Equip_Refine() > 0)
				{
					if(_ITEMDATA_.IsWeapon(itemData.cType))
					{
						// Refine rows: (quality-1)×40 + refine for the per-mille row, plus 20 for
						// the flat row; non-weapon equipment is offset by a further 280. Example
						// for quality 2, refine 5: weapon rows 45 and 65, other equipment rows 325
						// and 345. Bonus = base × per-mille row / 1000 + flat row.
						_ATTRIBDATA_ refineWeaponChangePersentAttr = GameData._GAMEDATA_<uint, _ATTRIBDATA_>.GetData((uint)(itemData.cQuality-1)*40+(uint)itemDBData.GetParam_Equip_Refine()+1-1);
						_ATTRIBDATA_ refineWeaponChangeAttr = GameData._GAMEDATA_<uint, _ATTRIBDATA_>.GetData((uint)(itemData.cQuality-1)*40+(uint)itemDBData.GetParam_Equip_Refine()+20+1-1);
						_ATTRIBDATA_ weaponTotal = addAttr * refineWeaponChangePersentAttr / 1000 + refineWeaponChangeAttr;
						getHash.UnionWith(weaponTotal.GetKeys());
						totalAttr += weaponTotal;
					}
					else
					{
						_ATTRIBDATA_ refineAttr = GameData._GAMEDATA_<uint, _ATTRIBDATA_>.GetData((uint)(itemData.cQuality-1)*40+(uint)itemDBData.GetParam_Equip_Refine()+281-1);
						_ATTRIBDATA_ refineAttrAdd = GameData._GAMEDATA_<uint, _ATTRIBDATA_>.GetData((uint)(itemData.cQuality-1)*40+(uint)itemDBData.GetParam_Equip_Refine()+20+281-1);
						_ATTRIBDATA_ refineTotalAttr = addAttr * refineAttr / 1000 + refineAttrAdd;
						getHash.UnionWith(refineTotalAttr.GetKeys());
						totalAttr += refineTotalAttr;
					}
				}
				
				int[] gemID = itemDBData.GetParam_Equip_Gem();
				// Empty sockets (ID 0) and gems without attributes add nothing.
				foreach(int gem in gemID)
				{
					_ATTRIBDATA_ gemAttr = null;
					if(gem == 0)
						continue;
					gemAttr = GameData._GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)gem).Attr;
					if(gemAttr == null)
						continue;
					totalAttr += gemAttr;
					gemHash.UnionWith(gemAttr.GetKeys());
				}
			}
			// Output attributes from HEALING_GROW to TIME_DURATION, skipping zeros. Keys 30–31,
			// 35–36 and the two named ranges are stored in tenths of a percent and shown as
			// value/10 with "%" (integer division, so 125 shows "+12%"); all others print as
			// signed whole numbers.
			foreach(KeyValuePair<uint, int> kvp1 in totalAttr.GetRange((uint) OBJECT_ATTRIBEXT.HEALING_GROW, (uint) OBJECT_ATTRIBEXT.TIME_DURATION))
			{
				if(kvp1.Value != 0)
				{
					_STRINGDATA_ stringObject = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(kvp1.Key+(uint)OBJECT_ATTRIBTEXT.OUTPUT_RES_ID_BEGIN);
					if(((kvp1.Key >= 30 && kvp1.Key <= 31)
						|| (kvp1.Key >= 35 && kvp1.Key <= 36)
						|| (kvp1.Key >= (uint)OBJECT_ATTRIBEXT.CRITICAL_DAMAGE_BONUS_PERCENT && kvp1.Key <= (uint)OBJECT_ATTRIBEXT.ELEMENT_DEFENSE_UNID_PERCENT_MANUAL)
						|| (kvp1.Key >= (uint)OBJECT_ATTRIBEXT.ELEMENTAL_ATTACK_NULL_PERCENT && kvp1.Key <= (uint)OBJECT_ATTRIBEXT.COUNTERATTACK_RANGE_RATE)))
					{
						if(kvp1.Value > 0)
						{
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject.pString + "+" + string.Format("{0:##,##}",kvp1.Value/10) + "%" + "\n");
						}
						else
						{
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject.pString + string.Format("{0:##,##}",kvp1.Value/10) + "%" + "\n");
						}
						
					}
					else
					{
						if(kvp1.Value > 0)
						{
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject.pString + "+" + kvp1.Value + "\n");
						}
						else
						{
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject.pString + "-" + kvp1.Value * -1 + "\n");
						}
					}
				}
			}
			
			// Input attributes from LEVEL_LIMIT upward: key / NEXT_KEY gives the group, and the
			// group plus INPUT_RES_ID_BEGIN gives the label. Listed groups print in tenths of a
			// percent. Others print with "+" when positive, or as the absolute value under the
			// INPUT_RES_ID_BEGIN2 label when not.
			foreach(KeyValuePair<uint, int> kvp2 in totalAttr.GetRange((uint)OBJECT_ATTRIBEXT.LEVEL_LIMIT, uint.MaxValue))
			{
				if((kvp2.Key >= (uint)OBJECT_ATTRIBEXT.STR_REVISION && kvp2.Key <= (uint)OBJECT_ATTRIBEXT.CON_REVISION_PERCENT) ||
					(kvp2.Key == (uint)OBJECT_ATTRIBEXT.GENDER)	||
						((kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) >= (uint)GROUP_OBJECT_ATTRIB.ATTACK_RATE &&
						 (kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) <= (uint)GROUP_OBJECT_ATTRIB.BLOCK_RATE)	||
						((kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) >= (uint)GROUP_OBJECT_ATTRIB.INFERIOR_DAMAGE_PERCENT &&
						 (kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) <= (uint)GROUP_OBJECT_ATTRIB.SPECIAL_ATTACK_DAMAGE_BONUS)	||
						((kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) >= (uint)GROUP_OBJECT_ATTRIB.RAGE &&
						 (kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) <= (uint)GROUP_OBJECT_ATTRIB.HP_POTION_BONUS )	||
						((kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) >= (uint)GROUP_OBJECT_ATTRIB.ATTACK_EXP &&
						 (kvp2.Key / (uint)OBJECT_ATTRIBEXT.NEXT_KEY) <= (uint)GROUP_OBJECT_ATTRIB.COUNTERATTACK_RANGE) )
				{
					_STRINGDATA_ stringObject2 = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(kvp2.Key/(uint)OBJECT_ATTRIBEXT.NEXT_KEY+(uint)OBJECT_ATTRIBTEXT.INPUT_RES_ID_BEGIN);
					if(kvp2.Value > 0)
					{
						GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject2.pString + "+" + string.Format("{0:##,##}",kvp2.Value/10) + "%" + "\n");
					}
					else
					{
						GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject2.pString + string.Format("{0:##,##}",kvp2.Value/10) + "%" + "\n");
					}
				}
				else
				{
					if(kvp2.Value > 0)
					{
						_STRINGDATA_ stringObject2 = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(kvp2.Key/(uint)OBJECT_ATTRIBEXT.NEXT_KEY+(uint)OBJECT_ATTRIBTEXT.INPUT_RES_ID_BEGIN);
						GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject2.pString + "+" + kvp2.Value + "\n");
					}
					else
					{
						_STRINGDATA_ stringObject2 = GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(kvp2.Key/(uint)OBJECT_ATTRIBEXT.NEXT_KEY+(uint)OBJECT_ATTRIBTEXT.INPUT_RES_ID_BEGIN2);
						GData.dataLoadManager.m_DataLoadStringBuilder.Append(stringObject2.pString + kvp2.Value * -1  + "\n");
					}
				}
			}
		}

		int nGiveMagic = 0;
		int nResetJob = -1;
		bool bGemName = false;
		
		// The item type chooses where the extra magic comes from: types 2–6 and 13 use equipment
		// magic, 7–12, 14 and 15 outlook magic, 16–28 weapon magic, 30 and 38 medicine magic. Gems
		// instead list where they fit, and type 44 describes a job reset.
		switch(itemData.cType)
		{
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 13:
				nGiveMagic = itemData.GetEquipmentMagic();
				break;
			case 7:
			case 8:
			case 9:
			case 10:
			case 11:
			case 12:
			case 14:
			case 15:
				nGiveMagic = itemData.GetOutLookMagic();
				break;
			case 16:
			case 17:
			case 18:
			case 19:
			case 20:
			case 21:
			case 22:
			case 23:
			case 24:
			case 25:
			case 26:
			case 27:
			case 28:
				nGiveMagic = itemData.GetWeaponMagic();
				break;
			case 30:
			case 38:
				nGiveMagic = itemData.GetMedicineMagic();
				break;
			case (byte)ITEM_TYPE.GEM:
				bGemName = true;
				break;
			case 44:
				nResetJob = itemData.GetResetType();
				break;
			default:
				break;
		}
		
		if(bGemName)
		{	
			bool bFirstGemInvoke = true;
			GData.dataLoadManager.m_DataLoadStringBuilder.Append(  GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 308 ).pString + "：");
			// Lists every type from CLOTHES up to 16 the gem fits, joined by "、". Equipment types
			// use their type name (string ID type + 16); any other fitting type uses the shared
			// string 1387.
			for(byte i=(byte)ITEM_TYPE.CLOTHES;i<=16;i++)
			{
				if(itemData.IsGemEquipType(i))
				{
					if(!bFirstGemInvoke)
						GData.dataLoadManager.m_DataLoadStringBuilder.Append("、");
					else
						bFirstGemInvoke = false;
					
					if(_ITEMDATA_.IsEquipment(i))
						GData.dataLoadManager.m_DataLoadStringBuilder.Append( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( i + 16u ).pString );
					else
						GData.dataLoadManager.m_DataLoadStringBuilder.Append( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 1387 ).pString );
				}
			}
			GData.dataLoadManager.m_DataLoadStringBuilder.Append("\n");
		}
		// Reset value 0 names all jobs. A job ID with job data names that job, with
		// GetResetOrDelete 0 or 1 choosing the wording. JOB.TOTAL is only reached when no job data
		// exists under that ID.
		if(nResetJob >= 0)
		{
			if(nResetJob == 0)
			{
				GData.dataLoadManager.m_DataLoadStringBuilder.Append(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.PAGE_INFO_PROPERTY_JOB ).pString, GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.COMMON_SAVE_ALL_JOB ).pString) + "\n");
			}
			else if(GameData._GAMEDATA_<uint, _JOBDATA_>.GetData((uint)nResetJob) != null)
			{
				if(itemData.GetResetOrDelete() == 0)
				{
					GData.dataLoadManager.m_DataLoadStringBuilder.Append(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.PAGE_INFO_PROPERTY_JOB ).pString, GameData._GAMEDATA_<uint, _JOBDATA_>.GetData((uint)nResetJob).pName) + "\n");
				}
			
				else if(itemData.GetResetOrDelete() == 1)
				{
					GData.dataLoadManager.m_DataLoadStringBuilder.Append(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.OUTPUT_REST_ID_19 ).pString, GameData._GAMEDATA_<uint, _JOBDATA_>.GetData((uint)nResetJob).pName) + "\n");
				}
			}
			else if(nResetJob == (int)JOB.TOTAL)
			{
				GData.dataLoadManager.m_DataLoadStringBuilder.Append(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.PAGE_INFO_PROPERTY_JOB ).pString, GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.COMMON_ACTIVE_DITCH_ALL_JOB ).pString) + "\n");
			}
		}

//	額外Ｍagic
		if(nGiveMagic > 0)
		{
			// A magic ID with no table row adds no magic text.
			_MAGICDATA_ magicdata = _GAMEDATA_<uint, _MAGICDATA_>.GetData((uint)nGiveMagic);
			if(magicdata != null)
			{
				switch(magicdata.cRule)
				{
					// Single-recover magic adds up to four lines (HP, HP rate, MP, MP rate), each
					// only when its value is non-zero. The sign picks the increase or decrease
					// wording, and rates in tenths of a percent are divided by 10, so 150 shows
					// 15.
					case _MAGICDATA_.CASTRULE_SINGLERECOVER:
																	// 取得值
						uint uResHint1 = 0;
						uint uResHint2 = 0;
						uint uResHint3 = 0;

						int nValue = 0;

						nValue = magicdata.GetParam_SingleRecover_HP();
						if(nValue != 0)
						{
							uResHint1 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT;
							if(nValue > 0)
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
							}
							else
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
							}
							uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_HP;
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString
											, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
											,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
											,	nValue.ToString() ) + "\n" );
						}

						nValue = magicdata.GetParam_SingleRecover_HPRate();
						if(nValue != 0)
						{
							uResHint1 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT_PERCENT;
							if(nValue > 0)
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
							}
							else
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
							}
							uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_HP;
							float fPercent = nValue / 10.0f;
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString
											, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
											,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
											,	fPercent.ToString() ) + "\n" );
						}
						nValue = magicdata.GetParam_SingleRecover_MP();
						if(nValue != 0)
						{
							uResHint1 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT;
							if(nValue > 0)
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
							}
							else
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
							}
							uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_MP;
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString
											, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
											,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
											,	nValue.ToString() ) + "\n" );
						}
						nValue = magicdata.GetParam_SingleRecover_MPRate();
						if(nValue != 0)
						{
							uResHint1 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT_PERCENT;
							if(nValue > 0)
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
							}
							else
							{
								uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
							}
							uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_MP;
							float fPercent = nValue / 10.0f;
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString
											, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
											,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
											,	fPercent.ToString() ) + "\n" );
						}
						break;
					case _MAGICDATA_.CASTRULE_CLRBUFF:
						// Clear rules 0, 1 and 2 insert descriptions 1, 4 and 2 into the same
						// template; other rules add nothing.
						switch(magicdata.GetParam_ClrBuff_ClrRule())
						{
							case 0:
								GData.dataLoadManager.m_DataLoadStringBuilder.AppendLine(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_OBJECT_MAGIC_DESC_3).pString, GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_OBJECT_MAGIC_DESC_1).pString));
								break;
							case 1:
								GData.dataLoadManager.m_DataLoadStringBuilder.AppendLine(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_OBJECT_MAGIC_DESC_3).pString, GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_OBJECT_MAGIC_DESC_4).pString));
								break;
							case 2:
								GData.dataLoadManager.m_DataLoadStringBuilder.AppendLine(string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_OBJECT_MAGIC_DESC_3).pString, GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_OBJECT_MAGIC_DESC_2).pString));
								break;
						}
						break;
				}

				// 是否有額外Atta++ch
				uint uAttachBuffMagic = 0;
				long lAttachTime = 0;
				uint uAttachProb = 0;
				// Pass 0 handles the attached buff, which always applies (NO_LIMIT), so no chance
				// line is printed. Pass 1 handles the transfer magic with its own probability. A
				// pass prints only when magic ID, time and probability are all positive; a
				// probability below NO_LIMIT prints in tenths of a percent, so 250 shows 25.
				for(int i=0; i<2; i++)
				{
					switch(i)
					{
						case 0:
							uAttachBuffMagic = magicdata.uAttachBuff;
							lAttachTime = magicdata.qAttachTime;
							uAttachProb = MAGIC.NO_LIMIT;
							break;
						case 1:
							uAttachBuffMagic = magicdata.uTransferMagic;
							lAttachTime = magicdata.qTransferTime;
							uAttachProb = magicdata.uTransferProb;							
							break;
						default:
							break;
					}
					if(uAttachBuffMagic > 0 && lAttachTime > 0 && uAttachProb > 0)
					{
						if(uAttachProb < MAGIC.NO_LIMIT)
						{
							GData.dataLoadManager.m_DataLoadStringBuilder.Append(string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_4).pString, (float)uAttachProb/10) + "\n" );
						}
						
						_MAGICDATA_ subMagicdata = _GAMEDATA_<uint, _MAGICDATA_>.GetData(uAttachBuffMagic);
						if(subMagicdata != null)
						{
							if(subMagicdata.cRule == _MAGICDATA_.CASTRULE_BUFF)
							{
								switch(subMagicdata.GetParam_Buff_Rule())
								{
									// Continuous buffs list per-tick HP, HP rate, MP, MP rate and
									// OCP changes, each with the tick interval turned from
									// milliseconds to seconds (2500 becomes 2.5).
									case 3:		// MAGIC.BUFF_CONTINUE:
																// 取得值
										uint uResHint1 = 0;
										uint uResHint2 = 0;
										uint uResHint3 = 0;

										int nValue = 0;
										float dInterval = 0;
										bool bCanDie = false;

										nValue = subMagicdata.GetParam_Continue_HP();
										if(nValue != 0)
										{
											uResHint1 = (uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_9;
											if(nValue > 0)
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
											}
											else
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
												bCanDie = true;
											}
											uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_HP;
											dInterval = subMagicdata.GetParam_Continue_Interval() / 1000.0f;
											GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString, dInterval
													, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
													,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
													,	nValue.ToString() ) + "\n" );
										}

										nValue = subMagicdata.GetParam_Continue_HPRate();
										if(nValue != 0)
										{
											uResHint1 = (uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_10;
											if(nValue > 0)
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
											}
											else
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
												bCanDie = true;
											}
											uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_HP;
											dInterval = subMagicdata.GetParam_Continue_Interval() / 1000.0f;

											GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString, dInterval
													, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
													,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
													,	nValue.ToString() ) + "\n" );
										}

										nValue = subMagicdata.GetParam_Continue_MP();
										if(nValue != 0)
										{
											uResHint1 = (uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_9;
											if(nValue > 0)
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
											}
											else
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
											}
											uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_MP;
											dInterval = subMagicdata.GetParam_Continue_Interval() / 1000.0f;
											GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString, dInterval
													, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
													,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
													,	nValue.ToString() ) + "\n" );
										}

										nValue = subMagicdata.GetParam_Continue_MPRate();
										if(nValue != 0)
										{
											uResHint1 = (uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_10;
											if(nValue > 0)
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
											}
											else
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
											}
											uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_MP;
											dInterval = subMagicdata.GetParam_Continue_Interval() / 1000.0f;
											GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString, dInterval
													, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
													,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
													,	nValue.ToString() ) + "\n" );
										}

										nValue = subMagicdata.GetParam_Continue_OCP();
										if(nValue != 0)
										{
											uResHint1 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT;
											if(nValue > 0)
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT1;
											}
											else
											{
												uResHint2 = (uint)_GAMETEXT_.SINGLE_RECOVER_HINT2;
											}
											uResHint3 = (uint)_GAMETEXT_.GRID_EDIT_OUTLOOKS_ICON_SP;
											dInterval = subMagicdata.GetParam_Continue_Interval() / 1000.0f;
											GData.dataLoadManager.m_DataLoadStringBuilder.Append(	string.Format( GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint1).pString, dInterval
													, 	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint2).pString
													,	GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData(uResHint3).pString
													,	nValue.ToString() ) + "\n" );
										}

										// The death warning needs a negative HP or HP-rate drain
										// on the buff and the outer magic's can-die flag.
										if(bCanDie && magicdata.GetParam_Continue_CanDie())
										{
											GData.dataLoadManager.m_DataLoadStringBuilder.Append(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_12).pString + "\n");
										}
										break;

									default:
										break;
								}		// Atta++ch Buff's Rule
							}		// Atta++ch Buff Timer
							// The buff's own attributes print with the same tenths-of-a-percent
							// rule as above, but only for the two named key ranges.
							if(subMagicdata.Attr != null)
							{
								foreach(KeyValuePair<uint, int> kvp1 in subMagicdata.Attr.GetRange((uint) OBJECT_ATTRIBEXT.HEALING_GROW, (uint) OBJECT_ATTRIBEXT.TIME_DURATION))
								{
									if(kvp1.Value != 0)
									{
										_STRINGDATA_ stringObject = _GAMEDATA_<uint, _STRINGDATA_>.GetData(kvp1.Key+(uint)OBJECT_ATTRIBTEXT.OUTPUT_RES_ID_BEGIN);

										if((kvp1.Key >= (uint)OBJECT_ATTRIBEXT.CRITICAL_DAMAGE_BONUS_PERCENT && kvp1.Key <= (uint)OBJECT_ATTRIBEXT.ELEMENT_DEFENSE_UNID_PERCENT_MANUAL)
											|| (kvp1.Key >= (uint)OBJECT_ATTRIBEXT.ELEMENTAL_ATTACK_NULL_PERCENT && kvp1.Key <= (uint)OBJECT_ATTRIBEXT.COUNTERATTACK_RANGE_RATE))
										{
											if(kvp1.Value > 0)
											{
												GData.dataLoadManager.m_DataLoadStringBuilder.Append(	stringObject.pString + "+" + string.Format("{0:##,##}",kvp1.Value/10) + "%" + "\n" );
											}
											else
											{
												GData.dataLoadManager.m_DataLoadStringBuilder.Append(	stringObject.pString + string.Format("{0:##,##}",kvp1.Value/10) + "%" + "\n" );
											}
										}
										else
										{
											if(kvp1.Value > 0)
											{
												GData.dataLoadManager.m_DataLoadStringBuilder.Append(	stringObject.pString + "+" + kvp1.Value + "\n" );
											}
											else
											{
												GData.dataLoadManager.m_DataLoadStringBuilder.Append(	stringObject.pString + kvp1.Value * -1 + "\n" );
											}
										}
									}
								}
							}
							// Buff duration is turned from milliseconds to seconds, so 30000
							// prints as 30.
							GData.dataLoadManager.m_DataLoadStringBuilder.Append( string.Format(GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)_GAMETEXT_.APP_ATTACH_BUFF_ID_11).pString, (float)lAttachTime/1000) + "\n" );
						}
					}
				}
			}
		}
		
		// The item's free-text comment comes last, with no trailing newline.
		if(itemData.pComment.CompareTo(string.Empty) != 0)
		{
			GData.dataLoadManager.m_DataLoadStringBuilder.Append(itemData.pComment);
		}
		
		return (GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 724 ).pString + GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( 725 ).pString) + "\n" + GData.dataLoadManager.m_DataLoadStringBuilder.ToString();
	}
	/// <summary>
	/// Applies one server push for a slot. Update types change or add the record and adjust total
	/// counts, weight and used slots by the difference; delete types remove the slot's whole stored
	/// amount. Afterwards the money label, zero-count pruning, equipment window, weight label,
	/// selection and panel are refreshed.
	/// </summary>
	public void SetItemData(byte cType, DB_ITEM_DATA ItemData)
	{
		// A null record gives slot 0 and ID 0, so neither case changes the tables, but the refresh
		// steps after the switch still run.
		int nSlot = ItemData == null ? 0 : ItemData.nSlot;
		uint uItemID = ItemData == null ? 0 : ItemData.uItemID;
		uint uItemCount = ItemData == null ? 0 : ItemData.uItemCount;
		_ITEMDATA_ itemData = uItemID == 0? null : _GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID);
		
		switch((PushItem.UPDATETYPE)cType)
		{
			case PushItem.UPDATETYPE.DB_UPDATE:
			case PushItem.UPDATETYPE.CLIENT_UPDATE:
			case PushItem.UPDATETYPE.ALL_UPDATE:
				if(itemData == null)
					break;
				
				bool bSubItem = false;
				uint uiOriCount = 0;
				uint uiModifyCount = 0;
				
				DB_ITEM_DATA dbdataOriginal = null;
				if(g_ItemPackage.TryGetValue(nSlot, out dbdataOriginal))
				{
					// Same item in the slot: the stored record stays in the table and only nParam
					// and the count are copied from the push.
					if(dbdataOriginal.uItemID == uItemID)
					{
						uiOriCount = dbdataOriginal.uItemCount;
						
						// Modify original nParam value
						g_ItemPackage[nSlot].nParam = ItemData.nParam;
					
						// Example: the slot held 10 and the push carries 7, so 3 is subtracted
						// from the total and 3 × weight from the carried weight; a push carrying
						// 12 adds 2 instead.
						if(uiOriCount > uItemCount)
						{
							uiModifyCount = uiOriCount - uItemCount;
							g_ItemPackage[nSlot].uItemCount = uItemCount;
							bSubItem = true;
						}
						else
						{
							uiModifyCount = uItemCount - uiOriCount;
							g_ItemPackage[nSlot].uItemCount = uItemCount;
						}
						
						// A package slot in the valid range that reaches zero is removed and frees
						// its used-slot count.
						if(g_ItemPackage[nSlot].uItemCount == 0
							&& nSlot >= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL
							&& nSlot < (int)RequestItemCommand.EQUIPTYPE.EQT_ITEM_NORMAL + m_nTotalValidPackageSlot)
						{
							g_ItemPackage.Remove(nSlot);
							m_nUsedValidSlot--;
						}
					}
					else
					{
						// A different item replaces the slot. The old item's full count and weight
						// are removed first, then the new count is added below as a fresh amount.
						// The slot was used and stays used, so the used-slot count does not change.
						_ITEMDATA_ dbOriItemdata = _GAMEDATA_<uint, _ITEMDATA_>.GetData(dbdataOriginal.uItemID);
						g_ItemTotalCount[dbdataOriginal.uItemID] -= dbdataOriginal.uItemCount;
						m_uNowWeight -= dbdataOriginal.uItemCount * dbOriItemdata.uWeight;
						g_ItemPackage.Remove(dbdataOriginal.nSlot);
						g_ItemPackage.Add(nSlot, ItemData);
						uiModifyCount = uItemCount;
					}
				}
				else
				{
					// A slot with no record takes the pushed record as is, and its whole count is
					// added below.
					g_ItemPackage.Add(nSlot, ItemData);
					if(nSlot >= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL
						&& nSlot < (int)RequestItemCommand.EQUIPTYPE.EQT_ITEM_NORMAL + m_nTotalValidPackageSlot)
					{
						m_nUsedValidSlot++;
					}
					uiModifyCount = uItemCount;
				}
				
				if(bSubItem)
				{
					g_ItemTotalCount[uItemID]-=uiModifyCount;
					m_uNowWeight -= uiModifyCount * itemData.uWeight;
				}
				else
				{
					// GetItemTotalCount returns 0 for a missing key, so the ContainsKey test
					// decides between adding a new entry and increasing an existing one.
					if(GetItemTotalCount(uItemID) == 0 && !g_ItemTotalCount.ContainsKey(uItemID))
						g_ItemTotalCount.Add(uItemID, uiModifyCount);
					else
						g_ItemTotalCount[uItemID]+=uiModifyCount;
					m_uNowWeight += uiModifyCount * itemData.uWeight;
				}
				
				// Only slots EQT_TOTAL..EQT_TOTAL+124 have buttons to refresh.
				if(nSlot >= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL
					&& nSlot <= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL + 124)
				{
					m_TotalItemButton[nSlot - (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL].SelfUpdate(ItemData);				
				}
				break;
			case PushItem.UPDATETYPE.DB_DELETE:
			case PushItem.UPDATETYPE.CLIENT_DELETE:
			case PushItem.UPDATETYPE.ALL_DELETE:
				if(itemData == null)
					break;
				
				DB_ITEM_DATA data = null;
				// A delete push drops the slot's whole stored count, whatever count the push
				// carries.
				if(g_ItemPackage.TryGetValue(nSlot, out data))	//刪除人物上的
				{
					g_ItemTotalCount[uItemID] -= data.uItemCount;
					m_uNowWeight -= data.uItemCount * itemData.uWeight;
					g_ItemPackage.Remove(nSlot);
					if(nSlot >= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL
						&& nSlot < (int)RequestItemCommand.EQUIPTYPE.EQT_ITEM_NORMAL + m_nTotalValidPackageSlot)
					{
						m_nUsedValidSlot--;
					}
				}
				
				// The slot's button is emptied even when the table held no record for it.
				if(nSlot >= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL
					&& nSlot <= (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL + 124)
				{
					m_TotalItemButton[nSlot - (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL].SelfUpdate(null);
				}
				break;
			default:
				return;
		}
		// Pushes for the money item also refresh the money label.
		if(uItemID == GData.GALDID)			// 如果是金錢
		{
			UpdatePackMoney();
		}
		
		// Removes an item's total once it reaches 0, so the table holds only items in hand.
		if(uItemID != 0 && GetItemTotalCount(uItemID) == 0)
		{
			g_ItemTotalCount.Remove(uItemID);
		}
		
		// Only marks the equipment window for an update, and only when it exists and is enabled.
		if(m_EquipmentWnd != null && m_EquipmentWnd.enabled)
		{
			m_EquipmentWnd.SetNeedUpdate();
		}
		
		UpdatePackWeight();
		
		// update itemInfo
		if(ItemData != null && m_SelectedItem != null && m_SelectedItem.m_Item != null && m_SelectedItem.m_Item.GetItemDBData() != null)
		{
			// The selection is dropped when the selected item has the pushed item's ID and its
			// stored count is now 0.
			if(m_SelectedItem.m_Item.GetItemDBData().uItemID == ItemData.uItemID && m_SelectedItem.m_Item.GetItemDBData().uItemCount == 0)
			{
				m_SelectedItem = null;
			}
		}
		// The info panel is only rebuilt while the window is active; OnEnable rebuilds it on the
		// next show.
		if(gameObject.activeInHierarchy)
			InfoUpdate();
	}
	
	/// <summary>
	/// The current weight turns red once it exceeds the maximum; the markup tags set the colours.
	/// </summary>
	public void UpdatePackWeight()
	{
		if(m_uNowWeight > m_uMaxWeight)
		{
			m_SelfWeight.GetComponent<SpriteText>().ReProcessString("[#FF0000]" + m_uNowWeight.ToString() + "[#000000] / " + m_uMaxWeight.ToString());
		}
		else
		{
			m_SelfWeight.GetComponent<SpriteText>().ReProcessString("[#000000]" + m_uNowWeight.ToString() + " / " + m_uMaxWeight.ToString());
		}
	}
	/// <summary>
	/// The "#,###" format prints nothing for 0, so a zero balance is printed as "0" directly.
	/// Example: 1234567 becomes "1,234,567 G" with a comma group separator.
	/// </summary>
	public void UpdatePackMoney()
	{
		uint uiTotalMoney = GetItemTotalCount(GData.GALDID);
		SpriteText moneyText = m_SelfMoney.GetComponent<SpriteText>();
	
		if(uiTotalMoney != 0)
			moneyText.Text = string.Format("{0:#,###}", uiTotalMoney);
		else
			moneyText.Text = uiTotalMoney.ToString();
		moneyText.Text += " G";
	}
	/// <summary>
	/// Only posts a swap request from nFromSlot to nToSlot; the local tables are not touched here.
	/// </summary>
	public void SwapItem(int nFromSlot, int nToSlot)
	{
		NetworkTask.PostPacket(new Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand()
		{	cCommand = (byte)Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand.COMMAND.COMMAND_SWAP,
			nSlot = nFromSlot,
			nParam1 = nToSlot,
			nParam2 = -1}
		);
	}
	/// <summary>
	/// Opens the sell slider for the selected item with range 1 to its count, starting at the full
	/// count.
	/// </summary>
	public void SellItem()
	{
		if(m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
			return;
		
		m_ItemSellSlider.gameObject.SetActive(true);
		m_ItemSellSlider.SlideValueInitial(1, (int)m_SelectedItem.m_Item.GetItemCount(), (int)m_SelectedItem.m_Item.GetItemCount(), m_SelectedItem.m_Item.GetItemID(), m_SelectedItem);
		m_ItemSellSlider.UpdateWhileSlide();
	}
	
	/// <summary>
	/// Deletes the whole stack by passing the negated count, then clears the selection and blanks
	/// the panel.
	/// </summary>
	public void DeleteItem()
	{
		if(m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
			return;
		m_SelectedItem.Delete(-(int)m_SelectedItem.m_Item.GetItemCount());
		m_SelectedItem = null;
		InfoUpdate();
	}
	
	/// <summary>
	/// The sort button stays hidden until InfoUpdate shows it again for a selected item.
	/// </summary>
	public void SortItem()
	{
		m_ItemInfoWnd.m_SortButton.gameObject.SetActive(false);
		NetworkTask.PostPacket(new Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand()
		{	cCommand = (byte)Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand.COMMAND.COMMAND_SORT,
			nSlot = -1,
			nParam1 = -1,
			nParam2 = -1}
		);
	}
	
	/// <summary>
	/// Needs a player and a selected item; the player's job data is passed to the button's use
	/// handler.
	/// </summary>
	public void UseItem()
	{
		if(GData.Self == null || m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
			return;
		
		m_SelectedItem.Use(GData.Self.JobData);
	}
	
	/// <summary>
	/// Returns true only for slot numbers 999 and above.
	/// </summary>
	public bool IsHideItemSlot(int nSlot)
	{
		if(nSlot <= 0 || 999 > nSlot)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Returns true only for slots from 2 through EQT_SUIT.
	/// </summary>
	public bool IsEquipmentItemSlot(int nSlot)
	{
		if(nSlot < 2 
			|| nSlot > (int)RequestItemCommand.EQUIPTYPE.EQT_SUIT 
			|| nSlot == 0)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// With a valid count set, accepts slots EQT_TOTAL through EQT_TOTAL + count inclusive; with
	/// the count still -1 it accepts any slot.
	/// </summary>
	public bool IsValidItemSlot(int nSlot)
	{
		if(m_nTotalValidPackageSlot != -1)
		{
			if(nSlot < (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL
				|| nSlot > (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL + m_nTotalValidPackageSlot)
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Toggles between the quick-key set, shown with the main quick bar and menu hidden, and the
	/// normal layout, restoring the button's icon and label. m_MainStatus is set in Start, so this
	/// needs Start to have run.
	/// </summary>
	public void OnOpenQuickWnd()
	{
		if(!m_QuickWndSet.gameObject.activeInHierarchy)
		{
			m_QuickWndSet.gameObject.SetActive(true);
			m_MainStatus.m_QuickWnd.gameObject.SetActive(false);
			m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
			m_QuickButton.SetIcon((uint)ICON_INDEX.CLOSE_QUICKWND);
			m_QuickButton.Text = string.Empty;
		}
		else
		{
			m_QuickWndSet.gameObject.SetActive(false);
			m_MainStatus.m_MenuWnd.gameObject.SetActive(true);
			m_QuickButton.SetIcon((uint)ICON_INDEX.OPEN_QUICKWND);
			m_QuickButton.Text = (GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.APP_PROPERTY_QUICKKEY ).pString );
			m_MainStatus.m_QuickWnd.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Closes the quick-key set first, the same way the toggle does, then hands closing the window
	/// to MainStatus.OpenItemWnd.
	/// </summary>
	void CloseButton()
	{
		if(m_QuickWndSet.gameObject.activeInHierarchy)
		{
			m_QuickWndSet.gameObject.SetActive(false);
			m_MainStatus.m_MenuWnd.gameObject.SetActive(true);
			m_QuickButton.SetIcon((uint)ICON_INDEX.OPEN_QUICKWND);
			m_QuickButton.Text = (GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)_GAMETEXT_.APP_PROPERTY_QUICKKEY ).pString );
			m_MainStatus.m_QuickWnd.gameObject.SetActive(true);
		}
		transform.parent.GetComponent<MainStatus>().OpenItemWnd();
	}
}
