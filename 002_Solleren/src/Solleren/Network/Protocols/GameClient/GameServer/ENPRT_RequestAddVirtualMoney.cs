/*
 * Carries nAddValue and nCurrentPoint through the ProtocolToClient base, packed and unpacked as
 * two ints in that order.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENPRT_RequestAddVirtualMoney : ProtocolToClient
	{
		/// <summary>
		/// Shares the name nAddValue with ENCMD_RequestAddVirtualMoney, but the layout differs:
		/// there is no uLoginID, and nCurrentPoint takes the place of nTotalValue.
		/// </summary>
		public int nAddValue;

		public int nCurrentPoint;

		public ENPRT_RequestAddVirtualMoney()
		{
			this.ID = ProtocolID.ENPRT_RequestAddVirtualMoney;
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
			packer.Pack_int32(this.nAddValue);
			// Both ints are signed, so a negative nCurrentPoint is written unchanged.
			packer.Pack_int32(this.nCurrentPoint);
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
			this.nAddValue = Unpacker.Get_int32();
			this.nCurrentPoint = Unpacker.Get_int32();
		}
	}
}
