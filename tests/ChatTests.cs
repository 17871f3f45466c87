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
		/// instant message window.
		/// </summary>
		[Fact]
		public void ChatLinesGoToTheirChannels()
		{
			TradeGuildTests.SecondPlayer bo = null;
			try
			{
				MainStatus status = FieldLogin.StartInField("Nia");
				ChatControllerScript chat = status.m_ChatWnd;
				bo = new TradeGuildTests.SecondPlayer("Bo");
				chat.m_inputStr.SetInputText("hello badword");
				FieldLogin.Touch(chat.m_sendInputStr);
				Assert.Equal("", chat.m_inputStr.Text);
				UIScrollList area = chat.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Area];
				FieldLogin.RunUntil(() => area.Count == 1);
				DialogBoxScript line = area.GetItem(0).gameObject.GetComponent<DialogBoxScript>();
				Assert.Equal("Nia", line.m_playerName.Text);
				// the word filter masks a listed word with the mask of its length
				Assert.Equal("hello *******", line.m_playerDialog.Text);
				Assert.Equal("hello *******", bo.WaitFor<ResponseChat>(ProtocolID.ResponseChat).message);

				FieldLogin.Touch(chat.m_channelShortcut);
				FieldLogin.Touch(chat.m_shortcutList.transform.Find("BtnGuild").GetComponent<EZUIButton>());
				chat.m_inputStr.SetInputText("to the guild");
				FieldLogin.Touch(chat.m_sendInputStr);

				FieldLogin.Touch(chat.m_channelShortcut);
				chat.m_secrectNameStr.OnInput(new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.TAP });
				chat.m_secrectNameStr.SetInputText("Bo");
				FieldLogin.Touch(chat.m_shortcutList.transform.Find("BtnSecret").GetComponent<EZUIButton>());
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
				Assert.Equal(1, area.Count);
				Assert.Equal(0, chat.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Guild].Count);
			}
			finally
			{
				if (bo != null) bo.m_End.CloseConnect();
				FieldLogin.Stop();
			}
		}

		/// <summary>The friend window's add button asks for a name; the friend the server adds shows in the friend group.</summary>
		[Fact]
		public void FriendAddedInTheFriendWindowIsListed()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Nia");
				status.OpenFriendGroupWnd();
				FriendGroupWnd friends = status.m_FriendGroupWnd;
				FieldLogin.Touch(friends.m_RelationActiveButton);
				CommonWnd dialog = Object.FindObjectsOfType(typeof(CommonWnd)).Cast<CommonWnd>().Single(w => w.m_protocol != null);
				PlayerLoop.RunFrame();
				dialog.m_Field.SetInputText("Rin");
				FieldLogin.Touch(dialog.m_ButtonConfirm);

				// invite-code row, friends title, friends sublist, blacklist title
				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count == 4);
				Assert.Equal((ushort)FriendGroupWnd.FRIENDRANK.GOODFRIEND, FieldLogin.Server.m_Characters.Values.Single(c => c.pName == "Nia").m_Friends["Rin"]);
				UIScrollList group = friends.m_FirendGroupList.GetItem(2).gameObject.GetComponent<UIScrollList>();
				Assert.Equal("Rin", group.GetItem(0).gameObject.GetComponentsInChildren<EZUIButton>(true).Single().Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}

