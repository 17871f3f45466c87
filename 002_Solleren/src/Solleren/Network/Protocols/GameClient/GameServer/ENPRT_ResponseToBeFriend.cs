/*
 * A single-field message: uTargetLoginID is written after the ProtocolToClient base fields and the
 * optional protocol ID, and read back the same way.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENPRT_ResponseToBeFriend : ProtocolToClient
	{
		public uint uTargetLoginID;

		public ENPRT_ResponseToBeFriend()
		{
			this.ID = ProtocolID.ENPRT_ResponseToBeFriend;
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
			// The only payload field. Adding one means matching Pack and Get calls in the same
			// position on both sides.
			packer.Pack_uint32(this.uTargetLoginID);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker binaryUnpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				this.ID = (ProtocolID)binaryUnpacker.GetU32();
			}
			this.UnpackMembers(ref binaryUnpacker);
			// UnpackedIndex records where reading stopped after the one uint.
			this.UnpackedIndex = binaryUnpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.uTargetLoginID = Unpacker.Get_uint32();
		}
	}
}
