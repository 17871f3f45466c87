/*
 * Sends a shop number followed by a list of TRADEITEM_DATA entries, each a one-byte cShopItemIndex
 * and a 32-bit uNum. The shop number goes first as 2 bytes, then the list.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class RequestBuyShopItem : ProtocolBase
	{
		public ushort wShopID;
		/// <summary>
		/// Null until it is assigned or filled in by UnpackMembers.
		/// </summary>
		public TRADEITEM_DATA[] BuyItems;

		public RequestBuyShopItem()
		{
			base.ID = ProtocolID.RequestBuyShopItem;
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
			packer.PackArray(this.BuyItems);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.wShopID = Unpacker.Get_uint16();
			// The element layout comes from the PackMembers and UnpackMembers of TRADEITEM_DATA.
			this.BuyItems = Unpacker.GetArray_ProtocolBase<TRADEITEM_DATA>();
		}
	}
}
