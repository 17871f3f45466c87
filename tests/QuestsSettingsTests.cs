using System.IO;
using GameServerStandIn;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class QuestsSettingsTests
	{
		public QuestsSettingsTests() { PlayerLoop.Reset(); }

		static FieldTask EnterField(string name)
		{
			FieldLogin.Start();
			FieldLogin.EnterField(name);
			FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
			FieldLogin.RunUntil(() => field.m_StatusObject != null && field.VirtualPadController.MainVirtualPad.Enable && GameObject.Find("Elder") != null && GameObject.Find("Guard") != null);
			return field;
		}

		/// <summary>
		/// Quest 102 from the Elder: a tap on her model in the quest's recommended row takes the
		/// player to her talk, which opens her quest list; the player picks the quest and takes it; a
		/// talk to the Guard meets its goal (the row's text opens the quest window on it: its reward's
		/// information, and its other lands' pages); back at the Elder it is handed in for its
		/// rewards, and its film plays.
		/// </summary>
		[Fact]
		public void QuestTakenFromAnNpcIsFinishedThereForItsRewards()
		{
			try
			{
				FieldTask field = EnterField("Quin");
				StringWriter errors = FieldLogin.KeepErrors();
				Character chara = FieldLogin.Server.m_MapSessions[0].m_Character;
				uint uGold = chara.Pack()[Character.GOLD_SLOT].uItemCount;
				uint uPotions = Count(chara, 30001001);

				FieldLogin.Touch(Recommended(field.m_StatusObject, 102, "BtnCharacter"));
				FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
				PlayerLoop.RunFrame();
				Pick(Quests(field.m_TalkWndObject.GetComponent<TalkWnd>()), 102);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(102) == 1);
				Assert.Equal(0, chara.m_Quests[102].lFinishTime);

				TalkTo(field, 2);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(102) == 5);

				// the recommended row's text opens the quest window on it, with its goal met
				FieldLogin.Touch(field.m_TalkWndObject.GetComponent<TalkWnd>().m_ExitBtn.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => field.m_TalkWndObject == null);
				FieldLogin.Touch(Recommended(field.m_StatusObject, 102, "BtnQuestInfo"));
				QuestWnd wnd = field.m_StatusObject.m_QuestWnd;
				FieldLogin.RunUntil(() => wnd.m_QuestInfoItem.Text == "Greet the Guard");
				Assert.True(wnd.gameObject.activeInHierarchy);
				// its reward potion's button opens the potion's information, a tap on that closes it
				FieldLogin.Touch(wnd.m_RewardItem[0]);
				Assert.True(wnd.m_RewardItemInfo.gameObject.activeSelf);
				Assert.Equal("Item information", wnd.m_RewardItemInfoTitle.Text);
				FieldLogin.Touch(wnd.m_RewardItemInfo.transform.Find("BtnBlock").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => !wnd.m_RewardItemInfo.gameObject.activeSelf);
				// the tabs of the other lands' pages show their quest givers
				string[] givers = { "Scout", "Hermit", "Tomb Keeper" };
				for (int nPage = 2; nPage < 5; nPage++)
				{
					FieldLogin.Touch(wnd.transform.Find("BtnPage" + (nPage + 1)).GetComponent<UIButton>());
					Assert.True(wnd.m_QuestTree[nPage].gameObject.activeInHierarchy);
					Assert.Equal(givers[nPage - 2], wnd.m_QuestTree[nPage].GetItem(0).Text);
				}
				FieldLogin.Touch(wnd.transform.Find("BtnPage1").GetComponent<UIButton>());

				Pick(Quests(TalkTo(field, 1)), 102);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(102) == 2);
				FieldLogin.RunUntil(() => GData.PlayerParams.Exp == 20L);
				Assert.Equal(uGold + 50, chara.Pack()[Character.GOLD_SLOT].uItemCount);
				Assert.Equal(uPotions + 3, Count(chara, 30001001));

				// the quest's finish plays its film: each photo waits for a tap on the screen
				FilmWnd film = null;
				FieldLogin.RunUntil(() => (film = (FilmWnd)System.Array.Find(Object.FindObjectsOfType(typeof(FilmWnd)), o => true)) != null);
				UIButton screen = film.m_BlockWnd;
				int nTaps = 0;
				FieldLogin.RunUntil(() =>
				{
					if (film == null) return true;
					POINTER_INFO tap = new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.TAP };
					screen.OnInput(ref tap);
					nTaps++;
					return false;
				});
				Assert.True(nTaps > 2);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The recommended quests, from the menu: the Slime Cull row's go button takes the player to
		/// the Elder (closing its window without an exception), whose list gives the quest (and her
		/// Slime Hunt); a slime killed by taps counts (for both), and the menu's entry then shows the
		/// hunt in progress in this map with its count; a second kill meets its goal, and the row's go
		/// button takes the player back to the Elder to hand it in. The hunt met and handed in (level 2, its sign shown with no fault), its
		/// next quest ends at the Guard, who takes it back.
		/// </summary>
		[Fact]
		public void ARecommendedHuntQuestIsTakenAndItsKillsShowInTheProgressWindow()
		{
			try
			{
				FieldTask field = FieldTests.Enter("Hunt", out MainStatus status);
				FieldLogin.OpenFromMenu(status, "OpenQuestRecommendWnd");
				QuestRecommendItem row = System.Array.Find(status.m_QuestRecommendWnd.GetComponentsInChildren<QuestRecommendItem>(), r => r.m_QuestData.id == 103);
				Assert.Equal("Slime Cull", row.m_QuestName.Text);
				Assert.Equal("Take", row.m_GotoText.Text);
				StringWriter errors = FieldLogin.KeepErrors();
				FieldLogin.Touch(row.m_BtnGoto);
				FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
				PlayerLoop.RunFrame();
				Assert.False(status.m_QuestRecommendWnd.gameObject.activeInHierarchy);
				Assert.DoesNotContain("Exception", errors.ToString());
				QuestListEx list = Quests(field.m_TalkWndObject.GetComponent<TalkWnd>());
				Pick(list, 103);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(103) == 1);
				// the Elder's Slime Hunt, taken as well, counts the same kills
				Pick(list, 100);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(100) == 1);
				FieldLogin.Touch(field.m_TalkWndObject.GetComponent<TalkWnd>().m_ExitBtn.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => field.m_TalkWndObject == null);

				System.Action kill = () =>
				{
					NPCCharacter slime = null;
					Monster target = null;
					FieldLogin.RunUntil(() => (target = FieldLogin.Server.m_Monsters.Find(m => m.uID == (slime = FieldTests.Monster(field, 1)).Id)) != null && target.nHP > 0);
					for (int n = 0; target.nHP > 0; n++)
					{
						// struck down on the way, the player revives at the village's spot and goes on
						Assert.True(n < 50);
						if (field.m_RebornWnd != null && field.m_RebornWnd.gameObject.activeSelf) FieldLogin.Touch(field.m_RebornWnd.m_RebornByMap);
						int nHP = target.nHP;
						FieldLogin.TapOn(() => slime.GetPosition());
						for (int f = 0; f < 300 && target.nHP == nHP; f++) { PlayerLoop.RunFrame(); System.Threading.Thread.Sleep(5); }
					}
				};
				kill();
				FieldLogin.RunUntil(() => QuestWnd.GetQuest(103).nGoalParam[0] == 1 && QuestWnd.GetQuest(100).nGoalParam[0] == 1);

				status = field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenQuestRecommendWnd");
				Assert.True(status.m_QuestProgress.gameObject.activeInHierarchy);
				Assert.Equal("Slime Cull (1/2)", status.m_QuestProgress.m_List.GetItem(0).gameObject.GetComponentInChildren<SpriteText>().Text);

				// a second kill meets its goal: the row's go button leads back to the Elder, who takes it in
				kill();
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(103) == 5);
				FieldLogin.Touch(Recommended(status, 103, "m_BtnGoto"));
				FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
				PlayerLoop.RunFrame();
				Pick(Quests(field.m_TalkWndObject.GetComponent<TalkWnd>()), 103);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(103) == 2);

				// the hunt's five kills met, handed in, give level 2 and its next quest, to report to
				// the Guard, who takes it back in his talk
				FieldLogin.Touch(field.m_TalkWndObject.GetComponent<TalkWnd>().m_ExitBtn.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => field.m_TalkWndObject == null);
				for (int i = 0; i < 4; i++) kill();
				Pick(Quests(TalkTo(field, 1)), 100);
				FieldLogin.RunUntil(() => GData.PlayerParams.Level == 2);
				Pick(Quests(TalkTo(field, 1)), 101);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(101) == 1);
				TalkTo(field, 2);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(101) == 2);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		static uint Count(Character chara, uint uItemID)
		{
			uint uCount = 0;
			foreach (DB_ITEM_DATA item in chara.Pack().Values)
				if (item.uItemID == uItemID) uCount += item.uItemCount;
			return uCount;
		}

		/// <summary>A tap on the NPC of that tag: its talk window opens on its speech.</summary>
		internal static TalkWnd TalkTo(FieldTask field, byte cTag)
		{
			if (field.m_TalkWndObject != null)
			{
				GameObject exit = field.m_TalkWndObject.GetComponent<TalkWnd>().m_ExitBtn;
				FieldLogin.Touch(exit.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => field.m_TalkWndObject == null);
			}
			FieldLogin.TapOn(_OBJECTDATA_.RangeData(1, cTag)[0].pName);
			FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
			PlayerLoop.RunFrame();
			TalkWnd talk = field.m_TalkWndObject.GetComponent<TalkWnd>();
			Assert.Equal(_GAMEDATA_<uint, _EVENTDATA_>.GetData(cTag).pSpeech, talk.m_Msg.GetComponent<UIButton>().Text);
			return talk;
		}

		/// <summary>The recommended quests, from the menu: that button of the quest's row.</summary>
		static UIButton Recommended(MainStatus status, uint uQuestID, string button)
		{
			FieldLogin.OpenFromMenu(status, "OpenQuestRecommendWnd");
			QuestRecommendItem row = System.Array.Find(status.m_QuestRecommendWnd.GetComponentsInChildren<QuestRecommendItem>(), r => r.m_QuestData.id == uQuestID);
			return row.transform.Find(button).GetComponent<UIButton>();
		}

		/// <summary>A tap on the speech goes on to the NPC's quests.</summary>
		internal static QuestListEx Quests(TalkWnd talk)
		{
			UIButton speech = talk.m_Msg.GetComponent<UIButton>();
			FieldLogin.Touch(speech);
			FieldLogin.RunUntil(() => talk.m_QuestListExWnd != null);
			return talk.m_QuestListExWnd.GetComponent<QuestListEx>();
		}

		/// <summary>Taps the quest's row, then the list's accept button.</summary>
		internal static void Pick(QuestListEx list, uint uQuestID)
		{
			foreach (QuestListExButton button in list.GetComponentsInChildren<QuestListExButton>(true))
				if (button.m_nParam1 == (int)uQuestID) FieldLogin.Touch(button.m_QuestText);
			Assert.Equal((int)uQuestID, list.m_SelectedButton.GetComponent<QuestListExButton>().m_nParam1);
			FieldLogin.Touch(list.transform.Find("BtnAccept").GetComponent<UIButton>());
		}

		/// <summary>
		/// The settings window: the BGM slider sets the music's volume, the sound and simplify knobs
		/// are dragged, the Exp and Trade toggles turn their notices off; all is saved when the window
		/// closes, and the next start plays the title's and the field's music at that volume and
		/// shows the sliders where they were left and the toggles off.
		/// </summary>
		[Fact]
		public void SettingsChangedInTheSettingsWindowAreKeptAtTheNextStart()
		{
			float fOld = SystemWnd.GetBGMVolume(), fOldSound = SystemWnd.GetSEVolume(), fOldSimplify = SystemWnd.GetSimplifyVolume();
			try
			{
				FieldTask field = EnterField("Seta");
				MainStatus status = field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				PlayerLoop.RunFrame();
				SystemWnd wnd = status.m_SystemWnd;
				// the knob is taken and dragged a quarter along the slider
				UISlider slider = wnd.m_BGMVolume;
				UIScrollKnob knob = slider.GetComponentInChildren<UIScrollKnob>();
				Vector3 at = slider.transform.TransformPoint(new Vector3(-0.25f * slider.width, 0, 0));
				POINTER_INFO ptr = new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.PRESS, ray = new Ray(knob.transform.position - slider.transform.forward * 5, slider.transform.forward) };
				knob.OnInput(ref ptr);
				ptr = new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.DRAG, ray = new Ray(at - slider.transform.forward * 5, slider.transform.forward) };
				knob.OnInput(ref ptr);
				AudioSource[] music = field.MainCamera.GetComponentsInChildren<AudioSource>(true);
				Assert.Equal(0.25f, music[0].volume);
				Assert.Equal(0.25f, music[1].volume);
				FieldLogin.DragKnob(wnd.m_SoundVolume, 0.75f);
				FieldLogin.DragKnob(wnd.m_SimplifyVolume, 0.5f);
				FieldLogin.Touch(wnd.m_BtnExp);
				FieldLogin.Touch(wnd.m_BtnTrade);
				Assert.Equal("Hidden", wnd.m_TextExp.Text);
				Assert.Equal("Trade refused", wnd.m_TextTrade.Text);
				FieldLogin.Touch(status.m_StatusMenuBtn);
				string[] saved = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
				Assert.Contains("BGM\t0.25", saved);
				FieldLogin.Stop();

				// the title plays its music at the saved volume, then the field its own
				FieldLogin.Start();
				AudioSource[] sources = GameObject.FindWithTag("MainCamera").GetComponentsInChildren<AudioSource>(true);
				FieldLogin.RunUntil(() => System.Array.Exists(sources, source => source.volume == 0.25f));
				FieldLogin.EnterField("Setb");
				field = (FieldTask)GData.GetTask(TaskType.FieldTask);
				FieldLogin.RunUntil(() => field.m_StatusObject != null);
				FieldLogin.RunUntil(() => System.Array.Exists(sources, source => source.isPlaying && source.clip.name == "000001" && System.Math.Abs(source.volume - 0.25f) < 0.01f));
				FieldLogin.OpenFromMenu(field.m_StatusObject, "OpenSystemWnd");
				PlayerLoop.RunFrame();
				wnd = field.m_StatusObject.m_SystemWnd;
				Assert.Equal(0, wnd.m_BtnExp.StateNum);
				Assert.Equal(0.75f, wnd.m_SoundVolume.Value);
				Assert.Equal(0.5f, wnd.m_SimplifyVolume.Value);
				Assert.Equal("Trade refused", wnd.m_TextTrade.Text);
			}
			finally
			{
				FieldLogin.Stop();
				PlayerPrefs.SetFloat("BGM", fOld);
				PlayerPrefs.SetFloat("Sound", fOldSound);
				PlayerPrefs.SetFloat("Simplify", fOldSimplify);
				PlayerPrefs.SetInt("Exp", 1);
				PlayerPrefs.SetInt("Trade", 1);
				PlayerPrefs.Save();
			}
		}
	}
}
