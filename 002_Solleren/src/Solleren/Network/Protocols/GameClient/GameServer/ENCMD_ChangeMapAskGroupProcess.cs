/*
 * Two uints, uLoginID then uAreaID, packed and unpacked in that order after any base fields and
 * the optional protocol ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENCMD_ChangeMapAskGroupProcess : ProtocolBase
	{
		public uint uLoginID;

		public uint uAreaID;

		public ENCMD_ChangeMapAskGroupProcess()
		{
			this.ID = ProtocolID.ENCMD_ChangeMapAskGroupProcess;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker binaryPacker = new BinaryPacker();
			if (packID)
			{
				binaryPacker.PackU32((uint)this.ID);
			}
			this.PackMembers(ref binaryPacker);
			// Data is filled from the buffer only once all members are packed. It reflects the
			// fields at the moment DefaultPack runs, so later changes need another DefaultPack.
			this.Data = binaryPacker.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(this.uLoginID);
			packer.Pack_uint32(this.uAreaID);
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
			// Both fields are uint, so reading them in the wrong order would not fail; the two
			// values would just swap.
			this.uAreaID = Unpacker.Get_uint32();
		}
	}
}
