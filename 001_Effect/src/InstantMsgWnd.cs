/*
 * Runs a compact chat strip. It holds the message list, a drop-down button that cycles the strip's
 * height, channel buttons that switch the speaking channel and open the device keyboard, and a
 * day/night switch that tints a lock button. Typed text is polled in Update and sent through
 * MainStatus.m_MiniChatWnd. New lines arrive through CreateNewDialog, which appends a line, trims
 * the list to MAX_DIALOG_NUM and scrolls to the newest. Each handler reads MainStatus from the
 * parent transform, so this object has to sit under one.
 */
using UnityEngine;
using System.Collections;
/* CodingStyle v1.0
 
 Description	: 일반 채팅창 처리
 
 Method		:
 	Start			: 상용 처리 함수
 	Update			: Frame 마다 호출되는 함수
 	ObjShow			: 오브젝트 활성화/비활성화 함수
 	CreateNewDialog	: 새로운 다이얼로그 생성
*/

public class InstantMsgWnd : MonoBehaviour
{
														#region // 외부 변수 선언 영역 //
	const float		WND_DROPDOWN_DISTANCE	= 206.0f;
	/// <summary>
	/// Used both as the cap on list items and as the full-height value compared against
	/// m_MsgBase.height in DropDownMsgCorotinue.
	/// </summary>
	const int		MAX_DIALOG_NUM			= 480;
	
	public UIScrollList				m_InstantMsgFrame;
	public BoxCollider				m_InstantMsgCollider;
	
	public SimpleSprite				m_MsgBase;
	public UIButton[]				m_BtnChannel;	//0-멘트 / 1-객실 / 2-지역 / 3-길드 / 4-비밀
	public UIButton				m_BtnTalk;	
	public UIButton				m_BtnDropDown;
	public GameObject				m_EmptyChannelSet;
	
	//////  추가  //////
	public UISlider				m_Slider;
	
	public UIButton				m_ArrowUp;
	public UIButton				m_ArrowDown;
	//////  추가  //////
	
	public UIButton[]				m_LockMenuBtn;
	#endregion
	
	#region // 멤버 변수 선언 영역 //
	bool							m_bShow			= false;		
	/// <summary>
	/// Flipped by SwitchAllChannelBtn. ChannelOpenChatRoom opens the chat room only while it is
	/// true.
	/// </summary>
	bool							m_bBtnDrop		= false;
	/// <summary>
	/// When true, the next resize sets the strip to height 20. Its initial true value makes the
	/// call in Start produce the 20-high strip.
	/// </summary>
	bool							m_bDropDown		= true;
	/// <summary>
	/// Backs ChangeChannelSwitch. While it is false, the parameterless SwitchAllChannelBtn does
	/// nothing.
	/// </summary>
	bool							m_bBtnOpen		= true;
	/// <summary>
	/// False while a resize coroutine is waiting for its frame.
	/// </summary>
	bool 							m_bEndOfFrame;
	
	// 메인컨트롤에서 보낸 메세지를 저장
	string							m_pSendMessage	= string.Empty;
	
	/// <summary>
	/// Non-null from the moment the keyboard opens until Update has consumed the result.
	/// </summary>
	TouchScreenKeyboard keyboard = null;
	#endregion
															#region // 유니티 함수 영역 //
	/// <summary>
	///	Start
	/// </summary>
	void Start()
	{
		// 채널 버튼이 필요없으므로 UI를 비활성화 한다.
		for( int a = 2 ; a < 5 ; ++a )
		{
			// Assumes m_BtnChannel has at least five elements. Indices 2 to 4 are hidden here and
			// toggled by OpenChannel and CloseChannel.
			m_BtnChannel[a].gameObject.SetActive( false );
		}
		DragDownMsgFrame();
		
		m_bBtnDrop	= true;
		// The two assignments leave m_bBtnDrop false.
		m_bBtnDrop	= false;
		
		// Only the area button routes raw pointer input to ClickBtn, which also handles a release
		// over the other channel buttons.
		m_BtnChannel[1].SetInputDelegate( ClickBtn );
	}
	
	/// <summary>
	/// A tap on the area collider picks the area channel. A release picks by the collider under the
	/// pointer. Any other collider, or none on release, hides the channel buttons. The tap branch
	/// reads hitInfo.collider without a null check.
	/// </summary>
	void ClickBtn( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			if( ptr.hitInfo.collider.name == "BtnAreaChannel" )
			{
				ChannelArea();
			}
			else
			{
				CloseChannel();
			}
		}
		else if( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF )
		{
			if( null == ptr.hitInfo.collider )
			{
				CloseChannel();
			}
			else if( ptr.hitInfo.collider.name == "BtnGroupChannel" )
			{
				ChannelGroup();
			}
			else if( ptr.hitInfo.collider.name == "BtnGuildChannel" )
			{
				ChannelGuild();
			}
			else if( ptr.hitInfo.collider.name == "BtnSecretChannel" )
			{
				ChannelSecret();
			}
			else
			{
				CloseChannel();
			}
		}
	}
	
	/// <summary>
	///	Update
	/// </summary>
	void	Update()
	{
		// The keyboard is polled each frame. Its text is sent once unless cancelled, then the reference is cleared
		// so it is not sent again.
		if( null != keyboard && keyboard.done )
		{
			MainStatus status;
			
			status = transform.parent.GetComponent<MainStatus>();
			
			if( !keyboard.wasCanceled )
			{
				status.m_MiniChatWnd.SendMessageToServer( keyboard.text );
			}
			
			keyboard = null;
		}
	}
	#endregion
															#region	 // 외부 함수 영역 //
															// 다른 스크립트에서 참조하여 사용하는 함수 //
	public void ObjShow()
	{
		ObjShow( !m_bShow );
	}
	
	public void ObjShow( bool bShow )
	{
		if( bShow )
		{
			m_bShow = true;	
		}
		else
		{
			m_bShow = false;
		}
		
		// A hidden window is an inactive GameObject, so Update stops and a finished keyboard is
		// not read until it is shown again.
		this.gameObject.SetActive( m_bShow );
	}
	
	public void CallMiniChatWnd()
	{
		// Does nothing while any touch keyboard is visible. Otherwise it opens one prefilled with
		// m_pSendMessage.
		if(	!TouchScreenKeyboard.visible )
		{
			keyboard = TouchScreenKeyboard.Open( m_pSendMessage );
		}
	}
	
	/// <summary>
	///	버튼 클릭에 대한 함수
	/// </summary>
	public void OpenChannel()
	{
		for( int a = 2 ; a < 5 ; ++a )
		{
			m_BtnChannel[a].gameObject.SetActive( true );
		}
	}
	
	public void CloseChannel()
	{
		for( int a = 2 ; a < 5 ; ++a )
		{
			m_BtnChannel[a].gameObject.SetActive( false );
		}
	}
	
	/// <summary>
	/// Each Channel method follows the same order: set the speaking channel on m_ChatWnd, hide the
	/// extra channel buttons, hide the mini chat window, then open the keyboard.
	/// </summary>
	public void ChannelArea()
	{
		MainStatus status;
		
		status = transform.parent.GetComponent<MainStatus>();
		
		status.m_ChatWnd.ChangeSpeakToArea();
		CloseChannel();
		
		status.m_MiniChatWnd.gameObject.SetActive( false );
		
		CallMiniChatWnd();
	}
	
	public void ChannelGuild()
	{
		MainStatus status;
		
		status = transform.parent.GetComponent<MainStatus>();
		
		status.m_ChatWnd.ChangeSpeakToGuild();
		CloseChannel();
		
		status.m_MiniChatWnd.gameObject.SetActive( false );
		
		CallMiniChatWnd();
	}
	
	public void ChannelGroup()
	{
		MainStatus status;
		
		status = transform.parent.GetComponent<MainStatus>();
		
		status.m_ChatWnd.ChangeSpeakToGroup();
		CloseChannel();
		
		status.m_MiniChatWnd.gameObject.SetActive( false );
		
		CallMiniChatWnd();
	}
	
	public void ChannelSecret()
	{
		MainStatus status;
		
		status = transform.parent.GetComponent<MainStatus>();
		
		status.m_ChatWnd.ChangeSpeakToSecret();
		CloseChannel();
		
		status.m_MiniChatWnd.gameObject.SetActive( false );
		
		CallMiniChatWnd();
	}
	
	/// <summary>
	/// When m_bBtnDrop is true, this switches to area chat, opens the menu if needed and opens the
	/// chat window. A frame later it flips m_bBtnDrop and moves button 1. Otherwise it only flips
	/// the flag.
	/// </summary>
	public void ChannelOpenChatRoom()
	{
		if( m_bBtnDrop == true )
		{	
			MainStatus status;
            
			status = transform.parent.GetComponent<MainStatus>();
			
			status.m_ChatWnd.ChangeSpeakToArea();
			
			if( !status.m_MenuWnd.gameObject.activeInHierarchy )
			{
				status.OpenMenuWnd();
			}
			
			status.OpenChatWnd();
			
			StartCoroutine( MoveChannelBtn( 1 ) );
			
		}
		else
		{
			SwitchAllChannelBtn( false );
		}
	}
	
	IEnumerator MoveChannelBtn( int nCh )
	{		
		yield return null;
		
		SwitchAllChannelBtn( false );
		
		// Places the button at button 0's position, moved 0.5 along negative Z so it draws in
		// front.
		m_BtnChannel[nCh].transform.position = m_BtnChannel[0].transform.position + new Vector3( 0.0f, 0.0f, -0.5f );
	}
	
	public void UpdateChannelBtn()
	{
		
	}
	
	void SwitchAllChannelBtn()
	{
		if( false == m_bBtnOpen )
		{
			return;
		}
		
		SwitchAllChannelBtn( true );
	}
	
	void	SwitchAllChannelBtn( bool bNoSelected )
	{
		// The parameter is ignored, and the call only inverts m_bBtnDrop.
		m_bBtnDrop = m_bBtnDrop ? false : true;
	}
	
	/// <summary>
	/// 화살표 버튼이 눌렸으면 채팅창 UI을 최대화 또는 최소화함
	/// </summary>
	public void DragDownMsgFrame()
	{	
		// The flag is set just before the test, so every call starts another resize coroutine.
		m_bEndOfFrame = true;
		
		if( m_bEndOfFrame == true )
		{
			StartCoroutine( DropDownMsgCorotinue() );
		}
	}
	
	/// <summary>
	/// Cycles the strip through heights 20, 60 and 480. From 480, the first block collapses it to 0
	/// and hides the list. Because m_bDropDown was set at 480, the next block then restores height
	/// 20 and shows the list again in the same pass.
	/// </summary>
	IEnumerator DropDownMsgCorotinue()
	{
		m_bEndOfFrame = false;
		
		yield return null;
		
		if( m_MsgBase.height == MAX_DIALOG_NUM )
		{
			m_InstantMsgFrame.viewableArea.y = 0;
			m_MsgBase.height = 0;
			
			m_InstantMsgCollider.size = new Vector3( 478.0f, 0.0f, 0.0f );
						
			m_InstantMsgFrame.transform.position = this.transform.position;
			m_MsgBase.transform.position = this.transform.position;
			
			
			m_BtnDropDown.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );
			m_InstantMsgFrame.gameObject.SetActive( false );
			
			m_InstantMsgFrame.SetupCameraAndSizes();
			m_MsgBase.UpdateCamera();
			m_InstantMsgFrame.ScrollToItem( m_InstantMsgFrame.Count - 1, 0 );
			m_InstantMsgFrame.RepositionItems();
		}	
				
		if( m_bDropDown == true )
		{
			m_InstantMsgFrame.viewableArea.y = 20.0f;
			m_MsgBase.height = 20;
			
			m_InstantMsgCollider.size = new Vector3( 478.0f, 20.0f, 0.0f );
				
			
			m_InstantMsgFrame.transform.position = this.transform.position;
			m_InstantMsgFrame.transform.position = this.transform.position + new Vector3( 0.0f, 10.0f, -1.0f );
			m_MsgBase.transform.position = this.transform.position + new Vector3( 0.0f, 10.0f, 0 );
			
			
			m_BtnDropDown.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );
			m_InstantMsgFrame.gameObject.SetActive( true );
			
			m_bDropDown = false;
		}
		else if( m_MsgBase.height == 20 )
		{
			m_InstantMsgFrame.viewableArea.y = 60.0f;
			m_MsgBase.height = 60;
			m_InstantMsgCollider.size = new Vector3( 478.0f, 60.0f, 0.0f );
						
			m_InstantMsgFrame.transform.position = this.transform.position + new Vector3( 0.0f, 30.0f, -1.0f );
			m_MsgBase.transform.position = this.transform.position + new Vector3( 0.0f, 30.0f, 0 );
			
						
			m_BtnDropDown.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );
		}
		else if( m_MsgBase.height == 60 )
		{
			m_InstantMsgFrame.viewableArea.y = 460.0f;
			// The base grows to 480 while the list views 460. The arrow turns 180 degrees, and
			// m_bDropDown arms the collapse on the next press.
			m_MsgBase.height = 480;
			
			m_InstantMsgCollider.size = new Vector3( 478.0f, 460.0f, 0.0f );
						
			m_InstantMsgFrame.transform.position = this.transform.position + new Vector3( 0.0f, 230.0f, -1.0f );
			m_MsgBase.transform.position = this.transform.position + new Vector3( 0.0f, 240.0f, 0 );
			
			m_BtnDropDown.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, 180.0f );
			
			m_bDropDown = true;
		}
		
		// The slider is hidden after every resize.
		m_Slider.gameObject.SetActive( false );
		
		
		// Cameras and sizes are recomputed after the resize, and the list then jumps to its last
		// item.
		m_InstantMsgFrame.SetupCameraAndSizes();
		m_MsgBase.UpdateCamera();
		m_InstantMsgFrame.ScrollToItem( m_InstantMsgFrame.Count - 1, 0 );
		m_InstantMsgFrame.RepositionItems();
		
		m_bEndOfFrame = true;
	}
	
	/// <summary>
	/// 체팅창에 새로운 다이얼로그를 생성
	/// </summary>
	/// <param name="pName">
	/// 체팅창 사용자 이름 <see cref="System.String"/>
	/// </param>
	/// <param name="pMsg">
	/// 체팅 메세지 <see cref="System.String"/>
	/// </param>
	/// <param name="ch">
	/// A <see cref="ChatControllerScript.ChatChannel"/>
	/// </param>
	public void CreateNewDialog( string pName, string pMsg, ChatControllerScript.ChatChannel ch )
	{
		GameObject			goMsg;
		InstantMsgContainer	imcMsg;
		MainStatus			status;
		
		status = transform.parent.GetComponent<MainStatus>();
		
		// A copy of the container prefab is loaded and activated for each line.
		goMsg	= GData.dataLoadManager.LoadObjectWithCopy( "InstantMsgContainer", "Data/GUI/InstantMsgWnd/" );
		goMsg.gameObject.SetActive( true );
		
		imcMsg = goMsg.GetComponent<InstantMsgContainer>();
		// The colour comes from the original channel, so a Tell line keeps the Tell colour even
		// though ch is changed to Secret below.
		imcMsg.m_TextMsg.color = status.m_ChatWnd.DialogColor( ch );
		
		if( (byte)ch == ( byte )ChatControllerScript.ChatChannel.Tell )
		{
			ch = ChatControllerScript.ChatChannel.Secret;
						
			imcMsg.m_TextMsg.Text = "To " + pName + ":" + pMsg;
		}
		else if( ch == ChatControllerScript.ChatChannel.System )
		{
			imcMsg.m_TextMsg.Text = pMsg;
		}
		else if( ch == ChatControllerScript.ChatChannel.Secret )
		{
			// A secret line from another player shows "name:message". When the name equals the
			// player's own display name, the line is prefixed with "to ".
			if( pName != GData.Self.DisplayName )
			{	
				imcMsg.m_TextMsg.Text = pName + ":" + pMsg;
			}
			else
			{
				imcMsg.m_TextMsg.Text = "to " + pName + ":" + pMsg;
			}
		}
		else
		{
			imcMsg.m_TextMsg.Text = pName + ":" + pMsg;
		}
		
		m_InstantMsgFrame.AddItem( goMsg.GetComponent<UIListItemContainer>() );
		
		if( m_InstantMsgFrame.Count > MAX_DIALOG_NUM )
		{	
			// When the list held at most 480 items before this add, the overflow is 1 and only
			// index 0, the oldest line, is removed.
			int	nOverFlow = m_InstantMsgFrame.Count - MAX_DIALOG_NUM;
			
			for( int a = 0 ; a < nOverFlow ; ++a )
			{
				m_InstantMsgFrame.RemoveItem( a, true );
			}
		}
		
		// Scrolls to the newest line over 0.5 seconds.
		m_InstantMsgFrame.ScrollToItem( m_InstantMsgFrame.Count - 1, 0.5f );
	}
	
	public bool ChangeChannelSwitch
	{
		get
		{
			return m_bBtnOpen;
		}
		set
		{
			// The assignment happens inside the condition, so the stored flag also picks the
			// shader on lock button 0: GuiTransparent when true, Gray when false.
			if( m_bBtnOpen = value )
			{
				m_LockMenuBtn[0].renderer.material.shader = Shader.Find( "FY/GuiTransparent" );
			}
			else
			{
				m_LockMenuBtn[0].renderer.material.shader = Shader.Find( "FY/Gray" );
			}
		}
	}
	
	public void SwitchUI( byte flag )
	{
		
		// With the NIGHT bit set, switching is enabled. The set, toggle and reset of m_bBtnDrop
		// below leave it false.
		if( (flag & ( byte )Solleren.Defines.DayTime.NIGHT ) != 0 )
		{
			ChangeChannelSwitch = true;

			m_bBtnDrop = true;
			SwitchAllChannelBtn();
			m_bBtnDrop = false;
		}
		else
		{
			ChangeChannelSwitch = false;
		}
	}
	#endregion
}
