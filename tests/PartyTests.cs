using System.IO;
using System.Linq;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class PartyTests
	{
		public PartyTests() { PlayerLoop.Reset(); }

		/// <summary>The other player walks off the spot where both came in, then the player taps its avatar's body.</summary>
		internal static void TapAvatar(TradeGuildTests.SecondPlayer other)
		{
			FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
			uint uID = other.m_Character.uID;
			other.Send(new RequestMove() { pos = new Vector2D(5.0f, -5.0f) });
			NPCCharacter avatar = null;
			FieldLogin.RunUntil(() => (avatar = field.NPCObjectList.FindById(uID) as NPCCharacter) != null && avatar.prefabobject != null && !avatar.IsAutoMove());
			FieldLogin.TapOn(() => avatar.GetPosition() + Vector3.up * 0.4f);
		}

		/// <summary>The player taps the other's avatar and its target window's party button; the other answers the invitation (1 accepts).</summary>
		internal static void InviteToParty(MainStatus status, TradeGuildTests.SecondPlayer other, byte cResponse)
		{
			TapAvatar(other);
			FieldLogin.Touch(status.m_TargetPlayerWnd.transform.Find("BtnParty").GetComponent<UIButton>());
			other.WaitFor(ProtocolID.PRT_RequestTargetAction);
			other.Send(new CMD_ResponseTargetAction() { cResponse = cResponse });
		}

		/// <summary>
		/// An answer goes to no ask but the one its dialog shows: Bo's party invitation shows and
		/// lapses unanswered; Cy's, which comes while Bo's dialog is still up, gives way to it, and
		/// the OK of Bo's dialog tells Cy no.
		/// </summary>
		[Fact]
		public void LapsedInvitationsOkAcceptsNoOther()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ann");
				Transform gui = GData.gameMainObject.guiController.guiCamera.transform;
				UIScrollList area = status.m_ChatWnd.m_MsgDisplayScroll[(int)ChatControllerScript.ChatChannel.Area];
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo"), cy = new TradeGuildTests.SecondPlayer("Cy");
				bo.Send(new CMD_RequestTargetAction() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE, target = GData.Self.Id });
				CommonWnd invite = null;
				FieldLogin.RunUntil(() => (invite = gui.GetComponentInChildren<CommonWnd>()) != null);
				Assert.Equal((byte)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL, bo.WaitFor<PRT_ResponseTargetAction>(ProtocolID.PRT_ResponseTargetAction).cResponse);

				cy.Send(new CMD_RequestTargetAction() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE, target = GData.Self.Id });
				cy.Send(new RequestChat() { type = (byte)ChatControllerScript.ChatChannel.Area, message = "join us" });
				FieldLogin.RunUntil(() => area.Count == 1);
				PlayerLoop.RunFrame();
				Assert.Equal(invite, gui.GetComponentInChildren<CommonWnd>());
				FieldLogin.Touch(invite.m_ButtonConfirm);
				Assert.Equal((byte)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL, cy.WaitFor<PRT_ResponseTargetAction>(ProtocolID.PRT_ResponseTargetAction).cResponse);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The player taps another player's avatar on the screen and invites it to a party from the
		/// target window; once it accepts, the group window shows it as a partner row under the
		/// player's lead, which the partner bar folds away and back. The row's commands promote it to lead, then the player leaves: the
		/// party of two is over.
		/// </summary>
		[Fact]
		public void PlayerInvitesAPartnerPromotesItAndLeaves()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ann");
				StringWriter errors = FieldLogin.KeepErrors();
				GroupWnd group = status.m_GroupWnd;
				TradeGuildTests.SecondPlayer bo = new TradeGuildTests.SecondPlayer("Bo");
				uint uBo = bo.m_Character.uID;

				InviteToParty(status, bo, (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK);
				FieldLogin.RunUntil(() => group.m_Partners != null && group.m_Partners.ContainsKey(uBo));

				PartnerWnd row = group.m_PartnerList.GetItem(0).gameObject.GetComponent<PartnerWnd>();
				Assert.True(group.gameObject.activeInHierarchy);
				Assert.Equal("[#FFFFFF]Bo", row.m_PartnerName.Text);
				Assert.Equal(1.0f, row.m_PartnerHP.Value, 3);
				Assert.False(row.m_Leader.activeSelf);
				Assert.True(GroupWnd.g_bLeader);
				// the partner bar folds the rows away and back
				FieldLogin.Touch(group.m_BtnShowPartner);
				Assert.False(row.gameObject.activeSelf);
				FieldLogin.Touch(group.m_BtnShowPartner);
				Assert.True(row.gameObject.activeSelf);

				FieldLogin.Touch(row.m_PartnerBtn);
				Assert.True(row.m_Kick_Promote.activeSelf);
				FieldLogin.Touch(row.m_Kick_Promote.transform.Find("BtnPromote").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => !GroupWnd.g_bLeader && group.m_uLeaderLoginID == uBo);

				FieldLogin.Touch(row.m_PartnerBtn);
				Assert.True(row.m_Leave.activeSelf);
				FieldLogin.Touch(row.m_Leave.transform.Find("BtnLeave").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => group.m_PartnerList.Count == 0);
				Assert.Empty(group.m_Partners);
				Assert.All(FieldLogin.Server.m_MapSessions, session => Assert.Null(session.m_Party));
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
