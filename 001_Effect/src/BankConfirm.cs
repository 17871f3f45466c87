/*
 * Runs a gold transfer dialog between bank and pack. A slider runs from a negative bound to a
 * positive bound, the labels show the resulting bank and pack balances, and confirming posts a
 * RequestBankActive. SlideValueInitial must be called first, because it sets the range, loads the
 * gold item data that UpdateContent reads and shows the step buttons.
 */
using UnityEngine;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;

public class BankConfirm : MonoBehaviour
{
    public UISliderEx   m_Slider;       // slider main body
    public UIButton m_Icon;
    public UIButton   m_CancelButton;  // cancel button
    public UIButton   m_InTradeButton; // force to save into bank; only for number slider
    public UIButton   m_DecreaseButton; // slider decrease one button
    public UIButton   m_IncreaseButton; // slider increase one button
    public SpriteText            m_BankStorageValue;
    public SpriteText            m_PackStorageValue;

    protected _ITEMDATA_ m_SecectItemData;

    public void SlideValueInitial(int nSmallValue, int nLargeValue, int nCurValue)
    {
        // The range must straddle zero: the dialog closes if both bounds are zero or both have the
        // same sign.
        if ( (nSmallValue == 0 && nLargeValue == 0) || (nSmallValue < 0 && nLargeValue < 0) || (nSmallValue > 0 && nLargeValue > 0))
        {
            gameObject.SetActive(false);
            return;
        }
        m_Slider.LargeValue = nLargeValue;
        m_Slider.SmallValue = nSmallValue;
        m_Slider.CurrentNumberValue = nCurValue;
        // Converts the current number into a 0..1 slider position measured from SmallValue.
        m_Slider.defaultValue = (m_Slider.CurrentNumberValue - m_Slider.SmallValue) / (float)m_Slider.TotalContainer;
        m_Slider.Value = m_Slider.defaultValue;
        m_SecectItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(GData.GALDID);
        m_Icon.Text = m_SecectItemData.pProtoName + m_SecectItemData.pName;
        if (m_SecectItemData.uIcons != null && m_SecectItemData.uIcons.Length >= 1)
        {
            m_Icon.SetIcon(m_SecectItemData.uIcons[0]);
        }
        else
        {
            // Fallback icon when the gold item has no icons.
            m_Icon.SetIcon(16);
        }
        m_IncreaseButton.Hide(false);
        m_DecreaseButton.Hide(false);
        UpdateContent(); 
    }
    public void UpdateWhileSlide()
    {
        // Unless the slider reports IsNeedUpdate, the number is recomputed from the slider
        // position.
        if (!m_Slider.IsNeedUpdate)
        {
            m_Slider.CurrentNumberValue = m_Slider.ValueConversion();
        }
        // Each step button is shown only while its bound has not been reached.
        m_IncreaseButton.gameObject.SetActive(m_Slider.CurrentNumberValue < m_Slider.LargeValue);
        m_DecreaseButton.gameObject.SetActive(m_Slider.CurrentNumberValue > m_Slider.SmallValue);

        UpdateContent();
    }

    public void OnConfirm()
    {
        RequestBankActive pkt = new RequestBankActive();
        pkt.nSlot = m_Slider.CurrentNumberValue > 0 ? 0 : 0;			// fixed for now
        pkt.nParam1 = -1;
        // The sign picks the direction and the amount is always sent as a positive number: a
        // positive value sends command 1 with bank storage, and anything else sends command 0 with
        // pack storage, so zero is sent as 0.
        pkt.nParam2 = m_Slider.CurrentNumberValue > 0 ? m_Slider.CurrentNumberValue : -m_Slider.CurrentNumberValue;
        pkt.cCommand = m_Slider.CurrentNumberValue > 0 ? (byte)1 : (byte)0;
        pkt.cStorageType = m_Slider.CurrentNumberValue > 0 ? (byte)_STORAGE_TYPE_.ST_BANK : (byte)_STORAGE_TYPE_.ST_PACK;
        NetworkTask.PostPacket(pkt);

        m_IncreaseButton.Hide(true);
        m_DecreaseButton.Hide(true);

        gameObject.SetActive(false);
    }

    public void OnCancel()
    {
        gameObject.SetActive(false);
        m_IncreaseButton.Hide(true);
        m_DecreaseButton.Hide(true);
        // After a cancel, SlideValueInitial must run again before UpdateContent, which reads this
        // field.
        m_SecectItemData = null;
    }

    private void UpdateContent()
    {
        _STRINGDATA_ strUnit = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281);
        if (m_SecectItemData.id == GData.GALDID) // gold
        {
            _STRINGDATA_ strBank = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1951);
            _STRINGDATA_ strPack = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1952);
            // Bank shows |large| minus the value and pack shows |small| plus it: large 300, small
            // -500 and value 100 show 200 and 600.
            int nBankValue = m_Slider.LargeValue >= 0 ? m_Slider.LargeValue : -m_Slider.LargeValue;
            int nPackValue = m_Slider.SmallValue >= 0 ? m_Slider.SmallValue : -m_Slider.SmallValue;
            
            // The "#,###" format prints nothing for zero, so zero goes through ToString instead.
            if(nBankValue - m_Slider.CurrentNumberValue != 0)
            {
                m_BankStorageValue.Text = strBank.pString + strUnit.pString + string.Format("{0:#,###}",(nBankValue - m_Slider.CurrentNumberValue));
            }else{
                m_BankStorageValue.Text = strBank.pString + strUnit.pString + (nBankValue - m_Slider.CurrentNumberValue).ToString();
            }
            if(nPackValue + m_Slider.CurrentNumberValue != 0)
            {
                m_PackStorageValue.Text = strPack.pString + strUnit.pString + string.Format("{0:#,###}",(nPackValue + m_Slider.CurrentNumberValue));
            }else{
                m_PackStorageValue.Text = strPack.pString + strUnit.pString + (nPackValue + m_Slider.CurrentNumberValue).ToString();
            }
            
            m_BankStorageValue.Text += "G";
            m_PackStorageValue.Text += "G" ;
        }
        else
        {
			// Non-gold items show the amount on the slider itself.
			m_Slider.Text = strUnit.pString + m_Slider.CurrentNumberValue.ToString();
        }
        // The trade button is visible only while the amount is nonzero.
        if (m_InTradeButton.gameObject.activeInHierarchy && (m_Slider.CurrentNumberValue == 0 ))
        {
            m_InTradeButton.gameObject.SetActive(false);
        }
        else if ( !m_InTradeButton.gameObject.activeInHierarchy && ( m_Slider.CurrentNumberValue != 0 ))
        {
            m_InTradeButton.gameObject.SetActive(true);
        }
    }
} 
