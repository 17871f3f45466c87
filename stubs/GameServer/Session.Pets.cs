// Stand-in for the game's map server, its pet part. A pet item (ITEMTYPE_PET, its pet in
// typeparam1; one is in the starting kit) keeps its pet in its params (level and AI, exp, HP, MP,
// repletion and loyalty, as DB_ITEM_DATA's GetParam_Pet_* read them): a new one holds a level 1
// pet in full health (its health and stats: pet.xml's attributes at its level). Using the item
// from the bag summons that pet (PushCharacterSelfPetPop to the
// owner, its model PushCharacterPetPop to the zone; the item stays in the bag), unless its HP is
// gone; a pet food (ITEMTYPE_REPLETION) feeds the summoned pet by its typeparam1, RequestPetAI sets
// its AI (each change is kept in the item and shown again); RequestHoldPet calls it back
// (PushCharacterSelfPetDepop, its model leaves the zone). A pet that fights (AI initiate or assist)
// takes the strike back of the monster its owner hits, its attack less the pet's defence; at 0 HP
// it goes back into its item. C2Mc_RequestPetReborn gives a pet item without HP its health back
// for GetPetRebornPrice of its level in gold. The pet follows its owner to another map; it goes
// back into its item when the owner leaves the game. The catch magic cast on a monster with a pet
// item (monster.xml's pet_item) on its stage's terms (cast item, HP rate, probability) puts that
// item in the bag; the monster fades out and its generator pops a new one.
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>The summoned pet (null none), which follows its owner from map to map, and the item that keeps it.</summary>
		public PushCharacterSelfPetPop m_Pet;
		public DB_ITEM_DATA m_PetItem;
	}

	public partial class Session
	{
		/// <summary>Pet instance ids, above the characters' and the monsters' ids.</summary>
		private static uint s_uNextPet = 0x60000000;

		/// <summary>A new pet item's pet: level 1, full health, fed half way, fully loyal.</summary>
		public static void NewPet(DB_ITEM_DATA item)
		{
			item.SetParam_Pet_Level(1);
			_ATTRIBDATA_ attr = PetAttrib(item);
			item.SetParam_Pet_HP(attr.Get((uint)_ATTRIBDATA_.Index.MAX_HP));
			item.SetParam_Pet_MP(attr.Get((uint)_ATTRIBDATA_.Index.MAX_MP));
			item.SetParam_Pet_Repletion(byte.MaxValue / 2);
			item.SetParam_Pet_Loyalty(PushCharacterSelfPetPop.PET_MAX_LOYALTY);
		}

		/// <summary>The pet item's pet's attributes at its level (pet.xml's attr, rows of attrib.xml).</summary>
		private static _ATTRIBDATA_ PetAttrib(DB_ITEM_DATA item)
		{
			_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(item.uItemID);
			_PETDATA_ pet = data == null ? null : _GAMEDATA_<uint, _PETDATA_>.GetData(data.GetPetDataID());
			return pet == null ? _ATTRIBDATA_.g_EmptyAttrib : pet.LerpAttrib(Math.Max((byte)1, item.GetParam_Pet_Level()));
		}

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
						if (data != null && data.cType == _ITEMDATA_.ITEMTYPE_REPLETION)
						{
							// food with no pet out stays in the bag
							if (m_Character.m_Pet == null) return true;
							List<PushItem> pushes = new List<PushItem>();
							Take(m_Character.Pack(), item, 1, pushes);
							m_Character.m_PetItem.SetParam_Pet_Repletion((ushort)Math.Min(byte.MaxValue, m_Character.m_PetItem.GetParam_Pet_Repletion() + data.GetRepletionAdd()));
							pushes.Add(Update(m_Character.m_PetItem));
							Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
							ShowPet();
							return true;
						}
						if (data == null || data.cType != _ITEMDATA_.ITEMTYPE_PET) return false;
						// a pet without HP waits for its rebirth
						if (item.GetParam_Pet_HP() <= 0) return true;
						if (m_Character.m_Pet != null) HoldPet();
						m_Character.m_PetItem = item;
						m_Character.m_Pet = new PushCharacterSelfPetPop() { id = ++s_uNextPet, pet = (ushort)data.GetPetDataID(), item_unique_id = item.lUniqueID };
						ShowPet();
						SendZone(PetPop());
						return true;
					}
				case ProtocolID.RequestPetAI:
					{
						byte ai = Read<RequestPetAI>(body).ai;
						if (m_Character.m_Pet == null || ai > PushCharacterSelfPetPop.PETAI_FOLLOW) return true;
						m_Character.m_PetItem.SetParam_Pet_AI(ai);
						Send(new M2Cc_PushItems() { PushItems = new[] { Update(m_Character.m_PetItem) } });
						ShowPet();
						return true;
					}
				case ProtocolID.RequestHoldPet:
					if (m_Character.m_Pet != null && Read<RequestHoldPet>(body).id == m_Character.m_Pet.id) HoldPet();
					return true;
				case ProtocolID.C2Mc_RequestPetReborn:
					{
						DB_ITEM_DATA item, gold;
						SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
						if (!pack.TryGetValue(Read<C2Mc_RequestPetReborn>(body).nPetItemSlot, out item) || item.cItemType != _ITEMDATA_.ITEMTYPE_PET || item.GetParam_Pet_HP() > 0) return true;
						byte level = Math.Max((byte)1, item.GetParam_Pet_Level());
						uint uPrice = (uint)_ITEMDATA_.GetPetRebornPrice(level);
						if (!pack.TryGetValue(Character.GOLD_SLOT, out gold) || gold.uItemCount < uPrice) return true;
						List<PushItem> pushes = new List<PushItem>();
						Take(pack, gold, uPrice, pushes);
						item.SetParam_Pet_HP(PetAttrib(item).Get((uint)_ATTRIBDATA_.Index.MAX_HP));
						pushes.Add(Update(item));
						Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
						return true;
					}
				default:
					return false;
			}
		}

		/// <summary>A pet that fights takes the living monster's strike back for its owner (true when it did).</summary>
		private bool PetTakesStrike(Monster monster)
		{
			if (m_Character.m_Pet == null || m_Character.m_Pet.ai == PushCharacterSelfPetPop.PETAI_FOLLOW) return false;
			int nAttack = monster.data.Attr == null ? 0 : monster.data.Attr.Get((uint)_ATTRIBDATA_.Index.ATTACK);
			int nDamage = Math.Max(1, nAttack - m_Character.m_Pet.defend);
			m_Character.m_Pet.hp = Math.Max(0, m_Character.m_Pet.hp - nDamage);
			m_Character.m_PetItem.SetParam_Pet_HP(m_Character.m_Pet.hp);
			SendZone(new PushHitTarget()
			{
				// a strike without a magic of its own: no hurt effect to play
				attacker = monster.uID, defender = m_Character.m_Pet.id, type = (byte)PushHitTarget.Type.UNINTERRUPT_HP,
				hitValue = -nDamage, currentValue = m_Character.m_Pet.hp, hitIndex = 0
			});
			if (m_Character.m_Pet.hp > 0) return true;
			Send(new M2Cc_PushItems() { PushItems = new[] { Update(m_Character.m_PetItem) } });
			HoldPet();
			return true;
		}

		/// <summary>
		/// The catch magic (CASTRULE_CATCH) on a monster with a pet item: the first of its two stages
		/// whose cast item the bag holds (the magic's nCostItemNum of it, which the cast takes; none
		/// for no item) and whose HP rate (percent of the monster's max HP) the monster is down to
		/// rolls its probability (percent): caught, the pet item comes into the bag and the monster
		/// fades out after the stage's delay (ms).
		/// </summary>
		private void Catch(Monster monster, _MAGICDATA_ magic)
		{
			int[,] stages = {
				{ magic.GetParam_Catch_CastItem1(), magic.GetParam_Catch_Prob1(), magic.GetParam_Catch_HPRate1(), magic.GetParam_Catch_FadeOutDelay1() },
				{ magic.GetParam_Catch_CastItem2(), magic.GetParam_Catch_Prob2(), magic.GetParam_Catch_HPRate2(), magic.GetParam_Catch_FadeOutDelay2() } };
			uint uCount = (uint)Math.Abs(magic.nCostItemNum);
			List<PushItem> pushes = new List<PushItem>();
			for (int i = 0; i < 2 && m_Character.nHP > 0 && monster.data.uPetItem != 0; i++)
			{
				if ((long)monster.nHP * 100 > (long)monster.nMaxHP * stages[i, 2] || (uCount > 0 && !Take(m_Character.Pack(), (uint)stages[i, 0], uCount, pushes)))
					continue;
				SendZone(new PushCastTarget() { id = m_Character.uID, time = 1000, target = monster.uID, magic = magic.id });
				if (new System.Random().Next(100) < stages[i, 1] && GiveToBag(monster.data.uPetItem, 1, pushes))
				{
					monster.nHP = 0;
					Depop(monster, stages[i, 3]);
				}
				if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
				return;
			}
		}

		/// <summary>The pet's model, beside its owner.</summary>
		private PushCharacterPetPop PetPop()
		{
			return new PushCharacterPetPop() { id = m_Character.m_Pet.id, pet = m_Character.m_Pet.pet, mobility = MobilityOf(m_Character), buffdata = new SEND_BUFF_DATA[0] };
		}

		/// <summary>The field is up: the pets of the zone show; the owner's pet came along (its window, its model).</summary>
		private void SendPets()
		{
			foreach (Session other in ZoneSessions())
				if (other.m_Character.m_Pet != null) Send(other.PetPop());
			if (m_Character.m_Pet == null) return;
			ShowPet();
			SendZone(PetPop());
		}

		/// <summary>The owner leaves the zone (its pet with it): the others no longer see the pet.</summary>
		private void PetLeavesZone()
		{
			if (m_Character.m_Pet == null) return;
			foreach (Session other in ZoneSessions())
				other.Send(new PushCharacterDepop() { id = m_Character.m_Pet.id, fadeout = true });
		}

		/// <summary>The summoned pet, as its item keeps it, to its owner.</summary>
		private void ShowPet()
		{
			byte level = Math.Max((byte)1, m_Character.m_PetItem.GetParam_Pet_Level());
			m_Character.m_Pet.level = level;
			m_Character.m_Pet.ai = m_Character.m_PetItem.GetParam_Pet_AI();
			m_Character.m_Pet.exp = m_Character.m_PetItem.GetParam_Pet_Exp();
			m_Character.m_Pet.hp = m_Character.m_PetItem.GetParam_Pet_HP();
			m_Character.m_Pet.mp = m_Character.m_PetItem.GetParam_Pet_MP();
			_ATTRIBDATA_ attr = PetAttrib(m_Character.m_PetItem);
			m_Character.m_Pet.max_hp = attr.Get((uint)_ATTRIBDATA_.Index.MAX_HP);
			m_Character.m_Pet.max_mp = attr.Get((uint)_ATTRIBDATA_.Index.MAX_MP);
			m_Character.m_Pet.attack = (short)attr.Get((uint)_ATTRIBDATA_.Index.ATTACK);
			m_Character.m_Pet.magic_attack = (short)attr.Get((uint)_ATTRIBDATA_.Index.MAGIC_ATTACK);
			m_Character.m_Pet.hit = (short)attr.Get((uint)_ATTRIBDATA_.Index.HIT);
			m_Character.m_Pet.defend = (short)attr.Get((uint)_ATTRIBDATA_.Index.DEFEND);
			m_Character.m_Pet.magic_defend = (short)attr.Get((uint)_ATTRIBDATA_.Index.MAGIC_DEFEND);
			m_Character.m_Pet.dodge = (short)attr.Get((uint)_ATTRIBDATA_.Index.DODGE);
			m_Character.m_Pet.repletion = (byte)m_Character.m_PetItem.GetParam_Pet_Repletion();
			m_Character.m_Pet.loyalty = m_Character.m_PetItem.GetParam_Pet_Loyalty();
			Send(m_Character.m_Pet);
		}

		/// <summary>The pet goes back into its item: away from its owner's windows and from the zone.</summary>
		private void HoldPet()
		{
			Send(new PushCharacterSelfPetDepop());
			SendZone(new PushCharacterDepop() { id = m_Character.m_Pet.id, fadeout = true });
			m_Character.m_Pet = null;
			m_Character.m_PetItem = null;
		}
	}
}
