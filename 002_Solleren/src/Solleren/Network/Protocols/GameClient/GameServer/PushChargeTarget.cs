/*
 * Serializes id, time, target and magic as uint, ushort, uint and uint, in that order on both
 * sides, after the base fields and the optional protocol ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class PushChargeTarget : ProtocolBase
	{
		public uint id;

		/// <summary>
		/// A ushort, so it holds 0 to 65535.
		/// </summary>
		public ushort time;

		public uint target;

		public uint magic;

		public PushChargeTarget()
		{
			this.ID = ProtocolID.PushChargeTarget;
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
			// target, id and magic are all uint. Reordering any of them on one side would swap
			// values without an error.
			packer.Pack_uint32(this.target);
			packer.Pack_uint32(this.magic);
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
			this.target = Unpacker.Get_uint32();
			// magic is read last, matching PackMembers.
			this.magic = Unpacker.Get_uint32();
		}
	}
}
