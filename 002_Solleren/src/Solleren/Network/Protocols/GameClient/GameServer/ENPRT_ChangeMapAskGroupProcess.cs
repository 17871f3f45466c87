/*
 * Derives from ProtocolToClient rather than ProtocolBase, so base.PackMembers writes whatever that
 * class adds before uGroupID, pLeaderName, pMapName, uMapID and cSetID. UnpackMembers reads them
 * back in the same sequence.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENPRT_ChangeMapAskGroupProcess : ProtocolToClient
	{
		public uint uGroupID;

		public string pLeaderName;

		public string pMapName;

		public uint uMapID;

		public byte cSetID;

		public ENPRT_ChangeMapAskGroupProcess()
		{
			this.ID = ProtocolID.ENPRT_ChangeMapAskGroupProcess;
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
			// The base members must come first on both sides so that the receiver's base read
			// lines up.
			base.PackMembers(ref packer);
			packer.Pack_uint32(this.uGroupID);
			// Two strings come one after the other. Swapping them on either side would swap the
			// leader and map names without error.
			packer.Pack_string(this.pLeaderName);
			packer.Pack_string(this.pMapName);
			packer.Pack_uint32(this.uMapID);
			packer.Pack_byte(this.cSetID);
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
			this.uGroupID = Unpacker.Get_uint32();
			this.pLeaderName = Unpacker.Get_string();
			this.pMapName = Unpacker.Get_string();
			this.uMapID = Unpacker.Get_uint32();
			// cSetID is read last, matching the final byte written in PackMembers.
			this.cSetID = Unpacker.Get_byte();
		}
	}
}
