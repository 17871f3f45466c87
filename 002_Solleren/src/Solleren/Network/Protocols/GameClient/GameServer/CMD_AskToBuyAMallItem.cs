/*
 * Converts a purchase request of uMallItemID, uItemID, wNum, wSort, pPrice and nBuyNum to and from
 * the binary packer format. The protocol ID can lead the buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Sequential layout does not decide the wire order. Only the order of calls in PackMembers
	/// does.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class CMD_AskToBuyAMallItem : ProtocolBase
	{
		public uint uMallItemID;

		public uint uItemID;

		public short wNum;

		public short wSort;

		public string pPrice;

		public int nBuyNum;

		public CMD_AskToBuyAMallItem()
		{
			this.ID = ProtocolID.CMD_AskToBuyAMallItem;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker binaryPacker = new BinaryPacker();
			if (packID)
			{
				binaryPacker.PackU32((uint)this.ID);
			}
			this.PackMembers(ref binaryPacker);
			this.Data = binaryPacker.GetBuffer();
		}

		/// <summary>
		/// With packID true, the buffer reads: ID, base fields, uMallItemID, uItemID, wNum, wSort,
		/// pPrice, nBuyNum.
		/// </summary>
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(this.uMallItemID);
			packer.Pack_uint32(this.uItemID);
			packer.Pack_int16(this.wNum);
			packer.Pack_int16(this.wSort);
			packer.Pack_string(this.pPrice);
			packer.Pack_int32(this.nBuyNum);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker binaryUnpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				this.ID = (ProtocolID)binaryUnpacker.GetU32();
			}
			this.UnpackMembers(ref binaryUnpacker);
			this.UnpackedIndex = binaryUnpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.uMallItemID = Unpacker.Get_uint32();
			this.uItemID = Unpacker.Get_uint32();
			// wNum and wSort are both int16, so swapping their reads here would swap their values
			// without any error.
			this.wNum = Unpacker.Get_int16();
			this.wSort = Unpacker.Get_int16();
			this.pPrice = Unpacker.Get_string();
			this.nBuyNum = Unpacker.Get_int32();
		}
	}
}
