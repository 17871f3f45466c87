using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class SkillsTests
	{
		public SkillsTests() { PlayerLoop.Reset(); }

		static int Shells()
		{
			return Object.FindObjectsOfType(typeof(SkillShell)).Length;
		}

		/// <summary>The skill at that place of the window's tree tapped, a point put in with + and the point button.</summary>
		internal static void Learn(SkillWnd wnd, int nSkill)
		{
			FieldLogin.Touch(wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[nSkill].m_Button);
			FieldLogin.Touch(wnd.m_AddButton);
			FieldLogin.Touch(wnd.m_PointButton);
		}

		/// <summary>
		/// The window's quick-key set opened; the skill at that place of the tree held, dragged over
		/// the key and let go; the set closed, back to the field's bar.
		/// </summary>
		internal static void PutOnQuickKey(SkillWnd wnd, int nSkill, int nKey)
		{
			FieldLogin.Touch(wnd.m_OpenQuickWndButton);
			PlayerLoop.RunFrames(2);
			SkillButton skill = wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[nSkill];
			FieldLogin.Drag(skill.m_Button, wnd.m_QuickWndSet.m_QuickButton[nKey].transform.position);
			FieldLogin.Touch(wnd.m_OpenQuickWndButton);
			PlayerLoop.RunFrames(2);
		}

		/// <summary>
		/// A Mage enters with the quick bars hidden; the quick button shows and hides them. It learns
		/// First Aid in the skill window with its job's point, after which the window reads no point left
		/// and offers no +; drags it onto the seventh quick key, which the second bar shows once the set closes;
		/// the emote button's window hides the bars, the quick button brings them back, and the key's
		/// tap casts it: the cast on the caster heals it by the magic table's amount, and the cast and
		/// hit scripts run to their end on the avatar. In the bag's quick-key set, the key held and let
		/// go over the first key (a bag item's) swaps the two, the item's held and let go off the keys
		/// is cleared, and a short tap carries nothing. A quest handed in raises the job's level by two, for
		/// two points; the server keeps the keys for the next entry, where a learn leaves one point, which the
		/// window reads and another skill takes.
		/// </summary>
		[Fact]
		public void ALearnedSkillOnAQuickKeyCastsAndItsScriptsRun()
		{
			FieldLogin.Start();
			try
			{
				FieldLogin.EnterField("Sera");
				FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
				FieldLogin.RunUntil(() => GData.Self != null && GData.Self.IsLoadEnd());
				MainStatus status = field.m_StatusObject;
				GameObject bars = status.m_QuickWnd;
				Assert.False(status.m_QuickWnd1.gameObject.activeInHierarchy);
				FieldLogin.Touch(status.m_QuickWndBtn);
				Assert.True(status.m_QuickWnd3.gameObject.activeInHierarchy);
				FieldLogin.Touch(status.m_QuickWndBtn);
				Assert.False(bars.activeInHierarchy);

				// the Mage's tree: Guard, First Aid, Fire Bolt; First Aid is tapped, a point put on it
				// with + is taken back by -, then goes in with + and the point button; the tree, made
				// anew after the learn, reads no point left and offers no + on its first skill (Guard);
				// First Aid tapped again, its level 2 finds no point left, and + stays hidden
				FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
				SkillWnd wnd = status.m_SkillWnd;
				FieldLogin.Touch(wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[1].m_Button);
				FieldLogin.Touch(wnd.m_AddButton);
				Assert.Equal("Points: 0/1", wnd.m_PointButton.Text);
				FieldLogin.Touch(wnd.m_SubButton);
				Assert.Equal("Points: 1", wnd.m_PointButton.Text);
				Assert.False(wnd.m_SubButton.gameObject.activeInHierarchy);
				FieldLogin.Touch(wnd.m_AddButton);
				FieldLogin.Touch(wnd.m_PointButton);
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(3) == 1 && GData.PlayerParams.m_Jobs[2].point == 0);
				Assert.Equal("Points: 0", wnd.m_PointButton.Text);
				Assert.False(wnd.m_AddButton.gameObject.activeInHierarchy);
				FieldLogin.Touch(wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[1].m_Button);
				Assert.False(wnd.m_AddButton.gameObject.activeInHierarchy);

				// the quick-key set opens and closes from its own close button; opened again, the skill
				// is held, dragged over the seventh key and let go
				FieldLogin.Touch(wnd.m_OpenQuickWndButton);
				FieldLogin.Touch(wnd.m_QuickWndSet.transform.Find("BtnClose").GetComponent<UIButton>());
				Assert.False(wnd.m_QuickWndSet.gameObject.activeSelf);
				PutOnQuickKey(wnd, 1, 6);
				ulong uGroup;
				Assert.Equal(Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.MAGIC_GROUP, GData.QuickKey.GetQuickKey(6, out uGroup));
				Assert.Equal(3ul, uGroup);
				uint uFirstAid = Oblefen.GameData._MAGICDATA_.GetMagicGroupLevel(3, 1).uIcon;
				QuickWnd bar = status.m_QuickWnd2;
				Assert.Equal(uFirstAid, bar.m_QuickButton[1].m_nIcon);
				FieldLogin.Touch(status.m_QuickEmotBtn);
				Assert.False(bars.activeInHierarchy);
				FieldLogin.Touch(status.m_QuickWndBtn);
				PlayerLoop.RunFrame();

				// back on the field the second bar's second key is tapped
				FieldLogin.Touch(bar.m_QuickButton[1]);
				FieldLogin.RunUntil(() => Shells() == 2);
				foreach (Object shell in Object.FindObjectsOfType(typeof(SkillShell)))
					Assert.Contains("_M3001_E1002_", shell.name);
				// the heal the server computed from the table jumps from the avatar
				FieldLogin.RunUntil(() => FieldTests.Shown("20"));
				FieldLogin.RunUntil(() => Shells() == 0, 6000);
				Assert.Equal(GData.PlayerParams.m_nMaxHP, GData.PlayerParams.m_nHP);

				// a bag item on the first key by the bag's quick-key set; there First Aid's key held and
				// let go over it swaps the two, on the bars too
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				FieldLogin.Touch(bag.m_QuickButton);
				PlayerLoop.RunFrames(2);
				QuickWndSet set = bag.m_QuickWndSet;
				FieldLogin.Drag(bag.GetItemButtont(ItemWnd.FindItemByFunc(item => item.nSlot >= 26).nSlot).GetComponent<UIButton>(), set.m_QuickButton[0].transform.position);
				uint uItem = set.m_QuickButton[0].m_nIcon;
				FieldLogin.Drag(set.m_QuickButton[6], set.m_QuickButton[0].transform.position, 0.6f);
				FieldLogin.Touch(bag.m_QuickButton);
				PlayerLoop.RunFrames(2);
				Assert.Equal(uFirstAid, status.m_QuickWnd1.m_QuickButton[0].m_nIcon);
				Assert.Equal(uItem, bar.m_QuickButton[1].m_nIcon);
				// the item's key held and let go off the keys is cleared; a short tap on the first key
				// picks nothing up
				FieldLogin.Touch(bag.m_QuickButton);
				PlayerLoop.RunFrames(2);
				FieldLogin.Drag(set.m_QuickButton[6], set.transform.TransformPoint(new Vector3(4, 4, 0)), 0.6f);
				FieldLogin.Touch(set.m_QuickButton[0], POINTER_INFO.INPUT_EVENT.PRESS);
				FieldLogin.Touch(set.m_QuickButton[0]);
				PlayerLoop.Run(0.6);
				Assert.Equal(16, set.GetComponentsInChildren<UIButton>().Length);	// the keys and the close button, no key carried
				FieldLogin.Touch(bag.m_QuickButton);
				PlayerLoop.RunFrames(2);
				Assert.False(bar.m_QuickButton[1].gameObject.activeInHierarchy);

				// the Elder's Greet the Guard, taken, met at the Guard and handed in, pays 300 job exp: the
				// job's level 3 (HUD) and two points (news panel)
				QuestsSettingsTests.Pick(QuestsSettingsTests.Quests(QuestsSettingsTests.TalkTo(field, 1)), 102);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(102) == 1);
				QuestsSettingsTests.TalkTo(field, 2);
				FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(102) == 5);
				QuestsSettingsTests.Pick(QuestsSettingsTests.Quests(QuestsSettingsTests.TalkTo(field, 1)), 102);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_Jobs[2].level == 3 && GData.PlayerParams.m_Jobs[2].point == 2);
				Assert.Equal("3", status.m_SelfStatus.m_TextCLV.Text);
				Assert.Equal("2", status.m_NewsWnd.m_SkillNumber.Text);

				// back to the title and in again: the server kept the keys
				status = FieldLogin.EnterAgain(status);
				FieldLogin.Touch(status.m_QuickWndBtn);
				PlayerLoop.RunFrames(2);
				Assert.Equal(uFirstAid, status.m_QuickWnd1.m_QuickButton[0].m_nIcon);
				Assert.False(status.m_QuickWnd2.m_QuickButton[1].gameObject.activeInHierarchy);

				// with two points, Fire Bolt's learn leaves one, which the window reads and Guard takes
				FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
				Learn(status.m_SkillWnd, 2);
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(4) == 1 && GData.PlayerParams.m_Jobs[2].point == 1);
				Assert.Equal("Points: 1", status.m_SkillWnd.m_PointButton.Text);
				Learn(status.m_SkillWnd, 0);
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(2) == 1 && GData.PlayerParams.m_Jobs[2].point == 0);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	
		/// <summary>
		/// Blessing, learned and put on the first quick key, is cast by a tap on the key: it costs its
		/// MP and greys the key for its cooldown; the attribute window counts its defence; the buff
		/// window shows its buff, and a press on the buff opens its tooltip with the time left, which
		/// counts down, and it still shows on another channel, where the key is still grey for its
		/// cooldown; at its end the icon goes, and the buff with the server's end, with no fault logged.
		/// </summary>
		[Fact]
		public void ABuffSkillCastShowsItsBuffAndTooltipUntilItEnds()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Buffy");
				System.IO.StringWriter errors = FieldLogin.KeepErrors();
				FieldLogin.RunUntil(() => GData.Self.IsLoadEnd());
				FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
				SkillWnd wnd = status.m_SkillWnd;
				Learn(wnd, 3);
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(5) == 1);
				PutOnQuickKey(wnd, 3, 0);
				FieldLogin.Touch(status.m_QuickWnd1.m_QuickButton[0]);

				BuffWnd buffs = status.m_BuffWnd;
				FieldLogin.RunUntil(() => buffs.gameObject.activeInHierarchy && buffs.m_List.Count == 1);
				UIButton buff = buffs.m_List.GetItem(0).gameObject.GetComponentInChildren<UIButton>();
				FieldLogin.Touch(buff, POINTER_INFO.INPUT_EVENT.PRESS);
				Assert.True(buffs.m_Tooltip.gameObject.activeInHierarchy);
				Assert.StartsWith("Blessing\n", buffs.m_Tooltip.m_Text.Text);
				Assert.Contains("30 s left", buffs.m_Tooltip.m_Text.Text);
				FieldLogin.RunUntil(() => GData.PlayerParams.m_nMP == GData.PlayerParams.m_nMaxMP - 5);
				FieldLogin.RunUntil(() => status.m_QuickWnd1.m_QuickButton[0].renderer.material.shader.name == "FY/Cooldown");
				// the attribute window's defence with the buff's 10
				FieldLogin.OpenFromMenu(status, "OpenAttribWnd");
				FieldLogin.RunUntil(() => status.n_AttribWnd != null && status.n_AttribWnd.m_Defend.Text == "15");
				PlayerLoop.RunFrames(60);
				FieldLogin.Touch(buff, POINTER_INFO.INPUT_EVENT.PRESS);
				Assert.Contains("28 s left", buffs.m_Tooltip.m_Text.Text);
				// on channel 2 the buff is still shown
				FieldLogin.OpenFromMenu(status, "OpenSystemWnd");
				NPCCharacter before = GData.Self;
				FieldLogin.Touch(status.m_SystemWnd.m_Shunt[1]);
				FieldLogin.RunUntil(() => GData.Self != before && GData.Self.IsLoadEnd(), 15000);
				status = ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject;
				buffs = status.m_BuffWnd;
				FieldLogin.RunUntil(() => buffs.gameObject.activeInHierarchy && buffs.m_List.Count == 1);
				// and the key is still grey for the cooldown left
				FieldLogin.Touch(status.m_QuickWndBtn);
				PlayerLoop.RunFrames(2);
				Assert.Equal("FY/Cooldown", status.m_QuickWnd1.m_QuickButton[0].renderer.material.shader.name);
				FieldLogin.RunUntil(() => buffs.m_List.Count == 0, 30000);
				FieldLogin.RunUntil(() => GData.Self.m_BuffDict.Count == 0 && !buffs.gameObject.activeSelf, 35000);
				Assert.Equal("", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
