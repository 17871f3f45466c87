/*
 * Sends a character's basic data as a partial update: a bitmask, adjust_flag, selects which groups
 * of fields are present, and only those groups are packed and unpacked. DefaultPack writes the
 * mask right after the optional ID, and DefaultUnpack reads it back before calling UnpackMembers,
 * because every conditional read there tests that mask. The buff list and emote id are written
 * regardless of the mask.
 */
using System;
using ProtocolGenerator.Attributes;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace Solleren.Network.Protocols.Structure
{
    /// <summary>
    /// This protocol is used for refreshing the basic data of the character, it can be auto-conjusted.
    /// </summary>
    public class CharacterBaseInformation : ProtocolBase
    {
        /// <summary>
        /// Indicating this member is available and it is the ID of the character.
        /// </summary>
        public const byte _ID = 1;

        /// <summary>
        /// Indicating this member is available and it is the name of the character.
        /// </summary>
        public const byte NAME = 2;

        /// <summary>
        /// Indicating these members is available and related to the avatar of the character.
        /// </summary>
        public const byte AVATAR = 4;

        /// <summary>
        /// Indicating these members is available and related to LVHPMP.
        /// </summary>
        public const byte LVHPMP = 8;

        /// <summary>
        /// Bits are the constants above and may be combined. For example, NAME | LVHPMP = 2 | 8 =
        /// 10 packs the name and level and skips the id and all avatar fields. No code here tests
        /// bits above 8.
        /// </summary>
        public byte adjust_flag;

        [Adjustable("_ID")]
        public UInt32 id = new UInt32();

        [Adjustable("NAME")]
        public String name;

        /// <summary>
        /// The four and nine zero defaults last only until an AVATAR update is unpacked, which
        /// replaces these arrays with the ones read.
        /// </summary>
        [Adjustable("AVATAR")]
        public uint[] ava_base = new uint[4] { 0, 0, 0, 0 };

        [Adjustable("AVATAR")]
        public byte job = new byte();

        [Adjustable("AVATAR")]
        public byte gender = new byte();

        [Adjustable("AVATAR")]
        public uint[] outlook = new uint[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        [Adjustable("LVHPMP")]
        public byte level = new byte();

        public SEND_BUFF_DATA[] buffdata = null;

        public byte emotID;


        public CharacterBaseInformation()
        {
            this.ID = ProtocolID.CharacterBaseInformation;
        }


        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            // The mask is written here, outside PackMembers, so code that calls PackMembers
            // directly must carry adjust_flag some other way.
            packer.Pack_byte(this.adjust_flag);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            if ((this.adjust_flag & CharacterBaseInformation._ID) == CharacterBaseInformation._ID)
                packer.Pack_uint32(this.id);

            if ((this.adjust_flag & CharacterBaseInformation.NAME) == CharacterBaseInformation.NAME)
                packer.Pack_string(this.name);

            // The four AVATAR fields are packed as job, gender, ava_base, outlook, which differs
            // from their declaration order; UnpackMembers follows the packed order.
            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                packer.Pack_byte(this.job);

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                packer.Pack_byte(this.gender);

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                packer.PackArray(this.ava_base);

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                packer.PackArray(this.outlook);

            if ((this.adjust_flag & CharacterBaseInformation.LVHPMP) == CharacterBaseInformation.LVHPMP)
                packer.Pack_byte(this.level);

            packer.PackArray(this.buffdata);
            packer.Pack_byte(emotID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.adjust_flag = unpacker.Get_byte();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Fields whose bit is clear are left untouched, so they keep whatever values this
            // instance already held.
            if ((this.adjust_flag & CharacterBaseInformation._ID) == CharacterBaseInformation._ID)
                this.id = Unpacker.Get_uint32();

            if ((this.adjust_flag & CharacterBaseInformation.NAME) == CharacterBaseInformation.NAME)
                this.name = Unpacker.Get_string();

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                this.job = Unpacker.Get_byte();

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                this.gender = Unpacker.Get_byte();

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                this.ava_base = Unpacker.GetArray_uint32();

            if ((this.adjust_flag & CharacterBaseInformation.AVATAR) == CharacterBaseInformation.AVATAR)
                this.outlook = Unpacker.GetArray_uint32();

            if ((this.adjust_flag & CharacterBaseInformation.LVHPMP) == CharacterBaseInformation.LVHPMP)
                this.level = Unpacker.Get_byte();

            // These two are read unconditionally, so every packet carries the buff array and emote
            // id, even when adjust_flag is zero.
            this.buffdata = Unpacker.GetArray_ProtocolBase<SEND_BUFF_DATA>();
            this.emotID = Unpacker.Get_byte();
        }
    }
}
