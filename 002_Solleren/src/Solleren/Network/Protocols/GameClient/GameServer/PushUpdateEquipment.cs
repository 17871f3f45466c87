/*
 * Carries a 32-bit id, a boolean bUpdateNow and a full EquipmentInfomation record, in that order
 * after the base class's bytes.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class PushUpdateEquipment : ProtocolBase
	{
		public uint id;

		public bool bUpdateNow;

		public EquipmentInfomation EquipmentData;

		public PushUpdateEquipment()
		{
			base.ID = ProtocolID.PushUpdateEquipment;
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
			// Reading stops after the nested equipment record, so UnpackedIndex covers all three
			// parts.
			base.UnpackedIndex = unpacker.Index;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(this.id);
			packer.Pack_boolean(this.bUpdateNow);
			// The nested record is written without its ID, so its fields follow the boolean
			// directly. UnpackMembers reads it back with GetProtocolBase(false).
			packer.PackProtocolBase(this.EquipmentData, false);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.id = Unpacker.Get_uint32();
			this.bUpdateNow = Unpacker.Get_boolean();
			this.EquipmentData = Unpacker.GetProtocolBase<EquipmentInfomation>(false);
		}
	}
}
