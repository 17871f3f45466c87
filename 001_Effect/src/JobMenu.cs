/*
 * Shows a scrollable row of job buttons and posts a job change request when one is tapped.
 * UpdateJobWnd(_JOBDATA_) caches every job except the current one in which the player has a level,
 * and the parameterless overload rebuilds the buttons from that cache. Each button calls, by
 * method name, one of the ObjChangeJobN handlers, which pass their slot index to ObjChangeJob.
 * ObjNextPage toggles the window and the arrows of the parent MainStatus found in Start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using Solleren;
using Solleren.Network.Protocols.GameClient.GameServer;


public class JobMenu : MonoBehaviour {
	public UIListItemContainer m_Container;
	public UIScrollList m_List;

	protected int m_nPage;
	protected _JOBDATA_ m_CurJobData;
	/// <summary>
	/// Its order is the button order, so entry i is the job that ObjChangeJob(i) requests.
	/// </summary>
	protected List< _JOBDATA_ > m_OtherJobDatas = new List< _JOBDATA_ >( 8 );

	public GameObject m_JobWnd;

	private MainStatus m_MainStatus;

	public void UpdateJobWnd( _JOBDATA_ curjobdata )
	{
		m_CurJobData = curjobdata;
		m_OtherJobDatas.Clear();

		// Walks the job table by index until GetByIndex returns null, skipping the current job and
		// jobs at level zero or below.
		for( int i = 0; ; ++i )
		{
			_JOBDATA_ jobdata = _JOBDATA_.GetByIndex( i );
			if( jobdata == null )
			{
				break;
			}

			if( jobdata == m_CurJobData )
			{
				continue;
			}
			if( GData.PlayerParams.m_Jobs[ jobdata.id ].level <= 0 )
			{
				continue;
			}

			m_OtherJobDatas.Add( jobdata );
		}

		UpdateJobWnd();
	}

	public void UpdateJobWnd()
	{
		m_List.ClearList( true );

		// With m_cJobSlot 4 and two cached jobs, buttons 0 and 1 get job icons and handlers, and
		// buttons 2 and 3 get the fixed icon and no handler.
		int cImageCount = GData.PlayerParams.m_cJobSlot - 1;
		for( int i = 0; i < cImageCount; ++i )
		{
			UIListItemContainer pItem = (UIListItemContainer)Instantiate( m_Container );
			pItem.gameObject.SetActive( true );

			UIButton button = pItem.GetComponentInChildren< UIButton >();
			if( i < m_OtherJobDatas.Count )
			{
				// The tap calls a method by this name, so a handler must exist for each index;
				// handlers exist for 0 to 7.
				string strCallBack = "ObjChangeJob" + i;

				button.SetIcon( 200 + m_OtherJobDatas[ i ].id );
				button.methodToInvoke = strCallBack;
				button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			}
			else
			{
				button.SetIcon( 16 );
			}

			m_List.AddItem( pItem );
		}
	}

	void Start()
	{
		m_JobWnd.gameObject.SetActive( false );
		// The template stays inactive, so only clones activated in UpdateJobWnd show.
		m_Container.gameObject.SetActive( false );

		m_MainStatus = transform.parent.GetComponent<MainStatus>();
	}

	void Update()
	{	
	}
	
	void ObjNextPage()
	{
		StopAllCoroutines();

		if( m_JobWnd.gameObject.activeInHierarchy == true )		// 직업 변경 UI 종료
		{	
			m_JobWnd.gameObject.SetActive( false );

			if( m_MainStatus.m_MenuWnd.gameObject.activeInHierarchy == false )
			{
				m_MainStatus.m_MenuArrow.gameObject.SetActive( true );
				m_MainStatus.m_JobArrow.gameObject.SetActive( true );
			}
			UpdateJobWnd();
		}
		else 														// 직업 변경 UI 시작
		{	
			m_JobWnd.gameObject.SetActive( true );

			m_MainStatus.m_MenuWnd.SetActive(false);
			m_MainStatus.m_MenuArrow.gameObject.SetActive( false );
			m_MainStatus.m_JobArrow.gameObject.SetActive( false );
			UpdateJobWnd();
		}
	}
	
	void ObjChangeJob( int index )
	{
		if( index >= m_OtherJobDatas.Count )
		{
			return;
		}
		_JOBDATA_ jobdata = m_OtherJobDatas[ index ];
		if( jobdata == null )
		{
			return;
		}

		// The window is toggled at once, without waiting for a reply, and a rebuild uses the same
		// cached list.
		NetworkTask.PostPacket( new RequestChangeJob() { job = jobdata.id } );

		if( m_JobWnd.gameObject.activeInHierarchy == true )		// 직업 변경 UI 종료
		{	
			m_JobWnd.gameObject.SetActive( false );
			UpdateJobWnd();
		}
		else 													// 직업 변경 UI 시작
		{	
			m_JobWnd.gameObject.SetActive( true );
		}
	}

	void ObjChangeJob0()
	{
		ObjChangeJob( 0 );
	}

	void ObjChangeJob1()
	{
		ObjChangeJob( 1 );
	}

	void ObjChangeJob2()
	{
		ObjChangeJob( 2 );
	}

	void ObjChangeJob3()
	{
		ObjChangeJob( 3 );
	}

	void ObjChangeJob4()
	{
		ObjChangeJob( 4 );
	}

	void ObjChangeJob5()
	{
		ObjChangeJob( 5 );
	}

	void ObjChangeJob6()
	{
		ObjChangeJob( 6 );
	}

	void ObjChangeJob7()
	{
		ObjChangeJob( 7 );
	}
}
