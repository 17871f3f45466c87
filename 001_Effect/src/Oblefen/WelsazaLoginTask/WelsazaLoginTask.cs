/*
 * Drives the account activation and OAuth exchange for the Welsaza title screen as a scheduled
 * task. A Dummy_OauthLogin or Dummy_OauthCheck message is accepted only when m_ActiveType is not
 * NONE. It stores its payload, asks the network task to connect to the OAuth host, and installs a
 * per-frame handler that runs from LateUpdate. That handler posts the login or check request once
 * connected and then waits. Replies come back as Message_Protocol messages, which record success,
 * store the new login token, reset the connection, and may start the platform OAuth flow or open a
 * report page. The title window built in OnAddTask is re-armed for tapping after failures and
 * destroyed in OnRelease.
 */
using System;
using System.Text;
using Solleren.Network.Protocols;
using Solleren.Tasks.Base;
using Solleren.Network;
using Oblefen.GameData;
using Oblefen;
using Oblefen.OblefenOauth;
using Oblefen.AppDriver;
using UnityEngine;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.Utils;

namespace Oblefen.WelsazaLoginTask
{
	/// <summary>
	/// Payload for Message_Dummy_OauthLogin; the constructor turns a null token or code into an
	/// empty string, so both fields hold strings once it is built.
	/// </summary>
	public class MessageObject_Dummy_OauthLogin{
		public MessageObject_Dummy_OauthLogin(string AskToken, string AskCode){
			if(AskToken == null){
				MessageToken = string.Empty;
			}else{
				MessageToken = AskToken;
			}
			if(AskCode == null){
				MessageCode = string.Empty;
			}else{
				MessageCode = AskCode;
			}
		}
		
		public string MessageToken = null;
		public string MessageCode = null;
	}

	/// <summary>
	/// Payload for Message_Dummy_OauthCheck; a null token becomes an empty string.
	/// </summary>
	public class MessageObject_Dummy_OauthCheck {
		public MessageObject_Dummy_OauthCheck(string CheckToken) {
			if(CheckToken == null){
				MessageToken = string.Empty;
			}else{
				MessageToken = CheckToken;
			}
		}

		public string MessageToken = null;
	}
	
	public class WelsazaLoginTask : Solleren.Tasks.Base.Task{

		/// <summary>
		/// Message ids handled in HandleMessage: Message_Connect_Server is accepted with no action,
		/// and Message_Protocol carries a decoded ProtocolBase reply in its Param.
		/// </summary>
		public const int Message_Connect_Server = 21000;
		public const int Message_Dummy_OauthLogin = 22000;
		public const int Message_Dummy_OauthCheck = 22001;
		public const int Message_Protocol = 23000;

		/// <summary>
		/// Result of LoginCheck, classifying a stored login token.
		/// </summary>
		public enum TOKENCHECK
		{
			NOT_EXIST = 0,

			FIRST_LOGIN = 1,

			OLD_LOGIN = 2
		}

		public WelsazaLoginTask(int priority) : base(TaskType.WelsazaLoginTask, priority){
			Initializing();
		}

		/// <summary>
		/// Null or empty gives NOT_EXIST. A token containing the Digest.Md5 string of the UTF-8
		/// bytes of the fixed constant gives FIRST_LOGIN, and any other non-empty token gives
		/// OLD_LOGIN. The hash is recomputed on every call.
		/// </summary>
		public static TOKENCHECK LoginCheck(string LoginToken){
			if((LoginToken == null)||(LoginToken.Length == 0)){
				return TOKENCHECK.NOT_EXIST;
			}
			if(LoginToken.Contains(Digest.Md5(Encoding.UTF8.GetBytes("ObleFenConst")))){
				return TOKENCHECK.FIRST_LOGIN;
			}
			return TOKENCHECK.OLD_LOGIN;
		}



		/// <summary>
		/// Per-frame step run from LateUpdate: ConnectIDLEUpDate while connecting,
		/// WaitForAccountParam after the request is posted, and null when idle; setting it to null
		/// is how each path stops polling.
		/// </summary>
		delegateMethod lateUpdateHandler;


		private WelsazaWnd m_SollerenWelsazaWnd = null;


		/// <summary>
		/// Pending request payloads. ConnectIDLEUpDate checks the login payload first, so at most
		/// one request is sent. Both are cleared when a reply arrives or the wait ends.
		/// </summary>
		private MessageObject_Dummy_OauthLogin ConnectProtocol;
		private MessageObject_Dummy_OauthCheck ConnectCheckProtocol;

		/// <summary>
		/// -1 while a login attempt is pending (reset by Dummy_OauthLogin), 1 after a successful
		/// reply, 0 after a failed one; read through SUCCESS.
		/// </summary>
		private int nIsSuccess = -1;

		public int SUCCESS{
			get{
				return nIsSuccess;
			}
		}

		/// <summary>
		/// The activation the caller wants. It must be set to something other than NONE before the
		/// Dummy messages are accepted. It is sent as RequestActiveType and is reset to NONE after
		/// a web-OAuth or OAuth-login reply.
		/// </summary>
		public C2A_RequestOauthActive.ActiveType m_ActiveType = C2A_RequestOauthActive.ActiveType.NONE;
		/// <summary>
		/// Message string id taken from ReturnStringID in the OAuth-login reply.
		/// </summary>
		public uint		uRecordStringID;
		public WelsazaWnd.WelsazaActive CURRENTSTATE{
			get{
				// Reports Initialize until OnAddTask has created the window.
				return m_SollerenWelsazaWnd == null ? WelsazaWnd.WelsazaActive.Initialize : m_SollerenWelsazaWnd.ACTIVESTATE;
			}
		}

		private void   Initializing(){
			
		}
		
		/// <summary>
		/// Called by TaskScheduler.AddTask right after insertion. It finds the UICreator through
		/// its tag, builds the title UI root from its resource path and keeps the root's WelsazaWnd
		/// component.
		/// </summary>
		public override void OnAddTask()
		{
			UICreator uiCreator = GameObject.FindWithTag("UICreator").GetComponent<UICreator>();
			m_SollerenWelsazaWnd = (WelsazaWnd)(uiCreator.CreateRootUI(
			                                                        "Data/GUI/Titles/WelsazaTitle" )).GetComponent(typeof(WelsazaWnd));
			m_SollerenWelsazaWnd.name = "WelsazaTitle";

			lateUpdateHandler = null;

			return;
		}
		
		override public void LateUpdate(){
			if(lateUpdateHandler != null){
				lateUpdateHandler();
			}
		}

		/// <summary>
		/// Called when the scheduler removes the released task; destroys the window built in
		/// OnAddTask.
		/// </summary>
		public override void OnRelease()
		{
			GameObject.Destroy(m_SollerenWelsazaWnd.gameObject);
		}

		public byte RequestActiveType = 0;
		public string LoginActiveKey=null;

		/// <summary>
		/// Polled each LateUpdate after a connect was requested; IDLE and Connecting keep waiting.
		/// A lost or failed connection returns to the title and shows a warning window, with string
		/// ID3404 for a failed connect and ID3401 for a disconnect. Once connected, it posts the
		/// request built from the pending payload and switches to WaitForAccountParam, so the
		/// request is sent only once.
		/// </summary>
		private void ConnectIDLEUpDate() {
			NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
			switch(networkTask.ConnectStatus){
			case ConnectStatus.IDLE:
				break;
			case ConnectStatus.Connecting:
				break;
			case ConnectStatus.DisConnected:
			case ConnectStatus.FaileConnect:
				BackToTitle();
				{
					GameObject cloneObject = GData.dataLoadManager.LoadObjectWithCopy(
						"CommonWnd", "Data/GUI/");
					
					cloneObject.name = "WarningWnd";
					cloneObject.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
					cloneObject.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(networkTask.ConnectStatus == ConnectStatus.FaileConnect ? _STRING.ID3404 : _STRING.ID3401).pString;
					cloneObject.GetComponentInChildren<SpriteText>().SetColor(new Color(1f, 152f/255f, 0f, 1.0f));
				}
				break;
			case ConnectStatus.Connected:
				if(ConnectProtocol != null){
					// Empty strings replace null fields; the login type comes from PatchManager
					// and the active type from m_ActiveType, both converted to bytes.
					var request = new C2A_RequestOauthActive(){
						LoginActiveToken = ConnectProtocol.MessageToken == null? string.Empty : ConnectProtocol.MessageToken
						,LoginActiveCode = ConnectProtocol.MessageCode == null? string.Empty : ConnectProtocol.MessageCode
						,RequestLoginType = Convert.ToByte(GData.PatchManager.LoginType)
						,RequestActiveType = Convert.ToByte(m_ActiveType)};
					NetworkTask.PostPacket(request);
				}else if(ConnectCheckProtocol != null){
					var request = new C2Ac_RequestOauthCheckActive(){
						LoginActiveToken = ConnectCheckProtocol.MessageToken == null? string.Empty : ConnectCheckProtocol.MessageToken
						,RequestLoginType = Convert.ToByte(GData.PatchManager.LoginType)
						,RequestActiveType = Convert.ToByte(m_ActiveType)};
					NetworkTask.PostPacket(request);
				}
				lateUpdateHandler = WaitForAccountParam;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Stops polling and asks the network task to reset its connection. If the window exists,
		/// it is put back into wait-to-tap and its invoke method is re-enabled so the user can try
		/// again.
		/// </summary>
		public void BackToTitle(){
			lateUpdateHandler = null;
			GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);
			if(m_SollerenWelsazaWnd != null){
				m_SollerenWelsazaWnd.SetWaitToTap();
				m_SollerenWelsazaWnd.enableInvokeMethod();
			}
		}


		/// <summary>
		/// Runs after the request was posted. Once the status is Connected, FaileConnect or
		/// DisConnected, it drops both pending payloads and stops polling; the reply itself is
		/// handled in HandleMessage.
		/// </summary>
		private void  WaitForAccountParam(){
			NetworkTask networkTask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
			switch(networkTask.ConnectStatus){
			case ConnectStatus.IDLE:
				break;
			case ConnectStatus.Connecting:
				break;
			case ConnectStatus.Connected:
			case ConnectStatus.FaileConnect:
			case ConnectStatus.DisConnected:
				ConnectProtocol = null;
				ConnectCheckProtocol = null;
				lateUpdateHandler = null;
				break;
			}
		}

		/// <summary>
		/// Entry point for scheduler messages. Reply handling casts msg.Param to ProtocolBase and
		/// then to the reply type matching its ID, and the Dummy messages cast Param to their
		/// payload types.
		/// </summary>
		public override object HandleMessage(Message msg){
			if(GData.PatchManager.m_bDebugLog){
				Debug.Log("WelsazaTask.HandleMessage:"+msg.ID);
			}
			switch(msg.ID){
			case Message_Connect_Server:
				break;
			case Message_Protocol:
				{
					ProtocolBase Base_Info = (ProtocolBase)msg.Param;
					if(GData.PatchManager.m_bDebugLog){
						Debug.Log("WelsazaTask.Message_Protocol:"+Base_Info.ID);
					}
					switch(Base_Info.ID){
					case A2C_ResponseWebOauth.PROTOCOL_ID:
						{
							A2C_ResponseWebOauth A2C_ResponseLogin = (A2C_ResponseWebOauth)msg.Param;
							// Web OAuth reply. On ISSUCCESS the returned token replaces the stored
							// login token and SUCCESS becomes 1, otherwise 0. In both cases the
							// record server becomes the title's area id, polling stops and the
							// connection is reset.
							if(A2C_ResponseWebOauth.RESPONSECODE.ISSUCCESS.Equals((A2C_ResponseWebOauth.RESPONSECODE)A2C_ResponseLogin.nResponseCode)){
								OblefenOauth.OblefenOauth.OverrideLoginToken(A2C_ResponseLogin.LoginToken);
								nIsSuccess = 1;
							}else{
								nIsSuccess = 0;
							}
							TitleWnd.g_uAreaID = A2C_ResponseLogin.RecordServer;
							lateUpdateHandler = null;
							GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);

							m_ActiveType = C2A_RequestOauthActive.ActiveType.NONE;
							// Recolors the tap-to-start text with the same color the warning
							// windows use.
							m_SollerenWelsazaWnd.getTapToStart.GetComponentInChildren<SpriteText>().SetColor(new Color(1f, 152f/255f, 0f, 1.0f));
						}
						break;
					case A2C_ResponseOauthLogin.PROTOCOL_ID: {
							// Pending state is cleared and the connection reset before the reply
							// is read, so a new request can start whatever the outcome.
							ConnectProtocol = null;
							ConnectCheckProtocol = null;
							lateUpdateHandler = null;
							GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);

							A2C_ResponseOauthLogin A2C_ResponseLogin = (A2C_ResponseOauthLogin)msg.Param;
							if(A2C_ResponseLogin.Success){
								OblefenOauth.OblefenOauth.OverrideLoginToken(A2C_ResponseLogin.LoginToken);
								nIsSuccess = 1;
							}else{
								nIsSuccess = 0;
							}
							uRecordStringID = A2C_ResponseLogin.ReturnStringID;
							TitleWnd.g_uAreaID = A2C_ResponseLogin.RecordServer;
							// Registration completion is reported only when all three hold: the
							// statistics plugin is APPDIRVER or NONE, the active type is one of
							// the three registration variants, and the login type is
							// TAIWAN_PHONE_NO.
							if( GData.gameMainObject.UseStatisticas == PatchManager.STATISTICSPLUGIN.APPDIRVER
							 || GData.gameMainObject.UseStatisticas == PatchManager.STATISTICSPLUGIN.NONE){
								if(m_ActiveType.Equals(C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_PHONENO)
								   || m_ActiveType.Equals(C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_TAIWAN)
								   || m_ActiveType.Equals(C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_GLOBAL)){
									if(GData.PatchManager.LoginType.Equals(C2A_RequestOauthActive.LOGINTYPE.TAIWAN_PHONE_NO)){
										OblefenAppDriver.targetComplete("RegistUser");
									}
								}
							}
							m_ActiveType = C2A_RequestOauthActive.ActiveType.NONE;
							m_SollerenWelsazaWnd.getTapToStart.GetComponentInChildren<SpriteText>().SetColor(new Color(1f, 152f/255f, 0f, 1.0f));
						}
						break;
					case A2Cr_RequestOauthCheckActive.PROTOCOL_ID: {
							ConnectProtocol = null;
							ConnectCheckProtocol = null;
							lateUpdateHandler = null;
							GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null);

							A2Cr_RequestOauthCheckActive A2C_ResponseLogin = (A2Cr_RequestOauthCheckActive)msg.Param;
							// The reply echoes the active and login types as bytes. It is acted on
							// only when both still match m_ActiveType and PatchManager.LoginType;
							// otherwise nothing more happens after the connection reset above.
							var deRequestActive = A2C_ResponseLogin.RequestActiveType.ToEnum<C2A_RequestOauthActive.ActiveType>();
							var deRequestType = A2C_ResponseLogin.RequestLoginType.ToEnum<C2A_RequestOauthActive.LOGINTYPE>();
							if(deRequestActive.Equals(m_ActiveType)&&deRequestType.Equals(GData.PatchManager.LoginType)){
								m_ActiveType = deRequestActive;
								if(	m_ActiveType.Equals(C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_WEB_PAGE) &&
									deRequestType.Equals(C2A_RequestOauthActive.LOGINTYPE.CHINA_PHONE_NO)){
									// Picks the debug or release report page by bReportDebug and
									// appends the English suffix when bReportEnglish is set.
									String pUrl = (GData.PatchManager.bReportDebug? "http://203.0.113.10:83/CustomerService/return_question_all.aspx" : "http://www.support.example/service/return_question_all.aspx")+(GData.PatchManager.bReportEnglish ? "_en" : "");
									// If the page cannot be opened, the window is re-armed for
									// tapping.
									if(!OblefenOauth.OblefenOauth.OpenReportUrl(pUrl, "WelsazaTitle", A2C_ResponseLogin.RequestAccountID, (int)A2C_ResponseLogin.RequestSetid, true)){
										if(m_SollerenWelsazaWnd != null){
											m_SollerenWelsazaWnd.SetWaitToTap();
											m_SollerenWelsazaWnd.enableInvokeMethod();
										}
									}
								}else if(A2C_ResponseLogin.requestExist){
									if(m_SollerenWelsazaWnd != null){
										m_SollerenWelsazaWnd.SetWaitToTap();
										m_SollerenWelsazaWnd.enableInvokeMethod();
									}
									GameObject cloneObject = GData.dataLoadManager.LoadObjectWithCopy(
										"CommonWnd", "Data/GUI/");
									
									cloneObject.name = "WarningWnd";
									cloneObject.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
									cloneObject.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(_STRING.ID3166).pString;

									CommonWnd LoginWarningWnd = (CommonWnd) cloneObject.GetComponent(typeof(CommonWnd));
									LoginWarningWnd.m_cType = 0xFF;
									
									cloneObject.GetComponentInChildren<SpriteText>().SetColor(new Color(1f, 152f/255f, 0f, 1.0f));
								}else{
									// Only CHINA_PHONE_NO starts the platform OAuth flow here. The
									// second startOauth argument is 0 for the login variants and 1
									// for the registration variants, and the third is 0, 1 or 2 by
									// variant; e.g. LOGIN_WITH_REGISTERATE_HK calls startOauth
									// with 1, 2. Other login types and any unlisted active type
									// take no action.
									switch(deRequestType){
									case C2A_RequestOauthActive.LOGINTYPE.CHINA_PHONE_NO:
										switch(m_ActiveType){
										case C2A_RequestOauthActive.ActiveType.LOGIN_WITH_PHONE:
											OblefenOauth.OblefenOauth.startOauth("WelsazaTitle", 0, 0);
											break;
										case C2A_RequestOauthActive.ActiveType.LOGIN_WITH_PHONE_NAVER:
											OblefenOauth.OblefenOauth.startOauth("WelsazaTitle", 0, 1);
											break;
										case C2A_RequestOauthActive.ActiveType.LOGIN_WITH_PHONE_HK:
											OblefenOauth.OblefenOauth.startOauth("WelsazaTitle", 0, 2);
											break;
										case C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_PHONENO:
											OblefenOauth.OblefenOauth.startOauth("WelsazaTitle", 1, 0);
											break;
										case C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_NAVER:
											OblefenOauth.OblefenOauth.startOauth("WelsazaTitle", 1, 1);
											break;
										case C2A_RequestOauthActive.ActiveType.LOGIN_WITH_REGISTERATE_HK:
											OblefenOauth.OblefenOauth.startOauth("WelsazaTitle", 1, 2);
											break;
										}
										break;
									case C2A_RequestOauthActive.LOGINTYPE.SAMHO:
									case C2A_RequestOauthActive.LOGINTYPE.USER_LOGIN_REWRITE:
									case C2A_RequestOauthActive.LOGINTYPE.TAIWAN_PHONE_NO:
									default:
										break;
									}
								}
							}
						}
						break;
					}
				}
				break;
			case Message_Dummy_OauthLogin:{
					// Ignored unless an active type was chosen first.
					if(m_ActiveType.Equals(C2A_RequestOauthActive.ActiveType.NONE)){
						break;
					}
					// Marks the attempt as pending until a reply sets 0 or 1.
					nIsSuccess = -1;
				
					ConnectProtocol = (MessageObject_Dummy_OauthLogin)msg.Param;
					
					string DefaultIp = GData.PatchManager.OauthRemoteHost;
					UInt16 DefaultPort = GData.PatchManager.OauthRemotePort;
					// Connect request to the OAuth host and port with a timeout of 10. Its outcome
					// is polled by ConnectIDLEUpDate rather than returned.
					GData.PostMessage(TaskType.NetworkTask 
					                  , NetworkTask.MessageHandle_Connect
					                  , new MessageObject_ConnectServer(DefaultIp, DefaultPort, 10));
					
					lateUpdateHandler = ConnectIDLEUpDate;
				}
				break;
			case Message_Dummy_OauthCheck:{
					// Same flow as the login message, except SUCCESS is left unchanged.
					if(m_ActiveType.Equals(C2A_RequestOauthActive.ActiveType.NONE)){
						break;
					}
					
					ConnectCheckProtocol = (MessageObject_Dummy_OauthCheck)msg.Param;
					string DefaultIp = GData.PatchManager.OauthRemoteHost;
					UInt16 DefaultPort = GData.PatchManager.OauthRemotePort;
					GData.PostMessage(TaskType.NetworkTask 
					                  , NetworkTask.MessageHandle_Connect
					                  , new MessageObject_ConnectServer(DefaultIp, DefaultPort, 10));
					lateUpdateHandler = ConnectIDLEUpDate;
				}
				break;
			}
			return null;
		}
		
	}
}
