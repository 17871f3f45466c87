/*
 * Serializes uAskerLoginID and pAskerLoginName, in that order, after the ProtocolToClient base
 * fields and the optional protocol ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENPRT_RequestToBeFriend : ProtocolToClient
	{
		public uint uAskerLoginID;

		public string pAskerLoginName;

		public ENPRT_RequestToBeFriend()
		{
			this.ID = ProtocolID.ENPRT_RequestToBeFriend;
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
			// The uint goes before the string, and UnpackMembers must read them in that same
			// order.
			packer.Pack_uint32(this.uAskerLoginID);
			packer.Pack_string(this.pAskerLoginName);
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
			this.uAskerLoginID = Unpacker.Get_uint32();
			// The string is the last value read, so UnpackedIndex is taken right after it.
			this.pAskerLoginName = Unpacker.Get_string();
		}
	}
}
