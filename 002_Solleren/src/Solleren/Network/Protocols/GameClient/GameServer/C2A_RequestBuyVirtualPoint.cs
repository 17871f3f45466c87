/*
 * Client request to buy virtual points: a login token, a purchase identifier string and ID, and a
 * version byte. PackMembers appends the two strings before the number and the byte, after the
 * optional protocol ID that DefaultPack writes; UnpackMembers must read them back in exactly that
 * order. UnpackedIndex records where reading stopped.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class C2A_RequestBuyVirtualPoint : ProtocolBase
	{
		/// <summary>
		/// Both strings start as string.Empty, so a request packed before they are set carries
		/// empty strings rather than null.
		/// </summary>
		public string	pLoginToken = string.Empty;
		public string	pIdentifyToBuy = string.Empty;
		public uint		uIdentifyIDToBuy;
		public byte		cVersion;
	
		#region	Default Methods

		public	C2A_RequestBuyVirtualPoint()
		{
			ID	=	ProtocolID.C2A_RequestBuyVirtualPoint;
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
			packer.Pack_string(pIdentifyToBuy);
			packer.Pack_uint32(uIdentifyIDToBuy);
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
			pIdentifyToBuy = Unpacker.Get_string();
			uIdentifyIDToBuy = Unpacker.Get_uint32();
			cVersion = Unpacker.Get_byte();
		}
		#endregion
	}
}
