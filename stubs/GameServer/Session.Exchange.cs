// Stands in for the game's map server: the NPC's exchange shop (exchange.xml), opened from the talk.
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
		// npctalk.xml's action code of the event that opens the exchange shop of the group in param1.
		private const int ACTION_EXCHANGE = 4;

		private ushort m_wExchangeGroupID;

		/// <summary>The exchange shop of that group opens in the talk (an answer of the talk leads to its event, TalkOption).</summary>
		private void OpenExchange(ushort wGroupID)
		{
			m_wExchangeGroupID = wGroupID;
			Send(new ResponseExchangeOpen() { wExchangeGroupID = m_wExchangeGroupID, uSenderID = m_Character.uID });
		}

		/// <summary>Leaving the talk closes its exchange shop; an exchange takes the needed items and gives the new one.</summary>
		private bool HandleExchange(ProtocolID id, byte[] body)
		{
			if (id == ProtocolID.TalkEvent)
			{
				if (Read<TalkEvent>(body).type == (byte)TalkEvent.Type.Exit) m_wExchangeGroupID = 0;
				return false;
			}
			if (id != ProtocolID.RequestExchange) return false;
			List<PushItem> pushes = new List<PushItem>();
			Exchange(Read<RequestExchange>(body), pushes);
			if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
			Send(new ResponseExchange());
			return true;
		}

		/// <summary>All needed items and the gold, times the count, must be in the bag; then they go and the new item comes.</summary>
		private void Exchange(RequestExchange req, List<PushItem> pushes)
		{
			_EXCHANGEDATA_ data = _GAMEDATA_<uint, _EXCHANGEDATA_>.GetData(req.uExchangeItemID);
			if (data == null || req.wExchangeGropID != m_wExchangeGroupID || data.wGroupID != req.wExchangeGropID || req.wExchangeNum == 0) return;
			SortedDictionary<int, DB_ITEM_DATA> pack = m_Character.Pack();
			List<uint> needItems = new List<uint>(), needNums = new List<uint>();
			for (int i = 0; i < _EXCHANGEDATA_.uGetItems_length; i++)
				if (data.uNeedItem[i] != 0) { needItems.Add(data.uNeedItem[i]); needNums.Add(data.uNeedNum[i] * req.wExchangeNum); }
			if (data.uMoney != 0) { needItems.Add((uint)_ITEMDATA_.ITEM.GOLD); needNums.Add(data.uMoney * req.wExchangeNum); }
			for (int i = 0; i < needItems.Count; i++)
			{
				ulong uHave = 0;
				foreach (DB_ITEM_DATA each in pack.Values) if (each.uItemID == needItems[i]) uHave += each.uItemCount;
				if (uHave < needNums[i]) return;
			}
			List<PushItem> given = new List<PushItem>();
			if (!GiveToBag(data.uGetItem, data.uGetNum * req.wExchangeNum, given)) return;
			for (int i = 0; i < needItems.Count; i++)
			{
				uint uLeft = needNums[i];
				foreach (DB_ITEM_DATA each in new List<DB_ITEM_DATA>(pack.Values))
				{
					if (uLeft == 0 || each.uItemID != needItems[i]) continue;
					uint uTake = Math.Min(uLeft, each.uItemCount);
					Take(pack, each, uTake, pushes);
					uLeft -= uTake;
				}
			}
			pushes.AddRange(given);
		}
	}
}
