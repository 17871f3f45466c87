// Stand-in for the game's map server, its item mall part: the mall's listings (mallstore.xml, read
// through _MALLSTORE_) with the character's mall points (bought through the app store's billing
// only, which answers unpaid: none here), and a buy of a listing, refused (counted) when the points
// don't pay for it, else paid in points for the items it holds; the answer is the balance.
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
		/// <summary>Mall points; only a paid purchase adds them.</summary>
		public uint uMallPoint;
	}

	public partial class Session
	{
		/// <summary>The mall's listings, from its table (read once: the client's own table load leaves it out).</summary>
		public static List<_MALLSTORE_> MallListings()
		{
			List<_MALLSTORE_> rows = _GAMEDATA_<_MALLSTORE_>.RangeData(0, uint.MaxValue);
			if (rows.Count > 0) return rows;
			_GAMEDATA_<_MALLSTORE_>.Load(GameData.Instance.LoadData("setting/mallstore"));
			return _GAMEDATA_<_MALLSTORE_>.RangeData(0, uint.MaxValue);
		}

		private static ITEMMALL_SHOPDATA Listing(_MALLSTORE_ row)
		{
			ushort[] wPrices = new ushort[(int)_MALLSTORE_.DISCOUNTTYPE.DISCOUNT_MAX];
			for (int i = 0; i < wPrices.Length && row.uPrices.Length > 0; i++) wPrices[i] = (ushort)row.uPrices[Math.Min(i, row.uPrices.Length - 1)];
			return new ITEMMALL_SHOPDATA() { uID = row.id, uItemID = row.uItemID, wSort = row.wSort, cType = row.cType, wNum = row.wNum, wPrices = wPrices, pEndTime = "" };
		}

		/// <summary>Buys the mall refused for want of points.</summary>
		public int m_nMallRefused;

		private bool HandleMallEmot(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.C2M_AskForMallStoreStatus:
					Send(new PRT_AskForMallStoreStatus() { uTotalPointYouHave = m_Character.uMallPoint, MallItems = MallListings().ConvertAll(Listing).ToArray() });
					return true;
				case ProtocolID.CMD_AskToBuyAMallItem:
					{
						CMD_AskToBuyAMallItem req = Read<CMD_AskToBuyAMallItem>(body);
						_MALLSTORE_ row = MallListings().Find(l => l.id == req.uMallItemID);
						long lCost = row == null || row.uPrices.Length == 0 ? 0 : (long)row.uPrices[0] * req.nBuyNum;
						List<PushItem> pushes = new List<PushItem>();
						if (row == null || req.nBuyNum <= 0 || lCost > m_Character.uMallPoint
							|| !GiveToBag(row.uItemID, (uint)(row.wNum * req.nBuyNum), pushes))
							m_nMallRefused++;
						else
						{
							m_Character.uMallPoint -= (uint)lCost;
							Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
						}
						Send(new PRT_ResponseVirtualMoney() { nCurrentPoint = (int)m_Character.uMallPoint, uDiscountItems = new uint[0], cDiscountNums = new byte[0] });
					}
					return true;
			}
			return false;
		}
	}
}
