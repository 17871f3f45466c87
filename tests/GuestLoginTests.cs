using GameServerStandIn;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using Solleren.Title;
using UnityEngine;
using Xunit;
using OblefenOauth = Oblefen.OblefenOauth.OblefenOauth;

namespace Tests
{
	[Collection("Engine")]
	public class GuestLoginTests
	{
		public GuestLoginTests() { PlayerLoop.Reset(); }

		/// <summary>
		/// A guest on a device with no token yet: the sign-in title asks about a new account, the
		/// sign-in server issues one, the account button opens the account window, a tap starts the
		/// game and the title logs in with the token to the new account's (empty) character list.
		/// </summary>
		[Fact]
		public void GuestSignsUpAndReachesTheCharacterList()
		{
			try
			{
				Android.Plugins.RegisterAll();
				FieldLogin.StartServers();
				OblefenOauth.OverrideLoginToken(string.Empty);
				Program.CreateFirstScene().GetComponent<PatchManager>().LoginType = C2A_RequestOauthActive.LOGINTYPE.GUEST_LOGIN;
				FieldLogin.AcceptTerms();
				WelsazaWnd wnd = FieldLogin.SignIn(WelsazaWnd.WelsazaActive.WaitForUserEcho);

				// the first start's question is worded, its buttons labelled
				ActiveWarningWnd ask = wnd.askAccountActive.GetComponent<ActiveWarningWnd>();
				Assert.DoesNotContain(string.Empty, new[] { ask.m_Context.Text, ask.m_ButtonOK.Text, ask.m_ButtonCancel.Text });
				FieldLogin.Touch(ask.m_ButtonOK);
				FieldLogin.RunUntil(() => wnd.ACTIVESTATE == WelsazaWnd.WelsazaActive.WaitForTapToStart);
				Account guest = FieldLogin.Server.FindByToken(OblefenOauth.GetLoginToken());
				Assert.StartsWith("guest", guest.pName);

				// the account button: its question, then the account window, which close shuts
				FieldLogin.Touch(wnd.setAccountButton);
				FieldLogin.Touch(wnd.askAccountActive.GetComponent<ActiveWarningWnd>().m_ButtonOK);
				SollerenWelsazaWnd select = wnd.selectAccountWnd.GetComponent<SollerenWelsazaWnd>();
				Assert.True(select.gameObject.activeSelf);
				Assert.Equal(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3605).pString, wnd.selectAccountWnd.Text);
				FieldLogin.Touch(select.m_ButtonClose);
				Assert.False(select.gameObject.activeSelf);

				// the report page (no web view here) gives the title back
				FieldLogin.Touch(wnd.setReportButton);
				PlayerLoop.RunFrames(2);
				FieldLogin.Touch(wnd.getTapToStart);
				FieldLogin.RunUntil(() => GData.TryGetTask(TaskType.DummyTitleTask));
				Assert.False(GData.TryGetTask(TaskType.WelsazaLoginTask));
				TitleWnd title = ((TitleTask)GData.GetTask(TaskType.DummyTitleTask)).m_TitleWnd.GetComponent<TitleWnd>();
				FieldLogin.Touch(title.m_StartButton.GetComponent<UIButton>());
				FieldLogin.RunUntil(() => title.m_CharListWnd.activeSelf);
				Assert.Same(guest, FieldLogin.Server.FindByToken(OblefenOauth.GetLoginToken()));
				Assert.Equal("Create Character", title.m_CharName[0].Text);
				Assert.Equal(string.Empty, OblefenOauth.GetLoginToken(1));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
