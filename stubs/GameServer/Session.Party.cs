// Stand-in for the game's servers: the party (group) of the map server. An accepted group invite
// puts the invited player into the asker's party (a new one led by the asker); every member is told
// the leader (PRT_GroupCommand promote) and each other member's PARTNER_DATA. CMD_GroupCommand
// kicks (a member leaving kicks itself; others only the leader may kick) or promotes (leader only).
using System;
using System.Collections.Generic;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace GameServerStandIn
{
	public partial class Session
	{
		public sealed class Party
		{
			public Session m_Leader;
			public readonly List<Session> m_Members = new List<Session>();
		}

		/// <summary>The party this connection's character is in, or null.</summary>
		public Party m_Party;

		private void AcceptedParty(Session asker, byte cActionType)
		{
			if (cActionType != (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE || m_Party != null) return;
			if (asker.m_Party == null)
			{
				asker.m_Party = new Party() { m_Leader = asker };
				asker.m_Party.m_Members.Add(asker);
			}
			m_Party = asker.m_Party;
			m_Party.m_Members.Add(this);
			SendPartyChanged(m_Party);
		}

		private bool HandleParty(ProtocolID id, byte[] body)
		{
			if (id != ProtocolID.CMD_GroupCommand) return false;
			CMD_GroupCommand req = Read<CMD_GroupCommand>(body);
			Party party = m_Party;
			Session target = party == null ? null : party.m_Members.Find(member => member.m_Character.uID == req.uTargetLoginID);
			if (target == null) return true;
			if (req.cType == ENCMD_GroupCommand.SERVANT_KICK && (target == this || party.m_Leader == this))
				target.LeaveParty();
			else if (req.cType == ENCMD_GroupCommand.SERVANT_PROMOTE && party.m_Leader == this)
			{
				party.m_Leader = target;
				SendPartyChanged(party);
			}
			return true;
		}

		/// <summary>
		/// Takes this member out: all members hear the kick; a party of one is over (its last member
		/// hears its own kick, which empties its list); a leader that left hands over to the next.
		/// </summary>
		private void LeaveParty()
		{
			Party party = m_Party;
			foreach (Session member in party.m_Members)
				member.Send(new PRT_GroupCommand() { cType = ENCMD_GroupCommand.SERVANT_KICK, uFromLoginID = party.m_Leader.m_Character.uID, uTargetLoginID = m_Character.uID, pTargetName = m_Character.pName });
			party.m_Members.Remove(this);
			m_Party = null;
			if (party.m_Members.Count == 1)
			{
				Session last = party.m_Members[0];
				last.Send(new PRT_GroupCommand() { cType = ENCMD_GroupCommand.SERVANT_KICK, uFromLoginID = last.m_Character.uID, uTargetLoginID = last.m_Character.uID, pTargetName = last.m_Character.pName });
				last.m_Party = null;
			}
			else if (party.m_Leader == this)
			{
				party.m_Leader = party.m_Members[0];
				SendPartyChanged(party);
			}
		}

		/// <summary>Each member hears who leads, then the status of every other member.</summary>
		private static void SendPartyChanged(Party party)
		{
			Character leader = party.m_Leader.m_Character;
			foreach (Session member in party.m_Members)
			{
				member.Send(new PRT_GroupCommand() { cType = ENCMD_GroupCommand.SERVANT_PROMOTE, uFromLoginID = leader.uID, uTargetLoginID = leader.uID, pTargetName = leader.pName });
				foreach (Session other in party.m_Members)
					if (other != member) member.Send(PartnerData(other.m_Character));
			}
		}

		/// <summary>HP and MP scaled to the int range, as the partner rows read them.</summary>
		private static PARTNER_DATA PartnerData(Character chara)
		{
			return new PARTNER_DATA()
			{
				uLoginID = chara.uID, pName = chara.pName, cJob = chara.cJob, cLevel = chara.cLevel, ulMapID = chara.uZone,
				nHP = (int)((long)int.MaxValue * chara.nHP / Math.Max(1, chara.MaxHP())), nMP = (int)((long)int.MaxValue * chara.nMP / Math.Max(1, chara.MaxMP())),
			};
		}
	}
}
