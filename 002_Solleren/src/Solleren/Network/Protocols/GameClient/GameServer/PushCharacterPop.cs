/*
 * Carries a character's base information, its Mobility and a flag byte. On the wire the order is
 * avatar_info, mobility, flag, which differs from the order of the fields in the class;
 * UnpackMembers follows the wire order.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Solleren.Network.Protocols.Structure;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class PushCharacterPop : ProtocolBase
	{
		/// <summary>
		/// These are bit values combined with | into flag. Example: a dead character facing left
		/// with FLAG_SEX_BOY set is 1 | 2 | 0x20 = 0x23.
		/// </summary>
		public const byte FLAG_SEX_BOY = 1;
		public const byte FLAG_DEAD = 2;
		public const byte FLAG_HIDE_PLAYER = 4;
		public const byte FLAG_DIR_LEFT = 0x20;
		public const byte FLAG_ENEMY = 0x40;
		public Mobility mobility;
		public byte flag;
		public CharacterBaseInformation avatar_info = new CharacterBaseInformation();

		public PushCharacterPop()
		{
			base.ID = ProtocolID.PushCharacterPop;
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
			packer.PackProtocolBase(this.avatar_info, false);
			packer.PackProtocolBase(this.mobility, false);
			packer.Pack_byte(this.flag);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// Both nested records are read without their own ID, matching PackProtocolBase(...,
			// false). They replace the instances held before, including the one created at
			// construction.
			this.avatar_info = Unpacker.GetProtocolBase<CharacterBaseInformation>(false);
			this.mobility = Unpacker.GetProtocolBase<Mobility>(false);
			this.flag = Unpacker.Get_byte();
		}
	}
}
