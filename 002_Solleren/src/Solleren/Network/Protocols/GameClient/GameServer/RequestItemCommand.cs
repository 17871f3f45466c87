namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Generic item action: cCommand holds a COMMAND value, and how nSlot and the params are read
	/// depends on the command.
	/// </summary>
	public class RequestItemCommand : ProtocolBase
	{
		public byte cCommand;
		public int nSlot;
		public int nParam1;
		public int nParam2;

		public RequestItemCommand()
		{
			base.ID = ProtocolID.RequestItemCommand;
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
			// The fields are 1 + 4 + 4 + 4 = 13 bytes, with signed slot and params.
			packer.Pack_byte(this.cCommand);
			packer.Pack_int32(this.nSlot);
			packer.Pack_int32(this.nParam1);
			packer.Pack_int32(this.nParam2);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.cCommand = Unpacker.Get_byte();
			this.nSlot = Unpacker.Get_int32();
			this.nParam1 = Unpacker.Get_int32();
			this.nParam2 = Unpacker.Get_int32();
		}

		/// <summary>
		/// Values start at 0 for COMMAND_NONE; new commands must be appended so existing byte
		/// values keep their meaning.
		/// </summary>
		public enum COMMAND
		{
			COMMAND_NONE,
			COMMAND_USE,
			COMMAND_USETOITEM,
			COMMAND_USETOCHAR,
			COMMAND_USETOPOS,
			COMMAND_DELETE,
			COMMAND_SORT,
			COMMAND_SWAP
		}

		/// <summary>
		/// Server slots (DB_ITEM_DATA.nSlot) of the character's items: the worn slots 2 to 13 in
		/// the order of _ITEMDATA_.EquipmentsSlotTable (7 the weapon, 8 the off hand, 9 the head
		/// outlook), then the pack from EQT_TOTAL on; the windows count 26 as the first pack slot.
		/// </summary>
		public enum EQUIPTYPE
		{
			EQT_MAIN		= 7,
			EQT_SECOND		= 8,
			EQT_HELMET		= 9,
			EQT_MASK		= 10,
			EQT_BACK		= 11,
			EQT_SUIT		= 13,
			EQT_TOTAL		= 26,
			EQT_ITEM_NORMAL	= EQT_TOTAL,
		}
	}
}
