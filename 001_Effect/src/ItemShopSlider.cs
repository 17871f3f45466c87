/*
 * Drives a store purchase quantity slider for the item selected in StoreWnd. InitData must run
 * first. It caches the player's currency total and free carry weight, and caps the slider at the
 * smallest quantity allowed by currency, free slots and weight. It also builds a cost row with the
 * currency icon and gathers the reasons for a zero cap into one string-table message on the
 * store's confirm button. OnConfirmSlider then handles each slider change: it toggles the
 * decrease, increase and buy buttons, pulls the slider back when the chosen quantity costs more
 * money or weight than was cached, and otherwise refreshes the quantity label and total cost.
 */
using UnityEngine;
using Oblefen.GameData;
using System;


public class ItemShopSlider : MonoBehaviour
{
    public StoreWnd m_StoreWnd;
    public UISliderEx m_ConfirmSlider;
    public UIScrollList m_CastItemsList;
    public UIButton m_DecreaseButton;
    public UIButton m_IncreaseButton;
    public UIButton m_BuyButton;
    public UIButton m_CancelButton;
    public UIButton m_SelectItemInfo;
    /// <summary>
    /// Set to -1 at the start of InitData before the null checks, so it stays -1 when InitData
    /// exits early; otherwise it holds the package's free slot count.
    /// </summary>
    private int m_nTotalEmptyValidSlot;
    /// <summary>
    /// Cached by InitData and read by OnConfirmSlider as the ceiling for the total price; slider
    /// moves do not refresh it.
    /// </summary>
    private uint m_uTotalHaveMoney;
    /// <summary>
    /// Free carry weight cached by InitData, clamped at zero when the package is at or over its
    /// maximum; OnConfirmSlider compares the chosen quantity's weight against it.
    /// </summary>
    private uint m_uNowLeftWeight;
    /// <summary>
    /// Created by InitData with a single entry, the button inside the cost row added to
    /// m_CastItemsList; OnConfirmSlider writes the total price into it.
    /// </summary>
    private UIButton[] m_CastItemsButton;



	void Start () {
		
	}
	
	void Update () {
    }

    private void OnEnable()
    {
        // Clearing the list removes cost rows added by earlier InitData calls, so they do not
        // remain when the panel is shown again.
        m_CastItemsList.ClearList(true);
        m_ConfirmSlider.Value = 0;
        m_ConfirmSlider.CurrentNumberValue = m_ConfirmSlider.SmallValue;
    }

    //讓slider初始化
    public void InitData()
    {
        uint uBuyMax = 0;
        uint uBuyCount = 0;

        //初始化資料.
        m_nTotalEmptyValidSlot = -1;
        m_uTotalHaveMoney = 0;
        m_uNowLeftWeight = 0;
        m_SelectItemInfo.Text = string.Empty;
        m_SelectItemInfo.SetIcon(16);
        m_ConfirmSlider.Value = 0;
        m_ConfirmSlider.Text = "0";

        if (m_ConfirmSlider == null || m_StoreWnd == null || m_StoreWnd.m_ShopData == null ||
            m_StoreWnd.m_PackageData == null || m_StoreWnd.m_SelectedItem == null || m_StoreWnd.m_SelectedItem.m_Item == null ||
            m_StoreWnd.m_SelectedItem.m_Item.GetItemData() == null)
        {
            return;
        }

        m_nTotalEmptyValidSlot = m_StoreWnd.m_PackageData.GetTotalValidEmptySlot();

        _ITEMDATA_ ExchangeItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_StoreWnd.m_ShopData.uCurrency);

        _STRINGDATA_ pNorData = null;

        string strMsg = string.Empty;
        bool bIsClear = false;
        //檢查背包剩餘slot
        if (m_nTotalEmptyValidSlot == 0)
        {
            pNorData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(811);
            strMsg = pNorData.pString;
            bIsClear = true;
        }

        //檢查總共有多少的貨幣可以購買
        m_uTotalHaveMoney = ItemWnd.GetItemTotalCount(m_StoreWnd.m_ShopData.uCurrency);
        // The unit price after the buying rate is price * (1000 - rate) / 1000 in integer math,
        // e.g. price 250 and rate 200 give 200. A result of zero means currency places no cap.
        uint uUnitPrice = (uint)((m_StoreWnd.m_SelectedItem.m_Item.GetItemPreice() * (1000-m_StoreWnd.m_nBuyingRate)) / 1000);
        // A zero unit price yields uint.MaxValue, so currency never becomes the smaller limit;
        // otherwise integer division applies, e.g. 1000 money at 200 each buys 5.
        uBuyCount = (uUnitPrice != 0) ? m_uTotalHaveMoney / uUnitPrice : uint.MaxValue;

        //先算出slot能買的總數
        uBuyMax = (uint)(_ITEMDATA_.GetItemCountMax(m_StoreWnd.m_SelectedItem.m_Item.GetItemType()) * m_nTotalEmptyValidSlot);

        //比較幣可以買的總數和slot能買的總數買較小的可以買的數量
        if (uBuyCount < uBuyMax)
        {
            uBuyMax = uBuyCount;
        }

        // A zero cap here comes from currency or free slots. The message uses entry 812 for
        // currency id 0x100 and 813 otherwise, joined with a comma after any slot message already
        // collected.
        if (uBuyMax == 0)
        {
            m_ConfirmSlider.gameObject.SetActive(false);
            if (m_StoreWnd.m_ShopData.uCurrency == 0x100)
            {
                pNorData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(812);
            }
            else
            {
                pNorData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(813);
            }
            if (bIsClear)
            {
                strMsg += "," + pNorData.pString;
            }else
            {
                strMsg = pNorData.pString;
            }
            bIsClear = true;
        }

        // Checked first because the fields are unsigned, and subtracting a larger current weight
        // would wrap around.
        if (m_StoreWnd.m_PackageData.m_uNowWeight >= m_StoreWnd.m_PackageData.m_uMaxWeight)
        {
            m_uNowLeftWeight = 0;
        }
        else
        {
            m_uNowLeftWeight = m_StoreWnd.m_PackageData.m_uMaxWeight - m_StoreWnd.m_PackageData.m_uNowWeight;
        }

        //背包重量能買的量
        if (m_StoreWnd.m_SelectedItem.m_Item.GetItemWeight() != 0)
        {
            uBuyCount = m_uNowLeftWeight / m_StoreWnd.m_SelectedItem.m_Item.GetItemWeight();
        }

        // For a zero-weight item uBuyCount still holds the currency count, which is already at
        // least uBuyMax, so weight adds no cap. Otherwise, e.g. cap 297, 50 free weight and weight
        // 10 each give 5.
        if (uBuyCount < uBuyMax)
        {
            uBuyMax = uBuyCount;
        }

        if (uBuyMax == 0)
        {
            m_ConfirmSlider.gameObject.SetActive(false);
            pNorData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(814);
            if (bIsClear)
            {
                strMsg += "," + pNorData.pString;
            }else
            {
                strMsg = pNorData.pString;
            }
            bIsClear = true;
        }

        //設定商品名稱
        if (m_StoreWnd.m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
        {
            m_SelectItemInfo.Text = m_StoreWnd.m_SelectedItem.m_Item.GetItemName();
        }else
        {
            m_SelectItemInfo.Text = m_StoreWnd.m_SelectedItem.m_Item.GetItemProtoName() + " " + m_StoreWnd.m_SelectedItem.m_Item.GetItemName();
        }

        //因為側面讀取數量比較快
        if (m_StoreWnd.CheckSelectItem() == false)
        {
            // Returning here keeps the label at "0" and adds no cost row, so m_CastItemsButton
            // keeps whatever an earlier call left in it.
            return;
        }

        _STRINGDATA_ pBuyNumber = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281);
        m_ConfirmSlider.Text = string.Empty;
        if (pBuyNumber != null)
        {
            m_ConfirmSlider.Text += pBuyNumber.pString;
        }
        m_ConfirmSlider.Text += "0";

        //設定貨幣的icon
        if (m_StoreWnd.m_uIconSelect != 0)
        {
            m_SelectItemInfo.SetIcon(m_StoreWnd.m_uIconSelect);
        }

        UInt32 uIcon = 16;
        // Loads a copy of the cost row prefab. Its icon comes from the first icon of the shop's
        // currency item, falling back to 16 when that item has no icons or the first one is zero.
        GameObject CastItem = GData.dataLoadManager.LoadObjectWithCopy("CastItemSingle", "Data/GUI/ItemWnd/");
        if (ExchangeItemData.uIcons != null && ExchangeItemData.uIcons.Length != 0 && ExchangeItemData.uIcons[0] != 0)
        {
            uIcon = ExchangeItemData.uIcons[0];
        }
        m_CastItemsList.AddItem(CastItem.GetComponent<UIListItemContainer>());
        m_CastItemsButton = new UIButton[1];
        m_CastItemsButton[0] = CastItem.GetComponentInChildren<UIButton>();
        m_CastItemsButton[0].SetIcon(uIcon);
        m_CastItemsButton[0].Text = "0";

        // The quantity starts at zero, so decrease and buy begin hidden; OnConfirmSlider shows
        // them once the count rises above SmallValue.
        m_DecreaseButton.gameObject.SetActive(false);
        m_BuyButton.gameObject.SetActive(false);
        if (uBuyMax == 0)
        {
            m_BuyButton.gameObject.SetActive(false);
            m_ConfirmSlider.gameObject.SetActive(false);
        }

        m_ConfirmSlider.LargeValue = (int)uBuyMax;
        m_ConfirmSlider.SmallValue = 0;

        if (bIsClear)
        {
            // Entry 801 is used as a format string whose {0} receives the comma-joined reasons;
            // with no reasons the confirm text is cleared.
            pNorData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(801);
            m_StoreWnd.m_Confirm.GetComponent<UIButton>().Text = string.Format(pNorData.pString, strMsg);
        }else
        {
            m_StoreWnd.m_Confirm.GetComponent<UIButton>().Text = string.Empty;
        }
    }
    



    //Slider修改
    public void OnConfirmSlider()
    {
        if (this.gameObject.activeInHierarchy == false)
        {
            return;
        }

        if (m_ConfirmSlider == null || m_StoreWnd == null || m_StoreWnd.m_ShopData == null ||
            m_StoreWnd.m_PackageData == null || m_StoreWnd.m_SelectedItem == null || m_StoreWnd.m_SelectedItem.m_Item == null ||
            m_StoreWnd.m_SelectedItem.m_Item.GetItemData() == null)
        {
            return;
        }

        // When IsNeedUpdate is false, the count is derived from the slider position; otherwise
        // CurrentNumberValue is taken as already set.
        if (m_ConfirmSlider.IsNeedUpdate == false)
        {
            m_ConfirmSlider.CurrentNumberValue = m_ConfirmSlider.ValueConversion();
        }

        _STRINGDATA_ pBuyNumber = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281);

        if (pBuyNumber == null)
        {
            return;
        }

        // Uses the same integer unit price as InitData before multiplying, so price 250, rate 200
        // and count 3 give 200 * 3 = 600, which matches the cap computed there.
        uint uPayMoney = (uint)((m_StoreWnd.m_SelectedItem.m_Item.GetItemPreice() * (1000-m_StoreWnd.m_nBuyingRate)) / 1000 * m_ConfirmSlider.CurrentNumberValue);
        uint uPayWeight = (uint)(m_ConfirmSlider.CurrentNumberValue * m_StoreWnd.m_SelectedItem.m_Item.GetItemWeight());

        //檢查按紐狀態
        if (m_ConfirmSlider.CurrentNumberValue == m_ConfirmSlider.SmallValue)
        {
            // At the lower end both decrease and buy are hidden; at the upper end only increase is
            // hidden.
            if (m_DecreaseButton.gameObject.activeInHierarchy)
            {
                m_DecreaseButton.gameObject.SetActive(false);
                m_BuyButton.gameObject.SetActive(false);
            }
        }
        else if (m_ConfirmSlider.CurrentNumberValue > m_ConfirmSlider.SmallValue)
        {
            if (m_DecreaseButton.gameObject.activeInHierarchy == false)
            {
                m_DecreaseButton.gameObject.SetActive(true);
            }
        }

        if (m_ConfirmSlider.CurrentNumberValue == m_ConfirmSlider.LargeValue)
        {
            if (m_IncreaseButton.gameObject.activeInHierarchy)
            {
                m_IncreaseButton.gameObject.SetActive(false);
            }
        }
        else if (m_ConfirmSlider.CurrentNumberValue < m_ConfirmSlider.LargeValue)
        {
            if (m_IncreaseButton.gameObject.activeInHierarchy == false)
            {
                m_IncreaseButton.gameObject.SetActive(true);
            }
        }

        // Buy is visible only for counts strictly above SmallValue and up to LargeValue.
        if (m_BuyButton.gameObject.activeInHierarchy == false&&
            m_ConfirmSlider.CurrentNumberValue <= m_ConfirmSlider.LargeValue&&
            m_ConfirmSlider.CurrentNumberValue > m_ConfirmSlider.SmallValue)
        {
            m_BuyButton.gameObject.SetActive(true);
        }
        else if (m_BuyButton.gameObject.activeInHierarchy&&
            m_ConfirmSlider.CurrentNumberValue <= m_ConfirmSlider.SmallValue)
        {
            m_BuyButton.gameObject.SetActive(false);
        }

        //檢查是否在設定值以下.
        if (m_uTotalHaveMoney < uPayMoney || m_uNowLeftWeight < uPayWeight)
        {
            // Over budget: the last accepted count is read back from the label by stripping
            // thousands separators and the prefix string, e.g. the prefix plus "1,200" becomes
            // 1200. The slider position is reset from that count, and the label and cost stay
            // unchanged.
            string strNumberSlider = m_ConfirmSlider.Text.Replace(",", string.Empty);
            uint uNowCastNumber = System.Convert.ToUInt32(strNumberSlider.Replace(pBuyNumber.pString, string.Empty));
            m_ConfirmSlider.Value = uNowCastNumber / m_ConfirmSlider.TotalContainer;
            return;
        }

        //因為側面讀取數量比較快
        if (m_StoreWnd.CheckSelectItem() == false)
        {
            return;
        }
        m_ConfirmSlider.Text = pBuyNumber.pString;
        // The custom format "#,###" prints nothing for zero, so zero is written with ToString
        // instead.
        if (m_ConfirmSlider.CurrentNumberValue != 0)
        {
            m_ConfirmSlider.Text += string.Format("{0:#,###}", m_ConfirmSlider.CurrentNumberValue);
        }else
        {
            m_ConfirmSlider.Text += m_ConfirmSlider.CurrentNumberValue.ToString();
        }

        //設定需要消耗的總貨幣量
        for (int i = 0; i < m_CastItemsButton.Length; i++)
        {
            if (m_CastItemsButton[i] == null)
            {
                continue;
            }

            // Same zero handling as the quantity label; each cost button shows the full total for
            // the chosen count, not the unit price.
            if (uPayMoney != 0)
            {
                m_CastItemsButton[i].Text = string.Format("{0:#,###}", uPayMoney);
            }else
            {
                m_CastItemsButton[i].Text = uPayMoney.ToString();
            }
        }

        
    }
}
