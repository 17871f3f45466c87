// Stand-in for the game's servers: the invite-code rewards of the map server. An account whose code
// another account entered at its title (C2E_InputInviteCode) counts that invitee; in the field the
// friend window's invite page asks for the count and the tiers taken (C2M_RequestInviteNum), and a
// tier of invite_gift.xml that the count reaches gives its items into the bag, once
// (C2M_RequestInviteGift).
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Account
	{
		/// <summary>Accounts that entered this account's invite code.</summary>
		public uint uInvitees;
		/// <summary>The reward tiers (invite counts) already taken.</summary>
		public List<uint> m_InviteGifts = new List<uint>();
	}

	public partial class Session
	{
		private bool HandleInvite(ProtocolID id, byte[] body)
		{
			Account account = m_Server.FindByCharacter(m_Character.uID);
			switch (id)
			{
				case ProtocolID.C2M_RequestInviteNum:
					Send(new M2C_InviteNum() { uNum = account.uInvitees, uGiftList = account.m_InviteGifts.ToArray() });
					return true;
				case ProtocolID.C2M_RequestInviteGift:
					{
						uint uNumber = Read<C2M_RequestInviteGift>(body).uNumIndex;
						uint uGiftID;
						_INVITEGIFTDATA_ gift = _INVITEGIFTDATA_.g_NumberList.TryGetValue(uNumber, out uGiftID) ? _INVITEGIFTDATA_.GetData(uGiftID) : null;
						byte cResponse = 0;
						if (gift != null && account.uInvitees >= uNumber && !account.m_InviteGifts.Contains(uNumber))
						{
							List<PushItem> pushes = new List<PushItem>();
							for (int i = 0; i < gift.uGiftItem.Length; i++)
								if (gift.uGiftItem[i] > 0)
									Give(m_Character.Pack(), DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS, gift.uGiftItem[i], gift.uGiftNum[i], pushes);
							account.m_InviteGifts.Add(uNumber);
							if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
							cResponse = 1;
						}
						Send(new M2C_ResponseInviteGift() { uNumIndex = uNumber, cResponse = cResponse });
						return true;
					}
			}
			return false;
		}
	}
}
