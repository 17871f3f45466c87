using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using Solleren.Title;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class MallEmotTests
	{
		public MallEmotTests() { PlayerLoop.Reset(); }

		/// <summary>
		/// Each button of the quick emote panel sends its emote; the server's answer plays it on the
		/// avatar with its speech bubble. The menu's emote window plays each of the 21 emotes.
		/// </summary>
		[Fact]
		public void EachEmoteIsPlayedByTheAvatar()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Emi");
				FieldLogin.Touch(status.m_QuickEmotBtn);
				PlayerLoop.RunFrame();
				QuickEmot quick = status.m_QuickEmotWnd.GetComponent<QuickEmot>();
				Assert.Equal("Hi", quick.m_QuickEmotButton[0].Text);

				NPCCharacter self = GData.Self;
				// the page's icons 3012, 3013, 3011, 3010, 3003, 3008, 3006, 3002 are emotes 12, 13, 11, 10, 3, 8, 6, 2
				int[] quickEmots = { 12, 13, 11, 10, 3, 8, 6, 2 };
				for (int i = 0; i < quickEmots.Length; i++)
				{
					FieldLogin.Touch(quick.m_QuickEmotButton[i]);
					FieldLogin.RunUntil(() => self.m_nAnim == (int)PLAY_ANIME.CASUAL + quickEmots[i]);
					Assert.Equal(quick.m_QuickEmotButton[i].Text, self.m_EmotChat.GetComponent<EmotChat>().SpeakContext.Text);
				}

				FieldLogin.OpenFromMenu(status, "OpenEmotWnd");
				EmotWnd emots = status.m_EmotWnd.GetComponent<EmotWnd>();
				Assert.True(emots.gameObject.activeInHierarchy);
				for (int n = 1; n <= emots.EmotBtns.Length; n++)
				{
					FieldLogin.Touch(emots.EmotBtns[n - 1]);
					FieldLogin.RunUntil(() => self.m_nAnim == (int)PLAY_ANIME.CASUAL + n);
				}
				Assert.Equal(21, emots.EmotBtns.Length);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The menu's mall entry shows the listings of mallstore.xml, a page a type; its points button's tip closes; the sword's details show
		/// its attack; buying it
		/// without points shows the notice, and nothing is sent or given; the close button closes it. Points come only through the paid point
		/// store (unpaid here): with points the test itself gives, two on the count slider cost twice, and one, taken off by its step
		/// button, buys the sword. The points button's "To title" then ends on the title's login page, whose
		/// login typed there shows the list, and its character enters the field.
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
				// its points button offers the title, whose point store sells them; closed, the mall stays
				FieldLogin.Touch(mall.transform.Find("BtnBundle").GetComponent<UIButton>());
				ActiveWarningWnd tip = GameObject.Find("ErrorWnd").GetComponent<ActiveWarningWnd>();
				Assert.Equal("Points are bought at the title. Go there?", tip.m_Context.Text);
				Assert.Equal("To title", tip.m_ButtonOK.Text);
				FieldLogin.Touch(tip.m_ButtonCancel);
				PlayerLoop.RunFrame();
				Assert.Null(GameObject.Find("ErrorWnd"));
				Assert.True(mall.gameObject.activeInHierarchy);
				// the fifth page lists the other items (the Red Potion), the sixth the main hands again
				FieldLogin.Touch(mall.transform.Find("BtnPage5").GetComponent<UIButton>());
				Assert.Equal(1, mall.m_ItemScrollList.Count);
				Assert.Equal(" Red Potion", mall.m_ItemScrollList.GetItem(0).gameObject.GetComponent<MallItemContainer>().m_ItemIcon.Text);
				FieldLogin.Touch(mall.transform.Find("BtnPage6").GetComponent<UIButton>());
				item = mall.m_ItemScrollList.GetItem(0).gameObject.GetComponent<MallItemContainer>();

				FieldLogin.Touch(item.m_ItemIcon);
				Assert.Contains("Attack +5", mall.m_ItemInfoSimpleWnd.m_CommentsContainer.Text);
				Assert.Equal("OK", mall.m_ConfirmWnd.m_OKButton.Text);
				FieldLogin.Touch(mall.m_ConfirmWnd.m_OKButton);
				Assert.Equal("Not enough points.", mall.m_ConfirmWnd.m_CountSlider.Text);
				PlayerLoop.RunFrames(10);
				Assert.Equal(0, FieldLogin.Server.m_MapSessions[0].m_nMallRefused);
				Assert.Equal(nSwords, ItemWnd.GetItemTotalCount(10001001));

				// the test's own gift of points (no user's way gives them)
				FieldLogin.Server.m_MapSessions[0].m_Character.uMallPoint = 60;
				FieldLogin.Touch(mall.m_ConfirmWnd.m_OKButton);
				// the mall closed by its button and opened again from the menu: the balance is asked anew
				FieldLogin.Touch(mall.transform.Find("BtnClose").GetComponent<UIButton>());
				Assert.False(mall.gameObject.activeSelf);
				FieldLogin.OpenFromMenu(status, "TryAskForMallStore");
				FieldLogin.RunUntil(() => mall.gameObject.activeInHierarchy && mall.m_ItemScrollList.Count == 1 && GData.Self.nCurrentPoint == 60);
				item = mall.m_ItemScrollList.GetItem(0).gameObject.GetComponent<MallItemContainer>();
				FieldLogin.Touch(item.m_ItemIcon);
				// two on the count slider cost 100 points; its step button takes one off
				UISliderEx count = mall.m_ConfirmWnd.m_CountSlider;
				FieldLogin.DragKnob(count, 1f / count.TotalContainer);
				Assert.Equal("Cost: 100P", mall.m_ConfirmWnd.m_CostPoint.Text);
				FieldLogin.Touch(count.m_DecreaseButton);
				PlayerLoop.RunFrame();
				Assert.Equal("Cost: 50P", mall.m_ConfirmWnd.m_CostPoint.Text);
				FieldLogin.Touch(mall.m_ConfirmWnd.m_OKButton);
				Assert.StartsWith("Processing", mall.m_ConfirmWnd.m_StatusText);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(10001001) == nSwords + 1 && GData.Self.nCurrentPoint == 10);

				// the points button's "To title": the title's login, typed, shows the list, whose character enters the field
				FieldLogin.Touch(mall.transform.Find("BtnBundle").GetComponent<UIButton>());
				FieldLogin.Touch(GameObject.Find("ErrorWnd").GetComponent<ActiveWarningWnd>().m_ButtonOK);
				FieldLogin.TitleAfterField();
				// its own login, sent with the new page's empty fields, failed; the page is back, its warning answered
				FieldLogin.RunUntil(() => FieldLogin.Title.m_LoginWnd.activeSelf);
				FieldLogin.Touch(GData.gameMainObject.guiController.guiCamera.GetComponentInChildren<CommonWnd>().m_ButtonConfirm);
				FieldLogin.Login("mo", "pw");
				FieldLogin.SelectChar();
				FieldLogin.RunUntil(() => ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject != null);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A guest's points button in the field: its "To title" signs in again and opens the title's
		/// point store (no points paid); the store closed, the list's character enters the field.
		/// </summary>
		[Fact]
		public void GuestMallToTitleOpensThePointStore()
		{
			try
			{
				FieldLogin.StartAsGuest();
				FieldLogin.Touch(FieldLogin.Title.m_StartButton.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => FieldLogin.Title.m_CharListWnd.activeSelf);
				FieldLogin.CreateChar("Gus");
				FieldLogin.SelectChar();
				MainStatus status = FieldLogin.InField();
				FieldLogin.OpenFromMenu(status, "TryAskForMallStore");
				MallStore mall = status.m_MallStore;
				FieldLogin.RunUntil(() => mall.m_ItemScrollList.Count == 1);
				FieldLogin.Touch(mall.transform.Find("BtnBundle").GetComponent<UIButton>());
				FieldLogin.Touch(GameObject.Find("ErrorWnd").GetComponent<ActiveWarningWnd>().m_ButtonOK);

				// the sign-in's title again: its tap starts the title, which signs in by itself and opens its point store
				FieldLogin.Touch(FieldLogin.SignIn(WelsazaWnd.WelsazaActive.WaitForTapToStart).getTapToStart);
				VirtualMallStore store = null;
				FieldLogin.RunUntil(() => GData.gameMainObject.inAppPurchaseManager != null && (store = GData.gameMainObject.inAppPurchaseManager.m_AndroidVirtualMall).m_SellItems[1].gameObject.activeSelf);
				Assert.Equal("Points you have: 0", store.GetComponent<UIButton>().Text);
				// closed, the store gives the title back, which signs in again to the list
				FieldLogin.Touch(store.m_CloseButton);
				FieldLogin.Title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
				FieldLogin.RunUntil(() => FieldLogin.Title.m_CharListWnd.activeSelf && !TitleWnd.g_bSrartLoadChar);
				FieldLogin.SelectChar();
				FieldLogin.RunUntil(() => ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject != null);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
