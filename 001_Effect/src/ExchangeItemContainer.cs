/*
 * Shows one row of the exchange window: the item received, its count and money cost, and whether
 * the player can afford the exchange. SetCurrentExchangeData must be called first, because every
 * other method does nothing or hides the row while no ExchangeWnd is set. SelfUpdate checks
 * required items and money against the window's package, greys the command button when any
 * requirement is short, and picks the icon. Tapping the row selects it in the window. The command
 * opens the window's buy slider only when the row is affordable.
 */
#region USING
using UnityEngine;
using Oblefen.GameData;
#endregion

public class ExchangeItemContainer : MonoBehaviour 
{
#region Inspector vars
    [HideInInspector]
    public _EXCHANGEDATA_ m_ExchangeData;

    public SpriteText m_NeedMoney;

    public SpriteText m_GetCount;

    public UIButton m_ExchangeItemIcon;
    public UIButton m_ExchangeCommandButton;
#endregion

#region Private vars

    [HideInInspector]
    public uint m_uSelfItemIcon;

    [HideInInspector]
    public ItemObject m_Item;
    
    /// <summary>
    /// Result of the last SelfUpdate's requirement check; OnCommand opens the buy slider only while
    /// it is true.
    /// </summary>
    private bool m_bCommandActive = true;
    
    protected ExchangeWnd m_ExchangeWnd;
#endregion
    
    public void OnButtonTap()
    {
        if (m_ExchangeWnd == null)
        {
            return;
        }
        
        // Refreshes the window's info only when the selection changes.
        if (m_ExchangeWnd.m_SelectedItem != this)
        {
            m_ExchangeWnd.m_SelectedItem = this;
            m_ExchangeWnd.InfoUpdate();
        }
    }

    public void OnCommand()
    {
        if (m_ExchangeWnd == null || m_ExchangeWnd.m_BuySlider == null || m_ExchangeWnd.m_BuySlider.m_ConfirmSlider == null)
        {
            return;
        }

        // The row is selected and the info refreshed even when the exchange cannot be afforded.
        m_ExchangeWnd.m_SelectedItem = this;
        m_ExchangeWnd.InfoUpdate();

        if (m_bCommandActive == true)
        {
            m_ExchangeWnd.m_BuySlider.gameObject.SetActive(true);
            // The confirm slider starts at 0 each time it opens.
            m_ExchangeWnd.m_BuySlider.m_ConfirmSlider.Value = 0f;
            m_ExchangeWnd.m_BuySlider.InitData();
        }
    }

    public void SelfUpdate()
    {
        _ITEMDATA_ ExchangeItemProto = null;
        // If any link in this chain is missing, control falls through and the row is hidden.
        if (m_ExchangeWnd != null && m_ExchangeWnd.m_OwnerPackage != null)
        {
            if (m_ExchangeData != null && m_ExchangeData.uGetItem != 0)
            {
                if ((ExchangeItemProto = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_ExchangeData.uGetItem)) != null)
                {
                    gameObject.SetActive(true);
                    m_bCommandActive = true;
                    // Each nonzero, known required item must be covered both by TotalItemCount and
                    // by the package count; falling short on either disables the row.
                    for (int i = 0; i < _EXCHANGEDATA_.uGetItems_length; i++)
                    {
                        if (m_ExchangeData.uNeedItem[i] != 0 && _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_ExchangeData.uNeedItem[i]) != null)
                        {
							if( m_ExchangeWnd.TotalItemCount((int)m_ExchangeData.uNeedItem[i]) < m_ExchangeData.uNeedNum[i] )
							{
								// m_bCommandActive is set back to true at the start of each
								// update, so any shortfall found here disables the entry only
								// until the next update.
								m_bCommandActive = false;
							}

							if( m_ExchangeWnd.m_OwnerPackage.GetItemsCount(m_ExchangeData.uNeedItem[i]) < m_ExchangeData.uNeedNum[i] )
							{
								m_bCommandActive = false;
							}
                        }
                    }
                    // Money is the package count of the GData.GALDID item; a cost of 0 skips the
                    // check.
                    if (m_ExchangeData.uMoney != 0 && m_ExchangeWnd.m_OwnerPackage.GetItemsCount(GData.GALDID) < m_ExchangeData.uMoney)
                    {
                        m_bCommandActive = false;
                    }
                    
                    if (m_bCommandActive == true)
                    {
                        m_ExchangeCommandButton.Color = Color.white;
                        m_ExchangeCommandButton.spriteText.Color = Color.white;
                    }
                    else
                    {
                        // An unaffordable row gets a grey button and darker label text.
                        m_ExchangeCommandButton.Color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        m_ExchangeCommandButton.spriteText.Color = new Color(97.0f/255.0f, 83.0f/255.0f, 74.0f/255.0f, 1f);
                    }

                    int iSex = 2, iRace = 0, iGradeLimit = 0, iToGradeLimit = 0;
                    _ITEMDATA_.LimitReturn(ExchangeItemProto, ref iGradeLimit, ref iSex, ref iRace, ref iToGradeLimit);
                    if (ExchangeItemProto.uIcons != null && ExchangeItemProto.uIcons.Length >= 2 && iSex == 2)
                    {
                        m_uSelfItemIcon = ExchangeItemProto.uIcons[GData.PlayerParams.Gender];
                    }
                    else if (ExchangeItemProto.uIcons != null && ExchangeItemProto.uIcons.Length == 1)
                    {
                        m_uSelfItemIcon = ExchangeItemProto.uIcons[0];
                    }

                    // A zero icon falls back to 16.
                    if( m_uSelfItemIcon == 0 )
                    {
                    	m_uSelfItemIcon = 16;
                    }

                    m_ExchangeItemIcon.SetIcon(m_uSelfItemIcon);
                    m_ExchangeItemIcon.Text = ExchangeItemProto.pProtoName + " "
                        + (ExchangeItemProto.pName);
                    
                    if (m_ExchangeData.uMoney != 0)
                    {
                        // The cost is grouped by thousands; for example, 12500 shows "12,500G".
                        m_NeedMoney.Text = string.Format("{0:#,###}", m_ExchangeData.uMoney) + "G";
                    }
                    else
                    {
                        m_NeedMoney.Text = string.Empty;
                    }

                    // A received count of 1 is not shown.
                    if (m_ExchangeData.uGetNum == 1)
                    {
                        m_GetCount.Text = string.Empty;
                    }
                    else
                    {
                        m_GetCount.Text = m_ExchangeData.uGetNum.ToString();
                    }

                    if (m_Item == null)
                    {
                        m_Item = new ItemObject(ExchangeItemProto);
                    }
                    return;
                }
            }
        }
        // Reached whenever any check above fails, which hides the row.
        gameObject.SetActive(false);
    }
    
    private void Start()
    {
    }

    public void SetCurrentExchangeData(_EXCHANGEDATA_ ExchangeData, ExchangeWnd exchangeWnd)
    {
        m_ExchangeData = ExchangeData;
        m_ExchangeWnd = exchangeWnd;
    }
}
