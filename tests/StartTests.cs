using System;
using System.Diagnostics;
using System.Threading;
using GameServerStandIn;
using Oblefen.GameData;
using Solleren.Tasks.Base;
using Solleren.Title;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class StartTests
	{
		public StartTests() { PlayerLoop.Reset(); }

		/// <summary>Runs frames until the game got there; the servers answer in real time.</summary>
		static void RunUntil(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 10000)
			{
				PlayerLoop.RunFrame();
				Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>What the widget library sends a button the player touches.</summary>
		static void Touch(EZUIButton button, POINTER_INFO.INPUT_EVENT evt)
		{
			POINTER_INFO ptr = new POINTER_INFO() { evt = evt };
			button.OnInput(ref ptr);
		}

		/// <summary>
		/// The first scene against the servers' stand-in on the ports the client reads: version
		/// check, patch, tables, title; then a player logs in, creates a character and enters with it.
		/// </summary>
		[Fact]
		public void StartLogsInCreatesACharacterAndEntersTheField()
		{
			using (GameServer server = new GameServer())
			using (PatchServer patch = new PatchServer())
			{
				server.Start(GameServer.SIGNIN_PORT, GameServer.LOGIN_PORT, GameServer.MAP_PORT);
				patch.Start(PatchServer.PATCH_PORT);
				// the table load of a fresh process, which LoadXml waits for
				GameData.Instance.m_bLoadXmlEnd = false;

				Program.CreateFirstScene();
				PlayerLoop.RunFrame();
				Assert.Equal("1", _GAMEDATA_<uint, _STRINGDATA_>.GetData(3300).pString);

				RunUntil(() => GData.taskScheduler != null && GData.TryGetTask(TaskType.DummyTitleTask));
				Assert.True(GameData.Instance.m_bLoadXmlEnd);
				Assert.NotNull(GData.PlayerParams);
				TitleWnd title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
				Assert.Equal(8, title.m_IPList.Count);

				// the start button calls StartButtonPush (wired in the window's inspector)
				title.m_Account.Text = "nia";
				title.m_Pwd.Text = "pw";
				title.StartButtonPush();
				RunUntil(() => title.m_CharListWnd.activeSelf);
				Assert.Equal("pw", server.m_Accounts["nia"].pPwd);
				Assert.Equal("Create Character", title.m_CharName[0].Text);

				// an empty slot opens the creation after the prologue, which a held touch skips
				Touch(title.m_CreateButton[0], POINTER_INFO.INPUT_EVENT.TAP);
				RunUntil(() =>
				{
					Touch(title.m_FullBlackWnd, POINTER_INFO.INPUT_EVENT.PRESS);
					return title.m_CreateCharWnd.activeSelf && !title.m_FullBlackWnd.gameObject.activeSelf;
				});
				title.m_CreateName.Text = "Nia";
				title.m_BtnMonth.Text = "12";
				title.m_BtnDay.Text = "25";
				title.CreateChar();
				RunUntil(() => title.m_TargetButton[0].methodToInvoke == "LoginChar1");
				Assert.Equal("Nia", title.m_CharName[0].Text);
				Assert.Equal("12 / 25", title.m_CharBirthDay[0].Text);

				Touch(title.m_TargetButton[0], POINTER_INFO.INPUT_EVENT.TAP);
				RunUntil(() => GData.TryGetTask(TaskType.FieldTask));
				Assert.Single(server.m_MapSessions);

				// GameMainObject.OnDestroy empties the tables; the other tests read them loaded
				PlayerLoop.Reset();
				GameData.Instance.m_bLoadXmlEnd = false;
				GameData.Instance.LoadDataFromXML(1);
				RunUntil(() => GameData.Instance.m_bLoadXmlEnd);
				_QUESTDATA_.InitTakeNarrate();
			}
		}
	}
}
