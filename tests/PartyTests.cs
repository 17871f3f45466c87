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

		/// <summary>
		/// The player taps another player's avatar on the screen and invites it to a party from the
		/// target window; once it accepts, the group window shows it as a partner row under the
		/// player's lead. The row's commands promote it to lead, then the player leaves: the
		/// party of two is over.
		/// </summary>
		[Fact]
		public void PlayerInvitesAPartnerPromotesItAndLeaves()
		{
			TradeGuildTests.SecondPlayer bo = null;
			try
			{
				MainStatus status = FieldLogin.StartInField("Ann");
				FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
				GroupWnd group = status.m_GroupWnd;
				bo = new TradeGuildTests.SecondPlayer("Bo");
				uint uBo = bo.m_Character.uID;

				// the other player walks off the spot where both came in, then is tapped
				bo.Send(new RequestMove() { pos = new Vector2D(3.0f, 2.0f) });
				NPCCharacter avatar = null;
				FieldLogin.RunUntil(() => (avatar = field.NPCObjectList.FindById(uBo) as NPCCharacter) != null && avatar.prefabobject != null && !avatar.IsAutoMove());
				FieldLogin.Tap(field.FieldCamera.camera.WorldToScreenPoint(avatar.GetPosition()));
				Assert.True(status.m_TargetPlayerWnd.activeSelf);
				FieldLogin.Touch(status.m_TargetPlayerWnd.transform.Find("BtnParty").GetComponent<EZUIButton>());
				bo.WaitFor(ProtocolID.PRT_RequestTargetAction);
				bo.Send(new CMD_ResponseTargetAction() { cResponse = 1 });
				FieldLogin.RunUntil(() => group.m_Partners != null && group.m_Partners.ContainsKey(uBo));

				PartnerWnd row = group.m_PartnerList.GetItem(0).gameObject.GetComponent<PartnerWnd>();
				Assert.True(group.gameObject.activeInHierarchy);
				Assert.Equal("[#FFFFFF]Bo", row.m_PartnerName.Text);
				Assert.Equal(1.0f, row.m_PartnerHP.Value, 3);
				Assert.False(row.m_Leader.activeSelf);
				Assert.True(GroupWnd.g_bLeader);

				FieldLogin.Touch(row.m_PartnerBtn);
				Assert.True(row.m_Kick_Promote.activeSelf);
				FieldLogin.Touch(row.m_Kick_Promote.transform.Find("BtnPromote").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => !GroupWnd.g_bLeader && group.m_uLeaderLoginID == uBo);

				FieldLogin.Touch(row.m_PartnerBtn);
				Assert.True(row.m_Leave.activeSelf);
				FieldLogin.Touch(row.m_Leave.transform.Find("BtnLeave").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => group.m_PartnerList.Count == 0);
				Assert.Empty(group.m_Partners);
				Assert.All(FieldLogin.Server.m_MapSessions, session => Assert.Null(session.m_Party));
			}
			finally
			{
				if (bo != null) bo.m_End.CloseConnect();
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// A player in another map invites the player to its party, who accepts in the invitation's
		/// dialog; the new leader's call to come over shows as an invitation from afar, whose tap
		/// takes the player to the leader's map, still in the party.
		/// </summary>
		[Fact]
		public void LeaderInAnotherMapCallsTheNewPartnerOver()
		{
			TradeGuildTests.SecondPlayer bo = null;
			try
			{
				MainStatus status = FieldLogin.StartInField("Ann");
				bo = new TradeGuildTests.SecondPlayer("Bo");
				// the other player goes to the Green Field (stage 5) and comes back into the map there
				bo.Send(new CMD_ChangeMapByClient() { uMapID = 5 });
				bo.WaitFor(ProtocolID.PRT_ChangeMap);
				bo.Send(new RequestRelogin() { login_id = bo.m_Character.uID });
				bo.WaitFor(ProtocolID.ResponseRelogin);
				uint uAnn = FieldLogin.Server.m_Characters.Values.First(c => c.pName == "Ann").uID;
				bo.Send(new CMD_RequestTargetAction() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE, target = uAnn });

				CommonWnd invite = null;
				FieldLogin.RunUntil(() => (invite = System.Array.Find(GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>(), w => w.m_Text.Text == "Bo invites you to a party.")) != null);
				FieldLogin.Touch(invite.m_ButtonConfirm);
				FieldLogin.RunUntil(() => status.m_ExInviteWnd.gameObject.activeSelf && status.m_GroupWnd.m_uLeaderLoginID == bo.m_Character.uID);
				PlayerLoop.RunFrame();
				FieldLogin.Touch(status.m_ExInviteWnd.GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => GData.PlayerParams.ulMapID % 65536 == 5);
				Assert.Equal(5u, FieldLogin.Server.m_Characters[uAnn].uZone);
				// there, still in the party
				GroupWnd group = ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject.m_GroupWnd;
				FieldLogin.RunUntil(() => group.m_Partners != null && group.m_Partners.ContainsKey(bo.m_Character.uID));
			}
			finally
			{
				if (bo != null) bo.m_End.CloseConnect();
				FieldLogin.Stop();
			}
		}
	}
}
