// Stand-in for the game's map server, its invite-code part: an account that entered another's
// code at the title (C2E_InputInviteCode) counts as invited by it. The friend window's invite-code
// window asks for that count and the gift tiers the account already took (C2M_RequestInviteNum);
// a tier of invite_gift.xml (its number of invited accounts) is given once, when reached: its gift
// items go into the bag (C2M_RequestInviteGift, answered with M2C_ResponseInviteGift).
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

		private bool HandleInvite(ProtocolID id, byte[] body)
		{
			Account account = m_Server.FindByCharacter(m_Character.uID);
			switch (id)
			{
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
									Give(m_Character.Pack(), DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS, data.uGiftItem[i], data.uGiftNum[i], pushes);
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
