/*
 * Serializes uAskerLoginID, an update-kind byte and a signed short value, in that order on both
 * sides. UPDATETYPE names the kind codes.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class ENCMD_RequestUpdateFriendData : ProtocolBase
	{
		/// <summary>
		/// The implicit values are DONOTHING 0, RELATIONEXP_UPDATE 1 and ACTIVITYVALUE_UPDATE 2.
		/// </summary>
		public enum UPDATETYPE : byte
		{
			DONOTHING,
			RELATIONEXP_UPDATE,
			ACTIVITYVALUE_UPDATE
		}

		public uint uAskerLoginID;

		/// <summary>
		/// A raw byte, so a caller packs (byte)UPDATETYPE.ACTIVITYVALUE_UPDATE as 2. UnpackMembers
		/// accepts any byte without checking it against the enum.
		/// </summary>
		public byte cUpdateType;

		/// <summary>
		/// An int16 holds -32768 to 32767, so a larger int has to be narrowed by the caller before
		/// it is stored here.
		/// </summary>
		public short wUpdateValue;

		public ENCMD_RequestUpdateFriendData()
		{
			this.ID = ProtocolID.ENCMD_RequestUpdateFriendData;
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
			packer.Pack_uint32(this.uAskerLoginID);
			packer.Pack_byte(this.cUpdateType);
			packer.Pack_int16(this.wUpdateValue);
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
			this.uAskerLoginID = Unpacker.Get_uint32();
			this.cUpdateType = Unpacker.Get_byte();
			this.wUpdateValue = Unpacker.Get_int16();
		}
	}
}
