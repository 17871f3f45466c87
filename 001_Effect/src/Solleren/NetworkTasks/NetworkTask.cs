/*
 * Connects one TCP endpoint to the game's task-message system. Outgoing packets and connection
 * commands arrive through HandleMessage. Incoming byte arrays become typed protocol objects and go
 * on to the login, title or field task. The task owns a TcpEndPoint whose Connected,
 * BinaryReceived, Excepted and Disconnected events call back into this class and update
 * ConnectStatus. Once a connect-type message has been handled, OnCycle points at NormalUpdate, so
 * every LateUpdate calls Think on the current endpoint, while received bytes flow RecvBinary to
 * DeliveryPacket, which switches on the protocol ID; the current-game-status reply alone detours
 * through a screen fade and, for part-download builds, a coroutine that waits for asset bundles
 * before the field is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Solleren.Tasks;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.FieldTasks;
using Solleren.Debug;
using Solleren.Debug.Loggers;

using Solleren.FadeTasks;

using Solleren.Tasks.Base;
using Solleren.NetworkTasks.GameClient.LoginServer;

using Solleren.NetworkTasks;
using Solleren.NetworkTasks.GameClient.GameServer;

using GameProtocols = Solleren.Network.Protocols;

namespace Solleren.NetworkTasks
{
	/// <summary>
	/// NetworkTask.
	/// </summary>
	public class NetworkTask: Solleren.Tasks.Base.Task
	{
		/// <summary>
		/// Message IDs this task answers in HandleMessage, alongside the global send-packet
		/// message. Connect, Reconnect and CheckConnect expect a MessageObject_ConnectServer in
		/// Param, while ResetConnect and Disconnect ignore Param.
		/// </summary>
		public const int MessageHandle_Connect = 20000;
		public const int MessageHandle_Reconnect = 20001;
        public const int MessageHandle_ResetConnect = 20002;
        public const int MessageHandle_Disconnect = 20003;
        public const int MessageHandle_CheckConnect = 20004;

		/// <summary>
		/// Signature of the per-frame hook kept in OnCycle; LateUpdate calls whatever it points at,
		/// with no arguments.
		/// </summary>
		private delegate void delegateOnCycle();

		/// <summary>
		/// The net.
		/// </summary>
	    private TcpEndPoint net;
		
		/// <summary>
		/// The on cycle.
		/// </summary>
		private delegateOnCycle OnCycle;
		
		/// <summary>
		/// Gets the connect status.
		/// </summary>
		/// <value>
		/// The connect status.
		/// </value>
		public ConnectStatus ConnectStatus {get; private set;}

		/// <summary>
		/// Initializes a new instance of the <see cref="Solleren.NetworkTasks.NetworkTask"/> class.
		/// </summary>
		/// <param name="priority">Priority.</param>
		public NetworkTask(int priority)
			:base(TaskType.NetworkTask, priority)
		{
			// Handlers are attached right after creation. Reconnect and ResetConnect repeat the
			// same four subscriptions when they replace this endpoint, and an endpoint without
			// them would report nothing back to this task.
			net = new TcpEndPoint();
			net.Connected+=new EventHandler<ConnectedEventArgs>(OnConnect);
			net.BinaryReceived+=new EventHandler<BinaryReceivedEventArgs>(OnRecvBinary);
			net.Excepted+=new EventHandler<ExceptionEventArgs>(OnException);
			net.Disconnected+=new EventHandler<DisconnectedEventArgs>(OnDisconnect);
			
			// OnCycle starts null, so until a connect-type message arrives LateUpdate does nothing
			// and the endpoint gets no per-frame Think; ConnectStatus starts at IDLE.
			OnCycle = null;
			ConnectStatus = ConnectStatus.IDLE;
		}
		
		#region Task
		/// <summary>
		/// Runs the current cycle hook once per frame; the null check covers the time before the
		/// first Connect, Reconnect or CheckConnect message.
		/// </summary>
		public override void LateUpdate()
		{
			if(null!=OnCycle) OnCycle();
		}
        #endregion
        #region NetEvent
        /// <summary>
        /// Maps the endpoint's connect result onto ConnectStatus. Success gives Connected, Canceled
        /// gives DisConnected, and Timeout gives FaileConnect and also closes the endpoint. Any
        /// other result value leaves the status as it was, which after a connect message is
        /// Connecting.
        /// </summary>
        public void OnConnect(object sender, ConnectedEventArgs e)
		{
			UnityLogger.Instance.Notice("OnConnect:"+e.result);
			//通知NetworkTask连线结果
			switch (e.result)
			{
			case ConnectedResult.Success:
				ConnectStatus = ConnectStatus.Connected;
				break;
			case ConnectedResult.Canceled:
				ConnectStatus = ConnectStatus.DisConnected;
				break;
			case ConnectedResult.Timeout:
				ConnectStatus = ConnectStatus.FaileConnect;
				// Only the timeout branch calls CloseConnect; the Canceled branch changes the
				// status and nothing else.
				net.CloseConnect();
				break;
			}

		}

	    /// <summary>
	    /// An error code of 0 is recorded as DisConnected, and any non-zero code, positive or
	    /// negative, as FaileConnect. OnCycle is not touched, so Think keeps running each frame
	    /// after a disconnect.
	    /// </summary>
	    public void OnDisconnect(object sender, DisconnectedEventArgs e)
		{
			UnityLogger.Instance.Notice("disconnected from server");
			//连线Lose
			if(e.errorcode == 0){
				ConnectStatus = ConnectStatus.DisConnected;
			}else{
				ConnectStatus = ConnectStatus.FaileConnect;
			}
		}

	    /// <summary>
	    /// Takes the byte array out of the event and hands it to RecvBinary, which does the work.
	    /// </summary>
	    public void OnRecvBinary(object sender, BinaryReceivedEventArgs e)
		{
			RecvBinary(e.binary);
		}

		/// <summary>
		/// Public entry point for raw bytes. UnpackProtocolID reads the ID out of the bytes, and
		/// Data keeps the whole array, so each typed packet's Unpack in DeliveryPacket later reads
		/// from that same full array. Bytes pushed in here by other code are dispatched exactly
		/// like bytes the socket received.
		/// </summary>
		public void RecvBinary(byte[] binary)
		{
			ProtocolBase pack = new ProtocolBase();
			
			pack.ID = ProtocolBase.UnpackProtocolID(binary);
			pack.Data = binary;
			
			DeliveryPacket(ref pack);
		}
	    /// <summary>
	    /// Endpoint exceptions are only logged and ConnectStatus and OnCycle stay as they are. An
	    /// error therefore shows in the status only if the endpoint also raises Disconnected or a
	    /// failed Connected.
	    /// </summary>
	    public void OnException(object sender, ExceptionEventArgs e)
		{
			//通知NetworkTask.Error
			UnityLogger.Instance.Notice("network task: error");
		}
        #endregion
        #region CycleHandlers
		/// <summary>
		/// Normals the update.
		/// Evrey Frame out Network Job
		/// </summary>
		private void NormalUpdate()
		{
			// The only per-frame call on the endpoint. Because net is read at call time, after
			// Reconnect or ResetConnect it reaches the new endpoint, not the one that was current
			// when OnCycle was set.
			net.Think();
		}
        #endregion
        #region NetOperations
        /// <summary>
        /// Handles messages addressed to this task. Only GlobalMessage_SendPacket can return a
        /// value, the result of net.SendProtocol. Every other message returns null, and so does a
        /// send made before any connect-type message; unknown IDs fall through the switch and
        /// return null too.
        /// </summary>
        public override object HandleMessage(Message msg)
		{
            // With the patch manager's debug flag off, no log string is built for each message.
            if (GData.PatchManager.m_bDebugLog)
            {
                // 本番ビルド時にコメントにするなど特徴的なログ
                UnityEngine.Debug.Log("NetworkTask.HandleMessage:" + msg.ID);
            }
			switch (msg.ID)
			{
			case Message.GlobalMessage_SendPacket:
				{
					// Param must be a ProtocolBase: any other type throws InvalidCastException
					// here, while null passes the cast and reaches SendProtocol as null.
					ProtocolBase pack = (ProtocolBase)msg.Param;
					// The delegate comparison is true once a connect-type message has set OnCycle
					// to this instance's NormalUpdate. Nothing in this class sets OnCycle back to
					// null, so after the first connect this check stays true through disconnects
					// and endpoint replacements.
					if(OnCycle==NormalUpdate) return net.SendProtocol(pack);
				}
				break;
			case MessageHandle_Connect:
				{
					// Param must be a MessageObject_ConnectServer carrying ipaddress, port and a
					// timeout in seconds.
					MessageObject_ConnectServer objServer = (MessageObject_ConnectServer)msg.Param;
					
					UnityLogger.Instance.Notice("start connecting to server");
					// Status is set before StartConnect, so a result that OnConnect reports later,
					// even during the call itself, overwrites Connecting instead of being
					// overwritten by it.
					ConnectStatus = ConnectStatus.Connecting;
					
					// The timeout goes from seconds to milliseconds and is truncated toward zero:
					// 5.0f becomes 5000, 2.5f becomes 2500, and 0.0009f becomes 0.
					net.StartConnect(objServer.ipaddress,objServer.port,(int)(objServer.timeout*1000.0f));
					// From here on LateUpdate calls NormalUpdate every frame, and the send-packet
					// case lets packets through.
					OnCycle = NormalUpdate;
				}
				break;
			// Tears down the current endpoint, replaces it with a fresh one and connects the
			// replacement, all within one message.
			case MessageHandle_Reconnect:
				{
					// NetWorkTaskの再生成
					net.CloseConnect();
					// The old endpoint gets one Think right after CloseConnect and is then
					// dropped. Its four handlers are not unsubscribed, so anything it still raises
					// lands in this task's handlers and can change ConnectStatus.
					net.Think();

					// The replacement needs the same four subscriptions as in the constructor; a
					// handler left out here would stop firing after a reconnect.
					net = new TcpEndPoint();
			        net.Connected+=new EventHandler<ConnectedEventArgs>(OnConnect);
			        net.BinaryReceived+=new EventHandler<BinaryReceivedEventArgs>(OnRecvBinary);
			        net.Excepted+=new EventHandler<ExceptionEventArgs>(OnException);
			        net.Disconnected+=new EventHandler<DisconnectedEventArgs>(OnDisconnect);
					
					// Param is cast only after the endpoint is replaced, so a wrong Param type
					// throws with the old connection already closed and net holding an unconnected
					// endpoint.
					MessageObject_ConnectServer objServer = (MessageObject_ConnectServer)msg.Param;
					
					UnityLogger.Instance.Notice("start connecting to server");
					// Status goes to Connecting before the new attempt, for the same ordering
					// reason as in the Connect case.
					ConnectStatus = ConnectStatus.Connecting;
					
					net.StartConnect(objServer.ipaddress,objServer.port,(int)(objServer.timeout*1000.0f));
					OnCycle = NormalUpdate;
					
				}
				break;
            // Replaces the endpoint exactly like Reconnect but starts no connection. ConnectStatus
            // and OnCycle keep their earlier values, so LateUpdate may still call Think on the
            // new, unconnected endpoint and the send case still lets packets through.
            case MessageHandle_ResetConnect:
                {
                    // NetWorkTaskの再生成
                    net.CloseConnect();
                    net.Think();

                    net = new TcpEndPoint();
                    net.Connected += new EventHandler<ConnectedEventArgs>(OnConnect);
                    net.BinaryReceived += new EventHandler<BinaryReceivedEventArgs>(OnRecvBinary);
                    net.Excepted += new EventHandler<ExceptionEventArgs>(OnException);
                    net.Disconnected += new EventHandler<DisconnectedEventArgs>(OnDisconnect);
                }
                break;
			// Closes the current endpoint and gives it one Think but keeps it as net.
			// ConnectStatus changes only if the endpoint then raises Disconnected or Connected,
			// and OnCycle stays on NormalUpdate.
			case MessageHandle_Disconnect:
				{
					net.CloseConnect();
					net.Think();
				}
				break;
            // Same steps as Connect: same Param type, status set to Connecting, timeout converted
            // to milliseconds and OnCycle set to NormalUpdate. It uses the existing endpoint
            // without replacing it.
            case MessageHandle_CheckConnect:
                {
                    MessageObject_ConnectServer objServer = (MessageObject_ConnectServer)msg.Param;

                    UnityLogger.Instance.Notice("start connecting to server");
                    ConnectStatus = ConnectStatus.Connecting;

                    net.StartConnect(objServer.ipaddress, objServer.port, (int)(objServer.timeout * 1000.0f));
                    OnCycle = NormalUpdate;
                }
                break;
            }
			// Reached by every case except a permitted send, including the send case when OnCycle
			// is not NormalUpdate.
			return null;
		}
		
		/// <summary>
		/// Posts the packet.
		/// </summary>
		/// <returns>The packet.</returns>
		/// <param name="protocolBase">Protocol base.</param>
		public static object PostPacket(ProtocolBase protocolBase)
		{
			// Static helper for code that holds no reference to this task. It posts the packet as
			// the Param of GlobalMessage_SendPacket to the NetworkTask, where HandleMessage casts
			// it back and sends it, and returns whatever GData.PostMessage returns.
			return GData.PostMessage(TaskType.NetworkTask,Message.GlobalMessage_SendPacket,protocolBase);
		}
		
		/// <summary>
		/// Deliverys the packet.
		/// proc rcv data 
		/// </summary>
		/// <param name="protocolBase">Protocol base.</param>
		private void DeliveryPacket(ref ProtocolBase protocolBase)
		{
            if (GData.PatchManager.m_bDebugLog)
            {
                // 本番ビルド時にコメントにするなど特徴的なログ
                UnityEngine.Debug.Log("NetworkTask.protocolBase:" + protocolBase.ID);
            }

			// Routes by protocol ID alone, in three patterns. Most field packets are unpacked into
			// their typed class and sent to FieldTask under a message for that packet. The OAuth
			// packets are unpacked and sent to WelsazaLoginTask under one shared message. Title
			// packets are sent as the ProtocolBase itself to DummyTitleTask, so that task receives
			// Data still packed. A protocol without a case ends in the default branch and is
			// dropped after a log line.
			switch(protocolBase.ID)
			{
                #region GameStatus
                // Server Tiem Data
                case PRT_ResponseCurrentGameStatus.ID:
                    {
                        // パッチの種類によって動作の変更
                        switch (GData.PatchManager.PatchType)
                        {
                            // For PART_DOWNLOAD the packet is unpacked here once, only to find the
                            // zone's stage data and queue its music and prefab bundles.
                            // RecvResponseCurrentGameStatus unpacks the same bytes again later.
                            case PatchManager.PATCHTYPE.PART_DOWNLOAD:
                                {
                                    // フィールドアセットが未DLならばAssetBundleのロードをはさみ
                                    GameProtocols.GameClient.GameServer.ResponseCurrentGameStatus pak = new GameProtocols.GameClient.GameServer.ResponseCurrentGameStatus();
                                    pak.Unpack(protocolBase.Data);

                                    // Only the low 16 bits of zone_id pick the stage: zone_id
                                    // 131077 (2 × 65536 + 5) looks up key 5.
                                    Oblefen.GameData._STAGEDATA_ fd = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STAGEDATA_>.GetData((uint)pak.zone_id % 65536);
                                    // Whether or not stage data is found, the 0.25-second fade to
                                    // black and the asset-bundle wait after this block always run,
                                    // passing the untouched ProtocolBase on to the callback.
                                    if (null != fd)
                                    {
                                        bool bLoadReq = false;

                                        uint prefeb = fd.uPrefeb;
                                        uint music = fd.uMusic;
                                        //子供対応するならDCAの部分は調整の必要
                                        music -= 100;

                                        // The music bundle name is the stage's music value minus
                                        // 100 with "000" in front: uMusic 105 gives "0005" and
                                        // uMusic 142 gives "00042". Because music is a uint, a
                                        // value below 100 wraps around, so 99 becomes 4294967295
                                        // and the name "0004294967295". bLoadReq records whether
                                        // either AddABStream call returned true.
                                        if (GData.dataLoadManager.AddABStream("000" + music.ToString()))
                                        {
                                            bLoadReq = true;
                                        }
                                        // The prefab bundle name is the plain decimal form of
                                        // uPrefeb, with no prefix.
                                        if (GData.dataLoadManager.AddABStream(prefeb.ToString()))
                                        {
                                            bLoadReq = true;
                                        }
                                        // The loading animation is shown at most once per packet,
                                        // and only when at least one AddABStream call returned
                                        // true. DelayTillAssetBundleLoaded closes it whether or
                                        // not it was shown.
                                        if (bLoadReq)
                                        {
                                            GData.dataLoadManager.DisplayLoadingAnime();
                                        }
                                    }

                                    //ロード完了待ち
                                    LiteFade.FadeOut(0.25f, Color.black, RecvResponseCurrentGameStatusTillAssetBundleLoaded, protocolBase);
                                }
                                break;
                            // ALL_DOWNLOAD and any other patch type skip the bundle queueing and
                            // the wait. After the same 0.25-second fade to black, the callback
                            // builds the field straight from the packet.
                            case PatchManager.PATCHTYPE.ALL_DOWNLOAD:
                            default:
                                {
                                    LiteFade.FadeOut(0.25f, Color.black, RecvResponseCurrentGameStatus, protocolBase);
                                }
                                break;
                        }
                    }
					break;
                #endregion
                #region OAuth
                // OAuth replies reach WelsazaLoginTask already unpacked, all three under the same
                // Message_Protocol, so the message ID alone does not say which reply arrived.
                case PRT_ResponseWebOauth.ID:
                    {
					    GameProtocols.GameClient.GameServer.A2C_ResponseWebOauth pak = new GameProtocols.GameClient.GameServer.A2C_ResponseWebOauth();
					    pak.Unpack(protocolBase.Data);

						GData.SendMessage(Solleren.Tasks.Base.TaskType.WelsazaLoginTask,Oblefen.WelsazaLoginTask.WelsazaLoginTask.Message_Protocol,pak);
					}
					break;
                case PRT_ResponseOauthLogin.ID:
					{
					    GameProtocols.GameClient.GameServer.A2C_ResponseOauthLogin pak = new GameProtocols.GameClient.GameServer.A2C_ResponseOauthLogin();
					    pak.Unpack(protocolBase.Data);

						GData.SendMessage(Solleren.Tasks.Base.TaskType.WelsazaLoginTask,Oblefen.WelsazaLoginTask.WelsazaLoginTask.Message_Protocol,pak);
					}
					break;
                case PRT_RequestOauthCheckActive.ID:
					{
					    GameProtocols.GameClient.GameServer.A2Cr_RequestOauthCheckActive pak = new GameProtocols.GameClient.GameServer.A2Cr_RequestOauthCheckActive();
					    pak.Unpack(protocolBase.Data);

						GData.SendMessage(Solleren.Tasks.Base.TaskType.WelsazaLoginTask,Oblefen.WelsazaLoginTask.WelsazaLoginTask.Message_Protocol,pak);
					}
					break;
                #endregion

				#region Title
				// account info 
                case PRT_E2C_AccountNickInfoEx.ID:
                // These account and bank packets share one case body and are sent on as the raw
                // ProtocolBase, like the other title cases below.
                case PRT_E2C_AccountNickInfo.ID:
                case PRT_E2C_AccountBankRelease.ID:
                case PRT_E2C_AccountBankMigration.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                // Card pack, character create and delete, beginner description, signup, signup
                // reset, chat info and cabinet cases all take the same raw route to the title
                // task, each under TitleTask.Message_Protocol.
                case PRT_E2C_ResponseCardPackItem.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                case PRT_E2C_CharacterCreate.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                // 再ログイン結果
                case PRT_ResponseRelogin.ID:
                    {
                        // The relogin result is the one packet in the title region that is
                        // unpacked and sent to FieldTask instead of the title task.
                        Solleren.Network.Protocols.GameClient.GameServer.ResponseRelogin pak = new Solleren.Network.Protocols.GameClient.GameServer.ResponseRelogin();
                        pak.Unpack(protocolBase.Data);

                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseReLogin, pak);
                    }
                    break;
                case PRT_E2C_CharacterDelete.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                // task beginner description 
                case PRT_PBEGINNER_DESC.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                case PRT_E2C_Signup.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                case PRT_E2C_SignupReset.ID:
					GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					break;
                case PRT_S2Cr_RequestChatInfo.ID:
                    GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask, Solleren.Title.TitleTask.Message_Protocol, protocolBase);
                    break;
                case PRT_N2Cr_CabinetInformation.ID:
                    GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask, Solleren.Title.TitleTask.Message_Protocol, protocolBase);
                    break;
				#endregion
				
                #region Field
				#region Notice
                // Chat messages are only logged and reach no other task.
                case PRT_ChatMessage.ID:
                    {

                        UnityLogger.Instance.Notice("chat message received");
                    }
                    break;
                #endregion

                #region Character
                // Each character update gets a fresh packet object, filled by Unpack from the full
                // byte array, and goes to FieldTask. The class unpacked and the FieldTask message
                // ID are paired per case, and a mismatched pair would hand FieldTask an object of
                // a type other than the one its message names.
                case PRT_S2C_MoveToward.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushMove pak = new GameProtocols.GameClient.GameServer.PushMove();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_Move, pak);
                    }
                    break;
                case PRT_S2C_MoveAccurate.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushMoveAcc pak = new GameProtocols.GameClient.GameServer.PushMoveAcc();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_MoveAcc, pak);
                    }
                    break;
                // Every stat update (HP, MP, OCP, loyalty, level, experience, job and so on) has
                // its own packet class and its own FieldTask message, so FieldTask sees which stat
                // changed from the message ID.
                case PRT_S2C_UpdateHp.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateHP pak = new GameProtocols.GameClient.GameServer.PushUpdateHP();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateHP, pak);
                    }
                    break;
                case PRT_S2C_UpdateMp.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateMP pak = new GameProtocols.GameClient.GameServer.PushUpdateMP();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateMP, pak);
                    }
                    break;
                case PRT_S2C_UpdateOcp.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateOCP pak = new GameProtocols.GameClient.GameServer.PushUpdateOCP();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateOCP, pak);
                    }
                    break;
                case PRT_S2C_UpdateLoyalty.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateLoyalty pak = new GameProtocols.GameClient.GameServer.PushUpdateLoyalty();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateLoyalty, pak);
                    }
                    break;
                case PRT_S2C_UpdateBasicPoint.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateBasicPoint pak = new GameProtocols.GameClient.GameServer.PushUpdateBasicPoint();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateBasicPoint, pak);
                    }
                    break;
                case PRT_S2C_UpdateLevel.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateLevel pak = new GameProtocols.GameClient.GameServer.PushUpdateLevel();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateLevel, pak);
                    }
                    break;
                case PRT_S2C_UpdateExp.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateExp pak = new GameProtocols.GameClient.GameServer.PushUpdateExp();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateExp, pak);
                    }
                    break;
                case PRT_S2C_UpdateAp.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateAp pak = new GameProtocols.GameClient.GameServer.PushUpdateAp();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateAp, pak);
                    }
                    break;
                case PRT_S2C_UpdateJobPoint.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateJobPoint pak = new GameProtocols.GameClient.GameServer.PushUpdateJobPoint();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateJobPoint, pak);
                    }
                    break;
                case PRT_S2C_UpdateJobLevel.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateJobLevel pak = new GameProtocols.GameClient.GameServer.PushUpdateJobLevel();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateJobLevel, pak);
                    }
                    break;
                case PRT_S2C_UpdateJob.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateJob pak = new GameProtocols.GameClient.GameServer.PushUpdateJob();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateJob, pak);
                    }
                    break;
                case PRT_S2C_UpdateJobSlot.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateJobSlot pak = new GameProtocols.GameClient.GameServer.PushUpdateJobSlot();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateJobSlot, pak);
                    }
                    break;
                case PRT_S2C_UpdateMagicLevel.ID:
                    {
                        GameProtocols.GameClient.GameServer.UpdateMagicLevel pak = new GameProtocols.GameClient.GameServer.UpdateMagicLevel();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateMagicLevel, pak);
                    }
                    break;
                case PRT_S2C_UpdateEquipment.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateEquipment pak = new GameProtocols.GameClient.GameServer.PushUpdateEquipment();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushUpdateEquipment, pak);
                    }
                    break;
                case PRT_S2C_UpdateJobExp.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateJobExp pak = new GameProtocols.GameClient.GameServer.PushUpdateJobExp();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateJobExp, pak);
                    }
                    break;
                case PRT_S2C_UpdateRebornMap.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateRebornMap pak = new GameProtocols.GameClient.GameServer.PushUpdateRebornMap();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateRebornMap, pak);
                    }
                    break;
                case PRT_S2C_UpdateMonsterLibrary.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdateMonsterLibrary pak = new GameProtocols.GameClient.GameServer.PushUpdateMonsterLibrary();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateMonsterLibrary, pak);
                    }
                    break;
                case PRT_S2C_BeginnerStepFin.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseBeginnerStepFin pak = new GameProtocols.GameClient.GameServer.ResponseBeginnerStepFin();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseBeginnerStepFin, pak);
                    }
                    break;
                case PRT_S2C_SelfEx.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushSelfEx pak = new GameProtocols.GameClient.GameServer.PushSelfEx();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushSelfEx, pak);
                    }
                    break;
                // Pops and depops of other characters, monsters, pets and the player's own pet
                // each use a separate FieldTask message.
                case PRT_S2C_CharacterPop.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCharacterPop pak = new GameProtocols.GameClient.GameServer.PushCharacterPop();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PopNPC, pak);
                    }
                    break;
                case PRT_S2C_CharacterMonsterPop.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCharacterMonsterPop pak = new GameProtocols.GameClient.GameServer.PushCharacterMonsterPop();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PopNPCMonster, pak);
                    }
                    break;
                case PRT_S2C_CharacterPetPop.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCharacterPetPop pak = new GameProtocols.GameClient.GameServer.PushCharacterPetPop();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PopPet, pak);
                    }
                    break;
                case PRT_S2C_CharacterSelfPetPop.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCharacterSelfPetPop pak = new GameProtocols.GameClient.GameServer.PushCharacterSelfPetPop();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PopSelfPet, pak);
                    }
                    break;
                case PRT_S2C_CharacterSelfPetDepop.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCharacterSelfPetDepop pak = new GameProtocols.GameClient.GameServer.PushCharacterSelfPetDepop();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_DepopSelfPet, pak);
                    }
                    break;
                case PRT_S2C_CharacterDepop.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCharacterDepop pak = new GameProtocols.GameClient.GameServer.PushCharacterDepop();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_DepopNPC, pak);
                    }
                    break;
                #endregion
                #region Object
                // Object packets (statics, charge, cast and hit events, talkables, talk, buffs,
                // cooldowns, job changes, emotes, UI switches, photos, quests) follow the same
                // unpack-and-send pattern to FieldTask.
                case PRT_CreateStatic.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCreateStatic pak = new GameProtocols.GameClient.GameServer.PushCreateStatic();
                        pak.Unpack(protocolBase.Data);

                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_CreateStatic, pak);
                    }
                    break;
                case PRT_ThrowChargeTarget.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushChargeTarget pak = new GameProtocols.GameClient.GameServer.PushChargeTarget();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ChargeTarget, pak);
                    }
                    break;
                case PRT_ThrowChargePos.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushChargePos pak = new GameProtocols.GameClient.GameServer.PushChargePos();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ChargePos, pak);
                    }
                    break;
                case PRT_ThrowCastTarget.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCastTarget pak = new GameProtocols.GameClient.GameServer.PushCastTarget();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_CastTarget, pak);
                    }
                    break;
                case PRT_ThrowCastPos.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCastPos pak = new GameProtocols.GameClient.GameServer.PushCastPos();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_CastPos, pak);
                    }
                    break;
                case PRT_ThrowHitTarget.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushHitTarget pak = new GameProtocols.GameClient.GameServer.PushHitTarget();
                        pak.Unpack(protocolBase.Data);

                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_HitTarget, pak);
                    }
                    break;
                case PRT_CreateTalkable.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCreateTalkable pak = new GameProtocols.GameClient.GameServer.PushCreateTalkable();
                        pak.Unpack(protocolBase.Data);

                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_CreateTalkable, pak);
                    }
                    break;
                case PRT_S2C_Talk.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushTalk pak = new GameProtocols.GameClient.GameServer.PushTalk();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushTalk, pak);
                    }
                    break;
                case PRT_S2C_Buff.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushBuff pak = new GameProtocols.GameClient.GameServer.PushBuff();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushBuff, pak);
                    }
                    break;
                case PRT_S2C_Cooldown.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushCooldown pak = new GameProtocols.GameClient.GameServer.PushCooldown();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushCooldown, pak);
                    }
                    break;
                case PRT_S2C_ChangeJob.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushChangeJob pak = new GameProtocols.GameClient.GameServer.PushChangeJob();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushChangeJob, pak);
                    }
                    break;
                case PRT_S2C_Emot.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushEmot pak = new GameProtocols.GameClient.GameServer.PushEmot();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushEmot, pak);
                    }
                    break;
                case PRT_S2C_UISwitch.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUISwitch pak = new GameProtocols.GameClient.GameServer.PushUISwitch();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushUISwitch, pak);
                    }
                    break;
                case PRT_S2C_PlayPhoto.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushPlayPhoto pak = new GameProtocols.GameClient.GameServer.PushPlayPhoto();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushPlayPhoto, pak);
                    }
                    break;
                case PRT_S2C_Quest.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushQuest pak = new GameProtocols.GameClient.GameServer.PushQuest();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushQuest, pak);
                    }
                    break;
                #endregion
                #region Item
                // The quest list case pairs the ID PRT_S2C_QuestListItem with the PushQuestListEx
                // class and the Message_PushQuestListEx message.
                case PRT_S2C_QuestListItem.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushQuestListEx pak = new GameProtocols.GameClient.GameServer.PushQuestListEx();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushQuestListEx, pak);
                    }
                    break;
                case PRT_M2Cc_PushItems.ID:
                    {
                        GameProtocols.GameClient.GameServer.M2Cc_PushItems pak = new GameProtocols.GameClient.GameServer.M2Cc_PushItems();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_M2Cc_PushItems, pak);
                    }
                    break;
                case PRT_UpdateItemStatus.ID:
                    {
                        GameProtocols.GameClient.GameServer.UpdateItemStatus pak = new GameProtocols.GameClient.GameServer.UpdateItemStatus();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateItemStatus, pak);
                    }
                    break;
                case PRT_S2C_UpdateBasicPoints.ID:
                    {
                        GameProtocols.GameClient.GameServer.UpdateBasicPoints pak = new GameProtocols.GameClient.GameServer.UpdateBasicPoints();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_UpdateBasicPoints, pak);
                    }
                    break;
                case PRT_S2C_UpdatePetEx.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushUpdatePetEx pak = new GameProtocols.GameClient.GameServer.PushUpdatePetEx();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushUpdatePetEx, pak);
                    }
                    break;
                case PRT_S2C_Effect.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushEffect pak = new GameProtocols.GameClient.GameServer.PushEffect();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushEffect, pak);
                    }
                    break;
                #endregion
                #region Trade
                case PRT_ResponseTradeStart.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_ResponseTradeStart pak = new GameProtocols.GameClient.GameServer.PRT_ResponseTradeStart();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_ResponseTradeStart, pak);
                    }
                    break;
                case PRT_RequestPushTradeData.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_RequestPushTradeData pak = new GameProtocols.GameClient.GameServer.PRT_RequestPushTradeData();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_RequestPushTradeData, pak);
                    }
                    break;
                case PRT_RequestTradeConfirm.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_RequestTradeConfirm pak = new GameProtocols.GameClient.GameServer.PRT_RequestTradeConfirm();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_RequestTradeConfirm, pak);
                    }
                    break;
                #endregion
                #region UI
                case PRT_S2C_QuestEffect.ID:
                    {
                        GameProtocols.GameClient.GameServer.PushQuestEffect pak = new GameProtocols.GameClient.GameServer.PushQuestEffect();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PushQuestEffect, pak);
                    }
                    break;
                // Shop, exchange, bank and guild-creation replies each reach FieldTask under their
                // own message ID as typed objects.
                case PRT_S2C_ShopOpen.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseShopOpen pak = new GameProtocols.GameClient.GameServer.ResponseShopOpen();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseShopOpen, pak);
                    }
                    break;
                case PRT_S2C_BuyShopItem.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseBuyShopItem pak = new GameProtocols.GameClient.GameServer.ResponseBuyShopItem();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseBuyShopItem, pak);
                    }
                    break;
                case PRT_S2C_ExchangeOpen.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseExchangeOpen pak = new GameProtocols.GameClient.GameServer.ResponseExchangeOpen();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseExchangeOpen, pak);
                    }
                    break;
                case PRT_S2C_Exchange.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseExchange pak = new GameProtocols.GameClient.GameServer.ResponseExchange();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseExchange, pak);
                    }
                    break;
                case PRT_S2C_BankOpen.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseBankOpen pak = new GameProtocols.GameClient.GameServer.ResponseBankOpen();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_ResponseBankOpen, pak);
                    }
                    break;
                case PRT_S2C_OpenCreateGuild.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_OpenCreateGuild pak = new GameProtocols.GameClient.GameServer.PRT_OpenCreateGuild();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_OpenCreateGuild, pak);
                    }
                    break;
                #endregion
                #region Common
                // The map change goes to FieldTask like the other pushes; unlike the game-status
                // response, it triggers no fade and no bundle wait here.
                case PRT_ChangeMap.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_ChangeMap pak = new GameProtocols.GameClient.GameServer.PRT_ChangeMap();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_ChangeMap, pak);
                    }
                    break;
                // A server disconnect packet is not handled inline. It posts
                // MessageHandle_Disconnect back to this task, whose Disconnect case then closes
                // the endpoint and calls Think once; ConnectStatus changes only through the
                // endpoint's later events.
                case PRT_Disconnect.ID:
                    {
                        UnityEngine.Debug.Log("************ PRT_Disconnect ************");
                        GData.PostMessage(Solleren.Tasks.Base.TaskType.NetworkTask, MessageHandle_Disconnect, null);
                    }
                    break;
                case PRT_RequestTargetAction.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_RequestTargetAction pak = new GameProtocols.GameClient.GameServer.PRT_RequestTargetAction();
                        pak.Unpack(protocolBase.Data);

                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_RequestTargetAction, pak);
                    }
                    break;

                case PRT_ResponseTargetAction.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_ResponseTargetAction pak = new GameProtocols.GameClient.GameServer.PRT_ResponseTargetAction();
                        pak.Unpack(protocolBase.Data);

                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_ResponseTargetAction, pak);
                    }
                    break;
                case PRT_PARTNER_DATA.ID:
                    {
                        GameProtocols.GameClient.GameServer.PARTNER_DATA pak = new GameProtocols.GameClient.GameServer.PARTNER_DATA();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PARTNER_DATA, pak);
                    }
                    break;
                case PRT_GroupCommand.ID:
                    {
						// This case writes a fixed marker line to the Unity console on every group
						// command, whatever the debug flag says.
						UnityEngine.Debug.Log("------------------ PRT_GroupCommand ------------------");
                        GameProtocols.GameClient.GameServer.PRT_GroupCommand pak = new GameProtocols.GameClient.GameServer.PRT_GroupCommand();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_GroupCommand, pak);
                    }
                    break;
                case PRT_MasterCommand.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_MasterCommand pak = new GameProtocols.GameClient.GameServer.PRT_MasterCommand();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_MasterCommand, pak);
                    }
                    break;
                case PRT_ServantCommand.ID:
                    {
                        GameProtocols.GameClient.GameServer.PRT_ServantCommand pak = new GameProtocols.GameClient.GameServer.PRT_ServantCommand();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_ServantCommand, pak);
                    }
                    break;
                case PRT_ResponseChat.ID:
                    {
                        GameProtocols.GameClient.GameServer.ResponseChat pak = new GameProtocols.GameClient.GameServer.ResponseChat();
                        pak.Unpack(protocolBase.Data);
                        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_ResponseChat, pak);
                    }
                    break;
				// Note replies go to FieldTask unpacked. In the note-title and name-check cases
				// after it, pak is filled, but the title task is sent protocolBase, so it still
				// receives packed bytes.
				case PRT_ResponseNote.ID:
					{
						GameProtocols.GameClient.GameServer.ResponseNote pak = new GameProtocols.GameClient.GameServer.ResponseNote();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_PRT_ResponseNote, pak);
					}
					break;
				case PRT_E2C_SendNoteTitle.ID:
					{
						GameProtocols.GameClient.GameServer.E2C_SendNoteTitle pak = new GameProtocols.GameClient.GameServer.E2C_SendNoteTitle();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					}
					break;
				case PRT_E2C_CreateNameCheck.ID:
					{
						GameProtocols.GameClient.GameServer.E2C_CreateNameCheck pak = new GameProtocols.GameClient.GameServer.E2C_CreateNameCheck();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask,Solleren.Title.TitleTask.Message_Protocol,protocolBase);
					}
					break;
				case PRT_FRIENDLISTDATA.ID:
					{
						GameProtocols.GameClient.GameServer.PRT_FRIENDLISTDATA pak = new GameProtocols.GameClient.GameServer.PRT_FRIENDLISTDATA();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_PRT_FriendListData,pak);
					}
					break;
				case PRT_FRIENDLISTDATAEXTEND.ID:
					{
						GameProtocols.GameClient.GameServer.PRT_FRIENDLISTDATAEXTEND pak = new GameProtocols.GameClient.GameServer.PRT_FRIENDLISTDATAEXTEND();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_PRT_FRIENDLISTDATAEXTEND,pak);
					}
					break;
				case PRT_GuildInfo.ID:
					{
						GameProtocols.GameClient.GameServer.PRT_GuildInfo pak = new GameProtocols.GameClient.GameServer.PRT_GuildInfo( );
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_PRT_GuildInfo,pak);
					}
					break;
				case PRT_AskForMallStoreStatus.ID:
					{
						GameProtocols.GameClient.GameServer.PRT_AskForMallStoreStatus pak = new GameProtocols.GameClient.GameServer.PRT_AskForMallStoreStatus();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_PRT_AskForMallStoreStatus,pak);
					}
					break;
				case PRT_ResponseVirtualMoney.ID:
					{
						GameProtocols.GameClient.GameServer.PRT_ResponseVirtualMoney pak = new GameProtocols.GameClient.GameServer.PRT_ResponseVirtualMoney();
						pak.Unpack(protocolBase.Data);
						GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_PRT_ResponseVirtualMoney,pak);
					}
					break;
            // Invite packets are split between tasks. The push-invite request and the invite-count
            // and gift replies go to FieldTask unpacked, while invite status and invite-code input
            // go to the title task raw.
            case PRT_PRT_RequestPushExInvite.ID:
                {
                    GameProtocols.GameClient.GameServer.PRT_RequestPushExInvite pak = new GameProtocols.GameClient.GameServer.PRT_RequestPushExInvite();
                    pak.Unpack(protocolBase.Data);
                    GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_PRT_RequestPushExInvite, pak);
                }
                break;
	        case PRT_E2C_InviteStatus.ID:
	        {
                GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask, Solleren.Title.TitleTask.Message_Protocol, protocolBase);
            }
	        break;
	        case PRT_E2C_InputInviteCode.ID:
                {
                    GameProtocols.GameClient.GameServer.E2C_InputInviteCode pak = new GameProtocols.GameClient.GameServer.E2C_InputInviteCode();
                    pak.Unpack(protocolBase.Data);

                    GData.SendMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask, Solleren.Title.TitleTask.Message_Protocol, protocolBase);
                }
                break;
            case PRT_M2C_InviteNum.ID:
		        {
			        GameProtocols.GameClient.GameServer.M2C_InviteNum pak = new GameProtocols.GameClient.GameServer.M2C_InviteNum( );
			        pak.Unpack(protocolBase.Data);
			        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_M2C_InviteNum,pak);
		        }
		        break;
            case PRT_M2C_ResponseInviteGift.ID:
		        {
			        GameProtocols.GameClient.GameServer.M2C_ResponseInviteGift pak = new GameProtocols.GameClient.GameServer.M2C_ResponseInviteGift();
			        pak.Unpack(protocolBase.Data);
			        GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask,FieldTask.Message_M2C_ResponseInviteGift,pak);
		        }
		        break;
                #endregion
                #endregion
                // Any ID without a case is logged with its number and then dropped; no task hears
                // of it.
                default:
					UnityLogger.Instance.Notice("Unknouwn Protocol ID="+protocolBase.ID);
					break;
			}
		}
        #endregion

        #region DLCheck
        /// <summary>
        /// アセットバンドルロードのチェックのみのコルーチン
        /// </summary>
        public static IEnumerator DelayTillAssetBundleLoaded( System.Object protocolBase )
        {
            // Polls once per frame until the asset-bundle loader reports every resource loaded.
            // There is no time limit, so a resource that never finishes keeps this coroutine
            // waiting and the field is never built. If everything is already loaded, Unity runs
            // this check inside StartCoroutine and the field is built before that call returns.
            while ( !GData.assetbundleloader.CheckAllResourceIsLoaded( ) )
            {
                yield return null;
            }
            RecvResponseCurrentGameStatus( protocolBase );

            // The loading animation is closed after the field messages are sent. This happens on
            // every pass through here, including when DeliveryPacket found no stage data or queued
            // nothing.
            GData.dataLoadManager.CloseLoadingAnime();
        }

        /// <summary>
        /// 初回起動後、アセットバンドルロード完了待ち
        /// </summary>
        public static void RecvResponseCurrentGameStatusTillAssetBundleLoaded(System.Object protocolBase)
        {
            // Runs as the fade's callback. The wait is a coroutine on gameMainObject, so it
            // carries on across frames after this method returns, holding the ProtocolBase as an
            // object.
            GData.gameMainObject.StartCoroutine(DelayTillAssetBundleLoaded(protocolBase));
        }
        #endregion

        #region protocolparse
        /// <summary>
        /// Recv the response current game status.
        /// </summary>
        /// <param name="protocolBase">Protocol base.</param>
        public static void RecvResponseCurrentGameStatus(System.Object protocolBase)
        {
            GameProtocols.GameClient.GameServer.ResponseCurrentGameStatus pak = new GameProtocols.GameClient.GameServer.ResponseCurrentGameStatus();
            // protocolBase arrives typed as object because it comes through the fade or coroutine
            // callback, and it must be a ProtocolBase. Its bytes are unpacked again here, even on
            // the part-download path where DeliveryPacket already unpacked them.
            pak.Unpack(((GameProtocols.ProtocolBase)protocolBase).Data);

            // The field map is requested first, then the player's avatar from the same packet,
            // then control is given to the character whose id the packet carries.
            GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_CreateFieldMap, pak);
            GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_SelfAvatarCreate, pak);
            GData.SendMessage(Solleren.Tasks.Base.TaskType.FieldTask, FieldTask.Message_SetContorol, pak.characterInfo.id);
            // Title deletion comes last and is posted rather than sent, with no Param.
            GData.PostMessage(Solleren.Tasks.Base.TaskType.DummyTitleTask, Solleren.Title.TitleTask.Message_TitleDelete, null);

            pak = null;
        }
        #endregion
    }
}
