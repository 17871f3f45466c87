/*
 * Carries one 32-bit value, reborn_map, and converts it to bytes and back.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class PushUpdateRebornMap : ProtocolBase
	{
		public uint reborn_map;

		public PushUpdateRebornMap()
		{
			base.ID = ProtocolID.PushUpdateRebornMap;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
				// With packID true the 4-byte ID comes first. A packed message is then the ID, the
				// base class's bytes, and 4 bytes of reborn_map.
				packer.PackU32((uint) this.ID);
			}
			this.PackMembers(ref packer);
			base.Data = packer.GetBuffer();
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				base.ID = (ProtocolID) unpacker.GetU32();
			}
			this.UnpackMembers(ref unpacker);
			base.UnpackedIndex = unpacker.Index;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(this.reborn_map);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// Reads the single value at the spot where PackMembers writes it.
			this.reborn_map = Unpacker.Get_uint32();
		}
	}
}
