/*
 * Runs the title screen, from server choice and login through the character list and a
 * step-by-step character creation flow with a prologue. LoginTypeInitialize prepares the widgets
 * for the active login type and fills the server list. StartButtonPush stores the chosen server in
 * g_uAreaID and posts a login message to the title task. UpdateCharList then takes the
 * ResponseLogin and fills each slot. Slot and menu buttons are wired by method-name strings to the
 * numbered wrappers such as LoginChar2 or OnDaySelect17. CurrnetStatus gates Update and
 * StartButtonPush, and g_bSrartLoadChar blocks slot actions while a login is in flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using SharpUnit;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks;
using Solleren.Tasks.Base;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using Solleren.NetworkTasks;
using Solleren.Title;
using Solleren.Characters;
using Effect.Function;
using Oblefen.GameData;
using Oblefen.Utilities;
using Oblefen.WelsazaLoginTask;
using Oblefen.OblefenOauth;
using Oblefen.IAB;

/// <summary>
/// Public fields are wired in the scene. Every per-slot array below is indexed from 0 up to
/// m_CharName.Length by the list, login, delete and cancel code, so each must be at least that
/// long.
/// </summary>
public class TitleWnd : MonoBehaviour
{
	#region Variables.
	/// <summary>
	///	Login Wnd.
	/// </summary>
	public UIButton						CallVirtualMallButton;
	public GameObject						m_LoginWnd;
	public GameObject 						m_StartButton;
    public UITextField						m_Account;
	public UITextField						m_Pwd;
	public UITextField						m_Safe;
	public UIScrollList						m_IPList;
	public TitleTask						m_TitleTask;
	/// <summary>
	/// Set by StartButtonPush from the selected list item. It holds a ServerList position for
	/// normal servers and the raw list index for the BOD server type, and the OAuth branch converts
	/// it back to a server entry.
	/// </summary>
	public	static	uint					g_uAreaID = 1;

    /// <summary>
    ///	CharList Wnd.
    /// </summary>
    public GameObject   		 m_CharListWnd;
    public SpriteText[]          m_CharName;
    public SpriteText[]          m_CharLV;
    public SpriteText[]          m_CharMap;
    public SpriteText[]          m_CharBirthDay;
    public SpriteText[]          m_CharLogoutTime;
    public UIButton[]          m_CharPic;
    /// <summary>
    /// Filled from ResponseLogin.charBaseInfo and patched by UpdateCharListByIndex. The list
    /// display treats a slot as occupied when level &gt; 0, but LoginChar and DeleteChar test id
    /// &gt; 0. It stays null until the first UpdateCharList.
    /// </summary>
    private CharacterBaseInformation[]      m_CharBaseInfo;
    public UIButton[]          m_TargetButton;
    public UIButton[]          m_DeleteButton;
    public UIButton[]          m_CreateButton;
    public EquipmentAvatarPreviewRoom[]      m_AvatarPreview;

    /// <summary>
    ///	CreateChar Wnd.
    /// </summary>
    public CharacterCreator       m_CharacterCreator;
    public GameObject   		  m_CreateCharWnd;
    public UITextField            m_CreateName;
    public SpriteText[]           m_CreateCharSetting;
    /// <summary>
    /// Slot chosen for the new character. It is copied into RequestCreateChar.cCharIndex and reset
    /// to 0 by CancelCreateChar.
    /// </summary>
    private byte                  m_cCreateIndex = 0;
    public EquipmentAvatarPreviewRoom       m_CreateAvatarPreview;
    /// <summary>
    /// InitilizeCreateCharData sets the ranges. Index 0 is the picture value (1..81), index 1 the
    /// hair style (1..34), and indices 2..4 the hair colour channels (0..255), which CreateChar
    /// packs as high, middle and low bytes.
    /// </summary>
    public UISliderExSimple[]     m_CreateCharSlider;
    public UIButton             m_Pic;
    public UIButton             m_BtnMonth;
    public UIButton             m_BtnDay;
    public UIButton             m_FullBlackWnd;
    /// <summary>
    /// True after OnBtnBoy and false after OnBtnGirl. It is sent as bSex and becomes gender byte 1
    /// or 0 in the preview.
    /// </summary>
    private bool                  m_bSex;
    /// <summary>
    /// Creation step from 0 to 8. Steps 0, 1, 3 and 5 show an input or choice window. Steps 2, 4, 6
    /// and 7 show a guardian message, and step 8 sends the request and resets to 0.
    /// </summary>
    private byte                  m_cCreateCharStep = 0;
    /// <summary>
    /// Set while the full black window is pressed. PlayPrologueDialog ends the current dialog's
    /// fade loop as soon as it sees it true.
    /// </summary>
    private bool                  m_bSpeedUp = false;
    [HideInInspector]
    public GameObject             m_MonthTable;
    [HideInInspector]
    public GameObject             m_DayTable;
    [HideInInspector]
    public GameObject             m_WarringWnd;
    [HideInInspector]
	public GameObject			  m_TipWnd;
    [HideInInspector]
    public C2A_RequestMallStoreStatus.ASKCMD		CurrnetStatus;
    public GameObject            m_MsgWnd;
    public UIButton            m_Face;
    public UIButton            m_Emot;
    public SpriteText            m_NpcName;
    public SpriteText            m_Msg;
    public GameObject            m_GuardianWnd;
    public GameObject            m_JobWnd;
    public GameObject            m_AlignWnd;
    public UIRadioBtn[]          m_RButtonGuardian;
    public UIRadioBtn[]          m_RButtonJob;
    public UIRadioBtn[]          m_RButtonAlign;
    public UIButton            m_BtnPreStep;
    public UIButton            m_BtnNextStep;
	/// <summary>
	/// True from StartButtonPush until UpdateCharList handles the reply. LoginChar and DeleteChar
	/// return at once while it is set, so slot buttons cannot post during a login.
	/// </summary>
	public	static	bool		g_bSrartLoadChar = false;
    /// <summary>
    /// Toggled by RotateChar. Update spins the creation preview only while the status is LOGIN and
    /// no login or character-change flag is pending.
    /// </summary>
    private		bool		m_bRotateChar;
    /// <summary>
    /// Created on the first login reply whose bInvited is false. ResponseInviteCode dereferences
    /// it, so it needs such a reply to have arrived first.
    /// </summary>
    private     InviteCodeTitle m_InviteCodeWnd;
    #endregion

	/// <summary>
	/// Popup made by CreateNameCheck. Only one exists at a time, and CreateCharNextStep destroys it
	/// before validating.
	/// </summary>
	public GameObject m_CheckObject;

    #region Functions
    /// <summary>
    /// Hides every sub-window and the mall button, leaving only the login window as it was.
    /// </summary>
    private void DisableButton()
    {
        Utilities.setActive(m_Safe.gameObject, false);
        Utilities.setActive(m_CharListWnd.gameObject, false);
        Utilities.setActive(m_CreateCharWnd.gameObject, false);
        Utilities.setActive(m_MsgWnd.gameObject, false);
        Utilities.setActive(m_GuardianWnd.gameObject, false);
        Utilities.setActive(m_JobWnd.gameObject, false);
        Utilities.setActive(m_AlignWnd.gameObject, false);
		Utilities.setActive( CallVirtualMallButton.gameObject, false );

        // During an automatic login retry (GData.bTryLogin) the title sprite's width is set to 0
        // and the login window is hidden too. Update then pushes start without showing the form.
        if( GData.bTryLogin )
        {
            GetComponent<SimpleSprite>().width = 0f;
            Utilities.setActive(m_LoginWnd.gameObject, false);
        }
    }

    /// <summary>
    /// Slider bounds set here drive the arithmetic in CreateChar and UpdateCreateAvatarPreview. For
    /// example, the hair slider's 1..34 maps to the two banks 1..17 and 129..145.
    /// </summary>
    private void InitilizeCreateCharData()
    {
        m_CreateCharSlider[0].LargeValue = 81;
        m_CreateCharSlider[0].SmallValue = 1;
        m_CreateCharSlider[1].LargeValue = 34;
        m_CreateCharSlider[1].SmallValue = 1;
        m_CreateCharSlider[2].LargeValue = 255;
        m_CreateCharSlider[2].SmallValue = 0;
        m_CreateCharSlider[3].LargeValue = 255;
        m_CreateCharSlider[3].SmallValue = 0;
        m_CreateCharSlider[4].LargeValue = 255;
        m_CreateCharSlider[4].SmallValue = 0;

        // String 2560 is the placeholder map text for every slot before the login reply arrives.
        // If it is missing, the map text stays empty.
        _STRINGDATA_ theStringData = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)2560);
        // The loop is bounded by m_CharMap.Length but also writes m_CharName, m_CharLV,
        // m_CharBirthDay and m_CharLogoutTime, so those arrays must be at least as long.
        for (int i = 0; i < m_CharMap.Length; i++)
        {
            m_CharName[i].Text = string.Empty;
            m_CharLV[i].Text = string.Empty;
            m_CharBirthDay[i].Text = string.Empty;
            m_CharLogoutTime[i].Text = string.Empty;
            m_CharMap[i].Text = (theStringData!=null)?theStringData.pString:string.Empty;
        }
    }

	/// <summary>
	/// Builds one button per named server. For the BOD type the items carry no Data, so
	/// StartButtonPush falls back to the item index. For other types each item's Data holds its
	/// ServerList position.
	/// </summary>
	private void InitIPList()
	{
		_STRINGDATA_ theName = null;
		if( GData.PatchManager.m_ServerType == PatchManager.SERVERTYPE.BOD )
        {
            // Reads consecutive string ids from 4001 and stops at the first missing or empty one,
            // so a gap hides every later server. The loop makes at most 100 lookups.
            for (uint i = 0; i < 100; i++)
            {
                theName = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)4001 + i );
                if (theName!=null && !string.IsNullOrEmpty(theName.pString))
                {
                    // Each item is a fresh copy of the TitleIPBtn prefab. It is added to the list
                    // first and its text set afterwards.
                    GameObject button = GData.dataLoadManager.LoadObjectWithCopy( "TitleIPBtn", "Data/GUI/");
                    m_IPList.AddItem( button.GetComponent<UIListItem>() );
                    button.GetComponent<UIListItem>().Text = theName.pString;
                }
                else
                    break;
            }
 		}
        else
        {
            foreach (uint entry in GData.PatchManager.ServerList)
            {
                // Names are looked up at 1057 plus the server entry. Entries with no name are
                // skipped, not ended on; each item keeps its position in ServerList.
                theName = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)1057+entry);
                if (theName!=null && !string.IsNullOrEmpty(theName.pString))
                {
                    GameObject button = GData.dataLoadManager.LoadObjectWithCopy( "TitleIPBtn", "Data/GUI/");
                    m_IPList.AddItem( button.GetComponent<UIListItem>() );
                    button.GetComponent<UIListItem>().Text = theName.pString;
                    // Array.IndexOf returns the first match. If ServerList holds the same entry
                    // twice, both items carry the first position and both resolve to that entry.
                    button.GetComponent<UIListItem>().Data = (uint)Array.IndexOf(GData.PatchManager.ServerList, entry);
                }
            }
 		}
 
		// StartButtonPush reads SelectedItem without checking it, so the first entry is what gets
		// sent if the player never picks one.
		m_IPList.SetSelectedItem(0);
    }

	/// <summary>
	/// MonoUpdate start
	/// </summary>
	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	void	Start()
	{
		// The black window starts hidden. Its input delegate is AccDialogs, so presses on it
		// during the prologue set m_bSpeedUp.
		Utilities.setActive(m_FullBlackWnd.gameObject, false);
		m_FullBlackWnd.SetInputDelegate(AccDialogs);
        InviteCodeWnd.g_InviteCode = string.Empty;
		// BGMPlay
		_STRINGDATA_ theBgm = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)3301 );
		if( theBgm != null )
		{
			if(theBgm.pString != null)
			{
				if( !string.IsNullOrEmpty( theBgm.pString ) )
				{
					GData.PlayBGM(ushort.Parse(theBgm.pString));
				}
			}
		}
	}

	/// <summary>
	/// Resets the network connection, sets the status to LOGIN and hides the in-app mall. The mall
	/// button is shown only when IAB is ready and the login type is one of the three OAuth types.
	/// </summary>
	public void SetTitleReady()
	{
		GData.PostMessage( TaskType.NetworkTask, NetworkTask.MessageHandle_ResetConnect, null );
		CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.LOGIN;
		InAppPurchaseManager IAP = GData.gameMainObject.inAppPurchaseManager;
		if( IAP != null )
		{
			Utilities.setActive(IAP.m_AndroidVirtualMall.gameObject, false);
			IAP.m_AndroidVirtualMall.disableButtons();
		}
		C2A_RequestOauthActive.LOGINTYPE SelectLoginType = GData.PatchManager.LoginType;
		//IAB은 체크해야됨.
		{
			if( OblefenIABTracker.IsIABReady () )
			{
				if(SelectLoginType.Equals(C2A_RequestOauthActive.LOGINTYPE.TWITTER)
					|| SelectLoginType.Equals(C2A_RequestOauthActive.LOGINTYPE.FACEBOOK)
					|| SelectLoginType.Equals(C2A_RequestOauthActive.LOGINTYPE.GOOGLE))
				{
					Utilities.setActive( CallVirtualMallButton.gameObject, true);
					CallVirtualMallButton.scriptWithMethodToInvoke = this;
					CallVirtualMallButton.methodToInvoke = "CallMallStore";
				}
			}
		}

		// UnityEngine.Object.Destroy removes the tip window. m_TipWnd itself is not cleared.
		if( m_TipWnd != null )
			UnityEngine.Object.Destroy( m_TipWnd );

		// When coming back from the mall store, login starts immediately without waiting for the
		// player. bInMallStore is cleared only after StartButtonPush has run, which is the order
		// this flag is read in.
		if( GData.bInMallStore == true )
		{
			StartButtonPush();
		}
		GData.bInMallStore = false;
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	public void		LoginTypeInitialize( C2A_RequestOauthActive.LOGINTYPE SelectLoginType )
	{
		// Only DEVELOP_SELECT and the three OAuth types are handled. Any other login type leaves
		// the screen as it is.
		switch ( SelectLoginType )
		{
			case C2A_RequestOauthActive.LOGINTYPE.DEVELOP_SELECT:
				{
					//	Disable Buttons
					DisableButton();
					InitilizeCreateCharData();
					InitIPList();
					CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.LOGIN;
				}
				break;
			case C2A_RequestOauthActive.LOGINTYPE.FACEBOOK:
			case C2A_RequestOauthActive.LOGINTYPE.TWITTER:
			case C2A_RequestOauthActive.LOGINTYPE.GOOGLE:
				{
					//	Disable Buttons
					DisableButton();
					// The OAuth types hide the account, password and safe fields, because no typed
					// credentials are sent for them.
					Utilities.setActive(m_Account.gameObject, false);
					Utilities.setActive(m_Pwd.gameObject, false);
					Utilities.setActive(m_Safe.gameObject, false);
					InitilizeCreateCharData();
					// The server list and mall button are set up only when the stored token checks
					// as a first or old login. For NOT_EXIST or any other result the list stays
					// empty and the status is not set here.
					switch ( WelsazaLoginTask.LoginCheck( OblefenOauth.GetLoginToken() ) )
					{
						case WelsazaLoginTask.TOKENCHECK.FIRST_LOGIN:
						case WelsazaLoginTask.TOKENCHECK.OLD_LOGIN:
							{
								InitIPList();
								if( OblefenIABTracker.IsIABReady () )
								{
									Utilities.setActive( CallVirtualMallButton.gameObject, true);
									CallVirtualMallButton.scriptWithMethodToInvoke = this;
									CallVirtualMallButton.methodToInvoke = "CallMallStore";
								}
								CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.LOGIN;
							}
							break;
						case WelsazaLoginTask.TOKENCHECK.NOT_EXIST:
						default:
							break;
					}
				}
				break;
		}
	}

	public void CallMallStore()
	{
		// Returns while a mall attempt is already flagged, so repeated taps do nothing.
		if( GData.bTryMallStore == true )
			return;

		// The button is hidden and unbound before the IAB check, so it stays hidden even when IAB
		// is not ready.
		Utilities.setActive( CallVirtualMallButton.gameObject, false );
		CallVirtualMallButton.scriptWithMethodToInvoke = null;
		CallVirtualMallButton.methodToInvoke = string.Empty;

		if( OblefenIABTracker.IsIABReady () )
		{
			// PAY keeps StartButtonPush usable but stops Update from acting, since Update only
			// runs its branches under LOGIN.
			CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.PAY;
			DisableButton();
			GData.PostMessage( TaskType.DummyTitleTask, TitleTask.Message_Dummy_MallActive, new MessageObject_Dummy_MallActive( C2A_RequestMallStoreStatus.ASKCMD.PAY ) );
		}
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	void	Update()
	{
		// All of Update's work happens only under LOGIN. A login retry takes priority over a
		// character change, and either one suppresses the preview rotation for that frame.
		if( CurrnetStatus.Equals( C2A_RequestMallStoreStatus.ASKCMD.LOGIN ) )
		{
			if( GData.bTryLogin )
			{
				// Each flag is set before the push and bTryLogin cleared after, so the retry fires
				// once. bInMallStore stays true, which blocks LoginChar and DeleteChar until
				// SetTitleReady clears it.
				GData.bTryMallStore = true;
				GData.bInMallStore = true;
				StartButtonPush();
				GData.bTryLogin = false;
			}
			else if( GData.bTryChangeCharacter )
			{
				// A character change connects as the start button does, once, and asks for the
				// account's character list by the field's login id instead of logging in.
				GData.bTryChangeCharacter = false;
				StartButtonPush();
				// Arms the title task to wait for the change-character reply after the connection
				// message has been posted.
				m_TitleTask.SetLateUpdateHandler( TitleTask.LateUpdateType.WaitForChangeCharacter );
			}
			else
			{
				if( m_bRotateChar == true )
				{
					if(	m_CreateAvatarPreview != null && m_CreateAvatarPreview.AvatarPreview != null && m_CreateAvatarPreview.AvatarPreview.m_primefield != null )
					{
						// The angle step is Time.fixedDeltaTime on every rendered frame, so the
						// spin speed follows the frame rate.
						m_CreateAvatarPreview.AvatarPreview.m_primefield.gameObject.transform.RotateAroundLocal(new Vector3(0f,1f,0f), 1f * Time.fixedDeltaTime);			
					}
				}
			}
		}
	}

	/// <summary>
	///	Button Function.
	/// </summary>
	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	public void StartButtonPush()
	{
		//	Send Message(login).
		if( CurrnetStatus.Equals( C2A_RequestMallStoreStatus.ASKCMD.LOGIN ) || CurrnetStatus.Equals(C2A_RequestMallStoreStatus.ASKCMD.PAY))
		{
			// Blocks slot buttons until UpdateCharList clears it.
			g_bSrartLoadChar = true;
			// For the BOD server type the list index is itself the area id. Otherwise it is the
			// index into ServerList that InitIPList kept on the item.
			g_uAreaID = (m_IPList.SelectedItem.Data != null) ? (uint)m_IPList.SelectedItem.Data : (uint)m_IPList.SelectedItem.Index;
			// DEVELOP_SELECT sends the typed account and password with g_uAreaID as it stands. The
			// OAuth types send only a resolved area.
			switch ( GData.PatchManager.LoginType )
			{
				case C2A_RequestOauthActive.LOGINTYPE.DEVELOP_SELECT:
					{
						//	Message_Dummy_Login.
						GData.PostMessage( TaskType.DummyTitleTask, TitleTask.Message_Dummy_Login_Start, new MessageObject_Dummy_Login_Start( 0 , g_uAreaID, m_Account.Text, m_Pwd.Text ) );
					}
					break;
				case C2A_RequestOauthActive.LOGINTYPE.FACEBOOK:
				case C2A_RequestOauthActive.LOGINTYPE.GOOGLE:
				case C2A_RequestOauthActive.LOGINTYPE.TWITTER:
					{
						uint uArea = 0;
						if( GData.PatchManager.m_ServerType == PatchManager.SERVERTYPE.BOD )
						{
							uArea = g_uAreaID;
						}
						else
						{
							// g_uAreaID is the selected server's position in ServerList.
							uArea = GData.PatchManager.ServerList[(int)g_uAreaID];
						}

						GData.PostMessage( TaskType.DummyTitleTask, TitleTask.Message_Dummy_Oauth_Start, new MessageObject_Dummy_Oauth_Start( uArea ) );
					}
					break;
			}
			// The music switches to string 3302 after the login message is posted. The same parse
			// rule as the title music applies.
			_STRINGDATA_ theBgm = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)3302 );
			if( theBgm != null )
			{
				if(theBgm.pString != null)
				{
					if( !string.IsNullOrEmpty( theBgm.pString ) )
					{
						GData.PlayBGM(ushort.Parse(theBgm.pString));
					}
				}
			}
			// Hiding the start button keeps a second tap from posting another login while this one
			// is pending.
			Utilities.setActive( m_StartButton.gameObject, false );
		}
	}

    /// <summary>
    /// Called with the login reply. m_CharBaseInfo must be assigned before updateCharLists, which
    /// reads it for every slot.
    /// </summary>
    public void UpdateCharList(ResponseLogin protocol)
    {
        Utilities.setActive(m_LoginWnd.gameObject, false);
        Utilities.setActive(m_CharListWnd.gameObject, true);
        m_CharBaseInfo = protocol.charBaseInfo;
		updateCharLists( protocol );
		// The invite window is loaded once, parented under this object, and shown on its
		// code-input page only when the account is not yet invited.
		if( !protocol.bInvited )
        {
            if (m_InviteCodeWnd == null)
            {
                GameObject obj = GData.dataLoadManager.LoadObjectWithCopy( "InviteCodeTitle", "Data/GUI/Titles/");
                obj.transform.parent = gameObject.transform;
                m_InviteCodeWnd = obj.GetComponent<InviteCodeTitle>();
            }
            m_InviteCodeWnd.ShowPage((int)InviteCodeWnd.PAGE.INPUT_CODE);
        }
		// Clearing this flag re-enables LoginChar and DeleteChar now that the slots are known.
		g_bSrartLoadChar = false;

        InviteCodeWnd.g_InviteCode = protocol.pInviteCode;
    }

	/// <summary>
	/// Fills each slot from m_CharBaseInfo and rebinds its buttons. An occupied slot gets login and
	/// delete handlers, and an empty slot gets create handlers. Method names are built as
	/// "LoginChar"/"DeleteChar" plus slot+1, so only slots 0..2 reach a wrapper.
	/// </summary>
	private void updateCharLists(ResponseLogin receivedProtocol)
	{
		//	Reset Request flags for charlist.
		for (int i = 0; i < m_CharName.Length; i++)
        {
            // A slot shows as occupied only when the info array reaches it and its level is above
            // 0. Slots past the array end render as empty.
            if (m_CharBaseInfo.Length > i && m_CharBaseInfo[i].level > 0)
            {
                m_CharName[i].Text = m_CharBaseInfo[i].name;
                m_CharLV[i].Text = m_CharBaseInfo[i].level.ToString();
				// receivedProtocol is null when called from UpdateCharListByIndex. In that case
				// every occupied slot's map and logout texts are blanked on that refresh.
				if( receivedProtocol != null )
				{
					_STAGEDATA_ theStageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData( receivedProtocol.uAreaID[i] );
					m_CharMap[i].Text = (theStageData!=null)?theStageData.pName:string.Empty;
				}
				else
				{
					m_CharMap[i].Text = String.Empty;
				}
				if( receivedProtocol != null )
				{
					// The logout time is treated as DateTime ticks (100 ns units from year 1). For
					// example, 630000000000000000 ticks formats as 1997/04/06 10:00:00.
					m_CharLogoutTime[i].Text = new DateTime( receivedProtocol.lLogoutTime[i] ).ToString( "yyyy/MM/dd HH:mm:ss" );
				}
				else
				{
					m_CharLogoutTime[i].Text = String.Empty;
				}

				//	Equipment Avatar
				Solleren.Network.Protocols.EquipmentInfomation equipInfo = new Solleren.Network.Protocols.EquipmentInfomation();
				// ava_base 0..3 feed face, hair, hair colour and birthday. outlook 3 goes to Ride
				// and 4 to Suit, in that crossed order, and outlook 6 and 7 are not read.
				equipInfo.Face = m_CharBaseInfo[i].ava_base[0];
				equipInfo.Hair = m_CharBaseInfo[i].ava_base[1];
				equipInfo.HairColor = m_CharBaseInfo[i].ava_base[2];
				equipInfo.BirthDay = m_CharBaseInfo[i].ava_base[3];
				equipInfo.Head = m_CharBaseInfo[i].outlook[0];
				equipInfo.Mask = m_CharBaseInfo[i].outlook[1];
				equipInfo.Back = m_CharBaseInfo[i].outlook[2];

				equipInfo.Suit = m_CharBaseInfo[i].outlook[4];
				equipInfo.Ride = m_CharBaseInfo[i].outlook[3];

				equipInfo.OffHand = m_CharBaseInfo[i].outlook[5];
				equipInfo.MainHand = m_CharBaseInfo[i].outlook[8];
				m_AvatarPreview[i].SetAvatarInfo(m_CharBaseInfo[i].gender, _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)m_CharBaseInfo[i].job), equipInfo, 500f, PLAY_ANIME.SIT);

				// BirthDay keeps the month in the high byte and the day in the low byte. For
				// example, 0x0C1F (3103) shows as "12 / 31".
				m_CharBirthDay[i].Text = (equipInfo.BirthDay >> 8).ToString() + " / " + (equipInfo.BirthDay % 0x100).ToString();

				//	Request Pic image.
				m_CharPic[i].SetIcon(400 + equipInfo.Face);

                //	Delete.
				m_DeleteButton[i].SetIcon(107, 107, 108, 107);
				// Occupied slots use icons 107/108 and string 1088 on the delete button, and empty
				// slots use 105/106 and string 1089. Both bind DeleteCharN, which opens creation
				// when the slot's id is 0.
				m_DeleteButton[i].Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1088).pString;
				m_DeleteButton[i].scriptWithMethodToInvoke = this;
				m_DeleteButton[i].methodToInvoke = "DeleteChar" + (i + 1).ToString();

                //	Create.
                Utilities.setActive(m_CreateButton[i].gameObject, false);
                m_CreateButton[i].scriptWithMethodToInvoke = null;
                m_CreateButton[i].methodToInvoke = string.Empty;

                //	Character select
                m_TargetButton[i].scriptWithMethodToInvoke = this;
                m_TargetButton[i].methodToInvoke = "LoginChar" + (i + 1).ToString();
            }
            else
            {
                // Empty slot: the create button calls LoginCharN, which takes the creation branch
                // because the slot has no id. The target button is unbound.
                m_CharName[i].Text = "Create Character";
                m_CharLV[i].Text = String.Empty;
                m_CharMap[i].Text = String.Empty;
                m_CharLogoutTime[i].Text = String.Empty;
                m_AvatarPreview[i].SetAvatarInfo(0, null, null, 0, PLAY_ANIME.IDLE);

                //	Delete.
				m_DeleteButton[i].SetIcon(105, 105, 106, 105);
				m_DeleteButton[i].Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1089).pString;
                m_DeleteButton[i].scriptWithMethodToInvoke = this;
                m_DeleteButton[i].methodToInvoke = "DeleteChar" + (i + 1).ToString();

                //	Create.
                Utilities.setActive(m_CreateButton[i].gameObject, true);
                m_CreateButton[i].scriptWithMethodToInvoke = this;
                m_CreateButton[i].methodToInvoke = "LoginChar" + (i + 1).ToString();

                //	Character select
                m_TargetButton[i].scriptWithMethodToInvoke = null;
                m_TargetButton[i].methodToInvoke = string.Empty;
            }
        }
	}

	/// <summary>
	///	Update CharList & reaction for ResponseTryDeleteChar Protocol
	/// </summary>
	public void		UpdateCharListByIndex( byte cCharIndex, CharacterBaseInformation charBaseInfo )
	{
        Utilities.setActive(m_LoginWnd.gameObject, false);
        Utilities.setActive(m_CharListWnd.gameObject, true);
		// cCharIndex must be inside m_CharBaseInfo. The refresh passes null, so map and logout
		// texts of all slots are cleared.
		m_CharBaseInfo[cCharIndex] = charBaseInfo;
		updateCharLists(null);
	}

  	/// <summary>
  	///	Character Login Setting.
  	/// </summary>
	public void LoginChar(byte cIndex)
	{
        // Returns while in the mall flow or while a login is pending, so no slot request can
        // overlap them.
        if (GData.bInMallStore || g_bSrartLoadChar)
            return;

        //	Lock all buttons
        for (int i = 0; i < m_CharName.Length; i++)
        {
            m_DeleteButton[i].scriptWithMethodToInvoke = null;
            m_DeleteButton[i].methodToInvoke = string.Empty;
            m_CreateButton[i].scriptWithMethodToInvoke = null;
            m_CreateButton[i].methodToInvoke = string.Empty;
            m_TargetButton[i].scriptWithMethodToInvoke = null;
            m_TargetButton[i].methodToInvoke = string.Empty;
        }

        // An id above 0 means a real character to enter. Anything else, including an index past
        // the array, leads to creation for that slot.
        if (m_CharBaseInfo.Length > cIndex && m_CharBaseInfo[cIndex].id > 0)
        {
            RequestEntryArea protocol = new RequestEntryArea();
            protocol.cCharIndex = cIndex;

            NetworkTask.PostPacket(protocol);

            // The chosen character's id is stored in LoginParameters.AccountID after the entry
            // request is posted. All previews are hidden and the music is stopped.
            m_TitleTask.LoginParameters.AccountID = m_CharBaseInfo[cIndex].id;
            for (int i = 0; i < m_CharBaseInfo.Length; i++ )
                Utilities.setActive(m_AvatarPreview[i].gameObject, false);
            GData.StopBGM(1);
        }
        else
        {
            // Creation path: the list and login windows are hidden and the step is reset to 0.
            // PlayPrologueDialog hides the create window again until its dialogs finish.
            m_cCreateIndex = cIndex;
            Utilities.setActive(m_LoginWnd.gameObject, false);
            Utilities.setActive(m_CharListWnd.gameObject, false);
            Utilities.setActive(m_CreateCharWnd.gameObject, true);
            m_cCreateCharStep = 0;
            StartCoroutine(PlayPrologueDialog());
        }
	}

    public void LoginChar1()
    {
        LoginChar(0);
    }

    public void LoginChar2()
    {
        LoginChar(1);
    }

    public void LoginChar3()
    {
        LoginChar(2);
    }

    public void DeleteChar(byte cIndex)
    {
        // Same guard and button lock as LoginChar. Here CancelCreateChar is what rebinds the
        // buttons when the player backs out.
        if (GData.bInMallStore || g_bSrartLoadChar)
            return;
        //	Lock all buttons
        for (int i = 0; i < m_CharName.Length; i++)
        {
            m_DeleteButton[i].scriptWithMethodToInvoke = null;
            m_DeleteButton[i].methodToInvoke = string.Empty;
            m_CreateButton[i].scriptWithMethodToInvoke = null;
            m_CreateButton[i].methodToInvoke = string.Empty;
            m_TargetButton[i].scriptWithMethodToInvoke = null;
            m_TargetButton[i].methodToInvoke = string.Empty;
        }

        if (m_CharBaseInfo.Length > cIndex && m_CharBaseInfo[cIndex].id > 0)
        {
			_STRINGDATA_ theStringData = null;

			// A confirmation window is loaded under the GUI camera and its reference kept in
			// m_WarringWnd, so CancelCreateChar can destroy it.
			m_WarringWnd = GData.dataLoadManager.LoadObjectWithCopy( "CommonWndAlternative", "Data/GUI/" );
			theStringData = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)1051 );
			m_WarringWnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
			CommonWnd wnd = m_WarringWnd.GetComponent<CommonWnd>();
			if (wnd != null)
			{
				// The delete request is handed to the window as m_protocol with type 101 rather
				// than posted here. The cancel button is bound to CancelCreateChar.
				RequestDeleteChar temp = new RequestDeleteChar();
				temp.cCharIndex = cIndex;
				wnd.m_cType = 101;
				wnd.m_protocol = temp;

				wnd.m_Text.Text = (theStringData!=null)?theStringData.pString:string.Empty;
				// The text colour is RGB (255, 152, 0) scaled into Unity's 0..1 range.
				wnd.m_Text.SetColor(new Color( 255f/255f, 152f/255f, 0 ));
                wnd.m_ButtonCancel.scriptWithMethodToInvoke = this;
                wnd.m_ButtonCancel.methodToInvoke = "CancelCreateChar";
			}
		}
		else					// Create Character.
		{
            // Same creation path as LoginChar, except that m_LoginWnd is left as it is.
            m_cCreateIndex = cIndex;
            Utilities.setActive(m_CharListWnd.gameObject, false);
            Utilities.setActive(m_CreateCharWnd.gameObject, true);
            m_cCreateCharStep = 0;
            StartCoroutine(PlayPrologueDialog());
        }
    }

    public void DeleteChar1()
    {
        DeleteChar(0);
    }

    public void DeleteChar2()
    {
        DeleteChar(1);
    }

    public void DeleteChar3()
    {
        DeleteChar(2);
    }

    public void BackToTitle()
    {
		//Back To Title BGM
		_STRINGDATA_ theBgm = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)3301 );
		if( theBgm != null )
		{
			if(theBgm.pString != null)
 			{
				if( !string.IsNullOrEmpty( theBgm.pString ) )
				{
					GData.PlayBGM(ushort.Parse(theBgm.pString));
				}
			}
		}

		// DEVELOP_SELECT returns to the login form through the title task. The OAuth types set the
		// status to NONE, destroy this object and restart the main game object.
		switch( GData.PatchManager.LoginType )
		{
			case C2A_RequestOauthActive.LOGINTYPE.DEVELOP_SELECT:
				{
					Utilities.setActive(m_LoginWnd.gameObject, true);
					Utilities.setActive(m_Safe.gameObject, false);
					Utilities.setActive(CallVirtualMallButton.gameObject, false);
					m_TitleTask.BackToTitle();
				}
				break;
			case C2A_RequestOauthActive.LOGINTYPE.FACEBOOK:
			case C2A_RequestOauthActive.LOGINTYPE.TWITTER:
			case C2A_RequestOauthActive.LOGINTYPE.GOOGLE:
				{
					CurrnetStatus = C2A_RequestMallStoreStatus.ASKCMD.NONE;
					DisableButton();
					Destroy(gameObject);
					GData.gameMainObject.Restart();
				}
				break;
		}
	}

    private void CreateCharNextStepByTalk()
    {
        // Advances the message-only steps: 2 moves to 4, and 4 and 7 move by one. Other steps
        // ignore it, since those use the next and previous buttons.
        switch (m_cCreateCharStep)
		{
			case 2:
				m_cCreateCharStep += 2;
				CreateCharStep();
				break;
			case 4:
			case 7:
				m_cCreateCharStep ++;
				CreateCharStep();
				break;
            default:
                break;
        }
    }

    private void CreateCharNextStep()
    {
		// Any pending name-check popup is destroyed first, whatever the step.
		if (m_CheckObject != null)
		{
			Destroy(m_CheckObject);
		}
		//캐릭터 생성 선택 확인

        if (m_cCreateCharStep == 0)
        {
            // Step 0 validation: any empty field returns silently. A name with a listed symbol or
            // reserved word shows string 3030, and an overlong name shows string 3031. Only a name
            // that passes all checks moves on.
            bool lengOver = IsStringLengthOver();
            if (m_CreateName.Text.Length <= 0 || m_BtnMonth.Text.Length <= 0 || m_BtnDay.Text.Length <= 0)
            {
                return;
            }
            if (m_CreateName.Text.Length > 0 && m_BtnMonth.Text.Length > 0 && m_BtnDay.Text.Length > 0 && !lengOver)
            {
                // The rejected set includes the space character, so names cannot contain spaces.
                string speChar = "~`!@#$%^&*()=+|?/,;'\"\\{} ";
                for (int i = 0; i < m_CreateName.Text.Length; i++)
                {
                    for (int j = 0; j < speChar.Length; j++)
                    {
                        if (m_CreateName.Text[i] == speChar[j])
                        {
                            // Each error popup is a CommonWnd copy under the GUI camera at z =
                            // -330. The method returns without changing the step.
                            GameObject helpMeIcon = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                            helpMeIcon.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                            helpMeIcon.GetComponent<UIButton>().Text = (_GAMEDATA_<uint, _STRINGDATA_>.GetData(3030).pString);
                            helpMeIcon.transform.position = new Vector3(0, 0, -330);

                            //	"이름에 #S가 포함되어 있습니다.";
                            return;
                        }
                    }
                }
                // Reserved words are read from id 1 upward until an entry is missing or empty.
                // string.Contains is an ordinal, case-sensitive match, so a reserved word only
                // blocks its exact spelling.
                uint num = 1;
                while(true)
                {
                    _RESERVEDDATA_ theData = _GAMEDATA_<uint, _RESERVEDDATA_>.GetData(num);
                    if (theData != null )
                    {
                        string reservedString = theData.pString;
                        if (string.IsNullOrEmpty(reservedString))
                        {
                            break;
                        }
                        else if( m_CreateName.Text.Contains(reservedString) )
                        {
                            GameObject helpMeIcon = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                            helpMeIcon.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                            helpMeIcon.GetComponent<UIButton>().Text = (_GAMEDATA_<uint, _STRINGDATA_>.GetData(3030).pString);
                            helpMeIcon.transform.position = new Vector3(0, 0, -330);
                            //	금지어포함;
                            return;
                        }
                        ++num;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (lengOver)
            {
                GameObject helpMeIcon = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                helpMeIcon.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                helpMeIcon.GetComponent<UIButton>().Text = (_GAMEDATA_<uint, _STRINGDATA_>.GetData(3031).pString);
                helpMeIcon.transform.position = new Vector3(0, 0, -330);
 
               return;
            }
        }

        // Clears UI focus, so the name field no longer holds input, before the step changes.
        UIManager.instance.FocusObject = null;
        m_cCreateCharStep ++;
        CreateCharStep();
    }

    private void CreateNameCheck()
    {
        // Returns while a popup already exists, so only one name check is in flight. The popup's
        // buttons are disabled, and CreateCharNextStep is what destroys it.
        if (m_CheckObject != null)
        {
            return;
        }

		m_CheckObject = GData.dataLoadManager.LoadObjectWithCopy("CommonWndEx", "Data/GUI/CommonWnd/");
        CommonWndEx theCommonWndEx = m_CheckObject.GetComponent<CommonWndEx>();

        _STRINGDATA_ theStringData = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)3501);
        
        UIButton theButton = m_CheckObject.GetComponent<UIButton>();
        theButton.Text = (theStringData!=null)?theStringData.pString:string.Empty;

        theCommonWndEx.setButtonDisable();

        C2E_CreateNameCheck protocol = new C2E_CreateNameCheck();
        protocol.pCheckName = m_CreateName.Text;

        NetworkTask.PostPacket(protocol);
    }

    private void CreateCharPreStep()
    {
        // Back navigation: 1 goes to 0, 3 and 5 go to 1, and 6 goes to 4. Any other step returns
        // without redrawing.
        switch (m_cCreateCharStep)
        {
            case 1:
                m_cCreateCharStep = 0;
                break;
            case 3:
                m_cCreateCharStep = 1;
                break;
            case 5:
                m_cCreateCharStep = 1;
                break;
            case 6:
                m_cCreateCharStep = 4;
                break;
            default:
                return;
        }
        CreateCharStep();
    }

    private void CreateCharStep()
    {
        // Every creation window is hidden first, so each step shows only what its case turns on.
        // pName and pMsg are string ids, and the message window appears only when both are above
        // 0.
        Utilities.setActive(m_CreateCharWnd.gameObject, false);
        Utilities.setActive(m_MsgWnd.gameObject, false);
        Utilities.setActive(m_GuardianWnd.gameObject, false);
        Utilities.setActive(m_JobWnd.gameObject, false);
        Utilities.setActive(m_AlignWnd.gameObject, false);

        uint pNPCFace = 0;
        uint pName = 0;
        uint pMsg = 0;
        bool bMsgValid = false;
        switch (m_cCreateCharStep)
        {
            case 0:
				{
					Utilities.setActive(m_CreateCharWnd.gameObject, true);
				}
				break;
            case 1:	//Guardian - 수호자의 힘은 어디까지 강대한지!
				{
					// Both step buttons are shown again here, because message steps with bMsgValid
					// false hide them.
					Utilities.setActive(m_GuardianWnd.gameObject, true);
					if (!Utilities.isActive(m_BtnNextStep.gameObject))
					{
						Utilities.setActive(m_BtnNextStep.gameObject, true);
					}
					if (!Utilities.isActive(m_BtnPreStep.gameObject))
					{
						Utilities.setActive(m_BtnPreStep.gameObject, true);
					}
					bMsgValid = true;
					pName = 1094;
					
					// Each choice uses the first checked radio button. If none is checked, pMsg
					// stays 0 and no message window appears.
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							pMsg = 1023 + i;
							break;
						}
					}
				}
				break;
            case 2:	//Guardian - 6種類の水晶で
				{
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							// The face code is 19081 plus ten per guardian. The last digit picks
							// an expression variant, and steps 4, 6 and 7 use 19083, 19082 and
							// 19084.
							pNPCFace = 19081 + i*10;
							pName = 1096 + i;
							pMsg = 1027 + i;
							break;
						}
					}
				}
				break;
            case 3:	//Job - エフレイラとトワイスの運命のように	
				{
					Utilities.setActive(m_JobWnd.gameObject, true);
					bMsgValid = true;
					
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							pName = 1096 + i;
							break;
						}
					}
					
					for (uint i = 0; i < m_RButtonJob.Length; i++)
					{
						if (m_RButtonJob[i].Value)
						{
							pMsg = 1031 + i;
							break;
						}
					}
				}
				break;
            case 4:	//Job - このスノービアとともに	
				{
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							pNPCFace = 19083 + i*10;
							pName = 1096 + i;
							pMsg = 1037 + i;
							break;
						}
					}
				}
				break;
            case 5:	//Align	- 人間よ、「自由」の意味をご存知か？
				{
					Utilities.setActive(m_AlignWnd.gameObject, true);
					// Step 5 shows the next button but leaves the previous button as the last step
					// set it.
					Utilities.setActive(m_BtnNextStep.gameObject, true);
					bMsgValid = true;
					
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							pName = 1096 + i;
							break;
						}
					}
					
					for (uint i = 0; i < m_RButtonAlign.Length; i++)
					{
						if (m_RButtonAlign[i].Value)
						{
							pMsg = 1041 + i;
							break;
						}
					}
				}
				break;
            case 6:	//Align	- 自由の身とは、条件が無く欲しいモノを、
				{
					bMsgValid = true;
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							pNPCFace = 19082 + i*10;
							pName = 1096 + i;
							pMsg = 1043 + i;
							break;
						}
					}
				}
				break;
            case 7:	//과 의심하지 않는 거에요..		
				{
					for (uint i = 0; i < m_RButtonGuardian.Length; i++)
					{
						if (m_RButtonGuardian[i].Value)
						{
							pNPCFace = 19084 + i*10;
							pName = 1096 + i;
							pMsg = 1047 + i;
							break;
						}
					}
				}
				break;
            case 8:
                // The step is reset before CreateChar posts the request. All creation windows stay
                // hidden, having been turned off above.
                m_cCreateCharStep = 0;
                CreateChar();
                _STRINGDATA_ theBgm = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)3302 );
				if( theBgm != null )
				{
					if(theBgm.pString != null)
					{
						if( !string.IsNullOrEmpty( theBgm.pString ) )
						{
						GData.PlayBGM(ushort.Parse(theBgm.pString));
						}
					}
				}
                break;
        }

        if (pName > 0 && pMsg > 0)
        {
            Utilities.setActive(m_MsgWnd.gameObject, true);
            m_NpcName.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(pName).pString;
            m_Msg.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(pMsg).pString;
            
            if (pNPCFace > 0)
            {
                // Dropping the last digit gives the base face icon. For example, guardian 2 at
                // step 4 gives 19103, so the face is 19100 and the expression icon is 19103. The
                // icon data's face offsets place it over the face.
                m_Face.SetIcon(pNPCFace/10 * 10,true);
                // The tint is set to mid-grey only when the material has a _TintColor property.
                if (m_Face.gameObject.GetComponent<MeshRenderer>().material.HasProperty("_TintColor"))
                   m_Face.gameObject.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f));
                Utilities.setActive(m_Face.gameObject, true);
                if (pNPCFace % 10 != 0)
                {
                    _ICONDATA_ theIconData = _GAMEDATA_<uint, _ICONDATA_>.GetData(pNPCFace);
                    if (theIconData != null)
                    {
                        m_Emot.transform.position = m_Face.transform.position + new Vector3(theIconData.fFaceX, theIconData.fFaceY, -0.01f);
                        m_Emot.SetIcon(pNPCFace, true);
                         if (m_Emot.gameObject.GetComponent<MeshRenderer>().material.HasProperty("_TintColor"))
                            m_Emot.gameObject.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f));
                        Utilities.setActive(m_Emot.gameObject, true);
                    }
                }
                else
                {
                    Utilities.setActive(m_Emot.gameObject, false);
                }
            }
            else
            {
                Utilities.setActive(m_Face.gameObject, false);
            }

            // Steps 2, 4 and 7 hide both buttons, so the player advances them only through
            // CreateCharNextStepByTalk.
            if (!bMsgValid)
            {
                Utilities.setActive(m_BtnPreStep.gameObject, false);
                Utilities.setActive(m_BtnNextStep.gameObject, false);
            }
        }
    }

    public void CreateChar()
	{
        RequestCreateChar	request = new RequestCreateChar();
        request.cCharIndex = m_cCreateIndex;
        request.pName = m_CreateName.Text;
        request.cPic = (byte)m_CreateCharSlider[0].CurrentNumberValue;
        request.bSex = m_bSex;
        // Month and day are parsed from button text with Convert.ToByte. Step 0 validation makes
        // sure neither is empty before this can run.
        request.cMonth = System.Convert.ToByte(m_BtnMonth.Text);
        request.cDay = System.Convert.ToByte(m_BtnDay.Text);
        // The hair slider folds into two banks of 17. For example, 1 becomes 1, 17 becomes 17, 18
        // becomes 129 and 34 becomes 145. UpdateCreateAvatarPreview uses the same formula.
        request.cHairStyle = (byte)(((m_CreateCharSlider[1].CurrentNumberValue - 1) % 17) + ((m_CreateCharSlider[1].CurrentNumberValue - 1) / 17) * 128 + 1);
        // Packs the channels as 0xRRGGBB. For example, 200, 100 and 50 give 0xC86432.
        request.uHairColor = (uint)(m_CreateCharSlider[2].CurrentNumberValue << 16 | m_CreateCharSlider[3].CurrentNumberValue << 8 | m_CreateCharSlider[4].CurrentNumberValue);
        for (int i = 0; i < m_RButtonGuardian.Length; i++)
        {
            if (m_RButtonGuardian[i].Value)
            {
                // Guardian and alignment are the checked index + 1, and job is the index + 2. If
                // no button is checked, the field keeps its default.
                request.cGuardian = (byte)(i + 1);
                break;
            }
        }
        for (int i = 0; i < m_RButtonJob.Length; i++)
        {
            if (m_RButtonJob[i].Value)
            {
                request.cJob = (byte)(i + 2);
                break;
            }
        }
        for (int i = 0; i < m_RButtonAlign.Length; i++)
        {
            if (m_RButtonAlign[i].Value)
            {
                request.cAlign = (byte)(i + 1);
                break;
            }
        }
		
        //	Send Protocol.
        NetworkTask.PostPacket(request);
	}

    /// <summary>
    /// Rebinds every slot button the same way updateCharLists does, without touching the texts. It
    /// also serves as the cancel handler of the delete confirmation, whose window it destroys at
    /// the end.
    /// </summary>
    public void CancelCreateChar()
    {
        m_cCreateIndex = 0;
        Utilities.setActive(m_CharListWnd.gameObject, true);
        for (int i = 0; i < m_CharName.Length; i++)
        {
            if (  m_CharBaseInfo.Length > i && m_CharBaseInfo[i].level > 0)
            {
                m_DeleteButton[i].scriptWithMethodToInvoke = this;
                m_DeleteButton[i].methodToInvoke = "DeleteChar" + (i + 1).ToString();
                Utilities.setActive(m_CreateButton[i].gameObject, false);
                m_CreateButton[i].scriptWithMethodToInvoke = null;
                m_CreateButton[i].methodToInvoke = string.Empty;
                m_TargetButton[i].scriptWithMethodToInvoke = this;
                m_TargetButton[i].methodToInvoke = "LoginChar" + (i + 1).ToString();
            }
            else
            {
                m_DeleteButton[i].scriptWithMethodToInvoke = this;
                m_DeleteButton[i].methodToInvoke = "DeleteChar" + (i + 1).ToString();
                Utilities.setActive(m_CreateButton[i].gameObject, true);
                m_CreateButton[i].scriptWithMethodToInvoke = this;
                m_CreateButton[i].methodToInvoke = "LoginChar" + (i + 1).ToString();
                m_TargetButton[i].scriptWithMethodToInvoke = null;
                m_TargetButton[i].methodToInvoke = string.Empty;
            }
        }
        UIManager.instance.FocusObject = null;
        Utilities.setActive(m_CreateCharWnd.gameObject, false);
		_STRINGDATA_ theBgm = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)3302 );
		if( theBgm != null )
		{
			if(theBgm.pString != null)
			{
				if( !string.IsNullOrEmpty( theBgm.pString ) )
				{
					GData.PlayBGM(ushort.Parse(theBgm.pString));
				}
			}
		}

		if( m_WarringWnd != null )
			Destroy( m_WarringWnd );
    }

    public void UpdateCreateAvatarPreview0()
    {
        // Only the picture icon and its number change here. The 3D preview is not rebuilt for this
        // slider.
        m_CreateCharSlider[0].CurrentNumberValue = m_CreateCharSlider[0].ValueConversion();
        m_CreateCharSetting[0].Text = m_CreateCharSlider[0].CurrentNumberValue.ToString();
        m_Pic.SetIcon((uint)(400 + m_CreateCharSlider[0].CurrentNumberValue));
    }

    public void UpdateCreateAvatarPreview1()
    {
        // A hair style change needs a full preview rebuild. Colour changes only recolour the
        // existing preview.
        m_CreateCharSlider[1].CurrentNumberValue = m_CreateCharSlider[1].ValueConversion();
        UpdateCreateAvatarPreview();
    }

    public void UpdateCreateAvatarPreview2()
    {
        updateColorWithIndex(2);
    }

    public void UpdateCreateAvatarPreview3()
    {
        updateColorWithIndex(3);
    }

    public void UpdateCreateAvatarPreview4()
    {
        updateColorWithIndex(4);
    }

    private void updateColorWithIndex(byte cIndex)
    {
        m_CreateCharSlider[cIndex].CurrentNumberValue = m_CreateCharSlider[cIndex].ValueConversion();
        m_CreateCharSetting[cIndex].Text = m_CreateCharSlider[cIndex].CurrentNumberValue.ToString();
        if (m_CreateAvatarPreview != null && m_CreateAvatarPreview.AvatarPreview != null)
        {
            // Recolours the preview using all three channels together, whichever slider moved.
            m_CreateAvatarPreview.AvatarPreview.SetHairColor((byte)(m_CreateCharSlider[2].CurrentNumberValue),
                                       (byte)(m_CreateCharSlider[3].CurrentNumberValue),
                                       (byte)(m_CreateCharSlider[4].CurrentNumberValue));
        }
    }

    /// <summary>
    /// Rebuilds the creation preview with face, birthday and equipment set to 0, job data 1 and the
    /// chosen sex. The setting-text loop also indexes m_CreateCharSlider, so that array must be as
    /// long as m_CreateCharSetting.
    /// </summary>
    protected void UpdateCreateAvatarPreview()
    {
        m_Pic.SetIcon((uint)(400 + m_CreateCharSlider[0].CurrentNumberValue));
        for (int i = 0; i < m_CreateCharSetting.Length; i++ )
        {
            m_CreateCharSetting[i].Text = m_CreateCharSlider[i].CurrentNumberValue.ToString();
        }

		Solleren.Network.Protocols.EquipmentInfomation equipInfo = new Solleren.Network.Protocols.EquipmentInfomation();
		equipInfo.Face = 0;
		equipInfo.Hair = (uint)(((m_CreateCharSlider[1].CurrentNumberValue - 1) % 17) + ((m_CreateCharSlider[1].CurrentNumberValue - 1) / 17) * 128 + 1);
		equipInfo.HairColor = (uint)(m_CreateCharSlider[2].CurrentNumberValue << 16 | m_CreateCharSlider[3].CurrentNumberValue << 8 | m_CreateCharSlider[4].CurrentNumberValue);
		equipInfo.BirthDay = 0;
		equipInfo.Head = 0;
		equipInfo.Mask = 0;
		equipInfo.Back = 0;

		equipInfo.Suit = 0;
		equipInfo.Ride = 0;

		equipInfo.OffHand = 0;
		equipInfo.MainHand = 0;
		m_CreateAvatarPreview.SetAvatarInfo((byte)((m_bSex)?(1):(0)), _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)1), equipInfo, 500f, PLAY_ANIME.SIT);
        m_CreateAvatarPreview.m_bNeedUpdate = true;
    }

	/// <summary>
	/// Flips rotation on or off. Update performs the spin.
	/// </summary>
	public void		RotateChar()
	{
        m_bRotateChar = !m_bRotateChar;		
	}

    /// <summary>
    /// Clears name and birthday and randomises sex and appearance. The colour channels are drawn
    /// from 0.2 to 1.0, so random colours are never near the dark end.
    /// </summary>
    private void InitRandomChar()
    {
        m_CreateName.Text = string.Empty;
        m_BtnMonth.Text = string.Empty;
        m_BtnDay.Text = string.Empty;
        m_bSex = (Oblefen.Random.GetRandomInt(2) == 0) ? false : true;
        m_CreateCharSlider[0].Value = Oblefen.Random.GetRandomFloat();
        m_CreateCharSlider[2].Value = Oblefen.Random.GetRandomFloat(0.2f, 1.0f);
        m_CreateCharSlider[3].Value = Oblefen.Random.GetRandomFloat(0.2f, 1.0f);
        m_CreateCharSlider[4].Value = Oblefen.Random.GetRandomFloat(0.2f, 1.0f);
        m_CreateCharSlider[1].Value = Oblefen.Random.GetRandomFloat();
    }

    public void RandomChar()
    {
        // Draws a first name from the 1101..1468 id range and a last name from 1501..1625. A
        // combined length below 8 (for example 3 + 4) is joined with the separator in string 1100.
        // Longer names are joined directly.
        string fastName = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)Oblefen.Random.GetRandomInt(1101, 1468)).pString;
        string lastName = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)Oblefen.Random.GetRandomInt(1501, 1625)).pString;
        if (fastName.Length + lastName.Length < 8)
        {
            m_CreateName.Text = fastName + _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)1100).pString + lastName;
        }
        else
        {
            m_CreateName.Text = fastName + lastName;
        }
        m_BtnMonth.Text = Oblefen.Random.GetRandomInt(1, 12).ToString();
        m_BtnMonth.SetIcon(16);
        if (!string.IsNullOrEmpty(m_BtnMonth.Text))
        {
            // The day is drawn within the chosen month's length. February allows up to 29.
            switch (System.Convert.ToUInt32(m_BtnMonth.Text))
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    m_BtnDay.Text = Oblefen.Random.GetRandomInt(1, 31).ToString();
                    m_BtnDay.SetIcon(16);
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    m_BtnDay.Text = Oblefen.Random.GetRandomInt(1, 30).ToString();
                    m_BtnDay.SetIcon(16);
                    break;
                case 2:
                    m_BtnDay.Text = Oblefen.Random.GetRandomInt(1, 29).ToString();
                    m_BtnDay.SetIcon(16);
                    break;
                default:
                    break;
            }
        }
        m_bSex = (Oblefen.Random.GetRandomInt(2) == 0) ? false : true;
        m_CreateCharSlider[0].Value = Oblefen.Random.GetRandomFloat();
        m_CreateCharSlider[2].Value = Oblefen.Random.GetRandomFloat(0.2f, 1.0f);
        m_CreateCharSlider[3].Value = Oblefen.Random.GetRandomFloat(0.2f, 1.0f);
        m_CreateCharSlider[4].Value = Oblefen.Random.GetRandomFloat(0.2f, 1.0f);
        m_CreateCharSlider[1].Value = Oblefen.Random.GetRandomFloat();
    }

    public void OnBtnBoy()
    {
        m_bSex = true;
        UpdateCreateAvatarPreview();
    }

    public void OnBtnGirl()
    {
        m_bSex = false;
        UpdateCreateAvatarPreview();
    }

    public void OnBtnMonth()
    {
        // Toggles the month drop-down: it builds a twelve-item list bound to OnMonthSelect1..12
        // about 84.5 units below the button, or destroys the open one.
        if (m_MonthTable == null)
        {
            GameObject table = GData.dataLoadManager.LoadObjectWithCopy("ListWnd1", "Data/GUI/CommonWnd/");
            table.transform.parent = m_BtnMonth.transform;
            table.transform.position = m_BtnMonth.transform.position + new Vector3(0, -84.5f, -0.5f);
            UIScrollList theList = table.GetComponent<UIScrollList>();
            for (int i = 1; i <= 12; i++)
            {
                GameObject item = GData.dataLoadManager.LoadObjectWithCopy("ListItem1", "Data/GUI/CommonWnd/");
                UIListItem theItem = item.GetComponent<UIListItem>();
                theItem.methodToInvoke = "OnMonthSelect" + i.ToString();
                theItem.scriptWithMethodToInvoke = this;
                theList.AddItem(theItem, i.ToString());
            }
            m_MonthTable = table;
            StartCoroutine(OpenMonthTable());
        }
        else
        {
            Destroy(m_MonthTable);
            m_MonthTable = null;
        }
    }

    private IEnumerator OpenMonthTable()
    {
        // The table is hidden for one frame and then shown again after the frame ends.
        Utilities.setActive(m_MonthTable, false);
        yield return new WaitForEndOfFrame();
        Utilities.setActive(m_MonthTable, true);
    }

    public void OnBtnDay()
    {
        if (m_DayTable == null)
        {
            // The day count follows the month, and February always gets 29. With no month chosen,
            // num stays 0 and no table opens.
            int num = 0;
            if (!string.IsNullOrEmpty(m_BtnMonth.Text))
            {
                switch (System.Convert.ToInt16(m_BtnMonth.Text))
                {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 12:
                        num = 31;
                        break;
                    case 4:
                    case 6:
                    case 9:
                    case 11:
                        num = 30;
                        break;
                    case 2:
                        num = 29;
                        break;
                    default:
                        num = 0;
                        break;
                }
            }
            if (num > 0)
            {
                GameObject table = GData.dataLoadManager.LoadObjectWithCopy("ListWnd1", "Data/GUI/CommonWnd/");
                table.transform.parent = m_BtnDay.transform;
                table.transform.position = m_BtnDay.transform.position + new Vector3(0, -84.5f, -0.5f);
                UIScrollList theList = table.GetComponent<UIScrollList>();
                for (int i = 1; i <= num; i++)
    			{
                    GameObject item = GData.dataLoadManager.LoadObjectWithCopy("ListItem1", "Data/GUI/CommonWnd/");
                    UIListItem theItem = item.GetComponent<UIListItem>();
                    theItem.methodToInvoke = "OnDaySelect" + i.ToString();
                    theItem.scriptWithMethodToInvoke = this;
                    theList.AddItem(theItem, i.ToString());
                }
                m_DayTable = table;
                StartCoroutine(OpenDayTable());
            }
        }
        else
        {
            Destroy(m_DayTable);
            m_DayTable = null;
        }
    }

    private IEnumerator OpenDayTable()
    {
        Utilities.setActive(m_DayTable, false);
        yield return new WaitForEndOfFrame();
        Utilities.setActive(m_DayTable, true);
    }

    public void OnMonthSelect(int nIndex)
    {
        m_BtnMonth.Text = nIndex.ToString();
        m_BtnMonth.SetIcon(16);
        // Destroy does not null m_MonthTable, but Unity compares destroyed objects equal to null.
        // The next OnBtnMonth therefore builds a fresh table.
        Destroy(m_MonthTable);
        // A day already picked is redrawn at random when it exceeds the new month. For example,
        // day 31 followed by April gives a random day from 1 to 30.
        if (!string.IsNullOrEmpty(m_BtnDay.Text))
        {
            switch (nIndex)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    if (System.Convert.ToInt16(m_BtnDay.Text) > 30)
                    {
                        m_BtnDay.Text = Oblefen.Random.GetRandomInt(1, 30).ToString();
                    }
                    break;
                case 2:
                    if (System.Convert.ToInt16(m_BtnDay.Text) > 29)
                    {
                        m_BtnDay.Text = Oblefen.Random.GetRandomInt(1, 29).ToString();
                    }
                    break;
                default:
                    break;
            }
        }
    }

    public void OnMonthSelect1()
    {
        OnMonthSelect(1);
    }

    public void OnMonthSelect2()
    {
        OnMonthSelect(2);
    }

    public void OnMonthSelect3()
    {
        OnMonthSelect(3);
    }

    public void OnMonthSelect4()
    {
        OnMonthSelect(4);
    }

    public void OnMonthSelect5()
    {
        OnMonthSelect(5);
    }

    public void OnMonthSelect6()
    {
        OnMonthSelect(6);
    }

    public void OnMonthSelect7()
    {
        OnMonthSelect(7);
    }

    public void OnMonthSelect8()
    {
        OnMonthSelect(8);
    }

    public void OnMonthSelect9()
    {
        OnMonthSelect(9);
    }

    public void OnMonthSelect10()
    {
        OnMonthSelect(10);
    }

    public void OnMonthSelect11()
    {
        OnMonthSelect(11);
    }

    public void OnMonthSelect12()
    {
        OnMonthSelect(12);
    }

    public void OnDaySelect(int nIndex)
    {
        m_BtnDay.Text = nIndex.ToString();
        m_BtnDay.SetIcon(16);
        Destroy(m_DayTable);
    }

    public void OnDaySelect1()
    {
        OnDaySelect(1);
    }

    public void OnDaySelect2()
    {
        OnDaySelect(2);
    }

    public void OnDaySelect3()
    {
        OnDaySelect(3);
    }

    public void OnDaySelect4()
    {
        OnDaySelect(4);
    }

    public void OnDaySelect5()
    {
        OnDaySelect(5);
    }

    public void OnDaySelect6()
    {
        OnDaySelect(6);
    }

    public void OnDaySelect7()
    {
        OnDaySelect(7);
    }

    public void OnDaySelect8()
    {
        OnDaySelect(8);
    }

    public void OnDaySelect9()
    {
        OnDaySelect(9);
    }

    public void OnDaySelect10()
    {
        OnDaySelect(10);
    }

    public void OnDaySelect11()
    {
        OnDaySelect(11);
    }

    public void OnDaySelect12()
    {
        OnDaySelect(12);
    }

    public void OnDaySelect13()
    {
        OnDaySelect(13);
    }

    public void OnDaySelect14()
    {
        OnDaySelect(14);
    }

    public void OnDaySelect15()
    {
        OnDaySelect(15);
    }

    public void OnDaySelect16()
    {
        OnDaySelect(16);
    }

    public void OnDaySelect17()
    {
        OnDaySelect(17);
    }

    public void OnDaySelect18()
    {
        OnDaySelect(18);
    }

    public void OnDaySelect19()
    {
        OnDaySelect(19);
    }

    public void OnDaySelect20()
    {
        OnDaySelect(20);
    }

    public void OnDaySelect21()
    {
        OnDaySelect(21);
    }

    public void OnDaySelect22()
    {
        OnDaySelect(22);
    }

    public void OnDaySelect23()
    {
        OnDaySelect(23);
    }

    public void OnDaySelect24()
    {
        OnDaySelect(24);
    }

    public void OnDaySelect25()
    {
        OnDaySelect(25);
    }

    public void OnDaySelect26()
    {
        OnDaySelect(26);
    }

    public void OnDaySelect27()
    {
        OnDaySelect(27);
    }

    public void OnDaySelect28()
    {
        OnDaySelect(28);
    }

    public void OnDaySelect29()
    {
        OnDaySelect(29);
    }

    public void OnDaySelect30()
    {
        OnDaySelect(30);
    }

    public void OnDaySelect31()
    {
        OnDaySelect(31);
    }

    /// <summary>
    /// Plays music string 3303 and covers the screen with the black window at z - 100. It then
    /// fades five dialog texts (strings 2801..2805) in and out in turn, and afterwards reopens the
    /// create window and randomises a character.
    /// </summary>
    private IEnumerator PlayPrologueDialog()
    {
        _STRINGDATA_ theStringData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3303);
        if (theStringData != null)
        {
            if (theStringData.pString != null)
            {
                if (!string.IsNullOrEmpty(theStringData.pString))
                {
                    GData.PlayBGM(ushort.Parse(theStringData.pString));
                }
            }
        }
        Utilities.setActive(m_CreateCharWnd.gameObject, false);
        Utilities.setActive(m_FullBlackWnd.gameObject, true);
        m_FullBlackWnd.transform.position = new Vector3(0, 0, transform.position.z + -100);

        GameObject[] dialog = new GameObject[5];
        for (int i = 0; i < dialog.Length; i++)
        {
            dialog[i] = GData.dataLoadManager.LoadObjectWithCopy("PrologueDialog", "Data/GUI/BeginnerTutorial/");
            dialog[i].transform.position = new Vector3(0, 0, m_FullBlackWnd.transform.position.z + -1f);
            dialog[i].GetComponent<SpriteText>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)(2801 + i)).pString;
            Script_Functions.objSetMixerFade(this, dialog[i], 1, 0, 1, 0);
        }

        float time = 1.0f;
        m_bSpeedUp = false;

        // Alpha climbs by 5 per tick from 0.01, clamps at 255 and then falls by 5 to exactly 0.
        // That makes 102 ticks of 1/60 s, about 1.7 s per dialog, unless a press ends it early.
        for (int i = 0; i < dialog.Length; i++)
        {
            float reverse = 1.0f;
            float alpha = 0.01f;
            float alphaOld = 0.01f;
            // The speed-up flag is cleared for each dialog, so one press skips only the dialog
            // showing at that moment.
            m_bSpeedUp = false;
            while (alpha != 0.0f && !m_bSpeedUp)
            {
                float alphaDelta = 5f * reverse;
                alpha += alphaDelta;
                if (alpha > 255f)
                {
                    alpha = 255;
                    reverse *= -1;
                }
                else if (alpha < 0f)
                {
                    alpha = 0;
                }
                Script_Functions.objSetMixerFade(this, dialog[i], (byte)alphaOld, (byte)alpha, (uint)time, 0);
                alphaOld = alpha;
                yield return new WaitForSeconds(time / 60);
            }
            Script_Functions.objSetMixerFade(this, dialog[i], 1, 0, 1, 0);
        }
        for (int i = 0; i < dialog.Length; i++)
        {
            Destroy(dialog[i]);
        }

        Utilities.setActive(m_FullBlackWnd.gameObject, false);
        Utilities.setActive(m_CreateCharWnd.gameObject, true);
        // Waiting for the frame end lets the re-shown create window settle before InitRandomChar
        // fills its fields.
        yield return new WaitForEndOfFrame();
        InitRandomChar();
    }

    private void AccDialogs(ref POINTER_INFO ptr)
    {
        // Press starts skipping and release stops it. Other pointer events leave the flag
        // unchanged.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            m_bSpeedUp = true;
        }
        else if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            m_bSpeedUp = false;
        }
    }

    /// <summary>
    /// Weighs the name: ASCII letters and digits count 1. Full-width letters and digits
    /// (U+FF10..FF19, U+FF21..FF3A, U+FF41..FF5A) and every other character count 2. A total above
    /// 16 is too long, so 16 ASCII characters or 8 kana fit, but 9 kana do not.
    /// </summary>
    private bool IsStringLengthOver()
    {
        int checkedStringCount = 0;
        for (int i = 0; i < m_CreateName.Text.Length; i++)
        {
            if (Char.IsDigit(m_CreateName.Text[i]) || Char.IsLower(m_CreateName.Text[i]) || Char.IsUpper(m_CreateName.Text[i]))
            {
                //영어 대문자
                if (System.Convert.ToInt32(m_CreateName.Text[i]) >= 65313
                    && System.Convert.ToInt32(m_CreateName.Text[i]) <= 65338 )
                {
                    checkedStringCount += 2;
                }
                    //영어 소문자
                    else if (System.Convert.ToInt32(m_CreateName.Text[i]) >= 65345
                        && System.Convert.ToInt32(m_CreateName.Text[i]) <= 65370 )
                {
                    checkedStringCount += 2;
                }
                    //숫자
                    else if (System.Convert.ToInt32(m_CreateName.Text[i]) >= 65296
                        && System.Convert.ToInt32(m_CreateName.Text[i]) <= 65305 )
                {
                    checkedStringCount += 2;
                }
                else
                {
                    checkedStringCount ++;
                }
            }
            else
            {
                checkedStringCount += 2;
            }
        }
        return checkedStringCount > 16;
    }

    public void ResponseInviteCode(byte cReturn)
    {
        // Shows the matching page for INVITED, MAX and WRONG_CODE. Any other return code leaves
        // the invite window unchanged.
        switch ((InviteCodeWnd.RETURN)cReturn)
        {
            case InviteCodeWnd.RETURN.INVITED:
            {
                m_InviteCodeWnd.ShowPage((int)InviteCodeWnd.PAGE.INVITED);
                break;
            }
            case InviteCodeWnd.RETURN.MAX:
            {
                m_InviteCodeWnd.ShowPage((int)InviteCodeWnd.PAGE.MAX);
                break;
            }
            case InviteCodeWnd.RETURN.WRONG_CODE:
            {
                m_InviteCodeWnd.ShowPage((int)InviteCodeWnd.PAGE.WRONG_CODE);
                break;
            }
        }
    }	
    #endregion
}
