/*
 * Drives a four-page guild window. ChangePage posts a guild-info request, switches sub-panels for
 * the chosen page, then resets the command buttons and hides those that m_cSelfRank and
 * m_cRankPower do not allow. Member commands collect the login IDs of toggled rows in
 * m_MemberList. Leave, disband, invite and kick hand their packet to a CommonWnd popup; rank
 * changes, notice edits, settings, logo and contribution packets go straight to
 * NetworkTask.PostPacket. The contribution page is built by the UpdateList coroutine until one
 * build completes, and after that it is only refreshed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;

public class GuildWnd : MonoBehaviour
{
	public SpriteText m_GuildName;
	public SpriteText m_LeaderName;
	public SpriteText m_Level;
	public SpriteText m_Exp;
	public SpriteText m_MemberNum;
	public SpriteText m_Bulletin;
	public SpriteText m_SelfExp;
	public SpriteText m_ContributionExp;

	public UITextField m_BulletinField;
	public SimpleSprite m_GuildLogo;

	public UIScrollList m_MemberList;
	public SortedList<uint, MemberObj> m_Members;
	public UIScrollList m_ListContribution;
	
	/// <summary>
	/// Permission bytes indexed by rank minus one. Bit value 1 allows inviting and bit value 2
	/// allows editing the notice, as ChangePage reads them for ranks 1 and 2.
	/// </summary>
	[HideInInspector] public byte[] m_cRankPower;
	/// <summary>
	/// Own rank. 0 keeps nearly every control, 1 and 2 lose the leader controls, and any other
	/// value leaves every button visible after the reset.
	/// </summary>
	[HideInInspector] public byte m_cSelfRank;
	
	public UIStateToggleBtn m_TBtnAutoJoin;
	public UIStateToggleBtn m_TBtnPublic;
	public UIStateToggleBtn[] m_TBtnRankPower1;
	public UIStateToggleBtn[] m_TBtnRankPower2;

	public UIButton m_BtnAutoKick;
	/// <summary>
	/// Kick-time choice 0 to 3 from the dropdown, packed into bits 2 and 3 of the auto-join setting
	/// parameter.
	/// </summary>
	byte m_cKickTime;
	/// <summary>
	/// Open kick-time dropdown, or null when closed; OnOpenKickTimeTable toggles it.
	/// </summary>
	GameObject m_KickTimeTable;

	public GameObject m_RBtnTool;
	public GameObject m_BtnBulletinEdit;//공지 수정버튼
	public GameObject m_BtnPublic;
	public GameObject m_BtnChangeLogo;
	public GameObject m_BtnDisband;
	public GameObject m_BtnInvite;
	public GameObject m_BtnLeave;
	public GameObject m_BtnContribution;
	public GameObject m_BtnKick;
	public GameObject m_BtnRankUp;
	public GameObject m_BtnRankDown;

	public GameObject m_WndInfo;
	public GameObject m_WndMember;
	public GameObject m_WndLeader;
	public GameObject m_WndBulletin;
	public GameObject m_WndCommand;
	public GameObject m_WndLogoMenu;

	/// <summary>
	/// Current page 0 to 3, reapplied each time the window is shown again.
	/// </summary>
	byte m_cPage;
	bool m_bShow;
	public bool m_bEditBulletin = false;
	/// <summary>
	/// Sent as lParam of every guild-info request.
	/// </summary>
	public long m_lUpdateTime = 0;

	/// <summary>
	/// Contribution experience for the current slider choices, recomputed from zero on each
	/// refresh.
	/// </summary>
	[HideInInspector] public uint m_NowExp;

	/// <summary>
	/// Contribution row that UpdateList is still building. It is destroyed on a page change or on
	/// disable, so a half-built row does not linger.
	/// </summary>
	protected GameObject m_CreateContribution = null;
	
	/// <summary>
	/// Set only after UpdateList has added every contribution row; from then on, visits to page 3
	/// only refresh counts.
	/// </summary>
	protected bool m_bFinish = false;

	public bool IsVisible()
	{
		return ( m_bShow );
	}

	public void ObjShow()
	{
		if ( m_bShow == true )
		{
			ObjShow(false);
		}
		else
		{
			ObjShow(true);
		}
	}

	/// <summary>
	/// Showing reapplies the stored page, which also requests fresh guild info; hiding only
	/// deactivates the object.
	/// </summary>
	public void ObjShow( bool bShow )
	{
		if ( bShow == true )
		{
			gameObject.SetActive(true);
			ChangePage(m_cPage);
			m_bShow = true;
		}
		else
		{
			gameObject.SetActive(false);
			m_bShow = false;
		}
	}

	void ChangePage1()
	{
		ChangePage(0);
	}
	
	void ChangePage2()
	{
		ChangePage(1);
	}
	
	void ChangePage3()
	{
		ChangePage(2);
	}

	void ChangePage4()
	{
		ChangePage(3);
	}

	/// <summary>
	/// Out-of-range pages skip the panel switch but still get the rank-based button pass. Only
	/// pages 0 and 2 reset the notice editor, and only page 3 starts the contribution coroutine.
	/// </summary>
	void ChangePage( byte cPage )
	{
		RequestGuildInfo();
		m_cPage = cPage;
		if ( m_CreateContribution != null )
		{
			Destroy( m_CreateContribution );
		}

		switch ( m_cPage )
		{
		case 0:
			m_WndInfo.SetActive(true);
			m_WndMember.SetActive(false);
			m_WndLeader.SetActive(false);
			m_ListContribution.gameObject.SetActive(false);
			m_WndLogoMenu.SetActive(false);
			m_GuildLogo.gameObject.SetActive(true);

			m_WndBulletin.SetActive(true);
			// The notice panel is placed relative to the window origin: 7 units down on page 0 and
			// 56.5 down on page 2.
			m_WndBulletin.transform.position = gameObject.transform.position + new Vector3( 0.0f, -7.0f, -0.01f );
			m_BtnContribution.SetActive(true);
			m_WndCommand.SetActive(true);
			m_BtnDisband.SetActive(true);
			m_BtnInvite.SetActive(true);
			InitBulletin();
			break;
		case 1:
			m_WndInfo.SetActive(false);
			m_WndMember.SetActive(true);
			m_WndLeader.SetActive(false);
			m_ListContribution.gameObject.SetActive(false);
			m_WndLogoMenu.SetActive(false);
			m_GuildLogo.gameObject.SetActive(false);

			m_WndBulletin.SetActive(false);
			m_WndCommand.SetActive(true);
			m_BtnDisband.SetActive(true);
			m_BtnInvite.SetActive(true);

			break;
		case 2:
			m_WndInfo.SetActive(false);
			m_WndMember.SetActive(false);
			m_WndLeader.SetActive(true);
			m_ListContribution.gameObject.SetActive(false);
			m_WndLogoMenu.SetActive(false);
			m_GuildLogo.gameObject.SetActive(true);

			m_WndBulletin.SetActive(true);
			m_WndBulletin.transform.position = gameObject.transform.position + new Vector3( 0.0f, -56.5f, -0.01f );
			m_WndCommand.SetActive(false);
			m_BtnDisband.SetActive(true);
			m_BtnInvite.SetActive(true);
			InitBulletin();
			break;
		case 3:
			m_WndInfo.SetActive(false);
			m_WndMember.SetActive(false);
			m_WndLeader.SetActive(false);
			m_WndLogoMenu.SetActive(false);
			m_GuildLogo.gameObject.SetActive(false);

			m_WndBulletin.SetActive(false);
			m_WndCommand.SetActive(true);
			m_BtnContribution.SetActive(false);
			m_BtnDisband.SetActive(false);
			m_BtnInvite.SetActive(false);
			m_BtnLeave.SetActive(false);
			StartCoroutine(UpdateList());
			break;
		}

		// Runs after the page switch, so its settings override the page cases for the same
		// buttons; the rank switch then hides what this rank may not use.
		SetGuildWndInitialize();
		switch ( m_cSelfRank )
		{
		case 0:
			// 길드장이면 모든 권한이 가능하기 때문에 굳이 검사 할 필요 없이 저장되어 있던 값을 이용하여 메뉴를 설정한다.

			m_BtnLeave.SetActive(false);
			// The leader loses only Leave, plus the logo button on page 0.
			if ( m_cPage == 0 )
			{
				m_BtnChangeLogo.SetActive(false);
			}
			break;
		case 1:
			// 부관만 되도 설정창의 권한자체가 사라지게됨.
			m_RBtnTool.SetActive(false);
			m_BtnDisband.SetActive(false);
			m_BtnChangeLogo.SetActive(false);
			m_BtnPublic.SetActive(false);
			m_BtnKick.SetActive(false);
			m_BtnRankUp.SetActive(false);
			m_BtnRankDown.SetActive(false);

			// Rank 1 reads byte 0. For example, a value of 2 hides Invite but keeps notice
			// editing.
			if ( ( m_cRankPower[0] & 1 ) == 0 )
			{
				m_BtnInvite.SetActive(false);
			}

			if ( ( m_cRankPower[0] & 2 ) == 0 )
			{
				m_BtnBulletinEdit.SetActive(false);
			}
			break;
		case 2:
			m_RBtnTool.SetActive(false);
			m_BtnDisband.SetActive(false);
			m_BtnChangeLogo.SetActive(false);
			m_BtnPublic.SetActive(false);
			m_BtnKick.SetActive(false);
			m_BtnRankUp.SetActive(false);
			m_BtnRankDown.SetActive(false);

			// Rank 2 reads byte 1. A value of 3 keeps both Invite and notice editing.
			if ( ( m_cRankPower[1] & 1 ) == 0 )
			{
				m_BtnInvite.SetActive(false);
			}
			
			if ( ( m_cRankPower[1] & 2 ) == 0 )
			{
				m_BtnBulletinEdit.SetActive(false);
			}
			break;

		}
	}

	void SetGuildWndInitialize() {
		// 토글 메뉴 전체 초기화
		m_BtnLeave.SetActive(true);
		m_BtnChangeLogo.SetActive(true);
		m_RBtnTool.SetActive(true);
		m_BtnDisband.SetActive(true);
		m_BtnPublic.SetActive(true);
		m_BtnKick.SetActive(true);
		m_BtnRankUp.SetActive(true);
		m_BtnRankDown.SetActive(true);
		m_BtnInvite.SetActive(true);

		// 공지 수정 버튼
		m_BtnBulletinEdit.SetActive(true);
	}

	void RequestGuildInfo()
	{
		CMD_GuildCommand protocol = new CMD_GuildCommand();
		protocol.cType = (byte)GuildCommandType.RequestGuildInfo;
		protocol.lParam = m_lUpdateTime;
		protocol.pTargetName = string.Empty;

		NetworkTask.PostPacket(protocol);
	}

	/// <summary>
	/// Builds a Leave packet carrying the own Id and gives it to a confirmation popup instead of
	/// sending it. Returns without effect when GData.Self is null.
	/// </summary>
	void GuildLeave()
	{
		if ( GData.Self == null )
		{
			return;
		}
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte) GuildCommandType.Leave;
		cmd.lParam = GData.Self.Id;
		cmd.pTargetName = string.Empty;

		GameObject created = GData.dataLoadManager.LoadObjectWithCopy( "CommonWndAlternative", "Data/GUI/" );
		CommonWnd cwnd = created.GetComponent<CommonWnd>();
		cwnd.m_cType = (byte) GuildCommandType.Leave;
		cwnd.m_Text.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( 2017 ).pString;
		cwnd.m_protocol = cmd;
	}

	/// <summary>
	/// Same popup pattern as GuildLeave, with a Disband packet and its own prompt string.
	/// </summary>
	void GuildDisband()
	{
		if ( GData.Self == null )
		{
			return;
		}
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte) GuildCommandType.Disband;
		cmd.lParam = GData.Self.Id;
		cmd.pTargetName = string.Empty;

		GameObject created = GData.dataLoadManager.LoadObjectWithCopy( "CommonWndAlternative", "Data/GUI/" );
		CommonWnd cwnd = created.GetComponent<CommonWnd>();
		cwnd.m_cType = (byte) GuildCommandType.Disband;
		cwnd.m_Text.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( 2018 ).pString;
		cwnd.m_protocol = cmd;
		
	}

	/// <summary>
	/// Opens a text-field popup holding an invite-by-name packet whose target name starts empty.
	/// </summary>
	void GuildInvite()
	{
		CMD_RequestTargetActionByName cmd = new CMD_RequestTargetActionByName();
		cmd.cType = (byte) ActionTarget.injectGuild;
		cmd.pTargetName = string.Empty;
		
		GameObject created = GData.dataLoadManager.LoadObjectWithCopy( "CommonWndTextField", "Data/GUI/CommonWnd/" );
		CommonWnd cwnd = created.GetComponent<CommonWnd>();
		cwnd.m_cType = (byte) ActionTarget.injectGuild;
		cwnd.m_Text.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( 2019 ).pString;
		cwnd.m_protocol = cmd;
	}

	/// <summary>
	/// Collects login IDs of member rows whose toggle is in state 1 and asks for confirmation
	/// through a popup. The HashSet drops repeated IDs, and with no rows toggled the array is
	/// empty.
	/// </summary>
	void GuildKick()
	{
		HashSet<uint> toKick = new HashSet<uint>();
		for ( int i = 0; i < m_MemberList.Count; ++i )
		{
			GuildMember member = m_MemberList.GetItem(i).gameObject.GetComponent<GuildMember>();
			if ( member.m_ToggleBtn.StateNum == 1 )
			{
				toKick.Add( member.m_MemberObj.uLoginID );
			}
		}

		CMD_GuildCommandList cmd = new CMD_GuildCommandList();
		cmd.cType = (byte) GuildCommandType.Kick;
		cmd.uTargetLoginID = new uint[ toKick.Count ];
		int j=0;
		foreach ( uint pair in toKick )
		{
			cmd.uTargetLoginID[j++] = pair;
		}
		
		GameObject created = GData.dataLoadManager.LoadObjectWithCopy( "CommonWndAlternative", "Data/GUI/" );
		CommonWnd cwnd = created.GetComponent<CommonWnd>();
		cwnd.m_cType = (byte) GuildCommandType.Kick;
		cwnd.m_Text.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( 2021 ).pString;
		cwnd.m_protocol = cmd;
	}

	/// <summary>
	/// Same selection as GuildKick, but the promote packet is posted at once without confirmation.
	/// </summary>
	void GuildRankUp()
	{
		HashSet<uint> toRank = new HashSet<uint>();
		for ( int i = 0; i < m_MemberList.Count; ++i )
		{
			GuildMember member = m_MemberList.GetItem(i).gameObject.GetComponent<GuildMember>();
			if ( member.m_ToggleBtn.StateNum == 1 )
			{
				toRank.Add( member.m_MemberObj.uLoginID );
			}
		}

		CMD_GuildCommandList cmd = new CMD_GuildCommandList();
		cmd.cType = (byte) GuildCommandType.UpperRank;
		cmd.uTargetLoginID = new uint[ toRank.Count ];
		int j=0;
		foreach ( uint pair in toRank )
		{
			cmd.uTargetLoginID[j++] = pair;
		}

		NetworkTask.PostPacket(cmd);
	}

	/// <summary>
	/// Mirror of GuildRankUp with the demote command type.
	/// </summary>
	void GuildRankDown()
	{
		HashSet<uint> toRank = new HashSet<uint>();
		for ( int i = 0; i < m_MemberList.Count; ++i )
		{
			GuildMember member = m_MemberList.GetItem(i).gameObject.GetComponent<GuildMember>();
			if ( member.m_ToggleBtn.StateNum == 1 )
			{
				toRank.Add( member.m_MemberObj.uLoginID );
			}
		}
		
		CMD_GuildCommandList cmd = new CMD_GuildCommandList();
		cmd.cType = (byte) GuildCommandType.LowerRank;
		cmd.uTargetLoginID = new uint[ toRank.Count ];
		int j=0;
		foreach ( uint pair in toRank )
		{
			cmd.uTargetLoginID[j++] = pair;
		}
		
		NetworkTask.PostPacket(cmd);
	}

	/// <summary>
	/// The first call switches to edit mode with the current notice loaded. The second call filters
	/// banned words, shows the result, leaves edit mode and posts the text as the new notice.
	/// </summary>
	void EditBulletin()
	{
		if ( m_bEditBulletin == false )
		{
			//공지 수정모드로 전환
			m_BtnBulletinEdit.GetComponent<UIButton>().Text = "ok";
			m_BulletinField.gameObject.SetActive(true);
			m_BulletinField.Text = m_Bulletin.Text;
			m_Bulletin.gameObject.SetActive(false);
			m_bEditBulletin = true;
		}
		else
		{
			//금칙어 필터링
			//입력 공지에서 금칙어를 찾아서 ***로 처리
			string filterString = null;
			// Walks filter entries upward from WORD1_LENGTH1 and stops at the first missing key,
			// so the word entries must have consecutive keys.
			for(int filterIndex = (int)FilterStatus.WORD1_LENGTH1; true ; filterIndex++)
			{
				if( _GAMEDATA_<uint,_FILTERDATA_>.GetData((uint)filterIndex)==null )//끝까지 다 찾았으면 탈출
				{
					break;
				}

				filterString = _GAMEDATA_<uint, _FILTERDATA_>.GetData( (uint)filterIndex ).pString;
				if( m_BulletinField.Text.Contains(filterString) )
				{
					string replaceString = null;
					// The replacement is the filter entry keyed by the word length when that
					// length lies in LENGTH_1..LENGTH_10, otherwise the LENGTH_10 entry. For
					// example, a 4-character word in that range uses the entry keyed 4.
					if(filterString.Length>=(int)FilterStatus.LENGTH_1 && filterString.Length<=(int)FilterStatus.LENGTH_10)//입력 문자열 길이에 따라 replace 문자열 길이를 조정한다
					{
						replaceString = _GAMEDATA_<uint, _FILTERDATA_>.GetData( (uint)filterString.Length).pString;
					}
					else
					{
						replaceString = _GAMEDATA_<uint, _FILTERDATA_>.GetData( (uint)FilterStatus.LENGTH_10).pString;
					}
					
					// Replace swaps every occurrence, and later filter words are checked against
					// the already replaced text.
					m_BulletinField.Text = string.Copy(m_BulletinField.Text.Replace(filterString, replaceString));
				}
				
			}
			
			//수정된 공지를 서버에 등록하기
			m_BtnBulletinEdit.GetComponent<UIButton>().Text = "edit";
			
			m_BulletinField.gameObject.SetActive(false);
			m_Bulletin.Text = m_BulletinField.Text;
			m_Bulletin.gameObject.SetActive(true);
			m_bEditBulletin = false;
			
			//서버에 수정공지 보내기
			CMD_GuildCommand cmd = new CMD_GuildCommand();
			cmd.cType = (byte) GuildCommandType.SetNotice;
			// The filtered notice travels in the packet's name field.
			cmd.pTargetName = m_BulletinField.Text;

			NetworkTask.PostPacket(cmd);
		}
	}

	/// <summary>
	/// Leaves edit mode without sending anything; the next edit reloads the field from the shown
	/// notice.
	/// </summary>
	void InitBulletin()
	{
		m_BtnBulletinEdit.GetComponent<UIButton>().Text = "edit";
		m_BulletinField.gameObject.SetActive(false);
		m_Bulletin.gameObject.SetActive(true);
		m_bEditBulletin = false;
	}


	/// <summary>
	/// Coroutine for page 3. On a first full run it clears the list and adds one GuildContribution
	/// row per entry of _ITEMDATA_.m_ContribList, waiting a frame after each load; once m_bFinish
	/// is set, it only refreshes the rows.
	/// </summary>
	public IEnumerator UpdateList()
	{
		m_ListContribution.gameObject.SetActive(true);
		// Yielding a plain value waits one frame, so the list is active before rows are added.
		yield return m_ListContribution.gameObject.activeSelf;

		if ( m_CreateContribution != null )
		{
			Destroy( m_CreateContribution );
		}
		
		if ( m_bFinish == false )
		{
			m_ListContribution.ClearList(true);

			foreach ( _ITEMDATA_ itemData in _ITEMDATA_.m_ContribList.Values )
			{
				m_CreateContribution = GData.dataLoadManager.LoadObjectWithCopy( "GuildContribution", "Data/GUI/Guild/" );
				yield return ( m_CreateContribution != null && m_CreateContribution.activeSelf );
				// A failed load ends the coroutine with m_bFinish still false, so the next visit
				// to page 3 rebuilds the list from scratch.
				if ( m_CreateContribution == null )
				{
					yield break;
				}
				
				GuildContribution item = m_CreateContribution.GetComponent<GuildContribution>();
				
				item.m_ItemData = itemData;
				item.InitItemData();
				item.m_GuildWnd = this;

				m_ListContribution.AddItem( m_CreateContribution.GetComponent<UIListItemContainer>() );
				item.UpdateItemCount();
				
				// Clearing the field leaves the finished row to the list, so page changes and
				// OnDisable do not destroy it.
				m_CreateContribution = null;			
			}
			m_bFinish = true;
			// After a build the displayed total starts at zero.
			m_NowExp = 0;
			m_ContributionExp.Text = m_NowExp.ToString();
		}
		else
		{
			UpdateListContribution();
		}
	}

	/// <summary>
	/// Resets the total and shows m_NowExp only after every row's UpdateItemCount has run, so
	/// anything the rows change during that loop is included.
	/// </summary>
	public void UpdateListContribution()
	{
		m_NowExp = 0;
				
		for ( int i = 0; i < m_ListContribution.Count; ++i )
		{
			m_ListContribution.GetItem(i).gameObject.GetComponent<GuildContribution>().UpdateItemCount();
		}
		
		m_ContributionExp.Text = m_NowExp.ToString();
	}

	/// <summary>
	/// Sums each slider value times its item's uContribExp, multiplied as long and then cast to
	/// uint. For example, sliders at 3 and 2 on items worth 10 and 50 give 130.
	/// </summary>
	public void UpdateNowContributionExp()
	{
		m_NowExp = 0;
		for ( int i = 0; i < m_ListContribution.Count; i++ )
		{
			m_NowExp += (uint)(m_ListContribution.GetItem(i).gameObject.GetComponent<GuildContribution>().m_Slider.CurrentNumberValue * 
				(long)m_ListContribution.GetItem(i).gameObject.GetComponent<GuildContribution>().m_ItemData.uContribExp);
		}
		
		m_ContributionExp.Text = m_NowExp.ToString();
	}
	
	/// <summary>
	/// Sends the ID and count of every row whose slider is above zero, ordered by ascending item ID
	/// through the SortedDictionary. Two rows with the same item ID make Add throw.
	/// </summary>
	void SendGuildContribution()
	{
		int count = 0;
		SortedDictionary<uint, uint> useList = new SortedDictionary<uint, uint>();
		for ( int i = 0; i < m_ListContribution.Count; ++i )
		{
			GuildContribution item = m_ListContribution.GetItem(i).gameObject.GetComponent<GuildContribution>();
			if ( item.m_Slider.CurrentNumberValue > 0 )
			{
				useList.Add( item.m_ItemData.id, (uint)item.m_Slider.CurrentNumberValue );
			}
		}
		
		CMD_GuildCommandListEx cmd = new CMD_GuildCommandListEx();
		cmd.uItemID = new uint[ useList.Count ];
		cmd.uCount = new uint[ useList.Count ];
		count = 0;
		foreach ( KeyValuePair<uint, uint> pair in useList )
		{
			cmd.uItemID[ count ] = pair.Key;
			cmd.uCount[ count ] = pair.Value;
			count++;
		}

		NetworkTask.PostPacket(cmd);
	}

	void OnGuildSetting()
	{
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte)GuildCommandType.SetAutoJoin;
		cmd.pTargetName = string.Empty;
		// Packs public as value 1, auto-join as value 2 and kick time into bits 2 and 3. For
		// example, auto-join on, public off and kick time 2 give 2 | 0 | 8 = 10.
		cmd.lParam =  ( ( m_TBtnAutoJoin.StateNum == 1 ) ? 2 : 0) | ( ( m_TBtnPublic.StateNum == 1 ) ? 1 : 0 ) | ( ( m_cKickTime & 3 ) << 2 );
		
		NetworkTask.PostPacket(cmd);
	}

	void OnGuildRankPower1()
	{
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte) GuildCommandType.SetGuildRule1;
		cmd.pTargetName = string.Empty;
		// Toggle 0 gives value 1 and toggle 1 gives value 2, the same bits ChangePage reads from
		// m_cRankPower[0] for rank 1.
		cmd.lParam = (long)( ( m_TBtnRankPower1[0].StateNum == 1 ) ? 1 : 0 ) | ( ( m_TBtnRankPower1[1].StateNum == 1 ) ? 2 : 0 );
		
		NetworkTask.PostPacket(cmd);

	}

	void OnGuildRankPower2()
	{
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte) GuildCommandType.SetGuildRule2;
		cmd.pTargetName = string.Empty;
		// Same encoding as OnGuildRankPower1, for rank 2, whose bits ChangePage reads from
		// m_cRankPower[1].
		cmd.lParam = (long)( ( m_TBtnRankPower2[0].StateNum == 1 ) ? 1 : 0 ) | ( ( m_TBtnRankPower2[1].StateNum == 1 ) ? 2 : 0 );
		
		NetworkTask.PostPacket(cmd);

	}

	/// <summary>
	/// Toggles the kick-time dropdown under the auto-kick button. It fills four items labelled from
	/// string entries 2022 to 2025, and each item calls OnKickTimeSelect1 to 4.
	/// </summary>
	public void OnOpenKickTimeTable()
	{
		if ( m_KickTimeTable == null ) {
			GameObject created = GData.dataLoadManager.LoadObjectWithCopy( "ListWnd1", "Data/GUI/CommonWnd/" );
			created.transform.parent = m_BtnAutoKick.transform;
			created.transform.position = m_BtnAutoKick.transform.position + new Vector3( 0.0f, -84.5f, -0.5f );
			UIScrollList scrollist = created.GetComponent<UIScrollList>();
			for ( int i=1; i<5; ++i ) {
				UIListItem item = GData.dataLoadManager.LoadObjectWithCopy( "ListItem2", "Data/GUI/CommonWnd/" ).GetComponent<UIListItem>();
				// Items invoke their handler by method name, so renaming the OnKickTimeSelect
				// methods breaks the dropdown.
				item.methodToInvoke = "OnKickTimeSelect" + i.ToString();
				item.scriptWithMethodToInvoke = this;
				scrollist.AddItem( item, _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)(2022 + i-1) ).pString );
			}
			m_KickTimeTable = created;
		} else {
			Destroy( m_KickTimeTable );
			m_KickTimeTable = null;
		}
	}

	/// <summary>
	/// Stores the choice, resends the full setting word built as in OnGuildSetting, then destroys
	/// the dropdown.
	/// </summary>
	public void OnKickTimeSelect( byte nIndex )
	{
		m_cKickTime = nIndex;
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte)GuildCommandType.SetAutoJoin;
		cmd.pTargetName = string.Empty;
		cmd.lParam =  ( ( m_TBtnAutoJoin.StateNum == 1 ) ? 2 : 0) | ( ( m_TBtnPublic.StateNum == 1 ) ? 1 : 0 ) | ( ( m_cKickTime & 3 ) << 2 );
		
		NetworkTask.PostPacket(cmd);
		Destroy( m_KickTimeTable );
	}

	public void OnKickTimeSelect1()
	{
		OnKickTimeSelect( 0 );
	}
	public void OnKickTimeSelect2()
	{
		OnKickTimeSelect( 1 );
	}
	public void OnKickTimeSelect3()
	{
		OnKickTimeSelect( 2 );
	}
	public void OnKickTimeSelect4()
	{
		OnKickTimeSelect( 3 );
	}

	public void ShowLogoMenu(){
		m_WndLogoMenu.SetActive ( true );
	}
	
	/// <summary>
	/// Posts the chosen logo index in lParam and closes the logo menu; OnChangeLogo1 to 12 map to
	/// indices 0 to 11.
	/// </summary>
	public void OnChangeLogo(uint uIndex)
	{
		CMD_GuildCommand cmd = new CMD_GuildCommand();
		cmd.cType = (byte)GuildCommandType.SetLogo;
		cmd.pTargetName = string.Empty;
		cmd.lParam = uIndex;
		
		NetworkTask.PostPacket(cmd);
		m_WndLogoMenu.SetActive(false);
	}

	public void OnChangeLogo1()
	{
		OnChangeLogo(0);
	}
	
	public void OnChangeLogo2()
	{
		OnChangeLogo(1);
	}
	
	public void OnChangeLogo3()
	{
		OnChangeLogo(2);
	}
	
	public void OnChangeLogo4()
	{
		OnChangeLogo(3);
	}

	public void OnChangeLogo5()
	{
		OnChangeLogo(4);
	}
	
	public void OnChangeLogo6()
	{
		OnChangeLogo(5);
	}
	
	public void OnChangeLogo7()
	{
		OnChangeLogo(6);
	}
	
	public void OnChangeLogo8()
	{
		OnChangeLogo(7);
	}

	public void OnChangeLogo9()
	{
		OnChangeLogo(8);
	}
	
	public void OnChangeLogo10()
	{
		OnChangeLogo(9);
	}
	
	public void OnChangeLogo11()
	{
		OnChangeLogo(10);
	}
	
	public void OnChangeLogo12()
	{
		OnChangeLogo(11);
	}
	


	//현재 창 닫았기
	void CloseButton()
	{
		// Closing is delegated to OpenGuildWnd on the parent's MainStatus.
		transform.parent.GetComponent<MainStatus>().OpenGuildWnd();
	}

	/// <summary>
	/// Stops the contribution coroutine and destroys any half-built row when the window is
	/// deactivated.
	/// </summary>
	void OnDisable()
	{
		StopAllCoroutines();
		if ( m_CreateContribution != null )
		{
			Destroy( m_CreateContribution );
		}
	}
}
