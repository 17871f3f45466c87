using UnityEngine;
using SharpUnit;
using Solleren.Network.Protocols.GameClient;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks;
using Solleren.Title;
using Solleren.Network.Protocols.Structure;


/// <summary>
/// One purchasable slot in the store grid. VirtualMallStore.enableButtons fills m_PointData by slot
/// index and then calls UpdateSelf.
/// </summary>
public class VirtualMallItem : MonoBehaviour
{
    public SpriteText m_Price;
    public ClientPointData m_PointData = null;
    public VirtualMallStore m_VirtualMallStore = null;
    /// <summary>
    /// Client copy of one shop row, filled field by field in VirtualMallStore.OnDataReceived; wSort
    /// decides which slot shows it.
    /// </summary>
    public class ClientPointData
    {
        public ClientPointData() { }
        public uint uId;
        public string pEndTime = string.Empty;
        public uint uFlag;
        public short wSort;
        public short wSellNumber;
        public byte cAmountLimit;
        public string pVerifyCode = string.Empty;
        public string pPrice = string.Empty;
    }

    public void Initialize()
    {
        m_PointData = null;
    }

    public void SetSelf(ClientPointData DataSet)
    {
        m_PointData = DataSet;
        UpdateSelf();
    }

    /// <summary>
    /// A null m_PointData hides the slot and unwires its button. Otherwise the slot is shown, given
    /// its price and point label, and wired to CallConfirm.
    /// </summary>
    public void UpdateSelf()
    {
        UIButton pButton = gameObject.GetComponent<UIButton>();
        if (m_PointData == null)
        {
            gameObject.SetActive(false);
            pButton.scriptWithMethodToInvoke = null;
            pButton.methodToInvoke = string.Empty;
            
            return;
        }
        if (!gameObject.activeInHierarchy)
            gameObject.SetActive(true);

        Oblefen.GameData._STRINGDATA_ pString = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2251);
        m_Price.Text = pString.pString + m_PointData.pPrice;
        // For a wSellNumber of 500 the label reads 500P.
        pButton.Text = m_PointData.wSellNumber + "P";
        pButton.scriptWithMethodToInvoke = this;
        pButton.methodToInvoke = "CallConfirm";
        
        
    }

    /// <summary>
    /// Initialize runs first because it clears the dialog's selection and callbacks, so SetSelect
    /// and the wiring below must come after it.
    /// </summary>
    public void CallConfirm()
    {
        m_VirtualMallStore.m_Confirm.Initialize();
        m_VirtualMallStore.m_Confirm.gameObject.SetActive(true);
        m_VirtualMallStore.m_Confirm.m_ButtonOK.gameObject.SetActive(true);
        m_VirtualMallStore.m_Confirm.m_ButtonCancel.gameObject.SetActive(true);
        m_VirtualMallStore.m_Confirm.SetTitle(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3112).pString);
        // Format argument 0 is the point amount and argument 1 is the price.
        m_VirtualMallStore.m_Confirm.SetContext( string.Format( Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2224).pString, m_PointData.wSellNumber, m_PointData.pPrice ));
        m_VirtualMallStore.m_Confirm.SetSelect(m_PointData);
        // disableButtons nulls every slot's m_PointData, this one included, so everything read
        // from it must happen before this call. The dialog keeps its own reference through
        // SetSelect.
        m_VirtualMallStore.disableButtons();

        // Cancel returns to the store and OK hands off to the dialog's AskToBuy.
        m_VirtualMallStore.m_Confirm.m_ButtonCancel.scriptWithMethodToInvoke = m_VirtualMallStore;
        m_VirtualMallStore.m_Confirm.m_ButtonCancel.methodToInvoke = "OpenStore";
        m_VirtualMallStore.m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = m_VirtualMallStore.m_Confirm;
        m_VirtualMallStore.m_Confirm.m_ButtonOK.methodToInvoke = "AskToBuy";
    }








}
