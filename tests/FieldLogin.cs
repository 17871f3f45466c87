using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using Oblefen.BlueOdyssey;
using Oblefen.GameData;
using Solleren.Tasks.Base;
using Solleren.Title;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
		/// <summary>The device the program runs on (its Java side), where the user answers the native prompts.</summary>
		public static Android.UnityPlayerActivity Device;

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
			Assert.True(button.gameObject.activeInHierarchy, button.name + " is not shown");
			POINTER_INFO ptr = new POINTER_INFO() { evt = evt };
			// the touch lands on the control's own collider, where it has one
			if (button.collider != null) button.collider.Raycast(new Ray(button.transform.position - Vector3.forward * 5, Vector3.forward), out ptr.hitInfo, float.PositiveInfinity);
			button.OnInput(ref ptr);
		}

		/// <summary>A button held where it is (for that many seconds), dragged to a point (a quick key) and let go there (on the collider there).</summary>
		public static void Drag(AutoSpriteControlBase button, Vector3 to, float hold = 0)
		{
			Assert.True(button.gameObject.activeInHierarchy, button.name + " is not shown");
			foreach (POINTER_INFO.INPUT_EVENT evt in new[] { POINTER_INFO.INPUT_EVENT.PRESS, POINTER_INFO.INPUT_EVENT.DRAG, POINTER_INFO.INPUT_EVENT.RELEASE_OFF })
			{
				Vector3 at = evt == POINTER_INFO.INPUT_EVENT.PRESS ? button.transform.position : to;
				POINTER_INFO ptr = new POINTER_INFO() { evt = evt, ray = new Ray(at - Vector3.forward * 5, Vector3.forward) };
				Physics.Raycast(ptr.ray, out ptr.hitInfo);
				button.OnInput(ref ptr);
				if (evt == POINTER_INFO.INPUT_EVENT.PRESS) PlayerLoop.Run(hold);
			}
		}

		/// <summary>
		/// The slider's knob taken and dragged to that value along the slider's width (its view gives
		/// the width). A frame runs before, as the knob is there once the slider has started, and
		/// after, as the slider calls its method later, before the user's next tap.
		/// </summary>
		public static void DragKnob(UISlider slider, float value)
		{
			PlayerLoop.RunFrame();
			Assert.True(slider.gameObject.activeInHierarchy, slider.name + " is not shown");
			UIScrollKnob knob = slider.GetComponentInChildren<UIScrollKnob>();
			Vector3 at = slider.transform.TransformPoint(new Vector3((value - 0.5f) * slider.width, 0, 0));
			POINTER_INFO ptr = new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.PRESS, ray = new Ray(knob.transform.position - slider.transform.forward * 5, slider.transform.forward) };
			knob.OnInput(ref ptr);
			ptr = new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.DRAG, ray = new Ray(at - slider.transform.forward * 5, slider.transform.forward) };
			knob.OnInput(ref ptr);
			PlayerLoop.RunFrame();
		}

		/// <summary>
		/// Fingers on the screen, played into the device's Input: put down at from[i], slid to to[i]
		/// over the given frames, then lifted; the game's own Update code reads them.
		/// </summary>
		public static void Touches(Vector2[] from, Vector2[] to, int frames = 1)
		{
			// a finger touches the screen only: a point off it is no user's touch
			foreach (Vector2 p in from.Concat(to)) Assert.True(p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height, "the touch at " + p + " is off the screen");
			int[] fingers = Array.ConvertAll(from, p => Input.TouchDown(p));
			PlayerLoop.RunFrame();
			for (int f = 1; f <= frames; f++)
			{
				for (int i = 0; i < fingers.Length; i++) Input.TouchMove(fingers[i], Vector2.Lerp(from[i], to[i], (float)f / frames));
				PlayerLoop.RunFrame();
			}
			foreach (int finger in fingers) Input.TouchUp(finger);
			PlayerLoop.RunFrames(2);
		}

		/// <summary>A finger taps the screen at a point.</summary>
		public static void Tap(Vector2 point) { Touches(new[] { point }, new[] { point }); }

		/// <summary>A finger taps an object of the field by its name (an NPC, an avatar), once the field is up and the object is there; see TapOn(where).</summary>
		public static void TapOn(string name)
		{
			RunUntil(() => GameObject.Find(name) != null);
			TapOn(() => GameObject.Find(name).transform.position);
		}

		/// <summary>A finger taps where the field's camera shows that point of the field (a monster, an NPC, an avatar, a spot of ground), once the player has it on the screen (WalkUntilShown).</summary>
		public static void TapOn(Func<Vector3> where)
		{
			Tap(WalkUntilShown(where));
		}

		/// <summary>
		/// Once the field is up (its touch pad on), the player brings that point of the field onto the
		/// screen as a player does: while it shows off the screen or at its edge, the ground is tapped
		/// well inside the screen on the line from its centre toward the point, clear of the characters
		/// and NPCs shown (a tap on one would attack or talk), and each walk takes its real time, as on
		/// the device and by the servers' clock. Returns where the point shows then (a monster's spot is
		/// asked anew, as it may have come back elsewhere).
		/// </summary>
		public static Vector2 WalkUntilShown(Func<Vector3> where)
		{
			Solleren.FieldTasks.FieldTask field = (Solleren.FieldTasks.FieldTask)GData.GetTask(TaskType.FieldTask);
			RunUntil(() => field.VirtualPadController.MainVirtualPad.Enable);
			Camera camera = field.FieldCamera.camera;
			Vector2 centre = new Vector2(Screen.width, Screen.height) * 0.5f;
			Func<Vector3, Vector2> screen = p => camera.WorldToScreenPoint(p);
			// 0 at the screen's centre, 1 on its edge
			Func<Vector2, float> outside = p => Mathf.Max(Mathf.Abs(p.x - centre.x) / centre.x, Mathf.Abs(p.y - centre.y) / centre.y);
			for (int walks = 0; outside(screen(where())) > 0.95f; walks++)
			{
				Assert.True(walks < 8, where() + " is not reached on the screen");
				Vector2 target = screen(where());
				Vector3[] others = field.NPCObjectList.Cast<Solleren.Characters.NPCCharacter>().Where(n => n != GData.Self).Select(n => n.GetPosition())
					.Concat(UnityEngine.Object.FindObjectsOfType(typeof(TalkableController)).Select(c => ((Component)c).transform.position)).ToArray();
				// nearest the point's way first: turned by up to 40 degrees, at 0.75 to 0.45 of the way to the edge
				Vector2 tap = Enumerable.Range(0, 15).Select(i =>
				{
					Vector2 way = (Vector2)(Quaternion.AngleAxis((i / 3 + 1) / 2 * ((i / 3) % 2 == 0 ? 20f : -20f), Vector3.forward) * (target - centre));
					return centre + way * (Mathf.Min(0.75f - 0.15f * (i % 3), outside(target) - 0.5f) / outside(centre + way));
				}).First(p => others.All(o => Vector2.Distance(p, screen(o + Vector3.up * 0.3f)) > 130f));
				Tap(tap);
				RunUntil(() => GData.Self.IsAutoMove());
				PlayerLoop.Run(GData.Self.GetAutoMoveEndTime() - GData.gameMainTotalTime);
				RunUntil(() => !GData.Self.IsAutoMove(), 30000);
				PlayerLoop.RunFrames(10);
			}
			return screen(where());
		}

		/// <summary>
		/// Opens a window of the field as the player does: the status panel's menu button is touched
		/// (unless the menu is up), then the menu's entry whose button calls the handler named.
		/// </summary>
		public static void OpenFromMenu(MainStatus status, string handler)
		{
			if (!status.m_MenuWnd.activeInHierarchy)
			{
				Touch(status.m_StatusMenuBtn);
				PlayerLoop.RunFrame();
			}
			UIButton entry = null;
			for (int i = 0; i < status.m_MenuScroll.Count && entry == null; i++)
			{
				UIButton button = status.m_MenuScroll.GetItem(i).gameObject.GetComponentInChildren<UIButton>();
				if (button.methodToInvoke == handler) entry = button;
			}
			Assert.NotNull(entry);
			Touch(entry);
			PlayerLoop.RunFrame();
		}

		/// <summary>The servers' stand-in and the first scene: version check, patch, tables, title.</summary>
		public static void Start()
		{
			StartServers();
			Program.CreateFirstScene();
			AcceptTerms();
			RunUntil(() => GData.taskScheduler != null && GData.TryGetTask(TaskType.DummyTitleTask));
			Title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
		}

		/// <summary>
		/// The servers' stand-in in-process, for a fresh start of the program on a device where the
		/// terms of service were not answered yet.
		/// </summary>
		public static void StartServers()
		{
			PlayerLoop.Reset();
			Device = Android.Plugins.RegisterAll();
			string answer = Path.Combine(Application.persistentDataPath, "android", OblefenBlueOdyssey.ServiceConfirm);
			if (File.Exists(answer)) File.Delete(answer);
			Server = new GameServer();
			Patch = new PatchServer();
			Server.Start(GameServer.SIGNIN_PORT, GameServer.LOGIN_PORT, GameServer.MAP_PORT);
			Patch.Start(PatchServer.PATCH_PORT);
			// the table load of a fresh process, which LoadXml waits for
			FreshStageGroups();
			_ITEMDATA_.m_ContribList.Clear();
			GameData.Instance.m_bLoadXmlEnd = false;
			// no tasks of the last scene (its version check) run in the new one
			GData.taskScheduler = null;
		}

		/// <summary>The stage table's groups and tower floors, which its rows fill as they load, as a fresh process has them.</summary>
		static void FreshStageGroups()
		{
			_STAGEDATA_.g_StageGroup = new System.Collections.Generic.List<_STAGEDATA_>[256];
			_STAGEDATA_.g_uMaxStageGroup = 0;
			_STAGEDATA_.g_Towers = new _STAGEDATA_[101];
		}

		/// <summary>After the news page, the terms of service prompt shows; the user taps to accept them.</summary>
		public static void AcceptTerms()
		{
			RunUntil(() => Device.TermsOfServiceShown);
			Device.AnswerTermsOfService(true);
		}

		/// <summary>A guest's start on a device with no token yet: the sign-in's new account accepted, its tap to start, the title.</summary>
		public static void StartAsGuest()
		{
			StartServers();
			Oblefen.OblefenOauth.OblefenOauth.OverrideLoginToken(string.Empty);
			Program.CreateFirstScene().GetComponent<PatchManager>().LoginType = Solleren.Network.Protocols.GameClient.GameServer.C2A_RequestOauthActive.LOGINTYPE.GUEST_LOGIN;
			AcceptTerms();
			Touch(SignIn(WelsazaWnd.WelsazaActive.WaitForUserEcho).askAccountActive.GetComponent<ActiveWarningWnd>().m_ButtonOK);
			Touch(SignIn(WelsazaWnd.WelsazaActive.WaitForTapToStart).getTapToStart);
			RunUntil(() => GData.TryGetTask(TaskType.DummyTitleTask));
			Title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
		}

		/// <summary>The sign-in's title once it waits in that state.</summary>
		public static WelsazaWnd SignIn(WelsazaWnd.WelsazaActive state)
		{
			WelsazaWnd wnd = null;
			RunUntil(() => GameObject.Find(WelsazaWnd.SendObject) != null && (wnd = GameObject.Find(WelsazaWnd.SendObject).GetComponent<WelsazaWnd>()) != null && wnd.ACTIVESTATE == state);
			return wnd;
		}

		/// <summary>Logs in (account = name in lower case), creates the character (of that alignment) in the first slot and enters with it.</summary>
		public static void EnterField(string name, int nAlign = 1)
		{
			Login(name.ToLowerInvariant(), "pw");
			CreateChar(name, 0, nAlign);
			SelectChar();
		}

		/// <summary>Start, then EnterField; waits until the status screen and the avatar are up.</summary>
		public static MainStatus StartInField(string name, int nAlign = 1)
		{
			Start();
			EnterField(name, nAlign);
			Solleren.FieldTasks.FieldTask field = (Solleren.FieldTasks.FieldTask)GData.GetTask(TaskType.FieldTask);
			RunUntil(() => field.m_StatusObject != null && GData.Self != null && GData.Self.playAnimeList != null);
			return field.m_StatusObject;
		}

		/// <summary>The account and password are typed and the start button is touched.</summary>
		public static void Login(string account, string pwd)
		{
			Title.m_Account.Text = account;
			Title.m_Pwd.Text = pwd;
			Touch(Title.m_StartButton.GetComponent<UIButton>());
			RunUntil(() => Title.m_CharListWnd.activeSelf);
		}

		/// <summary>Creates the character in the first slot by the creation page's steps.</summary>
		public static void CreateChar(string name)
		{
			CreateChar(name, 0);
		}

		/// <summary>
		/// The creation page's steps, by taps: a birthday from the month and day lists, a gender, the
		/// name typed and checked, a guardian, the guardian's talk, an alignment (1 or 2, its radio)
		/// and the talk to the end, which sends the character. The job step is passed over, the first
		/// job stays chosen.
		/// </summary>
		public static void CreateChar(string name, int slot, int nAlign = 1)
		{
			OpenCreation(slot);
			Touch(Title.m_BtnMonth);
			RunUntil(() => Title.m_MonthTable.activeInHierarchy);
			Touch((UIListItem)Title.m_MonthTable.GetComponent<UIScrollList>().GetItem(11));
			Touch(Title.m_BtnDay);
			RunUntil(() => Title.m_DayTable.activeInHierarchy);
			Touch((UIListItem)Title.m_DayTable.GetComponent<UIScrollList>().GetItem(24));
			Touch(TitleButton("m_CreateCharWnd/BtnGirl"));
			Touch(CheckName(name).m_ButtonConfirm);
			Touch(Title.m_RButtonGuardian[0]);
			Touch(Title.m_BtnNextStep);
			UIButton talk = Title.m_MsgWnd.GetComponent<UIButton>();
			Touch(talk);
			Touch(talk);
			Touch(Title.m_RButtonAlign[nAlign - 1]);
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
				if (Title.m_FullBlackWnd.gameObject.activeInHierarchy) Touch(Title.m_FullBlackWnd, POINTER_INFO.INPUT_EVENT.PRESS);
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
		public static UIButton TitleButton(string path)
		{
			return Title.transform.Find(path).GetComponent<UIButton>();
		}

		/// <summary>Touches the first slot's character: the map login, then the field.</summary>
		public static void SelectChar()
		{
			Touch(Title.m_TargetButton[0]);
			RunUntil(() => GData.TryGetTask(TaskType.FieldTask));
		}

		/// <summary>The system window's button that leaves the field touched; returns the title's window once the field is gone.</summary>
		public static TitleWnd LeaveField(MainStatus status, string button)
		{
			OpenFromMenu(status, "OpenSystemWnd");
			Touch(status.m_SystemWnd.transform.Find(button).GetComponent<UIButton>());
			return TitleAfterField();
		}

		/// <summary>Returns the title's window once the field is gone and the title is up.</summary>
		public static TitleWnd TitleAfterField()
		{
			RunUntil(() => !GData.TryGetTask(TaskType.FieldTask) && GData.TryGetTask(TaskType.DummyTitleTask));
			return Title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
		}

		/// <summary>Returns the status screen once the field's avatar is up.</summary>
		public static MainStatus InField()
		{
			Solleren.FieldTasks.FieldTask field = (Solleren.FieldTasks.FieldTask)GData.GetTask(TaskType.FieldTask);
			RunUntil(() => field.m_StatusObject != null && GData.Self != null && GData.Self.IsLoadEnd());
			return field.m_StatusObject;
		}

		/// <summary>
		/// The system window's change-character button back to the title's character list of the
		/// account (no login typed) and its first character entered; returns the new status screen.
		/// </summary>
		public static MainStatus EnterAgain(MainStatus status)
		{
			LeaveField(status, "BtnChangeCharacter");
			RunUntil(() => Title.m_CharListWnd.activeSelf);
			SelectChar();
			return InField();
		}

		static TextWriter s_Console;

		/// <summary>The connections of other players' devices a test opened (TradeGuildTests.SecondPlayer); Stop closes them.</summary>
		public static readonly System.Collections.Generic.List<Solleren.Network.TcpEndPoint> Others = new System.Collections.Generic.List<Solleren.Network.TcpEndPoint>();

		/// <summary>From now until Stop, what the game logs to the console as faults (Debug.LogException, LogError) is kept here.</summary>
		public static StringWriter KeepErrors()
		{
			StringWriter log = new StringWriter();
			s_Console = Console.Error;
			Console.SetError(log);
			return log;
		}

		/// <summary>Ends the scene and the servers; GameMainObject.OnDestroy empties the tables, which the other tests read loaded.</summary>
		public static void Stop()
		{
			try
			{
				PlayerLoop.Reset();
				FreshStageGroups();
				GameData.Instance.m_bLoadXmlEnd = false;
				_ITEMDATA_.m_ContribList.Clear();
				GameData.Instance.LoadDataFromXML(1);
				RunUntil(() => GameData.Instance.m_bLoadXmlEnd);
				_QUESTDATA_.InitTakeNarrate();
			}
			finally
			{
				if (s_Console != null) Console.SetError(s_Console);
				s_Console = null;
				foreach (Solleren.Network.TcpEndPoint other in Others) other.CloseConnect();
				Others.Clear();
				if (Server != null) Server.Dispose();
				if (Patch != null) Patch.Dispose();
				Server = null;
				Patch = null;
				Title = null;
			}
		}
	}
}
