/*
 * Carries a character's stored data blocks (buff, job, magic, attribute, cooldown, active pet,
 * quick key, monster library and pet buff) in two byte layouts. DefaultPack and DefaultUnpack use
 * the fixed, untagged order of PackMembers. Pack and Unpack instead write a table: a count byte,
 * then a 4-byte tag and a 2-byte offset for each block, then the blocks themselves. Unpack looks
 * blocks up by tag, so they may come in any order and tags it does not know are passed over. Array
 * fields start as empty arrays rather than null.
 */
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	using Solleren.Network.Protocols;
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	public class DB_BINDATA : ProtocolBase
	{
		public DB_MAGIC_DATA MagicData;

		public DB_ACTIVE_PET_DATA ActivePetData;

		public DB_QUICK_KEY_DATA QuickKeyData;

		public DB_MONSTER_LIBRARY_DATA MonserLibraryData;

		public DB_PET_BUFF_DATA[] PetBuffData = new DB_PET_BUFF_DATA[0];

		public DB_BUFF_DATA[] BuffData = new DB_BUFF_DATA[0];

		public DB_JOB_DATA[] JobData = new DB_JOB_DATA[0];

		public DB_ATTR_DATA[] AttrData = new DB_ATTR_DATA[0];

		public DB_COOLDOWN_DATA[] CooldownData = new DB_COOLDOWN_DATA[0];

		public DB_BINDATA()
		{
			base.ID = ProtocolID.DB_BINDATA;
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
			// This order is the untagged layout and must match UnpackMembers line for line. Pack
			// writes the blocks in the same order, but Unpack does not depend on it.
			base.PackMembers(ref packer);
			packer.PackArray(this.BuffData);
			packer.PackArray(this.JobData);
			packer.PackProtocolBase(this.MagicData, false);
			packer.PackArray(this.AttrData);
			packer.PackArray(this.CooldownData);
			packer.PackProtocolBase(this.ActivePetData, false);
			packer.PackProtocolBase(this.QuickKeyData, false);
			packer.PackProtocolBase(this.MonserLibraryData, false);
			packer.PackArray(this.PetBuffData);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.BuffData = Unpacker.GetArray_ProtocolBase<DB_BUFF_DATA>();
			this.JobData = Unpacker.GetArray_ProtocolBase<DB_JOB_DATA>();
			this.MagicData = Unpacker.GetProtocolBase<DB_MAGIC_DATA>(false);
			this.AttrData = Unpacker.GetArray_ProtocolBase<DB_ATTR_DATA>();
			this.CooldownData = Unpacker.GetArray_ProtocolBase<DB_COOLDOWN_DATA>();
			this.ActivePetData = Unpacker.GetProtocolBase<DB_ACTIVE_PET_DATA>(false);
			this.QuickKeyData = Unpacker.GetProtocolBase<DB_QUICK_KEY_DATA>(false);
			this.MonserLibraryData = Unpacker.GetProtocolBase<DB_MONSTER_LIBRARY_DATA>(false);
			this.PetBuffData = Unpacker.GetArray_ProtocolBase<DB_PET_BUFF_DATA>();
		}

		public override void Pack(bool packID)
		{
			// buffer collects the 6-byte table entries and packer2 the block bytes. Each entry
			// records packer2.Count before its block is packed, which is the block's offset from
			// the start of the block area. The cast to ushort keeps only the low 16 bits of that
			// count.
			BinaryPacker buffer = new BinaryPacker();
			BinaryPacker packer2 = new BinaryPacker();
			buffer.PackU32(DB_BUFF_DATA.GetProtocalID());
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackArray(this.BuffData);
			buffer.PackU32(1549185478u);
			// Example: if BuffData took 10 bytes, packer2.Count is now 10, and that becomes the
			// offset in JobData's entry.
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackArray(this.JobData);
			buffer.PackU32(2351840020u);
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackProtocolBase(this.MagicData, false);
			buffer.PackU32(3041267531u);
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackArray(this.AttrData);
			buffer.PackU32(2233740629u);
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackArray(this.CooldownData);
			buffer.PackU32(3864818970u);
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackProtocolBase(this.ActivePetData, false);
			buffer.PackU32(1283560369u);
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackProtocolBase(this.QuickKeyData, false);
			buffer.PackU32(DB_MONSTER_LIBRARY_DATA.GetProtocalID());
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackProtocolBase(this.MonserLibraryData, false);
			buffer.PackU32(DB_PET_BUFF_DATA.GetProtocalID());
			buffer.PackU16((ushort) packer2.Count);
			packer2.PackArray(this.PetBuffData);
			// The layout is 1 count byte, then the table, then the blocks. With the nine entries
			// here, buffer.Count is 54, so the count byte is 54 / 6 = 9 and the blocks start at
			// index 55.
			base.Data = new byte[1 + buffer.Count + packer2.Count];
			base.Data[0] = (byte) (buffer.Count / 6);
			buffer.GetBuffer(ref base.Data, 1);
			packer2.GetBuffer(ref base.Data, 1 + buffer.Count);
		}

		public override void Unpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			// The count byte says how many 6-byte table entries follow.
			int num = unpacker.Get_byte();
			for (int i = 0; i < num; i++)
			{
				// Each pass jumps back into the table, because reading the previous block moved
				// the index away from it.
				unpacker.Index = (i * 6) + 1;
				ProtocolID dis = (ProtocolID) unpacker.GetU32();
				// The stored offset is relative to the block area, which starts after the count
				// byte and num entries. Example: num 9 and offset 10 give index 9 * 6 + 1 + 10 =
				// 65.
				unpacker.Index = ((num * 6) + 1) + unpacker.GetU16();
				switch (dis)
				{
					case ProtocolID.DB_MAGIC_DATA:
						this.MagicData = unpacker.GetProtocolBase<DB_MAGIC_DATA>(false);
						break;

					case ProtocolID.DB_ATTR_DATA:
						this.AttrData = unpacker.GetArray_ProtocolBase<DB_ATTR_DATA>();
						break;

					case ProtocolID.DB_BUFF_DATA:
						// This tag carries the older DB_BUFF_DATA_0 records. They are read in
						// their own layout and converted by NewVersion, while the next case reads
						// DB_BUFF_DATA directly.
						this.BuffData = DB_BUFF_DATA_0.NewVersion(unpacker.GetArray_ProtocolBase<DB_BUFF_DATA_0>());
						break;

					case ProtocolID.DB_BUFF_DATA_1:
						this.BuffData = unpacker.GetArray_ProtocolBase<DB_BUFF_DATA>();
						break;

					case ProtocolID.DB_JOB_DATA:
						this.JobData = unpacker.GetArray_ProtocolBase<DB_JOB_DATA>();
						break;

					case ProtocolID.DB_COOLDOWN_DATA:
						this.CooldownData = unpacker.GetArray_ProtocolBase<DB_COOLDOWN_DATA>();
						break;

					case ProtocolID.DB_ACTIVE_PET_DATA:
						this.ActivePetData = unpacker.GetProtocolBase<DB_ACTIVE_PET_DATA>(false);
						break;

					case ProtocolID.DB_QUICK_KEY_DATA:
						this.QuickKeyData = unpacker.GetProtocolBase<DB_QUICK_KEY_DATA>(false);
						break;

					case ProtocolID.DB_PET_BUFF_DATA:
						this.PetBuffData = unpacker.GetArray_ProtocolBase<DB_PET_BUFF_DATA>();
						break;

					case ProtocolID.DB_MONSTER_LIBRARY_DATA_0:
						this.MonserLibraryData = unpacker.GetProtocolBase<DB_MONSTER_LIBRARY_DATA>(false);
						break;
				}
			}
			// The index ends after the last block read in table order, which is not necessarily
			// the end of the data.
			base.UnpackedIndex = unpacker.Index;
		}
	}
}
