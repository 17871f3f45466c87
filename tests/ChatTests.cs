using System.Linq;
using Solleren.FieldTasks;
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

		/// <summary>A line typed into the chat window and sent goes to the server, filtered, and comes back into the window's area list.</summary>
		[Fact]
		public void ChatLineComesBackIntoTheChatWindow()
		{
			try
			{
				ChatControllerScript chat = FieldLogin.StartInField("Nia").m_ChatWnd;
				chat.m_inputStr.SetInputText("hello badword");
				FieldLogin.Touch(chat.m_sendInputStr);
				Assert.Equal("", chat.m_inputStr.Text);
				UIScrollList area = chat.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Area];
				FieldLogin.RunUntil(() => area.Count == 1);
				DialogBoxScript line = area.GetItem(0).gameObject.GetComponent<DialogBoxScript>();
				Assert.Equal("Nia", line.m_playerName.Text);
				// the word filter masks a listed word with the mask of its length
				Assert.Equal("hello *******", line.m_playerDialog.Text);
			}
			finally
			{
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
				FieldLogin.OpenFromMenu(status, "OpenFriendGroupWnd");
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

