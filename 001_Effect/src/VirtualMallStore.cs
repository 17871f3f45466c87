using UnityEngine;
using System.Collections.Generic;
using SharpUnit;
using Solleren.Network.Protocols.GameClient;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks;
using Solleren.Title;
using Solleren.Network.Protocols.Structure;
using Oblefen.IAB;

/// <summary>
/// Point-mall screen: OnDataReceived loads shop rows, Update waits for product data, and then
/// OpenStore shows the slots. m_Confirm is shared by the loading notice, the purchase prompt and
/// the restore prompt.
/// </summary>
public class VirtualMallStore : MonoBehaviour
{
    public UIButton m_CloseButton = null;
    public UIButton m_VirtualMallStoreMask = null;

    public VirtualMallConfirm m_Confirm = null;

    public VirtualMallItem[] m_SellItems;

    public UIButton m_RestoreButton = null;

    [HideInInspector]
    public TitleWnd m_TitleWnd = null;
    
    
    /// <summary>
    /// Balance shown in the header. UpdateVirtualPoint changes it without redrawing, so the label
    /// refreshes on the next enableButtons.
    /// </summary>
    protected int m_nCurrentPoints = 0;
    public int CURRENTPOINT
    {
        get { return m_nCurrentPoints; }
    }

    /// <summary>
    /// Shop rows keyed by wSort. enableButtons looks up keys 1 to m_SellItems.Length, so a row with
    /// any other wSort is never placed in a slot.
    /// </summary>
    protected SortedDictionary<short, VirtualMallItem.ClientPointData> m_CurrentPointData = new SortedDictionary<short, VirtualMallItem.ClientPointData>();


    public void UpdateVirtualPoint(int CurrentPoint)
    {
        m_nCurrentPoints = CurrentPoint;
    }

    /// <summary>
    /// Load state polled by Update: -1 is idle, 0 is waiting for product data from the tracker, and
    /// 1 means the store opens on the next frame.
    /// </summary>
    int m_nDataReadyType = -1;

    public void OnDataReceived(POINTMALL_SHOPDATA[] Datas, int CurrentPoint, string pVerifyCode)
    {
        m_nDataReadyType = -1;
        m_nCurrentPoints = CurrentPoint;
        m_CurrentPointData.Clear();
        OblefenIABTracker.ResetAllProducts();
        foreach (POINTMALL_SHOPDATA Data in Datas)
        {
            VirtualMallItem.ClientPointData pClientData = null;
            // A row whose wSort was already seen is skipped, so the first row for each slot wins.
            // For rows sorted 2, 1, 2, only the first 2 is kept.
            if (m_CurrentPointData.TryGetValue(Data.wSort, out pClientData))
                continue;

            pClientData = new VirtualMallItem.ClientPointData();
            pClientData.cAmountLimit = Data.cAmountLimit;
            pClientData.wSellNumber = Data.wNum;
            
            pClientData.uId = Data.uID;
            pClientData.pEndTime = Data.pEndTime;
            pClientData.uFlag = Data.uFlag;
            pClientData.wSort = Data.wSort;
            pClientData.pVerifyCode = Data.pVerifyCode;
            pClientData.pPrice = Data.pPrice;
            
            pClientData.wSort = Data.wSort;

            m_CurrentPointData.Add(pClientData.wSort, pClientData );
            // Each kept row is also registered with the tracker, which was emptied above.
            OblefenIABTracker.PushProduct(Data.pVerifyCode, pClientData.pPrice, pClientData.pPrice + "P", (int)Data.uID, MANAGERTYPE.POINTMALL.ToString() );
        }

        // On this branch the title window is set ready and the state goes straight to 1, so Update
        // opens the store on the next frame without waiting for product data.
        if (OblefenIABTracker.isMyCard())
        {
            m_TitleWnd.SetTitleReady();
            OblefenIABTracker.RequestProduct(pVerifyCode);
            m_nDataReadyType = 1;
        }else
        {
            // Otherwise the confirm dialog is shown without buttons as a loading notice while
            // Update polls ProductDataReady.
            m_nDataReadyType = 0;
            OblefenIABTracker.RequestProduct(pVerifyCode);
            m_Confirm.Initialize();
            m_Confirm.gameObject.SetActive(true);
            m_Confirm.m_ButtonOK.gameObject.SetActive(false);
            m_Confirm.m_ButtonCancel.gameObject.SetActive(false);


            m_Confirm.SetTitle(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2264).pString);
            m_Confirm.SetContext(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2260).pString);
            disableButtons();
            
            // These later title and context calls set the text that stays on screen.
            m_Confirm.SetTitle(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2264).pString);
            m_Confirm.SetContext(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2248).pString);
            m_Confirm.StartVirtualPoint = CURRENTPOINT;
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Moves 0 to 1 once product data is ready, and on the following frame calls OpenStore.
    /// OpenStore returns the state to -1, so each load opens the store once.
    /// </summary>
    void Update()
    {
        if (m_nDataReadyType == -1)
            return;
        if (m_nDataReadyType == 1)
            OpenStore();
        else
        {
            if (m_nDataReadyType == 0 && OblefenIABTracker.ProductDataReady())
                m_nDataReadyType = 1;
            
        }
        
    }
    /// <summary>
    /// Also bound to Cancel in both confirm prompts, so cancelling simply re-enables the store.
    /// </summary>
    public void OpenStore()
    {
        ///open Up the Virtual Mall
        m_nDataReadyType = -1;
        enableButtons();
        
    }

    public void enableButtons()
    {
        // Slot i shows the row with wSort i+1. TryGetValue writes null when the key is missing,
        // and UpdateSelf then hides that slot again. With three slots and keys 1 and 3, the middle
        // slot stays hidden.
        for (short i = 0; i < m_SellItems.Length; i++)
        {
            m_CurrentPointData.TryGetValue((short)(i + 1), out m_SellItems[i].m_PointData );
            m_SellItems[i].gameObject.SetActive(true);
            m_SellItems[i].UpdateSelf();
        }
        m_CloseButton.scriptWithMethodToInvoke = m_TitleWnd;
        m_CloseButton.methodToInvoke = "SetTitleReady";
        m_VirtualMallStoreMask.scriptWithMethodToInvoke = m_TitleWnd;
        m_VirtualMallStoreMask.methodToInvoke = "SetTitleReady";
        // Hiding m_Confirm here ends any open prompt or loading notice.
        m_Confirm.gameObject.SetActive(false);
        m_CloseButton.gameObject.SetActive(true);
        m_VirtualMallStoreMask.gameObject.SetActive(true);
        m_RestoreButton.scriptWithMethodToInvoke = this;
        m_RestoreButton.methodToInvoke = "AskForRestoreVirtualPoint";
        m_RestoreButton.gameObject.SetActive(true);

        UIButton pButton = gameObject.GetComponent<UIButton>();
        // The header is format string 2252 filled with string 2210, followed by the balance; a
        // balance of 120 appends 120.
        pButton.Text = string.Format(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2252).pString, 
                                    Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2210).pString )
                                    + m_nCurrentPoints;


    }

    /// <summary>
    /// OK leads to RestoreVirtualPoint and Cancel returns to OpenStore.
    /// </summary>
    public void AskForRestoreVirtualPoint()
    {
        m_Confirm.Initialize();
        m_Confirm.gameObject.SetActive(true);
        m_Confirm.SetTitle(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2264).pString);
        m_Confirm.SetContext(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2260).pString);
        disableButtons();
        m_Confirm.m_ButtonOK.gameObject.SetActive(true);
        m_Confirm.m_ButtonCancel.gameObject.SetActive(true);
        m_Confirm.m_ButtonCancel.scriptWithMethodToInvoke = this;
        m_Confirm.m_ButtonCancel.methodToInvoke = "OpenStore";
        m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = this;
        m_Confirm.m_ButtonOK.methodToInvoke = "RestoreVirtualPoint";

        
    }

    /// <summary>
    /// Leaves the dialog up without buttons while the tracker restores. The store buttons stay
    /// unwired until enableButtons runs again.
    /// </summary>
    public void RestoreVirtualPoint()
    {
        m_Confirm.Initialize();
        m_Confirm.m_ButtonOK.gameObject.SetActive(false);
        m_Confirm.m_ButtonCancel.gameObject.SetActive(false);
        m_Confirm.SetTitle(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2264).pString);
        m_Confirm.SetContext(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2248).pString);

        // Snapshot of the balance taken before the restore request goes out.
        m_Confirm.StartVirtualPoint = CURRENTPOINT;
        OblefenIABTracker.TryToRestoreVirtualPoint();
        InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.ASK_FORRESTORE;
    }
    
    /// <summary>
    /// Initialize nulls each slot's data, so UpdateSelf unwires and hides it. The close, mask and
    /// restore buttons stay visible but do nothing.
    /// </summary>
    public void disableButtons()
    {
        foreach (VirtualMallItem Item in m_SellItems)
        {
            Item.Initialize();
            Item.UpdateSelf();
            Item.gameObject.SetActive(false);
        }
        m_CloseButton.scriptWithMethodToInvoke = null;
        m_CloseButton.methodToInvoke = string.Empty;
        m_VirtualMallStoreMask.scriptWithMethodToInvoke = null;
        m_VirtualMallStoreMask.methodToInvoke = string.Empty;
        m_RestoreButton.scriptWithMethodToInvoke = null;
        m_RestoreButton.methodToInvoke = string.Empty;

    }

    /// <summary>
    /// Each activation starts with the slots hidden, no dialog and no restore button; enableButtons
    /// brings the restore button back.
    /// </summary>
    void OnEnable()
    {
        disableButtons();
        m_Confirm.Initialize();
        m_Confirm.gameObject.SetActive(false);
        m_RestoreButton.gameObject.SetActive(false);
    }
}
