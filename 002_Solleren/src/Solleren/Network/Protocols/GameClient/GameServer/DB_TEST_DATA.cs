/*
 * Reuses the four bytes a, b, c and d of DB_TEST_DATA_1 under a different ID. Its member methods
 * only call the base, so both types share one byte layout.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class DB_TEST_DATA : DB_TEST_DATA_1
	{
		public DB_TEST_DATA()
		{
			// The base constructor runs first and sets the ID of DB_TEST_DATA_1; this line
			// overwrites it.
			base.ID = ProtocolID.DB_TEST_DATA;
		}

		/// <summary>
		/// Being static, it gives the tag without needing an instance.
		/// </summary>
		public static uint GetProtocalID()
		{
			return 2044833793u;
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
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		}
	}
}
