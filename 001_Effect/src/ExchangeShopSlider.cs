/*
 * Lets the player choose with a slider how many units of the item selected in ExchangeWnd to
 * exchange for money and up to four required items. InitData must run first: it finds the largest
 * count allowed by empty slots, money and each required item, builds one list row per cost item,
 * and joins the reasons why nothing can be bought into one message. OnConfirmSlider runs as the
 * slider moves. It toggles the decrease, increase and buy buttons, and rejects counts the player
 * cannot pay for by moving the slider back. Otherwise it updates the count label and each row's
 * cost. Both methods share m_CastItemData, with five slots where slot 0 is money and slots 1 to 4
 * follow uNeedItem, and m_CastItemsButton, which holds one button for each non-null slot in the
 * same order.
 */
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;
using System;
using UnityEngine;

public class ExchangeShopSlider : MonoBehaviour
{
    public ExchangeWnd m_ExchangeWnd;
    public SpriteText m_SellCount;
    public UISliderEx m_ConfirmSlider;
    public UIScrollList m_CastItemsList;
    public UIButton m_DecreaseButton;
    public UIButton m_IncreaseButton;
    public UIButton m_BuyButton;
    public UIButton m_CancelButton;
    public UIButton m_SelectItemInfo;

    /// <summary>
    /// -1 means not yet computed; InitData resets it, and the two fields below, on every call.
    /// </summary>
    int m_nTotalEmptyValidSlot = -1;
    uint m_uTotalHaveMoney = 0;
    uint m_uNowLeftWeight = 0;
    /// <summary>
    /// Compact row buttons in the same order as the non-null entries of m_CastItemData.
    /// </summary>
    UIButton[] m_CastItemsButton;
    _ITEMDATA_[] m_CastItemData;

    void Start()
    {

    }

    /// <summary>
    /// Clears the cost rows and resets the slider each time the panel is shown, so InitData has to
    /// be called again to rebuild them.
    /// </summary>
    void OnEnable()
    {
        m_CastItemsList.ClearList(true);
        m_ConfirmSlider.Value = 0;
        m_ConfirmSlider.CurrentNumberValue = m_ConfirmSlider.SmallValue;
    }

    public void InitData()
    {
        uint uLargestnum = 0;
        uint uTempCountNum = 0;
        m_nTotalEmptyValidSlot = -1;
        m_uTotalHaveMoney = 0;
        m_uNowLeftWeight = 0;

        m_SelectItemInfo.Text = string.Empty;
        m_SelectItemInfo.SetIcon(16);
        m_ConfirmSlider.Value = 0.1f;
        m_ConfirmSlider.Value = 0;
        m_ConfirmSlider.Text = "0";

        // The display is reset above before this guard, so an incomplete selection leaves an empty
        // panel.
        if (m_ConfirmSlider == null || m_ExchangeWnd == null ||
            m_ExchangeWnd.m_wSelectGroupID == 0 || m_ExchangeWnd.m_OwnerPackage == null || m_ExchangeWnd.m_SelectedItem == null ||
            m_ExchangeWnd.m_SelectedItem.m_Item == null || m_ExchangeWnd.m_SelectedItem.m_Item.GetItemData() == null)
            return;

        _STRINGDATA_ NotBuyStr = null;
        string strMsg = string.Empty;
        bool bAddNextMsg = false;

        //取得所有空可用的欄位數
        m_nTotalEmptyValidSlot = m_ExchangeWnd.m_OwnerPackage.GetTotalValidEmptySlot();
        // Each blocking reason appends a string-table entry to strMsg; bAddNextMsg marks that a
        // comma is needed before the next one.
        if (m_nTotalEmptyValidSlot <= 0)
        {
            NotBuyStr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(811);
            strMsg += NotBuyStr.pString;
            bAddNextMsg = true;
        }

        m_CastItemData = new _ITEMDATA_[5];
        uint[] auPackageItemNum = new uint[5];

        //取得目前擁有的金額
        m_uTotalHaveMoney = ItemWnd.GetItemTotalCount(GData.GALDID);
        //取得可以兌換的上限
        uLargestnum = (uint)(_ITEMDATA_.GetItemCountMax(m_ExchangeWnd.m_SelectedItem.m_Item.GetItemType()) * m_nTotalEmptyValidSlot);
        //判斷可以兌換的上限的數量
        if (m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uMoney != 0)
        {
            // Integer division gives whole units affordable, e.g. 1000 money at price 150 gives 6.
            uTempCountNum = m_uTotalHaveMoney / m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uMoney;
        }
        else
        {
            // With a price of 0, money does not limit the count, so the slot limit is used.
            uTempCountNum = uLargestnum;
        }
        //判斷是否有足夠的金錢
        if (uTempCountNum <= 0)
        {
            NotBuyStr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(812);
            if (bAddNextMsg) { strMsg = strMsg + "," + NotBuyStr.pString; }
            else { strMsg += NotBuyStr.pString; bAddNextMsg = true; }
        }

        byte cIndex = 0;
        for (int j = 0; j < m_CastItemData.Length; j++)
        {
            if (m_CastItemData[j] != null)
            {
                m_CastItemData[j] = null;
            }

            // Slot 0 is always the money row; slot j from 1 to 4 maps to uNeedItem[j - 1] and
            // uNeedNum[j - 1], and a 0 item ID leaves the slot null.
            if (j == 0)
            {
                m_CastItemData[j] = _GAMEDATA_<uint, _ITEMDATA_>.GetData(GData.GALDID);
                auPackageItemNum[j] = m_uTotalHaveMoney;
                cIndex++;
            }
            else if (m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uNeedItem[j - 1] != 0)
            {
                m_CastItemData[j] = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uNeedItem[j - 1]);
                if (m_CastItemData[j] != null)
                {
                    auPackageItemNum[j] = ItemWnd.GetItemTotalCount(m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uNeedItem[j - 1]);
                    //算出可以兌換的數量
                    uint uTotalAllowNum = auPackageItemNum[j] / m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uNeedNum[j - 1];
                    //判斷可以兌換的數量是否有比目前可以兌換的還要少
                    if (uTempCountNum > uTotalAllowNum)
                    {
                        uTempCountNum = uTotalAllowNum;
                    }
                    cIndex++;
                }
            }
        }
        //夠金錢再去判斷是否有可以兌換的數量
        if (uTempCountNum < uLargestnum)
        {
            uLargestnum = uTempCountNum;
        }

        if (uLargestnum <= 0)
        {
            NotBuyStr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(813);
            if (bAddNextMsg) { strMsg = strMsg + "," + NotBuyStr.pString; }
            else { strMsg += NotBuyStr.pString; bAddNextMsg = true; }
        }

        //取得剩餘的負重
        if (m_ExchangeWnd.m_OwnerPackage.m_uNowWeight >= m_ExchangeWnd.m_OwnerPackage.m_uMaxWeight)
        {
            m_uNowLeftWeight = 0;
        }
        else
        {
            m_uNowLeftWeight = m_ExchangeWnd.m_OwnerPackage.m_uMaxWeight - m_ExchangeWnd.m_OwnerPackage.m_uNowWeight;
        }

        // Items with a prototype name show it before the item name, separated by a space.
        if (m_ExchangeWnd.m_SelectedItem.m_Item.GetItemProtoName() == string.Empty)
        {
            m_SelectItemInfo.Text = m_ExchangeWnd.m_SelectedItem.m_Item.GetItemName();
        }
        else
        {
            m_SelectItemInfo.Text = m_ExchangeWnd.m_SelectedItem.m_Item.GetItemProtoName() + " " + m_ExchangeWnd.m_SelectedItem.m_Item.GetItemName();
        }

        _STRINGDATA_ pString = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281);
        m_ConfirmSlider.Text = string.Empty;
        if (pString != null)
        {
            m_ConfirmSlider.Text += pString.pString;
        }
        m_ConfirmSlider.Text += "0";

        if (m_ExchangeWnd.m_SelectedItem.m_uSelfItemIcon != 0)
        {
            m_SelectItemInfo.SetIcon(m_ExchangeWnd.m_SelectedItem.m_uSelfItemIcon);
        }
        
        // Sized by cIndex so it holds one button for each cost row built below.
        m_CastItemsButton = new UIButton[(int)cIndex];

        byte cCurrentIndex = 0;
        for (int i = 0; i < m_CastItemData.Length; i++)
        {
            if (m_CastItemData[i] != null)
            {
                uint uIcon = 16;
                // Each row is a fresh copy of the CastItemMulity prefab; icon 16 is used when the
                // item data has no usable first icon.
                GameObject p_Object = GData.dataLoadManager.LoadObjectWithCopy("CastItemMulity", "Data/GUI/ItemWnd/");
                if (m_CastItemData[i].uIcons != null && m_CastItemData[i].uIcons.Length != 0 && m_CastItemData[i].uIcons[0] != 0)
                {
                    uIcon = m_CastItemData[i].uIcons[0];
                }
                m_CastItemsButton[cCurrentIndex] = p_Object.GetComponentInChildren<UIButton>();
                m_CastItemsList.AddItem((IUIListObject)p_Object.GetComponent<UIListItemContainer>());

                if (m_CastItemsButton[cCurrentIndex] != null)
                {
                    m_CastItemsButton[cCurrentIndex].SetIcon(uIcon);
                    m_CastItemsButton[cCurrentIndex].Text = "0";
                }
                cCurrentIndex++;
            }
        }

        // With no weight left the slider is hidden; string 814 is added only when the count limit
        // is also 0.
        if (m_uNowLeftWeight <= 0)
        {
            m_ConfirmSlider.gameObject.SetActive(false);
            if (uLargestnum <= 0)
            {
                NotBuyStr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(814);
                if (bAddNextMsg) { strMsg = strMsg + "," + NotBuyStr.pString; }
                else { strMsg += NotBuyStr.pString; bAddNextMsg = true; }
            }
        }

        // Decrease and buy start hidden because the slider starts at 0; increase is hidden too
        // when nothing can be bought.
        m_DecreaseButton.gameObject.SetActive(false);
        m_BuyButton.gameObject.SetActive(false);
        if (uLargestnum == 0 || m_nTotalEmptyValidSlot <= 0 || m_ExchangeWnd.m_OwnerPackage.m_uMaxWeight <= m_ExchangeWnd.m_OwnerPackage.m_uNowWeight)
        {
            m_IncreaseButton.gameObject.SetActive(false);
            m_ConfirmSlider.gameObject.SetActive(false);
        }

        // All collected reasons are inserted into format string 801 on the buy slider's button; no
        // reason clears that text.
        if (bAddNextMsg)
        {
            NotBuyStr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(801);
            m_ExchangeWnd.m_BuySlider.GetComponent<UIButton>().Text = string.Format(NotBuyStr.pString, strMsg);
        }
        else
        {
            m_ExchangeWnd.m_BuySlider.GetComponent<UIButton>().Text = string.Empty;
        }

        // A yield of one unit leaves the sell-count label blank.
        if (m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uGetNum == 1)
        {
            m_SellCount.Text = string.Empty;
        }
        else
        {
            m_SellCount.Text = m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uGetNum.ToString();
        }

        // The slider's range is 0 to the computed maximum.
        m_ConfirmSlider.LargeValue = (int)uLargestnum;
        m_ConfirmSlider.SmallValue = 0;
    }

    public void OnConfirmSlider()
    {
        if (m_ConfirmSlider == null || m_ExchangeWnd == null ||
            m_ExchangeWnd.m_wSelectGroupID == 0 || m_ExchangeWnd.m_OwnerPackage == null || m_ExchangeWnd.m_SelectedItem == null ||
            m_ExchangeWnd.m_SelectedItem.m_Item == null || m_ExchangeWnd.m_SelectedItem.m_Item.GetItemData() == null)
            return;

        // When the slider does not flag an update, the count is recomputed from its position.
        if (!m_ConfirmSlider.IsNeedUpdate)
        {
            m_ConfirmSlider.CurrentNumberValue = m_ConfirmSlider.ValueConversion();
        }

        _STRINGDATA_ pString = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281);
        if (pString == null)
            return;

        uint uTotalCost = (uint)(m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uMoney * m_ConfirmSlider.CurrentNumberValue);
        // Each button is toggled only when its visibility must change, judged from
        // activeInHierarchy.
        if (m_ConfirmSlider.CurrentNumberValue == m_ConfirmSlider.SmallValue && m_DecreaseButton.gameObject.activeInHierarchy)
        {
            m_DecreaseButton.gameObject.SetActive(false);
            m_BuyButton.gameObject.SetActive(false);
        }
        else if (m_ConfirmSlider.CurrentNumberValue > m_ConfirmSlider.SmallValue && !m_DecreaseButton.gameObject.activeInHierarchy)
        {
            m_DecreaseButton.gameObject.SetActive(true);
        }

        if (m_ConfirmSlider.CurrentNumberValue == m_ConfirmSlider.LargeValue && m_IncreaseButton.gameObject.activeInHierarchy)
        {
            m_IncreaseButton.gameObject.SetActive(false);
        }
        else if (m_ConfirmSlider.CurrentNumberValue < m_ConfirmSlider.LargeValue && !m_IncreaseButton.gameObject.activeInHierarchy)
        {
            m_IncreaseButton.gameObject.SetActive(true);
        }

        // Buy is shown for any count above SmallValue up to LargeValue, and hidden at SmallValue
        // or below.
        if (!m_BuyButton.gameObject.activeInHierarchy && (m_ConfirmSlider.CurrentNumberValue <= m_ConfirmSlider.LargeValue && m_ConfirmSlider.CurrentNumberValue > m_ConfirmSlider.SmallValue))
        {
            m_BuyButton.gameObject.SetActive(true);
        }
        else if (m_BuyButton.gameObject.activeInHierarchy && (m_ConfirmSlider.CurrentNumberValue <= m_ConfirmSlider.SmallValue))
        {
            m_BuyButton.gameObject.SetActive(false);
        }

        // An unaffordable count is refused: the previous count is parsed from the label, with
        // commas and the prefix removed, and the slider is moved back without updating the label
        // or rows.
        if (m_uTotalHaveMoney < uTotalCost)
        {
            string strText = m_ConfirmSlider.Text.Replace(",", string.Empty);
            m_ConfirmSlider.Value = (float)(Convert.ToUInt32(strText.Replace(pString.pString, string.Empty)) / m_ConfirmSlider.TotalContainer);
            return;
        }

        m_ConfirmSlider.Text = pString.pString;
        // "{0:#,###}" formats 0 as an empty string, so 0 goes through ToString instead; 1234 shows
        // as "1,234".
        if (m_ConfirmSlider.CurrentNumberValue != 0)
        {
            m_ConfirmSlider.Text += string.Format("{0:#,###}", m_ConfirmSlider.CurrentNumberValue);
        }
        else
        {
            m_ConfirmSlider.Text += m_ConfirmSlider.CurrentNumberValue.ToString();
        }

        // Null until InitData has got past its guard and built the rows.
        if (m_CastItemsButton == null)
            return;

        // c walks the compact button array while i walks all five slots, advancing only on
        // non-null slots.
        byte c = 0;
        for (int i = 0; i < m_CastItemData.Length; i++)
        {
            if (m_CastItemData[i] != null && m_CastItemsButton[c] != null)
            {
                if (i == 0)
                {
                    // The money row shows the total cost and stays blank at 0; other rows show
                    // count times need, e.g. 3 × 10 = "30".
                    if (uTotalCost != 0)
                    {
                        m_CastItemsButton[c].Text = string.Format("{0:#,###}", uTotalCost);
                    }
                    else
                    {
                        m_CastItemsButton[c].Text = string.Empty;
                    }
                }
                else
                {
                    m_CastItemsButton[c].Text = string.Format("{0:#,###}", m_ConfirmSlider.CurrentNumberValue * m_ExchangeWnd.m_SelectedItem.m_ExchangeData.uNeedNum[i - 1]);
                }
                c++;
            }
        }
    }
}
