/*
 * One entry of RequestBuyShopItem.BuyItems: a one-byte shop item index and a 32-bit uNum, taking 5
 * bytes after the base class's bytes.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class TRADEITEM_DATA : ProtocolBase
	{
		/// <summary>
		/// As a single byte, the index can only range from 0 to 255.
		/// </summary>
		public byte cShopItemIndex;
		public uint uNum;

		public TRADEITEM_DATA()
		{
			base.ID = ProtocolID.TRADEITEM_DATA;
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
			packer.Pack_byte(this.cShopItemIndex);
			packer.Pack_uint32(this.uNum);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// The index is read before uNum, as PackMembers writes them. Each array element in
			// RequestBuyShopItem is decoded this way.
			this.cShopItemIndex = Unpacker.Get_byte();
			this.uNum = Unpacker.Get_uint32();
		}
	}
}
