/*
 * A one-field message: uAskerID is written after the base fields and the optional protocol ID, and
 * read back the same way.
 */
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENCMD_RequsetListsBuyItems : ProtocolBase
	{
		/// <summary>
		/// The only payload field. EN2ACCMD_RequsetListsBuyItems begins with a field of the same
		/// name and type but is a separate class with its own ID.
		/// </summary>
		public uint uAskerID;

		public ENCMD_RequsetListsBuyItems()
		{
			this.ID = ProtocolID.ENCMD_RequsetListsBuyItems;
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
			packer.Pack_uint32(this.uAskerID);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker binaryUnpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				this.ID = (ProtocolID)binaryUnpacker.GetU32();
			}
			this.UnpackMembers(ref binaryUnpacker);
			// UnpackedIndex marks where reading stopped, after the single uint.
			this.UnpackedIndex = binaryUnpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.uAskerID = Unpacker.Get_uint32();
		}
	}
}
