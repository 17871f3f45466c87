/*
 * Shows one mall list entry and turns its data into a purchase request. OnCreateMallObject binds a
 * ClientMallData, and UpdateSelf resolves the item record, price, discount label, bundle count and
 * icon. A tap selects the entry and loads its avatar preview. A command selects it and opens the
 * confirm dialog. FillSendData copies the bound data and the chosen amount into
 * CMD_AskToBuyAMallItem.
 */
using UnityEngine;
using System;
using Oblefen.GameData;

public class MallItemContainer : MonoBehaviour {
	
	public UIButton m_ItemIcon;
    public SpriteText m_NeedPoint;
    public SpriteText m_ItemCount;
	public SpriteText m_NowDiscount;
    public ItemObject m_Item = new ItemObject();
	[HideInInspector]
    public GameObject m_ParentWnd = null;
    [HideInInspector]
    public MallStore.ClientMallData m_ClientMallData = null;
    [HideInInspector]
    public uint m_uSelfItemIcon = 0;

    public void OnEnable()
    {
        UpdateSelf();
    }
    public void FillSendData(ref Solleren.Network.Protocols.GameClient.GameServer.CMD_AskToBuyAMallItem TheDataClass, int BuyNum)
    {
        TheDataClass.wNum = m_ClientMallData.wSellNumber;
        TheDataClass.uItemID = m_ClientMallData.uItemProto;
        TheDataClass.uMallItemID = m_ClientMallData.uId;
        // The price is sent as text, computed by TotalNeedPoint for the chosen amount.
        TheDataClass.pPrice = m_ClientMallData.TotalNeedPoint(BuyNum).ToString();
        TheDataClass.wSort = m_ClientMallData.wSort;
        TheDataClass.nBuyNum = BuyNum;
    }
	public bool OnCreateMallObject (MallStore.ClientMallData ShopData)
    {
        // Null data or an id of 0 is rejected before any state changes.
        if (ShopData == null || ShopData.uId == 0)
            return false;
        // Clearing the item first means a failed UpdateSelf leaves no earlier item bound.
        m_Item.SetItemData(null);
        m_ClientMallData = ShopData;
		return UpdateSelf();
	}
    public bool UpdateSelf()
    {
        if (m_ClientMallData == null)
            return false;
        UInt32 ItemProto = 0;
        Int16 SellNumber = 0;
        String _Price = String.Empty;
        
        if (m_ClientMallData != null && m_ClientMallData.uId != 0 && m_ClientMallData.uItemProto != 0)
        {
            ItemProto = m_ClientMallData.uItemProto;
            SellNumber = m_ClientMallData.wSellNumber;
			// Without the DISCOUNT flag the price is wPrices[0] and the discount label is hidden.
			if ((m_ClientMallData.uFlag & (uint)Oblefen.GameData._MALLSTORE_.ITEMSTATUSFLAG.DISCOUNT) == 0)
            {
                _Price = m_ClientMallData.wPrices[0].ToString();
				m_NowDiscount.gameObject.SetActive(false);
            }
			else if (m_ClientMallData.cCurrentNum >= Convert.ToByte(_MALLSTORE_.DISCOUNTTYPE.MAX))
            {
                _Price = m_ClientMallData.wPrices[Convert.ToByte(_MALLSTORE_.DISCOUNTTYPE.MAX)].ToString();
				m_NowDiscount.gameObject.SetActive(false);

            }
            else
            {
                _Price = m_ClientMallData.wPrices[m_ClientMallData.cCurrentNum].ToString();
				m_NowDiscount.gameObject.SetActive(true);
				_STRINGDATA_ StringFormatData = _GAMEDATA_<UInt32, _STRINGDATA_>.GetData( 2240 );
				// The percentage is taken against wPrices[MAX] with integer division, e.g. 200 and
				// 150 give (200 - 150) * 100 / 200 = 25.
				Int32 DiscountValue = (m_ClientMallData.wPrices[Convert.ToByte(_MALLSTORE_.DISCOUNTTYPE.MAX)] - m_ClientMallData.wPrices[m_ClientMallData.cCurrentNum])*100/m_ClientMallData.wPrices[Convert.ToByte(_MALLSTORE_.DISCOUNTTYPE.MAX)];
				m_NowDiscount.Text = string.Format( StringFormatData.pString, DiscountValue );
            }
        }
        else
            return false;
		
        if (ItemProto == 0)
            return false;
		
		_ITEMDATA_ itemData =  Oblefen.GameData._GAMEDATA_<UInt32, _ITEMDATA_>.GetData(ItemProto);

        if (itemData == null)
            return false;

		m_Item.SetItemData (itemData);

        UIListItemContainer TheContainter = gameObject.GetComponent<UIListItemContainer>();

        if (TheContainter == null)
            return false;

		// Counts of 0 or 1 show no number on the entry.
		if (SellNumber == 1 || SellNumber == 0)
			TheContainter.Text = String.Empty;
		else
			TheContainter.Text = SellNumber.ToString ();

        Int32 Gender = Convert.ToInt32(_ITEMDATA_.GENDER.BOTH);       
        Int32 Level = 0;
        Int32 Occupation = 0;
        Int32 Camp = 0;
        _ITEMDATA_.LimitReturn(itemData, ref Level, ref Gender, ref Occupation, ref Camp);
        // A multi-icon item with no gender limit takes the icon at the player's gender index, and
        // a single-icon item takes its only one.
        if (itemData.uIcons != null && itemData.uIcons.Length >= 2 && Gender == (Int32)_ITEMDATA_.GENDER.BOTH )
            m_uSelfItemIcon = itemData.uIcons[GData.PlayerParams.Gender];
        else if (itemData.uIcons != null && itemData.uIcons.Length == 1)
            m_uSelfItemIcon = itemData.uIcons[0];
        
        // An icon id of 0 falls back to the fixed default 16.
        if (m_uSelfItemIcon == 0)
            m_uSelfItemIcon = 16u;
        m_ItemIcon.SetIcon( m_uSelfItemIcon );
		m_ItemIcon.Text = itemData.pProtoName + " " + itemData.pName;
		// Items of type 42 show string 2251 before the price, and all others show the price
		// followed by "P".
		m_NeedPoint.Text = itemData.cType.Equals((byte)42) ? _GAMEDATA_<uint, _STRINGDATA_>.GetData(2251u).pString + _Price : _Price + "P";
        return true;
    }
	public void OnButtonTap()
	{
		if(m_ParentWnd == null)
			return;
		MallStore Script = m_ParentWnd.GetComponent<MallStore>();
		// Tapping the entry that is already selected does nothing, so the preview is not reloaded.
		if(Script.Select == this)
			return;
		Script.Select = this;
        Script.m_EquipmentAvatarPreviewRoom.SetPreviewData(m_Item.GetItemID());
	}
	public void OnCommand()
	{
		if(m_ParentWnd == null)
			return;
		MallStore Script = m_ParentWnd.GetComponent<MallStore>();
		if(Script.m_ConfirmWnd == null)
			return;
		// Select must be set before CallConfirm, because the dialog reads the item from the
		// caller's Select.
		Script.Select = this;
		Script.m_ConfirmWnd.CallConfirm(Script);
	}
}
