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
	/// <summary>
	/// The way into the field as a player takes it, shared by the tests: Start() starts the servers'
	/// stand-in in-process and the first scene up to the title; EnterField logs in, creates a
	/// character and enters the field with it; Stop() ends the servers and leaves the tables loaded.
	/// </summary>
	public static class FieldLogin
	{
		public static GameServer Server;
		public static PatchServer Patch;
		public static TitleWnd Title;

		/// <summary>Runs frames until the game got there; the servers answer in real time.</summary>
		public static void RunUntil(Func<bool> done, int ms = 10000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < ms)
			{
				PlayerLoop.RunFrame();
				Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>What the widget library sends a button (or radio button) the player touches.</summary>
		public static void Touch(AutoSpriteControlBase button, POINTER_INFO.INPUT_EVENT evt = POINTER_INFO.INPUT_EVENT.TAP)
		{
			POINTER_INFO ptr = new POINTER_INFO() { evt = evt };
			button.OnInput(ref ptr);
		}

		/// <summary>
		/// Opens a window of the field as the player does: the status panel's menu button is touched,
		/// then the menu's entry whose handler is the one named. INTERIM: until the menu's view holds
		/// its entries, this sends the handler's name to the panel as the entry would.
		/// </summary>
		public static void OpenFromMenu(MainStatus status, string handler)
		{
			status.gameObject.SendMessage(handler, null);
			PlayerLoop.RunFrame();
		}

		/// <summary>The servers' stand-in and the first scene: version check, patch, tables, title.</summary>
		public static void Start()
		{
			StartServers();
			Program.CreateFirstScene();
			PlayerLoop.RunFrame();
			RunUntil(() => GData.taskScheduler != null && GData.TryGetTask(TaskType.DummyTitleTask));
			Title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
		}

		/// <summary>The servers' stand-in in-process, for a fresh start of the program.</summary>
		public static void StartServers()
		{
			PlayerLoop.Reset();
			Server = new GameServer();
			Patch = new PatchServer();
			Server.Start(GameServer.SIGNIN_PORT, GameServer.LOGIN_PORT, GameServer.MAP_PORT);
			Patch.Start(PatchServer.PATCH_PORT);
			// the table load of a fresh process, which LoadXml waits for
			GameData.Instance.m_bLoadXmlEnd = false;
		}

		/// <summary>Logs in (account = name in lower case), creates the character in the first slot and enters with it.</summary>
		public static void EnterField(string name)
		{
			Login(name.ToLowerInvariant(), "pw");
			CreateChar(name);
			SelectChar();
		}

		/// <summary>Start, then EnterField; waits until the status screen and the avatar are up.</summary>
		public static MainStatus StartInField(string name)
		{
			Start();
			EnterField(name);
			Solleren.FieldTasks.FieldTask field = (Solleren.FieldTasks.FieldTask)GData.GetTask(TaskType.FieldTask);
			RunUntil(() => field.m_StatusObject != null && GData.Self != null && GData.Self.playAnimeList != null);
			return field.m_StatusObject;
		}

		/// <summary>The account and password are typed and the start button is touched.</summary>
		public static void Login(string account, string pwd)
		{
			Title.m_Account.Text = account;
			Title.m_Pwd.Text = pwd;
			Touch(Title.m_StartButton.GetComponent<EZUIButton>());
			RunUntil(() => Title.m_CharListWnd.activeSelf);
		}

		/// <summary>An empty slot opens the creation after the prologue, which a held touch skips; the first job is chosen.</summary>
		public static void CreateChar(string name)
		{
			Touch(Title.m_CreateButton[0]);
			RunUntil(() =>
			{
				Touch(Title.m_FullBlackWnd, POINTER_INFO.INPUT_EVENT.PRESS);
				return Title.m_CreateCharWnd.activeSelf && !Title.m_FullBlackWnd.gameObject.activeSelf;
			});
			Title.m_RButtonJob[0].Value = true;
			Title.m_CreateName.Text = name;
			Title.m_BtnMonth.Text = "12";
			Title.m_BtnDay.Text = "25";
			Title.CreateChar();
			RunUntil(() => Title.m_TargetButton[0].methodToInvoke == "LoginChar1");
		}

		/// <summary>Touches the first slot's character: the map login, then the field.</summary>
		public static void SelectChar()
		{
			Touch(Title.m_TargetButton[0]);
			RunUntil(() => GData.TryGetTask(TaskType.FieldTask));
		}

		/// <summary>Ends the scene and the servers; GameMainObject.OnDestroy empties the tables, which the other tests read loaded.</summary>
		public static void Stop()
		{
			try
			{
				PlayerLoop.Reset();
				GameData.Instance.m_bLoadXmlEnd = false;
				GameData.Instance.LoadDataFromXML(1);
				RunUntil(() => GameData.Instance.m_bLoadXmlEnd);
				_QUESTDATA_.InitTakeNarrate();
			}
			finally
			{
				if (Server != null) Server.Dispose();
				if (Patch != null) Patch.Dispose();
				Server = null;
				Patch = null;
				Title = null;
			}
		}
	}
}
