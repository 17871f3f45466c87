/*
 * Serializes an invite with nListIndex, cInviteType, lLimitTime, uMapAreaID, pInviterName and
 * bClearWhenChangeMap, in that order on both sides. The nested EXINVITETYPE enum names the type
 * codes. CMD_ResponsePushExInvite shares some field names, but its order and types differ, so the
 * two cannot be read with each other's layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class PRT_RequestPushExInvite : ProtocolBase
	{
		/// <summary>
		/// The implicit values are EXTYPE_NONCOMMAND 0 and EXTYPE_ASKGOTOLEADER 1.
		/// </summary>
		public enum EXINVITETYPE : byte
		{
			EXTYPE_NONCOMMAND,
			EXTYPE_ASKGOTOLEADER
		}

		public int nListIndex;

		/// <summary>
		/// A raw byte: (byte)EXINVITETYPE.EXTYPE_ASKGOTOLEADER packs as 1, and UnpackMembers
		/// accepts any byte.
		/// </summary>
		public byte cInviteType;

		public long lLimitTime;

		public uint uMapAreaID;

		public string pInviterName;

		public bool bClearWhenChangeMap;

		public PRT_RequestPushExInvite()
		{
			this.ID = ProtocolID.PRT_RequestPushExInvite;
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
			// lLimitTime is an int64, written between the byte type and the uint map area.
			packer.Pack_int64(this.lLimitTime);
			packer.Pack_uint32(this.uMapAreaID);
			packer.Pack_string(this.pInviterName);
			packer.Pack_boolean(this.bClearWhenChangeMap);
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
			this.lLimitTime = Unpacker.Get_int64();
			this.uMapAreaID = Unpacker.Get_uint32();
			this.pInviterName = Unpacker.Get_string();
			// The boolean is the last value read, so UnpackedIndex is taken right after it.
			this.bClearWhenChangeMap = Unpacker.Get_boolean();
		}
	}
}
