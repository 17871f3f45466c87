// Stand-in for the game's map server, its item part: the character's pack (worn slots, gold in
// slot 0, the bag from slot 26), the account's bank (gold in slot 0, items from slot 3), item
// commands (use/equip, swap, sort, delete, which sells an item of recycle value; a medicine's use is
// noted; a change of what is worn is pushed to the zone, and the stats it gives to the character),
// refining and gem embedding, the V item window's draws (the invite gifts as event items; the V item
// codes and reward items of VItems.xml), the NPC shop (shop.xml: buy with gold) and the bank
// (in/out). Each change goes to the client as M2Cc_PushItems with PushItem's update/delete values.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>Gold a new character starts with.</summary>
		public const uint START_GOLD = 1000;
		/// <summary>Pack slots the bag has (ResponseCurrentGameStatus.TotalValidSlot).</summary>
		public const int PACK_SLOTS = 30;
		/// <summary>
		/// The pack by slot (ITEM_CHARPACKAGE); made at the first look with the starting gold and the
		/// starting kit: the default weapon, shield and suit (job.xml) of each job held, each item once.
		/// </summary>
		public SortedDictionary<int, DB_ITEM_DATA> m_Pack;

		public SortedDictionary<int, DB_ITEM_DATA> Pack()
		{
			if (m_Pack == null)
			{
				m_Pack = new SortedDictionary<int, DB_ITEM_DATA>();
				m_Pack.Add(GOLD_SLOT, Session.NewItem(uID, DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, GOLD_SLOT, (uint)_ITEMDATA_.ITEM.GOLD, START_GOLD));
				HashSet<uint> kit = new HashSet<uint>();
				int nSlot = (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE;
				foreach (byte cHeld in Jobs().Keys)
				{
					_JOBDATA_ job = _GAMEDATA_<uint, _JOBDATA_>.GetData(cHeld);
					if (job == null) continue;
					foreach (uint uItemID in new uint[] { job.uDefaultWeapon, job.uDefaultShield, job.uDefaultSuit })
						if (_GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID) != null && kit.Add(uItemID))
							m_Pack.Add(nSlot, Session.NewItem(uID, DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, nSlot++, uItemID, 1));
				}
			}
			return m_Pack;
		}

		public DB_ITEM_DATA[] Items()
		{
			return new List<DB_ITEM_DATA>(Pack().Values).ToArray();
		}

		public const int GOLD_SLOT = (int)DB_ITEM_DATA.BASE_SLOTINDEX.GOLD;
	}

	public partial class Account
	{
		/// <summary>Bank slots for items, from slot 3 on.</summary>
		public const int BANK_SLOTS = 30;
		/// <summary>The account's bank by slot (ITEM_ACCOUNTSTORAGE).</summary>
		public SortedDictionary<int, DB_ITEM_DATA> m_Bank = new SortedDictionary<int, DB_ITEM_DATA>();
		/// <summary>The reward items (VItems.xml's REWARD ids) the account has drawn.</summary>
		public HashSet<uint> m_Rewards = new HashSet<uint>();
	}

	public partial class GameServer
	{
		/// <summary>The V item codes (VItems.xml) used: each gives its item once.</summary>
		public readonly HashSet<string> m_UsedVItemCodes = new HashSet<string>();
	}

	public partial class Session
	{
		/// <summary>Unique ids lie above the quick bar's ITEM_UNIQUE kind in their upper half, as GetQuickKey reads them.</summary>
		private static long s_lNextUnique = (long)((int)DB_QUICK_KEY_DATA.Type.ITEM_UNIQUE + 1) << 32;
		/// <summary>The shop this character has open (0 none): its buys are checked against it, its window counts the gold of a sale.</summary>
		private ushort m_wShopID;

		public static DB_ITEM_DATA NewItem(uint uOwner, DB_ITEM_DATA.STORAGETYPE storage, int nSlot, uint uItemID, uint uCount)
		{
			_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID);
			DB_ITEM_DATA item = new DB_ITEM_DATA()
			{
				cStorageType = (byte)storage,
				cItemType = data == null ? (byte)0 : data.cType,
				lUniqueID = (ulong)Interlocked.Increment(ref s_lNextUnique),
				uOwnerID = uOwner,
				uItemID = uItemID,
				lCreateTime = DateTime.Now.Ticks,
				nSlot = nSlot,
				uItemCount = uCount
			};
			if (data != null && data.cType == _ITEMDATA_.ITEMTYPE_PET) NewPet(item);
			return item;
		}

		/// <summary>The NPC's talk opens its shop in the talk window.</summary>
		public void OpenShop(ushort wShopID)
		{
			lock (m_Server.m_Lock)
			{
				m_wShopID = wShopID;
				Send(new ResponseShopOpen() { wShopID = wShopID, uSenderID = m_Character.uID, nBuyingRate = 0 });
			}
		}

		/// <summary>The NPC's script opens the account's bank in the talk window.</summary>
		public void OpenBank()
		{
			lock (m_Server.m_Lock)
			{
				Send(new ResponseBankOpen()
				{
					uSenderID = m_Character.uID,
					uCurrentStorageTotalSlot = Account.BANK_SLOTS,
					cOpenStorageType = (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE,
					AccountItemDatas = new List<DB_ITEM_DATA>(Bank().Values).ToArray()
				});
			}
		}

		private SortedDictionary<int, DB_ITEM_DATA> Bank()
		{
			return m_Server.FindByCharacter(m_Character.uID).m_Bank;
		}

		private bool HandleItems(ProtocolID id, byte[] body)
		{
			List<PushItem> pushes = new List<PushItem>();
			switch (id)
			{
				case ProtocolID.RequestItemCommand:
					// a sale to the open shop ends as its buys do: the shop window counts its gold again
					if (ItemCommand(Read<RequestItemCommand>(body), pushes)) id = ProtocolID.RequestBuyShopItem;
					break;
				case ProtocolID.RequestBuyShopItem:
					BuyShopItems(Read<RequestBuyShopItem>(body), pushes);
					break;
				case ProtocolID.RequestBankActive:
					BankActive(Read<RequestBankActive>(body), pushes);
					break;
				case ProtocolID.C2M_DrawEventItem:
					DrawInviteGifts(pushes);
					break;
				case ProtocolID.C2M_DrawRItem:
					DrawRewards(pushes);
					break;
				case ProtocolID.C2M_DrawVItem:
					DrawVItem(Read<C2M_DrawVItem>(body).pVItemID, pushes);
					break;
				case ProtocolID.RequestRefine:
					Refine(Read<RequestRefine>(body), pushes);
					break;
				case ProtocolID.RequestGemEmbedding:
					EmbedGem(Read<RequestGemEmbedding>(body), pushes);
					break;
				case ProtocolID.TalkEvent:
					// Leaving the talk closes the shop; the talk itself is answered elsewhere.
					if (Read<TalkEvent>(body).type == (byte)TalkEvent.Type.Exit) m_wShopID = 0;
					return false;
				default:
					return false;
			}
			if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
			if (id == ProtocolID.RequestBuyShopItem) Send(new ResponseBuyShopItem());
			return true;
		}

		private static PushItem Update(DB_ITEM_DATA item) { return new PushItem() { cUpdateType = (byte)PushItem.UPDATETYPE.ALL_UPDATE, ItemData = item }; }
		/// <summary>A delete carries the item as it stood, whatever becomes of the item after.</summary>
		private static PushItem Delete(DB_ITEM_DATA item) { return new PushItem() { cUpdateType = (byte)PushItem.UPDATETYPE.ALL_DELETE, ItemData = Snapshot(item) }; }

		private static DB_ITEM_DATA Snapshot(DB_ITEM_DATA item)
		{
			item.Pack();
			return Read<DB_ITEM_DATA>(item.Data);
		}

		private static bool IsPackSlot(int nSlot)
		{
			return nSlot >= (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE && nSlot < (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE + Character.PACK_SLOTS;
		}

		/// <summary>The first empty slot from nFirst on, -1 when all nCount are taken.</summary>
		private static int FreeSlot(SortedDictionary<int, DB_ITEM_DATA> store, int nFirst, int nCount)
		{
			for (int i = nFirst; i < nFirst + nCount; i++)
				if (!store.ContainsKey(i)) return i;
			return -1;
		}

		/// <summary>Takes uCount from the item's stack; an emptied slot is deleted (the pack's gold stays, at none).</summary>
		private static void Take(SortedDictionary<int, DB_ITEM_DATA> store, DB_ITEM_DATA item, uint uCount, List<PushItem> pushes)
		{
			item.uItemCount -= Math.Min(uCount, item.uItemCount);
			if (item.uItemCount > 0 || (item.nSlot == Character.GOLD_SLOT && item.cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE))
			{
				pushes.Add(Update(item));
				return;
			}
			store.Remove(item.nSlot);
			pushes.Add(Delete(item));
		}

		/// <summary>Puts uCount of the item into the character's bag (Give); false when it has no room.</summary>
		private bool GiveToBag(uint uItemID, uint uCount, List<PushItem> pushes)
		{
			return Give(m_Character.Pack(), DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS, uItemID, uCount, pushes);
		}

		/// <summary>
		/// Puts uCount of the item into a store: gold on its slot; any other item fills the stacks of
		/// its kind from nFirst on up to its stack limit (GetItemCountMax), then new stacks in the free
		/// slots. All or nothing: false, the store unchanged, when the whole count has no room.
		/// </summary>
		private bool Give(SortedDictionary<int, DB_ITEM_DATA> store, DB_ITEM_DATA.STORAGETYPE storage, int nFirst, int nCount, uint uItemID, uint uCount, List<PushItem> pushes)
		{
			_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID);
			if (data == null) return false;
			DB_ITEM_DATA item;
			if (uItemID == (uint)_ITEMDATA_.ITEM.GOLD)
			{
				if (!store.TryGetValue(Character.GOLD_SLOT, out item))
					store.Add(Character.GOLD_SLOT, item = NewItem(m_Character.uID, storage, Character.GOLD_SLOT, uItemID, 0));
				item.uItemCount += uCount;
				pushes.Add(Update(item));
				return true;
			}
			uint uMax = _ITEMDATA_.GetItemCountMax(data.cType);
			List<DB_ITEM_DATA> stacks = new List<DB_ITEM_DATA>();
			long lRoom = 0;
			foreach (DB_ITEM_DATA stack in store.Values)
				if (stack.uItemID == uItemID && stack.nSlot >= nFirst && stack.uItemCount < uMax)
				{
					stacks.Add(stack);
					lRoom += uMax - stack.uItemCount;
				}
			List<int> free = new List<int>();
			for (int i = nFirst; i < nFirst + nCount && lRoom + (long)free.Count * uMax < uCount; i++)
				if (!store.ContainsKey(i)) free.Add(i);
			if (lRoom + (long)free.Count * uMax < uCount) return false;
			foreach (DB_ITEM_DATA stack in stacks)
			{
				uint uPut = Math.Min(uCount, uMax - stack.uItemCount);
				if (uPut == 0) break;
				stack.uItemCount += uPut;
				uCount -= uPut;
				pushes.Add(Update(stack));
			}
			foreach (int nSlot in free)
			{
				item = NewItem(m_Character.uID, storage, nSlot, uItemID, Math.Min(uCount, uMax));
				uCount -= item.uItemCount;
				store.Add(nSlot, item);
				pushes.Add(Update(item));
			}
			return true;
		}

		/// <summary>Moves an item to a slot of the same pack; whatever stood there goes to the item's old slot.</summary>
		private static void Move(SortedDictionary<int, DB_ITEM_DATA> pack, DB_ITEM_DATA item, int nTo, List<PushItem> pushes)
		{
			DB_ITEM_DATA other;
			pack.TryGetValue(nTo, out other);
			int nFrom = item.nSlot;
			pack.Remove(nFrom);
			pushes.Add(Delete(item));
			if (other != null)
			{
				pack.Remove(nTo);
				pushes.Add(Delete(other));
				other.nSlot = nFrom;
				pack.Add(nFrom, other);
			}
			item.nSlot = nTo;
			pack.Add(nTo, item);
			pushes.Add(Update(item));
			if (other != null) pushes.Add(Update(other));
		}

		/// <summary>Carries out the command; true when it sold an item to the open shop.</summary>
		private bool ItemCommand(RequestItemCommand req, List<PushItem> pushes)
		{
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			DB_ITEM_DATA item;
			switch ((RequestItemCommand.COMMAND)req.cCommand)
			{
				case RequestItemCommand.COMMAND.COMMAND_USE:
					{
						if (!pack.TryGetValue(req.nSlot, out item)) break;
						_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(item.uItemID);
						int nWorn = data == null ? -1 : _ITEMDATA_.EquipmentsSlotTable(data.cType);
						if (nWorn >= 0 && IsPackSlot(item.nSlot))
						{
							Move(pack, item, nWorn, pushes);		// worn; what was worn there goes to the bag
							PushEquipment();
						}
						else if (nWorn >= 0 && item.nSlot == nWorn)
						{
							int nFree = FreeSlot(pack, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS);
							if (nFree >= 0) Move(pack, item, nFree, pushes);	// taken off into the bag
							if (nFree >= 0) PushEquipment();
						}
						else if (nWorn < 0 && IsPackSlot(item.nSlot))
						{
							Take(pack, item, 1, pushes);			// one used up
							// a medicine's note in the item messages: what it restored (string 801 shows its one argument)
							if (data != null && data.cType == _ITEMDATA_.ITEMTYPE_MEDICINE)
							{
								// the medicine restores its effect's HP, up to the full
								m_Character.nHP = Math.Min(m_Character.MaxHP(), m_Character.nHP + data.GetMedicineEffectNumber());
								SendZone(new PushUpdateHP() { id = m_Character.uID, hp = m_Character.nHP });
								Send(new ResponseNote() { uNoteID = 801, type = (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_ITEM, actType = (uint)Protocol.ACT_RECOVER_HP, Params = new string[] { data.pName + ": HP +" + data.GetMedicineEffectNumber() } });
							}
						}
					}
					break;
				case RequestItemCommand.COMMAND.COMMAND_SWAP:
					if (IsPackSlot(req.nSlot) && IsPackSlot(req.nParam1) && req.nSlot != req.nParam1 && pack.TryGetValue(req.nSlot, out item))
						Move(pack, item, req.nParam1, pushes);
					break;
				case RequestItemCommand.COMMAND.COMMAND_DELETE:
					{
						// nParam2 is the count taken away (negative); an item of recycle value sells for it (the sell slider shows the gold).
						if (!IsPackSlot(req.nSlot) || !pack.TryGetValue(req.nSlot, out item) || req.nParam2 >= 0) break;
						uint uCount = Math.Min((uint)-req.nParam2, item.uItemCount);
						_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(item.uItemID);
						Take(pack, item, uCount, pushes);
						if (data != null && data.uRecycle > 0)
							return Give(pack, DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, 0, 0, (uint)_ITEMDATA_.ITEM.GOLD, data.uRecycle * uCount, pushes) && m_wShopID != 0;
					}
					break;
				case RequestItemCommand.COMMAND.COMMAND_SORT:
					{
						// The bag's items close up in the order of their item ids.
						List<DB_ITEM_DATA> bag = new List<DB_ITEM_DATA>();
						foreach (DB_ITEM_DATA each in pack.Values)
							if (IsPackSlot(each.nSlot)) bag.Add(each);
						bag.Sort((a, b) => a.uItemID != b.uItemID ? a.uItemID.CompareTo(b.uItemID) : a.nSlot.CompareTo(b.nSlot));
						foreach (DB_ITEM_DATA each in bag)
						{
							pack.Remove(each.nSlot);
							pushes.Add(Delete(each));
						}
						for (int i = 0; i < bag.Count; i++)
						{
							bag[i].nSlot = (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE + i;
							pack.Add(bag[i].nSlot, bag[i]);
							pushes.Add(Update(bag[i]));
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// The avatar's looks with what is worn (slots as ItemWnd.EquipmentInfomationTrans maps them), to the
		/// character (also kept as its outlook) and its zone; and to the character its stats with the worn items' attributes.
		/// </summary>
		private void PushEquipment()
		{
			uint[] ava = m_Character.aAvaBase;
			EquipmentInfomation equips = new EquipmentInfomation() { Face = ava[0], Hair = ava[1], HairColor = ava[2], BirthDay = ava[3] };
			foreach (DB_ITEM_DATA each in m_Character.Pack().Values)
				ItemWnd.EquipmentInfomationTrans(each.nSlot, each.uItemID, ref equips);
			// kept for the character's base information (entering again, the zone's newcomers), as NPCCharacter.SetEquip reads it
			m_Character.aOutlook = new uint[] { equips.Head, equips.Mask, equips.Back, equips.Ride, equips.Suit, equips.OffHand, 0, 0, equips.MainHand };
			PushUpdateEquipment push = new PushUpdateEquipment() { id = m_Character.uID, bUpdateNow = true, EquipmentData = equips };
			Send(push);
			foreach (Session other in ZoneSessions()) other.Send(push);
			PushStats();
		}

		/// <summary>The character's stats (its points and worn items' attributes) to the character.</summary>
		private void PushStats()
		{
			ResponseCurrentGameStatus stats = WithStats(new ResponseCurrentGameStatus(), m_Character);
			Send(new PushSelfEx()
			{
				adjust_flag = PushSelfEx.STR | PushSelfEx.VIT | PushSelfEx.INT | PushSelfEx.FAI | PushSelfEx.DEX | PushSelfEx.AGI | PushSelfEx.MAX_HP | PushSelfEx.MAX_MP
					| PushSelfEx.ATTACK | PushSelfEx.DEFEND | PushSelfEx.MAGIC_ATTACK | PushSelfEx.MAGIC_DEFEND | PushSelfEx.HIT | PushSelfEx.DODGE | PushSelfEx.CRITICAL | PushSelfEx.MAX_WEIGHT,
				total_str = stats.total_str, total_vit = stats.total_vit, total_int = stats.total_int, total_fai = stats.total_fai, total_dex = stats.total_dex, total_agi = stats.total_agi,
				max_hp = stats.max_hp, max_mp = stats.max_mp, attack = stats.attack, defend = stats.defend, magic_attack = stats.magic_attack, magic_defend = stats.magic_defend,
				hit = stats.hit, dodge = stats.dodge, critical = stats.critical, max_weight = stats.max_weight
			});
		}

		/// <summary>A system note to the player (string 801 shows its one argument).</summary>
		private void Note(string pText)
		{
			Send(new ResponseNote() { uNoteID = 801, type = (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_SYSTEM, Params = new string[] { pText } });
		}

		/// <summary>
		/// The event items: the invite gifts (invite_gift.xml) for the number of accounts that entered this
		/// account's invite code, each drawn once, into the bag.
		/// </summary>
		private void DrawInviteGifts(List<PushItem> pushes)
		{
			Account account = m_Server.FindByCharacter(m_Character.uID);
			uint nInvited = InvitedBy(account);
			int nDrawn = 0;
			foreach (_INVITEGIFTDATA_ gift in _GAMEDATA_<_INVITEGIFTDATA_>.RangeData(0, uint.MaxValue))
			{
				if (gift.uNumber > nInvited || account.m_InviteGifts.Contains(gift.uNumber)) continue;
				account.m_InviteGifts.Add(gift.uNumber);
				nDrawn++;
				for (int i = 0; i < _INVITEGIFTDATA_.GIFT_NUM; i++)
					if (gift.uGiftItem[i] != 0)
						GiveToBag(gift.uGiftItem[i], gift.uGiftNum[i], pushes);
			}
			Note(nDrawn == 0 ? "There is no event item to draw." : "Event items drawn: " + nDrawn);
		}

		/// <summary>VItems.xml's rows of that kind (CODE, REWARD), read once.</summary>
		private static List<XElement> VItemRows(string pKind)
		{
			if (s_VItems == null)
				s_VItems = XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "VItems.xml")).Root;
			return new List<XElement>(s_VItems.Elements(pKind));
		}
		private static XElement s_VItems;

		/// <summary>A V item code issued and not yet used gives its item into the bag; a used or unknown one is refused.</summary>
		private void DrawVItem(string pCode, List<PushItem> pushes)
		{
			XElement row = VItemRows("CODE").Find(r => (string)r.Attribute("id") == pCode);
			if (row == null) { Note("Unknown code: " + pCode); return; }
			if (m_Server.m_UsedVItemCodes.Contains(pCode)) { Note("The code has been used: " + pCode); return; }
			if (!GiveToBag((uint)row.Attribute("item"), (uint)row.Attribute("num"), pushes)) { Note("The bag is full."); return; }
			m_Server.m_UsedVItemCodes.Add(pCode);
			Note("V item drawn: " + _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)row.Attribute("item")).pName);
		}

		/// <summary>The reward items the account has not drawn yet, into the bag (as far as it has room).</summary>
		private void DrawRewards(List<PushItem> pushes)
		{
			Account account = m_Server.FindByCharacter(m_Character.uID);
			int nDrawn = 0;
			foreach (XElement row in VItemRows("REWARD"))
			{
				uint uReward = (uint)row.Attribute("id");
				if (account.m_Rewards.Contains(uReward) || !GiveToBag((uint)row.Attribute("item"), (uint)row.Attribute("num"), pushes)) continue;
				account.m_Rewards.Add(uReward);
				nDrawn++;
			}
			Note(nDrawn == 0 ? "There is no reward item to draw." : "Reward items drawn: " + nDrawn);
		}

		/// <summary>
		/// Refines a bag or worn weapon or equipment with a refine stone that fits it (type, quality): the stone
		/// and the price (by quality and the level reached, as the refine window shows it) go, and at the stone's
		/// rate the refine level rises by one.
		/// </summary>
		private void Refine(RequestRefine req, List<PushItem> pushes)
		{
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			DB_ITEM_DATA equip, stone, gold;
			if (!pack.TryGetValue(req.nEquipSlot, out equip) || !pack.TryGetValue(req.nRefineStoneSlot, out stone) || !pack.TryGetValue(Character.GOLD_SLOT, out gold)) return;
			_ITEMDATA_ equipData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(equip.uItemID), stoneData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(stone.uItemID);
			if (equipData == null || stoneData == null || stoneData.cType != _ITEMDATA_.ITEMTYPE_REINFORCE || stoneData.GetReinforceType() != (int)REINFORCE_TYPE.WEAPON_REFINE) return;
			bool bWeapon = _ITEMDATA_.IsWeapon(equipData.cType), bEquipment = _ITEMDATA_.IsEquipment(equipData.cType);
			int nTarget = stoneData.GetReinforceEquipType();
			if (!(bWeapon && nTarget == (int)_ITEMDATA_.ReinforceEquipType.Weapon) && !(bEquipment && nTarget == (int)_ITEMDATA_.ReinforceEquipType.Armor)
				&& !(nTarget == (int)_ITEMDATA_.ReinforceEquipType.Both && (bWeapon || bEquipment))) return;
			if (equipData.cQuality > stoneData.cQuality) return;
			uint uPrice = RefinePrice(equipData.cQuality, equip.GetParam_Equip_Refine() + 1, bEquipment);
			if (gold.uItemCount < uPrice) return;
			Take(pack, stone, 1, pushes);
			Take(pack, gold, uPrice, pushes);
			if (new Random().Next(100) < stoneData.GetReinforceRate()) equip.nParam[0]++;
			pushes.Add(Update(equip));
		}

		/// <summary>The refine price in gold by the equipment's quality and the level it reaches; equipment (not weapons) pays a part.</summary>
		private static uint RefinePrice(byte cQuality, int nRefine, bool bEquipment)
		{
			int nPrice = 0, nPart = 1;
			switch (cQuality)
			{
				case _ITEMDATA_.ITEMQUALITY_D: nPrice = 500 + nRefine * nRefine * 5 + nRefine * 30; nPart = 5; break;
				case _ITEMDATA_.ITEMQUALITY_C: nPrice = (6000 + nRefine * nRefine * 75 + nRefine * 390) / 8; nPart = 3; break;
				case _ITEMDATA_.ITEMQUALITY_B: nPrice = (3000 + nRefine * nRefine * 75 + nRefine * 210) / 2; nPart = 3; break;
				case _ITEMDATA_.ITEMQUALITY_A: nPrice = 3000 + nRefine * nRefine * 150 + nRefine * 225; nPart = 3; break;
				case _ITEMDATA_.ITEMQUALITY_AA: nPrice = (19500 + nRefine * nRefine * 1300 + nRefine * 1560) / 3; nPart = 3; break;
				case _ITEMDATA_.ITEMQUALITY_S: nPrice = 12000 + nRefine * nRefine * 2400 + nRefine * 1080; nPart = 4; break;
				case _ITEMDATA_.ITEMQUALITY_SS: nPrice = 20000 + nRefine * nRefine * 10000 + nRefine * 2000; nPart = 3; break;
			}
			return (uint)(bEquipment ? nPrice / nPart : nPrice);
		}

		/// <summary>The gold an embedding costs (the refine window's price).</summary>
		private const uint EMBED_PRICE = 1000;

		/// <summary>Embeds a gem that fits the equipment's type into its next free socket, for the price.</summary>
		private void EmbedGem(RequestGemEmbedding req, List<PushItem> pushes)
		{
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			DB_ITEM_DATA equip, gem, gold;
			if (req.bRemove || !pack.TryGetValue(req.nEquipSlot, out equip) || !pack.TryGetValue(req.nGemSlot, out gem) || !pack.TryGetValue(Character.GOLD_SLOT, out gold)) return;
			_ITEMDATA_ equipData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(equip.uItemID), gemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(gem.uItemID);
			if (equipData == null || gemData == null || gemData.cType != _ITEMDATA_.ITEMTYPE_GEM || !gemData.IsGemEquipType(equipData.cType) || gold.uItemCount < EMBED_PRICE) return;
			int nSlots = 0;
			_ITEMDATA_.SlotsReturn(equipData, ref nSlots);
			if (equip.GetParam_Equip_Gem_Number() >= Math.Min(nSlots, _ITEMDATA_.ITEM_MAX_SLOTSNUM)) return;
			equip.SetParam_Equip_Gem(gem.uItemID);
			Take(pack, gem, 1, pushes);
			Take(pack, gold, EMBED_PRICE, pushes);
			pushes.Add(Update(equip));
		}

		/// <summary>
		/// Buys from the open shop, each entry all or nothing: the price in the shop's currency
		/// (gold: price per piece) leaves the pack, the items go into the bag.
		/// </summary>
		private void BuyShopItems(RequestBuyShopItem req, List<PushItem> pushes)
		{
			_SHOPDATA_ shop = _GAMEDATA_<uint, _SHOPDATA_>.GetData(req.wShopID);
			if (shop == null || req.wShopID != m_wShopID || req.BuyItems == null) return;
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			foreach (TRADEITEM_DATA entry in req.BuyItems)
			{
				if (entry.cShopItemIndex >= shop.uSellItem.Length || entry.uNum == 0) continue;
				_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(shop.uSellItem[entry.cShopItemIndex]);
				if (data == null) continue;
				ulong uPrice = (ulong)data.uPrice * entry.uNum;
				DB_ITEM_DATA purse = null;
				foreach (DB_ITEM_DATA each in pack.Values)
					if (each.uItemID == shop.uCurrency && each.uItemCount >= uPrice) { purse = each; break; }
				if (purse == null) continue;
				List<PushItem> given = new List<PushItem>();
				if (!GiveToBag(shop.uSellItem[entry.cShopItemIndex], entry.uNum, given)) continue;
				Take(pack, purse, (uint)uPrice, pushes);
				pushes.AddRange(given);
			}
		}

		/// <summary>
		/// Bank in/out: the item (or gold, slot 0) of the storage named moves to the other side, a pack
		/// item into the bank, a bank item back into the bag; nParam2 is the count. Delete throws the
		/// stack away.
		/// </summary>
		private void BankActive(RequestBankActive req, List<PushItem> pushes)
		{
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			SortedDictionary<int, DB_ITEM_DATA> bank = Bank();
			bool bFromPack = req.cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE;
			DB_ITEM_DATA item;
			switch ((RequestBankActive.BANKCOMMAND)req.cCommand)
			{
				case RequestBankActive.BANKCOMMAND.STORAGE_IN:
				case RequestBankActive.BANKCOMMAND.TAKEN_OUT:
					// (the gold slider sends the bank's gold as STORAGE_IN, the bag's as TAKEN_OUT)
					if (!(bFromPack ? pack : bank).TryGetValue(req.nSlot, out item) || req.nParam2 <= 0) break;
					if (bFromPack && !IsPackSlot(item.nSlot) && item.nSlot != Character.GOLD_SLOT) break;
					if (bFromPack) Store(pack, item, bank, DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE, (int)DB_ITEM_DATA.BASE_SLOTINDEX.QUEST + 1, Account.BANK_SLOTS, (uint)req.nParam2, pushes);
					else Store(bank, item, pack, DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS, (uint)req.nParam2, pushes);
					break;
				case RequestBankActive.BANKCOMMAND.DELETE:
					{
						SortedDictionary<int, DB_ITEM_DATA> store = bFromPack ? pack : bank;
						if (store.TryGetValue(req.nSlot, out item) && req.nSlot != Character.GOLD_SLOT) Take(store, item, item.uItemCount, pushes);
					}
					break;
			}
		}

		private void Store(SortedDictionary<int, DB_ITEM_DATA> from, DB_ITEM_DATA item, SortedDictionary<int, DB_ITEM_DATA> to, DB_ITEM_DATA.STORAGETYPE storage, int nFirst, int nCount, uint uCount, List<PushItem> pushes)
		{
			uCount = Math.Min(uCount, item.uItemCount);
			if (uCount == 0) return;
			if (item.uItemID != (uint)_ITEMDATA_.ITEM.GOLD && uCount == item.uItemCount && FreeSlot(to, nFirst, nCount) >= 0)
			{
				// A whole stack keeps its identity (refine, gems) and moves slot and storage.
				from.Remove(item.nSlot);
				pushes.Add(Delete(item));
				DB_ITEM_DATA moved = Snapshot(item);
				moved.cStorageType = (byte)storage;
				moved.nSlot = FreeSlot(to, nFirst, nCount);
				to.Add(moved.nSlot, moved);
				pushes.Add(Update(moved));
				return;
			}
			List<PushItem> given = new List<PushItem>();
			if (!Give(to, storage, nFirst, nCount, item.uItemID, uCount, given)) return;
			Take(from, item, uCount, pushes);
			pushes.AddRange(given);
		}
	}
}
