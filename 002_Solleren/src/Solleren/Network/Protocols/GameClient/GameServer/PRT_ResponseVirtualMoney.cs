/*
 * Serializes uMaskMagID and nCurrentPoint, then two arrays, uDiscountItems of uint and
 * cDiscountNums of byte, reading them back in the same order after the optional protocol ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class PRT_ResponseVirtualMoney : ProtocolBase
	{
		public uint uMaskMagID;

		public int nCurrentPoint;

		public uint[] uDiscountItems;

		/// <summary>
		/// Each element is a byte, so each count is limited to 0 to 255.
		/// </summary>
		public byte[] cDiscountNums;

		public PRT_ResponseVirtualMoney()
		{
			this.ID = ProtocolID.PRT_ResponseVirtualMoney;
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

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(this.uMaskMagID);
			packer.Pack_int32(this.nCurrentPoint);
			// The two arrays are packed separately, and nothing here makes their lengths match. A
			// caller that pairs them by index must check this itself.
			packer.PackArray(this.uDiscountItems);
			packer.PackArray(this.cDiscountNums);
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
			this.uMaskMagID = Unpacker.Get_uint32();
			this.nCurrentPoint = Unpacker.Get_int32();
			this.uDiscountItems = Unpacker.GetArray_uint32();
			// Uses GetArray_byte to match the byte array written by PackArray, and reads it after
			// the uint array, as in PackMembers.
			this.cDiscountNums = Unpacker.GetArray_byte();
		}
	}
}
