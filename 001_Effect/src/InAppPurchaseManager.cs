/*
 * Drives an in-app purchase and restore flow as a per-frame state machine kept in static fields,
 * so every instance and caller shares one flow. Callers set PurchaseFlow and start work through
 * StartDataProcess, PushPassProcess or PushConfirm, and the onAndroid callbacks record a result
 * code or a restore outcome. Update then polls the billing tracker, posts each pending purchase's
 * payload, JSON and signature to the title task, and moves the state on. Each terminal state
 * writes string-table text into the mall's confirm dialog if it is shown, points its OK button at
 * OpenStore, erases the tracker's process data and returns to DO_NOTHING.
 */
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.Title;
using Oblefen;
using Oblefen.GameData;
using System;

public class InAppPurchaseManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Update never changes DO_NOTHING, ASK_ONECONFIRM, WAIT_ONECONFIRM, ASK_MULTICONFIRM or
    /// WAIT_MULTICONFIRM. Only an outside assignment to PurchaseFlow, or onAndroidPurchaseReceived,
    /// moves the flow out of them.
    /// </summary>
    public enum CURRENTPURCHASEFLOW : byte
    {
        DO_NOTHING = 0,
        WAIT_ONERESPONSE,
        WAIT_MULTIRESPONSE,
        WAIT_MULTIRESPONSENULL,
        ASK_ONECONFIRM,
        WAIT_ONECONFIRM,

        END_ONECONFIRM,
        ASK_MULTICONFIRM,
        WAIT_MULTICONFIRM,
        END_MULTICONFIRM,
        ACTIVITY_MULTIFINISH,
        ACTIVITY_ONEFINISH,
        ASK_FORRESTORE,

        FAILED_CONNECT,
        DIS_CONNECT,
        ERROR_OCCURRED,
    }

    /// <summary>
    /// Public and static, so every instance's Update and every caller read and write this same
    /// flow.
    /// </summary>
    public static CURRENTPURCHASEFLOW PurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;
    /// <summary>
    /// Holds the state that was current when Update or a callback last recorded a transition. Only
    /// the DIS_CONNECT case reads it, to choose its message.
    /// </summary>
    private static CURRENTPURCHASEFLOW BeforePurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;

    /// <summary>
    /// Read by the ERROR_OCCURRED and ACTIVITY_* cases. It is not reset when a flow ends, so a
    /// finishing single purchase shows whatever code was stored last.
    /// </summary>
    private static Oblefen.IAB.RESPONSECODE m_ResultCode = Oblefen.IAB.RESPONSECODE.RESULTCODE_PROCESS_SUCCESS;

    /// <summary>
    /// Restore outcome polled by ASK_FORRESTORE: -1 means none yet, 0 means the callback said true,
    /// 1 means false, and -2 means the text was not a boolean.
    /// </summary>
    protected static int g_nResponseResult = -1;
    /// <summary>
    /// Holds the payload that the END_* states wait on. Empty means none, and each terminal state
    /// clears it.
    /// </summary>
    protected static string g_pConfirmCheck = string.Empty;

    public VirtualMallStore m_AndroidVirtualMall;

    /// <summary>
    /// Any purchase result moves the flow straight to ERROR_OCCURRED, whatever the current state,
    /// with the parsed number as its code. A success code leaves the dialog message untouched but
    /// still sets the title and OK button. Non-numeric text makes Convert.ToInt32 throw after the
    /// state is already ERROR_OCCURRED, so the previous code is shown.
    /// </summary>
    public void onAndroidPurchaseReceived(string ReceivedValues)
    {
        BeforePurchaseFlow = PurchaseFlow;
        PurchaseFlow = CURRENTPURCHASEFLOW.ERROR_OCCURRED;
        m_ResultCode = (Oblefen.IAB.RESPONSECODE)System.Convert.ToInt32(ReceivedValues);
    }

    /// <summary>
    /// Only records the outcome; the flow moves on at the next Update while it is in
    /// ASK_FORRESTORE. Convert.ToBoolean ignores case, so "True" gives 0. Null gives false and so
    /// 1. Any other text throws and gives -2.
    /// </summary>
    public void onAndroidRestoreReceived(string ReceivedValues)
    {
        BeforePurchaseFlow = PurchaseFlow;
        try
        {
            g_nResponseResult = System.Convert.ToBoolean(ReceivedValues) ? 0 : 1;
        }
        catch
        {
            g_nResponseResult = -2;
        }
    }

	/// <summary>
	/// Sets the code that the ERROR_OCCURRED and ACTIVITY_* cases read.
	/// </summary>
	public static void SetResultCode(Oblefen.IAB.RESPONSECODE ResultCode)
	{
		m_ResultCode = ResultCode;
	}

    public static bool IsContain(string IdentiCode)
    {
        return Oblefen.IAB.OblefenIABTracker.IsContain(IdentiCode);
    }

    /// <summary>
    /// Asks to buy only when the tracker reports billing ready; otherwise it returns false without
    /// asking. PurchaseFlow is not changed here.
    /// </summary>
    public static bool StartDataProcess(string Processidenfi, string ServerPayLoadNotify, string ServerSplitString)
    {
        if (Oblefen.IAB.OblefenIABTracker.IsIABReady() == true)
            return Oblefen.IAB.OblefenIABTracker.AskToBuy(Processidenfi, ServerPayLoadNotify, ServerSplitString);
        return false;
    }

    public static bool StartDataProcess(string Processidenfi, string ServerPayLoadNotify)
    {
        return StartDataProcess(Processidenfi, ServerPayLoadNotify, "&");
    }

    /// <summary>
    /// Besides forwarding the value, stores it so END_ONECONFIRM and END_MULTICONFIRM can wait
    /// until the tracker no longer holds it.
    /// </summary>
    public static void PushPassProcess(string PassProcess)
    {
        Oblefen.IAB.OblefenIABTracker.PushPassProcess(PassProcess);
        g_pConfirmCheck = PassProcess;
    }

    /// <summary>
    /// Does the same bookkeeping as PushPassProcess, but asks the tracker to confirm. A later call
    /// overwrites the payload that the END_* states wait on.
    /// </summary>
    public static void PushConfirm(string PushConfirm)
    {
        Oblefen.IAB.OblefenIABTracker.AskToConfirm(PushConfirm);
        g_pConfirmCheck = PushConfirm;
    }

    /// <summary>
    /// The mall starts hidden with its buttons disabled. m_AndroidVirtualMall must be assigned, or
    /// Start throws.
    /// </summary>
    void Start()
    {
        m_AndroidVirtualMall.gameObject.SetActive(false);
        m_AndroidVirtualMall.disableButtons();
    }

    void Update()
    {
        switch (PurchaseFlow)
        {
            // Pops one payload per frame. A payload the tracker still holds is packed with its
            // purchase JSON and signature and posted to the title task. The dialog then shows a
            // waiting message and the flow moves to the matching ASK_ state. An empty or unknown
            // payload ends the flow as a bad response.
            case CURRENTPURCHASEFLOW.WAIT_ONERESPONSE:
            case CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSE:
                {
                    if (Oblefen.IAB.OblefenIABTracker.IsProcessDataEmpty() == false)
                    {
                        BeforePurchaseFlow = PurchaseFlow;
                        string payloadDeveloper = Oblefen.IAB.OblefenIABTracker.PopWaitProcessData();

                        if (string.IsNullOrEmpty(payloadDeveloper) == false && Oblefen.IAB.OblefenIABTracker.HasProcessData(payloadDeveloper) == true)
                        {
                            ANDROID_CONFIRM _PayloadDeveloper = new ANDROID_CONFIRM();
                            _PayloadDeveloper.pDeveLoperPayLoad = payloadDeveloper;
                            _PayloadDeveloper.pJSONStructure = Oblefen.IAB.OblefenIABTracker.GetProcessPurchase(payloadDeveloper);
                            _PayloadDeveloper.pSignature = Oblefen.IAB.OblefenIABTracker.GetProcessPurchaseSignature(payloadDeveloper);

                            GData.PostMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask, 22003, new Solleren.Title.MessageObject_Dummy_MallActive(C2A_RequestMallStoreStatus.ASKCMD.ANDROID_CONFIRM_RECEIPT, _PayloadDeveloper));

                            m_AndroidVirtualMall.m_Confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3112u).pString);
                            m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2246u).pString);

                            if (InAppPurchaseManager.PurchaseFlow == CURRENTPURCHASEFLOW.WAIT_ONERESPONSE)
                                InAppPurchaseManager.PurchaseFlow = CURRENTPURCHASEFLOW.ASK_ONECONFIRM;
                            else if (InAppPurchaseManager.PurchaseFlow == CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSE)
                                InAppPurchaseManager.PurchaseFlow = CURRENTPURCHASEFLOW.ASK_MULTICONFIRM;
                        }
                        else
                        {
                            InAppPurchaseManager.PurchaseFlow = CURRENTPURCHASEFLOW.ERROR_OCCURRED;
                            InAppPurchaseManager.m_ResultCode = Oblefen.IAB.RESPONSECODE.RESULTCODE_INBILLING_BAD_RESPONSE;
                        }
                    }
                }
                break;

            // Reached when restore reported true. It shows its message and ends the flow in the
            // same frame, dropping any tracker data.
            case CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSENULL:
                {
                    BeforePurchaseFlow = PurchaseFlow;
                    if (m_AndroidVirtualMall.m_Confirm.gameObject.activeInHierarchy)
                    {
                        m_AndroidVirtualMall.m_Confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3112u).pString);
                        m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2261u).pString);

                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.gameObject.SetActive(true);
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = m_AndroidVirtualMall;
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.methodToInvoke = "OpenStore";
                    }

                    g_pConfirmCheck = string.Empty;
                    Oblefen.IAB.OblefenIABTracker.eraseProcessData();
                    PurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;
                }
                break;

            case CURRENTPURCHASEFLOW.END_ONECONFIRM:
            case CURRENTPURCHASEFLOW.END_MULTICONFIRM:
                // Waits, frame after frame, until a payload has been pushed and the tracker no
                // longer holds it. A multi flow with more queued data loops back to
                // WAIT_MULTIRESPONSE for the next item; otherwise the flow finishes. Only the
                // multi finish forces a success code.
                if (g_pConfirmCheck != string.Empty && Oblefen.IAB.OblefenIABTracker.HasProcessData(g_pConfirmCheck) == false)
                {
                    BeforePurchaseFlow = PurchaseFlow;
                    if (Oblefen.IAB.OblefenIABTracker.IsProcessDataEmpty() == false && PurchaseFlow.Equals(CURRENTPURCHASEFLOW.END_MULTICONFIRM) == true)
                        PurchaseFlow = CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSE;
                    else if (PurchaseFlow.Equals(CURRENTPURCHASEFLOW.END_MULTICONFIRM) == true)
                    {
                        PurchaseFlow = CURRENTPURCHASEFLOW.ACTIVITY_MULTIFINISH;
                        m_ResultCode = Oblefen.IAB.RESPONSECODE.RESULTCODE_PROCESS_SUCCESS;
                    }
                    else
                    {
                        PurchaseFlow = CURRENTPURCHASEFLOW.ACTIVITY_ONEFINISH;
                    }
                    g_pConfirmCheck = string.Empty;
                }
                break;


            case CURRENTPURCHASEFLOW.ACTIVITY_MULTIFINISH:
            case CURRENTPURCHASEFLOW.ACTIVITY_ONEFINISH:
                {
                    // Gained points are CURRENTPOINT minus StartVirtualPoint: a start of 100 and
                    // an end of 150 format as 50 and 150. A multi flow whose points did not change
                    // gets its own message instead.
                    VirtualMallConfirm confirm = m_AndroidVirtualMall.m_Confirm;

                    if (confirm.gameObject.activeInHierarchy)
                    {
                        if (PurchaseFlow.Equals(CURRENTPURCHASEFLOW.ACTIVITY_MULTIFINISH) == true)
                        {
                            confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2259u).pString);

                            if (InAppPurchaseManager.m_ResultCode.Equals(Oblefen.IAB.RESPONSECODE.RESULTCODE_PROCESS_SUCCESS) == true)
                            {
                                if (m_AndroidVirtualMall.CURRENTPOINT.Equals(m_AndroidVirtualMall.m_Confirm.StartVirtualPoint) == true)
                                    confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2257u).pString);
                                else
                                    confirm.SetContext(string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2237u).pString, m_AndroidVirtualMall.CURRENTPOINT - m_AndroidVirtualMall.m_Confirm.StartVirtualPoint, m_AndroidVirtualMall.CURRENTPOINT));
                            }
                            else
                            {
                                confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2258u).pString);
                            }
                        }
                        else
                        {
                            confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2254u).pString);
                            if (InAppPurchaseManager.m_ResultCode.Equals(Oblefen.IAB.RESPONSECODE.RESULTCODE_PROCESS_SUCCESS) == true)
                            {
                                confirm.SetContext(string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2237u).pString, m_AndroidVirtualMall.CURRENTPOINT - m_AndroidVirtualMall.m_Confirm.StartVirtualPoint, m_AndroidVirtualMall.CURRENTPOINT));
                            }
                            else
                            {
                                confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2238u).pString);
                            }
                        }

                        // OK then calls OpenStore on the mall through scriptWithMethodToInvoke and
                        // methodToInvoke, as in every terminal case.
                        confirm.m_ButtonOK.gameObject.SetActive(true);
                        confirm.m_ButtonOK.scriptWithMethodToInvoke = m_AndroidVirtualMall;
                        confirm.m_ButtonOK.methodToInvoke = "OpenStore";
                    }
                    
                    // Cleanup runs even when the dialog is hidden, so the result is dropped rather
                    // than kept until the dialog is shown.
                    g_pConfirmCheck = string.Empty;
                    Oblefen.IAB.OblefenIABTracker.eraseProcessData();
                    PurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;
                }
                break;

            case CURRENTPURCHASEFLOW.ASK_FORRESTORE:
                // Waits while onAndroidRestoreReceived has not yet filled the value. Then 0 goes
                // to WAIT_MULTIRESPONSENULL, 1 to WAIT_MULTIRESPONSE and -2 to an error.
                if (g_nResponseResult != -1)
                {
                    BeforePurchaseFlow = PurchaseFlow;
                    if (g_nResponseResult == -2)
                    {
                        PurchaseFlow = CURRENTPURCHASEFLOW.ERROR_OCCURRED;
                        m_ResultCode = Oblefen.IAB.RESPONSECODE.RESULTCODE_INBILLING_UNKNOWN_PURCHASE_RESPONSE;
                    }
                    else if (g_nResponseResult == 0)
                    {
                        PurchaseFlow = CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSENULL;
                    }
                    else
                    {
                        PurchaseFlow = CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSE;
                    }
                    // Setting the value back to -1 makes the next restore wait for a new callback
                    // instead of reusing this result.
                    g_nResponseResult = -1;
                }
                break;

            case CURRENTPURCHASEFLOW.FAILED_CONNECT:
                {
                    if (m_AndroidVirtualMall.m_Confirm.gameObject.activeInHierarchy)
                    {
                        m_AndroidVirtualMall.m_Confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3112u).pString);
                        m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2255u).pString);

                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.gameObject.SetActive(true);
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = m_AndroidVirtualMall;
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.methodToInvoke = "OpenStore";
                    }

                    g_pConfirmCheck = string.Empty;
                    Oblefen.IAB.OblefenIABTracker.eraseProcessData();
                    PurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;
                }
                break;

            case CURRENTPURCHASEFLOW.DIS_CONNECT:
                {
                    if (m_AndroidVirtualMall.m_Confirm.gameObject.activeInHierarchy)
                    {
                        m_AndroidVirtualMall.m_Confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3112u).pString);
                        // The message depends on BeforePurchaseFlow. Multi-purchase and restore
                        // states get one text; any other state gets the connection text also used
                        // by FAILED_CONNECT.
                        if (BeforePurchaseFlow == CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSENULL
                            || BeforePurchaseFlow == CURRENTPURCHASEFLOW.WAIT_MULTIRESPONSE
                            || BeforePurchaseFlow == CURRENTPURCHASEFLOW.WAIT_MULTICONFIRM
                            || BeforePurchaseFlow == CURRENTPURCHASEFLOW.END_MULTICONFIRM
                            || BeforePurchaseFlow == CURRENTPURCHASEFLOW.ASK_FORRESTORE)
                            m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2258u).pString);
                        else
                            m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2255u).pString);

                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.gameObject.SetActive(true);
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = m_AndroidVirtualMall;
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.methodToInvoke = "OpenStore";
                    }

                    g_pConfirmCheck = string.Empty;
                    Oblefen.IAB.OblefenIABTracker.eraseProcessData();
                    PurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;
                }
                break;

            case CURRENTPURCHASEFLOW.ERROR_OCCURRED:
                {
                    if (m_AndroidVirtualMall.m_Confirm.gameObject.activeInHierarchy)
                    {
                        m_AndroidVirtualMall.m_Confirm.SetTitle(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3112u).pString);
                        // A success code sets no message. Unlisted codes append the enum name to
                        // the generic text, or the number if the value has no name.
                        switch (m_ResultCode)
                        {
                            case Oblefen.IAB.RESPONSECODE.RESULTCODE_PROCESS_SUCCESS:
                                break;

                            case Oblefen.IAB.RESPONSECODE.RESULTCODE_INBILLING_UNKNOWN_PURCHASE_RESPONSE:
                            case Oblefen.IAB.RESPONSECODE.RESULTCODE_INBILLING_VERIFICATION_FAILED:
                                m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2256u).pString);
                                break;

                            case Oblefen.IAB.RESPONSECODE.RESULTCODE_INBILLING_USER_CANCELED:
                                m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2239u).pString);
                                break;

                            case Oblefen.IAB.RESPONSECODE.RESULTCODE_ALREADY_PURCHASED_ITEM:
                                m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2263u).pString);
                                break;

                            default:
                                m_AndroidVirtualMall.m_Confirm.SetContext(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2238u).pString + m_ResultCode.ToString());
                                break;
                        }

                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.gameObject.SetActive(true);
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = m_AndroidVirtualMall;
                        m_AndroidVirtualMall.m_Confirm.m_ButtonOK.methodToInvoke = "OpenStore";
                    }

                    g_pConfirmCheck = string.Empty;
                    Oblefen.IAB.OblefenIABTracker.eraseProcessData();
                    PurchaseFlow = CURRENTPURCHASEFLOW.DO_NOTHING;
                }
                break;
        }
    }
}
