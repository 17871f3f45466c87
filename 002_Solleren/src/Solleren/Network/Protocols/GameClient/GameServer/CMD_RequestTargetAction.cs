/*
 * Carries a one-byte action kind and a uint target, packed and unpacked in that order. The nested
 * ACTIONTYPE enum names the kind values.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class CMD_RequestTargetAction : ProtocolBase
	{
		/// <summary>
		/// The values count up from 1 (GROUP_INVITE 1, GUILD_INVITE 2, FRIEND_INVITE 3), so 0 has
		/// no name.
		/// </summary>
		public enum ACTIONTYPE : byte
		{
			GROUP_INVITE = 1,
			GUILD_INVITE,
			FRIEND_INVITE
		}

		/// <summary>
		/// Kept as a raw byte rather than ACTIONTYPE, so callers cast; for example,
		/// (byte)ACTIONTYPE.GUILD_INVITE packs as 2.
		/// </summary>
		public byte cType;

		public uint target;

		public CMD_RequestTargetAction()
		{
			this.ID = ProtocolID.CMD_RequestTargetAction;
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
			packer.Pack_byte(this.cType);
			packer.Pack_uint32(this.target);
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
			// Any byte is accepted here, including values outside ACTIONTYPE.
			this.cType = Unpacker.Get_byte();
			this.target = Unpacker.Get_uint32();
		}
	}
}
