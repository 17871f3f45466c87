using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using Solleren.FieldTasks;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class TradeGuildTests
	{
		public TradeGuildTests() { PlayerLoop.Reset(); }

		static MainStatus Status()
		{
			return ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject;
		}

		/// <summary>
		/// The guild menu offers to create one (its dialog's cancel closes it); the named guild then
		/// shows in the guild window with the player leading it (its close button closes it), another
		/// player invited from the window joins its member list, a potion bought at the merchant and
		/// given on the donation page goes to the guild's experience (and shows in the giver's row of
		/// the member page, where the other member is then kicked), the leader's page sets the kick
		/// time, the logo, public and auto-join, and the ranks' powers, which show again after the
		/// player leaves for the title and enters again; the leader disbands it.
		/// </summary>
		[Fact]
		public void PlayerCreatesAGuildInvitesAMemberAndContributes()
		{
			try
			{
				FieldLogin.Start();
				FieldLogin.EnterField("Gil");
				ItemsJobTests.BuyAtMerchant((30001001, 3));
				MainStatus status = Status();
				GuildWnd guild = status.m_GuildWnd;

				// the dialog's cancel closes it; opened again, the name is typed and sent
				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");
				CommonWnd dialog = GData.gameMainObject.guiController.guiCamera.GetComponentInChildren<CommonWnd>();
				Assert.Equal("Name of the new guild (1 to 16 letters)", dialog.m_Text.Text);
				Assert.Equal("OK", dialog.m_ButtonConfirm.Text);
				FieldLogin.Touch(dialog.m_ButtonCancel);
				PlayerLoop.RunFrame();
				Assert.Null(GData.gameMainObject.guiController.guiCamera.GetComponentInChildren<CommonWnd>());
				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");
				dialog = GData.gameMainObject.guiController.guiCamera.GetComponentInChildren<CommonWnd>();
				dialog.m_Field.SetInputText("Knights");
				dialog.m_Field.Commit();
				FieldLogin.Touch(dialog.m_ButtonConfirm);
				FieldLogin.RunUntil(() => guild.m_GuildName.Text == "Knights");

				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");
				Assert.True(guild.IsVisible());
				Assert.Equal("Gil", guild.m_LeaderName.Text);
				GuildMember row = guild.m_MemberList.GetItem(0).gameObject.GetComponent<GuildMember>();
				Assert.Equal("Gil", row.m_MemberName.Text);
				Assert.Equal("Guild master", row.m_Rank.Text);
				FieldLogin.Touch(guild.transform.Find("BtnClose").GetComponent<UIButton>());
				Assert.False(guild.IsVisible());
				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");

				SecondPlayer bo = new SecondPlayer("Bo");
				FieldLogin.Touch(guild.m_BtnInvite.GetComponent<UIButton>());
				CommonWnd invite = GameObject.Find("CommonWndTextField").GetComponent<CommonWnd>();
				invite.m_Field.SetInputText("Bo");
				invite.m_Field.Commit();
				FieldLogin.Touch(invite.m_ButtonConfirm);
				bo.WaitFor(ProtocolID.PRT_RequestTargetAction);
				bo.Send(new CMD_ResponseTargetAction() { cResponse = (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK });
				FieldLogin.RunUntil(() => guild.m_MemberList.Count == 2);
				Assert.Equal("2", guild.m_MemberNum.Text);

				// the donation page lists the potions bought; one batch is given
				FieldLogin.Touch(guild.m_BtnContribution.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => guild.m_ListContribution.Count == 1);
				GuildContribution potion = guild.m_ListContribution.GetItem(0).gameObject.GetComponent<GuildContribution>();
				Assert.Equal("Red Potion", potion.m_ItemName.Text);
				FieldLogin.Touch(potion.transform.Find("BtnIncrease").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => guild.m_ContributionExp.Text == "5");
				// its knob dragged back gives none, the button one batch again
				FieldLogin.DragKnob(potion.m_Slider, 0f);
				FieldLogin.RunUntil(() => guild.m_ContributionExp.Text == "0");
				FieldLogin.Touch(potion.transform.Find("BtnIncrease").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => guild.m_ContributionExp.Text == "5");
				FieldLogin.Touch(guild.transform.Find("BtnSendContribution").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => guild.m_Exp.Text == "5");
				Assert.Equal(2u, ItemWnd.GetItemTotalCount(potion.m_ItemData.id));
				// the member page: the giver's row (and the window's own count) shows its gift; Bo's row
				// picked and kicked, once the question is answered
				FieldLogin.Touch(guild.transform.Find("BtnPage2").GetComponent<UIButton>());
				Assert.Equal("5", guild.m_MemberList.GetItem(0).gameObject.GetComponent<GuildMember>().m_Exp.Text);
				Assert.Equal("5", guild.m_SelfExp.Text);
				FieldLogin.Touch(guild.m_MemberList.GetItem(1).gameObject.GetComponent<GuildMember>().m_ToggleBtn);
				FieldLogin.Touch(guild.m_BtnKick.GetComponent<UIButton>());
				CommonWnd question = GameObject.Find("CommonWndAlternative").GetComponent<CommonWnd>();
				Assert.Equal("Kick the chosen members?", question.m_Text.Text);
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => guild.m_MemberList.Count == 1);

				// the leader's page: a kick time picked from its list, a logo from the logo menu; each
				// changes the guild, whose news comes back
				FieldLogin.Touch(guild.transform.Find("BtnPage3").GetComponent<UIButton>());
				FieldLogin.Touch(guild.m_BtnAutoKick);
				UIScrollList kickTimes = guild.m_BtnAutoKick.GetComponentInChildren<UIScrollList>();
				Assert.Equal("15 days away", kickTimes.GetItem(2).Text);
				long lUpdate = guild.m_lUpdateTime;
				FieldLogin.Touch((UIListItem)kickTimes.GetItem(2));
				FieldLogin.RunUntil(() => guild.m_lUpdateTime != lUpdate);
				Assert.Null(guild.m_BtnAutoKick.GetComponentInChildren<UIScrollList>());
				FieldLogin.Touch(guild.m_BtnChangeLogo.GetComponent<UIButton>());
				Assert.True(guild.m_WndLogoMenu.activeSelf);
				lUpdate = guild.m_lUpdateTime;
				FieldLogin.Touch(guild.m_WndLogoMenu.transform.Find("Logo5").GetComponent<UIButton>());
				Assert.False(guild.m_WndLogoMenu.activeSelf);
				FieldLogin.RunUntil(() => guild.m_lUpdateTime != lUpdate);
				// public and auto-join go with the kick time; the deputies may invite, the members edit the notice
				Transform leader = guild.m_WndLeader.transform;
				foreach (string toggle in new[] { "BtnPublic", "BtnAutoJoin", "BtnRank1Invite", "BtnRank2Notice" })
					FieldLogin.Touch(leader.Find(toggle).GetComponent<UIStateToggleBtn>());
				FieldLogin.RunUntil(() => FieldLogin.Server.m_Guilds[0].lSetting == (1 | 2 | 2 << 2) && guild.m_cRankPower[1] == 2);
				Assert.Equal(1, guild.m_cRankPower[0]);

				// back to the title from the system window and in again: the leader's page shows the ranks' powers
				status = FieldLogin.EnterAgain(status);
				FieldLogin.RunUntil(() => status.m_GuildWnd.m_GuildName.Text == "Knights");
				guild = status.m_GuildWnd;
				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");
				FieldLogin.Touch(guild.transform.Find("BtnPage3").GetComponent<UIButton>());
				Assert.Equal(new[] { 1, 0 }, guild.m_TBtnRankPower1.Select(toggle => toggle.StateNum));
				Assert.Equal(new[] { 0, 1 }, guild.m_TBtnRankPower2.Select(toggle => toggle.StateNum));

				// the leader disbands it, once the question is answered
				FieldLogin.Touch(guild.transform.Find("BtnPage1").GetComponent<UIButton>());
				FieldLogin.Touch(guild.m_BtnDisband.GetComponent<UIButton>());
				question = GameObject.Find("CommonWndAlternative").GetComponent<CommonWnd>();
				Assert.Equal("Disband the guild?", question.m_Text.Text);
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => guild.m_MemberList.Count == 0 && guild.m_GuildName.Text == "");
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// Another player's guild invitation is accepted in its dialog (its leader, once gone, is not
		/// in the chat's online list); the guild window then shows
		/// the player as a member (with no tab of the leader's page), and its leave button, once the question is answered, takes the
		/// player out.
		/// </summary>
		[Fact]
		public void PlayerJoinsAnotherPlayersGuildAndLeavesIt()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Gil");
				GuildWnd guild = status.m_GuildWnd;
				SecondPlayer bo = new SecondPlayer("Bo");
				bo.Send(new CMD_CreateGuild() { pGuildName = "Rangers" });
				bo.WaitFor(ProtocolID.PRT_GuildInfo);
				bo.Send(new CMD_RequestTargetActionByName() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.GUILD_INVITE, pTargetName = "Gil" });
				CommonWnd invite = null;
				FieldLogin.RunUntil(() => (invite = Array.Find(GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>(), w => w.m_Text.Text == "Bo invites you into the guild Rangers.")) != null);
				FieldLogin.Touch(invite.m_ButtonConfirm);
				FieldLogin.RunUntil(() => guild.m_GuildName.Text == "Rangers" && guild.m_MemberList.Count == 2);
				// Bo leaves the game: the chat's list of those online, opened, holds its two titles alone
				bo.m_End.CloseConnect();
				FieldLogin.RunUntil(() => guild.m_Members[bo.m_Character.uID].lLogoutTime > 0);
				FieldLogin.OpenFromMenu(status, "OpenChatWnd");
				FieldLogin.Touch(status.m_ChatWnd.transform.Find("m_friendList/m_ScrollOutBtn").GetComponent<UIButton>());
				Assert.Equal(2, status.m_ChatWnd.GetComponentInChildren<FriendListScript>().m_FScrollList.Count);

				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");
				Assert.Equal("Bo", guild.m_LeaderName.Text);
				Assert.True(guild.m_BtnLeave.activeSelf);
				Assert.False(guild.m_BtnDisband.activeSelf);
				// a member has no leader's page
				Assert.False(guild.transform.Find("BtnPage3").gameObject.activeSelf);
				FieldLogin.Touch(guild.m_BtnLeave.GetComponent<UIButton>());
				CommonWnd question = GameObject.Find("CommonWndAlternative").GetComponent<CommonWnd>();
				Assert.Equal("Leave the guild?", question.m_Text.Text);
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => guild.m_MemberList.Count == 0 && guild.m_GuildName.Text == "");
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// Another player of the map (a second client speaking the protocol) asks the player to
		/// trade, who accepts in the invitation's dialog; the player looks at an item of the bag (its
		/// information closes from a tap on it) and drags it onto the trade and offers 100 gold by the
		/// gold dialog's slider, the other offers a stack of its
		/// own; both confirm and the offers change bags.
		/// </summary>
		[Fact]
		public void PlayerTradesAnItemAndGoldWithAnotherPlayer()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ann");
				TradeWnd trade = status.m_TradeWnd;
				SecondPlayer bo = new SecondPlayer("Bo");
				DB_ITEM_DATA boStack = bo.m_Character.Pack()[27];
				uint uBoGold = bo.m_Character.Pack()[Character.GOLD_SLOT].uItemCount;

				bo.Send(new CMD_RequestTargetActionByName() { cType = 0, pTargetName = "Ann" });
				CommonWnd invite = null;
				FieldLogin.RunUntil(() => (invite = Array.Find(GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>(), w => w.m_cType == (byte)ALL_DEFINE.fromGG.TRADE_INVITE)) != null);
				FieldLogin.Touch(invite.m_ButtonConfirm);
				FieldLogin.RunUntil(() => trade.gameObject.activeInHierarchy && trade.m_TargetName.Text == "Bo");

				// the bag's first item (slot 26) pressed, dragged onto the own trade slots and let go there
				TradeButton bagSlot = Array.Find(trade.GetComponentsInChildren<TradeButton>(true), b => b.m_OwnerType == TradeButton.OWNERWND.ITEMWND && b.m_Slot == 0);
				uint uGiven = bagSlot.m_Item.GetItemDBData().uItemID;
				// tapped, it shows in the information panel, which a tap on it closes
				FieldLogin.Touch(bagSlot.m_Icon);
				Assert.Equal(bagSlot.m_Item.GetItemName(), trade.m_ItemInfoWnd.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemName.Text);
				FieldLogin.Touch(trade.m_ItemInfoWnd.GetComponent<UIButton>());
				Assert.False(trade.m_ItemInfoWnd.gameObject.activeSelf);
				FieldLogin.Touch(bagSlot.m_Icon, POINTER_INFO.INPUT_EVENT.PRESS);
				Vector3 target = trade.m_SelfItems[0].transform.position;
				bagSlot.m_Icon.OnInput(new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.DRAG, ray = new Ray(target - Vector3.forward * 10.0f, Vector3.forward) });
				FieldLogin.Touch(bagSlot.m_Icon, POINTER_INFO.INPUT_EVENT.RELEASE_OFF);
				FieldLogin.Touch(trade.transform.Find("BtnGold").GetComponent<UIButton>());
				FieldLogin.DragKnob(trade.m_TradeConfirmWnd.m_Slider, 0.1f);
				Assert.Equal("Offer gold / 100G", trade.m_TradeConfirmWnd.m_Slider.Text);
				FieldLogin.Touch(trade.m_TradeConfirmWnd.m_InTradeButton);
				bo.Send(new CMD_RequestPushTradeData() { DBItemData = boStack });
				FieldLogin.RunUntil(() => trade.m_SelfItems[0].m_Item.GetItemDBData() != null && trade.m_TargetItems[0].m_Item.GetItemDBData() != null && trade.m_uCurrentGiveMoney == 100);

				FieldLogin.Touch(trade.m_SelfConfirm);
				bo.WaitFor(ProtocolID.PRT_RequestTradeConfirm);
				bo.Send(new CMD_RequestTradeConfirm() { bCancelAll = false });
				FieldLogin.RunUntil(() => !trade.gameObject.activeInHierarchy && ItemWnd.GetItemTotalCount(boStack.uItemID) == 2 * boStack.uItemCount);

				Assert.Equal(0u, ItemWnd.GetItemTotalCount(uGiven));
				Assert.Equal(2, bo.m_Character.Items().Count(item => item.uItemID == uGiven));
				Assert.DoesNotContain(bo.m_Character.Items(), item => item.uItemID == boStack.uItemID);
				Assert.Equal(uBoGold + 100, bo.m_Character.Pack()[Character.GOLD_SLOT].uItemCount);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// Another player in the map, on a device of its own: its login, a character made with the
		/// player's job and looks, the entry and the map login, all over the protocol. FieldLogin.Stop
		/// closes its connection.
		/// </summary>
		internal sealed class SecondPlayer
		{
			public readonly TcpEndPoint m_End = new TcpEndPoint();
			public readonly Character m_Character;
			readonly List<ProtocolID> m_Received = new List<ProtocolID>();
			readonly List<byte[]> m_Bodies = new List<byte[]>();

			public SecondPlayer(string pName) : this(pName, true) { }

			/// <summary>With bEnter false the device stays at its title, logged in.</summary>
			public SecondPlayer(string pName, bool bEnter)
			{
				FieldLogin.Others.Add(m_End);
				m_End.BinaryReceived += (s, e) => { m_Received.Add(ProtocolBase.UnpackProtocolID(e.binary)); m_Bodies.Add(e.binary); };
				Connect(FieldLogin.Server.LoginPort);
				Send(new RequestLogin() { pAccount = pName.ToLowerInvariant(), pPwd = "pw" });
				WaitFor(ProtocolID.ResponseLogin);
				if (!bEnter) return;
				Character first = FieldLogin.Server.m_Characters.Values.First();
				Send(new RequestCreateChar() { cCharIndex = 0, pName = pName, cJob = first.cJob, cPic = (byte)first.aAvaBase[0], cHairStyle = (byte)first.aAvaBase[1], uHairColor = first.aAvaBase[2], cMonth = 1, cDay = 1 });
				WaitFor(ProtocolID.ResponseCreateChar);
				Send(new RequestEntryArea() { cCharIndex = 0 });
				WaitFor(ProtocolID.ResponseEntryArea);
				m_End.CloseConnect();
				m_Character = FieldLogin.Server.m_Accounts[pName.ToLowerInvariant()].aSlot[0];
				Connect(FieldLogin.Server.MapPort);
				Send(new RequestMapLogin() { login_id = m_Character.uID });
				WaitFor(ProtocolID.ResponseMapLogin);
				// its field is up: the others of the zone see it
				Send(new SendInitializedField());
			}

			void Connect(ushort wPort)
			{
				bool bConnected = false;
				EventHandler<ConnectedEventArgs> connected = (s, e) => bConnected = e.result == ConnectedResult.Success;
				m_End.Connected += connected;
				m_End.StartConnect(GameServer.HOST, wPort, 5000);
				FieldLogin.RunUntil(() => { m_End.Think(); return bConnected; });
				m_End.Connected -= connected;
			}

			public void Send(ProtocolBase protocol)
			{
				Assert.Equal(NetworkError.Success, m_End.SendProtocol(protocol));
			}

			/// <summary>Runs the game's frames until this client received that protocol.</summary>
			public void WaitFor(ProtocolID id)
			{
				WaitFor<ProtocolBase>(id);
			}

			/// <summary>Runs the game's frames until this client received that protocol; the first one received.</summary>
			public T WaitFor<T>(ProtocolID id) where T : ProtocolBase, new()
			{
				int index = -1;
				FieldLogin.RunUntil(() => { m_End.Think(); index = m_Received.IndexOf(id); return index >= 0; });
				T protocol = new T();
				protocol.Unpack(m_Bodies[index]);
				m_Received.RemoveAt(index);
				m_Bodies.RemoveAt(index);
				return protocol;
			}
		}
	}
}
