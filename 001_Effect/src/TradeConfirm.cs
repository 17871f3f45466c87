/*
 * Quantity dialog for moving part of an item stack, or an amount of GALDID, into a trade.
 * SlideValueInitial must run first. It stores the source slot and item record, sets the slider
 * range, and caches the item table entry that UpdateContent reads. Slider moves go through
 * UpdateWhileSlide. OnConfirm posts a CMD_RequestPushTradeData with the chosen count and redraws
 * the source slot with what remains. OnCancel hides the dialog and drops the stored state.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;

public class TradeConfirm : MonoBehaviour
{
    public UISliderEx m_Slider;

    public UIButton m_Icon;
    public UIButton m_CancelButton;
    public UIButton m_InTradeButton;

    public UIButton m_DecreaseButton;
    public UIButton m_IncreaseButton;

    /// <summary>
    /// The source slot may be null; then the icon comes from the item table and no slot is redrawn
    /// after confirming.
    /// </summary>
    protected TradeButton m_CurrentProcessButton = null;
    protected DB_ITEM_DATA m_CurrentProcessDBData = null;
    /// <summary>
    /// Set only by SlideValueInitial and cleared by OnCancel; UpdateContent dereferences it.
    /// </summary>
    protected _ITEMDATA_ m_SecectItemData = null;

    public void SlideValueInitial(int nSmallValue, int nLargeValue, int nCurValue, TradeButton pItemButton, DB_ITEM_DATA ItemDBData)
    {
        // A missing record or a 0 to 0 range leaves nothing to choose, so the dialog only hides
        // itself.
        if (ItemDBData == null || (nSmallValue == 0 && nLargeValue == 0)){
            gameObject.SetActive(false);
            return;
        }

        m_Slider.LargeValue = nLargeValue;
        m_Slider.SmallValue = nSmallValue;
        m_Slider.CurrentNumberValue = nCurValue;

        m_CurrentProcessButton = pItemButton;
        m_CurrentProcessDBData = ItemDBData;

        // Normalised start position of the handle: with SmallValue 0, CurrentNumberValue 25 and a
        // TotalContainer of 100, it sits at 0.25.
        m_Slider.defaultValue = (m_Slider.CurrentNumberValue - m_Slider.SmallValue) / (float)m_Slider.TotalContainer;
        m_Slider.Value = m_Slider.defaultValue;

        m_SecectItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_CurrentProcessDBData.uItemID);

		m_Icon.Text = m_SecectItemData.pProtoName + m_SecectItemData.pName;

        // The icon falls back from the source slot's current icon to the first icon in the table,
        // and then to icon 16.
        if (m_CurrentProcessButton != null)
            m_Icon.SetIcon(m_CurrentProcessButton.m_Icon.m_nIcon);
        else if (m_SecectItemData.uIcons != null && m_SecectItemData.uIcons.Length >= 1)
        {
            m_Icon.SetIcon(m_SecectItemData.uIcons[0]);
        }
        else
        {
            m_Icon.SetIcon((uint)16);
        }

        m_IncreaseButton.Hide(false);
        m_DecreaseButton.Hide(false);

        UpdateContent();
    }

    public void UpdateWhileSlide()
    {
        // When IsNeedUpdate is false, the count is derived again from the handle position through
        // ValueConversion.
        if (m_Slider.IsNeedUpdate == false)
            m_Slider.CurrentNumberValue = m_Slider.ValueConversion();

        // Each step button shows only while the count can still move in its direction; at
        // LargeValue, for example, the increase button is hidden.
        m_IncreaseButton.gameObject.SetActive((m_Slider.CurrentNumberValue < m_Slider.LargeValue ? true : false));
        m_DecreaseButton.gameObject.SetActive((m_Slider.CurrentNumberValue > m_Slider.SmallValue ? true : false));

        UpdateContent();
    }

    public void OnConfirm()
    {
        if (m_CurrentProcessButton != null)
        {
            // parent stays null when m_ParentObject is unset.
            TradeWnd parent = m_CurrentProcessButton.m_ParentObject == null ? null : m_CurrentProcessButton.m_ParentObject.GetComponent<TradeWnd>();
            // parent is resolved first so the same guard can reject a missing window. An emptied
            // or undraggable source, a target-side slot, or a slot whose owner type equals the
            // window's m_DragTypeFrom cancels instead of sending.
            if (m_CurrentProcessButton.m_ParentObject == null
                || m_CurrentProcessButton.m_Item == null || m_CurrentProcessButton.m_Item.GetItemDBData() == null
                || m_CurrentProcessButton.m_Icon == null || m_CurrentProcessButton.m_Icon.IsDraggable == false
                || m_CurrentProcessButton.m_OwnerType == TradeButton.OWNERWND.TARGETWND
                || parent == null || m_CurrentProcessButton.m_OwnerType == parent.m_DragTypeFrom)
            {
                OnCancel();
                return;
            }
        }

        CMD_RequestPushTradeData cmd = new CMD_RequestPushTradeData();

        cmd.DBItemData = new DB_ITEM_DATA();
        // For GALDID the sign of the count picks the storage type: a positive count means
        // INVENTORY and anything else means GUILD. The count field then carries the magnitude, so
        // -500 is sent as GUILD with a count of 500.
        if (m_CurrentProcessDBData.uItemID == GData.GALDID)
            cmd.DBItemData.cStorageType = (byte)(m_Slider.CurrentNumberValue > 0 ? STORAGE_TYPE.INVENTORY : STORAGE_TYPE.GUILD);
        else
            cmd.DBItemData.cStorageType = m_CurrentProcessDBData.cStorageType;
        cmd.DBItemData.cItemType = m_CurrentProcessDBData.cItemType;
        cmd.DBItemData.uOwnerID = m_CurrentProcessDBData.uOwnerID;
        cmd.DBItemData.uBinderID = m_CurrentProcessDBData.uBinderID;
        cmd.DBItemData.uItemID = m_CurrentProcessDBData.uItemID;
        cmd.DBItemData.nSlot = m_CurrentProcessDBData.nSlot;
        cmd.DBItemData.uDBflag = m_CurrentProcessDBData.uDBflag;
        cmd.DBItemData.lCreateTime = m_CurrentProcessDBData.lCreateTime;
        cmd.DBItemData.lParamTime = m_CurrentProcessDBData.lParamTime;
        cmd.DBItemData.uItemCount = (uint)(m_Slider.CurrentNumberValue > 0 ? m_Slider.CurrentNumberValue : -m_Slider.CurrentNumberValue);
        cmd.DBItemData.lUniqueID = m_CurrentProcessDBData.lUniqueID;

        // The local slot is changed right after posting, from the count that was sent, not from
        // any reply.
        NetworkTask.PostPacket(cmd);

		m_IncreaseButton.Hide(true);
		m_DecreaseButton.Hide(true);
        gameObject.SetActive(false);

        // GALDID amounts, and dialogs opened without a source slot, end here with no slot redraw.
        if (m_CurrentProcessDBData.uItemID == GData.GALDID || m_CurrentProcessButton == null)
            return;

        // The remainder is the held count minus the sent count. Holding 10 and sending 3 redraws
        // the slot with a copy of the record carrying 7; sending all 10 empties it.
        if (m_CurrentProcessDBData.uItemCount - cmd.DBItemData.uItemCount == 0)
        {
            m_CurrentProcessButton.SelfUpdate(null);
        }
        else
        {
            DB_ITEM_DATA DBItemData = new DB_ITEM_DATA();
            DBItemData.cStorageType = m_CurrentProcessDBData.cStorageType;
            DBItemData.cItemType = m_CurrentProcessDBData.cItemType;
            DBItemData.uOwnerID = m_CurrentProcessDBData.uOwnerID;
            DBItemData.uBinderID = m_CurrentProcessDBData.uBinderID;
            DBItemData.uItemID = m_CurrentProcessDBData.uItemID;
            DBItemData.nSlot = m_CurrentProcessDBData.nSlot;
            DBItemData.uDBflag = m_CurrentProcessDBData.uDBflag;
            DBItemData.lCreateTime = m_CurrentProcessDBData.lCreateTime;
            DBItemData.lParamTime = m_CurrentProcessDBData.lParamTime;
            DBItemData.uItemCount = m_CurrentProcessDBData.uItemCount - cmd.DBItemData.uItemCount;
            DBItemData.lUniqueID = m_CurrentProcessDBData.lUniqueID;

            m_CurrentProcessButton.SelfUpdate(DBItemData);
        }

    }

    public void OnCancel()
    {
        gameObject.SetActive(false);
        m_IncreaseButton.Hide(true);
        m_DecreaseButton.Hide(true);

        // After this, UpdateContent needs SlideValueInitial to run again before it can be used.
        m_CurrentProcessButton = null;
        m_CurrentProcessDBData = null;
        m_SecectItemData = null;    
    }

    private void UpdateContent()
    {
        // String 281 comes before every count. For GALDID, string 1960 labels positive and zero
        // counts, and string 1961 labels negative ones, which are shown by absolute value.
        _STRINGDATA_ strSlash = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281);

        if (m_SecectItemData.id == GData.GALDID)
        {
            _STRINGDATA_ strGold = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1960);

            // "#,###" groups thousands, so 1234567 becomes "1,234,567". Zero takes the plain
            // ToString branch because that format renders 0 as an empty string.
            if (m_Slider.CurrentNumberValue > 0)
                m_Slider.Text = ( strGold.pString +  strSlash.pString + string.Format("{0:#,###}",m_Slider.CurrentNumberValue) ) + "G" ;
            else if (m_Slider.CurrentNumberValue < 0)
            {
                strGold = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1961);

                m_Slider.Text = ( strGold.pString + strSlash.pString + string.Format("{0:#,###}",(-m_Slider.CurrentNumberValue)) ) + "G";   
            }
            else
                m_Slider.Text = ( strGold.pString + strSlash.pString + m_Slider.CurrentNumberValue.ToString()) + "G";
        }
        else
            m_Slider.Text = strSlash.pString + m_Slider.CurrentNumberValue.ToString();

        // The trade button is hidden while the count is 0 and shown otherwise; the
        // activeInHierarchy checks mean SetActive is called only on a change.
        if (m_InTradeButton.gameObject.activeInHierarchy == true && m_Slider.CurrentNumberValue == 0)
            m_InTradeButton.gameObject.SetActive(false);
        else if (m_InTradeButton.gameObject.activeInHierarchy == false && m_Slider.CurrentNumberValue != 0)
            m_InTradeButton.gameObject.SetActive(true);
    }
}
