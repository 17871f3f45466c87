/*
 * Packs and unpacks uAskerID, uAskerAccID, pAskerName and cSetID in that order, after the base
 * fields and the optional protocol ID. Its first field has the same name and type as the only
 * field of ENCMD_RequsetListsBuyItems, but the two classes are not related by inheritance and set
 * different protocol IDs.
 */
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class EN2ACCMD_RequsetListsBuyItems : ProtocolBase
	{
		public uint uAskerID;

		public uint uAskerAccID;

		public string pAskerName;

		public byte cSetID;

		public EN2ACCMD_RequsetListsBuyItems()
		{
			this.ID = ProtocolID.EN2ACCMD_RequsetListsBuyItems;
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
			// The two uints are written before the string. The reads in UnpackMembers must keep
			// that order.
			packer.Pack_uint32(this.uAskerID);
			packer.Pack_uint32(this.uAskerAccID);
			packer.Pack_string(this.pAskerName);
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
			this.uAskerID = Unpacker.Get_uint32();
			this.uAskerAccID = Unpacker.Get_uint32();
			this.pAskerName = Unpacker.Get_string();
			// cSetID is the last value read, so UnpackedIndex is taken right after it.
			this.cSetID = Unpacker.Get_byte();
		}
	}
}
