using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class MallEmotTests
	{
		public MallEmotTests() { PlayerLoop.Reset(); }

		/// <summary>The quick emote panel's first button sends its emote; the server's answer plays it on the avatar with its speech bubble.</summary>
		[Fact]
		public void QuickEmoteIsPlayedByTheAvatar()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Emi");
				FieldLogin.Touch(status.m_QuickEmotBtn);
				PlayerLoop.RunFrame();
				QuickEmot quick = status.m_QuickEmotWnd.GetComponent<QuickEmot>();
				Assert.Equal("Hi", quick.m_QuickEmotButton[0].Text);

				FieldLogin.Touch(quick.m_QuickEmotButton[0]);
				NPCCharacter self = GData.Self;
				// the first icon, 3012, is emote 12
				FieldLogin.RunUntil(() => self.m_nAnim == (int)PLAY_ANIME.CASUAL + 12);
				Assert.Equal("Hi", self.m_EmotChat.GetComponent<EmotChat>().SpeakContext.Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The menu's mall entry shows the listings of mallstore.xml; buying the sword without points
		/// shows the notice, and nothing is sent or given. Points come only through the paid point
		/// store (unpaid here): with points the test itself gives, the same taps buy the sword.
		/// </summary>
		[Fact]
		public void MallBuyWithoutPointsIsRefused()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Mo");
				uint nSwords = ItemWnd.GetItemTotalCount(10001001);
				FieldLogin.OpenFromMenu(status, "TryAskForMallStore");
				MallStore mall = status.m_MallStore;
				FieldLogin.RunUntil(() => mall.m_ItemScrollList.Count == 1);
				MallItemContainer item = mall.m_ItemScrollList.GetItem(0).gameObject.GetComponent<MallItemContainer>();
				Assert.Equal("50P", item.m_NeedPoint.Text);

				FieldLogin.Touch(item.m_ItemIcon);
				Assert.Equal("OK", mall.m_ConfirmWnd.m_OKButton.Text);
				FieldLogin.Touch(mall.m_ConfirmWnd.m_OKButton);
				Assert.Equal("Not enough points.", mall.m_ConfirmWnd.m_CountSlider.Text);
				PlayerLoop.RunFrames(10);
				Assert.Equal(0, FieldLogin.Server.m_MapSessions[0].m_nMallRefused);
				Assert.Equal(nSwords, ItemWnd.GetItemTotalCount(10001001));

				// the test's own gift of points (no user's way gives them)
				FieldLogin.Server.m_MapSessions[0].m_Character.uMallPoint = 60;
				FieldLogin.Touch(mall.m_ConfirmWnd.m_OKButton);
				// the mall closed and opened again from the menu: the balance is asked anew
				FieldLogin.OpenFromMenu(status, "TryAskForMallStore");
				if (!mall.gameObject.activeSelf) FieldLogin.OpenFromMenu(status, "TryAskForMallStore");
				FieldLogin.RunUntil(() => mall.m_ItemScrollList.Count == 1 && GData.Self.nCurrentPoint == 60);
				item = mall.m_ItemScrollList.GetItem(0).gameObject.GetComponent<MallItemContainer>();
				FieldLogin.Touch(item.m_ItemIcon);
				FieldLogin.Touch(mall.m_ConfirmWnd.m_OKButton);
				Assert.StartsWith("Processing", mall.m_ConfirmWnd.m_StatusText);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(10001001) == nSwords + 1 && GData.Self.nCurrentPoint == 10);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
