// Stand-in for the game's sign-in server, its point store part (the title's store of mall points
// bought with real money): the point packages on sale with the account's balance, and a buy, which
// names the app store's product to pay and the payload the paid purchase would bring back. Only a
// paid purchase adds points; billing answers unpaid, so none are added here.
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Account
	{
		/// <summary>Points bought at the title's point store.</summary>
		public int nVirtualPoint;
	}

	public partial class Session
	{
		/// <summary>The point packages on sale: the points (wNum), the price shown and the app store's product id.</summary>
		public static readonly POINTMALL_SHOPDATA[] POINT_PACKAGES = {
			new POINTMALL_SHOPDATA() { uID = 1, wSort = 1, wNum = 100, pEndTime = "", pVerifyCode = "point100", pPrice = "$0.99" },
			new POINTMALL_SHOPDATA() { uID = 2, wSort = 2, wNum = 550, pEndTime = "", pVerifyCode = "point550", pPrice = "$4.99" },
		};

		/// <summary>The store's listing or a buy of a package, for the account whose token the request carries.</summary>
		private void HandlePointStore(ProtocolID id, byte[] body)
		{
			if (id == ProtocolID.C2A_RequestMallStoreStatus)
			{
				Account account = m_Server.FindByToken(Read<C2A_RequestMallStoreStatus>(body).pLoginToken);
				if (account == null)
					Send(new A2C_ResponseMallStoreFailed() { cActiveType = (byte)C2A_RequestMallStoreStatus.ASKCMD.REQUEST_STORESTATUS });
				else
					Send(new A2C_ResponseMallStoreStatus()
					{
						nCurrentPoint = account.nVirtualPoint,
						MallItemDatas = POINT_PACKAGES,
						pVerifyCode = string.Join(",", Array.ConvertAll(POINT_PACKAGES, p => p.pVerifyCode))
					});
				return;
			}
			C2A_RequestBuyVirtualPoint req = Read<C2A_RequestBuyVirtualPoint>(body);
			Account buyer = m_Server.FindByToken(req.pLoginToken);
			POINTMALL_SHOPDATA package = Array.Find(POINT_PACKAGES, p => p.uID == req.uIdentifyIDToBuy && p.pVerifyCode == req.pIdentifyToBuy);
			if (buyer == null || package == null)
				Send(new A2C_ResponseMallStoreFailed() { cActiveType = (byte)C2A_RequestMallStoreStatus.ASKCMD.REQUEST_BUYPOINT });
			else
				Send(new A2C_ResponseBuyVirtualPoint() { pIdentifyToBuy = package.pVerifyCode, pIdentifyToBuyEx = buyer.uID + "&" + package.uID + "&" + Guid.NewGuid().ToString("N") });
		}
	}
}
