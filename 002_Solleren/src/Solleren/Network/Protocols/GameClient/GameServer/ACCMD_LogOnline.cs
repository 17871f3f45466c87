/*
 * Turns lLogTime, cServer, cSubset and nNum into a byte buffer and back. DefaultPack and
 * DefaultUnpack can also write or read a leading protocol ID, and they hand the fields to
 * PackMembers and UnpackMembers.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ACCMD_LogOnline : ProtocolBase
	{
		public long lLogTime;

		public byte cServer;

		public byte cSubset;

		public int nNum;

		public ACCMD_LogOnline()
		{
			this.ID = ProtocolID.ACCMD_LogOnline;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker binaryPacker = new BinaryPacker();
			if (packID)
			{
				binaryPacker.PackU32((uint)this.ID);
			}
			// The ID goes in before the members, so DefaultUnpack with unpackID true can read it
			// first.
			this.PackMembers(ref binaryPacker);
			this.Data = binaryPacker.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			// This order must match UnpackMembers exactly, and ENCMD_LogOnline relies on it
			// through its base call.
			packer.Pack_int64(this.lLogTime);
			packer.Pack_byte(this.cServer);
			packer.Pack_byte(this.cSubset);
			packer.Pack_int32(this.nNum);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker binaryUnpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				this.ID = (ProtocolID)binaryUnpacker.GetU32();
			}
			this.UnpackMembers(ref binaryUnpacker);
			// UnpackedIndex is taken after the last field is read, so a caller can see how far
			// this message reached in the buffer.
			this.UnpackedIndex = binaryUnpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.lLogTime = Unpacker.Get_int64();
			this.cServer = Unpacker.Get_byte();
			this.cSubset = Unpacker.Get_byte();
			this.nNum = Unpacker.Get_int32();
		}
	}
}
