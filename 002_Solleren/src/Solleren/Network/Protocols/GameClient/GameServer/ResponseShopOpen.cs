/*
 * Carries a shop number, a sender number and a signed buying rate. They are packed as 2, 4 and 2
 * bytes, 8 in all, after the base class's bytes.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class ResponseShopOpen : ProtocolBase
	{
		public ushort wShopID;
		public uint uSenderID;
		/// <summary>
		/// This field is signed 16-bit, so values from -32768 to 32767 fit.
		/// </summary>
		public short nBuyingRate;

		public ResponseShopOpen()
		{
			base.ID = ProtocolID.ResponseShopOpen;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
				packer.PackU32((uint) this.ID);
			}
			this.PackMembers(ref packer);
			base.Data = packer.GetBuffer();
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				base.ID = (ProtocolID) unpacker.GetU32();
			}
			this.UnpackMembers(ref unpacker);
			base.UnpackedIndex = unpacker.Index;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint16(this.wShopID);
			packer.Pack_uint32(this.uSenderID);
			packer.Pack_int16(this.nBuyingRate);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// The read order must match PackMembers. Reading the rate before the sender would mix
			// the bytes of both.
			this.wShopID = Unpacker.Get_uint16();
			this.uSenderID = Unpacker.Get_uint32();
			this.nBuyingRate = Unpacker.Get_int16();
		}
	}
}
