/*
 * Client request for the mall store's status, packing just a login token and a version byte after
 * the optional protocol ID. The nested ASKCMD enum is not part of the packed record; it defines
 * step values, three of which have two names.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class C2A_RequestMallStoreStatus : ProtocolBase
	{
		/// <summary>
		/// Values count up from INITIALIZE = 0, so PAY is 8, BUYITEM 9 and ANDROID_CONFIRM_RECEIPT
		/// 10; the REQUEST_ names reuse those values, so REQUEST_STORESTATUS == PAY, and ToString
		/// on 8 may return either name.
		/// </summary>
		public enum ASKCMD
		{
			INITIALIZE = 0,
			ASKFORMALLDATA, 
			ASKFORBUYITEM, 
			ASKFORCONFIRM,
			READY, 
			NONE,
			ACTIVE,
			LOGIN,
			PAY,
			BUYITEM,
			ANDROID_CONFIRM_RECEIPT,
			// the title task's names of the requests: the pay button asks for the store's status, the
			// mall's confirm buys an item with points, the device's receipt is confirmed
			REQUEST_STORESTATUS = PAY,
			REQUEST_BUYPOINT = BUYITEM,
			REQUEST_CONFIRM = ANDROID_CONFIRM_RECEIPT,
		}

		public string pLoginToken = string.Empty;
		public byte cVersion;
			
		public	C2A_RequestMallStoreStatus()
		{
			ID	=	ProtocolID.C2A_RequestMallStoreStatus;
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

			packer.Pack_string(pLoginToken);
			packer.Pack_byte(cVersion);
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

			pLoginToken = Unpacker.Get_string();
			cVersion = Unpacker.Get_byte();
		}
	}
}
