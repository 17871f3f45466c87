/*
 * Serializes id, time, magic and a nested Vector2D pos. The scalars are written first, then pos
 * through PackProtocolBase, and they are read back in the same order.
 */
using Solleren.Network.Protocols.Structure;
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class PushChargePos : ProtocolBase
	{
		public uint id;

		/// <summary>
		/// A ushort, so it holds 0 to 65535.
		/// </summary>
		public ushort time;

		public uint magic;

		public Vector2D pos;

		public PushChargePos()
		{
			this.ID = ProtocolID.PushChargePos;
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
			packer.Pack_uint32(this.id);
			packer.Pack_uint16(this.time);
			packer.Pack_uint32(this.magic);
			// pos is written as a nested protocol value with the flag false.
			// GetProtocolBase<Vector2D> is called with the same flag, and the two must stay in
			// step.
			packer.PackProtocolBase(this.pos, false);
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
			this.id = Unpacker.Get_uint32();
			this.time = Unpacker.Get_uint16();
			this.magic = Unpacker.Get_uint32();
			// Creates a new Vector2D from the buffer rather than filling the existing pos.
			this.pos = Unpacker.GetProtocolBase<Vector2D>(false);
		}
	}
}
