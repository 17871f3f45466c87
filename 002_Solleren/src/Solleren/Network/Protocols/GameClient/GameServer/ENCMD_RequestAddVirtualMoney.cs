/*
 * Carries uLoginID, nAddValue and nTotalValue as uint, int and int, written and read in that order
 * after the base fields and the optional protocol ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENCMD_RequestAddVirtualMoney : ProtocolBase
	{
		public uint uLoginID;

		/// <summary>
		/// Signed int32, so a negative amount packs exactly as given.
		/// </summary>
		public int nAddValue;

		public int nTotalValue;

		public ENCMD_RequestAddVirtualMoney()
		{
			this.ID = ProtocolID.ENCMD_RequestAddVirtualMoney;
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
			packer.Pack_uint32(this.uLoginID);
			packer.Pack_int32(this.nAddValue);
			// No relation between nAddValue and nTotalValue is checked here. For example,
			// nAddValue 50 with nTotalValue 30 is written unchanged.
			packer.Pack_int32(this.nTotalValue);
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
			this.uLoginID = Unpacker.Get_uint32();
			this.nAddValue = Unpacker.Get_int32();
			// The read order mirrors PackMembers. Swapping the two int reads would mix up the
			// values without any error.
			this.nTotalValue = Unpacker.Get_int32();
		}
	}
}
