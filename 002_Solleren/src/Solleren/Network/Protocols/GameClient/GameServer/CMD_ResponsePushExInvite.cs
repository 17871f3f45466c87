/*
 * Serializes a reply holding a list index, an invite type byte, a map ID, an accept flag and an
 * inviter name, in the same fixed order on both sides. It shares nListIndex, cInviteType and
 * pInviterName with PRT_RequestPushExInvite, but the two layouts differ in order and in their
 * other fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class CMD_ResponsePushExInvite : ProtocolBase
	{
		public int nListIndex;

		/// <summary>
		/// A raw byte that is not checked against any enum when it is unpacked.
		/// </summary>
		public byte cInviteType;

		public uint uMapID;

		public bool bAccept;

		public string pInviterName;

		public CMD_ResponsePushExInvite()
		{
			this.ID = ProtocolID.CMD_ResponsePushExInvite;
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
			packer.Pack_int32(this.nListIndex);
			packer.Pack_byte(this.cInviteType);
			packer.Pack_uint32(this.uMapID);
			// bAccept sits between uMapID and pInviterName. Moving it here without the same move
			// in UnpackMembers shifts every later read.
			packer.Pack_boolean(this.bAccept);
			packer.Pack_string(this.pInviterName);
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
			this.nListIndex = Unpacker.Get_int32();
			this.cInviteType = Unpacker.Get_byte();
			this.uMapID = Unpacker.Get_uint32();
			this.bAccept = Unpacker.Get_boolean();
			this.pInviterName = Unpacker.Get_string();
		}
	}
}
