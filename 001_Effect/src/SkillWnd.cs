/*
 * Shows a skill tree for each job the player has levels in, with an info panel and a point
 * allocator for the selected skill. InitJobButtons fills the job radio buttons and SkillPage reads
 * the chosen one. UpdateSkillTree parses that job's pLearnMagic layout string into positioned
 * skill buttons and connector lines, and selects the first skill. OnCheckMagic fills the info
 * panel and decides which of the + and - buttons appear. OnAddMagic and OnSubMagic move the
 * pending count m_uAddPoint, and OnLearnMagic sends a level request to the server. m_SelJobData,
 * m_SelMagicData and m_uAddPoint are shared state, reset on every tree rebuild.
 */
using UnityEngine;
using System;
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;



public class SkillWnd : MonoBehaviour
{
	
	
	// skilltree
	public	UIListItemContainer	m_SkillContainer;
	public 	UIScrollList 		m_SkillTree;
	public  SpriteText			m_SelJobText;
	public 	UIRadioBtn[]		m_JobButton;		
	
	public	SkillButton			m_CachedSkillButton;	
	public	SimpleSprite[]		m_CachedSkillLine;
	/// <summary>
	/// Job whose tree is shown; set by InitJobButtons and SkillPage, and read by UpdateSkillTree,
	/// UpdatePoint and CanLearnMagic.
	/// </summary>
	private	_JOBDATA_			m_SelJobData;

  	//skill info
  	public	UIButton	m_SkillIcon;			// 스킬 그림	
	public 	SpriteText	m_SkillName;			// 스킬 이름
	public 	SpriteText	m_SkillLearnMagic;		// 선행 스킬
	public 	SpriteText	m_SkillJobLevel;		// 직업 레벨
	public 	SpriteText	m_SkillComment;			// 스킬 설명
	public	UIScrollList 	m_SkillCommentList;
	
	// seltmagic
	public _MAGICDATA_		m_SelMagicData;
	/// <summary>
	/// Points queued on the selected skill group but not yet sent; the previewed level is the
	/// learned level plus this count. Cleared when another group is selected or the tree is
	/// rebuilt.
	/// </summary>
	private uint 			m_uAddPoint;

	// point info
	public	UIButton	m_PointButton;
  	public	UIButton	m_AddButton;			// Add Button
  	public	UIButton	m_SubButton;			// Sub Button	
  	public	UIButton	m_OpenQuickWndButton;	// 퀵창바꾸기
  	public	QuickWndSet	m_QuickWndSet;		// QuickWndSet Wnd
  

  	
  	/// <summary>
  	/// Taken from the parent in Start; Update and the quick window toggles rely on it.
  	/// </summary>
  	private MainStatus	m_MainStatus;
  		
  	
	/////////////////////////////////////////////////////////////////////////
	#region _SkillWnd_
	
	
  	public void InitJobButtons()
  	{
  		int nJobIndex = 0;
  		int i = 0;
  		
  		// Walks job data by table index i while filling buttons by nJobIndex, skipping jobs whose
  		// player level is 0 or less; stops when all buttons are filled or GetByIndex returns null.
  		while( nJobIndex != m_JobButton.Length )
  		{
  			_JOBDATA_ pData = _JOBDATA_.GetByIndex(i);
  			if( pData == null )
  				break;

  			if( GData.PlayerParams.m_Jobs[pData.id].level <= 0 )
  			{
  				++i;
  				continue;				  				
  			}

			m_JobButton[nJobIndex].Value = true;
			m_JobButton[nJobIndex].SetIcon(pData.id + 200);
			m_JobButton[nJobIndex].gameObject.SetActive(true);
			m_JobButton[nJobIndex].m_AppData = pData;

			SimpleSprite[] sprItem = m_JobButton[nJobIndex].GetComponentsInChildren<SimpleSprite>(true);
			// The first child sprite is shown for every job, the second only for the player's
			// current job.
			if( pData.id != GData.Self.JobData.id )
			{
				sprItem[0].gameObject.SetActive(true);
				sprItem[1].gameObject.SetActive(false);
			}
			else
			{
				sprItem[0].gameObject.SetActive(true);
				sprItem[1].gameObject.SetActive(true);
			}
			
			++nJobIndex;
			++i;
  			
  		}

 		m_SkillTree.ScrollPosition = 0.0f;
		m_SelJobData = GData.Self.JobData;
		// Falls back to the first button's job when the player has no job data.
		if( m_SelJobData == null )
			m_SelJobData = (_JOBDATA_)m_JobButton[0].m_AppData;
		if(m_SelJobData != null){
			m_SelJobText.Text = m_SelJobData.pName;
		}
 		
		// Hides and clears the leftover buttons so SkillPage cannot read stale job data from them.
		for( ; nJobIndex != m_JobButton.Length; ++nJobIndex )
		{
			m_JobButton[nJobIndex].gameObject.SetActive(false);
			m_JobButton[nJobIndex].m_AppData = null;
		}

  	}

	public void ObjShow()
  	{ 
		ObjShow( !gameObject.activeSelf );
  	}
  	
	public void ObjShow(bool bShow)
  	{ 
  		if(bShow){
  			gameObject.SetActive(true);
  			// InitJobButtons must run before UpdateSkillTree, because the rebuild reads the
  			// m_SelJobData it sets.
  			m_QuickWndSet.gameObject.SetActive(false);
  			
  			InitJobButtons();
			UpdateSkillTree();
  		}
		else
		{
			gameObject.SetActive(false);
		}
		
  	}

	private void Start()
	{
		m_MainStatus = transform.parent.GetComponent<MainStatus>();
	}



	private void Update()
	{
		// Every frame while the current job has zero points, MainStatus is asked to refresh its
		// info window.
		if ( GData.PlayerParams.m_Jobs[GData.Self.JobData.id].point == 0 )
		{
			m_MainStatus.UpdateInfoWnd();
		}

	}
  	
  	
  	
  	public bool SetSelectionToFirstSkill()
  	{
  		bool bSuccess = false;
  		const byte cTousFirstSkill = 0;
		// Includes inactive buttons; the first one found is selected through its own OnCheckMagic.
		SkillButton[] pSkillButtons = m_SkillTree.GetComponentsInChildren<SkillButton>(true);
		if( pSkillButtons[cTousFirstSkill] != null )
		{
			pSkillButtons[cTousFirstSkill].OnCheckMagic();
			bSuccess = true;
		}
  		
  		return bSuccess;
  	}

	private void Awake()
	{
		// Replaces the prefab reference with an instance parented to this window and hidden, so
		// later toggles act on that copy.
		m_QuickWndSet = Instantiate(m_QuickWndSet) as QuickWndSet;
		m_QuickWndSet.transform.parent = this.transform;
		m_QuickWndSet.gameObject.SetActive(false);
	}
  	   	
 	public void SkillPage()
  	{
		foreach(UIRadioBtn jobbtn in m_JobButton)
		{
			SimpleSprite[] sprItem = jobbtn.GetComponentsInChildren<SimpleSprite>(true);
			for( int i = 0; i < sprItem.Length ; ++i)
			{
				// An unselected button shows only its first sprite; a selected one shows all
				// sprites except the first. The last selected button's job becomes m_SelJobData.
				bool bEnable = ( (!jobbtn.Value && i==0) || (jobbtn.Value && i!=0) );			
				sprItem[i].gameObject.SetActive( bEnable );
			}
				
			if( jobbtn.Value )
			{
				m_SelJobData = (_JOBDATA_)jobbtn.m_AppData;
			}
		}

		m_SelJobText.Text = m_SelJobData.pName;

		// Scroll초기화
		m_SkillTree.ScrollPosition = 0.0f;
		
		UpdateSkillTree();
  	}

 	public void UpdateSkillTree()
 	{
 		// Saved so the rebuilt list keeps its scroll position.
 		float fScrollPosition = m_SkillTree.ScrollPosition;
 		
		// Reset	
		m_SkillIcon.gameObject.SetActive(false);
		m_SkillCommentList.transform.parent.gameObject.SetActive(false);
		m_AddButton.gameObject.SetActive(false);
		m_SubButton.gameObject.SetActive(false);
		// Removing the old item and clearing the selection and pending points means each rebuild
		// starts with nothing allocated.
		m_SkillTree.RemoveItem(0, true);
		m_SelMagicData = null;
		m_uAddPoint = 0;
		UpdatePoint();

		
		if(m_SelJobData == null){
			return;
		}

		//list에 등록
		UIListItemContainer item = (UIListItemContainer)Instantiate(m_SkillContainer);
		
		item.gameObject.SetActive(true);

		int cCol = 0;
		int cRow = 0;
		bool bFirstSel = true;
		// pLearnMagic is read as a grid. A newline moves down two rows and resets the column.
		// Three digits name a skill group. The character from string 377 places the guardian
		// skill. Any other character may draw a connector line. A cell sits at x = col*20 and y =
		// viewableArea.y - row*24.
		for(int i=0; i < m_SelJobData.pLearnMagic.Length; ){
			if( m_SelJobData.pLearnMagic[i] == '\n' ){
				cRow+=2; cCol = 0;
				++i;
				continue;
			}
			
			if( m_SelJobData.pLearnMagic[i+0] >= '0' && m_SelJobData.pLearnMagic[i+0] <= '9'
				&& m_SelJobData.pLearnMagic[i+1] >= '0' && m_SelJobData.pLearnMagic[i+1] <= '9'
				&& m_SelJobData.pLearnMagic[i+2] >= '0' && m_SelJobData.pLearnMagic[i+2] <= '9' ){
				
				// Example: the digits "105" give 1*100 + 0*10 + 5 = 105.
				UInt32 uMagicGroup = ((UInt32)(m_SelJobData.pLearnMagic[i+0]-'0'))*100 +
									((UInt32)(m_SelJobData.pLearnMagic[i+1]-'0'))*10 +
									((UInt32)(m_SelJobData.pLearnMagic[i+2]-'0'))*1;

				int cMagicLevel = GData.PlayerParams.GetMagicLevel(uMagicGroup);
				// An unlearned group (level 0) is looked up at level 1, so its button still gets
				// an icon and data.
				_MAGICDATA_ pMagicData = _MAGICDATA_.GetMagicGroupLevel(uMagicGroup,(byte)((cMagicLevel<1)?(1):(cMagicLevel)) );
				
				// The first group with data fills the info panel, passing true as a tree click
				// would.
				if( bFirstSel && pMagicData != null ){
					OnCheckMagic( pMagicData, true );
					bFirstSel = false;
				}
				
				SkillButton pSkillButton = (SkillButton)Instantiate(m_CachedSkillButton);
				pSkillButton.m_SkillWnd = this;
				
				pSkillButton.gameObject.SetActive(true);
				pSkillButton.m_Button.m_AppData = pMagicData;
				pSkillButton.m_Button.Text = cMagicLevel.ToString();
		   	 	pSkillButton.m_Button.SetIcon( ((pMagicData!=null) ? pMagicData.uIcon : (uint)10) );

				pSkillButton.transform.parent = item.transform;
				// z of -2 places buttons in front of connector lines at -1.
				pSkillButton.transform.localPosition = new Vector3(cCol*20, m_SkillTree.viewableArea.y - cRow*24, -2F );

				if (cMagicLevel <= 0)
				{
					// Unlearned skills turn gray when they cannot be learned now or carry flag
					// 0x8000. CanLearnMagic returns false for null, so the flag is never read from
					// null data.
					if (!CanLearnMagic(pMagicData) || (pMagicData.uFlag & 0x8000) != 0)
					{
						pSkillButton.m_Button.renderer.material.shader = Shader.Find("FY/Gray");
					}
				}

				// Only learned, non-passive skills can be dragged.
				pSkillButton.m_Button.IsDraggable =	( cMagicLevel >= 1 && 
													pMagicData != null && 
													pMagicData.cTarget != _MAGICDATA_.Target.PASSIVE );
				
				
				// A three-digit code uses three characters and three columns.
				i+=3; cCol+=3;
				continue;
			}
			else if( m_SelJobData.pLearnMagic[i] == _STRINGDATA_.GetData(377).pString[0] ){
				// 특수 스킬 
				int cGuardianIndex = GData.PlayerParams.GetGuardianIndex();
				// The guardian button uses the fixed group 2901 at the guardian index level, with
				// a minimum of 1, and its label stays empty.
				_MAGICDATA_ pMagicData = _MAGICDATA_.GetMagicGroupLevel(2901,(byte)((cGuardianIndex>0)?(cGuardianIndex):(1)) );
				
				if( bFirstSel ){
					OnCheckMagic( pMagicData, true );
					bFirstSel = false;
				}

				SkillButton pSkillButton = (SkillButton)Instantiate(m_CachedSkillButton);
				pSkillButton.m_SkillWnd = this;

				pSkillButton.gameObject.SetActive(true);
				pSkillButton.m_Button.m_AppData = pMagicData;
				pSkillButton.m_Button.Text = string.Empty;
		   	 	pSkillButton.m_Button.SetIcon( ((pMagicData!=null) ? pMagicData.uIcon : (uint)10) );

				pSkillButton.transform.parent = item.transform;
				pSkillButton.transform.localPosition = new Vector3(cCol*20, m_SkillTree.viewableArea.y - cRow*24, -2F );

				pSkillButton.m_Button.IsDraggable =	( cGuardianIndex >= 1 && 
													pMagicData != null && 
													pMagicData.cTarget != _MAGICDATA_.Target.PASSIVE );
				
				// This marker uses one character but two columns.
				i+=1; cCol+=2;
				continue;
			}
			else {

				// Strings 320 to 330 map to line sprites by id minus 320; for example, id 323 uses
				// m_CachedSkillLine[3].
				foreach(_STRINGDATA_ pStringData in _STRINGDATA_.RangeData(320,330))
				{
					if( m_SelJobData.pLearnMagic[i] == pStringData.pString[0] ){
						SimpleSprite pLine = (SimpleSprite)Instantiate(m_CachedSkillLine[pStringData.id-320]);            

						pLine.gameObject.SetActive(true);
						pLine.transform.parent = item.transform;
						pLine.transform.localPosition = new Vector3(cCol*20, m_SkillTree.viewableArea.y - cRow*24, -1F );
						break;
					}
				}
				
				// A character with code 128 or above takes two columns, any other one column; i
				// advances in both cases.
				if( m_SelJobData.pLearnMagic[i++] >= 128 ){
					cCol+=2;
				}else{
					cCol+=1;
				}
			}
		}

		// Add어드 Item
		m_SkillTree.AddItem(item);

		m_SkillTree.ScrollPosition = fScrollPosition;
		// After adding, the item is shifted 12 units to the right.
		item.transform.position += new Vector3(12,0,0);
 	}

  	public void OnCheckMagic( _MAGICDATA_ magicdata , bool bCheckMagic )
  	{
		// 수련이 올라간 중이면 스킬을 보여주면 안된다. && 나머지 처리들 1회용 풀기...
		if(bCheckMagic && m_SelMagicData != null && m_uAddPoint > 0 && m_SelMagicData.uGroup == magicdata.uGroup ){
			return;
		}

		// show
		m_SkillIcon.gameObject.SetActive(true);
        m_SkillCommentList.transform.parent.gameObject.SetActive(true);
		
		m_SkillIcon.SetIcon( magicdata.uIcon );
		m_SkillName.Text = magicdata.pName;

		// The prerequisite line names the first prerequisite, or string 333 when there is none or
		// its data is missing.
		if( magicdata.uLearnMagic.Length > 0 ){
			_MAGICDATA_ NewMagicData = null;
			if( (NewMagicData=_MAGICDATA_.GetData(magicdata.uLearnMagic[0])) != null ){
				m_SkillLearnMagic.Text = string.Format( _STRINGDATA_.GetData(342).pString, NewMagicData.pName );
			}
			else
			{
				m_SkillLearnMagic.Text = string.Format( _STRINGDATA_.GetData(342).pString, _STRINGDATA_.GetData(333).pString);
			}
		}
		else
		{
			m_SkillLearnMagic.Text = string.Format( _STRINGDATA_.GetData(342).pString, _STRINGDATA_.GetData(333).pString);
		}

		// "-" means the skill has no job level limit.
		if( magicdata.cJobLevelLimit == 0 ){
			m_SkillJobLevel.Text = "-";
		}else{
			m_SkillJobLevel.Text = string.Format( _STRINGDATA_.GetData(343).pString, magicdata.cJobLevelLimit );
		}
		
		// SkillComment
		m_SkillComment.Text = magicdata.FormatTooltip();

		m_SkillCommentList.RepositionItems();
		
		// 새스킬 체크 초기화
		if( m_SelMagicData == null || m_SelMagicData.uGroup != magicdata.uGroup )
		{
			m_uAddPoint = 0;
		}
		
		m_SelMagicData = magicdata;
		UpdatePoint();
		
		int cCurMagicLevel = GData.PlayerParams.GetMagicLevel(magicdata.uGroup);
		// Next level = learned + pending + 1; for example, learned 2 with 1 pending looks up level
		// 4.
		_MAGICDATA_ pNextMagicData = _MAGICDATA_.GetMagicGroupLevel(magicdata.uGroup, (byte)(cCurMagicLevel+m_uAddPoint+1));
		
		// The + button hides at the last level of a group and for guardian groups.
		if( pNextMagicData == null || _MAGICDATA_.IsGuardianMagic(magicdata.uGroup) )
		{
			m_AddButton.gameObject.SetActive(false);
		}
		else
		{
			// 마법레벨 추가 스킬이 있으면 스킬을 배우지 못한다.
			if( (pNextMagicData.uFlag & 0x8000) != 0 )
			{
				// If the next level carries flag 0x8000, both buttons hide and the method returns
				// before the - button check.
				m_AddButton.gameObject.SetActive(false);
				m_SubButton.gameObject.SetActive(false);
				return;
			}

			// The + button hides when the next level's cLevel is above the learned level plus the
			// job's points; for example, learned 2 and 1 point cannot reach cLevel 4.
			if( pNextMagicData.cLevel > (cCurMagicLevel + GData.PlayerParams.m_Jobs[m_SelJobData.id].point))
			{
				m_AddButton.gameObject.SetActive(false);
			}else{
				m_AddButton.gameObject.SetActive( CanLearnMagic(pNextMagicData) );
			}
		}
		
		m_SubButton.gameObject.SetActive( m_uAddPoint!=0 );
  	}


	void OnAddMagic()	// +버튼을 누르면
  	{
  		if(m_SelJobData == null){
  			return;
  		}

  		if(m_SelMagicData == null){
  			return;
  		}

		int cCurMagicLevel = GData.PlayerParams.GetMagicLevel(m_SelMagicData.uGroup);

		// The next level is checked before incrementing, so m_uAddPoint never passes the last
		// level that has data.
		_MAGICDATA_ pNewMagicData = _MAGICDATA_.GetMagicGroupLevel(m_SelMagicData.uGroup, (byte)(cCurMagicLevel+m_uAddPoint+1));
		if( pNewMagicData == null ){
			return;
		}
		
		m_uAddPoint++;
		// Passing the new level's data shows a preview of it in the panel.
		OnCheckMagic( pNewMagicData, false );
  	}

	
	void OnSubMagic()	// -버튼을 누르면
  	{
  		if(m_SelJobData == null){
  			return;
  		}

  		if(m_SelMagicData == null){
  			return;
  		}
  		
  		if( m_uAddPoint <= 0 )
  		{
  			return;
  		}
  		
  		int cCurMagicLevel = GData.PlayerParams.GetMagicLevel(m_SelMagicData.uGroup);
  		// If stepping back would reach level 0 or below (an unlearned skill with one pending
  		// point), pending resets to 0 and the current data is shown again, since level 0 has no
  		// data.
  		if(cCurMagicLevel + m_uAddPoint - 1 <= 0)
  		{
  			m_uAddPoint = 0;
  			OnCheckMagic( m_SelMagicData, false );
  		}
  		else
  		{
  			_MAGICDATA_ pNewMagicData = _MAGICDATA_.GetMagicGroupLevel(m_SelMagicData.uGroup, (byte)(cCurMagicLevel+m_uAddPoint-1));
  			if( pNewMagicData == null ){
  				return;
  			}
  			
  			m_uAddPoint--;
	  		OnCheckMagic( pNewMagicData, false );
  		}
  	}

	void OnLearnMagic()	// v버튼을 누르면
  	{
  		if(m_SelJobData == null){
  			return;
  		}

  		if(m_SelMagicData == null){
  			return;
  		}
  		
  		if( m_uAddPoint <= 0 )
  		{
  			return;
  		}

		// 수련을 올리면...
		NetworkTask.PostPacket(new RequestMagicLevel{ job=(byte)m_SelJobData.id, magic=(UInt16)m_SelMagicData.id });
  	}
  	
 	void	UpdatePoint()
  	{
  		if( m_SelJobData == null )
		{
			m_PointButton.Text = string.Empty;
			return;
		}
			
		// The point button is enabled only while points are pending.
		m_PointButton.controlIsEnabled = ( m_uAddPoint!=0 );
		
		UInt32 pointLeft = GData.PlayerParams.m_Jobs[m_SelJobData.id].point;
		if( m_uAddPoint > 0 ){
			// Shows remaining and total points; for example, 5 points with 2 pending passes 3 and
			// 5.
			m_PointButton.Text = string.Format( _STRINGDATA_.GetData(341).pString, (pointLeft-m_uAddPoint), pointLeft );
		}else{
			m_PointButton.Text = string.Format( _STRINGDATA_.GetData(344).pString, pointLeft );
		}
  	}

  	/// <summary>
  	/// Returns false when the data is null, the player level is below cLevelLimit, the job level is
  	/// below cJobLevelLimit, or any prerequisite is missing or has a cLevel above the player's
  	/// learned level in its group. m_SelJobData must be set before calling.
  	/// </summary>
  	bool	CanLearnMagic( _MAGICDATA_ magicdata )
  	{
  		if( magicdata == null ){
  			return false;
  		}
  		
  		// 레벨제한
	    if( magicdata.cLevelLimit > GData.PlayerParams.Level )
	    {
	    	return false;
	    }

    	// 직업레벨제한
    	if( magicdata.cJobLevelLimit > GData.PlayerParams.m_Jobs[m_SelJobData.id].level )
      	{
      		return false;
      	}
        
		// 선행스킬제한
		foreach( UInt32 uPrevMagic in magicdata.uLearnMagic )
		{
			_MAGICDATA_ pPrevMagicData = _MAGICDATA_.GetData(uPrevMagic);
			if( pPrevMagicData == null )
			{
				return false;
			}

			if( pPrevMagicData.cLevel > GData.PlayerParams.GetMagicLevel(pPrevMagicData.uGroup) )
			{
				return false;
			}
		}

  		return true;
  	}




  	void OnOpenQuickWnd()
  	{
  		// Swaps between the quick window set and MainStatus's menu. Closing restores the menu and
  		// quick window, resets the button label, and hides both arrows.
  		if(!m_QuickWndSet.gameObject.activeInHierarchy){
  			m_QuickWndSet.gameObject.SetActive(true);
  			m_MainStatus.m_QuickWnd.gameObject.SetActive(false);
  			m_MainStatus.m_MenuWnd.gameObject.SetActive(false);

			m_OpenQuickWndButton.SetIcon(109);
			m_OpenQuickWndButton.Text = string.Empty;

  		}else{
  			m_QuickWndSet.gameObject.SetActive(false);
  			m_MainStatus.m_MenuWnd.gameObject.SetActive(true);

			m_OpenQuickWndButton.SetIcon(1014);
			m_OpenQuickWndButton.Text = _STRINGDATA_.GetData(2513).pString;

  			m_MainStatus.m_QuickWnd.gameObject.SetActive(true);
  			m_MainStatus.m_QuickArrow.gameObject.SetActive(false);
			m_MainStatus.m_EmotArrow.gameObject.SetActive(false);
  		}
  		
  	}
  	
  	void CloseButton()
  	{
  		// Restores the same state as closing in OnOpenQuickWnd before handing off to
  		// MainStatus.OpenSkillWnd.
  		if(m_QuickWndSet.gameObject.activeInHierarchy){
  			m_QuickWndSet.gameObject.SetActive(false);
  			m_MainStatus.m_MenuWnd.gameObject.SetActive(true);
  			m_OpenQuickWndButton.SetIcon(1014);
			m_OpenQuickWndButton.Text = _STRINGDATA_.GetData(2513).pString;
  			m_MainStatus.m_QuickWnd.gameObject.SetActive(true);
  			m_MainStatus.m_QuickArrow.gameObject.SetActive(false);
			m_MainStatus.m_EmotArrow.gameObject.SetActive(false);
  		}

		transform.parent.GetComponent<MainStatus>().OpenSkillWnd();
  	}
	
	#endregion


}
