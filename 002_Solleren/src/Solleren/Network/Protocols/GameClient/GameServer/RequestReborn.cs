/*
 * Carries one byte, type, whose values are listed in the nested Type enum.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class RequestReborn : ProtocolBase
	{
		/// <summary>
		/// The field is stored as a byte, not as Type, so callers cast. For example,
		/// (byte)Type.REBORN_BY_ITEM is 1 and REBORN_BY_MAP is 0.
		/// </summary>
		public byte type;

		public RequestReborn()
		{
			base.ID = ProtocolID.RequestReborn;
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
			packer.Pack_byte(this.type);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// A byte outside the enum's values is read as it is; nothing here checks it against
			// Type.
			this.type = Unpacker.Get_byte();
		}

		public enum Type
		{
			REBORN_BY_MAP,
			REBORN_BY_ITEM
		}
	}
}
