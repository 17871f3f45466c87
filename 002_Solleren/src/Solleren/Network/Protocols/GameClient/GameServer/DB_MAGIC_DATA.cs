/*
 * Wraps a single byte array, magic_level, and converts it to bytes and back, with a 4-byte ID in
 * front when DefaultPack or DefaultUnpack is asked for one. DB_BINDATA embeds it without the ID.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System.Runtime.CompilerServices;

	public class DB_MAGIC_DATA : ProtocolBase
	{
		public byte[] magic_level;

		public DB_MAGIC_DATA()
		{
			base.ID = ProtocolID.DB_MAGIC_DATA;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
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
			packer.PackArray(this.magic_level);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// Unpacking replaces the field with the array read from the data, whatever it held
			// before.
			this.magic_level = Unpacker.GetArray_byte();
		}
	}
}
