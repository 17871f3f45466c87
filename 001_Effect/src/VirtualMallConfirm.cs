using UnityEngine;
using SharpUnit;
using Solleren.Network.Protocols.GameClient;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks;
using Solleren.Tasks.Base;
using Solleren.Title;
using Solleren.Network.Protocols.Structure;
using Oblefen;
using Oblefen.GameData;
using Oblefen.IAB;

/// <summary>
/// Confirmation dialog shared by purchase, restore and loading prompts; its title is the UIButton
/// text on the same GameObject.
/// </summary>
public class VirtualMallConfirm : MonoBehaviour
{
    /// <summary>
    /// OK and Cancel are rewired by whoever opens the dialog; Initialize clears both so a handler
    /// left over from the previous prompt does not fire.
    /// </summary>
    public UIButton m_ButtonOK = null;
    public UIButton m_ButtonCancel = null;
    /// <summary>
    /// Item chosen for purchase. SetSelect must run after Initialize, because Initialize resets
    /// this to null.
    /// </summary>
    [HideInInspector]
    public VirtualMallItem.ClientPointData m_SelectData = null;
    public VirtualMallStore m_VirtualMallStore = null;

    public SpriteText m_ContextText = null;

    /// <summary>
    /// Point balance copied from the store when a purchase or restore request is sent.
    /// </summary>
    [HideInInspector]
    public int StartVirtualPoint = 0;

    public void Initialize()
    {
        m_SelectData = null;
        m_ButtonCancel.scriptWithMethodToInvoke = null;
        m_ButtonCancel.methodToInvoke = string.Empty;
        m_ButtonOK.scriptWithMethodToInvoke = null;
        m_ButtonOK.methodToInvoke = string.Empty;

    }
    public void SetSelect(VirtualMallItem.ClientPointData Select)
    {
        m_SelectData = Select;
    }
    
    /// <summary>
    /// The title is the text of a UIButton on this GameObject. GetComponent returns null when there
    /// is none, and the assignment then throws.
    /// </summary>
    public void SetTitle(string pContext)
    {
        UIButton pButton = gameObject.GetComponent<UIButton>();
        pButton.Text = pContext;
    }
    public void SetContext(string pContext)
    {
        m_ContextText.Text = pContext;
    }

    /// <summary>
    /// Bound to OK by VirtualMallItem.CallConfirm. If there is no selection, or the purchase
    /// manager does not contain its verify code, the dialog closes and the store re-enables its
    /// buttons.
    /// </summary>
    public void AskToBuy()
    {
        if (m_SelectData == null || !InAppPurchaseManager.IsContain(m_SelectData.pVerifyCode))
        {
            Initialize();
            gameObject.SetActive(false);
            m_VirtualMallStore.enableButtons();
            return;
        }
        
        // The message is built from m_SelectData before Initialize below nulls it, so these two
        // steps cannot swap order.
        GData.PostMessage(TaskType.DummyTitleTask, 22003, new Solleren.Title.MessageObject_Dummy_MallActive(C2A_RequestMallStoreStatus.ASKCMD.BUYITEM, m_SelectData.pVerifyCode, m_SelectData.uId));
        Initialize();
        // With both buttons hidden and the store disabled, the dialog stays up as a waiting notice
        // showing string 2246.
        m_ButtonCancel.gameObject.SetActive(false);
        m_ButtonOK.gameObject.SetActive(false);
        m_VirtualMallStore.disableButtons();

        StartVirtualPoint = m_VirtualMallStore.CURRENTPOINT;
        UIButton pButton = gameObject.GetComponent<UIButton>();
        pButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2246).pString;
    }
    

}
