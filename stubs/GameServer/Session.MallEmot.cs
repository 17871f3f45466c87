// Stand-in for the game's map server, its item mall part: the mall's listings (mallstore.xml, read
// through _MALLSTORE_) with the character's mall points (bought through the app store's billing
// only, which answers unpaid: none here), and a buy of a listing, refused (counted) when the points
// don't pay for it, else paid in points for the items it holds; the answer is the balance. And the
// sign-in server's point store: its packs (item.xml's virtual point items) with the account's points,
// and a pack's buy, answered with the pack's product for the app store's billing.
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

		/// <summary>The point packs the store sells: the virtual point items of item.xml.</summary>
		private static List<_ITEMDATA_> PointPacks()
		{
			return _GAMEDATA_<_ITEMDATA_>.RangeData(0, uint.MaxValue).FindAll(i => i.cType == _ITEMDATA_.ITEMTYPE_VIRTUALPOINT);
		}

		/// <summary>The product the app store bills for a pack.</summary>
		private static string PointProduct(_ITEMDATA_ pack) { return "point" + pack.id; }

		/// <summary>The signed-in account's point store: its packs and the points of its characters; an unknown token fails.</summary>
		private void PointStoreStatus(C2A_RequestMallStoreStatus req)
		{
			Account account = m_Server.FindByToken(req.pLoginToken);
			if (account == null)
			{
				Send(new A2C_ResponseMallStoreFailed() { cActiveType = (byte)C2A_RequestMallStoreStatus.ASKCMD.REQUEST_STORESTATUS });
				return;
			}
			long lPoints = 0;
			foreach (Character chara in account.aSlot) if (chara != null) lPoints += chara.uMallPoint;
			List<_ITEMDATA_> packs = PointPacks();
			Send(new A2C_ResponseMallStoreStatus()
			{
				nCurrentPoint = (int)lPoints,
				MallItemDatas = packs.ConvertAll(p => new POINTMALL_SHOPDATA() { uID = p.id, wNum = 1, pEndTime = "", pVerifyCode = PointProduct(p), pPrice = p.uPrice.ToString() }).ToArray(),
				pVerifyCode = string.Join(",", packs.ConvertAll(PointProduct))
			});
		}

		/// <summary>A pack's buy from a known account: the answer names its product, which the app store then bills.</summary>
		private void BuyVirtualPoint(C2A_RequestBuyVirtualPoint req)
		{
			_ITEMDATA_ pack = PointPacks().Find(p => p.id == req.uIdentifyIDToBuy && PointProduct(p) == req.pIdentifyToBuy);
			if (m_Server.FindByToken(req.pLoginToken) == null || pack == null)
				Send(new A2C_ResponseMallStoreFailed() { cActiveType = (byte)C2A_RequestMallStoreStatus.ASKCMD.REQUEST_BUYPOINT });
			else
				Send(new A2C_ResponseBuyVirtualPoint() { pIdentifyToBuy = PointProduct(pack) });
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
							|| !Give(m_Character.Pack(), DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE, Character.PACK_SLOTS, row.uItemID, (uint)(row.wNum * req.nBuyNum), pushes))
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
