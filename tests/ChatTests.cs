using System.Linq;
using Solleren.FieldTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class ChatTests
	{
		public ChatTests() { PlayerLoop.Reset(); }

		/// <summary>The debug button opens the console; a typed command runs and writes into it.</summary>
		[Fact]
		public void DebugConsoleRunsATypedCommand()
		{
			Program.CreateFirstScene();
			PlayerLoop.RunFrame();
			ConsoleGUIController console = GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>();

			FieldLogin.Touch(console.DebugButton);
			Assert.True(console.IsDebugConsoleEnabled);
			console.ConsoleInput.SetInputText("echo hello");
			console.ConsoleInput.Commit();

			string[] lines = console.Console.Text.Split(System.Environment.NewLine);
			Assert.Equal("hello", lines[lines.Length - 2]);
			Assert.Equal("", console.ConsoleInput.Text);
		}

		/// <summary>
		/// A line typed into the chat window and sent goes to the server, filtered, and comes back
		/// into the window's area list; a guild line, with no guild, reaches no one; a whisper chosen
		/// on the channel shortcut reaches only the named player, and its answer shows in the
		/// instant message window; a tap on a speaker's name whispers to it, and the mini chat panel
		/// sends a line typed on the device's keyboard (on the area channel before the window is
		/// first shown).
		/// </summary>
		[Fact]
		public void ChatLinesGoToTheirChannels()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Nia");
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				// the mini chat panel speaks on the area channel before the chat window was ever shown
				ChatWnd mini = status.m_MiniChatWnd;
				FieldLogin.Touch(status.transform.Find("BtnMiniChat").GetComponent<UIButton>());
				mini.m_TextField.SetInputText("hi");
				TouchScreenKeyboard.Type("hi");
				FieldLogin.Touch(mini.transform.Find("BtnSend").GetComponent<UIButton>());
				Assert.Equal((byte)ChatControllerScript.ChatChannel.Area, bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat).type);

				FieldLogin.OpenFromMenu(status, "OpenChatWnd");
				ChatControllerScript chat = status.m_ChatWnd;
				chat.m_inputStr.SetInputText("hello badword");
				FieldLogin.Touch(chat.m_sendInputStr);
				Assert.Equal("", chat.m_inputStr.Text);
				UIScrollList area = chat.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Area];
				FieldLogin.RunUntil(() => area.Count == 2);
				DialogBoxScript line = area.GetItem(1).gameObject.GetComponent<DialogBoxScript>();
				Assert.Equal("Nia", line.m_playerName.Text);
				// the word filter masks a listed word with the mask of its length
				Assert.Equal("hello *******", line.m_playerDialog.Text);
				Assert.Equal("hello *******", bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat).message);

				FieldLogin.Touch(chat.m_channelShortcut);
				FieldLogin.Touch(chat.m_shortcutList.transform.Find("BtnGuild").GetComponent<UIButton>());
				chat.m_inputStr.SetInputText("to the guild");
				FieldLogin.Touch(chat.m_sendInputStr);

				FieldLogin.Touch(chat.m_channelShortcut);
				chat.m_secrectNameStr.OnInput(new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.TAP });
				chat.m_secrectNameStr.SetInputText("Bo");
				FieldLogin.Touch(chat.m_shortcutList.transform.Find("BtnSecret").GetComponent<UIButton>());
				Assert.Equal("Bo", chat.m_channelShortcut.spriteText.Text);
				chat.m_inputStr.SetInputText("psst");
				FieldLogin.Touch(chat.m_sendInputStr);
				ResponseChat whisper = bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat);
				Assert.Equal((byte)ChatControllerScript.ChatChannel.Secret, whisper.type);
				Assert.Equal("psst", whisper.message);

				bo.Send(new RequestChat() { type = whisper.type, pPrivateName = "Nia", message = "yes?" });
				UIScrollList instant = status.m_InstantMsgWnd.m_InstantMsgFrame;
				FieldLogin.RunUntil(() => instant.Count == 2);
				Assert.Equal("To Bo:psst", instant.GetItem(0).gameObject.GetComponent<InstantMsgContainer>().m_TextMsg.Text);
				Assert.Equal("Bo:yes?", instant.GetItem(1).gameObject.GetComponent<InstantMsgContainer>().m_TextMsg.Text);
				Assert.Equal(2, area.Count);
				Assert.Equal(0, chat.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Guild].Count);

				// a tap on the name of a third player's line turns the channel to a whisper to it
				TradeGuildTests.SecondPlayer cy = new TradeGuildTests.SecondPlayer("Cy");
				cy.Send(new RequestChat() { type = (byte)ChatControllerScript.ChatChannel.Area, message = "hi" });
				FieldLogin.RunUntil(() => area.Count == 3);
				FieldLogin.Touch(chat.transform.Find("BtnViewArea").GetComponent<UIButton>());
				FieldLogin.Touch(area.GetItem(2).gameObject.GetComponent<DialogBoxScript>().m_nameBtn);
				Assert.Equal("Cy", chat.m_channelShortcut.spriteText.Text);

				// the mini chat panel: a line typed on the device's keyboard goes to Cy by its whisper
				// button, and by its send button (on the chat's channel, now the whisper)
				foreach (string pButton in new[] { "BtnSendSecret", "BtnSend" })
				{
					int nLines = instant.Count;
					mini.m_TextField.SetInputText("psst " + pButton);
					TouchScreenKeyboard.Type("psst " + pButton);
					FieldLogin.Touch(mini.transform.Find(pButton).GetComponent<UIButton>());
					Assert.Equal("", mini.m_TextField.Text);
					FieldLogin.RunUntil(() => instant.Count == nLines + 1);
					Assert.Equal("To Cy:psst " + pButton, instant.GetItem(nLines).gameObject.GetComponent<InstantMsgContainer>().m_TextMsg.Text);
				}
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The chat window's broadcast line, sent by its button, reaches the whole map: the other
		/// player hears it, and it is in the player's own whole list and its sliding banner.
		/// </summary>
		[Fact]
		public void BroadcastLineReachesTheMap()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Nia");
				FieldLogin.OpenFromMenu(status, "OpenChatWnd");
				ChatControllerScript chat = status.m_ChatWnd;
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				chat.m_boardcastStr.SetInputText("hear ye");
				FieldLogin.Touch(chat.m_sendBoardcast);
				Assert.Equal("", chat.m_boardcastStr.Text);
				ResponseChat heard = bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat);
				Assert.Equal((byte)ChatControllerScript.ChatChannel.Boardcast, heard.type);
				Assert.Equal("hear ye", heard.message);
				UIScrollList whole = chat.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Boardcast];
				FieldLogin.RunUntil(() => whole.Count == 1);
				Assert.Equal("hear ye", whole.GetItem(0).gameObject.GetComponent<DialogBoxScript>().m_playerDialog.Text);
				// the banner is the other box with the line
				FieldLogin.RunUntil(() => Object.FindObjectsOfType(typeof(DialogBoxScript)).Cast<DialogBoxScript>().Count(box => box.m_playerDialog.Text == "hear ye") == 2);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// On the chat line, the channel button held and slid onto the group channel, then the line
		/// typed on the keyboard that opens, speaks to the party (the message frame's arrow raises it a
		/// step, to the full height and back); the talk button speaks on it again;
		/// the room button's second tap opens the menu and the chat window, back on the area channel;
		/// its close button closes it, and the menu's entry opens it again.
		/// </summary>
		[Fact]
		public void ChatLineSpeaksOnTheChannelPicked()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Nia");
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				PartyTests.InviteToParty(status, bo, (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK);
				FieldLogin.RunUntil(() => status.m_GroupWnd.m_Partners != null && status.m_GroupWnd.m_Partners.ContainsKey(bo.m_Character.uID));

				InstantMsgWnd line = status.m_InstantMsgWnd;
				// its arrow button raises the message frame a step, to the full height, then back
				foreach (int nHeight in new[] { 60, 480, 20 })
				{
					FieldLogin.Touch(line.m_BtnDropDown);
					PlayerLoop.RunFrame();
					Assert.Equal(nHeight, line.m_MsgBase.height);
				}
				FieldLogin.Drag(line.m_BtnChannel[1], line.m_BtnChannel[2].transform.position);
				Assert.False(line.m_BtnChannel[2].gameObject.activeSelf);
				TouchScreenKeyboard.Type("with me");
				PlayerLoop.RunFrame();
				UIScrollList group = status.m_ChatWnd.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Group];
				FieldLogin.RunUntil(() => group.Count == 1);
				Assert.Equal("with me", group.GetItem(0).gameObject.GetComponent<DialogBoxScript>().m_playerDialog.Text);
				FieldLogin.Touch(line.m_BtnTalk);
				TouchScreenKeyboard.Type("again");
				ResponseChat heard = bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat);
				Assert.Equal((byte)ChatControllerScript.ChatChannel.Group, heard.type);
				Assert.Equal("with me", heard.message);
				Assert.Equal("again", bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat).message);

				Assert.False(status.m_MenuWnd.activeInHierarchy);
				FieldLogin.Touch(line.m_BtnChannel[0]);
				FieldLogin.Touch(line.m_BtnChannel[0]);
				Assert.True(status.m_MenuWnd.activeInHierarchy && status.m_ChatWnd.gameObject.activeInHierarchy);
				Assert.Equal((byte)ChatControllerScript.ChatChannel.Area, status.m_ChatWnd.GetSpeakChannel());
				FieldLogin.Touch(status.m_ChatWnd.transform.Find("BtnClose").GetComponent<UIButton>());
				PlayerLoop.RunFrame();
				Assert.False(status.m_ChatWnd.gameObject.activeSelf);
				FieldLogin.OpenFromMenu(status, "OpenChatWnd");
				Assert.True(status.m_ChatWnd.gameObject.activeSelf);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The friend window's add button asks for a name: a name no character has is refused, the
		/// other player's is listed with the friends (and, online, in the chat's friend list, whose row
		/// makes it the whisper's target); its name opens the detail panel (its map and guild; offline once it leaves), with the mark button
		/// (marked, it offers to unmark), whose remove button deletes it; the switch button puts it on
		/// the blacklist, where its row's name opens the panel again, whose remove button deletes it.
		/// </summary>
		[Fact]
		public void FriendIsAddedBlacklistedAndDeleted()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Nia");
				TradeGuildTests.SecondPlayer rin = new TradeGuildTests.SecondPlayer("Rin");
				rin.Send(new CMD_CreateGuild() { pGuildName = "Rangers" });
				FieldLogin.OpenFromMenu(status, "OpenFriendGroupWnd");
				FriendGroupWnd friends = status.m_FriendGroupWnd;
				AskName(friends.m_RelationActiveButton, "Nobody");
				AskName(friends.m_RelationActiveButton, "Rin");

				// invite-code row, friends title, friends sublist, blacklist title
				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count == 4);
				Assert.Equal(new[] { "Rin" }, FriendGroupWnd.g_ClientFriendData.Keys);
				// the chat's friend list: the online friend's name picked, a line whispers to it
				FieldLogin.OpenFromMenu(status, "OpenChatWnd");
				ChatControllerScript chat = status.m_ChatWnd;
				FieldLogin.Touch(chat.transform.Find("m_friendList/m_ScrollOutBtn").GetComponent<UIButton>());
				FriendListScript online = chat.GetComponentInChildren<FriendListScript>();
				FieldLogin.Touch(online.m_FScrollList.GetItem(1).gameObject.GetComponent<FriendListContainerScript>().m_playerName);
				chat.m_inputStr.SetInputText("psst");
				FieldLogin.Touch(chat.m_sendInputStr);
				Assert.Equal((byte)ChatControllerScript.ChatChannel.Secret, rin.WaitFor<ResponseChat>(ProtocolID.ResponseChat).type);
				// in again, the friend is still listed
				status = FieldLogin.EnterAgain(status);
				FieldLogin.OpenFromMenu(status, "OpenFriendGroupWnd");
				friends = status.m_FriendGroupWnd;
				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count == 4);
				UIScrollList group = friends.m_FirendGroupList.GetItem(2).gameObject.GetComponent<UIScrollList>();
				Assert.Equal("Rin", group.GetItem(0).gameObject.GetComponentsInChildren<UIButton>(true).Single().Text);
				FieldLogin.Touch(group.GetItem(0).gameObject.GetComponentsInChildren<UIButton>(true).Single());
				FriendDataProc panel = friends.m_CurrnetFriendDataWnd;
				Assert.True(panel.gameObject.activeSelf);
				Assert.Equal("Rin", panel.m_FaceIcon.Text);
				// where the online friend is, and its guild
				Assert.Equal("Starting Village", panel.m_MapPositionContext.Text);
				Assert.Equal("Rangers", panel.m_GuildContext.Text);
				Assert.Equal("Mark", panel.m_MarkButton.Text);
				// marked, its panel opened again offers to unmark it
				FieldLogin.Touch(panel.m_MarkButton);
				FieldLogin.RunUntil(() => FriendGroupWnd.g_ClientFriendData["Rin"].wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.NOTICE_GOODFRIEND);
				group = friends.m_FirendGroupList.GetItem(2).gameObject.GetComponent<UIScrollList>();
				FieldLogin.Touch(group.GetItem(0).gameObject.GetComponentsInChildren<UIButton>(true).Single());
				Assert.Equal("Unmark", panel.m_MarkButton.Text);
				// Rin leaves the game: its panel, opened again, shows it offline, its map unknown
				rin.m_End.CloseConnect();
				FieldLogin.RunUntil(() => FriendGroupWnd.g_ClientFriendData["Rin"].cOnLineStatus == 0);
				group = friends.m_FirendGroupList.GetItem(2).gameObject.GetComponent<UIScrollList>();
				FieldLogin.Touch(group.GetItem(0).gameObject.GetComponentsInChildren<UIButton>(true).Single());
				Assert.Equal("Unknown", panel.m_MapPositionContext.Text);
				FieldLogin.Touch(panel.m_ActionButton2);
				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count == 3);
				Assert.Empty(FriendGroupWnd.g_ClientFriendData);

				AskName(friends.m_RelationSwitchButton, "Rin");
				// invite-code row, friends title, blacklist title, blacklist sublist
				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count == 4 && (group = friends.m_FirendGroupList.GetItem(3).gameObject.GetComponent<UIScrollList>()) != null);
				FieldLogin.Touch(group.GetItem(0).gameObject.GetComponentsInChildren<UIButton>(true).Single());
				FriendDataProc detail = friends.m_CurrnetFriendDataWnd;
				Assert.True(detail.gameObject.activeSelf);
				Assert.Equal("Rin", detail.m_FaceIcon.Text);
				FieldLogin.Touch(detail.m_ActionButton2);

				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count == 3);
				Assert.Empty(FriendGroupWnd.g_ClientFriendData);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>A friend window's button opens the name dialog; the name is typed and confirmed.</summary>
		static void AskName(UIButton button, string pName)
		{
			FieldLogin.Touch(button);
			CommonWnd dialog = Object.FindObjectsOfType(typeof(CommonWnd)).Cast<CommonWnd>().Single(w => w.m_protocol != null);
			PlayerLoop.RunFrame();
			dialog.m_Field.SetInputText(pName);
			FieldLogin.Touch(dialog.m_ButtonConfirm);
			PlayerLoop.RunFrame();
		}
	}
}

