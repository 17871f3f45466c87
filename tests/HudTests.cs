using System;
using System.Collections.Generic;
using System.IO;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class HudTests
	{
		public HudTests() { PlayerLoop.Reset(); }

		static bool Shown<T>(Component root) where T : Component
		{
			return root.GetComponentInChildren<T>() != null;
		}

		/// <summary>From the field, the menu button opens the menu and each of its entries opens its window (the bag, skill, quest, friend and settings windows close from their close buttons); so does the news panel's row.</summary>
		[Fact]
		public void EachMenuEntryOpensItsWindow()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Hud");
				StringWriter errors = FieldLogin.KeepErrors();
				Transform gui = GData.gameMainObject.guiController.guiCamera.transform;
				Dictionary<string, Func<bool>> opened = new Dictionary<string, Func<bool>>()
				{
					{ "OpenAttribWnd", () => status.n_AttribWnd != null },
					{ "OpenItemWnd", () => status.m_ItemWnd.gameObject.activeSelf },
					{ "OpenEquipmentWnd", () => status.m_EquipmentWnd.gameObject.activeSelf },
					{ "OpenVItemWnd", () => Shown<VItemWnd>(status) },
					{ "OpenSkillWnd", () => status.m_SkillWnd.gameObject.activeSelf },
					{ "OpenQuestWnd", () => status.m_QuestWnd.gameObject.activeSelf },
					{ "OpenQuestRecommendWnd", () => status.m_QuestRecommendWnd.gameObject.activeSelf || status.m_QuestProgress.gameObject.activeSelf },
					{ "OpenMapWnd", () => Shown<MapWnd>(status) },
					{ "OpenMonsterLibraryWnd", () => Shown<MonsterLibrary>(status) },
					{ "OpenSubsetWnd", () => status.m_SubsetWnd.gameObject.activeSelf },
					{ "OpenActionWnd", () => status.m_ActionWnd.activeSelf },
					{ "OpenEmotWnd", () => status.m_EmotWnd.activeSelf },
					{ "OpenChatWnd", () => status.m_ChatWnd.gameObject.activeSelf },
					{ "OpenInstantMsgWnd", () => status.m_InstantMsgWnd.gameObject.activeSelf },
					{ "OpenFriendGroupWnd", () => status.m_FriendGroupWnd.gameObject.activeSelf },
					// no guild yet: the create-guild dialog opens
					{ "OpenGuildWnd", () => gui.GetComponentInChildren<CommonWnd>() != null },
					{ "TryAskForMallStore", () => status.m_MallStore.gameObject.activeSelf },
					{ "OpenHelpWnd", () => Shown<HelpWnd>(status) },
					{ "OpenSystemWnd", () => status.m_SystemWnd.gameObject.activeSelf },
				};
				// these windows close from their own close button
				Dictionary<string, Component> closed = new Dictionary<string, Component>()
				{
					{ "OpenItemWnd", status.m_ItemWnd }, { "OpenSkillWnd", status.m_SkillWnd }, { "OpenQuestWnd", status.m_QuestWnd },
					{ "OpenFriendGroupWnd", status.m_FriendGroupWnd }, { "OpenSystemWnd", status.m_SystemWnd },
				};
				foreach (KeyValuePair<string, Func<bool>> entry in opened)
				{
					FieldLogin.OpenFromMenu(status, entry.Key);
					FieldLogin.RunUntil(entry.Value);
					if (!closed.TryGetValue(entry.Key, out Component wnd)) continue;
					FieldLogin.Touch(wnd.transform.Find("BtnClose").GetComponent<EZUIButton>());
					PlayerLoop.RunFrame();
					Assert.False(wnd.gameObject.activeSelf, entry.Key);
				}
				Assert.Equal(opened.Count, status.m_MenuScroll.Count);
				FieldLogin.Touch(status.m_StatusMenuBtn);
				Assert.False(status.m_MenuWnd.activeSelf);

				// the news tells of the new job's skill point; its row opens the skill window
				Assert.True(status.m_NewsBtn.gameObject.activeInHierarchy);
				FieldLogin.Touch(status.m_NewsBtn);
				Assert.True(status.m_NewsWnd.m_SkillNumber.gameObject.activeInHierarchy);
				FieldLogin.Touch(status.m_NewsWnd.m_SkillNumber.GetComponent<EZUIButton>());
				Assert.True(status.m_SkillWnd.gameObject.activeSelf);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// With no servers the version check's connect fails: the warning says so and closes from
		/// its button (the check shows it again while the connection stays down).
		/// </summary>
		[Fact]
		public void WarningWindowClosesFromItsButton()
		{
			try
			{
				GameData.Instance.m_bLoadXmlEnd = false;
				Program.CreateFirstScene();
				FieldLogin.RunUntil(() => GameObject.Find("WarningWnd") != null);
				CommonWnd warning = GameObject.Find("WarningWnd").GetComponent<CommonWnd>();
				Assert.Equal("The connection to the server failed. Please try again.", warning.GetComponent<EZUIButton>().Text);
				FieldLogin.Touch(warning.m_ButtonConfirm);
				PlayerLoop.RunFrame();
				Assert.True(warning == null);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
