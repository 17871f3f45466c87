/*
 * Serializes uAskerLogionID and then an array of uints in uOtherClientsID. DefaultPack and
 * DefaultUnpack add or read the optional leading protocol ID around those members.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENCMD_AskForRandomGroupProcess : ProtocolBase
	{
		public uint uAskerLogionID;

		public uint[] uOtherClientsID;

		public ENCMD_AskForRandomGroupProcess()
		{
			this.ID = ProtocolID.ENCMD_AskForRandomGroupProcess;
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
			packer.Pack_uint32(this.uAskerLogionID);
			// The array is packed last. Any new field added after it needs a matching read after
			// GetArray_uint32.
			packer.PackArray(this.uOtherClientsID);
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
			this.uAskerLogionID = Unpacker.Get_uint32();
			// The fixed uint is read first, then the whole array, which mirrors PackMembers.
			this.uOtherClientsID = Unpacker.GetArray_uint32();
		}
	}
}
