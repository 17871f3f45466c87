using System.IO;
using Solleren.FieldTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class InviteCodeTests
	{
		public InviteCodeTests() { PlayerLoop.Reset(); }

		const uint POTION = 30001001;

		/// <summary>A new player's device (its own connection): its login, then the code typed on its title's invite page.</summary>
		internal static void EnterCodeAtTitle(string pCode)
		{
			TradeGuildTests.SecondPlayer newcomer = new TradeGuildTests.SecondPlayer("newcomer", false);
			newcomer.Send(new C2E_InputInviteCode() { pInvitedCode = pCode });
			newcomer.WaitFor(ProtocolID.E2C_InputInviteCode);
		}

		/// <summary>
		/// The friend window's invite-code row shows the player's code (kept when typed over); a new player enters it at
		/// the title of another device. The gift page then counts one invited and offers its gift:
		/// claimed, the gift's items come into the bag and the row shows it received. The window's quit
		/// leaves for the login page.
		/// </summary>
		[Fact]
		public void InviteCodeUsedGivesItsGift()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ivy");
				FieldLogin.OpenFromMenu(status, "OpenFriendGroupWnd");
				FriendGroupWnd friends = status.m_FriendGroupWnd;
				FieldLogin.RunUntil(() => friends.m_FirendGroupList.Count > 0);
				FieldLogin.Touch((UIListItem)friends.m_FirendGroupList.GetItem(0));
				InviteCodeWnd invite = friends.m_InviteCodeWnd;
				Assert.True(invite.m_Page[0].activeInHierarchy);
				PlayerLoop.RunFrame();
				string pCode = invite.m_CodeField.Text;
				Assert.NotEqual(string.Empty, pCode);
				// typed over, the field takes its code back at the return key
				FieldLogin.Touch(invite.m_CodeField);
				invite.m_CodeField.SetInputText("XYZ");
				invite.m_CodeField.Commit();
				Assert.Equal(pCode, invite.m_CodeField.Text);

				EnterCodeAtTitle(pCode);

				FieldLogin.Touch(invite.m_Page[0].transform.Find("BtnReward").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => invite.m_Page[1].activeInHierarchy && invite.m_uNumber == 1);
				InviteCodeGift gift = invite.m_GiftList.GetItem(0).gameObject.GetComponent<InviteCodeGift>();
				Assert.Equal("1 invited", gift.m_Condition.Text);
				Assert.Equal("Red Potion", gift.m_ItemName[0].Text);
				Assert.Equal("Claim", gift.m_GetGiftBtn.Text);

				uint uPotions = ItemWnd.GetItemTotalCount(POTION);
				FieldLogin.Touch(gift.m_GetGiftBtn);
				FieldLogin.RunUntil(() => gift.m_GetGiftBtn.Text == "Received");
				Assert.Equal(uPotions + 5, ItemWnd.GetItemTotalCount(POTION));

				// the code page's quit, asked and confirmed: the login page, with no warning of a closed link
				FieldLogin.Touch(invite.m_Page[1].transform.Find("BtnInfo").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => invite.m_Page[0].activeInHierarchy);
				FieldLogin.Touch(invite.m_Page[0].transform.Find("BtnQuit").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => invite.m_Page[2].activeInHierarchy);
				FieldLogin.Touch(invite.m_Page[2].transform.Find("BtnQuit").GetComponent<UIButton>());
				TitleWnd title = FieldLogin.TitleAfterField();
				PlayerLoop.RunFrames(10);
				Assert.True(title.m_LoginWnd.activeSelf);
				Assert.Empty(Object.FindObjectsOfType(typeof(CommonWnd)));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A player in the Green Field invites the player, who stands in the village, to a party;
		/// accepted in its dialog, the party forms and the leader's ask to come over shows (its clear
		/// button leaves it, as only a map change drops it); a tap on it takes the player to the
		/// leader's map, where it is in the party again.
		/// </summary>
		[Fact]
		public void PartyLeaderInAnotherMapAsksTheMemberOver()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ola");
				StringWriter errors = FieldLogin.KeepErrors();
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				uint uBo = bo.m_Character.uID;
				bo.Send(new CMD_ChangeMapByClient() { uMapID = 5 });
				bo.WaitFor(ProtocolID.PRT_ChangeMap);
				bo.Send(new RequestRelogin() { login_id = uBo });
				bo.WaitFor(ProtocolID.ResponseRelogin);
				bo.Send(new CMD_RequestTargetActionByName() { cType = (byte)CMD_RequestTargetActionByName.ACTIONTYPE.GROUP_INVITE, pTargetName = "Ola" });

				CommonWnd question = null;
				FieldLogin.RunUntil(() => (question = GData.gameMainObject.guiController.guiCamera.GetComponentInChildren<CommonWnd>()) != null);
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => status.m_GroupWnd.m_Partners != null && status.m_GroupWnd.m_Partners.ContainsKey(uBo));
				ExInviteCollection ask = status.m_ExInviteWnd;
				FieldLogin.RunUntil(() => ask.gameObject.activeInHierarchy);
				PlayerLoop.RunFrame();
				// its clear button leaves the leader's ask, which only a map change drops
				FieldLogin.Touch(ask.transform.Find("BtnClearAll").GetComponent<UIButton>());
				PlayerLoop.RunFrames(30);
				Assert.True(ask.gameObject.activeInHierarchy);
				FieldLogin.Touch(ask.GetComponent<UIButton>());

				FieldLogin.RunUntil(() => GData.PlayerParams.ulMapID == 5 && GData.Self.IsLoadEnd(), 15000);
				GroupWnd group = ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject.m_GroupWnd;
				FieldLogin.RunUntil(() => group.m_Partners != null && group.m_Partners.ContainsKey(uBo));
				Assert.False(GroupWnd.g_bLeader);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
