/*
 * Click handlers for relation-window list items. Each item carries m_Parent and ParamData, and
 * each handler casts ParamData to what it expects: a group title, a friend record or an action
 * byte. Two handlers reconfigure one static button, loaded once from the GetFriend prefab and
 * shared by all instances, so the last call wins. FriendDataAction checks an action byte and hands
 * it to one helper per action. Each helper posts a relation request only when neither the shown
 * nor the stored friend record holds a blocking container bit.
 */
using System;
using UnityEngine;
using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;
using Oblefen.GameData;
using Solleren.Network;
using Solleren.Network.Protocols.GameClient.GameServer;

public class RelationActive : MonoBehaviour 
{
	//儲存自身，此物件通常為子物件以存取資料使用。
	[HideInInspector]
	public GameObject m_Parent = null;
	
	//內部參數
	[HideInInspector]
	public object ParamData = null;

	//好友情誼按鈕
	static UIButton m_CommandWnd = null;

	/// <summary>
	/// Flips the title's expanded flag and rebuilds every list; m_Parent must be set, and null
	/// ParamData returns without change.
	/// </summary>
	public void FriendGroupTitleTap()
	{
		FriendGroupWnd Wnd = m_Parent.GetComponent<FriendGroupWnd>();
		if(Wnd == null){return;}

		FriendGroupWnd.TitleData Data = (FriendGroupWnd.TitleData)ParamData;
		if(Data == null){return;}

		Data.IsTaped = !Data.IsTaped;
		Wnd.ResetAllList();
	}
	
	/// <summary>
	/// Has no null checks: it needs the field task, its status object and ParamData holding a
	/// friend record, then opens the friend data window and hides the invite code window.
	/// </summary>
	public void FriendGroupContainerTap()
	{
		FieldTask Task = (FieldTask)GData.GetTask(TaskType.FieldTask);

		FriendGroupWnd.FRIENDDATA Data = (FriendGroupWnd.FRIENDDATA)ParamData;

		Task.m_StatusObject.m_FriendGroupWnd.OpenFriendDataWnd(Data);
		Task.m_StatusObject.m_FriendGroupWnd.ShowInviteCodeWnd(false);
	}
	
	public void OnFriendGroupWndActionCallOnGoodFriend()
	{
		// Loaded only while the shared button is missing or destroyed; a failed load returns
		// before any change.
		if(m_CommandWnd == null || m_CommandWnd.gameObject == null) {
			GameObject obj = GData.dataLoadManager.LoadObjectWithCopy("GetFriend", "Data/GUI/RelationWnd/");
			if(obj == null) {return;}

			m_CommandWnd = obj.GetComponent<UIButton>();
		}

		// Reconfigures the shared button in place: text from string 921, type 22 and a new
		// RequestFriendRelationActive, replacing whatever the other handler set.
		CommonWnd Scp = m_CommandWnd.GetComponent<CommonWnd>();

		//Text更換
		_STRINGDATA_ Data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(921);
		
		if(Data != null){
			m_CommandWnd.Text = Data.pString;
		}else{
			// Literal fallback when the string table has no entry.
			m_CommandWnd.Text = "OnFriendGroupWndCallActionOnGoodFriend";
		}
		
		//更替參數
		Scp.m_cType = 22;
		
		//更替Protocol
		Scp.m_protocol = new RequestFriendRelationActive();
	}

	public void OnFriendGroupWndSwitchCallOnBlackList()
	{
		if(m_CommandWnd == null || m_CommandWnd.gameObject == null) {
			GameObject obj = GData.dataLoadManager.LoadObjectWithCopy("GetFriend", "Data/GUI/RelationWnd/");
			if(obj == null) {return;}

			m_CommandWnd = obj.GetComponent<UIButton>();
		}

		// Same steps with string 920 and type 21; the fallback literal is the same as for the
		// good-friend handler.
		CommonWnd Scp = m_CommandWnd.GetComponent<CommonWnd>();
		
		//Text更換
		_STRINGDATA_ Data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(920);
		
		if(Data != null){
			m_CommandWnd.Text = Data.pString;
		}else{
			m_CommandWnd.Text = "OnFriendGroupWndCallActionOnGoodFriend";
		}		
		//更替參數
		Scp.m_cType = 21;
		
		//更替Protocol
		Scp.m_protocol = new RequestFriendRelationActive();
	}
	
	public void FriendDataAction()
	{
		if(m_Parent == null){return;}

		FriendDataProc Scp = m_Parent.GetComponent<FriendDataProc>();

		// Unboxing cast: ParamData must hold a boxed byte, or this throws.
		byte cType = (byte)ParamData;
		// Stops when no friend is shown or the byte is at or above MAX or equals C2M.
		if(Scp.m_CurrentFriendData == null || cType >= (int)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.MAX || cType == (int)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.C2M)
		{
			return;
		}

		FriendGroupWnd.FRIENDDATA StorageData = null;
		// Only friends found by name in the stored list go on; StorageData is that stored record.
		bool bInList = FriendGroupWnd.IsInList(Scp.m_CurrentFriendData.pName, out StorageData);
		if(!bInList)
		{
			return ;
		}

		// Every case but the group invite, including unknown types, disables the proc's buttons.
		switch((Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE)cType)
		{
		case Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.CALLINVITETOGROUP:
			OnSecretTalkWndInviteToGroup(Scp.m_CurrentFriendData, StorageData, cType);
			break;
		case Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITBLACKLIST:
			OnSecretTalkWndActionOnBlackList(Scp.m_CurrentFriendData, StorageData, cType);
			Scp.OnButtonDisable();
			break;
		case Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITGOODFRIEND:
			OnSecretTalkWndActionOnGoodFriend(Scp.m_CurrentFriendData, StorageData, cType);
			Scp.OnButtonDisable();
			break;
		case Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.REMOVEFRIENDGROUP:
			OnSecretTalkWndActionOnRemove(Scp.m_CurrentFriendData, StorageData, cType);
			Scp.OnButtonDisable();
			break;
		default:
			Scp.OnButtonDisable();
			return;
		}
	}

	/// <summary>
	/// Sends a by-name target action of type 1 with no container checks.
	/// </summary>
	protected void OnSecretTalkWndInviteToGroup(FriendGroupWnd.FRIENDDATA ProcessingData, FriendGroupWnd.FRIENDDATA StorageData, byte cActionType)
	{
		NetworkTask.PostPacket(new CMD_RequestTargetActionByName
		{
			cType = 1,
			pTargetName = ProcessingData.pName,
		});
	}

	/// <summary>
	/// Sends nothing if either record has the GOODFRIEND, NORELATION or NOTICE_GOODFRIEND container
	/// bit; for example, a stored rank with the GOODFRIEND bit set stops the request even when the
	/// shown one lacks it.
	/// </summary>
	protected void OnSecretTalkWndActionOnGoodFriend(FriendGroupWnd.FRIENDDATA ProcessingData, FriendGroupWnd.FRIENDDATA StorageData, byte cActionType)
	{
		//判斷是否是該容器
		if((ProcessingData.wContainerRank & (FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.GOODFRIEND]|FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NORELATION]|FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NOTICE_GOODFRIEND])) != 0
		   || (StorageData.wContainerRank & (FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.GOODFRIEND]|FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NORELATION]|FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NOTICE_GOODFRIEND])) != 0)
		{
			return;
		}
		
		// Filters out the other action types; from FriendDataAction cActionType is always
		// EXITGOODFRIEND, which passes.
		if(cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.REMOVEFRIENDGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITSPECIALFRIENDGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITBLACKLIST
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.CALLINVITETOGROUP)
		{
			return ;
		}
		
		NetworkTask.PostPacket(new RequestFriendRelationActive
		{
			pRequestName = ProcessingData.pName,
			cActiveType = cActionType,
		});
	}

	/// <summary>
	/// Blocked by the NORELATION or BLACKLIST bit on either record.
	/// </summary>
	protected void OnSecretTalkWndActionOnBlackList(FriendGroupWnd.FRIENDDATA ProcessingData, FriendGroupWnd.FRIENDDATA StorageData, byte cActionType)
	{		
		//判斷是否是該容器
		if((ProcessingData.wContainerRank & (FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NORELATION]|FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.BLACKLIST])) != 0
		   || (StorageData.wContainerRank & (FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NORELATION]|FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.BLACKLIST])) != 0)
		{
			return;
		}
		
		// From FriendDataAction this is always EXITBLACKLIST, which passes.
		if(cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.REMOVEFRIENDGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITSPECIALFRIENDGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.CALLINVITETOGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITGOODFRIEND)
		{
			return ;
		}
		
		NetworkTask.PostPacket(new RequestFriendRelationActive
		{
			pRequestName = ProcessingData.pName,
			cActiveType = cActionType,
		});
	}

	/// <summary>
	/// Blocked only by the NORELATION bit on either record.
	/// </summary>
	protected void OnSecretTalkWndActionOnRemove(FriendGroupWnd.FRIENDDATA ProcessingData, FriendGroupWnd.FRIENDDATA StorageData, byte cActionType)
	{		
		//判斷是否是該容器
		if((ProcessingData.wContainerRank & FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NORELATION]) != 0
		   || (StorageData.wContainerRank & FriendGroupWnd.CONTAINERRANK[(byte)FriendGroupWnd.FRIENDRANK.NORELATION]) != 0)
		{
			return;
		}
		
		// From FriendDataAction this is always REMOVEFRIENDGROUP, which passes.
		if(cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.CALLINVITETOGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITSPECIALFRIENDGROUP
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITBLACKLIST
		   || cActionType == (byte)Solleren.Network.Protocols.ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITGOODFRIEND)
		{
			return ;
		}
		
		NetworkTask.PostPacket(new RequestFriendRelationActive
		{
			pRequestName = ProcessingData.pName,
			cActiveType = cActionType,
		});
	}

	/// <summary>
	/// Sets icons on child sprites named OnLineStatus and Rank from the friend record in ParamData;
	/// inactive children are included.
	/// </summary>
	public void SecretTalkContainerUpdateSelf()
	{
		FriendGroupWnd.FRIENDDATA Data = (FriendGroupWnd.FRIENDDATA)ParamData;

		SimpleSprite[] arrSprs = gameObject.GetComponentsInChildren<SimpleSprite>(true);
		foreach (SimpleSprite it in arrSprs) {
			if(it.name.Equals("OnLineStatus"))
			{
				// A GOODFRIEND relation shows icon 2001 whatever the online status; others use
				// 2002 for online, 2003 for busy and 2001 otherwise.
				if(Data.wRelationRank == (int)Solleren.Network.Protocols.GameClient.GameServer.DB_FRIENDRELATION_DATA.RELATIONRANK.GOODFRIEND){
					it.SetIcon(2001);
				}else{
					switch((ONLINESTATUS)Data.cOnLineStatus)
					{
					case ONLINESTATUS.ONLINE:
						it.SetIcon(2002);
						break;
					case ONLINESTATUS.BUSY:
						it.SetIcon(2003);
						break;
					default:
						it.SetIcon(2001);
						break;
					}
				}
			}
			else if(it.name.Equals("Rank"))
			{
				// Icons: 2031 for couple, 2030 for sworn brother, 16 for good friend and any other
				// rank.
				if(Data.wRelationRank == (int)Solleren.Network.Protocols.GameClient.GameServer.DB_FRIENDRELATION_DATA.RELATIONRANK.GOODFRIEND){
					it.SetIcon(16);
				}else if(Data.wRelationRank == (int)Solleren.Network.Protocols.GameClient.GameServer.DB_FRIENDRELATION_DATA.RELATIONRANK.COUPLE){
					it.SetIcon(2031);
				}else if(Data.wRelationRank == (int)Solleren.Network.Protocols.GameClient.GameServer.DB_FRIENDRELATION_DATA.RELATIONRANK.SWORNBROTHER){
					it.SetIcon(2030);
				}else{
					it.SetIcon(16);
				}
			}
		}
	}
}
