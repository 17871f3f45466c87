/*
 * Drives the player-to-player trade window. The player's package items appear as 125 buttons on
 * five scroll pages, and there are five trade slots for each side. A button dragged from the
 * package is moved over the self slots, or the reverse, with a short eased snap. CommandSendPushIn
 * then sends the dragged item to the server and empties the source button. OnEnable pulls slot
 * count, weight and money from the sibling MainStatus item window and clears both sides. Confirm
 * and cancel each send the same request packet with bCancelAll set differently. The item-info
 * popup is filled by InfoUpdate and hides itself after a fixed delay.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Oblefen.GameData;

using Solleren.FieldTasks;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Characters;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.Structure;
using Solleren.Tasks.Base;

public class TradeWnd : MonoBehaviour {
	public const int MAX_TRADE_ITEM_NUM = 5;
	/// <summary>
	/// Seconds used by SendConfirm when it compares the two confirm timestamps.
	/// </summary>
	protected const float MIN_PUSH_CONFIRMTIME = 10.0f;
	
	public SpriteText 		m_SelfMoney;
	public SpriteText 		m_SelfWeight;
	public UIScrollList 	m_ItemList;
	public ItemInfoWnd		m_ItemInfoWnd;
	public TradeConfirm		m_TradeConfirmWnd;
	
	public SpriteText 		m_SelfTradeMoney;
	public SpriteText 		m_SelfName;
	public UIButton		m_SelfConfirm;
	public TradeButton[]	m_SelfItems = new TradeButton[MAX_TRADE_ITEM_NUM];
	
	public SpriteText  		m_TargetTradeMoney;
	public SpriteText 		m_TargetName;
	public SimpleSprite		m_TargetConfirm;
	public TradeButton[]	m_TargetItems = new TradeButton[MAX_TRADE_ITEM_NUM];
	
	/// <summary>
	/// Package buttons indexed by slot 0 to 124, five pages of 5 by 5. Button i shows package key
	/// i+26.
	/// </summary>
	protected TradeButton[]	m_TotalItemButton = new TradeButton[125];
	[HideInInspector]
	public uint				m_uTotalWeight;
	[HideInInspector]
	public uint				m_uTotalHaveMoney;
	
	protected bool				m_bStart;
	protected float				m_fLastPush;
	protected float				m_fTimePass;
	[HideInInspector]
	public uint				m_uCurrentGiveMoney;
	protected FieldTask 		m_FieldTask;
	protected NPCCharacter 		m_Owner;
	protected UIButton 		m_Drag;
	protected ItemObject 		m_DragItemObject;
	/// <summary>
	/// The button the drag clone is over now, or null. CommandSendPushIn needs it.
	/// </summary>
	protected TradeButton		m_DragItemCollided;
	[HideInInspector]
	public TradeButton.OWNERWND	m_DragTypeFrom;
	[HideInInspector]
	public int					m_DragSlotFrom;
	
	[HideInInspector]
	public TradeButton			m_SelectedItem;

	[HideInInspector]
	public bool 				m_bTargetConfirm;
	[HideInInspector]
	public bool					m_bSelfConfirm;
	
	/// <summary>
	/// Seconds the item-info popup stays open after GetItemInfo.
	/// </summary>
	protected float MAX_DELAY_DETIAL = 5.0f;
	
	private float m_fLastDragTime = 0;
	/// <summary>
	/// Index of the button currently snapped to, or -1 when the drag clone follows the pointer.
	/// </summary>
	protected int 	m_nFocusIndex = -1;
	
	private Vector3 m_LastDragPos = Vector3.zero;
	
	/// <summary>
	/// Set to Time.time when a confirm is sent. Update adds to it every frame while m_bSelfConfirm
	/// is true.
	/// </summary>
	protected float m_fLastPushConfirm;
	protected float m_fPassPushConfirm;
	
	
	void Awake()
	{
		// The routine ends without yielding, so it runs in full here. The button array is
		// therefore filled before OnEnable calls SetTotalValidSlotNum.
		StartCoroutine (ForTradeWndInitialize());
	}
	
	public IEnumerator ForTradeWndInitialize()
	{		
//initialize for scroll list
		int rIndexPos, cIndexPos, Page;
		
		for( Page =0; Page<5; Page++)
		{
			//Instantiate Page Template
			GameObject pageObj = GData.dataLoadManager.LoadObjectWithCopy("ItemPage","Data/GUI/ItemWnd/");
					
			// Row and column run from -2 to 2, giving 25 buttons laid out 70 units apart around
			// the page position and one unit nearer in z.
			for( rIndexPos = -2; rIndexPos<=2; rIndexPos++)
			{
				for( cIndexPos = -2; cIndexPos<=2; cIndexPos++)
				{
					GameObject ItemButtonObject = GData.dataLoadManager.LoadObjectWithCopy("TradeButton", "Data/GUI/");
					
					ItemButtonObject.transform.localPosition = new Vector3(pageObj.transform.position.x + 70*cIndexPos,pageObj.transform.position.y - 70*rIndexPos, pageObj.transform.position.z - 1.0f);
					ItemButtonObject.transform.parent = pageObj.transform;

					UIButton button = ItemButtonObject.GetComponent<UIButton>();
					// Every package button uses DragPosDelegate to place the drag clone.
					button.SetDragPosUpdater(new EZDragDropHelper.UpdateDragPositionDelegate(DragPosDelegate));
					
					TradeButton CurrentItemButton = ItemButtonObject.GetComponent<TradeButton>();
					CurrentItemButton.m_OwnerType = TradeButton.OWNERWND.ITEMWND;
					CurrentItemButton.m_ParentObject = gameObject;
					// Example: page 1, top row (r=-2), middle column (c=0) gives 2+0+25 = 27. Each
					// page covers 25 consecutive slots, 0 to 124 over all five pages.
					CurrentItemButton.m_Slot = cIndexPos+2+(rIndexPos+2)*5+Page*25;
					m_TotalItemButton[CurrentItemButton.m_Slot] = CurrentItemButton;					
				}	
			}
			
			m_ItemList.AddItem(pageObj);
		}
		
		yield break;
	}
	
	// Use this for initialization
	void Start () {	
		m_bStart = true;
	}
	
	public void Setup(string TradePlayerName)
	{
		m_TargetName.Text = TradePlayerName;


		m_SelfConfirm.SetIcon(2103);
		m_TargetConfirm.SetIcon(2105);		
	}
	
	void OnEnable()
	{
		//	Item Info COMMENTS Init.
		m_ItemInfoWnd.gameObject.SetActive(false);
		m_TradeConfirmWnd.gameObject.SetActive(false);
		
		m_bSelfConfirm = false;
		m_bTargetConfirm = false;
		
		// Without a parent carrying MainStatus the method stops here, so the name, slots, money
		// and trade slots are not refreshed.
		MainStatus mainStatus = (gameObject.transform.parent == null? null : gameObject.transform.parent.gameObject.GetComponent<MainStatus>());

		if(mainStatus == null) return;

		if(GData.Self != null)
		{
			m_SelfName.Text = GData.Self.DisplayName;
		}
		
		SetTotalValidSlotNum(mainStatus.m_ItemWnd.m_nTotalValidPackageSlot);		
		UpdatePackWeight(mainStatus.m_ItemWnd.m_uNowWeight, mainStatus.m_ItemWnd.m_uMaxWeight);
		UpdatePackMoney(ItemWnd.GetItemTotalCount(GData.GALDID));
		// Both offered amounts start at 0 each time the window opens.
		UpdateSelfTradeMoney(0);
		UpdateTargetTradeMoney(0);


		
		// Empties every trade slot on both sides and links each one back to this window.
		foreach(TradeButton button in m_SelfItems)
		{
			button.m_ParentObject = gameObject;

			button.SelfUpdate(null);
		}
		
		foreach(TradeButton button in m_TargetItems)
		{
			button.m_ParentObject = gameObject;
			
			button.SelfUpdate(null);
		}
	}
	
	public void SetTotalValidSlotNum(int nValidSlotNum)
	{
		for(int i=0; i<m_TotalItemButton.Length; i++)
		{			
			DB_ITEM_DATA	CurrentItemData = null;
			
			// Buttons past the valid slot count are disabled and keep CurrentItemData null, so
			// they are never draggable.
			if( i >= nValidSlotNum)
			{
				m_TotalItemButton[i].ButtonDisable();
			}
			else
			{		
				// Package keys are offset by 26 from button indices. AssignButtonUpdate reverses
				// the offset.
				if(ItemWnd.g_ItemPackage.TryGetValue(i+26, out CurrentItemData) == true)
				{
					m_TotalItemButton[i].SelfUpdate(CurrentItemData);
				}
				else
				{
					m_TotalItemButton[i].SelfUpdate(null);
				}
			}
			// Only a filled slot whose item is not flagged no-trade can be dragged.
			m_TotalItemButton[i].m_Icon.IsDraggable = (CurrentItemData != null && m_TotalItemButton[i].m_Item.IsNoTrade() == false);
		}
	}
	
	public void GetItemInfo()
	{	
		// Both times start equal, and Update then adds frame time to m_fTimePass until it reaches
		// m_fLastPush plus MAX_DELAY_DETIAL.
		m_fLastPush = m_fTimePass = Time.time;
		m_ItemInfoWnd.gameObject.SetActive (true);
	}
	
	void Update()
	{
		if(m_ItemInfoWnd.gameObject.activeInHierarchy == true)
		{
			if(m_fTimePass >= (m_fLastPush + MAX_DELAY_DETIAL) )
			{
				m_ItemInfoWnd.gameObject.SetActive (false);
			}
			else
				m_fTimePass += Time.deltaTime;
		}
		
		if(m_bSelfConfirm == true)
		{
			// Grows only while this side is confirmed. SendConfirm compares it against
			// m_fPassPushConfirm.
			m_fLastPushConfirm += Time.deltaTime;
		}
	}
	
	public void InfoUpdate()
	{
		// Field task and controlled NPC are fetched on first use and then kept.
		if(m_FieldTask == null)
			m_FieldTask = (FieldTask)GData.GetTask(TaskType.FieldTask);
		
		if (m_Owner == null)
			m_Owner = m_FieldTask.GetContorolNPC();
		
		bool isEquipment = false;
			
		UIButton ItemIcon = m_ItemInfoWnd.m_ItemInfo;
		ItemInfoCollection comp = m_ItemInfoWnd.m_ItemInfo.GetComponent<ItemInfoCollection>();
		
		// All text is cleared first so nothing from a previously shown item remains.
		comp.m_ItemName.Text = string.Empty;
		comp.m_ItemType.Text = string.Empty;
		comp.m_ItemRefine.Text = string.Empty;
		comp.m_ItemLevel.Text = string.Empty;
		comp.m_ItemWeight.Text = string.Empty;
		
		m_ItemInfoWnd.m_EquipmentCommentsContainer.Text = string.Empty;
		m_ItemInfoWnd.m_NormalCommentsContainer.Text = string.Empty;
		
		m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(false);
		m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(true);
		
	// if no select comments default
		if(m_SelectedItem == null || m_SelectedItem.m_Item == null || m_SelectedItem.m_Item.GetItemDBData() == null)
		{
			ItemIcon.SetIcon(16);
			comp.m_IconDrop.SetIcon(16);
			comp.m_IconStorage.SetIcon(16);
			comp.m_IconTrade.SetIcon(16);
			comp.m_IconBoy.SetIcon(16);
			comp.m_IconGirl.SetIcon(16);
			
			for(int i=0;i<m_ItemInfoWnd.m_GemFrame.Length;i++)
			{
				m_ItemInfoWnd.m_GemFrame[i].Text = string.Empty;
				m_ItemInfoWnd.m_GemFrame[i].SetIcon((uint)ICON_INDEX.SLOT_CLOSE);
				m_ItemInfoWnd.m_GemIcon[i].SetIcon(16);
			}

			m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(false);
			m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(true);
		}
		
		else
		{
			byte icls = m_SelectedItem.m_Item.GetItemType();
			int gender = (int)_ITEMDATA_.GENDER.BOTH;
			int ilv = 0;
			int islot = 0;
			int iNeedSex = 0;
			
			// The return value decides whether the equipment or the normal comment panel is shown.
			// It also fills level, gender and slot data used further down.
			isEquipment = _ITEMDATA_.LimitReturn(m_SelectedItem.m_Item.GetItemData(), ref ilv, ref gender, ref islot, ref iNeedSex);
			 
			comp.m_IconDrop.SetIcon((uint)(m_SelectedItem.m_Item.IsNoDelete() == true ? ICON_INDEX.OX_X : ICON_INDEX.OX_O));
			comp.m_IconStorage.SetIcon((uint)(m_SelectedItem.m_Item.IsNoStored() == true ? ICON_INDEX.OX_X : ICON_INDEX.OX_O));
			comp.m_IconTrade.SetIcon((uint)(m_SelectedItem.m_Item.IsNoTrade() == true ? ICON_INDEX.OX_X : ICON_INDEX.OX_O));
			
			// A non-empty prototype name is put before the item name, separated by a space.
			if( m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
			{
				comp.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
			}
			else
			{
				comp.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() + " " +  m_SelectedItem.m_Item.GetItemName();
			
			}
			
			if(m_SelectedItem.m_Item.GetItemQuality() > 0)
			{
				// Quality text is set first, so the type text below is appended to it.
				comp.m_ItemType.Text = Oblefen.GameData._GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_SelectedItem.m_Item.GetItemQuality()).pString;
			}

			// The type string index is the item type added to the ITEM_TYPE_WEAPON base.
			comp.m_ItemType.Text += Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((uint)icls + Oblefen.GameData._STRINGDATA_._INDEX.ITEM_TYPE_WEAPON).pString;
						
			if(isEquipment == true)
			{
				GData.dataLoadManager.ResetStringBuilder();
			}

			if(_ITEMDATA_.IsEquipment(m_SelectedItem.m_Item.GetItemData().cType) == true ||
				_ITEMDATA_.IsWeapon(m_SelectedItem.m_Item.GetItemData().cType) == true)
			{
				// Refine is shown as "+N", e.g. "+3", and only when it is above 0.
				if(m_SelectedItem.m_Item.GetItemRefine() > 0)
				{
					comp.m_ItemRefine.Text = "+" + m_SelectedItem.m_Item.GetItemRefine().ToString();
					m_ItemInfoWnd.m_EquipmentCommentsContainer.spriteText.color = new Color(0,128,0,255);
				}
			
			}
			else if(m_SelectedItem.m_Item.GetItemData().cType == (sbyte)_ITEMDATA_.ITEMTYPE_PET)
			{
				// Pet items show their level where the refine value would go.
				comp.m_ItemRefine.Text = "LV" + m_SelectedItem.m_Item.GetItemDBData().GetParam_Pet_Level();
				m_ItemInfoWnd.m_EquipmentCommentsContainer.spriteText.color = Color.black;
			}
			else
			{
				comp.m_ItemRefine.Text = string.Empty;
				m_ItemInfoWnd.m_EquipmentCommentsContainer.spriteText.color = Color.black;
			}
			
			DB_ITEM_DATA dbData = m_SelectedItem.m_Item.GetItemDBData();
			_ITEMDATA_ itemData = m_SelectedItem.m_Item.GetItemData();
			
			// One attribute text fills both comment panels, and only one of them stays active.
			m_ItemInfoWnd.m_NormalCommentsContainer.Text = m_ItemInfoWnd.m_EquipmentCommentsContainer.Text = ItemWnd.GetAttrWithText(itemData, dbData);
			
			if(Oblefen.GameData._ITEMDATA_.IsWeapon(icls) || 
				Oblefen.GameData._ITEMDATA_.IsEquipment(icls) ||
				Oblefen.GameData._ITEMDATA_.IsOutLookEquipment(icls))
			{
				int nSlotNum = 0;
				
				_ITEMDATA_.SlotsReturn(itemData, ref nSlotNum);
		
				// The first nSlotNum gem frames show open and the rest closed. For example, 2
				// slots means frames 0 and 1 are open.
				for(int i=0;i<m_ItemInfoWnd.m_GemFrame.Length;i++)
				{
					if(i < nSlotNum)
					{
						m_ItemInfoWnd.m_GemFrame[i].SetIcon((uint)ICON_INDEX.SLOT_OPEN);
					}
					else
					{
						m_ItemInfoWnd.m_GemFrame[i].SetIcon((uint)ICON_INDEX.SLOT_CLOSE);		
					}
				}
		
				for(int i=0;i<m_ItemInfoWnd.m_GemIcon.Length;i++)
				{
					// A positive code is a gem item id whose name and first icon are shown. Zero
					// or less clears the slot.
					int itemCode = dbData.GetParam_Equip_Gem(i);
					
					if(itemCode > 0)
					{
						_ITEMDATA_ titem = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)itemCode);

						m_ItemInfoWnd.m_GemIcon[i].Text = titem.pName;
						if(titem.uIcons.Length > 0)
						{
							m_ItemInfoWnd.m_GemIcon[i].SetIcon(titem.uIcons[0]);
						}
					}
					else
					{
						m_ItemInfoWnd.m_GemIcon[i].Text = string.Empty;
						m_ItemInfoWnd.m_GemIcon[i].SetIcon((uint)ICON_INDEX.BLANK);
					}
				}
			}
			
			// A level limit of 0 or less is shown as "LV 1".
			if(ilv <= 0)
				ilv = 1;
				
			comp.m_ItemLevel.Text = "LV " + ilv.ToString();	
			comp.m_ItemWeight.Text = m_SelectedItem.m_Item.GetItemWeight().ToString();
		
			if(gender == (int)_ITEMDATA_.GENDER.BOTH)
			{		
				comp.m_IconBoy.SetIcon((uint)ICON_INDEX.BOY);
				comp.m_IconGirl.SetIcon((uint)ICON_INDEX.GIRL);
			}
			else if(gender == (int)_ITEMDATA_.GENDER.MALE)
			{
				comp.m_IconBoy.SetIcon((uint)ICON_INDEX.BOY);
				comp.m_IconGirl.SetIcon((uint)ICON_INDEX.BLANK);
			}
			else if(gender == (int)_ITEMDATA_.GENDER.FEMALE)
			{
				comp.m_IconBoy.SetIcon((uint)ICON_INDEX.BLANK);
				comp.m_IconGirl.SetIcon((uint)ICON_INDEX.GIRL);
			}
			
			uint uIConIndex = 0;
			
			// Items usable by both genders with two or more icons pick the icon at the player's
			// gender index. An item with a single icon uses that icon, and any other case keeps
			// index 0.
			if(m_SelectedItem.m_Item.GetItemData().uIcons.Length >= 2 && 
				gender == (int)_ITEMDATA_.GENDER.BOTH)
			{
				uIConIndex = m_SelectedItem.m_Item.GetItemData().uIcons[(int)GData.PlayerParams.Gender];
			}
			else if(m_SelectedItem.m_Item.GetItemData().uIcons.Length == 1)
			{
				uIConIndex = m_SelectedItem.m_Item.GetItemData().uIcons[0];
			}
				
			ItemIcon.SetIcon(uIConIndex);
							
			m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(isEquipment);
			m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(!isEquipment);
			
		}	
	}
	
	public void AssignButtonUpdate(DB_ITEM_DATA data)
	{
		// Maps a package key back to its button, e.g. key 30 goes to button 4.
		m_TotalItemButton[data.nSlot - 26].SelfUpdate(data);
	}
	
	public void UpdatePackWeight(uint now, uint max)
	{
		m_uTotalWeight = now;
		
		// When the weight is over the maximum, the current value gets its own color tag before the
		// " / max" part.
		if(now > max)
		{
			m_SelfWeight.ReProcessString("[#FF0000]" + now.ToString() + "[#000000] / " + max.ToString());
		}
		else
		{
			m_SelfWeight.ReProcessString("[#000000]" + now.ToString() + " / " + max.ToString());
		}
	}
	
	public void UpdatePackMoney(uint GoldCount)
	{
		m_uTotalHaveMoney = GoldCount;
		
		// The "#,###" format writes nothing for 0, so zero is written plainly. For example,
		// 1234567 becomes "1,234,567G" and 0 becomes "0G".
		if(GoldCount != 0)
			m_SelfMoney.Text = string.Format ("{0:#,###}", GoldCount);
		else
			m_SelfMoney.Text = GoldCount.ToString();		
		
		m_SelfMoney.Text += "G";
	}
	
	public void UpdateSelfTradeMoney(uint GoldCount)
	{
		// Stores the amount because CallTradeConfirm uses it as the slider minimum.
		m_uCurrentGiveMoney = GoldCount;
		
		if(GoldCount != 0)
			m_SelfTradeMoney.Text = string.Format ("{0:#,###}", GoldCount);
		else
			m_SelfTradeMoney.Text = GoldCount.ToString();
		
		m_SelfTradeMoney.Text += "G";
	}
	
	public void UpdateTargetTradeMoney(uint GoldCount)
	{
		
		if(GoldCount != 0)
			m_TargetTradeMoney.Text = string.Format ("{0:#,###}", GoldCount);
		else
			m_TargetTradeMoney.Text = GoldCount.ToString();
		
		m_TargetTradeMoney.Text += "G";
	}
	
	public void SetDrag(UIButton drag, ItemObject dragitem)
	{
		// A source that cannot be dragged leaves any current drag untouched.
		if(drag != null && drag.IsDraggable == false) return;
		
		if(m_Drag != null)
		{
			// Only one drag clone exists at a time, so the old one is destroyed before a new one
			// is made.
			Destroy(m_Drag.gameObject);
		}
		
		if(drag != null)
		{
			// The clone, not the source button, follows the pointer. It is parented to this window
			// at the source's position.
			m_Drag = Instantiate(drag) as UIButton;
			
			m_Drag.gameObject.SetActive(true);
			
			m_Drag.transform.parent = gameObject.transform;
			m_Drag.transform.position = drag.transform.position;
			
			m_DragItemObject = dragitem;
		}
		else if(m_DragItemObject != null)
		{
			// Passing null ends the drag, clearing focus and references whose object was already
			// destroyed above.
			m_nFocusIndex = -1;
			m_Drag = null;
			m_DragItemObject = null;
		}
	}
	
	public void DragPosDelegate(POINTER_INFO ptr)
	{	
		if(gameObject.activeInHierarchy == false || m_Drag == null) return;

		if(m_SelectedItem == null) return;
		
		TradeButton[] pButtons = null;
		
		// Dragging from the package snaps over the self trade slots, and dragging from the self
		// slots snaps over the package. Any other source does nothing.
		if(m_SelectedItem.m_OwnerType == TradeButton.OWNERWND.ITEMWND)
		{
			pButtons = m_SelfItems;
		}
		else if(m_SelectedItem.m_OwnerType == TradeButton.OWNERWND.SELFWND)
		{
			pButtons = m_TotalItemButton;
		}
		
		if(pButtons == null) return;
		
		for(int i=0; i<pButtons.Length; ++i)
		{
			RaycastHit hit;
			
			if(pButtons[i].gameObject.collider == null)
				continue;

			if(pButtons[i].gameObject.collider.Raycast(ptr.ray, out hit, Mathf.Infinity))
			{
				// When a new button is hit, the start position and time are stored so the ease
				// runs from where the clone was.
				if(m_nFocusIndex != i)
				{
					m_nFocusIndex = i;
					
					m_LastDragPos = m_Drag.transform.position;
					m_fLastDragTime = Time.time;
				}
				
				m_DragItemCollided = pButtons[i];
				
				// Eases over 0.3 s: the elapsed share of that time is mapped onto 0 to π/2 and
				// passed through sine. Example: after 0.15 s the angle is π/4 and the clone is
				// about 71% of the way.
				float fLerp = (Time.time - m_fLastDragTime) / 0.3f * Mathf.PI / 2.0f;
				
				if(fLerp < 0)
					fLerp = 0;
				else if(fLerp > Mathf.PI / 2.0f)
					fLerp = Mathf.PI / 2.0f;
				
				m_Drag.transform.position = Vector3.Lerp(m_LastDragPos, pButtons[i].transform.position, Mathf.Sin(fLerp));
				// Local z is forced to -10 so the clone stays in front of the buttons.
				m_Drag.transform.localPosition = new Vector3(m_Drag.transform.localPosition.x, m_Drag.transform.localPosition.y, -10.0f);
				
				return;
			}
		}
		
		UIButton dragTarget = ptr.targetObj as UIButton;
		
		float distance;
		
		// With no button hit, the clone follows the pointer on the drag plane of the dragged
		// button, and focus is cleared.
		dragTarget.GetDragPlane().Raycast(ptr.ray, out distance);
		
		m_Drag.transform.position = m_Drag.GetCompensationOffset() + ptr.ray.origin + ptr.ray.direction * (distance - dragTarget.DragOffset);		
		m_Drag.transform.localPosition = new Vector3(m_Drag.transform.localPosition.x, m_Drag.transform.localPosition.y, -10.0f);
		
		m_nFocusIndex = -1;
		m_DragItemCollided = null;
	}
	
	public void SendConfirm()
	{
		// Sends when this side is not confirmed, when no confirm was ever sent, or when
		// m_fPassPushConfirm has reached m_fLastPushConfirm plus MIN_PUSH_CONFIRMTIME.
		if((m_bSelfConfirm == false || m_fLastPushConfirm == 0) ||
			m_fPassPushConfirm >= (m_fLastPushConfirm + MIN_PUSH_CONFIRMTIME))
		{
			
			m_fLastPushConfirm = m_fPassPushConfirm = Time.time;
			
			//	확인 카운트를 제한!!!
			Solleren.Network.Protocols.GameClient.GameServer.CMD_RequestTradeConfirm Packet = 
				new Solleren.Network.Protocols.GameClient.GameServer.CMD_RequestTradeConfirm();
			
			Packet.bCancelAll = false;
			Packet.Pack();
			
			NetworkTask.PostPacket(Packet);
			return;
		}
	}
	
	public void CommandSendPushIn()
	{
		// The push goes ahead only between two different windows, neither of them the target's
		// side and neither of owner type 0, with a selected item present.
		if( m_DragItemCollided == null || m_SelectedItem == null ||
			m_SelectedItem.m_Item == null ||
			m_DragItemCollided.m_OwnerType == m_SelectedItem.m_OwnerType ||
			m_DragItemCollided.m_OwnerType == TradeButton.OWNERWND.TARGETWND ||
			m_SelectedItem.m_OwnerType == TradeButton.OWNERWND.TARGETWND ||
			(int)m_DragItemCollided.m_OwnerType == 0 ||
			(int)m_SelectedItem.m_OwnerType == 0
			)
			return;

		if(m_TradeConfirmWnd.gameObject.activeInHierarchy == true)
		{
			// While the confirm popup is open, a slider value of 0 cancels the push.
			if(m_TradeConfirmWnd.m_Slider.CurrentNumberValue == 0)
				return;
		}
		
		Solleren.Network.Protocols.GameClient.GameServer.CMD_RequestPushTradeData _packet = 
			new Solleren.Network.Protocols.GameClient.GameServer.CMD_RequestPushTradeData();
		
		_packet.DBItemData = m_SelectedItem.m_Item.GetItemDBData();
		
		NetworkTask.PostPacket(_packet);
		
		// The source button is emptied locally as soon as the packet is posted.
		m_SelectedItem.SelfUpdate(null);
		
		m_DragItemCollided = null;
		m_SelectedItem = null;
		
		if(m_Drag != null)
			Destroy(m_Drag.gameObject);
	}
	
	public void CallTradeConfirm()
	{
		m_TradeConfirmWnd.gameObject.SetActive(true);
		
		// The selection is cleared so a later push from the popup has no item to send.
		m_SelectedItem = null;
		
		DB_ITEM_DATA ItemData = null;
		// Package key 0 is passed as the popup's item. It stays null if that key is absent.
		ItemWnd.g_ItemPackage.TryGetValue(0, out ItemData);
		
		// The slider runs from minus the amount now offered up to the gold held.
		m_TradeConfirmWnd.SlideValueInitial(
			-(int)m_uCurrentGiveMoney, (int)m_uTotalHaveMoney, 0,
			null, ItemData);
	}
	
	public void OnAllCancel()
	{
		Solleren.Network.Protocols.GameClient.GameServer.CMD_RequestTradeConfirm Packet = 
			new Solleren.Network.Protocols.GameClient.GameServer.CMD_RequestTradeConfirm();
		
		// Same request as SendConfirm but with bCancelAll true, and without the timing check.
		Packet.bCancelAll = true;
		Packet.Pack();
		
		NetworkTask.PostPacket(Packet);
		
		return;
	}
	
	public void OnSelfDisable()
	{
		m_ItemInfoWnd.gameObject.SetActive(false);
	}
	
}
