using System;
using System.Collections.Generic;
using Solleren.Data;
using Solleren.Tasks.Base;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace Solleren.FieldTasks
{
	/// <summary>
	/// Handlers of the party, guild, friend, chat, mall and invite packets that HandleMessage
	/// passes on: each hands the packet to the window that shows it.
	/// </summary>
	public partial class FieldTask : Task
	{
		/// <summary>
		/// The answer to an invitation the player sent; a refusal is told in chat as a system line.
		/// An accepted one is followed by the party, guild, friend or trade packets themselves.
		/// </summary>
		void HandleMessage_PRT_ResponseTargetAction(PRT_ResponseTargetAction param)
		{
			if (param.cResponse == 0)
			{
				string text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData((uint)STRINGDATA_INDEX.TARGET_ACTION_REFUSED).pString;
				GData.PushMessage(string.Format(text, param.pTargetName), (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_SYSTEM, 0);
			}
		}

		/// <summary>
		/// The guild as the server holds it, sent when it changed since the window's update time:
		/// the window keeps the time, rank powers and members (rank 0 leads) and shows them, one
		/// GuildMember row per member, and the player's own gifts.
		/// </summary>
		void HandleMessage_PRT_GuildInfo(PRT_GuildInfo param)
		{
			GuildWnd wnd = m_StatusObject.m_GuildWnd;
			wnd.m_lUpdateTime = param.lUpdateTime;
			wnd.m_cRankPower = param.cRankPower;
			// each rank's invite (bit 1) and notice (bit 2) toggles show its powers
			for (int i = 0; i < 2; i++)
			{
				wnd.m_TBtnRankPower1[i].SetToggleState((param.cRankPower[0] >> i) & 1);
				wnd.m_TBtnRankPower2[i].SetToggleState((param.cRankPower[1] >> i) & 1);
			}
			wnd.m_GuildName.Text = param.pName;
			wnd.m_Level.Text = param.uLevel.ToString();
			wnd.m_Exp.Text = param.lExp.ToString();
			wnd.m_Bulletin.Text = param.pBulletin;
			wnd.m_MemberNum.Text = param.Members.Length.ToString();

			wnd.m_Members = new SortedList<uint, MemberObj>();
			wnd.m_MemberList.ClearList(true);
			foreach (MemberObj member in param.Members)
			{
				wnd.m_Members[member.uLoginID] = member;
				if (member.cRank == 0)
				{
					wnd.m_LeaderName.Text = member.pName;
				}
				if (GData.Self != null && member.uLoginID == GData.Self.Id)
				{
					wnd.m_cSelfRank = member.cRank;
					wnd.m_SelfExp.Text = member.GuildExp.ToString();
				}

				UnityEngine.GameObject row = GData.dataLoadManager.LoadObjectWithCopy("GuildMember", "Data/GUI/Guild/");
				GuildMember guildMember = row.GetComponent<GuildMember>();
				guildMember.m_MemberObj = member;
				guildMember.UpdateMemberInfo();
				wnd.m_MemberList.AddItem(row);
			}
		}

		/// <summary>
		/// The server sends a party member's status: a member not yet listed gets a partner row.
		/// </summary>
		void HandleMessage_PARTNER_DATA(PARTNER_DATA param)
		{
			m_StatusObject.m_GroupWnd.m_bPartner = true;
			m_StatusObject.m_GroupWnd.UpdatePartner(param);
		}

		/// <summary>
		/// A kick whose target is the player (also a leave) empties the party; a promote makes the
		/// target the leader.
		/// </summary>
		void HandleMessage_PRT_GroupCommand(PRT_GroupCommand param)
		{
			GroupWnd groupWnd = m_StatusObject.m_GroupWnd;
			switch (param.cType)
			{
				case ENCMD_GroupCommand.SERVANT_KICK:
					groupWnd.RemovePartner(param.uTargetLoginID);
					break;
				case ENCMD_GroupCommand.SERVANT_PROMOTE:
					groupWnd.m_uLeaderLoginID = param.uTargetLoginID;
					groupWnd.UpdateInfo();
					break;
			}
		}

		/// <summary>
		/// The master sent the player away: the master leaves the relation list.
		/// </summary>
		void HandleMessage_PRT_MasterCommand(PRT_MasterCommand param)
		{
			if (param.cType == (byte)Oblefen.NetProtocol._ENCMD_ServantCommand_.FOLLOW_KICK)
			{
				m_StatusObject.m_GroupWnd.RemoveRelation(param.uMasterLoginID);
			}
		}

		/// <summary>
		/// The servant left: the servant leaves the relation list.
		/// </summary>
		void HandleMessage_PRT_ServantCommand(PRT_ServantCommand param)
		{
			if (param.cType == (byte)Oblefen.NetProtocol._ENCMD_ServantCommand_.FOLLOW_KICK)
			{
				m_StatusObject.m_GroupWnd.RemoveRelation(param.uServantLoginID);
			}
		}

		/// <summary>
		/// A chat line goes into the chat log, the chat window's list of its channel and, on the
		/// channels WORLD..EVENT (as GData.PushMessage does for notes) and whispers (a received
		/// one, or the player's own as Tell), into the instant message window.
		/// </summary>
		void HandleMessage_PRT_ResponseChat(ResponseChat param)
		{
			ChatInfo info = new ChatInfo();
			info.printtype = param.type;
			info.putname = param.from;
			info.main = param.message;
			info.setCount = -1;
			GData.ChatGUIController.ChatObject.ChatDataAdd(info);
			m_StatusObject.m_ChatWnd.CreateNewDialog(param.from, param.message, param.type);

			if (param.type >= (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_WORLD && param.type <= (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_EVENT
				|| param.type == (byte)ChatControllerScript.ChatChannel.Secret || param.type == (byte)ChatControllerScript.ChatChannel.Tell)
			{
				m_StatusObject.m_InstantMsgWnd.CreateNewDialog(param.from, param.message, (ChatControllerScript.ChatChannel)param.type);
			}
		}

		void HandleMessage_PRT_ResponseNote(ResponseNote param)
		{
			GData.PushMessage(param.uNoteID, param.type, (short)param.actType, param.Params);
		}

		void HandleMessage_PRT_FriendListData(PRT_FRIENDLISTDATA param)
		{
			FriendGroupWnd.ReceivedFriendList(param.AllData);
		}

		void HandleMessage_PRT_FRIENDLISTDATAEXTEND(PRT_FRIENDLISTDATAEXTEND param)
		{
			FriendGroupWnd.ReceivedFriendExtendList(param.AllData);
		}

		/// <summary>
		/// The balance is stored before the shop list, which shows it.
		/// </summary>
		void HandleMessage_PRT_AskForMallStoreStatus(PRT_AskForMallStoreStatus param)
		{
			GData.Self.nCurrentPoint = (int)param.uTotalPointYouHave;
			m_StatusObject.m_MallStore.MallDataRecevied(param.MallItems);
		}

		void HandleMessage_PRT_ResponseVirtualMoney(PRT_ResponseVirtualMoney param)
		{
			GData.Self.nCurrentPoint = param.nCurrentPoint;
			m_StatusObject.m_MallStore.UpdateVirtualPoint();
		}

		/// <summary>
		/// Stamped with the receive time, from which the invitation's limit runs.
		/// </summary>
		void HandleMessage_PRT_RequestPushExInvite(PRT_RequestPushExInvite param)
		{
			ExInviteCollection.ExInviteData data = new ExInviteCollection.ExInviteData();
			data.nIndex = param.nListIndex;
			data.cInviteType = param.cInviteType;
			data.lLimitTime = param.lLimitTime;
			data.lReceiverTime = DateTime.Now.Ticks;
			data.pInviterName = param.pInviterName;
			data.uParam = param.uMapAreaID;
			data.bClearWhenChangeMap = param.bClearWhenChangeMap;
			m_StatusObject.m_ExInviteWnd.ReceviedExInvite(data);
		}

		/// <summary>
		/// How many players used the code and which reward tiers were already taken.
		/// </summary>
		void HandleMessage_M2C_InviteNum(M2C_InviteNum param)
		{
			InviteCodeWnd wnd = m_StatusObject.m_FriendGroupWnd.m_InviteCodeWnd;
			wnd.m_uNumber = param.uNum;
			wnd.m_GiftCountList = new List<uint>(param.uGiftList);
			wnd.UpdateInviteGiftList();
		}

		/// <summary>
		/// A granted reward (cResponse 1) marks its tier as taken.
		/// </summary>
		void HandleMessage_M2C_ResponseInviteGift(M2C_ResponseInviteGift param)
		{
			InviteCodeWnd wnd = m_StatusObject.m_FriendGroupWnd.m_InviteCodeWnd;
			if (param.cResponse == 1 && !wnd.m_GiftCountList.Contains(param.uNumIndex))
			{
				wnd.m_GiftCountList.Add(param.uNumIndex);
			}
			wnd.UpdateInviteGiftList();
		}
	}
}
