/*
 * Defines two pet messages. One carries a full snapshot of a pet: instance and pet IDs, an item
 * unique ID, level, AI mode, experience, current and maximum pools, six combat stats, fullness and
 * loyalty. The other has no fields of its own, so its body is only what the base class writes.
 * Both set their ProtocolID in the constructor, pack an optional U32 ID and then members into
 * Data, and unpack in the same order, recording where reading stopped in UnpackedIndex.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class PushCharacterSelfPetPop : ProtocolBase
    {
        /// <summary>
        /// Values for the ai field. These are compile-time constants; none of them is written into
        /// the buffer.
        /// </summary>
        public const byte PETAI_INITIATE = 0; 	//主动
        public const byte PETAI_ASSIST = 1; 	//援助
        public const byte PETAI_FOLLOW = 2; 	//跟随
        public const ushort PET_MAX_REPLETION = 7200;	//宠物饱食度的最大值
        public const ushort PET_MAX_LOYALTY = 60000;	//宠物忠诚度最大值

        public uint id;	//实例ID
        /// <summary>
        /// A ushort, packed with Pack_uint16 between id and item_unique_id.
        /// </summary>
        public ushort pet;
        public ulong item_unique_id;
        public byte level;	//等级
        public byte ai;	//ai模式 0主动 1援助 2跟随
        /// <summary>
        /// Signed 64-bit, so it is packed with Pack_int64 rather than an unsigned writer.
        /// </summary>
        public long exp;
        public int hp;	//当前气血值
        public int mp;	//当前灵气值
        public int max_hp;	//最大气血值
        public int max_mp;	//最大灵气值
        public short attack;	//物爆
        public short defend;	//物防
        public short magic_attack;	//法爆
        public short magic_defend;	//法防
        public short hit;	//命中
        public short dodge;	//闪避
        /// <summary>
        /// A single byte, so it holds 0 to 255.
        /// </summary>
        public byte repletion;	//饱食度
        /// <summary>
        /// A float, packed with Pack_single as the final field.
        /// </summary>
        public float loyalty;	//忠诚度

        public PushCharacterSelfPetPop()
        {
            ID = ProtocolID.PushCharacterSelfPetPop;
        }
        
        /// <summary>
        /// 打包数据
        /// </summary>
		/// <param name="packID">是否打包协议ID</param>
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);

            //成员数据
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }

        /// <summary>
        /// 打包成员数据
        /// </summary>
        /// <param name="packer">打包器</param>
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Eighteen fields in fixed order. Each write has a read of the same type at the same
            // position in UnpackMembers; for example, the six int16 stats go attack, defend,
            // magic_attack, magic_defend, hit, dodge.
            base.PackMembers(ref packer);
            packer.Pack_uint32(id);
            packer.Pack_uint16(pet);
            packer.Pack_uint64(item_unique_id);
            packer.Pack_byte(level);
            packer.Pack_byte(ai);
            packer.Pack_int64(exp);
            packer.Pack_int32(hp);
            packer.Pack_int32(mp);
            packer.Pack_int32(max_hp);
            packer.Pack_int32(max_mp);
            packer.Pack_int16(attack);
            packer.Pack_int16(defend);
            packer.Pack_int16(magic_attack);
            packer.Pack_int16(magic_defend);
            packer.Pack_int16(hit);
            packer.Pack_int16(dodge);
            packer.Pack_byte(repletion);
            packer.Pack_single(loyalty);
        }

        /// <summary>
        /// 解包数据
        /// </summary>
        /// <param name="UnpackData">要解开的数据</param>
		/// <param name="unpackID">是否解包协议ID</param>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();

            UnpackMembers(ref unpacker);
            UnpackedIndex = unpacker.Index;
        }

        /// <summary>
        /// 解包成员
        /// </summary>
        /// <param name="Unpacker">解包器</param>
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            // Reads back in the same sequence and widths as PackMembers, ending with the float
            // loyalty.
            id = Unpacker.Get_uint32();
            pet = Unpacker.Get_uint16();
            item_unique_id = Unpacker.Get_uint64();
            level = Unpacker.Get_byte();
            ai = Unpacker.Get_byte();
            exp = Unpacker.Get_int64();
            hp = Unpacker.Get_int32();
            mp = Unpacker.Get_int32();
            max_hp = Unpacker.Get_int32();
            max_mp = Unpacker.Get_int32();
            attack = Unpacker.Get_int16();
            defend = Unpacker.Get_int16();
            magic_attack = Unpacker.Get_int16();
            magic_defend = Unpacker.Get_int16();
            hit = Unpacker.Get_int16();
            dodge = Unpacker.Get_int16();
            repletion = Unpacker.Get_byte();
            loyalty = Unpacker.Get_single();
        }
    }

    /// <summary>
    /// Has no members. With packID true, DefaultPack yields just the ID plus anything the base
    /// writes.
    /// </summary>
    public class PushCharacterSelfPetDepop : ProtocolBase
    {

        public PushCharacterSelfPetDepop()
        {
            ID = ProtocolID.PushCharacterSelfPetDepop;
        }
        
        /// <summary>
        /// 打包数据
        /// </summary>
		/// <param name="packID">是否打包协议ID</param>
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);

            //成员数据
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }

        /// <summary>
        /// 打包成员数据
        /// </summary>
        /// <param name="packer">打包器</param>
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Only the base members are written; there is nothing of this class's own to add.
            base.PackMembers(ref packer);
        }

        /// <summary>
        /// 解包数据
        /// </summary>
        /// <param name="UnpackData">要解开的数据</param>
		/// <param name="unpackID">是否解包协议ID</param>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();

            UnpackMembers(ref unpacker);
            UnpackedIndex = unpacker.Index;
        }

        /// <summary>
        /// 解包成员
        /// </summary>
        /// <param name="Unpacker">解包器</param>
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }
    }
}
