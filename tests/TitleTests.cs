using System.Linq;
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
		/// steps, is refused a name already taken and enters the field with the first; the system
		/// window's change-character brings the account's list back with no login typed, where the
		/// first is deleted after the question and the second enters; back to the main menu is the
		/// login page.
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
				FieldLogin.Touch(invite.m_Page[0].transform.Find("BtnSkip").GetComponent<UIButton>());
				FieldLogin.Touch(invite.m_Page[3].transform.Find("BtnSkip").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => invite.m_Page[1].activeSelf);
				FieldLogin.Touch(invite.m_Page[1].transform.Find("BtnOK").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => invite == null);

				FieldLogin.CreateChar("Alder", 0);
				// no slider touched, the first open's random look is kept (hair colours from a fifth of
				// their sliders up) and is the one created: the list shows its face
				Assert.All(title.m_CreateCharSetting.Skip(2), s => Assert.InRange(int.Parse(s.Text), 51, 255));
				Assert.Equal(400 + uint.Parse(title.m_CreateCharSetting[0].Text), title.m_CharPic[0].m_nIcon);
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
				Assert.Equal(Text(3502), check.GetComponent<UIButton>().Text);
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

				// in the field with the first, change character: the account's list, no login typed
				FieldLogin.SelectChar();
				title = FieldLogin.LeaveField(FieldLogin.InField(), "BtnChangeCharacter");
				FieldLogin.RunUntil(() => title.m_CharListWnd.activeSelf);
				Assert.Equal("Alder", title.m_CharName[0].Text);

				// delete the first after the question
				FieldLogin.Touch(title.m_DeleteButton[0]);
				CommonWnd question = title.m_WarringWnd.GetComponent<CommonWnd>();
				Assert.Equal(Text(1051), question.m_Text.Text);
				PlayerLoop.RunFrame();
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => title.m_CharName[0].Text == "Create Character");
				// the emptied slot's button (DeleteChar on an empty slot) opens the creation
				Assert.Equal("Create", title.m_DeleteButton[0].Text);
				Assert.Equal("Birch", title.m_CharName[1].Text);

				FieldLogin.Touch(title.m_TargetButton[1]);
				FieldLogin.RunUntil(() => GData.TryGetTask(TaskType.FieldTask) && GData.Self != null);
				Assert.Equal("Birch", GData.Self.DisplayName);

				// back to the main menu: the login page, with no warning of a closed link
				title = FieldLogin.LeaveField(FieldLogin.InField(), "BtnBackMainMenu");
				PlayerLoop.RunFrames(10);
				Assert.True(title.m_LoginWnd.activeSelf && title.m_StartButton.activeSelf && !title.m_CharListWnd.activeSelf);
				Assert.Empty(Object.FindObjectsOfType(typeof(CommonWnd)));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>With the servers stopped, the system window's change-character (tapped while the field still loads) ends on the title with its warning.</summary>
		[Fact]
		public void SystemWindowGoesBackToTheTitle()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Cedar");
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				FieldLogin.Server.Dispose();
				FieldLogin.Touch(status.m_SystemWnd.transform.Find("BtnChangeCharacter").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => !GData.TryGetTask(TaskType.FieldTask) && GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>().Any(w => w.GetComponent<UIButton>().Text == "Entry is not ready!"));
				Assert.True(((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>().m_StartButton.activeSelf);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
