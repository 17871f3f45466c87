/*
 * Runs the title and login screen as a per-frame state machine: Update reads CurrentActive, polls
 * the WelsazaLoginTask, and moves to the next WelsazaActive value. Button handlers start the work.
 * They bind and unbind UIButton callbacks by method-name string, set the task's m_ActiveType, then
 * post a login or check message or open a URL, depending on GData.PatchManager.LoginType. OnEnable
 * resets the screen to ReadyForActive. A tap calls OnGameStart, and Update then waits while the
 * task's SUCCESS is -1. When the task reports a result, Update shows its uRecordStringID text in a
 * lazily loaded CommonWnd kept in CommonWndRecord. The link and bundle flows share one ask window
 * and one select window, rebinding their buttons each time.
 */
using Solleren.Tasks.Base;
using Solleren.Network.Protocols.GameClient.GameServer;

using Oblefen;
using Oblefen.GameData;
using Oblefen.WelsazaLoginTask;
using Oblefen.Utilities;
using OblefenOauth = Oblefen.OblefenOauth;

using SharpUnit;

using System;

using UnityEngine;

/// <summary>
/// Unity calls Awake, then OnEnable, then Start before the first Update, so
/// InviteCodeWnd.g_InviteCode is already filled when Update's ReadyForActive branch calls
/// enableInvokeMethod.
/// </summary>
public class WelsazaWnd : MonoBehaviour
{
	/// <summary>
	/// Initialize and ReadyForDestroy leave Update idle. AskForLogin lasts one frame before Update
	/// turns it into ReadyForDestroy.
	/// </summary>
	public enum WelsazaActive
	{
		Initialize = 0,                                //------초기화가 되지 않음
		ReadyForActive,                                //------UI의 감추기 등
        AccountTokenSelect,                            //------첫 접속 처리
		WaitForUserEcho,                               //------User의 선택을 기다림
		WaitForServerEcho,                             //------Server의 응답을 기다림
		WaitForServerAuth,                             //------계정 인증을 기다림
		WaitForServerSet,                              //------Server의 설정을 기다림
		WaitForTapToStart,                             //------터치를 기다림
		AskForLogin,                                   //------정상 처리가 완료되어 로비로 가도 됨
		ReadyForDestroy,                               //------이제 LoadingLevel의 대상은 Global이라 삭제해도 된다.
		ErrorOccured,                                  //------	정상처리 하는 중에 문제가 생김
	}

	/// <summary>
	/// Passed as the second argument to every OpenUrl and ClipBoard call in this class.
	/// </summary>
	public const string SendObject = "WelsazaTitle";

	public UIButton			getNewsButton;
	public UIButton			setAccountButton;
	public UIButton			setReportButton;

	public UIButton			bundleAccountButton;	// 기존 계정
	public UIButton 			inviteCodeButton;		// 초대코드

	/// <summary>
	/// The GameObject behind this button also carries a SollerenWelsazaWnd, whose four buttons are
	/// rebound per flow. The UIButton's own Text is used as the select window's title.
	/// </summary>
	public UIButton			selectAccountWnd;

	public UIButton			getTapToStart;

	/// <summary>
	/// The GameObject carries an ActiveWarningWnd. Its OK and Cancel are rebound by three flows:
	/// the startup prompt (enableAwakeAskAccount), OnSetAccount and OnBundleAccount.
	/// </summary>
	public UIButton			askAccountActive;

	/// <summary>
	/// Message window loaded on first use and reused while it exists. After GameObject.Destroy,
	/// Unity's overloaded == reports it as null, so the next result loads a fresh copy.
	/// </summary>
	private GameObject			CommonWndRecord;

	public WelsazaActive ACTIVESTATE
	{
		get {
			return this.CurrentActive;
		}
	}
	
	/// <summary>
	/// OK handler of the startup prompt. It hides and unbinds the prompt and disables the title
	/// buttons so nothing else starts while the request is pending. It then posts a login with no
	/// token and no code, and Update polls the result in WaitForServerEcho.
	/// </summary>
	public  void	onPlayWithNewAccount()
	{
		Utilities.setActive( this.askAccountActive.gameObject, false );
		disableAwakeAskAccount();
		
		disableInvokeMethod();
		this.CurrentActive = WelsazaActive.WaitForServerEcho;
		// m_ActiveType must be set before the message is posted, because the login task reads it
		// when handling Message_Dummy_OauthLogin.
		WelsazaLoginTask loginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		loginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LOGIN_FIRST;
		GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthLogin,
			new MessageObject_Dummy_OauthLogin( null, null ) );
	}

	/// <summary>
	/// Cancel handler of the startup prompt: it skips account creation and goes straight to the tap
	/// state with the title buttons live.
	/// </summary>
	public  void	onPlayWithOutNewAccount()
	{
		Utilities.setActive( this.askAccountActive.gameObject, false );
		disableAwakeAskAccount();

		enableInvokeMethod();
		this.CurrentActive = WelsazaActive.WaitForTapToStart;
	}

	/// <summary>
	/// The received string is not used; any web view finish re-enables the buttons and returns to
	/// the tap state. OnGetNews relies on this to get its disabled buttons back.
	/// </summary>
	public  void	onAndroidWebViewFinish(string ReceivedMessage)
	{
		enableInvokeMethod();
		this.CurrentActive = WelsazaActive.WaitForTapToStart;
	}

	/// <summary>
	/// m_ActiveType is not set here, so the task sees whatever the last link, bundle or report flow
	/// stored. The result is handled in WaitForServerSet.
	/// </summary>
	public  void	onAndroidReceived(string ReceivedCode)
	{
		disableInvokeMethod();
        this.CurrentActive = WelsazaActive.WaitForServerSet;

		GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthLogin,
			new MessageObject_Dummy_OauthLogin( OblefenOauth.OblefenOauth.GetLoginToken(), ReceivedCode ) );
	}

	/// <summary>
	/// Called by the tap button and automatically from Update's WaitForTapToStart branch. NOT_EXIST
	/// re-enters AccountTokenSelect, so the prompt appears next frame. FIRST_LOGIN goes to
	/// AskForLogin and then ReadyForDestroy. OLD_LOGIN posts a login with the stored token and
	/// waits in WaitForServerAuth.
	/// </summary>
	public  void	OnGameStart()
	{
		// Unbinding first means a second tap cannot start another check while this one is handled.
		disableInvokeMethod() ;

		switch( WelsazaLoginTask.LoginCheck(OblefenOauth.OblefenOauth.GetLoginToken()) )
		{
			case WelsazaLoginTask.TOKENCHECK.NOT_EXIST:
				this.CurrentActive = WelsazaActive.AccountTokenSelect;
				break;

			case WelsazaLoginTask.TOKENCHECK.FIRST_LOGIN:
				this.CurrentActive = WelsazaActive.AskForLogin;
				break;

			case WelsazaLoginTask.TOKENCHECK.OLD_LOGIN:
				this.CurrentActive = WelsazaActive.WaitForServerAuth;
				WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
				welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LOGIN_OLD;
				GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthLogin,
					new MessageObject_Dummy_OauthLogin( OblefenOauth.OblefenOauth.GetLoginToken(), null ) );
				break;
		}
	}

	/// <summary>
	/// Buttons stay unbound after opening the news page until onAndroidWebViewFinish rebinds them.
	/// </summary>
	public  void	OnGetNews()
	{
		disableInvokeMethod() ;
		
		OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.NewsURL, SendObject, true ) ;
	}

	/// <summary>
	/// With FUNCODE login, an empty token sends the user back to the account prompt. Otherwise a
	/// check is posted with m_ActiveType set to the report request. Any other login type opens
	/// ReportURL directly. CurrentActive is not changed in the token-present branch.
	/// </summary>
	public  void	OnSetReport()
	{//계정연동을 안하는 계정을 설정 팝업을 하면 연동을 시키게 한다.
		disableInvokeMethod() ;

		if( C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE.Equals(GData.PatchManager.LoginType) )
		{
			// 로그인 처리 중.
			string strToken = OblefenOauth.OblefenOauth.GetLoginToken() ;

			if( String.IsNullOrEmpty( strToken ) )
			{
				// 토큰이 없으면.
				this.CurrentActive = WelsazaActive.AccountTokenSelect;
			}
			else
			{
				WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
				welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_REQUEST_REPORT_URL;

				GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
					new MessageObject_Dummy_OauthCheck( strToken ) ) ;
			}
		}
		else
		{
			OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.ReportURL, SendObject, true ) ;
		}
	}
	
	/// <summary>
	/// Rebinds the shared ask window for linking. RESULT login shows the linked text and any other
	/// type shows the not-linked text. OK leads to onSetAccountOK and Cancel to onCancel.
	/// disableAwakeAskAccount runs first so the startup-prompt handlers are cleared before
	/// rebinding.
	/// </summary>
	public  void	OnSetAccount()					// 계정 설정 메시지
	{
		disableInvokeMethod() ;
		disableAwakeAskAccount();

		ActiveWarningWnd AskWnd = this.askAccountActive.gameObject.GetComponent<ActiveWarningWnd>();

		if( C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT == GData.PatchManager.LoginType ) 
		{
			AskWnd.m_Context.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_LINKED ).pString;
		}
		else
		{
			AskWnd.m_Context.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_NOT_LINKED ).pString;
		}

		AskWnd.m_ButtonOK.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_LINKED_OK ).pString;
		AskWnd.m_ButtonCancel.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.USER_WARNING_WND_CANCEL ).pString;
			
		AskWnd.m_ButtonOK.scriptWithMethodToInvoke = this;
		AskWnd.m_ButtonOK.methodToInvoke = "onSetAccountOK";
		AskWnd.m_ButtonCancel.scriptWithMethodToInvoke = this;	
		AskWnd.m_ButtonCancel.methodToInvoke = "onCancel";

		// 첫 실행 시 계정 연동 여부 확인 시작
		Utilities.setActive( this.askAccountActive.gameObject, true );
	}

	/// <summary>
	/// Same window as OnSetAccount with the two context texts swapped (RESULT shows not-linked). OK
	/// leads to onBundleAccountOK, which opens the bundle variant of the select window.
	/// </summary>
	public  void	OnBundleAccount()
	{
		disableInvokeMethod() ;
		disableAwakeAskAccount();

		ActiveWarningWnd AskWnd = this.askAccountActive.gameObject.GetComponent<ActiveWarningWnd>();
		
		if( C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT == GData.PatchManager.LoginType ) 
		{
			AskWnd.m_Context.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_NOT_LINKED ).pString;
		}
		else
		{
			AskWnd.m_Context.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_LINKED ).pString;
		}
		
		AskWnd.m_ButtonOK.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_LINKED_OK ).pString;
		AskWnd.m_ButtonCancel.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.USER_WARNING_WND_CANCEL ).pString;
		
		AskWnd.m_ButtonOK.scriptWithMethodToInvoke = this;
		AskWnd.m_ButtonOK.methodToInvoke = "onBundleAccountOK";
		AskWnd.m_ButtonCancel.scriptWithMethodToInvoke = this;	
		AskWnd.m_ButtonCancel.methodToInvoke = "onCancel";
		
		// 첫 실행 시 계정 연동 여부 확인 시작
		Utilities.setActive( this.askAccountActive.gameObject, true );
	}
	
	/// <summary>
	/// Opens the select window with the set-account handlers, then hides the ask window. The ask
	/// window's buttons stay bound until the next disableAwakeAskAccount.
	/// </summary>
	public  void	onSetAccountOK()
	{
		onSetAccountEnable();
		Utilities.setActive( this.askAccountActive.gameObject, false );
		
	}

	/// <summary>
	/// Close-button handler, also called at the end of every provider handler. It hides the select
	/// window, unbinds its buttons and re-enables the title buttons.
	/// </summary>
	public	void	onSelectWndClose()
	{
		Utilities.setActive( this.selectAccountWnd.gameObject, false );
		
		clearSelectWnd();
		enableInvokeMethod();
	}

	/// <summary>
	/// All four buttons, including Close, are unbound so a hidden select window cannot fire a stale
	/// handler.
	/// </summary>
	private void clearSelectWnd()
	{
		SollerenWelsazaWnd SelectWnd = this.selectAccountWnd.gameObject.GetComponent<SollerenWelsazaWnd>();

		SelectWnd.m_ButtonClose.scriptWithMethodToInvoke	= null;
		SelectWnd.m_ButtonClose.methodToInvoke 				= string.Empty;
		SelectWnd.m_FaceBookButton.scriptWithMethodToInvoke	= null;
		SelectWnd.m_FaceBookButton.methodToInvoke 			= string.Empty;
		SelectWnd.m_NormalButton.scriptWithMethodToInvoke 	= null;
		SelectWnd.m_NormalButton.methodToInvoke 			= string.Empty;
		SelectWnd.m_TwitterButton.scriptWithMethodToInvoke 	= null;
		SelectWnd.m_TwitterButton.methodToInvoke 			= string.Empty;
	}

	/// <summary>
	/// Binds the select window to the onSetAccount* handlers. The title text goes on the UIButton
	/// of selectAccountWnd itself, not on a SollerenWelsazaWnd field.
	/// </summary>
	private void onSetAccountEnable()
	{
		SollerenWelsazaWnd SelectWnd = this.selectAccountWnd.gameObject.GetComponent<SollerenWelsazaWnd>();

		_STRINGDATA_ closeData = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_SET_ACCOUNT_CLOSE_TEXT );

		SelectWnd.m_ButtonClose.scriptWithMethodToInvoke	= this ;
		SelectWnd.m_ButtonClose.methodToInvoke				= "onSelectWndClose" ;
		SelectWnd.m_ButtonClose.Text						= closeData.pString ;

		_STRINGDATA_ titleData = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_SET_ACCOUNT_TITLE_TEXT );

		this.selectAccountWnd.gameObject.GetComponent<UIButton>().Text  = titleData.pString ;

		SelectWnd.m_FaceBookButton.scriptWithMethodToInvoke		= this ;
		SelectWnd.m_FaceBookButton.methodToInvoke				= "onSetAccountFaceBook" ;
		SelectWnd.m_NormalButton.scriptWithMethodToInvoke		= this ;
		SelectWnd.m_NormalButton.methodToInvoke					= "onSetAccountNormal" ;
		SelectWnd.m_TwitterButton.scriptWithMethodToInvoke		= this ;
		SelectWnd.m_TwitterButton.methodToInvoke				= "onSetAccountTwitter" ;

		Utilities.setActive( this.selectAccountWnd.gameObject, true );
	}
	
	/// <summary>
	/// m_ActiveType is stored first because both the posted check and AccountSetupUrlAll read it.
	/// FUNCODE posts a check with the stored token, and RESULT opens the setup URL for that type.
	/// Other login types do nothing, but the window still closes and the buttons come back.
	/// </summary>
	public void onSetAccountFaceBook()
	{
		WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LINK_ACCOUNT_FACEBOOK;

		switch( GData.PatchManager.LoginType )
		{
			case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE:
				GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
					new MessageObject_Dummy_OauthCheck( OblefenOauth.OblefenOauth.GetLoginToken() ) );
				break;

			case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT:
				OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.AccountSetupUrlAll(welsazaLoginTask.m_ActiveType), 
					SendObject, true ) ;
				break;

			default:
				break;
		}

		// Select 윈도우 닫기
		onSelectWndClose();
	}
	
	/// <summary>
	/// Same as onSetAccountFaceBook with the Twitter link type.
	/// </summary>
	public void onSetAccountTwitter()
	{
		WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LINK_ACCOUNT_TWITTER;

		switch( GData.PatchManager.LoginType )
		{
			case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE:
				GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
					new MessageObject_Dummy_OauthCheck( OblefenOauth.OblefenOauth.GetLoginToken() ) );
				break;

			case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT:
				OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.AccountSetupUrlAll(welsazaLoginTask.m_ActiveType), 
					SendObject, true ) ;
				break;

			default:
				break;
		}
		// Select 윈도우 닫기
		onSelectWndClose();
	}

	/// <summary>
	/// Same pattern with the normal link type.
	/// </summary>
	public void onSetAccountNormal()
	{
		WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LINK_ACCOUNT_NORMAL;
		switch( GData.PatchManager.LoginType )
		{
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE:
			GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
				new MessageObject_Dummy_OauthCheck( OblefenOauth.OblefenOauth.GetLoginToken() ) );
			break;
			
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT:
			OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.AccountSetupUrlAll(welsazaLoginTask.m_ActiveType), 
				SendObject, true ) ;
			break;
			
		default:
			break;
		}
		// Select 윈도우 닫기
		onSelectWndClose();
	}

	/// <summary>
	/// Bundle counterpart of onSetAccountOK.
	/// </summary>
	public  void	onBundleAccountOK()
	{
		onBundleAccountEnable();
		
		Utilities.setActive( this.askAccountActive.gameObject, false );
	}

	/// <summary>
	/// Mirrors onSetAccountEnable with the bundle texts and the onBundleAccount* handlers.
	/// </summary>
	private void		onBundleAccountEnable()
	{
		SollerenWelsazaWnd SelectWnd = this.selectAccountWnd.gameObject.GetComponent<SollerenWelsazaWnd>();
		
		_STRINGDATA_ closeData = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_BUNDLE_ACCOUNT_CLOSE_TEXT );
		
		SelectWnd.m_ButtonClose.scriptWithMethodToInvoke 	= this ;
		SelectWnd.m_ButtonClose.methodToInvoke				= "onSelectWndClose" ;
		SelectWnd.m_ButtonClose.Text						= closeData.pString ;
		
		_STRINGDATA_ titleData = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.WELSAZAWND_BUNDLE_ACCOUNT_TITLE_TEXT );
		
		this.selectAccountWnd.gameObject.GetComponent<UIButton>().Text  = titleData.pString ;
		
		SelectWnd.m_FaceBookButton.scriptWithMethodToInvoke		= this ;
		SelectWnd.m_FaceBookButton.methodToInvoke				= "onBundleAccountFaceBook" ;
		SelectWnd.m_NormalButton.scriptWithMethodToInvoke		= this ;
		SelectWnd.m_NormalButton.methodToInvoke					= "onBundleAccountNormal" ;
		SelectWnd.m_TwitterButton.scriptWithMethodToInvoke		= this ;
		SelectWnd.m_TwitterButton.methodToInvoke				= "onBundleAccountTwitter" ;
		
		Utilities.setActive( this.selectAccountWnd.gameObject, true );
	}

	/// <summary>
	/// Like onSetAccountFaceBook, but the URL comes from AccountBundleUrlAll and the type is the
	/// Facebook bundle type.
	/// </summary>
	public void onBundleAccountFaceBook()
	{
		WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LINK_BUNDLE_FACEBOOK;
		
		switch( GData.PatchManager.LoginType )
		{
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE:
			GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
				new MessageObject_Dummy_OauthCheck( OblefenOauth.OblefenOauth.GetLoginToken() ) );
			break;
			
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT:
			OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.AccountBundleUrlAll(welsazaLoginTask.m_ActiveType), 
				SendObject, true ) ;
			break;
			
		default:
			break;
		}
		
		// Select 윈도우 닫기
		onSelectWndClose();
	}
	
	/// <summary>
	/// Bundle flow with the Twitter bundle type.
	/// </summary>
	public void onBundleAccountTwitter()
	{
		WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LINK_BUNDLE_TWITTER;
		
		switch( GData.PatchManager.LoginType )
		{
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE:
			GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
				new MessageObject_Dummy_OauthCheck( OblefenOauth.OblefenOauth.GetLoginToken() ) );
			break;
			
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT:
			OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.AccountBundleUrlAll(welsazaLoginTask.m_ActiveType), 
				SendObject, true ) ;
			break;
			
		default:
			break;
		}
		
		// Select 윈도우 닫기
		onSelectWndClose();
	}

	/// <summary>
	/// Bundle flow with the normal bundle type.
	/// </summary>
	public void onBundleAccountNormal()
	{
		WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
		welsazaLoginTask.m_ActiveType = C2A_RequestOauthActive.ActiveType.OAUTHTYPE_LINK_BUNDLE_NORMAL;
		
		switch( GData.PatchManager.LoginType )
		{
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE:
			GData.PostMessage( TaskType.WelsazaLoginTask, WelsazaLoginTask.Message_Dummy_OauthCheck,
				new MessageObject_Dummy_OauthCheck( OblefenOauth.OblefenOauth.GetLoginToken() ) );
			break;
			
		case C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT:
			OblefenOauth.OblefenOauth.OpenUrl( GData.PatchManager.AccountBundleUrlAll(welsazaLoginTask.m_ActiveType), 
				SendObject, true ) ;
			break;
			
		default:
			break;
		}
		
		// Select 윈도우 닫기
		onSelectWndClose();
	}
	
	/// <summary>
	/// Cancel for both the set-account and bundle prompts. It restores the title buttons, then
	/// unbinds and hides the ask window.
	/// </summary>
	public  void	onCancel()
	{
		enableInvokeMethod();
		disableAwakeAskAccount();
		
		Utilities.setActive( this.askAccountActive.gameObject, false );
	}

	
	
	/// <summary>
	/// Update does nothing until OnEnable moves the state to ReadyForActive.
	/// </summary>
	void Awake()
	{
		this.CurrentActive = WelsazaActive.Initialize ;
	}
	
	/// <summary>
	/// Slot 1 of GetLoginToken is read into the static invite code. When it is empty the invite
	/// button is hidden, and enableInvokeMethod never shows or binds it.
	/// </summary>
	void Start()
	{
		InviteCodeWnd.g_InviteCode = Oblefen.OblefenOauth.OblefenOauth.GetLoginToken( 1 );

		if( string.IsNullOrEmpty( InviteCodeWnd.g_InviteCode ) )
		{
			Utilities.setActive( this.inviteCodeButton.gameObject, false );
		}
	}

	/// <summary>
	/// Startup-prompt bindings: OK creates a new account and Cancel skips to the tap state.
	/// </summary>
	protected	void	enableAwakeAskAccount()
	{
		ActiveWarningWnd AskWnd = this.askAccountActive.gameObject.GetComponent<ActiveWarningWnd>();
		
		AskWnd.m_ButtonOK.scriptWithMethodToInvoke = this;
		AskWnd.m_ButtonOK.methodToInvoke = "onPlayWithNewAccount";
		AskWnd.m_ButtonCancel.scriptWithMethodToInvoke = this;	
		AskWnd.m_ButtonCancel.methodToInvoke = "onPlayWithOutNewAccount";
	}

	/// <summary>
	/// Called before every rebinding of the ask window, so handlers from a previous flow cannot
	/// fire.
	/// </summary>
	protected	void	disableAwakeAskAccount()
	{
		ActiveWarningWnd AskWnd = this.askAccountActive.gameObject.GetComponent<ActiveWarningWnd>();
		
		AskWnd.m_ButtonOK.scriptWithMethodToInvoke = null;
		AskWnd.m_ButtonOK.methodToInvoke = string.Empty;
		AskWnd.m_ButtonCancel.scriptWithMethodToInvoke = null;	
		AskWnd.m_ButtonCancel.methodToInvoke = string.Empty;
	}
	
	/// <summary>
	/// Each enable re-decides the prompt from the stored token and hides the select window. The
	/// state is reset so Update reruns the token check on the next frame. With no token,
	/// AccountTokenSelect shows and binds the prompt again, which repeats this work harmlessly.
	/// </summary>
	public void OnEnable()
	{
		string Token = Oblefen.OblefenOauth.OblefenOauth.GetLoginToken() ;
		
		if( string.IsNullOrEmpty( Token ) )
		{			
			Utilities.setActive( this.askAccountActive.gameObject, true );
			enableAwakeAskAccount();
		}
		else
		{
			Utilities.setActive( this.askAccountActive.gameObject, false );
			disableAwakeAskAccount();
		}

		Utilities.setActive( this.selectAccountWnd.gameObject, false );

		this.CurrentActive = WelsazaActive.ReadyForActive ;
	}
	
	/// <summary>
	/// Makes Update idle while the screen is off.
	/// </summary>
	public void OnDisable()
	{
		this.CurrentActive = WelsazaActive.Initialize ;
	}
	
	/// <summary>
	/// Only the state changes here; the title buttons keep whatever binding they had.
	/// </summary>
	public void SetWaitToTap()
	{
		this.CurrentActive = WelsazaActive.WaitForTapToStart;
	}
	
	/// <summary>
	/// The invite button is unbound too, even when it is hidden.
	/// </summary>
	public void	disableInvokeMethod()
	{
		getNewsButton.scriptWithMethodToInvoke = null ;
		getNewsButton.methodToInvoke = string.Empty ;
		
		setAccountButton.scriptWithMethodToInvoke = null ;
		setAccountButton.methodToInvoke = string.Empty ;
		
		setReportButton.scriptWithMethodToInvoke = null ;
		setReportButton.methodToInvoke = string.Empty ;
		
		getTapToStart.scriptWithMethodToInvoke = null ;
		getTapToStart.methodToInvoke = string.Empty ;
		
		bundleAccountButton.scriptWithMethodToInvoke = null ;
		bundleAccountButton.methodToInvoke = string.Empty ;

		inviteCodeButton.scriptWithMethodToInvoke = null;
		inviteCodeButton.methodToInvoke = string.Empty;
	}
	
	/// <summary>
	/// The strings must match method names on this class, so renaming a handler breaks its button.
	/// The invite button is shown and bound only when a code was read in Start.
	/// </summary>
	public void	enableInvokeMethod()
	{
		getNewsButton.scriptWithMethodToInvoke = this ;
		getNewsButton.methodToInvoke = "OnGetNews" ;

		setAccountButton.scriptWithMethodToInvoke = this;
		setAccountButton.methodToInvoke = "OnSetAccount";
		
		setReportButton.scriptWithMethodToInvoke = this ;
		setReportButton.methodToInvoke = "OnSetReport" ;
		
		getTapToStart.scriptWithMethodToInvoke = this ;
		getTapToStart.methodToInvoke = "OnGameStart" ;

		bundleAccountButton.scriptWithMethodToInvoke = this;
		bundleAccountButton.methodToInvoke = "OnBundleAccount";

		if( false == string.IsNullOrEmpty( InviteCodeWnd.g_InviteCode ) )
		{
			Utilities.setActive( this.inviteCodeButton.gameObject, true );
			inviteCodeButton.scriptWithMethodToInvoke = this;
			inviteCodeButton.methodToInvoke = "OnInviteCodeButton";
		}
	}

	/// <summary>
	/// Each state change takes effect on the next frame. For example, OnGameStart setting
	/// AskForLogin gives ReadyForDestroy one Update later.
	/// </summary>
	void Update()
	{
		switch( this.CurrentActive )
		{
		case WelsazaActive.Initialize:
			break ;
			
		// The state moves away in either branch, so this check runs once per enable.
		case WelsazaActive.ReadyForActive:				// UI 설정
			// 토큰 체크 (로그인 처리 관련)
			if( String.IsNullOrEmpty( Oblefen.OblefenOauth.OblefenOauth.GetLoginToken() ) )
			{
				disableInvokeMethod() ;
				
				this.CurrentActive = WelsazaActive.AccountTokenSelect ;
			}
			else
			{
				enableInvokeMethod() ;
				
				this.CurrentActive = WelsazaActive.WaitForTapToStart ;
			}
			break ;
			
		// The state changes in the same frame, so the prompt is shown and bound only once.
		case WelsazaActive.AccountTokenSelect:
			// 첫 실행 시 계정 연동 여부 확인 시작
			Utilities.setActive( this.askAccountActive.gameObject, true );
			enableAwakeAskAccount();
			
			this.CurrentActive = WelsazaActive.WaitForUserEcho ;
			break ;
		
		// Escape skips the prompt: it restores the buttons, removes any message window left from a
		// server wait, and goes to the tap state.
		case WelsazaActive.WaitForUserEcho:
			if( Input.GetKeyDown( KeyCode.Escape ) )
			{
				enableInvokeMethod() ;
				
				//옛날 정보 처리 (WaitForServer의 처리 과정에서 생긴 찌끄래기 파괴)
				if( null != CommonWndRecord )
				{
					GameObject.Destroy( CommonWndRecord );
				}
				
				this.CurrentActive = WelsazaActive.WaitForTapToStart ;
			}
			break ;

		// Components are 0–255 values scaled to 0–1, for example 152/255 ≈ 0.596. The colour is
		// reapplied every frame while waiting.
		case WelsazaActive.WaitForTapToStart:
			getTapToStart.GetComponentInChildren<SpriteText>().SetColor(
			new UnityEngine.Color( 255.0f/255.0f, 152.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f ) ) ;

			if( Input.GetKeyDown( KeyCode.Escape ) )
			{
				Application.Quit();
			}
			
			// When bTryConnectMall is set and the login type is RESULT, FUNCODE or GUEST, the tap
			// is simulated. OnGameStart then changes the state, so it is not repeated on the next
			// frame.
			if( true == GData.bTryConnectMall )
			{
				if( C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT.Equals(GData.PatchManager.LoginType) 
				 || C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE.Equals(GData.PatchManager.LoginType) 
				 || C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_GUEST.Equals(GData.PatchManager.LoginType) )
				{
					this.OnGameStart() ;
				}
			}
			break ;
			
		// A missing task logs and keeps waiting. SUCCESS of -1 also keeps waiting. Any other value
		// returns to the tap state, and a message is shown only when uRecordStringID is non-zero.
		case WelsazaActive.WaitForServerEcho:
			WelsazaLoginTask welsazaLoginTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
			
			if( null == welsazaLoginTask )
			{ 
				UnityEngine.Debug.Log( "ERROR !!!" );
				break;
			}
			
			if( -1 != welsazaLoginTask.SUCCESS )
			{
				enableInvokeMethod();
				
				this.CurrentActive = WelsazaActive.WaitForTapToStart ;
				
				if( 0 != welsazaLoginTask.uRecordStringID )
				{
					if( null != CommonWndRecord )
					{
						CommonWndRecord.name = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.COMMON_WARNING_WND_TITLE ).pString;
						CommonWndRecord.GetComponent<UIButton>().Text 
							 = _GAMEDATA_<uint, _STRINGDATA_>.GetData( welsazaLoginTask.uRecordStringID ).pString;
					}
					else
					{
						// Loaded on first use, named with the warning title and parented to the
						// GUI camera. The text colour is set only at creation; a reused window
						// keeps its colour.
						CommonWndRecord = GData.dataLoadManager.LoadObjectWithCopy( "CommonWnd", "Data/GUI/" );
						CommonWndRecord.name = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.COMMON_WARNING_WND_TITLE ).pString;
						
						CommonWndRecord.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
						CommonWndRecord.GetComponent<UIButton>().Text 
							 = _GAMEDATA_<uint, _STRINGDATA_>.GetData( welsazaLoginTask.uRecordStringID ).pString;
					
						CommonWndRecord.GetComponentInChildren<SpriteText>().SetColor(
							new UnityEngine.Color( 255.0f/255.0f, 152.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f ) ) ;
					}
				}
			}
			break ;
		
		// Unlike WaitForServerEcho, the message is shown without checking uRecordStringID. SUCCESS
		// of 1 returns to the tap state. Any other non-(-1) value disables the buttons and binds
		// the message's confirm button to OnOK.
		case WelsazaActive.WaitForServerSet:
			WelsazaLoginTask setReportTask = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
			
			if( null == setReportTask )
			{ 
				UnityEngine.Debug.Log( "ERROR !!!" );
				break;
			}
			
			if( -1 != setReportTask.SUCCESS )
			{
				if( null != CommonWndRecord )
				{
					CommonWndRecord.name = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.COMMON_WARNING_WND_TITLE ).pString;
					CommonWndRecord.GetComponent<UIButton>().Text 
						 = _GAMEDATA_<uint, _STRINGDATA_>.GetData( setReportTask.uRecordStringID ).pString;
				}
				else
				{
					CommonWndRecord = GData.dataLoadManager.LoadObjectWithCopy( "CommonWnd", "Data/GUI/" );
					CommonWndRecord.name = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.COMMON_WARNING_WND_TITLE ).pString;
					
					CommonWndRecord.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
					CommonWndRecord.GetComponent<UIButton>().Text 
						 = _GAMEDATA_<uint, _STRINGDATA_>.GetData( setReportTask.uRecordStringID ).pString;
				
					CommonWndRecord.GetComponentInChildren<SpriteText>().SetColor(
						new UnityEngine.Color( 255.0f/255.0f, 152.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f ) ) ;
				}

				if( 1 == setReportTask.SUCCESS )	// 커맨드의 경우 1 처리 성공
				{
					enableInvokeMethod();
					
					this.CurrentActive = WelsazaActive.WaitForTapToStart;
				}
				else								// 커맨드의 경우 -1 처리 실패
				{//오류
					disableInvokeMethod() ;
					
					this.CurrentActive = WelsazaActive.WaitForUserEcho ;

					// The window comes from the "CommonWnd" prefab, so the component and its
					// confirm button are checked before binding.
					CommonWnd common = CommonWndRecord.GetComponent<CommonWnd>() ;

					if(null != common )
					{
						if(null != common.m_ButtonConfirm )
						{
							common.m_ButtonConfirm.scriptWithMethodToInvoke = this ;
							common.m_ButtonConfirm.methodToInvoke = "OnOK" ;
						}
					}
				}
			}
			break ;
			
		// SUCCESS of 1 finishes login via AskForLogin and removes any old message. Any other
		// non-(-1) value shows the task's message and returns to the tap state so the user can
		// retry.
		case WelsazaActive.WaitForServerAuth:
			WelsazaLoginTask Auth = (WelsazaLoginTask)GData.GetTask( TaskType.WelsazaLoginTask );
			
			if( null == Auth )
			{ 
				UnityEngine.Debug.Log( "ERROR !!!" );
				break;
			}
			
			if( -1 != Auth.SUCCESS )
			{
				if( 1 == Auth.SUCCESS )	// 커맨드의 경우 1 처리 성공
				{
					this.CurrentActive = WelsazaActive.AskForLogin;
					
					//옛날 정보 처리 (WaitForServer의 처리 과정에서 생긴 찌끄래기 파괴)
					if( null != CommonWndRecord )
					{
						GameObject.Destroy( CommonWndRecord );
					}
				}
				else
				{
					enableInvokeMethod();
					
					this.CurrentActive = WelsazaActive.WaitForTapToStart ;
					
					if( null != CommonWndRecord )
					{
						CommonWndRecord.name = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.COMMON_WARNING_WND_TITLE ).pString;
						CommonWndRecord.GetComponent<UIButton>().Text 
							 = _GAMEDATA_<uint, _STRINGDATA_>.GetData( Auth.uRecordStringID ).pString;
					}
					else
					{
						CommonWndRecord = GData.dataLoadManager.LoadObjectWithCopy( "CommonWnd", "Data/GUI/" );
						CommonWndRecord.name = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.COMMON_WARNING_WND_TITLE ).pString;
						
						CommonWndRecord.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
						CommonWndRecord.GetComponent<UIButton>().Text 
							 = _GAMEDATA_<uint, _STRINGDATA_>.GetData( Auth.uRecordStringID ).pString;
					
						CommonWndRecord.GetComponentInChildren<SpriteText>().SetColor(
							new UnityEngine.Color( 255.0f/255.0f, 152.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f ) ) ;
					}
				}
			}
			break ;
			
		// Login is complete; the next frame parks the screen in ReadyForDestroy.
		case WelsazaActive.AskForLogin:
			this.CurrentActive = WelsazaActive.ReadyForDestroy;
			break ;
			
		case WelsazaActive.ReadyForDestroy:
		default:
			break;
		}
	}

	/// <summary>
	/// Confirm handler for a failed WaitForServerSet. It returns to AccountTokenSelect so the
	/// prompt is shown next frame, and removes the message window.
	/// </summary>
	private void OnOK()
	{
		disableInvokeMethod() ;
		
		this.CurrentActive = WelsazaActive.AccountTokenSelect ;
		GameObject.Destroy( CommonWndRecord );
	}
	
	/// <summary>
	/// With RESULT login and a stored code, the transfer link and code go to ClipBoard. FUNCODE
	/// login opens the link instead. Any other login type does nothing.
	/// </summary>
	private void OnInviteCodeButton()
	{
		// check Webview or ClipBoard
		string link = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)STRINGDATA_INDEX.INDEX_INVITE_CODE_TRASFER_URL ).pString;

		if( false == string.IsNullOrEmpty( InviteCodeWnd.g_InviteCode ) &&
		   ( true == C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_RESULT.Equals( GData.PatchManager.LoginType ) ) )
		{
			Oblefen.OblefenOauth.OblefenOauth.ClipBoard( link, SendObject, 
		                                               true, InviteCodeWnd.g_InviteCode );
		}
		else if( true == C2A_RequestOauthActive.LOGINTYPE.OBLEFEN_OAUTH_FUNCODE.Equals( GData.PatchManager.LoginType ) )
		{
			Oblefen.OblefenOauth.OblefenOauth.OpenUrl( link, SendObject, true );
		}
	}

	
	/**
	========
	멤버 변수
	========
	*/
	private WelsazaActive	CurrentActive;
}
