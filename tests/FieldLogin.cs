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

		/// <summary>What the widget library sends a button the player touches.</summary>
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

		/// <summary>Creates the character in the first slot by the creation page's steps.</summary>
		public static void CreateChar(string name)
		{
			CreateChar(name, 0);
		}

		/// <summary>
		/// The creation page's steps, by taps: a birthday from the month and day lists, a gender, the
		/// name typed and checked, a guardian, the guardian's talk, an alignment and the talk to the
		/// end, which sends the character. The job step is passed over, the first job stays chosen.
		/// </summary>
		public static void CreateChar(string name, int slot)
		{
			OpenCreation(slot);
			Touch(Title.m_BtnMonth);
			Touch((UIListItem)Title.m_MonthTable.GetComponent<UIScrollList>().GetItem(11));
			Touch(Title.m_BtnDay);
			Touch((UIListItem)Title.m_DayTable.GetComponent<UIScrollList>().GetItem(24));
			Touch(TitleButton("m_CreateCharWnd/BtnGirl"));
			Touch(CheckName(name).m_ButtonConfirm);
			Touch(Title.m_RButtonGuardian[0]);
			Touch(Title.m_BtnNextStep);
			EZUIButton talk = Title.m_MsgWnd.GetComponent<EZUIButton>();
			Touch(talk);
			Touch(talk);
			Touch(Title.m_RButtonAlign[0]);
			Touch(Title.m_BtnNextStep);
			Touch(Title.m_BtnNextStep);
			Touch(talk);
			RunUntil(() => Title.m_TargetButton[slot].methodToInvoke == "LoginChar" + (slot + 1));
		}

		/// <summary>An empty slot's create button opens the creation after the prologue, which a held touch skips.</summary>
		public static void OpenCreation(int slot)
		{
			Touch(Title.m_CreateButton[slot]);
			RunUntil(() =>
			{
				Touch(Title.m_FullBlackWnd, POINTER_INFO.INPUT_EVENT.PRESS);
				return Title.m_CreateCharWnd.activeSelf && !Title.m_FullBlackWnd.gameObject.activeSelf;
			});
		}

		/// <summary>The name is typed and the check button touched; returns the check's window once it answered.</summary>
		public static CommonWndEx CheckName(string name)
		{
			Title.m_CreateName.Text = name;
			Touch(TitleButton("m_CreateCharWnd/BtnNameCheck"));
			RunUntil(() => Title.m_CheckObject != null && Title.m_CheckObject.GetComponent<CommonWndEx>().m_ButtonCancel.gameObject.activeSelf);
			return Title.m_CheckObject.GetComponent<CommonWndEx>();
		}

		/// <summary>A button of the title window that no field names.</summary>
		public static EZUIButton TitleButton(string path)
		{
			return Title.transform.Find(path).GetComponent<EZUIButton>();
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
