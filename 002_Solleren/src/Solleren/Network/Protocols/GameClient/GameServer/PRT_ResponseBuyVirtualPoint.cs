/*
 * Defines two replies in the virtual-point purchase flow. A2C_ResponseBuyVirtualPoint returns two
 * identifier strings and a pass flag. A2C_ResponseVirtualConfirm returns a notification ID, a
 * purchase state, the current point count and a flag of the same kind. Both follow the shared
 * scheme of an optional protocol ID, then base members, then their own fields in fixed order, with
 * UnpackedIndex marking where reading stopped.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2C_ResponseBuyVirtualPoint : ProtocolBase
	{
		public string pIdentifyToBuy = string.Empty;
		public string pIdentifyToBuyEx = string.Empty;
		/// <summary>
		/// Explicitly false, the same as the bool default, so a reply packed without setting it
		/// carries false.
		/// </summary>
		public bool bPassProcess = false;
		#region	Default Methods

		public	A2C_ResponseBuyVirtualPoint()
		{
			ID	=	ProtocolID.A2C_ResponseBuyVirtualPoint;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if (packID) packer.PackU32((uint)ID);

			PackMembers(ref packer);
			Data =	packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			
			packer.Pack_string(pIdentifyToBuy);
			packer.Pack_string(pIdentifyToBuyEx);
			packer.Pack_boolean(bPassProcess);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if (unpackID) ID = (ProtocolID)Unpacker.GetU32();

			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			pIdentifyToBuy = Unpacker.Get_string();
			pIdentifyToBuyEx = Unpacker.Get_string();
			bPassProcess = Unpacker.Get_boolean();
		}
		#endregion
	}
	
	public class A2C_ResponseVirtualConfirm : ProtocolBase
	{
		public string	pNotificationId = string.Empty;
		/// <summary>
		/// nPurchaseState is set to 0 explicitly and nCurrentPoint is left at its default, so both
		/// are 0 in a fresh instance.
		/// </summary>
		public int nPurchaseState = 0;		
		public int nCurrentPoint;
		public bool bPassProcess = false;

		#region	Default Methods

		public	A2C_ResponseVirtualConfirm()
		{
			ID	=	ProtocolID.A2C_ResponseVirtualConfirm;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if (packID) packer.PackU32((uint)ID);

			PackMembers(ref packer);
			Data =	packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			
			// The order is notification ID, state, points, then flag, and UnpackMembers reads in
			// that same order. Swapping the two ints on one side only would exchange their values
			// without any read error.
			packer.Pack_string(pNotificationId);
			packer.Pack_int32(nPurchaseState);
			packer.Pack_int32(nCurrentPoint);
			packer.Pack_boolean(bPassProcess);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if (unpackID) ID = (ProtocolID)Unpacker.GetU32();

			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			pNotificationId = Unpacker.Get_string();
			nPurchaseState = Unpacker.Get_int32();
			nCurrentPoint = Unpacker.Get_int32();
			bPassProcess = Unpacker.Get_boolean();
		}
		#endregion
	}
}
