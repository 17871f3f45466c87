using System;
using System.Collections.Generic;
using System.IO;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class HudTests
	{
		public HudTests() { PlayerLoop.Reset(); }

		static bool Shown<T>(Component root) where T : Component
		{
			return root.GetComponentInChildren<T>() != null;
		}

		/// <summary>From the field, the menu button opens the menu and each of its entries opens its window (the bag, skill, quest, friend and settings windows close from their close buttons); so do the news panel's rows.</summary>
		[Fact]
		public void EachMenuEntryOpensItsWindow()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Hud");
				StringWriter errors = FieldLogin.KeepErrors();
				Transform gui = GData.gameMainObject.guiController.guiCamera.transform;
				Dictionary<string, Func<bool>> opened = new Dictionary<string, Func<bool>>()
				{
					{ "OpenAttribWnd", () => status.n_AttribWnd != null },
					{ "OpenItemWnd", () => status.m_ItemWnd.gameObject.activeSelf },
					{ "OpenEquipmentWnd", () => status.m_EquipmentWnd.gameObject.activeSelf },
					{ "OpenVItemWnd", () => Shown<VItemWnd>(status) },
					{ "OpenSkillWnd", () => status.m_SkillWnd.gameObject.activeSelf },
					{ "OpenQuestWnd", () => status.m_QuestWnd.gameObject.activeSelf },
					{ "OpenQuestRecommendWnd", () => status.m_QuestRecommendWnd.gameObject.activeSelf || status.m_QuestProgress.gameObject.activeSelf },
					{ "OpenMapWnd", () => Shown<MapWnd>(status) },
					{ "OpenMonsterLibraryWnd", () => Shown<MonsterLibrary>(status) },
					{ "OpenSubsetWnd", () => status.m_SubsetWnd.gameObject.activeSelf },
					{ "OpenActionWnd", () => status.m_ActionWnd.activeSelf },
					{ "OpenEmotWnd", () => status.m_EmotWnd.activeSelf },
					{ "OpenChatWnd", () => status.m_ChatWnd.gameObject.activeSelf },
					{ "OpenInstantMsgWnd", () => status.m_InstantMsgWnd.gameObject.activeSelf },
					{ "OpenFriendGroupWnd", () => status.m_FriendGroupWnd.gameObject.activeSelf },
					// no guild yet: the create-guild dialog opens
					{ "OpenGuildWnd", () => gui.GetComponentInChildren<CommonWnd>() != null },
					{ "TryAskForMallStore", () => status.m_MallStore.gameObject.activeSelf },
					{ "OpenHelpWnd", () => Shown<HelpWnd>(status) },
					{ "OpenSystemWnd", () => status.m_SystemWnd.gameObject.activeSelf },
				};
				// these windows close from their own close button
				Dictionary<string, Component> closed = new Dictionary<string, Component>()
				{
					{ "OpenItemWnd", status.m_ItemWnd }, { "OpenSkillWnd", status.m_SkillWnd }, { "OpenQuestWnd", status.m_QuestWnd },
					{ "OpenFriendGroupWnd", status.m_FriendGroupWnd }, { "OpenSystemWnd", status.m_SystemWnd },
				};
				Assert.False(status.m_ChatWnd.gameObject.activeInHierarchy);
				foreach (KeyValuePair<string, Func<bool>> entry in opened)
				{
					FieldLogin.OpenFromMenu(status, entry.Key);
					FieldLogin.RunUntil(entry.Value);
					if (!closed.TryGetValue(entry.Key, out Component wnd)) continue;
					FieldLogin.Touch(wnd.transform.Find("BtnClose").GetComponent<UIButton>());
					PlayerLoop.RunFrame();
					Assert.False(wnd.gameObject.activeSelf, entry.Key);
				}
				Assert.Equal(opened.Count, status.m_MenuScroll.Count);
				FieldLogin.Touch(status.m_StatusMenuBtn);
				Assert.False(status.m_MenuWnd.activeSelf);

				// the news tells of the new job's skill point; its row opens the skill window
				FieldLogin.Touch(status.m_NewsBtn);
				FieldLogin.Touch(status.m_NewsWnd.m_SkillNumber.GetComponent<UIButton>());
				Assert.True(status.m_SkillWnd.gameObject.activeSelf);
				// and of the attribute points: that row opens the attribute window at its point page
				FieldLogin.Touch(status.m_NewsWnd.m_AttNumber.GetComponent<UIButton>());
				PlayerLoop.RunFrame();
				Assert.True(status.n_AttribWnd.m_PointPage.activeInHierarchy);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// With no servers the version check's connect fails: the warning says so, once, and closes
		/// from its button, leaving none.
		/// </summary>
		[Fact]
		public void WarningWindowClosesFromItsButton()
		{
			try
			{
				GameData.Instance.m_bLoadXmlEnd = false;
				Program.CreateFirstScene();
				FieldLogin.RunUntil(() => GameObject.Find("WarningWnd") != null);
				CommonWnd warning = GameObject.Find("WarningWnd").GetComponent<CommonWnd>();
				Assert.Equal("The connection to the server failed. Please try again.", warning.GetComponent<UIButton>().Text);
				FieldLogin.Touch(warning.m_ButtonConfirm);
				PlayerLoop.RunFrame();
				Assert.True(warning == null);
				PlayerLoop.RunFrames(10);
				Assert.Null(GameObject.Find("WarningWnd"));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The menu's action window: each invite button makes the next tap on another player's avatar
		/// invite it (the avatar shows which); the party's, tapped on, is accepted. Its exit button
		/// leaves the game: the other player sees the avatar go.
		/// </summary>
		[Fact]
		public void ActionWindowInvitesAndExits()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Eve");
				StringWriter errors = FieldLogin.KeepErrors();
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				PartyTests.TapAvatar(bo);
				FieldLogin.OpenFromMenu(status, "OpenActionWnd");
				Transform action = status.m_ActionWnd.transform;
				Solleren.FieldTasks.FieldTask field = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
				FilController avatar = ((Solleren.Characters.NPCCharacter)field.NPCObjectList.FindById(bo.m_Character.uID)).CharacterController;
				Dictionary<string, FilController.TouchTipType> invites = new Dictionary<string, FilController.TouchTipType>()
				{
					{ "BtnFriend", FilController.TouchTipType.FriendTip },
					{ "BtnGuild", FilController.TouchTipType.GuildTip },
					{ "BtnTrade", FilController.TouchTipType.TradeTip },
					{ "BtnGroup", FilController.TouchTipType.GroupTip },
				};
				foreach (KeyValuePair<string, FilController.TouchTipType> invite in invites)
				{
					FieldLogin.Touch(action.Find(invite.Key).GetComponent<UIButton>());
					PlayerLoop.RunFrame();
					Assert.Equal(invite.Value, avatar.m_TouchTip);
				}
				PartyTests.TapAvatar(bo);
				Assert.Equal((byte)ALL_DEFINE.REQUEST_TYPE.TEAM, bo.WaitFor<PRT_RequestTargetAction>(ProtocolID.PRT_RequestTargetAction).cType);
				bo.Send(new CMD_ResponseTargetAction() { cResponse = (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK });
				FieldLogin.RunUntil(() => status.m_GroupWnd.m_Partners != null && status.m_GroupWnd.m_Partners.ContainsKey(bo.m_Character.uID));

				// the guardian's and the catch skill wait for the tap on their target: the guardian's
				// (the first chosen at creation) hits a slime tapped then, once the player has walked near it
				Solleren.Characters.NPCCharacter slime = FieldTests.Monster(field, 1);
				FieldLogin.WalkUntilShown(() => slime.GetPosition());
				FieldLogin.Touch(action.Find("BtnGuardian").GetComponent<UIButton>());
				Assert.Equal("Guardian of Fire", field.FocusMagic.pName);
				FieldLogin.TapOn(() => slime.GetPosition());
				FieldLogin.RunUntil(() => slime.IsDead() && FieldTests.Shown("-100"));
				FieldLogin.Touch(action.Find("BtnCatch").GetComponent<UIButton>());
				Assert.Equal("Catch", field.FocusMagic.pName);

				FieldLogin.Touch(action.Find("BtnExit").GetComponent<UIButton>());
				bo.WaitFor(ProtocolID.PushCharacterDepop);
				Assert.Equal("", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A plain message's OK answers no invitation: a party invitation that comes while the new
		/// guild dialog's refusal shows gives way to it and goes unanswered, until it lapses and its
		/// asker is told no; the same player's next invitation shows its dialog, whose OK forms the party.
		/// </summary>
		[Fact]
		public void UnansweredInvitationLapsesAndTheNextIsAccepted()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Dee");
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				Transform gui = GData.gameMainObject.guiController.guiCamera.transform;
				UIScrollList area = status.m_ChatWnd.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Area];
				FieldLogin.OpenFromMenu(status, "OpenGuildWnd");
				FieldLogin.RunUntil(() => gui.GetComponentInChildren<CommonWnd>() != null);
				FieldLogin.Touch(gui.GetComponentInChildren<CommonWnd>().m_ButtonConfirm);
				CommonWnd message = null;
				FieldLogin.RunUntil(() => (message = gui.GetComponentInChildren<CommonWnd>()) != null && message.m_cType == 0);
				Assert.Equal(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3031).pString, message.GetComponent<UIButton>().Text);

				bo.Send(new CMD_RequestTargetAction() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE, target = GData.Self.Id });
				bo.Send(new RequestChat() { type = (byte)ChatControllerScript.ChatChannel.Area, message = "join us" });
				FieldLogin.RunUntil(() => area.Count == 1);
				PlayerLoop.RunFrame();
				Assert.Equal(message, gui.GetComponentInChildren<CommonWnd>());
				FieldLogin.Touch(message.m_ButtonConfirm);
				Assert.Equal((byte)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL, bo.WaitFor<PRT_ResponseTargetAction>(ProtocolID.PRT_ResponseTargetAction).cResponse);

				bo.Send(new CMD_RequestTargetAction() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE, target = GData.Self.Id });
				CommonWnd invite = null;
				FieldLogin.RunUntil(() => (invite = gui.GetComponentInChildren<CommonWnd>()) != null && invite.m_cType == (byte)ALL_DEFINE.REQUEST_TYPE.TEAM);
				FieldLogin.Touch(invite.m_ButtonConfirm);
				FieldLogin.RunUntil(() => status.m_GroupWnd.m_Partners != null && status.m_GroupWnd.m_Partners.ContainsKey(bo.m_Character.uID));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
