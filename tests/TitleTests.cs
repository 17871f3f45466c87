using Oblefen.GameData;
using Solleren.Tasks.Base;
using Solleren.Title;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class TitleTests
	{
		public TitleTests() { PlayerLoop.Reset(); }

		static string Text(uint id)
		{
			return _GAMEDATA_<uint, _STRINGDATA_>.GetData(id).pString;
		}

		/// <summary>
		/// A new account skips the invite code, creates two characters in two slots by the page's
		/// steps, is refused a name already taken, deletes the first character after the question
		/// and enters the field with the second.
		/// </summary>
		[Fact]
		public void PlayerCreatesTwoCharactersDeletesOneAndEntersWithTheOther()
		{
			try
			{
				FieldLogin.Start();
				FieldLogin.Login("maker", "pw");
				TitleWnd title = FieldLogin.Title;

				// the invite code page: skip, confirm the skip, the server registers it, OK closes
				InviteCodeTitle invite = title.GetComponentInChildren<InviteCodeTitle>();
				FieldLogin.Touch(invite.m_Page[0].transform.Find("BtnSkip").GetComponent<EZUIButton>());
				FieldLogin.Touch(invite.m_Page[3].transform.Find("BtnSkip").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => invite.m_Page[1].activeSelf);
				FieldLogin.Touch(invite.m_Page[1].transform.Find("BtnOK").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => invite == null);

				FieldLogin.CreateChar("Alder", 0);
				FieldLogin.CreateChar("Birch", 1);
				Assert.Equal("Alder", title.m_CharName[0].Text);
				Assert.Equal("Birch", title.m_CharName[1].Text);
				Assert.Equal("12 / 25", title.m_CharBirthDay[1].Text);

				// the random button draws a name and a birthday; a name another character holds: the
				// check says why and offers only cancel
				FieldLogin.OpenCreation(2);
				FieldLogin.Touch(FieldLogin.TitleButton("m_CreateCharWnd/BtnRandom"));
				Assert.NotEqual(string.Empty, title.m_CreateName.Text);
				Assert.NotEqual(string.Empty, title.m_BtnDay.Text);
				// the face slider's knob dragged to its end shows the last face
				FieldLogin.DragKnob(title.m_CreateCharSlider[0], 1f);
				Assert.Equal("81", title.m_CreateCharSetting[0].Text);
				CommonWndEx check = FieldLogin.CheckName("Alder");
				Assert.Equal(Text(3502), check.GetComponent<EZUIButton>().Text);
				Assert.False(check.m_ButtonConfirm.gameObject.activeSelf);
				FieldLogin.Touch(check.m_ButtonCancel);
				// a free name leads to the guardians: the one picked tells of itself; back to the first page
				PlayerLoop.RunFrame();
				FieldLogin.Touch(FieldLogin.CheckName("Cypress").m_ButtonConfirm);
				FieldLogin.Touch(title.m_RButtonGuardian[1]);
				Assert.Equal(Text(1024), title.m_Msg.Text);
				FieldLogin.Touch(title.m_BtnPreStep);
				FieldLogin.Touch(FieldLogin.TitleButton("m_CreateCharWnd/BtnCancel"));
				Assert.True(title.m_CharListWnd.activeSelf);

				// delete the first after the question
				FieldLogin.Touch(title.m_DeleteButton[0]);
				CommonWnd question = title.m_WarringWnd.GetComponent<CommonWnd>();
				Assert.Equal(Text(1051), question.m_Text.Text);
				PlayerLoop.RunFrame();
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => title.m_CharName[0].Text == "Create Character");
				Assert.Equal("Birch", title.m_CharName[1].Text);

				FieldLogin.Touch(title.m_TargetButton[1]);
				FieldLogin.RunUntil(() => GData.TryGetTask(TaskType.FieldTask) && GData.Self != null);
				Assert.Equal("Birch", GData.Self.DisplayName);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>The system window's change-character button (tapped while the field still loads) leaves the field for the title, which tells the closed link.</summary>
		[Fact]
		public void SystemWindowGoesBackToTheTitle()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Cedar");
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				FieldLogin.Touch(status.m_SystemWnd.transform.Find("BtnChangeCharacter").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => !GData.TryGetTask(TaskType.FieldTask) && GData.TryGetTask(TaskType.DummyTitleTask));
				TitleWnd title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
				FieldLogin.RunUntil(() => title.m_LoginWnd.activeSelf);
				// the closed link is told in the message window
				Assert.Contains(GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>(), w => w.GetComponent<EZUIButton>().Text == Text(3403));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
