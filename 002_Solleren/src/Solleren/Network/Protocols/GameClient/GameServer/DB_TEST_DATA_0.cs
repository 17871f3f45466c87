/*
 * Holds three bytes, a, b and d, written and read in that order, and converts itself into the
 * four-byte DB_TEST_DATA through NewVersion.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class DB_TEST_DATA_0 : ProtocolBase
	{
		public byte a = 170;

		public byte b = 0xbb;

		public byte d = 0xdd;

		public DB_TEST_DATA_0()
		{
			base.ID = ProtocolID.DB_TEST_DATA_0;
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
			packer.Pack_byte(this.a);
			packer.Pack_byte(this.b);
			packer.Pack_byte(this.d);
		}

		/// <summary>
		/// Copies a, b and d across and fills the missing c with 0xcc. That is the same default
		/// DB_TEST_DATA_1 gives c, so in that field a converted record matches a freshly built one.
		/// </summary>
		public DB_TEST_DATA NewVersion()
		{
			DB_TEST_DATA data = new DB_TEST_DATA();
			data.a = this.a;
			data.b = this.b;
			data.c = 0xcc;
			data.d = this.d;
			return data;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// The order must match PackMembers: a, b, d, one byte each, three bytes after the base
			// class's part.
			this.a = Unpacker.Get_byte();
			this.b = Unpacker.Get_byte();
			this.d = Unpacker.Get_byte();
		}
	}
}
