/*
 * Carries a 32-bit stage number and a one-byte tag, packed as 4 bytes then 1 byte after the base
 * class's part.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class PushQuestListEx : ProtocolBase
	{
		public uint uStageID;
		public byte cTagID;

		public PushQuestListEx()
		{
			base.ID = ProtocolID.PushQuestListEx;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
				// With packID true, whatever PackMembers writes starts at index 4, right after the
				// ID.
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
			// UnpackMembers reads uStageID and then cTagID. Swapping the order on either side
			// would misread both values.
			packer.Pack_uint32(this.uStageID);
			packer.Pack_byte(this.cTagID);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.uStageID = Unpacker.Get_uint32();
			this.cTagID = Unpacker.Get_byte();
		}
	}
}
