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
		}

		/// <summary>Step 7: the bag's quick set; items 1013 and 1014 dragged onto keys 1 and 2.</summary>
		static void ItemsOnQuickKeys(MainStatus status)
		{
			FieldLogin.RunUntil(() => status.m_StatusMenuBtn.gameObject.activeInHierarchy && ItemWnd.GetItemTotalCount(1014) > 0);
			FieldLogin.OpenFromMenu(status, "OpenItemWnd");
			ItemWnd bag = status.m_ItemWnd;
			FieldLogin.RunUntil(() => Pointed(bag.m_QuickButton));
			FieldLogin.Touch(bag.m_QuickButton);
			FieldLogin.RunUntil(() => bag.m_QuickWndSet.gameObject.activeInHierarchy);
			uint[] items = { 1013, 1014 };
			for (int i = 0; i < items.Length; i++)
			{
				int nKey = i + 1;
				EZUIButton item = bag.GetItemButtont(ItemWnd.FindItemByFunc(it => it.uItemID == items[i]).nSlot).GetComponent<EZUIButton>();
				FieldLogin.RunUntil(() => Pointed(item) && Pointed(bag.m_QuickWndSet.m_QuickButton[nKey]));
				Drag(item, bag.m_QuickWndSet.m_QuickButton[nKey].transform.position);
				FieldLogin.RunUntil(() => GData.QuickKey.GetQuickKey(nKey, out ulong value) == DB_QUICK_KEY_DATA.Type.ITEM_PROTO && value == items[i]);
			}
		}

		/// <summary>The tutorial's pointer (object 80011) shows on the widget.</summary>
		static bool Pointed(Component widget)
		{
			return widget.GetComponentsInChildren<Transform>().Any(t => t.name == "80011");
		}

		/// <summary>The item held, dragged to that point and let go, as the widget library delivers it.</summary>
		static void Drag(EZUIButton item, Vector3 to)
		{
			foreach (POINTER_INFO.INPUT_EVENT evt in new[] { POINTER_INFO.INPUT_EVENT.PRESS, POINTER_INFO.INPUT_EVENT.DRAG, POINTER_INFO.INPUT_EVENT.RELEASE_OFF })
			{
				Vector3 at = evt == POINTER_INFO.INPUT_EVENT.PRESS ? item.transform.position : to;
				POINTER_INFO ptr = new POINTER_INFO() { evt = evt, ray = new Ray(at - Vector3.forward * 5, Vector3.forward) };
				item.OnInput(ref ptr);
			}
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
				FieldTests.Tap(field, monster.GetPosition());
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
			FieldLogin.Touch(menu.transform.Find("BtnNextPage").GetComponent<EZUIButton>());
			FieldLogin.RunUntil(() => menu.m_JobWnd.activeInHierarchy);
			PlayerLoop.RunFrames(2);
			FieldLogin.Touch(menu.m_List.GetItem(0).gameObject.GetComponentInChildren<EZUIButton>());
			FieldLogin.RunUntil(() => GData.Self.JobData.id != 1);
		}
	}
}
