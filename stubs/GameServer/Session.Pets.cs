// Stand-in for the game's map server, its pet part: using a pet item (ITEMTYPE_PET, its pet in
// typeparam1) from the bag summons that pet (PushCharacterSelfPetPop, the item stays in the bag);
// RequestHoldPet calls it back (PushCharacterSelfPetDepop).
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Session
	{
		/// <summary>Pet instance ids, above the characters' ids.</summary>
		private static uint s_uNextPet = 0x40000000;
		/// <summary>The summoned pet (null none).</summary>
		private PushCharacterSelfPetPop m_Pet;

		private bool HandlePets(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.RequestItemCommand:
					{
						RequestItemCommand req = Read<RequestItemCommand>(body);
						DB_ITEM_DATA item;
						if (req.cCommand != (byte)RequestItemCommand.COMMAND.COMMAND_USE || !m_Character.Pack().TryGetValue(req.nSlot, out item)) return false;
						_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(item.uItemID);
						if (data == null || data.cType != _ITEMDATA_.ITEMTYPE_PET) return false;
						if (m_Pet != null) Send(new PushCharacterSelfPetDepop());
						m_Pet = Summon(item, data.GetPetDataID());
						Send(m_Pet);
						return true;
					}
				case ProtocolID.RequestHoldPet:
					if (m_Pet == null || Read<RequestHoldPet>(body).id != m_Pet.id) return true;
					m_Pet = null;
					Send(new PushCharacterSelfPetDepop());
					return true;
				default:
					return false;
			}
		}

		/// <summary>The pet as its item keeps it; a new item's pet is level 1 with full health.</summary>
		private static PushCharacterSelfPetPop Summon(DB_ITEM_DATA item, uint uPet)
		{
			byte level = Math.Max((byte)1, item.GetParam_Pet_Level());
			int max_hp = 100 * level, max_mp = 50 * level;
			return new PushCharacterSelfPetPop()
			{
				id = ++s_uNextPet,
				pet = (ushort)uPet,
				item_unique_id = item.lUniqueID,
				level = level,
				ai = item.GetParam_Pet_AI(),
				exp = item.GetParam_Pet_Exp(),
				hp = item.GetParam_Pet_HP() > 0 ? item.GetParam_Pet_HP() : max_hp,
				mp = item.GetParam_Pet_MP() > 0 ? item.GetParam_Pet_MP() : max_mp,
				max_hp = max_hp,
				max_mp = max_mp,
				attack = (short)(10 * level),
				defend = (short)(5 * level),
				magic_attack = (short)(10 * level),
				magic_defend = (short)(5 * level),
				hit = (short)(10 * level),
				dodge = (short)(5 * level),
				repletion = 100,
				loyalty = PushCharacterSelfPetPop.PET_MAX_LOYALTY
			};
		}
	}
}
