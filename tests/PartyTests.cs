using System.Linq;
using Solleren.FieldTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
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
		/// The player invites another player of the map to a party from the target menu; once it
		/// accepts, the group window shows it as a partner row under the player's lead; when it
		/// leaves, the row is gone.
		/// </summary>
		[Fact]
		public void PlayerInvitesAPartnerWhoJoinsAndLeaves()
		{
			TradeGuildTests.SecondPlayer bo = null;
			try
			{
				FieldLogin.Start();
				FieldLogin.EnterField("Ann");
				MainStatus status = ((FieldTask)GData.GetTask(TaskType.FieldTask)).m_StatusObject;
				GroupWnd group = status.m_GroupWnd;
				bo = new TradeGuildTests.SecondPlayer("Bo");
				uint uBo = bo.m_Character.uID;

				// the other player's field is up, so the player sees its avatar and taps it
				bo.Send(new SendInitializedField());
				FieldLogin.TapOn("Npc_" + uBo);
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

				bo.Send(new CMD_GroupCommand() { cType = ENCMD_GroupCommand.SERVANT_KICK, uFromLoginID = uBo, uTargetLoginID = uBo });
				FieldLogin.RunUntil(() => group.m_PartnerList.Count == 0);
				Assert.Empty(group.m_Partners);
				Assert.Null(FieldLogin.Server.m_MapSessions.First().m_Party);
			}
			finally
			{
				if (bo != null) bo.m_End.CloseConnect();
				FieldLogin.Stop();
			}
		}
	}
}
