// Stand-in for the game's map server, its item mall part: the mall's listings with the character's
// mall points (bought through the app store's billing only, which answers unpaid: none here), and
// a buy of a listing, refused (counted) when the points don't pay for it; the answer is the balance.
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
		/// <summary>The mall's listings: a short sword among the main-hand weapons, 50 points.</summary>
		public static readonly ITEMMALL_SHOPDATA[] MALL_LISTINGS = {
			new ITEMMALL_SHOPDATA() { uID = 1, uItemID = 10001001, wSort = 1, cType = (byte)_MALLSTORE_.TYPEDEFINE.MAINHAND, wNum = 1, wPrices = new ushort[] { 50, 50, 50, 50 }, pEndTime = "" },
		};

		/// <summary>Buys the mall refused for want of points.</summary>
		public int m_nMallRefused;

		private bool HandleMallEmot(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.C2M_AskForMallStoreStatus:
					Send(new PRT_AskForMallStoreStatus() { uTotalPointYouHave = m_Character.uMallPoint, MallItems = MALL_LISTINGS });
					return true;
				case ProtocolID.CMD_AskToBuyAMallItem:
					{
						CMD_AskToBuyAMallItem req = Read<CMD_AskToBuyAMallItem>(body);
						ITEMMALL_SHOPDATA listing = System.Array.Find(MALL_LISTINGS, l => l.uID == req.uMallItemID);
						if (listing == null || req.nBuyNum <= 0 || (long)listing.wPrices[0] * req.nBuyNum > m_Character.uMallPoint)
							m_nMallRefused++;
						Send(new PRT_ResponseVirtualMoney() { nCurrentPoint = (int)m_Character.uMallPoint, uDiscountItems = new uint[0], cDiscountNums = new byte[0] });
					}
					return true;
			}
			return false;
		}
	}
}
