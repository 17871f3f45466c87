// Stand-in for the game's map server, its invite-code part: an account that entered another's
// code at the title (C2E_InputInviteCode) counts as invited by it. The friend window's invite-code
// window asks for that count and the gift tiers the account already took (C2M_RequestInviteNum);
// a tier of invite_gift.xml (its number of invited accounts) is given once, when reached: its gift
// items go into the bag (C2M_RequestInviteGift, answered with M2C_ResponseInviteGift).
// A member that joins a party whose leader stands in another map is asked to go there
// (PRT_RequestPushExInvite, ASKGOTOLEADER, for a minute; the field's ExInviteCollection shows it);
// accepted (CMD_ResponsePushExInvite), it goes to the leader's spot and, its field up there, is in
// the party again.
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Account
	{
		/// <summary>The account whose invite code this one entered (null none).</summary>
		public Account m_Inviter;
		/// <summary>The gift tiers (invite counts) this account took.</summary>
		public List<uint> m_InviteGifts = new List<uint>();
	}

	public partial class Character
	{
		/// <summary>The party this character goes back into once it came to its leader's map.</summary>
		public Session.Party m_PartyOnTheWay;
	}

	public partial class Session
	{
		/// <summary>How many accounts entered this account's invite code.</summary>
		private uint InvitedBy(Account inviter)
		{
			uint uNum = 0;
			foreach (Account account in m_Server.m_Accounts.Values)
				if (account.m_Inviter == inviter) uNum++;
			return uNum;
		}

		/// <summary>A member whose party's leader stands in another map is asked to go to it.</summary>
		private void AskToGoToLeader()
		{
			Character leader = m_Party.m_Leader.m_Character;
			if (m_Party.m_Leader == this || leader.uZone == m_Character.uZone) return;
			byte cType = (byte)PRT_RequestPushExInvite.EXINVITETYPE.EXTYPE_ASKGOTOLEADER;
			Send(new PRT_RequestPushExInvite() { nListIndex = cType, cInviteType = cType, lLimitTime = TimeSpan.TicksPerMinute, uMapAreaID = leader.uZone, pInviterName = leader.pName, bClearWhenChangeMap = true });
		}

		/// <summary>The field is up after the way to the leader: back into the party, if it still stands.</summary>
		private void RejoinParty()
		{
			Party party = m_Character.m_PartyOnTheWay;
			m_Character.m_PartyOnTheWay = null;
			if (party == null || m_Party != null || party.m_Leader.m_Party != party || !m_Server.m_MapSessions.Contains(party.m_Leader)) return;
			m_Party = party;
			party.m_Members.Add(this);
			SendPartyChanged(party);
		}

		private bool HandleInvite(ProtocolID id, byte[] body)
		{
			Account account = m_Server.FindByCharacter(m_Character.uID);
			switch (id)
			{
				case ProtocolID.CMD_ResponsePushExInvite:
					{
						CMD_ResponsePushExInvite req = Read<CMD_ResponsePushExInvite>(body);
						if (!req.bAccept || req.cInviteType != (byte)PRT_RequestPushExInvite.EXINVITETYPE.EXTYPE_ASKGOTOLEADER || m_Party == null || m_Party.m_Leader == this) return true;
						Character leader = m_Party.m_Leader.m_Character;
						if (leader.pName != req.pInviterName || leader.uZone != req.uMapID) return true;
						float fX, fY;
						leader.GetPosition(DateTime.Now, out fX, out fY);
						// out of the party on the way (the connection closes), back in at the leader's
						m_Character.m_PartyOnTheWay = m_Party;
						m_Party.m_Members.Remove(this);
						m_Party = null;
						ChangeMap(leader.uZone, fX, fY);
						return true;
					}
				case ProtocolID.C2M_RequestInviteNum:
					Send(new M2C_InviteNum() { uNum = InvitedBy(account), uGiftList = account.m_InviteGifts.ToArray() });
					return true;
				case ProtocolID.C2M_RequestInviteGift:
					{
						uint uNumIndex = Read<C2M_RequestInviteGift>(body).uNumIndex;
						uint uGift;
						_INVITEGIFTDATA_ data = _INVITEGIFTDATA_.g_NumberList.TryGetValue(uNumIndex, out uGift) ? _INVITEGIFTDATA_.GetData(uGift) : null;
						byte cResponse = 0;
						if (data != null && InvitedBy(account) >= uNumIndex && !account.m_InviteGifts.Contains(uNumIndex))
						{
							List<PushItem> pushes = new List<PushItem>();
							for (int i = 0; i < data.uGiftItem.Length; i++)
								if (data.uGiftItem[i] != 0 && data.uGiftNum[i] > 0)
									GiveToBag(data.uGiftItem[i], data.uGiftNum[i], pushes);
							account.m_InviteGifts.Add(uNumIndex);
							Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
							cResponse = 1;
						}
						Send(new M2C_ResponseInviteGift() { uNumIndex = uNumIndex, cResponse = cResponse });
						return true;
					}
			}
			return false;
		}
	}
}
