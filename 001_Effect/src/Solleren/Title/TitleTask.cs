/*
 * Runs the title screen's login flow as a task: HandleMessage takes start messages, asks
 * NetworkTask to connect and picks a poll step. LateUpdate runs that step once per frame until the
 * step replaces itself through SetLateUpdateHandler. The poll steps watch
 * NetworkTask.ConnectStatus, send one login packet once connected, and return to the title with a
 * warning on failure. Server replies arrive as Message_Protocol and are unpacked by their ID. A
 * separate path opens a short connection to the OAuth host for point-mall requests, and those
 * replies reset it. The map server's game-status reply hands off to FieldTask, and PreExit removes
 * the title window.
 */
using System;
using UnityEngine;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.NetworkTasks;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;

namespace Solleren.Title
{
    /// <summary>
    /// Holds the state the poll steps share: the title window, the parameters of the last start
    /// message of each kind, and the current step delegate.
    /// </summary>
    public class TitleTask : Task
    {
        /// <summary>
        /// Names the poll step LateUpdate runs each frame. SetLateUpdateHandler maps each value to
        /// one private method, and Null stops polling.
        /// </summary>
        public enum LateUpdateType
        {
            /// <summary>
            /// No step, so LateUpdate returns at once. Set on creation, in OnAddTask, by
            /// BackToTitle and PreExit, and after a mall request has been sent.
            /// </summary>
            Null,
            /// <summary>
            /// Selects ConnectMallIDLEUpdate, set when Message_Dummy_MallActive opens the mall
            /// connection.
            /// </summary>
            MallActive,
            /// <summary>
            /// One-shot step entered from ConnectIDLEUpDate on Connected; it sends the login packet
            /// and moves on at once.
            /// </summary>
            preLogin,
            /// <summary>
            /// Entered after each login packet (account, map or character change) is sent; it only
            /// watches for disconnection.
            /// </summary>
            WaitLoginUpDate,
            /// <summary>
            /// One-shot step entered from ConnectMapIdleUpDate once the map server connection is
            /// up.
            /// </summary>
            preLoginMap,
            /// <summary>
            /// Set by Message_Connect_Server, Message_Dummy_Oauth_Start and
            /// Message_Dummy_Login_Start to poll their connection.
            /// </summary>
            ConnectIDLEUpDate,
            /// <summary>
            /// Set by the entry-area reply before the reconnect to the map server is posted.
            /// </summary>
            ConnectMapIdleUpDate,
            /// <summary>
            /// Selects WaitForChangeCharacter, the poll for the reconnect made for a character
            /// change.
            /// </summary>
            WaitForChangeCharacter,
        }

        #region Message ID
        /// <summary>
        /// Message IDs that other code posts to this task. HandleMessage switches on msg.ID against
        /// the ones it handles and returns null for any other.
        /// </summary>
        public const int Message_Connect_Server = 21000;
        public const int Message_Connect_Successs = 21001;
        public const int Message_Connect_Error = 21002;
        public const int Message_Dummy_Login_Start = 22000;
        public const int Message_Dummy_Oauth_Start = 22002;
        public const int Message_Dummy_MallActive = 22003;
        /// <summary>
        /// Carries a ProtocolBase as msg.Param, and that object's own ID picks the reply handler in
        /// the nested switch.
        /// </summary>
        public const int Message_Protocol = 23000;
        /// <summary>
        /// Leaves the title for the field without a map login: FieldEnter(null), then PreExit.
        /// </summary>
        public const int Message_TitleDelete = 23100;
        #endregion

        /// <summary>
        /// Copy of the Title prefab made in OnAddTask and destroyed by PreExit, which also sets it
        /// to null. Most handlers read its TitleWnd component directly, so they expect to run
        /// between OnAddTask and PreExit.
        /// </summary>
        public UnityEngine.GameObject m_TitleWnd;

        /// <summary>
        /// Replaced by each Message_Dummy_Login_Start. AreaID picks the server, the account fields
        /// fill RequestLogin, and AccountID is sent again by preLoginMap, so it must still hold the
        /// last login when the map login runs.
        /// </summary>
        public MessageObject_Dummy_Login_Start LoginParameters
        {
            get;
            set;
        }

        /// <summary>
        /// Replaced by each Message_Dummy_Oauth_Start. uSelectServer both offsets the host string
        /// entries and is sent in the OAuth login packet.
        /// </summary>
        private MessageObject_Dummy_Oauth_Start OauthParameters
        {
            get;
            set;
        }
        
        /// <summary>
        /// Replaced by each Message_Dummy_MallActive. Active chooses which mall packet
        /// ConnectMallIDLEUpdate sends, uParam, pArg and ConfirmData fill those packets, and
        /// ConfirmData is also checked when the mall connection fails.
        /// </summary>
        public MessageObject_Dummy_MallActive MallParameters
        {
            get;
            set;
        }

        /// <summary>
        /// Current poll step, run once per LateUpdate. Only SetLateUpdateHandler assigns it, so a
        /// step moves the task on by replacing itself.
        /// </summary>
        private delegateMethod lateUpdateHandler;

        public Solleren.GUI.ChatGUIController ChatGUIController
        {
            get;
            set;
        }

        /// <summary>
        /// Starts with no step, so nothing polls until a connect message arrives.
        /// </summary>
        public TitleTask(int priority) :
            base(Solleren.Tasks.Base.TaskType.DummyTitleTask, priority)
        {
            Initializing();
        }

        /// <summary>
        /// Runs the current step once per frame. A step that calls SetLateUpdateHandler makes the
        /// next frame run the new step; a step that leaves it alone runs again, which is how
        /// connection status is polled.
        /// </summary>
        public override void LateUpdate()
        {
            if (null == lateUpdateHandler)
                return;

            lateUpdateHandler();
        }

        private void Initializing()
        {
            SetLateUpdateHandler(LateUpdateType.Null);
        }

        /// <summary>
        /// Builds the title screen when the task is added: copies the Title prefab under the GUI
        /// camera, links the window back to this task, resets the three parameter sets to defaults
        /// and lets the window set up for the current login type. The step is cleared first so no
        /// earlier step runs against the new window.
        /// </summary>
        public override void OnAddTask()
        {
            SetLateUpdateHandler(LateUpdateType.Null);
            m_TitleWnd = GData.dataLoadManager.LoadObjectWithCopy("Title", "Data/GUI/");
            m_TitleWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
            TitleWnd script = m_TitleWnd.GetComponent<TitleWnd>();
            script.m_TitleTask = this;

            // Defaults keep the three properties non-null before any start message arrives; the
            // mall default has Active set to ACTIVE.
            OauthParameters = new MessageObject_Dummy_Oauth_Start(0u);
            LoginParameters = new MessageObject_Dummy_Login_Start(0u, 0u, string.Empty, string.Empty);
            MallParameters = new MessageObject_Dummy_MallActive(C2A_RequestMallStoreStatus.ASKCMD.ACTIVE);
            script.LoginTypeInitialize(GData.PatchManager.LoginType);
        }

        /// <summary>
        /// Polls the connection opened by Message_Dummy_MallActive. IDLE and Connecting return so
        /// the check repeats next frame. On Connected it sends the one request named by
        /// MallParameters.Active and clears the step, so the request goes out once; the reply comes
        /// back through HandleMessage, whose mall cases reset the connection. A failed or lost
        /// connection returns to the title with a warning.
        /// </summary>
        private void ConnectMallIDLEUpdate()
        {
            NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
            switch (networkTask.ConnectStatus)
            {
                case ConnectStatus.IDLE:
                    return;

                case ConnectStatus.Connecting:
                    return;

                case ConnectStatus.Connected:
                    {
                        // Example: Active = REQUEST_BUYPOINT sends C2A_RequestBuyVirtualPoint with
                        // uParam and pArg as the item to buy. ACTIVE itself sends nothing; it
                        // resets the connection and shows a warning whose confirm button calls
                        // SetTitleReady on the title window.
                        switch (MallParameters.Active)
                        {
                            case C2A_RequestMallStoreStatus.ASKCMD.ACTIVE:
                                GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
                                GameObject warningWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                warningWnd.name = "WarningWnd";
                                warningWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                warningWnd.GetComponent<UIButton>().Text = "Data Error";
                                warningWnd.GetComponent<CommonWnd>().m_ButtonConfirm.scriptWithMethodToInvoke = m_TitleWnd.GetComponent<TitleWnd>();
                                warningWnd.GetComponent<CommonWnd>().m_ButtonConfirm.methodToInvoke = "SetTitleReady";
                                warningWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                break;
                            case C2A_RequestMallStoreStatus.ASKCMD.REQUEST_STORESTATUS:
                                // cVersion is 10 when the tracker's card check returns true and 1
                                // otherwise; the buy and confirm packets below always send 1.
                                NetworkTask.PostPacket(new C2A_RequestMallStoreStatus()
                                {
                                    pLoginToken = Oblefen.OblefenOauth.OblefenOauth.GetLoginToken(),
                                    cVersion = Oblefen.IAB.OblefenIABTracker.isMyCard() ? (byte)10 : (byte)1
                                });
                                break;
                            case C2A_RequestMallStoreStatus.ASKCMD.REQUEST_BUYPOINT:
                                NetworkTask.PostPacket(new C2A_RequestBuyVirtualPoint()
                                {
                                    pLoginToken = Oblefen.OblefenOauth.OblefenOauth.GetLoginToken(),
                                    uIdentifyIDToBuy = MallParameters.uParam,
                                    cVersion = 1,
                                    pIdentifyToBuy = MallParameters.pArg
                                });
                                break;
                            case C2A_RequestMallStoreStatus.ASKCMD.REQUEST_CONFIRM:
                                NetworkTask.PostPacket(new C2A_RequestVirtualConfirm()
                                {
                                    pLoginToken = Oblefen.OblefenOauth.OblefenOauth.GetLoginToken(),
                                    AndroidConfirm = MallParameters.ConfirmData,
                                    cVersion = 1
                                });
                                break;
                            // Any other Active value sends nothing, but the step is still cleared
                            // below.
                            default:
                                break;
                        }
                        // Cleared for every Active value, so at most one request is sent per
                        // connection.
                        SetLateUpdateHandler(LateUpdateType.Null);
                        break;
                    }
                // BackToTitle resets the connection and clears the step before the warning is
                // built, so polling stops here; the warning shows string entry 3404.
                case ConnectStatus.FaileConnect:
                    BackToTitle();
                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                    chatWnd.name = "WarningWnd";
                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                    chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3404u).pString; ;
                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    // When a confirm was pending, its developer payload is pushed to the pass
                    // process and the purchase flow records what ended it: FAILED_CONNECT here,
                    // DIS_CONNECT in the case below.
                    if (null != MallParameters && null != MallParameters.ConfirmData)
                    {
                        //必須先處理自己的訂單
                        InAppPurchaseManager.PushPassProcess(MallParameters.ConfirmData.pDeveLoperPayLoad);
                        InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.FAILED_CONNECT;
                    }
                    break;
                // Same as a failed connect apart from the fixed warning text and the DIS_CONNECT
                // flow.
                case ConnectStatus.DisConnected:
                    BackToTitle();
                    GameObject chatWnd2 = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                    chatWnd2.name = "WarningWnd";
                    chatWnd2.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                    chatWnd2.GetComponent<UIButton>().Text = "Account is not ready!";
                    chatWnd2.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    if (null != MallParameters && null != MallParameters.ConfirmData)
                    {
                        //必須先處理自己的訂單
                        InAppPurchaseManager.PushPassProcess(MallParameters.ConfirmData.pDeveLoperPayLoad);
                        InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.DIS_CONNECT;
                    }
                    break;
            }
        }


        /// <summary>
        /// Polls the game or OAuth connection started by HandleMessage. Connected switches to
        /// preLogin, so the login packet goes out on the next frame rather than this one, while
        /// IDLE and Connecting keep polling. Failure and disconnection both call BackToTitle, which
        /// clears the step, then show a warning that differs only in text. WaitForChangeCharacter
        /// also calls this for every status except Connected.
        /// </summary>
        private void ConnectIDLEUpDate()
        {
            NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
            switch (networkTask.ConnectStatus)
            {
                case ConnectStatus.IDLE:
                    return;

                case ConnectStatus.Connecting:

                    return;

                case ConnectStatus.Connected:
                    {
                        SetLateUpdateHandler(LateUpdateType.preLogin);
                        break;
                    }
                /// was rejected by the server
                case ConnectStatus.FaileConnect:
                    BackToTitle();
                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                    chatWnd.name = "WarningWnd";
                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                    chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3404u).pString; ;
                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    break;

                /// disconnection
                case ConnectStatus.DisConnected:
                    BackToTitle();
                    GameObject chatWnd2 = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                    chatWnd2.name = "WarningWnd";
                    chatWnd2.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                    chatWnd2.GetComponent<UIButton>().Text = "Entry is not ready!";
                    chatWnd2.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    break;
            }
        }

        /// <summary>
        /// Releases nothing; the title window is destroyed by PreExit, not here.
        /// </summary>
        public override void OnRelease()
        {
        }

        /// <summary>
        /// Sends one login packet chosen by PatchManager.LoginType and moves to WaitLoginUpDate so
        /// it is not sent again. TOKEN sends the account ID, account and password from
        /// LoginParameters; the other three listed types send the current login token with the
        /// server picked in OauthParameters. For any other login type nothing is sent and the step
        /// stays, so it runs again next frame.
        /// </summary>
        private void preLogin()
        {
            switch (GData.PatchManager.LoginType)
            {
                case C2A_RequestOauthActive.LOGINTYPE.TOKEN:
                    //Entry verification packet starts
                    NetworkTask.PostPacket(new RequestLogin()
                    {
                        login_id = LoginParameters.AccountID,
                        pAccount = LoginParameters.m_pAccount,
                        pPwd = LoginParameters.m_pPwd
                    });
                    SetLateUpdateHandler(LateUpdateType.WaitLoginUpDate);
                    break;
                case C2A_RequestOauthActive.LOGINTYPE.OAUTH:
                case C2A_RequestOauthActive.LOGINTYPE.GUEST:
                case C2A_RequestOauthActive.LOGINTYPE.FACEBOOK:
                    //Start the verification package token
                    NetworkTask.PostPacket(new C2M_RequestOauthLogin()
                    {
                        pLoginToken = Oblefen.OblefenOauth.OblefenOauth.GetLoginToken(),
                        SelectServer = OauthParameters.uSelectServer
                    });
                    SetLateUpdateHandler(LateUpdateType.WaitLoginUpDate);
                    break;
            }

        }

        /// <summary>
        /// Watches the connection while a login reply is pending. Only DisConnected is handled: the
        /// window returns to its start state and string entry 3401 is shown. Every other status
        /// does nothing here; the reply itself arrives through HandleMessage, which decides what
        /// follows. This method does not change the step.
        /// </summary>
        private void WaitLoginUpDate()
        {
            NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
            switch (networkTask.ConnectStatus)
            {
                /// Permanently Closed
                case ConnectStatus.DisConnected:
                    /// return title
                    m_TitleWnd.GetComponent<TitleWnd>().BackToTitle();
                    /// Display login fails please try again
                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                    chatWnd.name = "WarningWnd";
                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                    chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3401u).pString; ;
                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    return;
            }
        }

        /// <summary>
        /// Ends the title screen: destroys the window and nulls the field, so a second call skips
        /// the Destroy, then clears the step so LateUpdate stops polling. Called on
        /// Message_TitleDelete and when the map server reports the game status.
        /// </summary>
        public void PreExit()
        {
            if (null != m_TitleWnd)
            {
                UnityEngine.GameObject.Destroy(m_TitleWnd);
                m_TitleWnd = null;
            }
            SetLateUpdateHandler(LateUpdateType.Null);
        }

        /// <summary>
        /// Asks for the area list; HandleMessage answers that reply with an entry-area request.
        /// </summary>
        private void LoggedIn()
        {
            RequestAreaList area_list = new RequestAreaList();
            NetworkTask.PostPacket(area_list);
        }

        /// <summary>
        /// Polls the reconnect to the map server started by the entry-area reply, and Connected
        /// moves to preLoginMap. On failure or disconnection the window goes back to its start
        /// state, a warning shows entry 3404 or 3401, and the window's CurrnetStatus is set to
        /// NONE. These paths call TitleWnd.BackToTitle, not this task's BackToTitle.
        /// </summary>
        private void ConnectMapIdleUpDate()
        {

            NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
            switch (networkTask.ConnectStatus)
            {
                case ConnectStatus.IDLE:
                    return;

                case ConnectStatus.Connecting:

                    return;

                case ConnectStatus.Connected:
                    {
                        SetLateUpdateHandler(LateUpdateType.preLoginMap);
                        break;
                    }
                case ConnectStatus.FaileConnect:
                    {

                        m_TitleWnd.GetComponent<TitleWnd>().BackToTitle();
                        GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                        chatWnd.name = "WarningWnd";
                        chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                        chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3404u).pString; ;
                        // Setting NONE drops the mall command the window recorded from
                        // Message_Dummy_MallActive.
                        m_TitleWnd.GetComponent<TitleWnd>().CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.NONE;
                        chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    }
                    break;

                case ConnectStatus.DisConnected:
                    {
                        m_TitleWnd.GetComponent<TitleWnd>().BackToTitle();
                        GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                        chatWnd.name = "WarningWnd";
                        chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                        chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3401u).pString; ;
                        m_TitleWnd.GetComponent<TitleWnd>().CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.NONE;
                        chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends the map login with the account ID saved by the last Message_Dummy_Login_Start,
        /// then waits in WaitLoginUpDate. The map-login reply case handles failure, and the
        /// game-status reply finishes the move to the field.
        /// </summary>
        private void preLoginMap()
        {
            NetworkTask.PostPacket(new RequestMapLogin() { login_id = LoginParameters.AccountID });
            SetLateUpdateHandler(LateUpdateType.WaitLoginUpDate);
        }

        /// <summary>
        /// Receives messages posted to this task. Start messages pick a host, ask NetworkTask to
        /// connect and set the step that polls the connection, while Message_Protocol carries
        /// server replies, each unpacked into its own type by the ID it carries. Every path returns
        /// null.
        /// </summary>
        public override object HandleMessage(Message msg)
        {
            if (GData.PatchManager.m_bDebugLog)
                UnityEngine.Debug.Log("TitleTask.HandleMessage:" + msg.ID);
            switch (msg.ID)
            {
                /// Fixed connection to a remote host
                case Message_Connect_Server:
                    // Connects to GData.RemoteHost on the fixed port 40000, then polls as the
                    // other logins do.
                    GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_Connect, new MessageObject_ConnectServer(GData.RemoteHost, 40000, 10.0f));
                    SetLateUpdateHandler(LateUpdateType.ConnectIDLEUpDate);
                    break;

                case Message_Dummy_MallActive:
                    {
                        // The mall connects to the OAuth host and port from PatchManager, not to
                        // the selected game server, and is polled by ConnectMallIDLEUpdate.
                        string addr = GData.PatchManager.OauthRemoteHost;
                        ushort port = GData.PatchManager.OauthRemotePort;
                        MallParameters = (MessageObject_Dummy_MallActive)msg.Param;
                        GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_Connect, new MessageObject_ConnectServer(addr, port, 10.0f));
                        SetLateUpdateHandler(LateUpdateType.MallActive);
                        // The window keeps the active command; ConnectMapIdleUpDate resets it to
                        // NONE on failure.
                        m_TitleWnd.GetComponent<TitleWnd>().CurrnetStatus = MallParameters.Active;
                    }
                    break;

                /// Fixed main connection Oauth host
                case Message_Dummy_Oauth_Start:
                    {
                        string addr = string.Empty;
                        ushort port = 0;

                        OauthParameters = (MessageObject_Dummy_Oauth_Start)msg.Param;
                        // Host and port come from string entries offset by the chosen server.
                        // Example with uSelectServer = 2: BOD reads entries 4103 and 4203, and any
                        // other server type reads 1067 and 1075. The port text goes through
                        // Convert.ToUInt16, which throws on non-numeric text or on values above
                        // 65535.
                        if (GData.PatchManager.m_ServerType == PatchManager.SERVERTYPE.BOD)
                        {
                            addr = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((4101u + OauthParameters.uSelectServer)).pString;
                            port = Convert.ToUInt16(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((4201u + OauthParameters.uSelectServer)).pString);
                        }
                        else
                        {
                            addr = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((1065u + OauthParameters.uSelectServer)).pString;
                            port = Convert.ToUInt16(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((1073u + OauthParameters.uSelectServer)).pString);
                        }

                        GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_Connect, new MessageObject_ConnectServer(addr, port, 10.0f));
                        SetLateUpdateHandler(LateUpdateType.ConnectIDLEUpDate);
                    }
                    break;
                /// fixed to start login
                case Message_Dummy_Login_Start:
                    {
                        LoginParameters = (MessageObject_Dummy_Login_Start)msg.Param;
                        // AreaID is first mapped through PatchManager.ServerList, and the result
                        // offsets the same 1065 and 1073 entries as a non-BOD OAuth start; for
                        // example, ServerList[AreaID] = 3 reads entries 1068 and 1076.
                        string addr = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((1065u + GData.PatchManager.ServerList[LoginParameters.AreaID])).pString;
                        ushort port = Convert.ToUInt16(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((1073u + GData.PatchManager.ServerList[LoginParameters.AreaID])).pString);
                        GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_Connect, new MessageObject_ConnectServer(addr, port, 10.0f));
                        SetLateUpdateHandler(LateUpdateType.ConnectIDLEUpDate);
                    }
                    break;

                case Message_TitleDelete:
                    // Field entry goes first, then PreExit removes the window and stops polling.
                    GData.gameMainObject.FieldEnter(null);
                    PreExit();
                    break;

                #region message Title key
                /// the login screen message
                case Message_Protocol:
                    // msg.Param must be a ProtocolBase, or the cast fails. Its ID is compared as a
                    // signed int, which is why some case labels below are negative.
                    ProtocolBase stream = (ProtocolBase)msg.Param;


                    if (GData.PatchManager.m_bDebugLog)
                        UnityEngine.Debug.Log("TitleTask.Message_Protocol:" + stream.ID);

                    switch ((int)stream.ID)
                    {
                        /// Oauth - failed MALL
                        case 1154001250:
                            // Each mall reply first resets the connection, because the mall
                            // connection carries a single request. cActiveType tells which request
                            // failed. A store-status failure shows entry 720 with a confirm back
                            // to SetTitleReady on the title window. Buy and confirm failures show
                            // 720 with a confirm to enableButtons on the mall store. Any other
                            // type calls SetTitleReady at once.
                            GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
                            A2C_ResponseMallStoreFailed mshFail = new A2C_ResponseMallStoreFailed();
                            mshFail.Unpack(stream.Data);
                            TitleWnd wndTitleFail = m_TitleWnd.GetComponent<TitleWnd>();
                            switch ((C2A_RequestMallStoreStatus.ASKCMD)mshFail.cActiveType)
                            {
                                // access failed goods
                                case C2A_RequestMallStoreStatus.ASKCMD.REQUEST_STORESTATUS:
                                    wndTitleFail.m_TipWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    wndTitleFail.m_TipWnd.name = "WarningWnd";
                                    wndTitleFail.m_TipWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    wndTitleFail.m_TipWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(720u).pString;
                                    wndTitleFail.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.scriptWithMethodToInvoke = wndTitleFail;
                                    wndTitleFail.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.methodToInvoke = "SetTitleReady";
                                    wndTitleFail.m_TipWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                    break;
                                //request for purchase failure
                                case C2A_RequestMallStoreStatus.ASKCMD.REQUEST_BUYPOINT:
                                    wndTitleFail.m_TipWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    wndTitleFail.m_TipWnd.name = "WarningWnd";
                                    wndTitleFail.m_TipWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    wndTitleFail.m_TipWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(720u).pString;
                                    wndTitleFail.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.scriptWithMethodToInvoke = GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall;
                                    wndTitleFail.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.methodToInvoke = "enableButtons";
                                    wndTitleFail.m_TipWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                    break;
                                //confirm failure
                                case C2A_RequestMallStoreStatus.ASKCMD.REQUEST_CONFIRM:
                                    wndTitleFail.m_TipWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    wndTitleFail.m_TipWnd.name = "WarningWnd";
                                    wndTitleFail.m_TipWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    wndTitleFail.m_TipWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(720u).pString;
                                    wndTitleFail.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.scriptWithMethodToInvoke = GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall;
                                    wndTitleFail.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.methodToInvoke = "enableButtons";
                                    wndTitleFail.m_TipWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                    break;
                                default:
                                    wndTitleFail.SetTitleReady();
                                    break;

                            }
                            // Both mall flags are cleared whatever kind of request failed.
                            GData.bTryMallStore = false;
                            GData.bInMallStore = false;
                            break;
                        /// Oauth - buy point request successful response
                        case -1002742213:
                            // The mall confirm box text depends on the reply. bPassProcess shows
                            // entry 2262. Otherwise StartDataProcess starts the purchase with the
                            // two item IDs: on true the flow moves to WAIT_ONERESPONSE and 2246 is
                            // shown, and on false 720 is shown.
                            GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
                            A2C_ResponseBuyVirtualPoint msh = new A2C_ResponseBuyVirtualPoint();
                            msh.Unpack(stream.Data);
                            bool bperformDataProcess = true;
                            VirtualMallStore mallStore = GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall;
                            mallStore.m_Confirm.SetTitle(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3112u).pString);
                            uint dataID = 0;
                            //call server error / skip method is generally carried out
                            if (msh.bPassProcess)
                            {
                                dataID = 2262; //reported a request for commodity ID correct
                            }
                            //收到Shop ID，開啟Google Play Billing介面
                            else if (InAppPurchaseManager.StartDataProcess(msh.pIdentifyToBuy, msh.pIdentifyToBuyEx) == true)
                            {
                                bperformDataProcess = false;
                                InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.WAIT_ONERESPONSE;
                                dataID = 2246; //Please wait while service providers to remit deduct
                            }
                            //do not know how to handle the above
                            else
                            {
                                dataID = 720u; //An unknown error occurred.
                            }
                            mallStore.m_Confirm.SetContext(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(dataID).pString);
                            // The OK button, wired to enableButtons, is shown only when no
                            // purchase was started and the mall store is enabled; after a started
                            // purchase this code leaves the button alone.
                            if (bperformDataProcess == true && mallStore.enabled == true)
                            {
                                mallStore.m_Confirm.m_ButtonOK.gameObject.SetActive(true);
                                mallStore.m_Confirm.m_ButtonOK.scriptWithMethodToInvoke = GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall;
                                mallStore.m_Confirm.m_ButtonOK.methodToInvoke = "enableButtons";
                            }
                            break;
                        /// Oauth - consumption or confirm failure reply messages
                        case 1194330061:
                            // Updates the shown point total, then queues the notification ID:
                            // bPassProcess pushes it as passed with ITEM_ALREADY_OWNED, otherwise
                            // it is pushed as confirmed with OK.
                            GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
                            A2C_ResponseVirtualConfirm msgFron = new A2C_ResponseVirtualConfirm();
                            msgFron.Unpack(stream.Data);
                            GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall.UpdateVirtualPoint(msgFron.nCurrentPoint);
                            if (msgFron.bPassProcess)
                            {
                                InAppPurchaseManager.PushPassProcess(msgFron.pNotificationId);
                                InAppPurchaseManager.SetResultCode(Oblefen.IAB.RESPONSECODE.ITEM_ALREADY_OWNED);

                            }
                            else
                            {
                                InAppPurchaseManager.PushConfirm(msgFron.pNotificationId);
                                InAppPurchaseManager.SetResultCode(Oblefen.IAB.RESPONSECODE.OK);
                            }
                            // Moves the purchase flow on: ASK_ONECONFIRM becomes END_ONECONFIRM,
                            // ASK_MULTICONFIRM becomes END_MULTICONFIRM, and any other flow
                            // becomes DO_NOTHING.
                            if (InAppPurchaseManager.PurchaseFlow == InAppPurchaseManager.CURRENTPURCHASEFLOW.ASK_ONECONFIRM)
                            {
                                InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.END_ONECONFIRM;
                            }
                            else if (InAppPurchaseManager.PurchaseFlow == InAppPurchaseManager.CURRENTPURCHASEFLOW.ASK_MULTICONFIRM)
                            {
                                InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.END_MULTICONFIRM;
                            }
                            else
                            {
                                InAppPurchaseManager.PurchaseFlow = InAppPurchaseManager.CURRENTPURCHASEFLOW.DO_NOTHING;
                            }
                            break;
                        /// Oauth - loading the mall list reply messages
                        case -508293182:
                            // An empty item list shows entry 720 with a confirm back to
                            // SetTitleReady. Otherwise the mall store is given the title window
                            // and receives the items, the point total and the verify code.
                            GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
                            A2C_ResponseMallStoreStatus msgmshtus = new A2C_ResponseMallStoreStatus();
                            msgmshtus.Unpack(stream.Data);
                            TitleWnd wndTitle = m_TitleWnd.GetComponent<TitleWnd>();
                            if (msgmshtus.MallItemDatas.Length == 0)
                            {
                                wndTitle.m_TipWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                wndTitle.m_TipWnd.name = "WarningWnd";
                                wndTitle.m_TipWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                wndTitle.m_TipWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(720u).pString;
                                wndTitle.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.scriptWithMethodToInvoke = wndTitle;
                                wndTitle.m_TipWnd.GetComponent<CommonWnd>().m_ButtonConfirm.methodToInvoke = "SetTitleReady";
                                wndTitle.m_TipWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                            }
                            else
                            {
                                GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall.m_TitleWnd = m_TitleWnd.GetComponent<TitleWnd>();
                                GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall.OnDataReceived(msgmshtus.MallItemDatas, msgmshtus.nCurrentPoint, msgmshtus.pVerifyCode);
                            }
                            break;
                        /// login reply messages
                        case -1177828227:
                            {
                                ResponseLogin msgLogin = new ResponseLogin();
                                msgLogin.Unpack(stream.Data);
                                // The account login opens no point store: the login that the
                                // mall's "To title" started ends both shop flags here.
                                GData.bTryMallStore = false;
                                GData.bInMallStore = false;
                                //Login failed
                                if (msgLogin.is_succeeded == false)
                                {
                                    // A failed login goes back to the login page (hidden while the
                                    // mall's login ran) and closes the connection through BackToTitle.
                                    m_TitleWnd.GetComponent<TitleWnd>().BackToTitle();
                                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    chatWnd.name = "WarningWnd";
                                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    chatWnd.GetComponent<UIButton>().Text = "Login Failed!";
                                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                }
                                //Successful login
                                else
                                {
                                    // The window fills its character list from the reply, and the
                                    // step stays at WaitLoginUpDate.
                                    m_TitleWnd.GetComponent<TitleWnd>().UpdateCharList(msgLogin);
                                }
                            }
                            break;
                        /// was verified login reply messages
                        case -110148270:
                            {
                                // On failure, this task's BackToTitle resets the connection and
                                // clears the step before the warning. On success, the server's new
                                // token replaces the stored one before anything else runs.
                                E2C_ResponseOauthLogin msgOauthLogin = new E2C_ResponseOauthLogin();
                                msgOauthLogin.Unpack(stream.Data);
                                //Login failed
                                if (msgOauthLogin.is_succeeded == false)
                                {
                                    BackToTitle();
                                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    chatWnd.name = "WarningWnd";
                                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    chatWnd.GetComponent<UIButton>().Text = "Login Failed!";
                                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                }
                                //Successful login
                                else
                                {
                                    Oblefen.OblefenOauth.OblefenOauth.OverrideLoginToken(msgOauthLogin.pNewLoginToken);
                                    TitleWnd wnd = m_TitleWnd.GetComponent<TitleWnd>();

                                    // When the login was started to reach the mall, the flag is
                                    // cleared, the connection reset and the mall opened. Title
                                    // music from entry 3302 plays only when that entry exists and
                                    // is non-empty, and ushort.Parse throws if its text is not a
                                    // number. The character list is updated in both cases.
                                    if (GData.bTryMallStore)
                                    {
                                        GData.bTryMallStore = false;
                                        GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
                                        wnd.CallMallStore();
                                        Oblefen.GameData._STRINGDATA_ strdAudioTitle = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3302u);
                                        if (strdAudioTitle != null && !string.IsNullOrEmpty(strdAudioTitle.pString))
                                            GData.PlayBGM(ushort.Parse(strdAudioTitle.pString));
                                    }
                                    wnd.UpdateCharList(msgOauthLogin);
                                }
                            }
                            break;
                        /// reply messages the map login
                        case -1217623541:
                            {
                                // Only failure is handled: a disconnect packet is posted, then
                                // BackToTitle resets the connection and shows the warning. On
                                // success nothing happens here, and the game-status reply moves
                                // the task on. This case returns null directly, as the end of the
                                // method would.
                                ResponseMapLogin msg3 = new ResponseMapLogin();
                                msg3.Unpack(stream.Data);
                                //Login failed
                                if (msg3.is_succeeded == false)
                                {
                                    CMD_Disconnect cmd2 = new CMD_Disconnect();
                                    NetworkTask.PostPacket(cmd2);
                                    BackToTitle();
                                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    chatWnd.name = "WarningWnd";
                                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    chatWnd.GetComponent<UIButton>().Text = "Map Login Failed!";
                                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));

                                }
                            }
                            return null;
                            #endregion

                            #region request character list response message
                            /// district list to request the server is activated reply messages
                        case -788501503:
                            {
                                // Each area list reply is answered with an entry-area request
                                // built with no fields taken from the reply.
                                ResponseAreaList msgArea = new ResponseAreaList();
                                msgArea.Unpack(stream.Data);
                                RequestEntryArea area = new RequestEntryArea();
                                NetworkTask.PostPacket(area);
                            }
                            break;

                        /// response request
                        case 612427321:
                            {
                                // The reply carries a slot index and base info, and only that slot
                                // of the window's character list is updated.
                                ResponseCreateChar msg7 = new ResponseCreateChar();
                                msg7.Unpack(stream.Data);
                                m_TitleWnd.GetComponent<TitleWnd>().UpdateCharListByIndex(msg7.cCharIndex, msg7.charBaseInfo);
                            }
                            break;

                        /// delete a reply role
                        case 420748115:
                            {
                                // A warning with entry 1095 is shown only when cAct is 1; any
                                // other value shows nothing.
                                ResponseDeleteCharFailed msgDelete = new ResponseDeleteCharFailed();
                                msgDelete.Unpack(stream.Data);

                                if (msgDelete.cAct == 1)
                                {
                                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    chatWnd.name = "WarningWnd";
                                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(1095u).pString;
                                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                }
                            }
                            break;
                        #endregion

                        #region enter the map server
                        /// to start enter the server-side message of response
                        case -2124816435:
                            {
                                // The step is switched to ConnectMapIdleUpDate before the port
                                // check, in both branches. A non-zero port is stored in
                                // FieldTask's statics along with the IP, and a reconnect to that
                                // host is posted. Port 0 is treated as failure: the window returns
                                // to its start state and entry 3402 is shown.
                                SetLateUpdateHandler(LateUpdateType.ConnectMapIdleUpDate);
                                ResponseEntryArea msgEntry = new ResponseEntryArea();
                                msgEntry.Unpack(stream.Data);
                                if (msgEntry.wPort != 0)
                                {
                                    FieldTask.g_pIP = msgEntry.pIP;
                                    FieldTask.g_wPort = msgEntry.wPort;
                                    GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_Reconnect, new MessageObject_ConnectServer(msgEntry.pIP, msgEntry.wPort, 10.0f));
                                }
                                else
                                {
                                    m_TitleWnd.GetComponent<TitleWnd>().BackToTitle();
                                    GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                    chatWnd.name = "WarningWnd";
                                    chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                    chatWnd.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3402u).pString;
                                    chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                }

                            }
                            break;
                        /// the map server to enter the server-side message of response
                        case 345243579:
                            {
                                // Enters the field, then sends the status to FieldTask to create
                                // the map, create the player's avatar and give control to the
                                // character ID, in that order. PreExit ends the title screen last.
                                ResponseCurrentGameStatus msgStatus = new ResponseCurrentGameStatus();
                                msgStatus.Unpack(stream.Data);
                                GData.gameMainObject.FieldEnter(null);
                                GData.SendMessage(TaskType.FieldTask, FieldTask.Message_CreateFieldMap, msgStatus);
                                GData.SendMessage(TaskType.FieldTask, FieldTask.Message_SelfAvatarCreate, msgStatus);
                                GData.SendMessage(TaskType.FieldTask, FieldTask.Message_SetContorol, msgStatus.characterInfo.id);
                                PreExit();
                            }
                            break;
                        #endregion

                        #region chat message
                        case -610967690:
                            {
                                // Picks the text. A zero note ID, or an ID with no string entry,
                                // shows the first parameter as it is. A found entry with no
                                // parameters shows its text, and with parameters string.Format
                                // fills them in; for example, entry text "{0} joined" with Params
                                // ["X"] shows "X joined".
                                E2C_SendNoteTitle msgNote = new E2C_SendNoteTitle();
                                msgNote.Unpack(stream.Data);

                                string showVal = null;
                                Oblefen.GameData._STRINGDATA_ strdChat = null;
                                if (msgNote.uNoteID != 0)
                                {
                                    strdChat = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(msgNote.uNoteID);
                                }

                                if (null == strdChat)
                                {
                                    showVal = msgNote.Params[0];
                                }
                                else
                                {
                                    if (msgNote.Params.Length == 0)
                                    {
                                        showVal = strdChat.pString;
                                    }
                                    else if (msgNote.Params.Length >= 1)
                                    {
                                        showVal = string.Format(strdChat.pString, msgNote.Params);
                                    }
                                }

                                GameObject chatWnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                                chatWnd.name = "WarningWnd";
                                chatWnd.transform.parent = ((UnityEngine.Component)GData.gameMainObject.guiController.guiCamera).transform;
                                chatWnd.GetComponent<UIButton>().Text = showVal;
                                chatWnd.GetComponentInChildren<SpriteText>().SetColor(new UnityEngine.Color(1.0f, 0.59607846f, 0.0f, 1.0f));
                                // The only warning given an explicit position, (0, 0, -400), after
                                // parenting.
                                chatWnd.transform.position = new UnityEngine.Vector3(0, 0, -400);

                            }
                            break;
                        #endregion

                        #region create angle
                        /// testing role nicknames
                        case 967721380:
                            {
                                // The check window is loaded once and kept in title.m_CheckObject,
                                // so later checks reuse it. TOO_LONG, Blocked and INVALID show
                                // entry 3502 and enable Cancel. Yes shows 3503 and enables both
                                // buttons, with Confirm calling CreateCharNextStep on the title
                                // window. A missing entry gives empty text, and any other result
                                // leaves the window as it was.
                                E2C_CreateNameCheck msgName = new E2C_CreateNameCheck();
                                msgName.Unpack(stream.Data);
                                E2C_CreateNameCheck.NAMERESULT res = (E2C_CreateNameCheck.NAMERESULT)msgName.cResult;
                                TitleWnd title = m_TitleWnd.GetComponent<TitleWnd>();
                                if (null == title.m_CheckObject)
                                    title.m_CheckObject = GData.dataLoadManager.LoadObjectWithCopy("CommonWndEx", "Data/GUI/CommonWnd/");
                                CommonWndEx wnd = title.m_CheckObject.GetComponent<CommonWndEx>();
                                switch (res)
                                {
                                    case E2C_CreateNameCheck.NAMERESULT.TOO_LONG:
                                    case E2C_CreateNameCheck.NAMERESULT.Blocked:
                                    case E2C_CreateNameCheck.NAMERESULT.INVALID:
                                        Oblefen.GameData._STRINGDATA_ strdCheckFail = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3502u);
                                        UIButton esText = title.m_CheckObject.GetComponent<UIButton>();
                                        esText.Text = strdCheckFail == null ? string.Empty : strdCheckFail.pString;
                                        wnd.setCancelButtonEnable();
                                        break;
                                    case E2C_CreateNameCheck.NAMERESULT.Yes:
                                        Oblefen.GameData._STRINGDATA_ strdCheckOk = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3503u);
                                        UIButton esTex2t = title.m_CheckObject.GetComponent<UIButton>();
                                        esTex2t.Text = strdCheckOk == null ? string.Empty : strdCheckOk.pString;
                                        wnd.setConfirmButtonEnable();
                                        wnd.m_ButtonConfirm.scriptWithMethodToInvoke = title;
                                        wnd.m_ButtonConfirm.methodToInvoke = "CreateCharNextStep";
                                        wnd.setCancelButtonEnable();
                                        break;
                                }
                            }
                            break;
                        #endregion

                        // For IOS Android
                        case -1486977350:
                            // Passes the return code straight to the title window.
                            E2C_InputInviteCode msgCodeReturn = new E2C_InputInviteCode();
                            msgCodeReturn.Unpack(stream.Data);
                            m_TitleWnd.GetComponent<TitleWnd>().ResponseInviteCode(msgCodeReturn.cReturn);
                            break;

                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns to the start state: resets the connection, clears the poll step, then shows the
        /// start button and hides the character creation and list windows. The null check lets it
        /// run after PreExit has destroyed the window; the reset and step clear still happen then.
        /// </summary>
        public void BackToTitle()
        {
            GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);

            //Return to title animation
            SetLateUpdateHandler(LateUpdateType.Null);
            if (null != m_TitleWnd)
            {
                TitleWnd script = m_TitleWnd.GetComponent<TitleWnd>();
                script.m_StartButton.SetActive(true);
                script.m_CreateCharWnd.SetActive(false);
                script.m_CharListWnd.SetActive(false);
            }
        }

        /// <summary>
        /// Waits for the reconnect during a character change. On Connected it switches to
        /// WaitLoginUpDate before sending, so the change packet goes out once, carrying the login
        /// ID from FieldTask. Any other status is polled as the login's connect is, so a failed
        /// connect returns to the title with its warning.
        /// </summary>
        private void WaitForChangeCharacter()
        {
            NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
            switch (networkTask.ConnectStatus)
            {
                /// characters have been successfully switched
                case ConnectStatus.Connected:

                    /// identity verification
                    SetLateUpdateHandler(LateUpdateType.WaitLoginUpDate);
                    C2E_ChangeCharacter msg = new C2E_ChangeCharacter()
                    {
                        uLoginID = FieldTask.g_LoginID
                    };
                    NetworkTask.PostPacket(msg);
                    break;
                default:
                    ConnectIDLEUpDate();
                    break;
            }
        }

        /// <summary>
        /// Maps each LateUpdateType to its step method, and Null clears the step. A value outside
        /// the enum matches no case and leaves the current step in place. When this is called from
        /// inside a step, the new step first runs on the next frame.
        /// </summary>
        public void SetLateUpdateHandler(LateUpdateType type)
        {
            switch (type)
            {
                case LateUpdateType.Null:
                    lateUpdateHandler = null;
                    break;
                case LateUpdateType.preLogin:
                    lateUpdateHandler = preLogin;
                    break;
                case LateUpdateType.MallActive:
                    lateUpdateHandler = ConnectMallIDLEUpdate;
                    break;
                case LateUpdateType.WaitLoginUpDate:
                    lateUpdateHandler = WaitLoginUpDate;
                    break;
                case LateUpdateType.preLoginMap:
                    lateUpdateHandler = preLoginMap;
                    break;
                case LateUpdateType.ConnectIDLEUpDate:
                    lateUpdateHandler = ConnectIDLEUpDate;
                    break;
                case LateUpdateType.ConnectMapIdleUpDate:
                    lateUpdateHandler = ConnectMapIdleUpDate;
                    break;
                case LateUpdateType.WaitForChangeCharacter:
                    lateUpdateHandler = WaitForChangeCharacter;
                    break;
            }
        }
    }
}
