using System;
using System.Linq;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The beginner tutorial's end (steps 7-13), walked by taps from where its skill stage left it
	/// (the skill on quick key 0, the item stage up): two items of the bag onto quick keys, the
	/// second fight, the job change, the beginner quest taken from the quest window, followed back
	/// into the training ground and brought home, and the tutorial's end with the HUD on again.
	/// </summary>
	public static class TutorialEndSteps
	{
		public static void Walk(MainStatus status)
		{
			FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
			ItemsOnQuickKeys(status);
			SecondFight(field, status);
			ChangeJob(status);
			uint uQuest = GData.PlayerParams.cAlign == 1 ? 2u : 1u;
			_QUESTDATA_ quest = _GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuest);
			TakeQuest(field, status, quest);
			FollowQuest(field, status, quest);
			BringQuestHome(field, status, quest);
		}

		/// <summary>Step 7: the bag's quick set; items 1013 and 1014 dragged onto keys 1 and 2.</summary>
		static void ItemsOnQuickKeys(MainStatus status)
		{
			FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(1013) > 0 && ItemWnd.GetItemTotalCount(1014) > 0 && Pointed(status.m_StatusMenuBtn));
			FieldLogin.OpenFromMenu(status, "OpenItemWnd");
			ItemWnd bag = status.m_ItemWnd;
			FieldLogin.RunUntil(() => Pointed(bag.m_QuickButton));
			FieldLogin.Touch(bag.m_QuickButton);
			FieldLogin.RunUntil(() => bag.m_QuickWndSet.gameObject.activeInHierarchy);
			uint[] items = { 1013, 1014 };
			for (int i = 0; i < items.Length; i++)
			{
				int nKey = i + 1;
				UIButton item = bag.GetItemButtont(ItemWnd.FindItemByFunc(it => it.uItemID == items[i]).nSlot).GetComponent<UIButton>();
				FieldLogin.RunUntil(() => Pointed(item) && Pointed(bag.m_QuickWndSet.m_QuickButton[nKey]));
				FieldLogin.Drag(item, bag.m_QuickWndSet.m_QuickButton[nKey].transform.position);
				FieldLogin.RunUntil(() => GData.QuickKey.GetQuickKey(nKey, out ulong value) == DB_QUICK_KEY_DATA.Type.ITEM_PROTO && value == items[i]);
			}
		}

		/// <summary>
		/// Step 10: the quest window, the beginner quest's row, its info scrolled to the end and the
		/// go-to, which leads out of the training ground to the quest's NPC; its list gives the quest.
		/// </summary>
		static void TakeQuest(FieldTask field, MainStatus status, _QUESTDATA_ quest)
		{
			TalkWnd talk = GoToTheQuestsNPC(field, status, quest);
			PickQuest(talk, quest);
			FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(quest.id) == 1);
		}

		/// <summary>
		/// Step 11: the quest window again; the button of the quest's goal takes the player back into
		/// the training ground, to the NPC the goal names, and the talk meets the goal.
		/// </summary>
		static void FollowQuest(FieldTask field, MainStatus status, _QUESTDATA_ quest)
		{
			ChooseQuest(status, quest);
			QuestWnd wnd = status.m_QuestWnd;
			FieldLogin.RunUntil(() => Pointed(wnd.m_BeginnerQB[2]));
			FieldLogin.Touch(wnd.m_BeginnerQB[2].GetComponent<UIButton>());
			Arrive(field, (uint)quest.nGoalParam[0, 0], (byte)quest.nGoalParam[0, 1]);
			FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(quest.id) == 5);
		}

		/// <summary>
		/// Step 12: the quest window's go-to takes the player home to the quest's NPC, which ends the
		/// tutorial (13): its window goes, the HUD's menu button is on again; the NPC takes the quest.
		/// </summary>
		static void BringQuestHome(FieldTask field, MainStatus status, _QUESTDATA_ quest)
		{
			TalkWnd talk = GoToTheQuestsNPC(field, status, quest);
			FieldLogin.RunUntil(() => status.m_Beginner.m_bTutorialFin && status.m_StatusMenuBtn.gameObject.activeInHierarchy && status.QuestWndSwitch);
			PickQuest(talk, quest);
			FieldLogin.RunUntil(() => QuestButton.GetQuestStateByQuestID(quest.id) == 2);
		}

		/// <summary>The quest chosen in the quest window; its go-to, once pointed at, takes the player to the quest's NPC.</summary>
		static TalkWnd GoToTheQuestsNPC(FieldTask field, MainStatus status, _QUESTDATA_ quest)
		{
			ChooseQuest(status, quest);
			QuestWnd wnd = status.m_QuestWnd;
			FieldLogin.RunUntil(() => Pointed(wnd.m_ButtonGoTo));
			FieldLogin.Touch(wnd.m_ButtonGoTo.GetComponent<UIButton>());
			return Arrive(field, quest.uSrcMap, (byte)quest.uSrcNpc);
		}

		/// <summary>
		/// The speech tapped, and its first answer if it has answers (the tutorial hides the talk's
		/// exit), then the speech of the event the answer leads to.
		/// </summary>
		static void Answer(TalkWnd talk)
		{
			UIButton speech = talk.m_Msg.GetComponent<UIButton>();
			FieldLogin.Touch(speech);
			PlayerLoop.RunFrame();
			if (!talk.m_Select1.gameObject.activeInHierarchy) return;
			string asked = speech.Text;
			FieldLogin.Touch(talk.m_Select1.GetComponent<UIButton>());
			FieldLogin.RunUntil(() => speech.Text != asked);
			FieldLogin.Touch(speech);
		}

		/// <summary>The speech tapped (and its answer, if it has one) leads to the NPC's quests: the quest's row, then accept.</summary>
		static void PickQuest(TalkWnd talk, _QUESTDATA_ quest)
		{
			Answer(talk);
			FieldLogin.RunUntil(() => talk.m_QuestListExWnd != null);
			QuestListEx list = talk.m_QuestListExWnd.GetComponent<QuestListEx>();
			foreach (QuestListExButton button in list.GetComponentsInChildren<QuestListExButton>(true))
				if (button.m_nParam1 == (int)quest.id) FieldLogin.Touch(button.m_QuestText);
			FieldLogin.Touch(list.transform.Find("BtnAccept").GetComponent<UIButton>());
		}

		/// <summary>The menu's quest entry; the quest's row once the stage points at it, then its info scrolled to the end.</summary>
		static void ChooseQuest(MainStatus status, _QUESTDATA_ quest)
		{
			FieldLogin.RunUntil(() => Pointed(status.m_StatusMenuBtn));
			FieldLogin.OpenFromMenu(status, "OpenQuestWnd");
			QuestWnd wnd = status.m_QuestWnd;
			QuestButton row = null;
			FieldLogin.RunUntil(() => (row = Array.Find(wnd.GetComponentsInChildren<QuestButton>(), b => b.m_cType == (byte)QuestButton.QuestButtonType.Quest && b.m_nParam1 == (int)quest.id)) != null && Pointed(row) && wnd.m_SelectedButton == null);
			FieldLogin.Touch(row.m_QuestItem);
			FieldLogin.RunUntil(() => Pointed(wnd.m_QuestInfoList));
			FieldLogin.Touch(wnd.m_QuestInfoItem);
		}

		/// <summary>The map change: the field of that stage up, and the talk the go-to booked open on its speech.</summary>
		static TalkWnd Arrive(FieldTask field, uint uStage, byte cTag)
		{
			string speech = _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)_OBJECTDATA_.GetData(uStage, cTag).nAction).pSpeech;
			FieldLogin.RunUntil(() => field.m_StageData.id == uStage && field.m_TalkWndObject != null
				&& field.m_TalkWndObject.GetComponent<TalkWnd>().m_Msg.GetComponent<UIButton>().Text == speech, 15000);
			return field.m_TalkWndObject.GetComponent<TalkWnd>();
		}

		/// <summary>The tutorial's pointer (object 80011) shows on the widget.</summary>
		internal static bool Pointed(Component widget)
		{
			return widget.GetComponentsInChildren<Transform>().Any(t => t.name.StartsWith("80011"));
		}

		/// <summary>Step 8: a monster of the training ground tapped until it dies.</summary>
		static void SecondFight(FieldTask field, MainStatus status)
		{
			FieldLogin.RunUntil(() => !status.m_JobMenu.gameObject.activeSelf);
			NPCCharacter monster = null;
			FieldLogin.RunUntil(() => (monster = field.NPCObjectList.Cast<NPCCharacter>().FirstOrDefault(n => n.m_bEnemy && n.IsLoadEnd() && !n.IsDead())) != null);
			FieldLogin.RunUntil(() =>
			{
				if (monster.IsDead()) return true;
				FieldLogin.TapOn(() => monster.GetPosition());
				PlayerLoop.RunFrames(5);
				return false;
			}, 30000);
		}

		/// <summary>Step 9: the job arrow opens the job window; its first entry changes from the knight to the own job.</summary>
		static void ChangeJob(MainStatus status)
		{
			JobMenu menu = status.m_JobMenu;
			FieldLogin.RunUntil(() => menu.gameObject.activeSelf && !status.m_StatusMenuBtn.gameObject.activeInHierarchy);
			Assert.Equal(1u, GData.Self.JobData.id);
			FieldLogin.Touch(menu.transform.Find("BtnNextPage").GetComponent<UIButton>());
			FieldLogin.RunUntil(() => menu.m_JobWnd.activeInHierarchy);
			PlayerLoop.RunFrames(2);
			FieldLogin.Touch(menu.m_List.GetItem(0).gameObject.GetComponentInChildren<UIButton>());
			FieldLogin.RunUntil(() => GData.Self.JobData.id != 1);
		}
	}
}
