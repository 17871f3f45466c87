// Stand-in for the game's map server, the guild and trade part: guilds with their members (create,
// invite, info, notice, rules, logo, ranks, kick, leave, disband, item donations) and the trade between two
// characters of the map (start on an accepted invite, offered items and money, confirm, exchange,
// cancel). Computed from the requests; the state lives in the server.
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	/// <summary>A guild as the server keeps it; rank 0 leads, 1 deputies, 2 members.</summary>
	public class Guild
	{
		public uint uID;
		public string pName;
		public string pBulletin = string.Empty;
		public uint uLevel = 1;
		public long lExp;
		public byte cLogo;
		public long lSetting;
		public long lUpdateTime = DateTime.Now.Ticks;
		/// <summary>Powers of ranks 1 and 2: bit 1 invite, bit 2 notice.</summary>
		public byte[] cRankPower = new byte[2];
		public List<Character> m_Members = new List<Character>();
		public Dictionary<uint, byte> m_Ranks = new Dictionary<uint, byte>();
		/// <summary>The guild experience each member gave.</summary>
		public Dictionary<uint, uint> m_Given = new Dictionary<uint, uint>();
	}

	public partial class GameServer
	{
		public readonly List<Guild> m_Guilds = new List<Guild>();
		private uint m_uNextGuild = 1;

		public Guild GuildOf(Character chara)
		{
			return m_Guilds.Find(guild => guild.m_Members.Contains(chara));
		}

		public Guild NewGuild(string pName, Character leader)
		{
			Guild guild = new Guild() { uID = m_uNextGuild++, pName = pName };
			guild.m_Members.Add(leader);
			guild.m_Ranks[leader.uID] = 0;
			m_Guilds.Add(guild);
			return guild;
		}
	}

	/// <summary>A trade between two map sessions: what each side offers and whether it confirmed.</summary>
	public class Trade
	{
		public Session[] m_Sides = new Session[2];
		public List<DB_ITEM_DATA>[] m_Items = { new List<DB_ITEM_DATA>(), new List<DB_ITEM_DATA>() };
		public uint[] m_uMoney = new uint[2];
		public bool[] m_bConfirm = new bool[2];

		public int SideOf(Session session)
		{
			return m_Sides[0] == session ? 0 : 1;
		}
	}

	public partial class Session
	{
		/// <summary>The trade this session is in, or null.</summary>
		public Trade m_Trade;

		/// <summary>ALL_DEFINE.REQUEST_TYPE of a CMD_RequestTargetAction type (0 trade, 1 group, 2 guild, 3 friend).</summary>
		private static byte RequestTypeOf(byte cActionType)
		{
			switch (cActionType)
			{
				case 0: return (byte)ALL_DEFINE.REQUEST_TYPE.TRADE;
				case (byte)CMD_RequestTargetAction.ACTIONTYPE.GROUP_INVITE: return (byte)ALL_DEFINE.REQUEST_TYPE.TEAM;
				default: return cActionType;
			}
		}

		/// <summary>The team an invite asks into: the asker's guild for a guild invite.</summary>
		private string TeamNameOf(byte cActionType)
		{
			Guild guild = m_Server.GuildOf(m_Character);
			return cActionType == (byte)CMD_RequestTargetAction.ACTIONTYPE.GUILD_INVITE && guild != null ? guild.pName : string.Empty;
		}

		/// <summary>
		/// An invite of the asker that this session accepted: a trade starts between the two, a
		/// guild invite makes this character a member of the asker's guild.
		/// </summary>
		private void AcceptedTradeGuild(Session asker, byte cActionType)
		{
			if (cActionType == 0 && m_Trade == null && asker.m_Trade == null)
			{
				Trade trade = new Trade();
				trade.m_Sides[0] = asker;
				trade.m_Sides[1] = this;
				m_Trade = asker.m_Trade = trade;
				asker.Send(new PRT_ResponseTradeStart() { name = m_Character.pName });
				Send(new PRT_ResponseTradeStart() { name = asker.m_Character.pName });
			}
			// A guild invite counts from the leader, or from a rank whose power has the invite bit.
			Guild guild = m_Server.GuildOf(asker.m_Character);
			if (cActionType == (byte)CMD_RequestTargetAction.ACTIONTYPE.GUILD_INVITE && guild != null && m_Server.GuildOf(m_Character) == null
				&& (guild.m_Ranks[asker.m_Character.uID] == 0 || (guild.cRankPower[guild.m_Ranks[asker.m_Character.uID] - 1] & 1) != 0))
			{
				guild.m_Members.Add(m_Character);
				guild.m_Ranks[m_Character.uID] = 2;
				SendGuildChanged(guild);
			}
		}

		private bool HandleTradeGuild(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.CMD_CreateGuild:
					{
						// One guild a character, names unique and not blank.
						string pName = Read<CMD_CreateGuild>(body).pGuildName;
						if (string.IsNullOrWhiteSpace(pName) || m_Server.GuildOf(m_Character) != null
							|| m_Server.m_Guilds.Exists(other => string.Equals(other.pName, pName, StringComparison.OrdinalIgnoreCase)))
							return true;
						Send(GuildInfo(m_Server.NewGuild(pName, m_Character)));
					}
					return true;
				case ProtocolID.CMD_GuildCommand:
					GuildCommand(Read<CMD_GuildCommand>(body));
					return true;
				case ProtocolID.CMD_GuildCommandList:
					GuildCommandList(Read<CMD_GuildCommandList>(body));
					return true;
				case ProtocolID.CMD_GuildCommandListEx:
					Contribute(Read<CMD_GuildCommandListEx>(body));
					return true;
				case ProtocolID.CMD_RequestPushTradeData:
					PushTrade(Read<CMD_RequestPushTradeData>(body).DBItemData);
					return true;
				case ProtocolID.CMD_RequestTradeConfirm:
					ConfirmTrade(Read<CMD_RequestTradeConfirm>(body).bCancelAll);
					return true;
			}
			return false;
		}

		#region guild
		private void GuildCommand(CMD_GuildCommand cmd)
		{
			Guild guild = m_Server.GuildOf(m_Character);
			if (guild == null) return;
			byte cRank = guild.m_Ranks[m_Character.uID];
			switch ((GuildCommandType)cmd.cType)
			{
				case GuildCommandType.RequestGuildInfo:
					// Sent only when it changed since the client's copy.
					if (cmd.lParam != guild.lUpdateTime) Send(GuildInfo(guild));
					return;
				case GuildCommandType.SetNotice:
					if (cRank != 0 && (guild.cRankPower[cRank - 1] & 2) == 0) return;
					guild.pBulletin = cmd.pTargetName ?? string.Empty;
					break;
				case GuildCommandType.Leave:
					// The leader disbands instead.
					if (cRank == 0) return;
					RemoveMember(guild, m_Character);
					break;
				default:
					if (cRank != 0) return;
					switch ((GuildCommandType)cmd.cType)
					{
						case GuildCommandType.SetAutoJoin: guild.lSetting = cmd.lParam; break;
						case GuildCommandType.SetGuildRule1: guild.cRankPower[0] = (byte)cmd.lParam; break;
						case GuildCommandType.SetGuildRule2: guild.cRankPower[1] = (byte)cmd.lParam; break;
						case GuildCommandType.SetLogo: guild.cLogo = (byte)cmd.lParam; break;
						case GuildCommandType.Disband:
							m_Server.m_Guilds.Remove(guild);
							foreach (Character member in guild.m_Members.ToArray()) RemoveMember(guild, member);
							return;
						default: return;
					}
					break;
			}
			SendGuildChanged(guild);
		}

		/// <summary>Kick and rank changes of the listed members, the leader's alone; the leader is never a target.</summary>
		private void GuildCommandList(CMD_GuildCommandList cmd)
		{
			Guild guild = m_Server.GuildOf(m_Character);
			if (guild == null || guild.m_Ranks[m_Character.uID] != 0) return;
			foreach (uint uTarget in cmd.uTargetLoginID)
			{
				Character member = guild.m_Members.Find(chara => chara.uID == uTarget);
				if (member == null || member == m_Character) continue;
				switch ((GuildCommandType)cmd.cType)
				{
					case GuildCommandType.Kick: RemoveMember(guild, member); break;
					case GuildCommandType.UpperRank: guild.m_Ranks[uTarget] = (byte)Math.Max(1, guild.m_Ranks[uTarget] - 1); break;
					case GuildCommandType.LowerRank: guild.m_Ranks[uTarget] = (byte)Math.Min(2, guild.m_Ranks[uTarget] + 1); break;
				}
			}
			SendGuildChanged(guild);
		}

		/// <summary>
		/// A member's donation: each listed item (one with contrib_num and contrib_exp in item.xml)
		/// as a count of batches of contrib_num, as far as the bag holds them; the guild gains
		/// contrib_exp a batch, counted to the giver too.
		/// </summary>
		private void Contribute(CMD_GuildCommandListEx cmd)
		{
			Guild guild = m_Server.GuildOf(m_Character);
			if (guild == null) return;
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			List<PushItem> pushes = new List<PushItem>();
			for (int i = 0; i < cmd.uItemID.Length && i < cmd.uCount.Length; i++)
			{
				_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(cmd.uItemID[i]);
				if (data == null || data.uContribNum == 0 || data.uContribExp == 0) continue;
				List<DB_ITEM_DATA> stacks = new List<DB_ITEM_DATA>();
				uint uHeld = 0;
				foreach (DB_ITEM_DATA item in pack.Values)
					if (item.uItemID == data.id && IsPackSlot(item.nSlot)) { stacks.Add(item); uHeld += item.uItemCount; }
				uint uBatches = Math.Min(cmd.uCount[i], uHeld / data.uContribNum);
				uint uLeft = uBatches * data.uContribNum;
				foreach (DB_ITEM_DATA item in stacks)
				{
					uint uTaken = Math.Min(uLeft, item.uItemCount);
					if (uTaken > 0) Take(pack, item, uTaken, pushes);
					uLeft -= uTaken;
				}
				guild.lExp += uBatches * data.uContribExp;
				uint uGiven;
				guild.m_Given.TryGetValue(m_Character.uID, out uGiven);
				guild.m_Given[m_Character.uID] = uGiven + uBatches * data.uContribExp;
			}
			if (pushes.Count == 0) return;
			Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
			SendGuildChanged(guild);
		}

		/// <summary>The member leaves; its client, if in the map, gets an empty guild.</summary>
		private void RemoveMember(Guild guild, Character member)
		{
			guild.m_Members.Remove(member);
			guild.m_Ranks.Remove(member.uID);
			Session session = m_Server.m_MapSessions.Find(other => other.m_Character == member);
			if (session != null) session.Send(GuildInfo(null));
		}

		/// <summary>A change is stamped and sent to the members in the map.</summary>
		private void SendGuildChanged(Guild guild)
		{
			guild.lUpdateTime = DateTime.Now.Ticks;
			foreach (Session other in m_Server.m_MapSessions)
				if (guild.m_Members.Contains(other.m_Character)) other.Send(GuildInfo(guild));
		}

		private PRT_GuildInfo GuildInfo(Guild guild)
		{
			PRT_GuildInfo info = new PRT_GuildInfo() { pName = string.Empty, pBulletin = string.Empty, cRankPower = new byte[2], Members = new MemberObj[0] };
			if (guild == null) return info;
			info.uGuildID = guild.uID;
			info.uLevel = guild.uLevel;
			info.lExp = guild.lExp;
			info.pName = guild.pName;
			info.pBulletin = guild.pBulletin;
			info.cLogo = guild.cLogo;
			info.lUpdateTime = guild.lUpdateTime;
			info.cRankPower = (byte[])guild.cRankPower.Clone();
			List<MemberObj> members = new List<MemberObj>();
			foreach (Character member in guild.m_Members)
			{
				bool bOnline = m_Server.m_MapSessions.Exists(other => other.m_Character == member);
				uint uGiven;
				guild.m_Given.TryGetValue(member.uID, out uGiven);
				members.Add(new MemberObj() { uLoginID = member.uID, uGuildID = guild.uID, cLevel = member.cLevel, cRank = guild.m_Ranks[member.uID], GuildExp = uGiven, pName = member.pName, lLogoutTime = bOnline ? 0 : member.lLogoutTime });
			}
			info.Members = members.ToArray();
			return info;
		}
		#endregion

		#region trade
		/// <summary>
		/// An item or gold the client moves. A bag item goes into the trade, an offered one back to
		/// the bag (shown with the storage type the client puts back into its grid); gold comes as
		/// an amount added, or taken back when marked as guild storage. Both sides see the change
		/// and must confirm again.
		/// </summary>
		private void PushTrade(DB_ITEM_DATA item)
		{
			Trade trade = m_Trade;
			if (trade == null || item == null) return;
			int nSide = trade.SideOf(this);
			DB_ITEM_DATA shown;
			if (item.uItemID == (uint)_ITEMDATA_.ITEM.GOLD)
			{
				long lMoney = trade.m_uMoney[nSide] + (item.cStorageType == (byte)STORAGE_TYPE.GUILD ? -(long)item.uItemCount : item.uItemCount);
				trade.m_uMoney[nSide] = (uint)Math.Max(0, Math.Min(lMoney, m_Character.Pack()[Character.GOLD_SLOT].uItemCount));
				shown = NewItem(m_Character.uID, DB_ITEM_DATA.STORAGETYPE.TARDE_STORAGE, Character.GOLD_SLOT, item.uItemID, trade.m_uMoney[nSide]);
			}
			else
			{
				DB_ITEM_DATA offered = trade.m_Items[nSide].Find(other => other.lUniqueID == item.lUniqueID);
				DB_ITEM_DATA owned = null;
				foreach (DB_ITEM_DATA each in m_Character.Pack().Values)
					if (each.lUniqueID == item.lUniqueID && IsPackSlot(each.nSlot)) owned = each;
				if (offered != null) trade.m_Items[nSide].Remove(offered);
				else if (owned != null && trade.m_Items[nSide].Count < TradeWnd.MAX_TRADE_ITEM_NUM) trade.m_Items[nSide].Add(owned);
				else return;
				shown = Snapshot(owned ?? offered);
				shown.cStorageType = (byte)(offered != null ? DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE : DB_ITEM_DATA.STORAGETYPE.TARDE_STORAGE);
			}
			trade.m_bConfirm[0] = trade.m_bConfirm[1] = false;
			foreach (Session side in trade.m_Sides) side.Send(new PRT_RequestPushTradeData() { DBItemData = shown });
		}

		/// <summary>
		/// A confirm of one side (both see it); when both confirmed the offers change hands and the
		/// trade ends. A cancel ends it for both.
		/// </summary>
		private void ConfirmTrade(bool bCancel)
		{
			Trade trade = m_Trade;
			if (trade == null) return;
			int nSide = trade.SideOf(this);
			if (!bCancel)
			{
				trade.m_bConfirm[nSide] = true;
				foreach (Session side in trade.m_Sides) side.Send(new PRT_RequestTradeConfirm() { bConfirm = true, pCommander = m_Character.pName });
				if (!trade.m_bConfirm[1 - nSide]) return;
				for (int i = 0; i < 2; i++) trade.m_Sides[i].GiveOffer(trade, i);
			}
			foreach (Session side in trade.m_Sides)
			{
				side.m_Trade = null;
				side.Send(new PRT_RequestTradeConfirm() { bCancel = true, pCommander = m_Character.pName });
			}
		}

		/// <summary>Side i (this session) gives its offer into the other side's bag, as far as it has room.</summary>
		private void GiveOffer(Trade trade, int i)
		{
			Session to = trade.m_Sides[1 - i];
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack(), toPack = to.m_Character.Pack();
			List<PushItem> pushes = new List<PushItem>(), toPushes = new List<PushItem>();
			foreach (DB_ITEM_DATA item in trade.m_Items[i])
			{
				int nSlot = FreeSlot(toPack, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS);
				if (nSlot < 0 || !pack.Remove(item.nSlot)) continue;
				pushes.Add(Delete(item));
				DB_ITEM_DATA moved = Snapshot(item);
				moved.uOwnerID = to.m_Character.uID;
				moved.nSlot = nSlot;
				toPack.Add(nSlot, moved);
				toPushes.Add(Update(moved));
			}
			if (trade.m_uMoney[i] > 0 && to.Give(toPack, DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, 0, 0, (uint)_ITEMDATA_.ITEM.GOLD, trade.m_uMoney[i], toPushes))
				Take(pack, pack[Character.GOLD_SLOT], trade.m_uMoney[i], pushes);
			if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
			if (toPushes.Count > 0) to.Send(new M2Cc_PushItems() { PushItems = toPushes.ToArray() });
		}
		#endregion
	}
}
