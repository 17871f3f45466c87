/*
 * Reuses the ACCMD_LogOnline field layout under a different protocol ID. The overrides only call
 * into the base, so the body is identical and only the leading ID differs when packID is true.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENCMD_LogOnline : ACCMD_LogOnline
	{
		public ENCMD_LogOnline()
		{
			// The base constructor has already set ID to ACCMD_LogOnline, and this line replaces
			// it.
			this.ID = ProtocolID.ENCMD_LogOnline;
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
			// Adds no fields; lLogTime, cServer, cSubset and nNum all come from the base call.
			base.PackMembers(ref packer);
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
		}
	}
}
