/*
 * Runs a shop window. Init builds one StoreItem row per sold item id, and the window tracks the
 * selected row and shows its details, the player's currency total and pack weight. A purchase goes
 * from StoreItem.OnCommand through CheckCouldBuy to the m_Confirm slider. OnBuyConfirm then posts
 * a RequestBuyShopItem with the item's index in the shop list and the slider count, and
 * ItemBuyFinish refreshes money, weight and info afterwards. The rate m_nBuyingRate, in
 * thousandths, applies only to GALDID shops, and the same formula serves display and the
 * affordability check.
 */
using UnityEngine;
using Solleren;
using Oblefen.GameData;
using Solleren.FieldTasks;
using Solleren.Characters;
using Solleren.Network;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;

public class StoreWnd : MonoBehaviour 
{
	[HideInInspector] public _SHOPDATA_ m_ShopData = null;
	
	[HideInInspector] public uint m_uIconSelect = 0;
	
	public GameObject        m_SelfMoney;
	public GameObject        m_SelfWeight;
	
	public uint[] m_uBuyItemsID;
	byte m_cSelectBuyItem;
	
	[HideInInspector] public StoreItem m_SelectedItem = null;
	
	[HideInInspector] public ItemWnd m_PackageData = null;
	
	[HideInInspector] public int     m_nBuyingRate = 0;
	
	public ItemInfoWnd       m_ItemInfoWnd;
	public UIScrollList	     m_StoreList;
	
	public ItemShopSlider    m_Confirm;
	
	protected NPCCharacter  m_Owner = null;
	
	public ushort GetShopID()
	{
		if((object)m_ShopData == null)
			return 0;
			
		return (ushort)m_ShopData.id;
	}

	/// <summary>
	/// Finds the selected item's position in m_uBuyItemsID and stores it in m_cSelectBuyItem, the
	/// index OnBuyConfirm sends. The loop counter is a byte, so arrays longer than 255 are rejected
	/// up front; with 256 or more entries the counter would wrap to 0 before reaching Length and
	/// the loop would never end. A missing id returns false and keeps the old index.
	/// </summary>
	public bool CheckSelectItem()
	{
		if((object)m_ShopData == null)
			return false;
			
		if(m_uBuyItemsID.Length > 255)
			return false;
			
		for(byte i = 0; i < m_uBuyItemsID.Length; i++)
		{
			if(m_uBuyItemsID[i] == m_SelectedItem.m_Item.GetItemID())
			{
				m_cSelectBuyItem = i;
				
				return true;
			}
		}
		
		return false;
	}

	public void Init(_SHOPDATA_ ShopData, int nBuyingRate, FieldTask field)
	{
		// The list is cleared before any check, so an early return below leaves an empty list
		// rather than rows from a previous shop.
		m_StoreList.ClearList(true);
		
		if((object)ShopData == null)
			return;
		
		// Example: a GALDID shop with nBuyingRate 1500 is capped to 1000, making the factor (1000
		// - 1000) zero; any other currency gets 0, i.e. full price.
		if(ShopData.uCurrency != GData.GALDID)
		{	
			m_nBuyingRate = 0;
		}	
		else if (nBuyingRate > 1000)
		{	
			m_nBuyingRate = 1000;
		}
		else 
		{
			m_nBuyingRate = nBuyingRate;
		}	
		
		NPCCharacter ctrlNpc;	
		
		// Without a field there is no controlling NPC, so m_Owner is cleared and nothing is built.
		if(field != null)
			ctrlNpc = (NPCCharacter)(field.NPCObjectList.FindById(field.ContorolNPCID));
		else
		{
			m_Owner = null;	
			return;
		}
			
		// m_Owner is set by the first Init that has a field and is not cleared by OnDisable, so a
		// later Init whose controlled NPC has another Id returns with an empty list and without
		// taking the new shop data.
		if(m_Owner == null)
			m_Owner = ctrlNpc;
			
		if(ctrlNpc.Id != m_Owner.Id)
			return;
		
		m_ShopData = ShopData;
		
		// This refers to the same array as the shop data, so positions found by CheckSelectItem
		// are positions in uSellItem.
		m_uBuyItemsID = m_ShopData.uSellItem;

		// A zero id ends the loop, so trailing zero entries build no rows; e.g. {101, 205, 0, 0}
		// builds two.
		for(int i = 0; i < m_ShopData.uSellItem.Length && m_ShopData.uSellItem[i] > 0; i++)
		{
			GameObject objItemContainer 
				= GData.dataLoadManager.LoadObjectWithCopy("StoreItemContainer", "Data/GUI/ItemWnd/");
			
			StoreItem storeItem = objItemContainer.GetComponent<StoreItem>();
			
			// StoreItem.Init returns at once unless this is set and m_ShopData is already
			// assigned, which is why both happen before the call.
			storeItem.m_ParentObject = this.gameObject;
			
			storeItem.Init(_GAMEDATA_<uint, _ITEMDATA_>.GetData(m_ShopData.uSellItem[i]),
						   m_nBuyingRate);
						
			storeItem.SelfUpdate();
			
			m_StoreList.AddItem(objItemContainer.GetComponent<UIListItemContainer>());	
		}

		InfoUpdate();
		UpdatePackMoney();
	}
	
	void OnDisable()
	{
		m_SelectedItem = null;
		m_ShopData = null;
		m_uBuyItemsID = null;
		m_cSelectBuyItem = 0;
	}

	
	protected void UpdatePackMoney()
	{
		if(m_SelfMoney == null || m_PackageData == null || (object)m_ShopData == null)
			return;

		// The amount is the pack's total count of the currency item, so non-GALDID shops show how
		// many of their currency item the player holds.
		uint uMoney = ItemWnd.GetItemTotalCount(m_ShopData.uCurrency);
		
		SpriteText spriteText = m_SelfMoney.GetComponent<SpriteText>();
		
		// The #,### pattern formats zero as an empty string, hence plain ToString for zero.
		if(uMoney != 0)
			spriteText.Text = string.Format("{0:#,###}", uMoney);
		else
			spriteText.Text = uMoney.ToString();		
			
		if(m_ShopData.uCurrency == GData.GALDID)
			spriteText.Text += "G"; 
	}
	
	protected void UpdatePackWeight()
	{
		if(m_SelfWeight == null)
			return;
		
		SpriteText spriteText = m_SelfWeight.GetComponent<SpriteText>();
			
		// The current weight turns red only when it exceeds the maximum; equal counts as within
		// limit.
		if(m_PackageData.m_uNowWeight > m_PackageData.m_uMaxWeight)
		{			
			spriteText.ReProcessString("[#FF0000]" + m_PackageData.m_uNowWeight.ToString() 
				+ "[#000000] / " + m_PackageData.m_uMaxWeight.ToString());
		}
		else
		{		
			spriteText.ReProcessString("[#000000]" + m_PackageData.m_uNowWeight.ToString() 
				+ " / " + m_PackageData.m_uMaxWeight.ToString());
		}	
	}
	
	void OnEnable()
	{		
		UpdatePackWeight();
	}
	
	void Awake()
	{
		// The pack data is taken once here from the field task's status object; weight display and
		// CheckCouldBuy both read it.
		FieldTask field = GData.GetTask(TaskType.FieldTask) as FieldTask;
		if(field != null)
			m_PackageData = field.m_StatusObject.m_ItemWnd;
		
		m_Confirm.gameObject.SetActive(false);
	}
		
	public int CheckCouldBuy()
	{
		_ITEMDATA_ itemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_SelectedItem.m_Item.GetItemID());
		
		// Checks run weight, then price, then a free slot, and the first failure returns its
		// string-table id; 0 means the buy may go on.
		if((int)itemData.uWeight > (int)(m_PackageData.m_uMaxWeight - m_PackageData.m_uNowWeight))
		{
			return 2737;
		}
		
		// Same discounted price as the row shows: price 2500 at rate 200 needs at least 2000 of
		// the currency. This tests one unit.
		if((long)itemData.uPrice * (1000 - m_nBuyingRate) / 1000 > ItemWnd.GetItemTotalCount(m_ShopData.uCurrency))
		{
			return 2738;
		}
		
		if(m_PackageData.GetTotalValidEmptySlot() == 0)
		{
			return 2736;
		}
		
		return 0;
	}
	
	void OnBuyConfirm()
	{
		if(m_Confirm == null || m_Confirm.m_ConfirmSlider == null)
			return;
		
		// A zero or negative count sends nothing and leaves the confirm window open.
		if(m_Confirm.m_ConfirmSlider.CurrentNumberValue <= 0)
			return;
		
		m_SelectedItem = null;
				
		RequestBuyShopItem packet = new RequestBuyShopItem();
		
		packet.wShopID = (ushort)m_ShopData.id;
		
		packet.BuyItems = new TRADEITEM_DATA[1];
		
		packet.BuyItems[0] = new TRADEITEM_DATA();
		
		// The item is identified by its index in the shop list, taken from m_cSelectBuyItem, with
		// one entry per request.
		packet.BuyItems[0].cShopItemIndex = m_cSelectBuyItem;
		
		packet.BuyItems[0].uNum = (uint)m_Confirm.m_ConfirmSlider.CurrentNumberValue;
		
		m_Confirm.gameObject.SetActive(false);
		
		NetworkTask.PostPacket(packet);
		m_cSelectBuyItem = 0;
	}
	
	public void ItemBuyFinish() 
	{
		UpdatePackMoney();
		UpdatePackWeight();
		InfoUpdate();
	}
	
	public void InfoUpdate()
	{
		// lim stays false when nothing is selected, so the normal comment block is shown.
		bool lim = false;
		
		UIButton infoButton = m_ItemInfoWnd.m_ItemInfo;
		ItemInfoCollection infoCollection 
			= infoButton.GetComponent<ItemInfoCollection>();
			
		infoCollection.m_ItemName.Text = string.Empty;
		infoCollection.m_ItemType.Text = string.Empty;
		infoCollection.m_ItemRefine.Text = string.Empty;
		infoCollection.m_ItemLevel.Text = string.Empty;
		infoCollection.m_ItemWeight.Text = string.Empty;
	
		m_ItemInfoWnd.m_NormalCommentsContainer.Text = string.Empty;
		m_ItemInfoWnd.m_EquipmentCommentsContainer.Text = string.Empty;
		m_ItemInfoWnd.m_ItemInfoDetail.gameObject.SetActive(false);
		
		// Fields are blanked before this check, so a window with no owner shows nothing; this
		// return also skips the comment visibility set at the end.
		if(m_Owner == null)
			return;
		
		if(m_SelectedItem == null 
		   || m_SelectedItem.m_Item == null 
		   || (object)m_SelectedItem.m_Item.GetItemData() == null)
		{		
			infoButton.SetIcon(16);
			infoCollection.m_IconDrop.SetIcon(16u);
			infoCollection.m_IconStorage.SetIcon(16u);
			infoCollection.m_IconTrade.SetIcon(16u);
			infoCollection.m_IconBoy.SetIcon(16u);
			infoCollection.m_IconGirl.SetIcon(16u);
		}	
		else
		{
			// Flag bits 4, 2 and 1 each choose icon 1002 when set and 1001 when clear, for the
			// drop, storage and trade markers in that order.
			infoCollection.m_IconDrop.SetIcon((uint)((m_SelectedItem.m_Item.GetItemFlag()
									     		& 4u) != 0 ?
												1002 : 1001));
												
			infoCollection.m_IconStorage.SetIcon((uint)((m_SelectedItem.m_Item.GetItemFlag()
									     		& 2u) != 0 ?
												1002 : 1001));	
												
			infoCollection.m_IconTrade.SetIcon((uint)((m_SelectedItem.m_Item.GetItemFlag()
									     		& 1u) != 0 ?
												1002 : 1001));
												
			if(m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
			{
				infoCollection.m_ItemName.Text = m_SelectedItem.m_Item.GetItemName();
			}	
			else
			{
				infoCollection.m_ItemName.Text = m_SelectedItem.m_Item.GetItemProtoName() 
											   + " " 
											   + m_SelectedItem.m_Item.GetItemName();
			}
							
			// The type text is the quality string, when quality is above 0, followed by the string
			// at item type plus 16; e.g. type 3 reads string 19.
			if(m_SelectedItem.m_Item.GetItemQuality() > 0)
				infoCollection.m_ItemType.Text 
					= _GAMEDATA_<uint, _STRINGDATA_>
						.GetData((uint)m_SelectedItem.m_Item.GetItemQuality()).pString;
					
			infoCollection.m_ItemType.Text 
				+= _GAMEDATA_<uint, _STRINGDATA_>
					.GetData((uint)(m_SelectedItem.m_Item.GetItemType() + 16)).pString;	
							
			int nGender = 2;
			int nLv = 0;
			int nAttkRate = 0;
			int nDefRate = 0;
			
			// The result picks equipment or normal comments at the end; both containers get the
			// same attribute text so either can be shown.
			lim = _ITEMDATA_.LimitReturn(m_SelectedItem.m_Item.GetItemData(), ref nLv, 
			                                                        ref nGender, ref nAttkRate, ref nDefRate);
			
			m_ItemInfoWnd.m_NormalCommentsContainer.Text= 
			m_ItemInfoWnd.m_EquipmentCommentsContainer.Text =
				ItemWnd.GetAttrWithText(m_SelectedItem.m_Item.GetItemData(), null);
																					
			infoCollection.m_ItemLevel.Text = "LV " + nLv.ToString();
			infoCollection.m_ItemWeight.Text = m_SelectedItem.m_Item.GetItemWeight().ToString();
			
			
			// Gender 2 shows both markers, 1 only the boy one, 0 only the girl one; any other
			// value leaves the icons unchanged.
			if(nGender == 2)
			{			
				infoCollection.m_IconBoy.SetIcon(1009u);
				infoCollection.m_IconGirl.SetIcon(1008u);
			}	
			else if(nGender == 1)
			{
				infoCollection.m_IconBoy.SetIcon(1009u);
				infoCollection.m_IconGirl.SetIcon(16u);
			}	
			else if(nGender == 0)
			{
				infoCollection.m_IconBoy.SetIcon(16u);
				infoCollection.m_IconGirl.SetIcon(1008u);
			}
			
			m_uIconSelect = m_SelectedItem.m_uSelfItemIcon;
			
			infoButton.SetIcon(m_uIconSelect);
		}
		
		m_ItemInfoWnd.m_EquipmentComments.gameObject.SetActive(lim);
		m_ItemInfoWnd.m_NormalComments.gameObject.SetActive(!lim);
	}
	
	void OnCancelConfirm()
	{
		m_cSelectBuyItem = 0;
		m_Confirm.gameObject.SetActive(false);
	}
}
