/*
 * Runs a step-by-step beginner tutorial on top of the main status UI. Tutorial takes a server step
 * number and NewTutorial takes a standalone lesson number, and most numbers start one Stage_
 * coroutine: it waits for dialogue to end, places a marker on the control the player must press,
 * and polls game state each frame until the action is done. The coroutines share flags rather than
 * return values: Talking sets m_bTalkFin, and the two GuideTo coroutines set m_bGuideToOpenMenu.
 * TutorialStart has to run before any stage, because it creates m_Target, finds m_MainStatus and
 * saves the MainStatus window flags that TutorialComplete restores. A finished stage either
 * reports its step through SendStepFin or, when m_bPassSendStep is set, ends everything through
 * TutorialComplete.
 */
using UnityEngine;
using System.Collections;
using Oblefen;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.FieldTasks;
using Solleren.Characters;
using Solleren.Tasks.Base;
using System;
using GameData = Oblefen.GameData;

/// <summary>튜토리얼 창 스크립트</summary>
public partial class BeginnerTutorial : MonoBehaviour
{
	const byte MAX_TUTORIAL_NUM = 15;
	
	public UIButton  m_BlockWnd;
	public UIButton  m_FullBlockWnd;
	public UIButton  m_BtnMove;
	public byte        m_cMonsterDead          = 0;
	/// <summary>
	/// Cleared when NewTutorial begins a lesson and set again by TutorialComplete.
	/// </summary>
	public bool        m_bEffectFin            = false;
	/// <summary>
	/// Starts true, so the first TutorialStart saves the MainStatus window flags. While it is
	/// false, ObjShow(false) leaves the block windows alone and later TutorialStart calls do not
	/// save the flags again.
	/// </summary>
	public bool        m_bTutorialFin          = true;
	
	/// <summary>
	/// Taken from the parent transform by TutorialStart. Every stage dereferences it, so a stage
	/// started before any TutorialStart has no status window to work with.
	/// </summary>
	MainStatus    m_MainStatus;
	/// <summary>
	/// Local offset given to each loaded 80015 object after it is parented under a marker, so it
	/// keeps the same place relative to the marker wherever the marker moves.
	/// </summary>
	Vector3       m_ClickLocalPos = new Vector3(20, -20, -1.0f);
	bool          m_bShow;
    /// <summary>
    /// Handshake flag. A stage clears it, starts GuideToOpenMenu or GuideToOpenAttribMenu, and
    /// polls until that coroutine sets it true once the requested window is open.
    /// </summary>
    bool          m_bGuideToOpenMenu;
	/// <summary>
	/// False while the field's talk window exists. Every stage waits for it to turn true before
	/// touching the UI.
	/// </summary>
	bool          m_bTalkFin;
	/// <summary>
	/// When true, TutorialStart posts no step and each finishing stage calls TutorialComplete
	/// instead of SendStepFin. NewTutorial sets it and TutorialComplete clears it.
	/// </summary>
	bool          m_bPassSendStep;
	/// <summary>
	/// Whether the status menu button was active when a lesson began. TutorialComplete uses it to
	/// set both the button and the menu arrow.
	/// </summary>
	bool          m_bStatusMenuBtnState;
	/// <summary>
	/// World position of the status menu button, refreshed by SendStepFin and Talking. The guide
	/// coroutines shift the button's depth from this value and then put the button back here.
	/// </summary>
	Vector3       m_StatusMenuBtnPos;
	/// <summary>
	/// Marker loaded by TutorialStart and moved from control to control by the stages.
	/// TutorialComplete destroys it, so a later stage needs a new TutorialStart first.
	/// </summary>
	GameObject    m_Target;
	/// <summary>
	/// Copies of MainStatus.m_bDoubleClickClose and m_bReOpen, taken before a non-free tutorial
	/// forces them to false and written back by TutorialComplete.
	/// </summary>
	bool          m_bSysDoubleClickClose;
	bool          m_bSysReOpen;

    /// <summary>
    /// Toggles visibility by calling the overload with the opposite of m_bShow.
    /// </summary>
    public void ObjShow()
    {	// 튜토리얼 창 보임 처리
		if( m_bShow )
		{
            ObjShow(false);
		}
		else
		{
            ObjShow(true);
        }
    }

    public void ObjShow(bool bShow)
    {	// 튜토리얼 창 보임 처리
        // Showing activates the GameObject. Hiding only clears m_bShow and, once the tutorial is
        // finished, turns off both block windows; the GameObject itself stays active.
        if (bShow)
        {
            gameObject.SetActive(true);
            m_bShow = true;
        }
        else
        {
			if ( m_bTutorialFin )
			{
				m_BlockWnd.gameObject.SetActive( false );
				m_FullBlockWnd.gameObject.SetActive(false);
			}
            m_bShow = false;
        }
    }
	
	/// <summary>
	/// Waits one frame before deactivating the GameObject, so the deactivation lands after the
	/// current frame's work.
	/// </summary>
	IEnumerator WaitForObjShowFalse()
	{
		yield return null;
		
		gameObject.SetActive( false );
	}

    /// <summary>
    /// No yield comes before yield break, so the whole body runs inside the StartCoroutine call
    /// that starts it. Callers can therefore use m_Target and m_MainStatus on the very next line.
    /// </summary>
    IEnumerator TutorialStart(byte step, bool bFree)
    {	// 튜토리얼 시작되면?
		// The marker and all of its children, inactive ones included, are moved onto this window's
		// layer so they render with the tutorial UI. The marker stays hidden until a stage places
		// it.
		m_Target = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		m_Target.layer = this.gameObject.layer;
		Transform[] tmpTarget = m_Target.GetComponentsInChildren<Transform>( true );
		foreach( Transform t in tmpTarget )
		{
			t.gameObject.layer = this.gameObject.layer;
		}
		m_Target.gameObject.SetActive(false);
		
		m_MainStatus = this.transform.parent.GetComponent<MainStatus>();

		// Flags are saved only when no tutorial is running. A second start during a tutorial would
		// otherwise save the forced false values as the originals.
		if( m_bTutorialFin )
		{
			m_bSysDoubleClickClose = m_MainStatus.m_bDoubleClickClose;
			m_bSysReOpen = m_MainStatus.m_bReOpen;
		}
		m_bTutorialFin = false;

		// A non-free tutorial turns off double-click close and reopen on the status window until
		// TutorialComplete restores them.
		if (bFree == false)
		{
			m_MainStatus.m_bDoubleClickClose = false;
			m_MainStatus.m_bReOpen = false;			
		}

		// NewTutorial sets m_bPassSendStep first, so a lesson never posts step 0.
		// Stage_ApplyMission passes 120, which SendStepFin drops because it is 120 or more.
		if (m_bPassSendStep == false)
		{
			SendStepFin(step);
		}
		
		yield break;
    }
	
	/// <summary>
	/// Shared end point: the skip step, lessons started by NewTutorial, and Stage_SetItem when an
	/// item is missing all finish here.
	/// </summary>
	public void TutorialComplete()
	{
		// 튜토리얼 완료 처리
		m_Target.transform.parent = null;
		// Unparented before being hidden and destroyed, so destroying it does not depend on the
		// control it was last attached to.
		m_Target.SetActive( false );
		m_bTutorialFin = true;
        m_bEffectFin = true;
		m_bPassSendStep = false;
		
		// Uses the state saved by NewTutorial, or true when the skip step set it. The menu arrow
		// follows the same value.
		m_MainStatus.m_StatusMenuBtn.gameObject.SetActive( m_bStatusMenuBtnState );
		m_MainStatus.m_MenuArrow.gameObject.SetActive( m_bStatusMenuBtnState );
		
		// Puts back the flags that TutorialStart saved before forcing them off.
		m_MainStatus.m_bDoubleClickClose = m_bSysDoubleClickClose;
		m_MainStatus.m_bReOpen = m_bSysReOpen;
		
		// Closes and destroys whichever status window is open, as every stage does before it
		// reports.
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();
		
		Destroy( m_Target.gameObject );
	}
    
	/// <summary>
	/// Starts one standalone lesson. Its numbers differ from the server steps in Tutorial: here 2
	/// equips, 3 registers items, 4 spends stat points and 5 learns a skill. The optional param
	/// list narrows which item ids count, and bFree loosens the UI locks.
	/// </summary>
	public void NewTutorial( byte num, uint[] param = null, bool bFree = false )
	{
        m_bEffectFin = false;
		// Set before TutorialStart runs, so the start posts no step and the stage ends through
		// TutorialComplete.
		m_bPassSendStep = true;
		// TutorialStart completes inside this call, so m_MainStatus is already assigned on the
		// next line.
		StartCoroutine( TutorialStart(0, bFree) );
		
		// Saved before any stage hides the status menu button, so TutorialComplete can return it
		// to this state.
		m_bStatusMenuBtnState = m_MainStatus.m_StatusMenuBtn.gameObject.activeInHierarchy;
		if( m_MainStatus != null )
		{
			StartCoroutine( Talking() );
		}
		
		// For example, NewTutorial(3, ids) passes ids to Stage_SetItem, whose first two entries
		// become the items to register. Any number outside 2 to 5 only runs the start and the talk
		// watcher.
		switch( num )
		{
		case 2:	// 장비 착용
			StartCoroutine( Stage_SetEquipment( param, bFree ) );
			break;
		
		case 3:	// 아이템 등록
			StartCoroutine( Stage_SetItem( param ) );
			break;
		
		case 4:	// 스킬 포인트 사용
			StartCoroutine( Stage_SetBasicPoint() );
			break;
		
		case 5:	// 스킬 배우기
			StartCoroutine( Stage_LearningSkill() );
			break;
		
		default:
			break;
		}
	}
	
	/// <summary>
	/// Entry point for the main sequence. num is the server step (0 to 13), and each stage sends
	/// the same number back through SendStepFin when it finishes.
	/// </summary>
	public void Tutorial( byte num )
	{
		// 튜토리얼 번호에 따라 처리
		if( m_MainStatus != null )
		{
			// Talking is started before the stage so that m_bTalkFin is cleared in time. If no
			// talk window is open it turns true within this same call and the stage goes straight
			// on.
			StartCoroutine( Talking() );
		}
		
		// Steps 1 to 9 and steps 10 and 12 report their own number when done. Step 11 reports
		// nothing, step 0 reports 0 from TutorialStart, and step 13 ends at once.
		switch( num )
		{
        case 0:     // 튜토리얼 시작
            StartCoroutine( TutorialStart(0, false) );
            break;

		case 1:		// 프롤로그
			StartCoroutine( Stage_Prologue( ) );
			break;
			
		case 2:		// 몬스터 영역으로 이동
		    // Hidden during the move step. Step 3 refreshes it with the current job data, and step
		    // 4 shows it again.
		    m_MainStatus.m_JobMenu.gameObject.SetActive(false);
			StartCoroutine( Stage_MoveToMonsterArea( ) );
			break;
			
		case 3:		// 몬스터와 전투
		    m_MainStatus.m_JobMenu.UpdateJobWnd(GData.Self.JobData);
			StartCoroutine( Stage_Battle( true ) );
			break;
			
		case 4:		// 기본 스탯 포인트 분배
		    m_MainStatus.m_JobMenu.gameObject.SetActive(true);
			StartCoroutine( Stage_SetBasicPoint() );
			break;
			
		case 5:		// 장비 착용
			StartCoroutine( Stage_SetEquipment( null, false ) );
			break;
		
		case 6:		// 스킬 배우기
			StartCoroutine( Stage_LearningSkill() );
			break;
			
		case 7:		// 아이템 등록
			StartCoroutine( Stage_SetItem( null ) );
			break;
			
		case 8:		// 몬스터와 전투
            m_MainStatus.m_JobMenu.gameObject.SetActive(false);
			StartCoroutine( Stage_Battle( false ) );
			break;
			
		case 9:		// 전직
            m_MainStatus.m_JobMenu.gameObject.SetActive(true);
			// The job window inside the menu starts hidden. Stage_ChangeJob waits for it to open
			// and then keeps it open.
			m_MainStatus.m_JobMenu.m_JobWnd.gameObject.SetActive(false);
			StartCoroutine( Stage_ChangeJob() );
			break;
			
		case 10:	// 퀘스트 의뢰
			StartCoroutine( Stage_ApplyMission( false, false ) );
			break;
			
		case 11:	// 퀘스트 완료
			StartCoroutine( Stage_ApplyMission( true, false ) );
			break;
		
		case 12:	// 튜토리얼 종료
			StartCoroutine( Stage_ApplyMission( false, true ) );
			break;
			
		case 13:	// 튜토리얼 스킵
			// Forced to true so that TutorialComplete shows the status menu button after a skip.
			m_bStatusMenuBtnState = true;
			TutorialComplete();
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Reports a finished step. The button position is saved before the cut-off, so a dropped step
	/// such as 120 still refreshes m_StatusMenuBtnPos.
	/// </summary>
	void SendStepFin( byte num ) // 튜토리얼 단계 종료
	{
		m_StatusMenuBtnPos = m_MainStatus.m_StatusMenuBtn.transform.position;
		if( num >= 120 )
			return;
		
		RequestBeginnerStepFin req = new RequestBeginnerStepFin();
		req.cStep     = num;
		// Always posted with bContinue false, whichever step is sent.
		req.bContinue = false;
		
		NetworkTask.PostPacket( req );
	}
	
	/// <summary>
	/// Watches the field task's talk window. m_bTalkFin stays false while the window exists and
	/// turns true once it is gone.
	/// </summary>
	IEnumerator Talking()
	{
		m_bTalkFin = false;
		TalkWnd talkWnd = null;
		FieldTask field = GData.GetTask( TaskType.FieldTask ) as FieldTask;
		
		// Runs each frame while the talk window exists and hides its exit button every frame, so
		// the dialogue cannot be closed through that button.
		while( field.m_TalkWndObject != null )
		{
			talkWnd = field.m_TalkWndObject.GetComponent<TalkWnd>();
			talkWnd.m_ExitBtn.gameObject.SetActive(false);
			yield return null;
		}
		m_bTalkFin = true;
		// Saved after the dialogue closes, because the guide coroutines that follow place the
		// button from this position.
		m_StatusMenuBtnPos = m_MainStatus.m_StatusMenuBtn.transform.position;
	}
	
	/// <summary>
	/// Same flow as GuideToOpenMenu, but it finishes when MainStatus.n_AttribWnd becomes non-null
	/// instead of when a given window becomes active.
	/// </summary>
	IEnumerator GuideToOpenAttribMenu( int ScrollToItem, int MenuScrollBtn, bool bFree )
	{
		m_bGuideToOpenMenu = false;
		GameObject TargetSelect = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		GameObject clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		clickTarget.transform.parent = TargetSelect.transform;
		clickTarget.transform.localPosition = m_ClickLocalPos;
		// The button keeps its x and y and moves to a depth 3 below the block window, then gets
		// the marker as a child.
		m_MainStatus.m_StatusMenuBtn.transform.position = new Vector3( m_StatusMenuBtnPos.x, m_StatusMenuBtnPos.y, m_BlockWnd.transform.position.z + -3.0f );
		TargetSelect.SetActive(true);
		TargetSelect.transform.parent = m_MainStatus.m_StatusMenuBtn.transform;
		TargetSelect.transform.localPosition = new Vector3(1.5f, -2.0f, -2.0f);
		TargetSelect.transform.localScale = new Vector3( 0.9f, 0.9f, 0.9f );
		if( bFree == false )
		{
			m_MainStatus.m_StatusMenuBtn.gameObject.SetActive(true);
			m_MainStatus.m_MenuArrow.gameObject.SetActive(true);
		}
		
		// Polls each frame until the player opens the menu window.
		while( m_MainStatus.m_MenuWnd.activeInHierarchy == false )
		{
			yield return null;
		}
		
		// Saves the beginner button's local position so it can be restored once the target window
		// appears.
		Vector3 posOrigin = m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform.localPosition;
		TargetSelect.transform.parent = m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform;
		TargetSelect.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		
		// Each frame the menu scrolls to item ScrollToItem and the button's depth is set to 100
		// above the block window again, until the attribute window exists.
		while( m_MainStatus.n_AttribWnd == null )
		{
			if( bFree == false )
			{
				m_MainStatus.m_MenuScroll.ScrollToItem( ScrollToItem, 0.5f );
			}
			m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform.localPosition = new Vector3( posOrigin.x, posOrigin.y, m_BlockWnd.transform.position.z + 100f );
			m_MainStatus.m_MenuScroll.ScrollToItem( ScrollToItem, 0.5f );
			yield return null;
		}
		
		m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform.localPosition = posOrigin;
		
		// In non-free mode the menu window is closed again and the job arrow is shown.
		if( bFree == false )
		{
			m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
			m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		}
		m_MainStatus.m_StatusMenuBtn.transform.position = m_StatusMenuBtnPos;
		m_BlockWnd.gameObject.SetActive(true);
		
		// The flag is raised before the marker is destroyed. The waiting stage resumes on a later
		// frame.
		m_bGuideToOpenMenu = true;
		Destroy( TargetSelect );
	}
	
	/// <summary>
	/// ScrollToItem is the menu scroll index and MenuScrollBtn indexes m_BeginnerBtn. For example,
	/// Stage_SetEquipment passes (2, 1, equipment window): the menu scrolls to item 2 and the
	/// marker sits on beginner button 1 until the equipment window opens.
	/// </summary>
	IEnumerator GuideToOpenMenu( int ScrollToItem, int MenuScrollBtn, GameObject OpenWnd, bool bFree )
	{
		m_bGuideToOpenMenu = false;
		GameObject TargetSelect = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		GameObject clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		clickTarget.transform.parent = TargetSelect.transform;
		clickTarget.transform.localPosition = m_ClickLocalPos;
		m_MainStatus.m_StatusMenuBtn.transform.position = new Vector3( m_StatusMenuBtnPos.x, m_StatusMenuBtnPos.y, m_BlockWnd.transform.position.z + -3.0f );
		TargetSelect.SetActive(true);
		TargetSelect.transform.parent = m_MainStatus.m_StatusMenuBtn.transform;
		TargetSelect.transform.localPosition = new Vector3(1.5f, -2.0f, -2.0f);
		TargetSelect.transform.localScale = new Vector3( 0.9f, 0.9f, 0.9f );
		if( bFree == false )
		{
			m_MainStatus.m_StatusMenuBtn.gameObject.SetActive(true);
			m_MainStatus.m_MenuArrow.gameObject.SetActive(true);
		}
		
		while( m_MainStatus.m_MenuWnd.activeInHierarchy == false )
		{
			yield return null;
		}
		
		Vector3 posOrigin = m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform.localPosition;
		TargetSelect.transform.parent = m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform;
		TargetSelect.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		
		// Ends only when OpenWnd becomes active. The position and scroll are set again every frame
		// until then.
		while( OpenWnd.activeInHierarchy == false )
		{
			if( bFree == false )
			{
				m_MainStatus.m_MenuScroll.ScrollToItem( ScrollToItem, 0.5f );
			}
			m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform.localPosition = new Vector3( posOrigin.x, posOrigin.y, m_BlockWnd.transform.position.z + 100f );
			m_MainStatus.m_MenuScroll.ScrollToItem( ScrollToItem, 0.5f );
			yield return null;
		}
		
		// Restores the beginner button only after the target window is open, so the depth change
		// lasts for the whole wait.
		m_MainStatus.m_BeginnerBtn[MenuScrollBtn].transform.localPosition = posOrigin;
		
		if( bFree == false )
		{
			m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
			m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		}
		m_MainStatus.m_StatusMenuBtn.transform.position = m_StatusMenuBtnPos;
		m_BlockWnd.gameObject.SetActive(true);
		
		m_bGuideToOpenMenu = true;
		Destroy( TargetSelect );
	}
	
	IEnumerator Stage_Prologue()
	{	// 튜토리얼 1단계 종료, FieldTask에서 지정된 시간 후 호출됨
		// Runs as step 1 under a full block window, which covers the screen until the dialogue
		// ends.
		RequestChangeJob req;
		
		m_FullBlockWnd.gameObject.SetActive( true );
		
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_FullBlockWnd.gameObject.SetActive( false );
		// 기사 직업으로 변경
		if( GData.Self.JobData.id != 1 )
		{
			req      = new RequestChangeJob();
			req.job  = 1; // 기사 직업 id
			NetworkTask.PostPacket( req );
		}
		SendStepFin( 1 );
	}
	
	/// <summary>
	/// Guides the player through spending stat points. It ends when the server-side point count
	/// drops below the starting count, when no points were held, or when the confirm button has
	/// been pushed.
	/// </summary>
	IEnumerator Stage_SetBasicPoint()
	{
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
		m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		m_BlockWnd.gameObject.SetActive(true);
		
		// Snapshot of the points held now. A later drop of GData.PlayerParams.m_uBasicPoint below
		// it means the points were spent.
		ushort     leftPoint = GData.PlayerParams.m_uBasicPoint;
		Vector3[]  posOrigin = new Vector3[2];	// 0 = 스탯포인트 버튼, 1 = 스탯창
				
		m_bGuideToOpenMenu = false;
		// Menu item 0 and beginner button 0. The loop below waits until the attribute window
		// exists.
		StartCoroutine( GuideToOpenAttribMenu( 0, 0, false ) );
		
		while( m_bGuideToOpenMenu == false )
		{
			yield return null;
		}
		
		// The point button is shifted 3 below the block window and gets m_Target. Its position is
		// restored once the point page opens.
		posOrigin[0] = m_MainStatus.n_AttribWnd.m_BtnPoint.transform.position;
		m_MainStatus.n_AttribWnd.m_BtnPoint.transform.position 
			= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + -3.0f );
		if( m_Target.gameObject.activeInHierarchy == false )
		{
			m_Target.gameObject.SetActive(true);
		}
		m_Target.transform.parent = m_MainStatus.n_AttribWnd.m_BtnPoint.transform;
		m_Target.transform.localPosition = new Vector3(1.5f, -2.0f, -1.0f);
		m_Target.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		
		GameObject clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		clickTarget.transform.parent = m_Target.transform;
		clickTarget.transform.localPosition = m_ClickLocalPos;
		
		// Waits until the player opens the point page.
		while( m_MainStatus.n_AttribWnd.m_PointPage.gameObject.activeInHierarchy == false )
		{
			yield return null;
		}
		
		m_MainStatus.n_AttribWnd.m_BtnPoint.transform.position = posOrigin[0];
		
		posOrigin[1] = m_MainStatus.n_AttribWnd.m_PointPage.transform.position;
		m_MainStatus.n_AttribWnd.m_PointPage.transform.position
			= new Vector3( posOrigin[1].x, posOrigin[1].y, m_BlockWnd.transform.position.z + -3.0f );
		
		// The marker moves to the OK button. The click object is detached while the marker is
		// rescaled and then reattached; reparenting keeps world scale, so the click object keeps
		// its size.
		m_Target.transform.parent = m_MainStatus.n_AttribWnd.m_BtnOK.transform;
		m_Target.transform.localPosition = new Vector3( 0f, -0.5f, -1.0f );
		clickTarget.transform.parent = null;
		m_Target.transform.localScale = new Vector3( 1.2f, 0.75f, 1.0f );
		clickTarget.transform.parent = m_Target.transform;
		
		// Count of points the player has assigned in the window but not yet sent, taken before any
		// are assigned.
		uint unsendedLeftPoint = m_MainStatus.n_AttribWnd.GetUnsendedLeftPoint();
		m_MainStatus.n_AttribWnd.m_BtnPointPageExit.gameObject.SetActive(false);
		// Stays in the loop while the points have not dropped on the server, at least one point is
		// held, and confirm has not been pushed. With leftPoint 0 the loop is skipped.
		while( leftPoint <= GData.PlayerParams.m_uBasicPoint && leftPoint > 0 && ! m_MainStatus.n_AttribWnd.ISPUSHCONFIRM )
		{
			// The OK button is shown only after at least one point has been assigned. For example,
			// with 5 unsent points at the start, assigning one leaves 4, so OK appears; undoing it
			// brings back 5, so OK hides again.
			if( unsendedLeftPoint <= m_MainStatus.n_AttribWnd.GetUnsendedLeftPoint() && m_MainStatus.n_AttribWnd.m_BtnOK.gameObject.activeInHierarchy )
			{
				m_MainStatus.n_AttribWnd.m_BtnOK.gameObject.SetActive( false );
			}
			else if( unsendedLeftPoint > m_MainStatus.n_AttribWnd.GetUnsendedLeftPoint() && ! m_MainStatus.n_AttribWnd.m_BtnOK.gameObject.activeInHierarchy )
			{
				m_MainStatus.n_AttribWnd.m_BtnOK.gameObject.SetActive( true );
			}
			yield return null;
		}

        // Reports a completion target to the statistics plugin when that plugin is selected or
        // when the setting's value is 0.
        if (GData.gameMainObject.UseStatisticas == PatchManager.STATISTICSPLUGIN.APPDIRVER || (int)GData.gameMainObject.UseStatisticas == 0)
            Oblefen.AppDriver.OblefenAppDriver.targetComplete("TutorialUser");

		// Puts the page and its exit button back and shrinks the marker to unit scale before the
		// windows are closed.
		m_MainStatus.n_AttribWnd.m_PointPage.transform.position = posOrigin[1];
		m_MainStatus.n_AttribWnd.m_BtnPointPageExit.gameObject.SetActive(true);
		m_Target.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		Destroy( clickTarget.gameObject );
		
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();
		// In a lesson the tutorial ends here. In the main sequence step 4 is reported.
		if( m_bPassSendStep == false )
		{
			SendStepFin( 4 );
		}
		else
		{
			TutorialComplete();
		}
	}

	/// <summary>
	/// Opens the equipment window and guides one weapon and then up to five part types into their
	/// slots. uParam, when given, limits which item ids count. The stage reports step 5 or calls
	/// TutorialComplete at the end.
	/// </summary>
	IEnumerator Stage_SetEquipment( uint[] uParam, bool bFree )
	{	//Stage2, 인벤토리 열어서 장비 착용
		Vector3[]           posOrigin         = new Vector3[5];
		// Index of the avatar slot checked for the weapon in the first wait loop.
		int                 equipButtonCount  = 5;
		UIListItemContainer[] allEquipments;
		EquipmentButtonEx   invalidEquip      = null;
		EquipmentButtonEx   validEquip        = null;
		int                 itemIndex         = -1;
		int                 armorIndex        = -1;
		uint                itemId            = 0;
		uint                itemId2           = 0;
		GameObject          tempTarget        = null;
		
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
		m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		if( bFree == false )
		{
			m_BlockWnd.gameObject.SetActive(true);
		}
		
		m_bGuideToOpenMenu = false;
		// Menu item 2 and beginner button 1. bFree is passed through, so free mode skips the extra
		// scrolling and the menu button activation.
		StartCoroutine( GuideToOpenMenu( 2, 1, m_MainStatus.m_EquipmentWnd.gameObject, bFree ) );
		
		while( m_bGuideToOpenMenu == false )
		{
			yield return null;
		}
		
		allEquipments = m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.GetComponentsInChildren<UIListItemContainer>( true );
		invalidEquip  = null;
		validEquip    = null;
		
		// With fewer than two list entries the coroutine stops here. It neither reports the step
		// nor calls TutorialComplete.
		if( allEquipments.Length < 2 )
		{
			Debug.Log("Equip number error");
			yield break;
		}
		
		itemIndex = -1;
		armorIndex = -1;
		itemId  = 0;
		itemId2 = 0;
		// A working copy of m_Target is used while the original stays hidden. Later loops create a
		// new copy if this one has been destroyed.
		tempTarget = GameObject.Instantiate( m_Target ) as GameObject;
		tempTarget.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		tempTarget.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		tempTarget.SetActive(true);
		
		m_Target.gameObject.SetActive(false);
		
		GameObject clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		clickTarget.transform.parent = tempTarget.transform;
		clickTarget.transform.localPosition = m_ClickLocalPos;
		
		// 장착슬롯에서 캐릭터가 사용할 수 있는 기본 장비를 탐색하여 장착
		for( int i = 0; i < allEquipments.Length && itemIndex == -1; ++i )
		{
			// A weapon qualifies when its type is a weapon and its job flag mask shares a bit with
			// the player's job flag. Without uParam the first one found is used; with uParam its
			// id must be in the list. The loop stops at the first index found.
			EquipmentButton weapon = allEquipments[i].GetComponent<EquipmentButton>();
			
			if( GameData._ITEMDATA_.IsWeapon( weapon.m_Item.GetItemData().cType ) && (GameData._ITEMDATA_.WeaponJobFlagTransform(weapon.m_Item.GetItemData().cType) & GData.Self.JobData.uFlag) != 0 )
			{
				if( uParam == null || uParam.Length == 0 )
				{
					itemIndex = i;
					itemId = weapon.m_Item.GetItemData().id;
				}
				else
				{
					uint[] tParam = uParam;
					for( int t = 0; t < tParam.Length; ++t )
					{
						uint tempParam = tParam[t];
						if( weapon.m_Item.GetItemData().id == tempParam )
						{
							itemIndex = i;
							itemId = tempParam;
						}
					}
				}
			}
		}
		
		// If no weapon qualified, the stage skips straight to the per-part loop.
		if( itemIndex != -1 )
		{
			m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.ScrollToItem( itemIndex, 0.0f );
			// Waits half a second after scrolling, so positions read from the list item afterwards
			// reflect the scrolled list.
			yield return new WaitForSeconds( 0.5f );
		
			posOrigin[0] = allEquipments[itemIndex].transform.position;
			posOrigin[2] = m_MainStatus.m_EquipmentWnd.m_CommandButton.transform.position;
			
			m_MainStatus.m_EquipmentWnd.m_CommandButton.transform.position = new Vector3( posOrigin[2].x, posOrigin[2].y, m_BlockWnd.transform.position.z + -1.0f );
			
			// Loops until slot 5 holds item data whose id is itemId, or until the equipment window
			// closes. The slot component is read again every frame.
			while( ((invalidEquip = m_MainStatus.m_EquipmentWnd.m_AvatarPreviewRoom.m_EquipmentSlots[equipButtonCount].GetComponent<EquipmentButtonEx>()).m_Item.GetItemDBData() == null || invalidEquip.m_Item.GetItemData().id != itemId)
				&& m_MainStatus.m_EquipmentWnd.gameObject.activeInHierarchy )
			{
				if( tempTarget == null )
					break;
				
				m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.ScrollToItem( itemIndex, 0.0f );
				if( allEquipments[itemIndex] != null )
				{
					allEquipments[itemIndex].transform.position 
						= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + -100f );
				}
				
				// The marker follows the command button while that button is active. Otherwise it
				// points at the list entry again and both marker objects are reactivated.
				if( m_MainStatus.m_EquipmentWnd.m_CommandButton.gameObject.activeInHierarchy && tempTarget )
				{
					tempTarget.transform.parent = m_MainStatus.m_EquipmentWnd.m_CommandButton.transform;
					tempTarget.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
				}
				else if( allEquipments[itemIndex] != null )
				{
					tempTarget.transform.parent = allEquipments[itemIndex].transform;
					tempTarget.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
					tempTarget.gameObject.SetActive(true);
					clickTarget.gameObject.SetActive(true);
				}

				yield return null;
			}
		}
		
		// 방어구 부위별로 장착 유도
		byte[] allParts = new byte[] { 7, 9, 3, 5, 14 };	// 무기, 방패, 상의, 하의, 귀걸이
		// The part types are walked in array order. The loop stops early if the status window
		// becomes inactive.
		foreach( byte eta in allParts )
		{
			if( m_MainStatus.gameObject.activeInHierarchy == false )
			{
				break;
			}
		
			armorIndex = -1;
			int equipmentSlot = -1;
			
			// The item type is mapped to the avatar slot index checked later. For example, type 3
			// is checked in slot 1, type 5 in slot 3 and type 14 in slot 6, while 7 and 9 keep
			// their own number.
			if( eta == 7 ) { equipmentSlot = 7; }
			else if( eta == 9 ) { equipmentSlot = 9; }
			else if( eta == 3 ) { equipmentSlot = 1; }
			else if( eta == 5 ) { equipmentSlot = 3; }
			else if( eta == 14 ) { equipmentSlot = 6; }
			else { continue; }
			
			if( tempTarget == null )
			{
				tempTarget = GameObject.Instantiate( m_Target ) as GameObject;
			}
			if( tempTarget.gameObject.activeInHierarchy == false )
			{
				tempTarget.gameObject.SetActive(true);
			}
			
			tempTarget.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
			
			// The list is read again for each part, so armorIndex refers to the entries as they
			// are now.
			allEquipments = m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.GetComponentsInChildren<UIListItemContainer>( true );
			
			for( int i = 0; i < allEquipments.Length; i++ )
			{
				EquipmentButton armor = allEquipments[i].GetComponent<EquipmentButton>();
				// Without uParam the first entry of this type is taken. With uParam, the inner
				// break leaves only the id loop, so the last entry whose id matches wins and sets
				// itemId2.
				if( armor.m_Item.GetItemData().cType == eta )
				{
					if( uParam == null || uParam.Length == 0 )
					{
						armorIndex = i;
						break;
					}
					uint[] tParam = uParam;
					for( int t = 0; t < tParam.Length; ++t )
					{
						uint tempParam = tParam[t];
						if( armor.m_Item.GetItemData().id == tempParam )
						{
							armorIndex = i;
							itemId2   = tempParam;
							break;
						}
					}
				}
			}
			
			// Part types with no matching entry are skipped and produce no wait.
			if( armorIndex == -1 )
				continue;
			
			m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.ScrollToItem( armorIndex, 0.0f );
			yield return new WaitForSeconds( 0.5f );
			
			if( allEquipments == null )
				break;
			
			// If the entry was destroyed during the half-second wait, the list is read again and
			// the coroutine waits until the end of the frame before using the index.
			if( allEquipments[armorIndex] == null )
			{
				allEquipments = m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.GetComponentsInChildren<UIListItemContainer>( true );
				yield return new WaitForEndOfFrame();
			}
			
			posOrigin[1] = allEquipments[armorIndex].transform.position;
			posOrigin[2] = m_MainStatus.m_EquipmentWnd.m_CommandButton.transform.position;
			
			m_MainStatus.m_EquipmentWnd.m_CommandButton.transform.position = new Vector3( posOrigin[2].x, posOrigin[2].y, m_BlockWnd.transform.position.z + -1.0f );
			
			// Waits until the slot holds item itemId2 while the window stays open. When itemId2 is
			// 0 (no uParam) the condition is false from the start, so a part only gets the scroll
			// and the pause.
			while( ((validEquip = m_MainStatus.m_EquipmentWnd.m_AvatarPreviewRoom.m_EquipmentSlots[equipmentSlot].GetComponent<EquipmentButtonEx>()).m_Item.GetItemDBData() == null || validEquip.m_Item.GetItemData().id != itemId2) && (m_MainStatus.m_EquipmentWnd.gameObject.activeInHierarchy && armorIndex != -1 && itemId2 != 0) )
			{
				if( tempTarget == null )
					break;
				
				m_MainStatus.m_EquipmentWnd.m_EquipmentSelectList.ScrollToItem( armorIndex, 0.0f );
				if( allEquipments[armorIndex] != null )
				{
					allEquipments[armorIndex].transform.position
						= new Vector3( allEquipments[armorIndex].transform.position.x, allEquipments[armorIndex].transform.position.y, m_BlockWnd.transform.position.z + -100f );
				}
				
				if( m_MainStatus.m_EquipmentWnd.m_CommandButton.gameObject.activeInHierarchy && tempTarget )
				{
					tempTarget.transform.parent = m_MainStatus.m_EquipmentWnd.m_CommandButton.transform;
					tempTarget.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
				}
				else if( allEquipments[armorIndex] != null )
				{
					tempTarget.gameObject.SetActive(true);
					tempTarget.transform.parent = allEquipments[armorIndex].transform;
					tempTarget.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
					
					if( clickTarget == null )
					{
						clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
						clickTarget.transform.parent = tempTarget.transform;
						clickTarget.transform.localPosition = m_ClickLocalPos;
					}
					clickTarget.gameObject.SetActive(true);
				}
				
				yield return null;
			}
			
			// The command button returns to its saved position after each part, before the next
			// part moves it again.
			m_MainStatus.m_EquipmentWnd.m_CommandButton.transform.position = posOrigin[2];
		}
		
		Destroy( tempTarget );
		m_Target.gameObject.SetActive(false);
		
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();
		if( m_bPassSendStep == false )
		{
			SendStepFin( 5 );
		}
		else
		{
			TutorialComplete();
		}
	}
	
	/// <summary>
	/// Posts a move request to the position stored for object data (1100, 21), the same point that
	/// Stage_MoveToMonsterArea waits for.
	/// </summary>
	public void Stage_Move1()
	{
		RequestMove       req   = new RequestMove();
		req.pos                 = GameData._OBJECTDATA_.GetData( 1100, 21 ).pos;
		
		NetworkTask.PostPacket( req );
	}
	
	/// <summary>
	/// Opens the skill window, guides the player to learn the skill that matches the equipped
	/// weapon, puts it into quick slot 0 and sends that slot to the server.
	/// </summary>
	IEnumerator Stage_LearningSkill() //5번
	{
		ushort        SkillPointBackup;
		Vector3[]     posOrigin  = new Vector3[7];	// 0 = 스킬 창의 화강암 가드, 1 = 스킬 포인트[+]버튼, 2 = 추가버튼, 5 = 퀵슬롯창 열기 버튼
		DB_ITEM_DATA  weaponData ;
		byte          weaponType ;
		SkillButton[] Skills ;
		GameObject[]  tempTarget = new GameObject[2];
		
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
		m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		m_BlockWnd.gameObject.SetActive(true);
		// Skill points of the current job before anything is learned. Spending any point drops the
		// live value below this and ends the main wait.
		SkillPointBackup = GData.PlayerParams.m_Jobs[GData.Self.JobData.id].point;
		
		m_bGuideToOpenMenu = false;
		StartCoroutine( GuideToOpenMenu( 4, 2, m_MainStatus.m_SkillWnd.gameObject, false ) );
		
		while( m_bGuideToOpenMenu == false )
		{
			yield return null;
		}
		
		// The item in equipment slot 7 selects the skill-tree button. For example, item type 19
		// gives weaponType 1, so Skills[1] is guided; unknown types fall back to 0.
		weaponData = ItemWnd.GetItemBySlot(7);
		switch( weaponData.cItemType )
		{
		case 17: // 검
			weaponType = 0;
			break;
		
		case 19: // 활
			weaponType = 1;
			break;
		
		case 22: // 지팡이
			weaponType = 2;
			break;
		
		case 20: // 낫
			weaponType = 3;
			break;
		
		case 16: // 쌍검
			weaponType = 4;
			break;
		
		default:
			weaponType = 0;
			break;
		}
		
		// The block window is pushed back 5 in depth for this stage. The same offset is added back
		// near the end of the stage.
		m_BlockWnd.transform.position = m_BlockWnd.transform.position - new Vector3( 0.0f, 0.0f, 5.0f );
		
		Skills                 = m_MainStatus.m_SkillWnd.m_SkillTree.GetComponentsInChildren<SkillButton>( true );
		posOrigin[0]           = Skills[weaponType].transform.position;
		posOrigin[2]           = m_MainStatus.m_SkillWnd.m_AddButton.transform.position;
		posOrigin[5]           = m_MainStatus.m_SkillWnd.m_OpenQuickWndButton.transform.position;
		
		// Two click objects: index 0 follows the first pointer and index 1 follows the second,
		// which stays hidden until the point button is usable.
		tempTarget[0] = GData.dataLoadManager.LoadObjectWithCopy(80015);
		tempTarget[1] = GData.dataLoadManager.LoadObjectWithCopy(80015);
		tempTarget[1].gameObject.SetActive(false);
		
		m_Target.transform.parent = null;
		m_Target.gameObject.SetActive(false);
		
		GameObject pointerTarget = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		pointerTarget.gameObject.SetActive( true );
		pointerTarget.transform.parent = Skills[weaponType].transform;
		pointerTarget.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
		
		tempTarget[0].transform.parent = pointerTarget.transform;
		tempTarget[0].transform.localPosition = m_ClickLocalPos;
		
		Skills[weaponType].transform.position 
			= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + -3.0f );
		m_MainStatus.m_SkillWnd.m_AddButton.transform.position
			= new Vector3( posOrigin[2].x, posOrigin[2].y, m_BlockWnd.transform.position.z + -3.0f );
		// The add button is hidden, and the next loop waits until it is active again. If no skill
		// points were held at the start, the loop ends at once.
		m_MainStatus.m_SkillWnd.m_AddButton.gameObject.SetActive(false);
		
		while( m_MainStatus.m_SkillWnd.m_AddButton.gameObject.activeInHierarchy == false && SkillPointBackup > 0 )
		{
			yield return null;
		}
		
		Skills[weaponType].transform.position   = posOrigin[0];
		pointerTarget.gameObject.SetActive(true);
		// The point button moves to a depth 15 below the block window, deeper than the other
		// controls in this stage.
		posOrigin[1]                  = m_MainStatus.m_SkillWnd.m_PointButton.transform.position;
		m_MainStatus.m_SkillWnd.m_PointButton.transform.position
			= new Vector3( posOrigin[1].x, posOrigin[1].y, m_BlockWnd.transform.position.z + -15.0f );
		
		GameObject pointerTarget2 = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		
		m_Target.transform.parent = null;
		m_Target.gameObject.SetActive( false );
		
		if( pointerTarget == null )
		{
			pointerTarget = GameObject.Instantiate( m_Target ) as GameObject;
		}
		pointerTarget.SetActive(true);
		pointerTarget.transform.parent = m_MainStatus.m_SkillWnd.m_AddButton.transform;
		pointerTarget.transform.localPosition = new Vector3(1.0f, -1.7f, -1.0f);
		tempTarget[0].transform.parent        = null;
		pointerTarget.transform.localScale    = new Vector3( 0.8f, 0.8f, 0.8f );
		tempTarget[0].transform.parent        = pointerTarget.transform;
		tempTarget[0].transform.localPosition = m_ClickLocalPos;
		
		pointerTarget2.transform.parent = m_MainStatus.m_SkillWnd.m_PointButton.transform;
		pointerTarget2.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		tempTarget[1].transform.parent         = null;		
		pointerTarget2.transform.localScale    = new Vector3( 2.05f, 1.0f, 1.0f );
		tempTarget[1].transform.parent         = pointerTarget2.transform;
		tempTarget[1].transform.localPosition  = m_ClickLocalPos;
		
		// Runs until a skill point is spent or the guided skill's group reaches magic level 1.
		while( SkillPointBackup <= GData.PlayerParams.m_Jobs[GData.Self.JobData.id].point
			&& GData.PlayerParams.GetMagicLevel(((GameData._MAGICDATA_)(Skills[weaponType].m_Button.m_AppData)).uGroup) < 1 )
		{
			// Only one pointer shows at a time: the point button pointer while that button is not
			// disabled, otherwise the add button pointer.
			if( m_MainStatus.m_SkillWnd.m_PointButton.controlState != UIButton.CONTROL_STATE.DISABLED )
			{
				pointerTarget.gameObject.SetActive( false );
				tempTarget[0].gameObject.SetActive( false );
				
				pointerTarget2.gameObject.SetActive( true );
				tempTarget[1].gameObject.SetActive( true );
			}
			else
			{
				pointerTarget.gameObject.SetActive( true );
				tempTarget[0].gameObject.SetActive( true );
				
				pointerTarget2.gameObject.SetActive( false );
				tempTarget[1].gameObject.SetActive( false );					
			}
			
			yield return null;
		}
		
		pointerTarget.transform.localScale            = new Vector3( 1.0f, 1.0f, 1.0f );
		pointerTarget2.transform.localScale           = new Vector3( 1.0f, 1.0f, 1.0f );
		m_MainStatus.m_SkillWnd.m_AddButton.transform.position
			= new Vector3( posOrigin[2].x, posOrigin[2].y, posOrigin[2].z );
		
		pointerTarget2.gameObject.SetActive( false );
		
		m_MainStatus.m_SkillWnd.m_PointButton.transform.position
			= new Vector3( posOrigin[1].x, posOrigin[1].y, posOrigin[1].z );
		
		for( int i = 0; i < tempTarget.Length; ++i )
		{
			Destroy( tempTarget[i] );
		}
		
		// 배운 스킬을 첫번째 퀵슬롯에 등록
		GData.QuickKey.SetQuickKey( 0, 1u, ((GameData._MAGICDATA_)(Skills[weaponType].m_Button.m_AppData)).uGroup );
		m_MainStatus.m_QuickWnd1.UpdateQuickKey( 0 );
		m_MainStatus.m_QuickWnd.gameObject.SetActive( true );
		
		RequestQuickKey reqQuickKey = new RequestQuickKey();
		reqQuickKey.index = 0;
		// Sends quick key 0 as it is stored after SetQuickKey.
		reqQuickKey.value = GData.QuickKey.qQuickData[0];
		NetworkTask.PostPacket( reqQuickKey );
		
		Destroy( pointerTarget );
		Destroy( pointerTarget2 );
		
		// Undoes the depth offset applied near the start of the stage before the block window is
		// hidden.
		m_BlockWnd.transform.position = m_BlockWnd.transform.position + new Vector3( 0.0f, 0.0f, 5.0f );
		m_BlockWnd.gameObject.SetActive( false );
		
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();
		if( m_bPassSendStep == false )
		{
			SendStepFin( 6 );
		}
		else
		{
			TutorialComplete();
		}
	}
	
	/// <summary>
	/// Fight steps 3 and 8 (bFirst tells which): once the dialogue is over the block window is lifted
	/// so the player can fight, and the step is reported; the server judges the fight itself.
	/// </summary>
	IEnumerator Stage_Battle( bool bFirst )
	{
		while( m_bTalkFin == false )
		{
			yield return null;
		}

		m_BlockWnd.gameObject.SetActive(false);
		SendStepFin( (byte)( bFirst ? 3 : 8 ) );
	}

	/// <summary>
	/// Puts a move button on screen that points toward the target position and waits until the
	/// player stands on it, then reports step 2.
	/// </summary>
	IEnumerator Stage_MoveToMonsterArea()
	{
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_StatusMenuBtn.gameObject.SetActive(false);
		
		// Player and target positions are turned into screen points. The target's stored x and y
		// are used as world x and z, with height 0.
		Vector3 playerWorldPos = GData.Self.GetPosition();
		Vector3 playerPos      = Camera.mainCamera.WorldToScreenPoint( playerWorldPos );
		Vector3 goalPos        = Camera.mainCamera.WorldToScreenPoint( new Vector3( GameData._OBJECTDATA_.GetData( 1100, 21 ).pos.x, 0.0f, GameData._OBJECTDATA_.GetData( 1100, 21 ).pos.y ) );
		float deltaX, deltaY;
		// The offset is capped at 4/20 of the screen size on each axis. For example, with a width
		// of 1280 the cap is 256, so a target 400 px to the right gives deltaX 256 and one 100 px
		// to the left gives -100.
		if( Mathf.Abs( goalPos.x - playerPos.x ) >= ( Screen.width * 4 / 20 ) )
            deltaX = ( Screen.width  * 4 / 20 ) * ( ( goalPos.x - playerPos.x > 0 ) ? 1 : -1 );
		else
			deltaX = goalPos.x - playerPos.x;
		
		if( Mathf.Abs( goalPos.y - playerPos.y ) >= ( Screen.height * 4 / 20 ) )
			deltaY = ( Screen.height * 4 / 20 ) * ( ( goalPos.y - playerPos.y > 0 ) ? 1 : -1 );
		else
			deltaY = goalPos.y - playerPos.y;
		
		// The move button is placed at that offset with depth -160.
		Vector3 setBtnMovePos = new Vector3( deltaX, deltaY, -160f );
		
		m_BlockWnd.gameObject.SetActive(false);
		GameObject tempTarget = GData.dataLoadManager.LoadObjectWithCopy(80016);
		GameObject clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		clickTarget.transform.parent = tempTarget.transform;
		clickTarget.transform.localPosition = new Vector3( 25f, -25f, -1.0f );
		UIButton btnMove = Instantiate( m_BtnMove ) as UIButton;
		btnMove.gameObject.SetActive(true);
		btnMove.SetIcon( 0x0010 );
		
		btnMove.transform.position = setBtnMovePos;
		tempTarget.transform.parent = btnMove.transform;
		tempTarget.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		
		// Exits once the player is within 0.01 of the target on both world x and world z.
		while(  Mathf.Abs( GData.Self.GetPosition().x - GameData._OBJECTDATA_.GetData( 1100, 21 ).pos.x ) > 0.01f 
			 || Mathf.Abs( GData.Self.GetPosition().z - GameData._OBJECTDATA_.GetData( 1100, 21 ).pos.y ) > 0.01f )
		{
			// The marker hides once the player has moved more than 0.1 from the starting point,
			// and it stays hidden.
			if( Mathf.Abs( GData.Self.GetPosition().x - playerWorldPos.x ) > 0.1f 
			 || Mathf.Abs( GData.Self.GetPosition().z - playerWorldPos.z ) > 0.1f )
			{
				tempTarget.gameObject.SetActive(false);
			}
			
			yield return null;
		}
		
		m_BlockWnd.gameObject.SetActive(false);
		
		Destroy( btnMove.gameObject );
		Destroy( tempTarget.gameObject );
		
		SendStepFin( 2 );
	}
	
	/// <summary>
	/// Opens the item window, shows the quick-register panel, and guides the player to register two
	/// item ids into quick slots. The ids come from uParam or from the built-in defaults.
	/// </summary>
	IEnumerator Stage_SetItem( uint[] uParam )
	{
		Vector3[]           posOrigin       = new Vector3[2];	// 0 = 아이템 창의 바로등록 버튼 위치, 1 = 바로등록 창 위치
		uint[]              givedItmeID     = new uint[2];
		GameObject[]        tempTarget      = new GameObject[2];	// 0 = 아이템 목록, 1 = 퀵 슬롯 버튼
		
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
		m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		m_BlockWnd.gameObject.SetActive(true);
		
		tempTarget[0] = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		tempTarget[1] = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		tempTarget[0].SetActive(false);
		tempTarget[1].SetActive(false);
		
		// The two default ids are used when no list is given. Otherwise the first two entries of
		// uParam are read.
		if( uParam == null || uParam.Length == 0 )
		{
			givedItmeID[0] = 1013;
			givedItmeID[1] = 1014;
		}
		else
		{
			givedItmeID[0] = uParam[0];
			givedItmeID[1] = uParam[1];
		}
		
		m_bGuideToOpenMenu = false;
		StartCoroutine( GuideToOpenMenu( 1, 3, m_MainStatus.m_ItemWnd.gameObject, false ) );
		
		while( m_bGuideToOpenMenu == false )
		{
			yield return null;
		}
		
		m_BlockWnd.gameObject.SetActive(true);
		m_Target.transform.parent = null;
		m_Target.gameObject.SetActive(false);
		
		GameObject clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		posOrigin[0] = m_MainStatus.m_ItemWnd.m_QuickButton.transform.position;
		tempTarget[0].transform.parent = m_MainStatus.m_ItemWnd.m_QuickButton.transform;
		tempTarget[0].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		tempTarget[0].gameObject.SetActive(true);
		
		clickTarget.transform.parent = tempTarget[0].transform;
		clickTarget.transform.localPosition = m_ClickLocalPos;
					
		
		m_MainStatus.m_ItemWnd.m_QuickButton.transform.position 
			= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + -3.0f );
		// The quick-register panel is hidden first, so that its reappearance after the player
		// presses the quick button is what the next loop detects.
		m_MainStatus.m_ItemWnd.m_QuickWndSet.gameObject.SetActive(false);
		
		// 퀵버튼창이 올라오면 [바로등록]이 조절 가능한 상태가 된 것으로 간주됨.
		while( m_MainStatus.m_ItemWnd.m_QuickWndSet.gameObject.activeInHierarchy == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_ItemWnd.m_QuickButton.transform.position = posOrigin[0];
		tempTarget[0].gameObject.SetActive(false);
		
		Destroy( clickTarget );
		
		int givedItemNumber = 0;
		// 2개 아이템을 등록시킬 때까지
		while( givedItemNumber < givedItmeID.Length )
		{
			// 원하는 아이템이 있는지 검사
			int i;
			// Package keys 26 to 150 are searched for the wanted item id. The first key that holds
			// it ends the search.
			for( i = 26; i <= 150; ++i )
			{
				if( ItemWnd.g_ItemPackage.ContainsKey( i ) == true
				&& ItemWnd.g_ItemPackage[ i ].uItemID == givedItmeID[givedItemNumber] )
				{
					break;
				}
			}
			
			// 없어?! 큰일나잖아ㅠ_ㅠ;;
			if( i > 150 )
			{
				// The item is in none of the searched keys: the markers are destroyed and the
				// tutorial ends without reporting step 7.
				Destroy( tempTarget[0].gameObject );
				Destroy( tempTarget[1].gameObject );
				if( clickTarget != null )
					Destroy( clickTarget );
				TutorialComplete();
				yield break;
			}
			
			// The key becomes an index into the item buttons. For example, an item found under key
			// 30 is button 4.
			int itemSlot = i - 26;
			// 스크롤 리스트에 접근하여 튜토리얼용 아이템을 찾는 방식으로 바뀜
			UIListItemContainer[] allItems = m_MainStatus.m_ItemWnd.m_ItemList.GetComponentsInChildren<UIListItemContainer>( true );
			// Buttons are taken from the first list container only, so itemSlot indexes within
			// that container.
			ItemButton[]          allItemBtns = allItems[0].GetComponentsInChildren<ItemButton>( true );
			
			posOrigin[0] = allItemBtns[ itemSlot ].transform.localPosition;
			allItemBtns[ itemSlot ].transform.localPosition = new Vector3(posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + 100.0f);
			
			// 첫번째 아이템 등록이면 퀵버튼 창 위치 기억.
			if( givedItemNumber == 0 )
			{
				posOrigin[1] = m_MainStatus.m_ItemWnd.m_QuickWndSet.transform.position;
			}
			
			tempTarget[0].transform.parent = allItemBtns[ itemSlot ].transform;
			tempTarget[0].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			tempTarget[0].gameObject.SetActive(true);
			
			// The quick slot target is offset by one: the first item goes to quick button 1 and
			// the second to quick button 2.
			tempTarget[1].transform.parent = m_MainStatus.m_ItemWnd.m_QuickWndSet.m_QuickButton[givedItemNumber+1].transform;
			tempTarget[1].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			tempTarget[1].gameObject.SetActive(true);
			
			if( givedItemNumber == 0 )
			{
				// The half-second pause happens only before the first item.
				yield return new WaitForSeconds(0.5f);
			}
			
			// The loaded 80018 object receives both marker positions, with the depth of the first
			// marker minus 5. The loop below also ends if this object is destroyed.
			GameObject objPointer = GData.dataLoadManager.LoadObjectWithCopy(80018);
			objPointer.GetComponent<System80018>().SetParameters( 0.5f, 0.5f, (tempTarget[0].transform.position + new Vector3( 0, 0, -5.0f )), new Vector3( tempTarget[1].transform.position.x, tempTarget[1].transform.position.y, (tempTarget[0].transform.position.z + -5.0f) ), 500.0f, 5, -21.5f, true );
			
			bool result = false;
			while( ! result && objPointer != null )
			{
				m_MainStatus.m_ItemWnd.m_ItemList.ScrollToItem( 0, 0.5f );
				// Checks quick keys 0 to 7 for an item-type entry with the wanted id. Any of the
				// eight counts as registered.
				for( int n = 0; n < 8 && ! result; n ++ )
				{
					ulong dwValue;
					if( GData.QuickKey.GetQuickKey( n, out dwValue ) == DB_QUICK_KEY_DATA.Type.ITEM_PROTO && dwValue == givedItmeID[givedItemNumber] )
						result = true;
				}
				
				yield return null;
			}
			
			// Shows the quick window, then restores the item button's position before the next
			// item.
			m_MainStatus.m_QuickWnd.gameObject.SetActive(true);
		
			allItemBtns[ itemSlot ].transform.localPosition = posOrigin[0];
			Destroy( objPointer );
			givedItemNumber++;
		}
		
		Destroy( tempTarget[0].gameObject );
		Destroy( tempTarget[1].gameObject );
		
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();
		if( m_bPassSendStep == false )
		{
			SendStepFin( 7 );
		}
		else
		{
			TutorialComplete();
		}
	}
	
	/// <summary>
	/// Shared by steps 10, 11 and 12: bApplied selects the request-complete path, and bFinished
	/// marks the closing step. Each path guides the player through the quest board and waits until
	/// the field stage changes.
	/// </summary>
	IEnumerator Stage_ApplyMission( bool bApplied, bool bFinished )
	{
		Vector3[]     posOrigin         = new Vector3[2]; // 의뢰보드 내 퀘스트정보 윈도우 위치, 의뢰보드 내 의뢰확정 버튼 위치
		GameObject[]  tempTarget        = new GameObject[2];
		
		QuestButton      beginnerQB;
		
		// The closing step runs TutorialStart with 120, which SendStepFin drops. m_bTalkFin is set
		// directly, so this step does not wait for dialogue.
		if( bFinished )
		{
			StartCoroutine( TutorialStart(120, false) );
			m_bTalkFin = true;
		}
		
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.m_MenuWnd.gameObject.SetActive(false);
		m_MainStatus.m_JobArrow.gameObject.SetActive(true);
		m_BlockWnd.gameObject.SetActive(true);

		tempTarget[0] = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		tempTarget[1] = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		tempTarget[0].SetActive(false);
		tempTarget[1].SetActive(false);
		
		m_bGuideToOpenMenu = false;
		StartCoroutine( GuideToOpenMenu( 5, 4, m_MainStatus.m_QuestWnd.gameObject, false ) );
		
		while( m_bGuideToOpenMenu == false )
		{
			yield return null;
		}
		
		beginnerQB = null;
		// cAlign 1 uses quest tree page 1 and index 0, any other value uses page 2 and index 1.
		// Later lines index with cAlign - 1, which matches both pages only for the values 1 and 2.
		if( GData.PlayerParams.cAlign == 1 )	// 연합군 의뢰 선택
		{
			m_MainStatus.m_QuestWnd.QuestTreePage1();
			
			while( m_MainStatus.m_QuestWnd.m_QuestTree[ 0 ].gameObject.activeInHierarchy == false )
			{
				yield return null;
			}
			
			beginnerQB = m_MainStatus.m_QuestWnd.m_BeginnerQB[0];
		}
		else	// 제국 의뢰 선택
		{
			m_MainStatus.m_QuestWnd.QuestTreePage2();
			
			while( m_MainStatus.m_QuestWnd.m_QuestTree[1].gameObject.activeInHierarchy == false )
			{
				yield return null;
			}
			
			beginnerQB = m_MainStatus.m_QuestWnd.m_BeginnerQB[1];
		}
		
		m_MainStatus.m_QuestWnd.m_QuestTree[GData.PlayerParams.cAlign - 1].ScrollToItem( m_MainStatus.m_QuestWnd.m_BeginnerContainer[GData.PlayerParams.cAlign - 1], 0.0f );
		// Waits one second after scrolling to the beginner quest before its position is read.
		yield return new WaitForSeconds(1.0f);
		
		posOrigin[0] = beginnerQB.transform.localPosition;
		tempTarget[0].transform.parent = beginnerQB.transform;
		tempTarget[0].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		tempTarget[0].gameObject.SetActive(true);
		
		GameObject[] clickTarget = new GameObject[2];
		for( int t = 0; t < clickTarget.Length; ++t )
		{
			clickTarget[t] = GData.dataLoadManager.LoadObjectWithCopy(80015);
			clickTarget[t].transform.parent = tempTarget[0].transform;
			clickTarget[t].transform.localPosition = m_ClickLocalPos;
		}
		
		m_MainStatus.m_QuestWnd.m_SelectedButton = null;
		
		// The tree's scroll position is saved and put back every frame while the player has not
		// selected a quest, so the marked entry stays in place.
		float tempPos = m_MainStatus.m_QuestWnd.m_QuestTree[GData.PlayerParams.cAlign - 1].ScrollPosition;
		while( m_MainStatus.m_QuestWnd.m_SelectedButton == null )
		{
			if( tempPos != m_MainStatus.m_QuestWnd.m_QuestTree[GData.PlayerParams.cAlign - 1].ScrollPosition )
			{
				m_MainStatus.m_QuestWnd.m_QuestTree[GData.PlayerParams.cAlign - 1].ScrollPosition = tempPos;
			}
			beginnerQB.transform.localPosition = new Vector3( posOrigin[0].x, posOrigin[0].y, -100.0f );
			yield return null;
		}
		
		beginnerQB.transform.localPosition = posOrigin[0];
		posOrigin[0] = m_MainStatus.m_QuestWnd.m_QuestInfoList.transform.position;
		m_MainStatus.m_QuestWnd.m_QuestInfoList.transform.position
			= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + -5.0f );
		tempTarget[0].transform.parent = m_MainStatus.m_QuestWnd.m_QuestInfoList.transform;
		// Click objects are detached while the marker is stretched along the info list and then
		// reattached, so their world scale is unchanged.
		clickTarget[0].transform.parent = null;
		clickTarget[1].transform.parent = null;
		tempTarget[0].transform.localPosition = new Vector3(5.0f, -176.0f, -1.0f);
		tempTarget[0].transform.localScale = new Vector3(5.0f, 0.5f, 1.0f);
		clickTarget[0].transform.parent = tempTarget[0].transform;
		clickTarget[1].transform.parent = tempTarget[0].transform;
		clickTarget[0].transform.localPosition = m_ClickLocalPos;
		clickTarget[1].transform.localPosition = m_ClickLocalPos;
		tempTarget[0].gameObject.SetActive(true);
		
		// Waits until the player scrolls the quest info list to at least 0.94.
		while( m_MainStatus.m_QuestWnd.m_QuestInfoList.ScrollPosition < 0.94f )
		{
			yield return null;
		}
		
		m_MainStatus.m_QuestWnd.m_QuestInfoList.transform.position
			= new Vector3( m_MainStatus.m_QuestWnd.m_QuestInfoList.transform.position.x, m_MainStatus.m_QuestWnd.m_QuestInfoList.transform.position.y, posOrigin[0].z );
		
		// Before acceptance, the destination and go-to buttons are both marked. After acceptance,
		// only beginner button 2 is marked.
		if( bApplied == false )
		{
			posOrigin[0] = m_MainStatus.m_QuestWnd.m_DestBtn.transform.localPosition;
			m_MainStatus.m_QuestWnd.m_DestBtn.transform.localPosition
				= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + 140.0f );
			posOrigin[1] = m_MainStatus.m_QuestWnd.m_ButtonGoTo.transform.localPosition;
			m_MainStatus.m_QuestWnd.m_ButtonGoTo.transform.localPosition
				= new Vector3( posOrigin[1].x, posOrigin[1].y, m_BlockWnd.transform.position.z + 140.0f );
			
			clickTarget[0].transform.parent = null;
			clickTarget[1].transform.parent = null;
			tempTarget[0].transform.parent = m_MainStatus.m_QuestWnd.m_DestBtn.transform;
			tempTarget[0].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			tempTarget[0].transform.localScale = new Vector3(2.1f, 2.1f, 1.0f);
			
			clickTarget[0].transform.parent = tempTarget[0].transform;
			clickTarget[0].transform.localPosition = m_ClickLocalPos;
			tempTarget[0].gameObject.SetActive(true);
			
			tempTarget[1].transform.parent = m_MainStatus.m_QuestWnd.m_ButtonGoTo.transform;
			tempTarget[1].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			tempTarget[1].transform.localScale = new Vector3(1.0f, 0.7f, 1.0f);
			
			clickTarget[1].transform.parent = tempTarget[1].transform;
			clickTarget[1].transform.localPosition = m_ClickLocalPos;
			tempTarget[1].gameObject.SetActive(true);
			
			// 자기 장에서는 렌더링 레이어가 해제되지 않으니 직접 조작하여 확-인!!
			tempTarget[0].transform.position += new Vector3( 0.0f, 0.0f, -100.0f );
		}
		else
		{
			posOrigin[0] = m_MainStatus.m_QuestWnd.m_BeginnerQB[2].transform.localPosition;
			m_MainStatus.m_QuestWnd.m_BeginnerQB[2].transform.localPosition
				= new Vector3( posOrigin[0].x, posOrigin[0].y, m_BlockWnd.transform.position.z + 140.0f );
			
			Destroy( clickTarget[1] );
			clickTarget[0].transform.parent = null;
			tempTarget[0].transform.parent = m_MainStatus.m_QuestWnd.m_BeginnerQB[2].transform;
			tempTarget[0].transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			tempTarget[0].transform.localScale = new Vector3(2.1f, 2.1f, 1.0f);
			
			clickTarget[0].transform.parent = tempTarget[0].transform;
			clickTarget[0].transform.localPosition = m_ClickLocalPos;
			tempTarget[0].gameObject.SetActive(true);
			
			tempTarget[0].transform.position += new Vector3( 0.0f, 0.0f, -100.0f );
		}
		
		// Waits for the field task's stage id to change from the one current now, that is, for the
		// player to leave the current stage.
		FieldTask task = GData.GetTask( TaskType.FieldTask ) as FieldTask;
		uint currentStageId = task.m_StageData.id;

		while( task.m_StageData.id == currentStageId )
		{
			yield return null;
		}
		if( bApplied == false )
		{
			m_MainStatus.m_QuestWnd.m_DestBtn.transform.localPosition = posOrigin[0];
			m_MainStatus.m_QuestWnd.m_ButtonGoTo.transform.localPosition = posOrigin[1];
		}
		else
		{
			m_MainStatus.m_QuestWnd.m_BeginnerQB[2].transform.localPosition = posOrigin[0];
		}
		
		// The info list scroll is reset, so the next visit starts at the top.
		m_MainStatus.m_QuestWnd.m_QuestInfoList.ScrollPosition = 0.0f;

		Destroy( tempTarget[0] );
		Destroy( tempTarget[1] );
		
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();

        // Step 10 is reported for the request, step 12 for the closing step, and nothing for the
        // complete path. The complete path shows the menu button and arrow again and lifts the
        // block window.
        if (bApplied == false)
        {
            if (bFinished == false)
                SendStepFin(10);
            else
                SendStepFin(12);
        }
        else
        {
            m_MainStatus.m_StatusMenuBtn.gameObject.SetActive(true);
            m_MainStatus.m_MenuArrow.gameObject.SetActive(true);

            m_BlockWnd.gameObject.SetActive(false);
        }
		
	}
	
	/// <summary>
	/// Marks the first entry of the job list and keeps the job window open until the player's job
	/// id is no longer 1, then reports step 9.
	/// </summary>
	IEnumerator Stage_ChangeJob()
	{
		GameObject clickTarget    = null;
		GameObject tempTarget     = null;
		
		while( m_bTalkFin == false )
		{
			yield return null;
		}
		
		m_MainStatus.CloseWnd();
		m_MainStatus.DestroyWnd();
		m_MainStatus.m_StatusMenuBtn.gameObject.SetActive(false);
		
		// 타겟이미지 만들기
		m_BlockWnd.gameObject.SetActive(false);
		
		tempTarget = GData.dataLoadManager.LoadObjectWithCopy(80011u);
		tempTarget.SetActive(false);
		clickTarget = GData.dataLoadManager.LoadObjectWithCopy(80015);
		clickTarget.transform.parent = tempTarget.transform;
		clickTarget.transform.localPosition = m_ClickLocalPos;
		tempTarget.transform.localPosition = new Vector3(1.5f, -2.0f, -1.0f);
		
		// The click object is detached while the marker is rescaled and then reattached;
		// reparenting keeps the world transform, so the click object keeps its size.
		clickTarget.transform.parent              = null;
		tempTarget.transform.localScale           = new Vector3( 0.6f, 0.6f, 0.6f );
		clickTarget.transform.parent              = tempTarget.transform;
		tempTarget.gameObject.SetActive(true);

		while( m_MainStatus.m_JobMenu.m_JobWnd.gameObject.activeInHierarchy == false )
		{
			yield return null;
		}
		
		// The marker is placed under the button of list entry 0, which the player is meant to
		// pick.
		UIListItemContainer uli = m_MainStatus.m_JobMenu.m_List.GetItem(0) as UIListItemContainer;
		UIButton ezB          = uli.GetComponentInChildren<UIButton>();
		tempTarget.transform.parent = ezB.transform;
		tempTarget.transform.localPosition = new Vector3( 0f, -38.0f, -1.0f );
		tempTarget.transform.localRotation = new Quaternion( 0, 0, 0, 0 );
		clickTarget.transform.parent = null;
		tempTarget.transform.localScale           = new Vector3( 0.9f, 0.9f, 0.9f );
		clickTarget.transform.parent              = tempTarget.transform;
		tempTarget.gameObject.SetActive(true);
		
		// 기사 직업인 동안 전직 창을 띄우고 첫 항목 외에는 숨김
		while( GData.Self.JobData.id == 1 )
		{
			m_MainStatus.m_JobMenu.m_JobWnd.gameObject.SetActive(true);
			for( int i = 1; i < m_MainStatus.m_JobMenu.m_List.Count; i++ )
			{
				uli = m_MainStatus.m_JobMenu.m_List.GetItem(i) as UIListItemContainer;
				ezB = uli.GetComponentInChildren<UIButton>();
				
				ezB.gameObject.SetActive( false );
			}
			
			yield return null;
		}
		
		Destroy( tempTarget );
		SendStepFin( 9 );
		
		// Step 9 is reported first, and the block window is turned back on afterwards.
		m_BlockWnd.gameObject.SetActive(true);
	}
}
