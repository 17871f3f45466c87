/*
 * Shows the confirmation dialog for buying the selected mall item and animates its wait for the
 * server's answer. CallConfirm stores the MallStore caller and fills the dialog from the caller's
 * Select entry. The OK and Cancel buttons are wired by method name to the caller's OnBuyConfirm
 * and OnCancelConfirm. Clear(false) hides both buttons and sets WAIT_FOR_RESPONSE. After the
 * status is set through CurrentStatus, Update animates dots during PROCESS_ING and shows the OK
 * button again at PROCESS_END.
 */
using System;
using UnityEngine;
using Oblefen.GameData;

public class MallConfirm : MonoBehaviour
{
    public enum STATUS
    {
        WAIT_FOR_REQUEST = 0,
        WAIT_FOR_RESPONSE = 1,
        PROCESS_ING = 2,
        PROCESS_END = 3,
        WAIT_FOR_EXITPUSH = 4
    }
    protected MallStore m_Caller = null;
    public UIButton m_ItemIcon;
	public SpriteText m_ItemCount;
    public SpriteText m_CurrentPoint;
    public SpriteText m_CostPoint;
    public SpriteText m_DiscountContent;
    public SpriteText m_BuyCount;
    
	public UISliderEx m_CountSlider;
	public UIButton m_OKButton;
    public UIButton m_CancelButton;
    protected UIButton m_CurrentButton;
    [HideInInspector]
    public String m_StatusText;
    protected byte m_cCountDown = 0;
    protected float m_fStratTime = 0;

    protected STATUS m_CurrentStatus = STATUS.WAIT_FOR_REQUEST;
    /// <summary>
    /// The setter also resets the dot counter, while Start, OnEnable, Clear and Update write the
    /// field directly and keep the counter.
    /// </summary>
    public STATUS CurrentStatus
    {
        get
        {
            return m_CurrentStatus;
        }
        set
        {
            m_cCountDown = 0;
            m_CurrentStatus = value;
        }
    }

    void Start()
    {
        m_CurrentStatus = STATUS.WAIT_FOR_REQUEST;
        m_CurrentButton = gameObject.GetComponent<UIButton>();
    }
    void OnEnable()
    {
        // Every enable puts the slider back at y = -30 and keeps its x and z.
        m_CountSlider.transform.localPosition = new Vector3(m_CountSlider.transform.localPosition.x, -30, m_CountSlider.transform.localPosition.z);
        m_CurrentStatus = STATUS.WAIT_FOR_REQUEST;
        m_fStratTime = Time.time;
    }
    void Update()
    {
        // Throttles the dot animation and the end handling to roughly once every ten frames.
        if (Time.time - m_fStratTime <= Time.deltaTime * 10.0f)
            return;
        if (m_CurrentStatus.Equals(STATUS.PROCESS_ING))
        {
            // The dot count grows from 1 to 5 and is then reset to 0, so the shown text cycles
            // ".", "..", up to ".....", then "." again, inserted into m_StatusText at its {0}.
            m_cCountDown++;
            m_fStratTime = Time.time;
            GData.dataLoadManager.ResetStringBuilder();
            for (int i = 0; i < m_cCountDown; ++i)
                GData.dataLoadManager.m_DataLoadStringBuilder.Append(".");
            m_CountSlider.Text = String.Format(m_StatusText, GData.dataLoadManager.m_DataLoadStringBuilder.ToString());
            if (m_cCountDown >= 5)
                m_cCountDown = 0;
        }
        else if (m_CurrentStatus.Equals(STATUS.PROCESS_END))
        {
            m_fStratTime = Time.time;
            // Moving on to WAIT_FOR_EXITPUSH makes the PROCESS_END branch run only once.
            m_CurrentStatus = STATUS.WAIT_FOR_EXITPUSH;
            m_CountSlider.Text = m_StatusText;
            // After Clear(false) the OK button invokes OnCancelConfirm, so pressing it here
            // dismisses the dialog through the caller.
            m_OKButton.gameObject.SetActive(true);
        }
    }
	public void CallConfirm( MallStore Caller )
	{
        m_Caller = Caller;
		// A null caller or an empty selection hides the dialog and leaves it unfilled.
		if( m_Caller == null || m_Caller.Select == null)
		{
			this.gameObject.SetActive( false );
			return;
		}
        this.gameObject.SetActive(true);
		UpdateConfirm();
	}
    protected void UpdateConfirm()
    {
        m_ItemIcon.SetIcon( m_Caller.Select.m_uSelfItemIcon );
        // The prototype name is put before the item name only when it is not empty.
        if (m_Caller.Select.m_Item.GetItemProtoName() == String.Empty)
		    m_ItemIcon.Text = m_Caller.Select.m_Item.GetItemName();
		else
			m_ItemIcon.Text = m_Caller.Select.m_Item.GetItemProtoName() + " " + m_Caller.Select.m_Item.GetItemName();
        m_ItemCount.Text = m_Caller.Select.m_ItemCount.Text;
        // With no empty slot left in the owner's package, only Cancel stays active and string 2736
        // replaces the slider text, so no purchase can be confirmed.
        if (m_Caller.m_OwnerPackage.GetTotalValidEmptySlot() > 0)
        {
            m_CountSlider.gameObject.SetActive(true);
            m_OKButton.gameObject.SetActive(true);
            m_OKButton.scriptWithMethodToInvoke = m_Caller;
            m_OKButton.methodToInvoke = "OnBuyConfirm";
            m_OKButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(335u).pString;
            m_CancelButton.gameObject.SetActive(true);
            m_CancelButton.scriptWithMethodToInvoke = m_Caller;
            m_CancelButton.methodToInvoke = "OnCancelConfirm";
            m_CancelButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(336u).pString;
            m_Caller.SetupConfirmDetail();
        }
        else
        {
            m_CountSlider.LargeValue = 0;
            m_CountSlider.SmallValue = 0;
            m_CountSlider.gameObject.SetActive(false);
            m_OKButton.gameObject.SetActive(false);
            m_OKButton.scriptWithMethodToInvoke = null;
            m_OKButton.methodToInvoke = String.Empty;
            m_OKButton.Text = String.Empty;
            m_CancelButton.gameObject.SetActive(true);
            m_CancelButton.scriptWithMethodToInvoke = m_Caller;
            m_CancelButton.methodToInvoke = "OnCancelConfirm";
            m_CancelButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(336u).pString;
            _STRINGDATA_ DiscriptData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2736u);
            m_CountSlider.Text = DiscriptData.pString;
            m_CountSlider.spriteText.gameObject.SetActive(true);
            m_BuyCount.gameObject.SetActive(false);
            m_CostPoint.gameObject.SetActive(false);
            m_CurrentPoint.gameObject.SetActive(false);
            m_DiscountContent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Clear(true) drops the caller and hides the dialog; Clear(false) keeps it open with its
    /// buttons hidden while a response is awaited.
    /// </summary>
    public void Clear(bool Self)
    {
        if (Self)
        {
            m_Caller = null;
            gameObject.SetActive(false);
        }
        else
        {
            _STRINGDATA_ DiscriptData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2226u);
            m_StatusText = DiscriptData.pString;
            m_CurrentStatus = STATUS.WAIT_FOR_RESPONSE;
            m_OKButton.gameObject.SetActive(false);
            m_CancelButton.gameObject.SetActive(false);
            // OK is rebound to cancel so that, once it reappears at PROCESS_END, it closes the
            // dialog and sends no second purchase.
            m_OKButton.methodToInvoke = "OnCancelConfirm";
        }
    }
}
