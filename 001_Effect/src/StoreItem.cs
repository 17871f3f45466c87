/*
 * Fills one row of a shop list from item data and forwards taps and commands from that row to the
 * StoreWnd on m_ParentObject. Init only works after m_ParentObject is set and the window's
 * m_ShopData is assigned, and returns early otherwise. The icon it picks is kept in
 * m_uSelfItemIcon, which SelfUpdate reapplies and StoreWnd.InfoUpdate copies into the detail
 * panel. Selecting a row writes StoreWnd.m_SelectedItem, which the window's check, info and buy
 * steps all read.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.Tasks.Base;
using Solleren.FieldTasks;

public class StoreItem : MonoBehaviour
{
	public UIButton m_ItemButton;
	public SpriteText m_TextPrice;
	
	[HideInInspector] public uint m_uSelfItemIcon;
	
	[HideInInspector] public ItemObject m_Item;
	[HideInInspector] public GameObject  m_ParentObject;

	public void Init(_ITEMDATA_ itemData, int nBuyingRate)
	{	
		if(m_ParentObject == null)
			return;
		
		StoreWnd storeWnd = m_ParentObject.GetComponent<StoreWnd>();
		if(storeWnd == null || (object)storeWnd.m_ShopData == null)
			return;
		
		if(m_Item == null)
			m_Item = new ItemObject();
			
		m_Item.SetItemData(itemData);
		
		// Icon 16 stays when the item data carries no icon ids.
		m_uSelfItemIcon = 16;
		int nGender = 2;
		int nLv = 0;
		int nAttkRate = 0;
		int nDefRate = 0;
		
		_ITEMDATA_.LimitReturn(m_Item.GetItemData(), ref nAttkRate, ref nGender, ref nLv, ref nDefRate);
		
		// When LimitReturn leaves nGender at 2 and there are at least two icons, the player's
		// gender value indexes the icon array; otherwise the first icon is used.
		if(m_Item.GetItemData().uIcons != null 
		   && m_Item.GetItemData().uIcons.Length >= 2 
		   && nGender == 2)
		{
			m_uSelfItemIcon = m_Item.GetItemData().uIcons[(int)GData.PlayerParams.Gender];
		}	
		else if(m_Item.GetItemData().uIcons != null && m_Item.GetItemData().uIcons.Length > 0)
			m_uSelfItemIcon = m_Item.GetItemData().uIcons[0];
	
		m_ItemButton.SetIcon(m_uSelfItemIcon);
		
		if(m_Item.GetItemProtoName() == string.Empty)
		{
			m_ItemButton.Text = m_Item.GetItemName();
		}	
		else
		{
			m_ItemButton.Text = m_Item.GetItemProtoName() + " " + m_Item.GetItemName();
		}
		
		_ITEMDATA_ price 
		    = _GAMEDATA_<uint, _ITEMDATA_>
				.GetData(storeWnd.m_ShopData.uCurrency);
		
		if((object)price == null)
			return;
		
		if(price.id == GData.GALDID)
		{
			// Casting to long before multiplying keeps price times rate factor from overflowing
			// int; e.g. price 2500 with rate 200 gives 2500 * 800 / 1000 = 2000, shown as 2,000G.
			long uBuyPrice = (long)m_Item.GetItemPreice() * (1000 - nBuyingRate) / 1000;
			
			m_TextPrice.Text = string.Format("{0:#,###}", uBuyPrice) + "G";
		}
		else
		{	
			// A non-GALDID currency is itself an item, so the price reads as that item's name and
			// an undiscounted count.
			m_TextPrice.Text = price.pProtoName 
							 + " " 
							 + price.pName 
							 + "x" 
							 + string.Format("{0:#,###}", m_Item.GetItemPreice());
		}
	}
	
	public void OnButtonTap()
	{
		StoreWnd storeWnd = m_ParentObject.GetComponent<StoreWnd>();
		if(storeWnd == null)
			return;
			
		// Only a change of selection refreshes the info panel, so repeated taps on the same row do
		// nothing.
		if(storeWnd.m_SelectedItem != this)
		{
			storeWnd.m_SelectedItem = this;
			storeWnd.InfoUpdate();
		}
	}
	
	public virtual void SelfUpdate()
	{		
		if(m_ParentObject == null)
			return;
		
		StoreWnd storeWnd = m_ParentObject.GetComponent<StoreWnd>();
		if(storeWnd == null || (object)storeWnd.m_ShopData == null)
			return;
		
		if(m_Item == null)
			return;
			
		_ITEMDATA_ itemData = m_Item.GetItemData();

		if((object)itemData == null)
			return;

		m_ItemButton.SetIcon(m_uSelfItemIcon);
	}	
	
	void OnCommand() 
	{
		if(m_ParentObject == null)
			return;
		
		StoreWnd storeWnd = m_ParentObject.GetComponent<StoreWnd>();
		if(storeWnd == null
			|| storeWnd.m_Confirm == null
			|| storeWnd.m_Confirm.m_ConfirmSlider == null)
			return;
		
		// Selection is set first because CheckCouldBuy reads m_SelectedItem.
		storeWnd.m_SelectedItem = this;
			
		// A nonzero result is a string-table id; it becomes the text of a copied CommonWnd
		// parented under the GUI camera, and the purchase stops there.
		int nID = storeWnd.CheckCouldBuy();
		if(nID > 0)
		{	
			GameObject errObj = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/CommonWnd/");
													
			errObj.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
				
			errObj.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)nID).pString;
			errObj.GetComponentInChildren<SpriteText>().SetColor(new Color(1, 0.59607846f, 0f, 1));
			
			return;
		}	
		
		// The confirm slider is activated before InitData is called on it.
		storeWnd.m_Confirm.gameObject.SetActive(true);
		storeWnd.InfoUpdate();
		storeWnd.m_Confirm.InitData();
	}
}
