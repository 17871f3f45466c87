/*
 * Holds four bytes, a, b, c and d, with preset defaults, and writes or reads them in that order
 * after the base class's bytes. DB_TEST_DATA inherits this layout unchanged, and
 * DB_TEST_DATA_0.NewVersion produces it.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class DB_TEST_DATA_1 : ProtocolBase
	{
		public byte a = 170;

		public byte b = 0xbb;

		public byte c = 0xcc;

		public byte d = 0xdd;

		public DB_TEST_DATA_1()
		{
			base.ID = ProtocolID.DB_TEST_DATA_1;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
				// The ID goes first only when packID is true. DefaultUnpack must be called with
				// the same choice, or a, b, c and d are read from the ID's bytes.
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
			packer.Pack_byte(this.a);
			packer.Pack_byte(this.b);
			packer.Pack_byte(this.c);
			packer.Pack_byte(this.d);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.a = Unpacker.Get_byte();
			this.b = Unpacker.Get_byte();
			this.c = Unpacker.Get_byte();
			this.d = Unpacker.Get_byte();
		}
	}
}
