using System;
using System.Linq;
using GameServerStandIn;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The field's monsters, fighting, drops, death and revive, channels, portals and NPC talk.</summary>
	[Collection("Engine")]
	public class FieldTests
	{
		public FieldTests() { PlayerLoop.Reset(); }

		const uint SLIME = 1, WOLF = 3, RED_POTION = 30001001, PHOENIX_FEATHER = _ITEMDATA_.ITEMID_REBORN;

		/// <summary>Into the field, once it runs (the pad is on).</summary>
		internal static FieldTask Enter(string name, out MainStatus status)
		{
			status = FieldLogin.StartInField(name);
			FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
			FieldLogin.RunUntil(() => field.VirtualPadController.MainVirtualPad.Enable);
			PlayerLoop.RunFrames(2);
			return field;
		}

		/// <summary>A monster of the zone, once its model is up.</summary>
		internal static NPCCharacter Monster(FieldTask field, uint uMonster)
		{
			NPCCharacter found = null;
			FieldLogin.RunUntil(() => (found = field.NPCObjectList.Cast<NPCCharacter>().FirstOrDefault(n => n.m_bEnemy && n.MonsterData.id == uMonster && n.IsLoadEnd() && !n.IsDead())) != null);
			return found;
		}

		/// <summary>A text shows on the screen (a damage or a heal that jumps from a character).</summary>
		internal static bool Shown(string text)
		{
			return Array.Exists(UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)), t => ((SpriteText)t).text == text);
		}

		/// <summary>The monster's HP bar shows that HP of its monster table's full HP.</summary>
		static bool HPBar(NPCCharacter npc, int hp)
		{
			return npc.m_AttachWnd != null && Math.Abs(npc.m_AttachWnd.GetComponentInChildren<UIProgressBar>().Value - hp / (float)npc.MonsterData.Attr.Get((uint)_ATTRIBDATA_.Index.MAX_HP)) < 1e-4f;
		}

		/// <summary>The monsters the field shows.</summary>
		static int Monsters(FieldTask field)
		{
			return field.NPCObjectList.Cast<NPCCharacter>().Count(n => n.m_bEnemy);
		}

		/// <summary>
		/// The zone's generators pop their monsters; taps on a slime attack it with the job's normal
		/// attack: the damage jumps from it, its HP bar shows, it strikes back, and at 0 HP it lies
		/// dead, gives its exp and job exp, counts in the monster library (whose window lists it with its kill, also
		/// after a job change) and
		/// drops its drop.xml item into the bag; on another channel its body lies dead until it goes.
		/// </summary>
		[Fact]
		public void TapsOnAMonsterFightItUntilItDiesAndDrops()
		{
			try
			{
				FieldTask field = Enter("Mona", out MainStatus status);
				NPCCharacter slime = Monster(field, SLIME);
				Monster(field, WOLF);
				Assert.Equal(2, Monsters(field));

				FieldLogin.TapOn(() => slime.GetPosition());
				FieldLogin.RunUntil(() => Shown("-10") && HPBar(slime, 70));
				Assert.Same(slime, FieldTask.m_FocusNPC);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nHP == GData.PlayerParams.m_nMaxHP - 3);

				for (int hp = 60; hp >= 0; hp -= 10)
				{
					FieldLogin.TapOn(() => slime.GetPosition());
					FieldLogin.RunUntil(() => hp == 0 ? slime.IsDead() : HPBar(slime, hp));
				}
				FieldLogin.RunUntil(() => slime.IsDead() && GData.PlayerParams.Exp == 5);
				// and its job exp: 1 of the 100 the job's next level takes
				FieldLogin.RunUntil(() => status.m_SelfStatus.m_BarCEXP.Text == "1.00");
				Assert.Null(FieldTask.m_FocusNPC);
				Assert.Equal(1, GData.m_MonsterLibrary[1]);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(RED_POTION) == 1);
				Assert.Equal(GData.PlayerParams.m_nMaxHP - 7 * 3, GData.PlayerParams.m_nHP);

				// on channel 2, entered while it lies, the body lies dead there too; it goes and the generator pops another
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				NPCCharacter before = GData.Self;
				FieldLogin.Touch(status.m_SystemWnd.m_Shunt[1]);
				FieldLogin.RunUntil(() => GData.Self != before);
				field = (FieldTask)GData.GetTask(TaskType.FieldTask);
				status = FieldLogin.InField();
				FieldLogin.RunUntil(() => field.NPCObjectList.FindById(slime.Id) != null);
				Assert.True(((NPCCharacter)field.NPCObjectList.FindById(slime.Id)).IsDead());
				FieldLogin.RunUntil(() => field.NPCObjectList.FindById(slime.Id) == null, 6000);
				Monster(field, SLIME);

				// the monster library lists the slime's group with its kill, also after a job change
				// (whose answer is the whole status again)
				GrowthTests.Tap(status.m_JobMenu, "BtnNextPage");
				FieldLogin.Touch(status.m_JobMenu.m_List.GetItem(0).gameObject.GetComponentInChildren<UIButton>());
				FieldLogin.RunUntil(() => GData.Self.JobData.id == 1);
				PlayerLoop.RunFrames(10);
				FieldLogin.OpenFromMenu(status, "OpenMonsterLibraryWnd");
				UIScrollList library = status.GetComponentInChildren<MonsterLibrary>().m_List;
				Assert.Equal(3, library.Count);
				Transform row = library.GetItem(0).gameObject.transform;
				Assert.Equal("Slime", row.Find("Name").GetComponent<SpriteText>().Text);
				Assert.Equal("1", row.Find("Kills").GetComponent<SpriteText>().Text);
				Assert.Equal("0", library.GetItem(1).gameObject.transform.Find("Kills").GetComponent<SpriteText>().Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A Mage learns Fire Bolt, puts it on the first quick key, taps a slime and the key: the
		/// cast is answered with its damage, its MP and OCP cost and its cooldown, which greys the key;
		/// the fight logs no fault.
		/// </summary>
		[Fact]
		public void ADamageSkillOnItsQuickKeyHitsTheTappedMonster()
		{
			try
			{
				FieldTask field = Enter("Sera", out MainStatus status);
				System.IO.StringWriter errors = FieldLogin.KeepErrors();

				// the skill window: Fire Bolt (the Mage's third group) takes the job point
				FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
				SkillWnd wnd = status.m_SkillWnd;
				SkillsTests.Learn(wnd, 2);
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(4) == 1);
				Assert.Contains(_GAMEDATA_<uint, _STRINGDATA_>.GetData(362).pString, _GAMEDATA_<uint, _MAGICDATA_>.GetData(4001).FormatTooltip());

				// held, dragged over the first key and let go
				SkillsTests.PutOnQuickKey(wnd, 2, 0);
				Assert.Equal(Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.MAGIC_GROUP, GData.QuickKey.GetQuickKey(0, out ulong uGroup));
				Assert.Equal(4ul, uGroup);

				// a slime is tapped (focused, hit once), then the key
				NPCCharacter slime = Monster(field, SLIME);
				FieldLogin.TapOn(() => slime.GetPosition());
				FieldLogin.RunUntil(() => HPBar(slime, 70));
				QuickWnd bar = status.m_QuickWnd1;
				Assert.Equal("Unlit/Transparent Cutout", bar.m_QuickButton[0].renderer.material.shader.name);
				FieldLogin.Touch(bar.m_QuickButton[0]);
				FieldLogin.RunUntil(() => slime.IsDead() && Shown("-70"));
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nMP == GData.PlayerParams.m_nMaxMP - 10 && status.m_SelfStatus.m_TextOCP.Text == "100/1000");
				Assert.True(GData.GetCooldownTime(4) > 0);
				PlayerLoop.RunFrames(2);
				Assert.Equal("FY/Cooldown", bar.m_QuickButton[0].renderer.material.shader.name);
				Assert.Equal("", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The wolf strikes back hard: the second strike kills, the revive window opens with the
		/// reborn map's name; its item button needs the reborn item, its map button revives the
		/// player at the map's reborn spot.
		/// </summary>
		[Fact]
		public void KilledByAMonsterThePlayerRevivesFromTheReviveWindow()
		{
			try
			{
				FieldTask field = Enter("Tam", out MainStatus status);
				NPCCharacter wolf = Monster(field, WOLF);
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nHP == GData.PlayerParams.m_nMaxHP - 55);
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => field.m_RebornWnd != null && field.m_RebornWnd.gameObject.activeSelf);
				Assert.Equal(0, GData.PlayerParams.m_nHP);
				Assert.Equal("Revive in Starting Village", field.m_RebornWnd.m_RebornByMap.Text);

				// a dead player's attack is not answered
				FieldLogin.TapOn(() => wolf.GetPosition());
				PlayerLoop.RunFrames(10);
				Assert.True(HPBar(wolf, 290));

				// without the reborn item in the bag, its button revives nothing
				FieldLogin.Touch(field.m_RebornWnd.m_RebornByItem);
				PlayerLoop.RunFrames(10);
				Assert.Equal(0, GData.PlayerParams.m_nHP);
				Assert.True(field.m_RebornWnd.gameObject.activeSelf);

				FieldLogin.Touch(field.m_RebornWnd.m_RebornByMap);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nHP == GData.PlayerParams.m_nMaxHP && !field.m_RebornWnd.gameObject.activeSelf);
				_OBJECTDATA_ spot = _OBJECTDATA_.GetData(1, _GAMEDATA_<uint, _STAGEDATA_>.GetData(1).cRebornTag);
				FieldLogin.RunUntil(() => Math.Abs(GData.Self.GetPosition().x - spot.pos.x) < 0.01f && Math.Abs(GData.Self.GetPosition().z - spot.pos.y) < 0.01f);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
		/// <summary>
		/// A Phoenix Feather bought at the merchant: killed by the wolf, the player taps the revive
		/// window's item button and stands up where it fell, in full health, the feather used up.
		/// </summary>
		[Fact]
		public void APhoenixFeatherBoughtRevivesAtTheSpot()
		{
			try
			{
				FieldTask field = Enter("Fen", out MainStatus status);
				ItemsJobTests.BuyAtMerchant((PHOENIX_FEATHER, 1));
				NPCCharacter wolf = Monster(field, WOLF);
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nHP < GData.PlayerParams.m_nMaxHP);
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => field.m_RebornWnd != null && field.m_RebornWnd.gameObject.activeSelf);
				Assert.Equal("Revive with Phoenix Feather", field.m_RebornWnd.m_RebornByItem.Text);
				Vector3 fell = GData.Self.GetPosition();

				FieldLogin.Touch(field.m_RebornWnd.m_RebornByItem);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nHP == GData.PlayerParams.m_nMaxHP && !field.m_RebornWnd.gameObject.activeSelf);
				Assert.Equal(0u, ItemWnd.GetItemTotalCount(PHOENIX_FEATHER));
				Assert.True(Vector3.Distance(fell, GData.Self.GetPosition()) < 0.01f);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A tap on each NPC of the village opens its talk on its speech; a tap on the speech shows
		/// every answer of its event, and the exit closes the talk. The Guard's "Thanks" colours while
		/// pressed and goes white when the finger slides off; tapped, it shows the event its jump names.
		/// The Merchant's card talk: a card tapped shows its answer, the confirm sends it.
		/// </summary>
		[Fact]
		public void EachNpcTalksWithEveryAnswerShown()
		{
			try
			{
				FieldTask field = Enter("Ria", out MainStatus status);
				foreach (byte cTag in new byte[] { 1, 2, 3, 4 })
				{
					_OBJECTDATA_ npc = _OBJECTDATA_.GetData(1, cTag);
					_EVENTDATA_ talk = _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)npc.nAction);
					FieldLogin.TapOn(() => new Vector3(npc.pos.x, 0, npc.pos.y));
					FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
					PlayerLoop.RunFrame();
					TalkWnd wnd = field.m_TalkWndObject.GetComponent<TalkWnd>();
					UIButton speech = wnd.m_Msg.GetComponent<UIButton>();
					Assert.Equal(talk.pSpeech, speech.Text);
					FieldLogin.Touch(speech);
					MonoBehaviour[] answers = { wnd.m_Select1, wnd.m_Select2, wnd.m_Select3 };
					for (int i = 0; i < answers.Length; i++)
					{
						Assert.Equal(!string.IsNullOrEmpty(talk.pSelect[i]), answers[i].gameObject.activeSelf);
						if (answers[i].gameObject.activeSelf) Assert.Equal(talk.pSelect[i], ((UIButton)answers[i]).Text);
					}
					Assert.True(wnd.m_ExitBtn.activeSelf);
					FieldLogin.Touch(wnd.m_ExitBtn.GetComponent<UIButton>());
					FieldLogin.RunUntil(() => field.m_TalkWndObject == null);
				}

				_EVENTDATA_ thanks = _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)_GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)_OBJECTDATA_.GetData(1, 2).nAction).nJump[0]);
				TalkWnd guardTalk = QuestsSettingsTests.TalkTo(field, 2);
				FieldLogin.Touch(guardTalk.m_Msg.GetComponent<UIButton>());
				UIButton answer = (UIButton)guardTalk.m_Select1;
				Assert.Equal("Thanks", answer.Text);
				FieldLogin.Touch(answer, POINTER_INFO.INPUT_EVENT.PRESS);
				Assert.Equal(new Color(1f, 0.59607846f, 0f, 1f), answer.spriteText.color);
				FieldLogin.Touch(answer, POINTER_INFO.INPUT_EVENT.RELEASE_OFF);
				Assert.Equal(Color.white, answer.spriteText.color);
				FieldLogin.Touch(answer);
				FieldLogin.RunUntil(() => guardTalk.m_Msg.GetComponent<UIButton>().Text == thanks.pSpeech);

				TalkWnd cards = QuestsSettingsTests.TalkTo(field, 3);
				UIButton said = cards.m_Msg.GetComponent<UIButton>();
				FieldLogin.Touch(said);
				FieldLogin.Touch((UIButton)cards.m_Select3);
				UIRadioBtn blade = cards.m_SelectEx[1];
				FieldLogin.RunUntil(() => blade.gameObject.activeInHierarchy && blade.transform.eulerAngles == Vector3.zero);
				FieldLogin.Touch(blade);
				Assert.Equal("A blade", said.Text);
				FieldLogin.Touch(cards.m_Confirm);
				FieldLogin.RunUntil(() => said.Text == "Take your pick.");
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The settings window's second channel button takes the character to channel 2 of its map,
		/// where it stands where it stood; the field comes back up there.
		/// </summary>
		[Fact]
		public void AChannelButtonChangesTheChannelAndKeepsTheMap()
		{
			try
			{
				FieldTask field = Enter("Lio", out MainStatus status);
				Character lio = FieldLogin.Server.m_Characters[GData.Self.Id];
				lio.GetPosition(DateTime.Now, out float x, out float y);
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				UIRadioBtn second = status.m_SystemWnd.m_Shunt[1];
				Assert.Equal("Channel 2", second.Text);
				NPCCharacter before = GData.Self;
				FieldLogin.Touch(second);
				FieldLogin.RunUntil(() => lio.cChannel == 2);
				FieldLogin.RunUntil(() => GData.Self != before && GData.Self.IsLoadEnd() && FieldLogin.Server.m_MapSessions.Count == 1, 15000);
				Assert.Equal(1u, lio.uZone);
				Assert.Equal(1u, GData.PlayerParams.ulMapID);
				lio.GetPosition(DateTime.Now, out float x2, out float y2);
				Assert.Equal(x, x2);
				Assert.Equal(y, y2);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A player who just entered sees another who just entered; after a tap on "Channel 1", the
		/// first channel the system window's buttons offer, the field comes back up with the other there.
		/// </summary>
		[Fact]
		public void PlayersWhoJustEnteredMeetOnTheFirstChannelOffered()
		{
			try
			{
				FieldTask field = Enter("Kai", out MainStatus status);
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				FieldLogin.RunUntil(() => field.NPCObjectList.FindById(bo.m_Character.uID) is NPCCharacter);
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				UIRadioBtn first = status.m_SystemWnd.m_Shunt[0];
				Assert.Equal("Channel 1", first.Text);
				NPCCharacter before = GData.Self;
				FieldLogin.Touch(first);
				FieldLogin.RunUntil(() => GData.Self != before && GData.Self.IsLoadEnd(), 15000);
				FieldLogin.RunUntil(() => ((FieldTask)GData.GetTask(TaskType.FieldTask)).NPCObjectList.FindById(bo.m_Character.uID) is NPCCharacter);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The village's portal stands where its collider row says; a tap on the ground there walks
		/// the character into it, which takes it to the Green Field at the spot of the portal back,
		/// among that field's monsters.
		/// </summary>
		[Fact]
		public void AWalkIntoThePortalChangesTheMap()
		{
			try
			{
				FieldTask field = Enter("Kai", out MainStatus status);
				_OBJECTDATA_ portal = _OBJECTDATA_.GetData(1, 7);
				Vector3 at = new Vector3(portal.pos.x, 0, portal.pos.y);
				FieldLogin.RunUntil(() => Array.Exists(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), o => ((GameObject)o).name.StartsWith("80101") && ((GameObject)o).transform.position == at));

				FieldLogin.TapOn(() => at);
				FieldLogin.RunUntil(() => GData.PlayerParams.ulMapID == 5 && GData.Self.IsLoadEnd(), 15000);
				_OBJECTDATA_ back = _OBJECTDATA_.GetData(5, 2);
				Assert.Equal(back.pos.x, GData.Self.GetPosition().x, 2);
				Assert.Equal(back.pos.y, GData.Self.GetPosition().z, 2);
				FieldTask green = (FieldTask)GData.GetTask(TaskType.FieldTask);
				Monster(green, SLIME);
				FieldLogin.RunUntil(() => Monsters(green) == 3);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
		/// <summary>
		/// The quest window's go-to button takes the player to the chosen quest's NPC (the map
		/// change lands at its spot); once there, the talk it booked opens on the NPC's speech.
		/// </summary>
		[Fact]
		public void TheQuestWindowsGoToTakesThePlayerToTheQuestsNpcAndTalks()
		{
			try
			{
				FieldTask field = Enter("Ivo", out MainStatus status);
				FieldLogin.OpenFromMenu(status, "OpenQuestWnd");
				QuestButton goTo = status.m_QuestWnd.m_ButtonGoTo;
				FieldLogin.RunUntil(() => goTo.gameObject.activeInHierarchy && goTo.m_cType == (byte)QuestButton.QuestButtonType.SrcNpc);
				_OBJECTDATA_ npc = _OBJECTDATA_.GetData((uint)goTo.m_nParam2, (byte)goTo.m_nParam3);
				NPCCharacter before = GData.Self;
				FieldLogin.Touch(goTo.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => GData.Self != before && GData.Self.IsLoadEnd(), 15000);
				Assert.Equal(npc.pos.x, GData.Self.GetPosition().x, 2);
				Assert.Equal(npc.pos.y, GData.Self.GetPosition().z, 2);
				FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
				PlayerLoop.RunFrame();
				Assert.Equal(_GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)npc.nAction).pSpeech, field.m_TalkWndObject.GetComponent<TalkWnd>().m_Msg.GetComponent<UIButton>().Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
