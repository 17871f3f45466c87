/*
 * Serializes cType and then two uint arrays, uItemID and uCount, and reads them back in the same
 * order. The optional protocol ID comes before everything else.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class CMD_GuildCommandListEx : ProtocolBase
	{
		public byte cType;

		public uint[] uItemID;

		public uint[] uCount;

		public CMD_GuildCommandListEx()
		{
			this.ID = ProtocolID.CMD_GuildCommandListEx;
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
			packer.Pack_byte(this.cType);
			// The two arrays are packed separately, and nothing here keeps their lengths equal.
			// Code that pairs uItemID[i] with uCount[i] has to check the lengths itself.
			packer.PackArray(this.uItemID);
			packer.PackArray(this.uCount);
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
			this.cType = Unpacker.Get_byte();
			// Each array is read in full before the next one. Reordering either side would give
			// uCount the item IDs.
			this.uItemID = Unpacker.GetArray_uint32();
			this.uCount = Unpacker.GetArray_uint32();
		}
	}
}
