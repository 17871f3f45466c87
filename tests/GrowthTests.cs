using GameServerStandIn;
using Oblefen.GameData;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class GrowthTests
	{
		public GrowthTests() { PlayerLoop.Reset(); }

		/// <summary>Taps the button at that path of the window; the frame after it runs.</summary>
		internal static void Tap(Component wnd, string path)
		{
			FieldLogin.Touch(wnd.transform.Find(path).GetComponent<UIButton>());
			PlayerLoop.RunFrame();
		}

		/// <summary>
		/// The tutorial's point stage, as its pointer leads: the attribute window from the menu, the
		/// point button, a point on STR, then OK, which shows once a point is put.
		/// </summary>
		internal static void SpendAPointAsLed(MainStatus status)
		{
			FieldLogin.OpenFromMenu(status, "OpenAttribWnd");
			FieldLogin.RunUntil(() => status.n_AttribWnd != null && !status.m_MenuWnd.activeInHierarchy);
			AttribWnd wnd = status.n_AttribWnd;
			PlayerLoop.RunFrames(3);
			Tap(wnd, "BtnPoint");
			Tap(wnd, "m_PointPage/AddSTR");
			PlayerLoop.RunFrames(2);
			FieldLogin.Touch(wnd.m_BtnOK);
		}

		/// <summary>
		/// The attribute window's point page: the character's points go on STR and VIT by the +
		/// buttons, a further + finds none left; VIT's point goes on INT by dragging the sliders'
		/// knobs; OK sends them; the server keeps them and the totals and the points left come back.
		/// </summary>
		[Fact]
		public void PointsGoOnTwoAttributesUntilNoneIsLeft()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Atlas");
				Character atlas = FieldLogin.Server.m_Characters[GData.Self.Id];
				FieldLogin.OpenFromMenu(status, "OpenAttribWnd");
				AttribWnd wnd = status.n_AttribWnd;
				PlayerLoop.RunFrames(3);
				Assert.Equal("3", wnd.m_BtnPoint.Text);
				int nStr = int.Parse(wnd.TotalSTR.Text), nVit = int.Parse(wnd.TotalVIT.Text);
				Tap(wnd, "BtnPoint");
				Assert.True(wnd.m_PointPage.activeSelf);
				Tap(wnd, "m_PointPage/AddSTR");
				// the page left and opened again starts over: STR's slider shows no point
				Tap(wnd, "m_PointPage/BtnExit");
				Tap(wnd, "BtnPoint");
				PlayerLoop.RunFrames(2);
				Assert.Equal("+0", wnd.m_PointSlider[0].GetComponentInChildren<SpriteText>().Text);
				Tap(wnd, "m_PointPage/AddSTR");
				Tap(wnd, "m_PointPage/AddSTR");
				Tap(wnd, "m_PointPage/AddVIT");
				Assert.Equal("0", wnd.m_TextLeftPoint.Text);
				Tap(wnd, "m_PointPage/AddINT");
				Assert.Equal("0", wnd.m_TextLeftPoint.Text);
				Assert.Equal("+0", wnd.m_PointSlider[2].GetComponentInChildren<SpriteText>().Text);
				// VIT's slider knob dragged back to its start frees its point, INT's dragged to its end takes it
				FieldLogin.DragKnob(wnd.m_PointSlider[1], 0f);
				Assert.Equal("1", wnd.m_TextLeftPoint.Text);
				FieldLogin.DragKnob(wnd.m_PointSlider[2], 1f);
				Assert.Equal("+1", wnd.m_PointSlider[2].GetComponentInChildren<SpriteText>().Text);
				int nInt = int.Parse(wnd.TotalINT.Text);
				FieldLogin.Touch(wnd.m_BtnOK);
				FieldLogin.RunUntil(() => wnd.TotalSTR.Text == (nStr + 2).ToString());
				Assert.Equal(nVit.ToString(), wnd.TotalVIT.Text);
				Assert.Equal((nInt + 1).ToString(), wnd.TotalINT.Text);
				Assert.Equal(0, atlas.uBasicPoint);
				Assert.Equal(0u, GData.PlayerParams.m_uBasicPoint);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>The subset window's third button takes the character to subset 3 of its map.</summary>
		[Fact]
		public void TheSubsetWindowMovesToASubsetOfTheMap()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Subi");
				Character subi = FieldLogin.Server.m_Characters[GData.Self.Id];
				FieldLogin.OpenFromMenu(status, "OpenSubsetWnd");
				Tap(status.m_SubsetWnd, "Button3");
				FieldLogin.RunUntil(() => subi.cChannel == 3);
				FieldLogin.RunUntil(() => GData.Self != null && GData.Self.IsLoadEnd() && FieldLogin.Server.m_MapSessions.Count == 1, 15000);
				Assert.Equal(1u, subi.uZone);
				Assert.False(status.m_SubsetWnd.gameObject.activeSelf);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	
		/// <summary>
		/// The help window lists the help options; a tap on each plays its film, whose pages (its
		/// event's photos) come in one by one, a tap on the screen going on, until the film ends.
		/// </summary>
		[Fact]
		public void EachHelpOptionPlaysItsPages()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Hela");
				FieldLogin.OpenFromMenu(status, "OpenHelpWnd");
				PlayerLoop.RunFrame();
				HelpWnd help = status.GetComponentInChildren<HelpWnd>();
				Assert.Equal(3, help.m_HelpMenu.Count);
				Assert.Equal("Moving and talking", help.m_HelpMenu.GetItem(0).gameObject.GetComponent<HelpOption>().m_Selection.Text);
				uint[][] pages = { new uint[] { 4, 5 }, new uint[] { 11, 12 }, new uint[] { 13, 14 } };
				for (int i = 0; i < 3; i++)
				{
					FieldLogin.Touch(help.m_HelpMenu.GetItem(i).gameObject.GetComponent<HelpOption>().m_Selection);
					FieldLogin.RunUntil(() => Object.FindObjectsOfType(typeof(FilmWnd)).Length == 1);
					FilmWnd film = (FilmWnd)Object.FindObjectsOfType(typeof(FilmWnd))[0];
					foreach (uint photo in pages[i])
					{
						// the page slid in to the middle (it stops there the frame after), the screen is tapped
						FieldLogin.RunUntil(() => System.Array.Exists(film.GetComponentsInChildren<UIButton>(), b => b.m_nIcon == photo && b.transform.position.x <= 0));
						PlayerLoop.RunFrame();
						FieldLogin.Touch(film.m_BlockWnd);
					}
					FieldLogin.RunUntil(() => film == null);
				}
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	
		/// <summary>A party invitation the other player refuses is told in the instant message window.</summary>
		[Fact]
		public void ARefusedInvitationIsTold()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ada");
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				PartyTests.InviteToParty(status, bo, (byte)Solleren.Network.Protocols.GameClient.GameServer.CMD_ResponseTargetAction.RESPONSETYPE.CANCEL);
				FieldLogin.RunUntil(() => System.Array.Exists(status.m_InstantMsgWnd.GetComponentsInChildren<InstantMsgContainer>(true), msg => msg.m_TextMsg.Text == "Bo declined your invitation."));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	
		/// <summary>
		/// The job menu's arrow opens the job window with a button a further job slot; the first
		/// holds the other job the character has (the table's first), the next none. A tap on it
		/// changes to that job, and the skill window shows it, where its Slash is learnt onto a quick
		/// key that hits a slime; the tab of the old job shows that job's page; the window offers the
		/// old job then. A quest's job exp raises the Swordsman's job level, and the HUD's full HP
		/// with the stats of that level; a potion fills it past the Mage's full, which the change back
		/// to the Mage keeps HP within.
		/// </summary>
		[Fact]
		public void TheJobMenuChangesToAnotherJobHeld()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Jobo");
				uint uOwnJob = GData.Self.JobData.id;
				JobMenu menu = status.m_JobMenu;
				Tap(menu, "BtnNextPage");
				Assert.True(menu.m_JobWnd.activeSelf);
				Assert.Equal(GData.PlayerParams.m_cJobSlot - 1, menu.m_List.Count);
				Assert.Equal("", menu.m_List.GetItem(1).gameObject.GetComponentInChildren<UIButton>().methodToInvoke);
				FieldLogin.Touch(menu.m_List.GetItem(0).gameObject.GetComponentInChildren<UIButton>());
				FieldLogin.RunUntil(() => GData.Self.JobData.id == 1 && FieldLogin.Server.m_Characters[GData.Self.Id].cJob == 1);
				Assert.False(menu.m_JobWnd.activeSelf);
				FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
				SkillWnd skills = status.m_SkillWnd;
				Assert.Equal("Swordsman", skills.m_SelJobText.Text);
				// its Slash, learnt and put on the first quick key, hits the slime tapped
				SkillsTests.Learn(skills, 0);
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(1) == 1);
				SkillsTests.PutOnQuickKey(skills, 0, 0);
				Solleren.Characters.NPCCharacter slime = FieldTests.Monster((Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask), 1);
				FieldLogin.TapOn(() => slime.GetPosition());
				FieldLogin.RunUntil(() => FieldTests.Shown("-10"));
				FieldLogin.Touch(status.m_QuickWnd1.m_QuickButton[0]);
				FieldLogin.RunUntil(() => FieldTests.Shown("-15"));
				FieldLogin.Touch(System.Array.Find(skills.m_JobButton, tab => ((_JOBDATA_)tab.m_AppData).id == uOwnJob));
				PlayerLoop.RunFrame();
				Assert.Equal("Mage", skills.m_SelJobText.Text);
				Assert.Equal(4, skills.m_SkillTree.GetComponentsInChildren<SkillButton>(true).Length);
				Assert.Equal(200 + uOwnJob, menu.m_List.GetItem(0).gameObject.GetComponentsInChildren<UIButton>(true)[0].m_nIcon);
				// Greet the Guard handed in raises the Swordsman to job level 3, whose stats the HUD's full HP shows
				Solleren.FieldTasks.FieldTask field = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
				QuestsSettingsTests.Pick(QuestsSettingsTests.Quests(QuestsSettingsTests.TalkTo(field, 1)), 102);
				QuestsSettingsTests.TalkTo(field, 2);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(102) == 5);
				QuestsSettingsTests.Pick(QuestsSettingsTests.Quests(QuestsSettingsTests.TalkTo(field, 1)), 102);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_Jobs[1].level == 3);
				PlayerLoop.RunFrames(2);
				Assert.EndsWith("/188", status.m_SelfStatus.m_TextHP.Text);
				// a Red Potion bought and drunk (HP over the Mage's 100), then back to the Mage: full at its 100
				ItemsJobTests.BuyAtMerchant((30001001u, 1));
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				FieldLogin.Touch(status.m_ItemWnd.GetItemButtont(ItemWnd.FindItemByFunc(item => item.uItemID == 30001001u).nSlot).GetComponent<UIButton>());
				FieldLogin.Touch(status.m_ItemWnd.m_ItemInfoWnd.m_UseButton);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nHP > 100);
				Tap(menu, "BtnNextPage");
				FieldLogin.Touch(menu.m_List.GetItem(0).gameObject.GetComponentInChildren<UIButton>());
				FieldLogin.RunUntil(() => GData.Self.JobData.id == uOwnJob);
				Assert.Equal("100/100", status.m_SelfStatus.m_TextHP.Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	
		/// <summary>
		/// The bag's quick button opens the quick-key set; the sword is held, dragged onto the second
		/// key and let go; back on the field a tap on that key of the bar wields it.
		/// </summary>
		[Fact]
		public void AnItemOnAQuickKeyIsUsedByATap()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Quin");
				Character quin = FieldLogin.Server.m_Characters[GData.Self.Id];
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				FieldLogin.Touch(bag.m_QuickButton);
				PlayerLoop.RunFrames(2);
				Assert.True(bag.m_QuickWndSet.gameObject.activeInHierarchy);
				const uint SWORD = 10001001;
				int nSlot = ItemWnd.FindItemByFunc(item => item.uItemID == SWORD).nSlot;
				UIButton sword = bag.GetItemButtont(nSlot).GetComponent<UIButton>();
				FieldLogin.Drag(sword, bag.m_QuickWndSet.m_QuickButton[1].transform.position);
				FieldLogin.RunUntil(() => quin.m_QuickKey.qQuickData[1] != 0 && quin.m_QuickKey.qQuickData[1] == GData.QuickKey.qQuickData[1]);
				FieldLogin.Touch(bag.m_QuickButton);
				FieldLogin.Touch(status.m_StatusMenuBtn);
				PlayerLoop.RunFrames(2);
				FieldLogin.Touch(status.m_QuickWnd1.m_QuickButton[1]);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand.EQUIPTYPE.EQT_MAIN) != null);
				Assert.Equal(SWORD, quin.Pack()[(int)Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand.EQUIPTYPE.EQT_MAIN].uItemID);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
