/*
 * Defines three messages: a broadcast carrying an array of PARTNER_DATA records, a reply carrying
 * a single PARTNER_DATA, and a cooldown record made of a skill group and a time in seconds. Each
 * constructor sets the ProtocolID; DefaultPack writes an optional U32 ID and then the members into
 * Data, and DefaultUnpack reads them in the same order and records the final unpacker position in
 * UnpackedIndex. The PARTNER_DATA records are written and read through the packer's protocol
 * helpers, so their own layout is nested inside these message bodies.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    //中文备注 客户端向服务器广播队伍某个伙伴
    public class ENCMD_BroadcastPartner : ProtocolBase
    {
        /// <summary>
        /// Packed with PackArray and read with GetArray_ProtocolBase&lt;PARTNER_DATA&gt;, so every
        /// element is treated as a PARTNER_DATA record.
        /// </summary>
        public PARTNER_DATA[] partnerData;	//伙伴技能和血，魔血

        public ENCMD_BroadcastPartner()
        {
            ID = ProtocolID.ENCMD_BroadcastPartner;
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
            base.PackMembers(ref packer);
            // Elements are written as nested protocol objects in array order, after the base
            // members.
            packer.PackArray(partnerData);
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
            // Assigns a newly read array, replacing whatever partnerData held before the call.
            partnerData = Unpacker.GetArray_ProtocolBase<PARTNER_DATA>();
        }
    }

    /// <summary>
    /// Sends one PARTNER_DATA record rather than the array used by ENCMD_BroadcastPartner.
    /// </summary>
    public class ENPRT_SendPartner : ProtocolToClient
    {
        public PARTNER_DATA partnerData;

        public ENPRT_SendPartner()
        {
            ID = ProtocolID.ENPRT_SendPartner;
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
            base.PackMembers(ref packer);
            // The false flag here must match the one passed to GetProtocolBase in UnpackMembers,
            // or writer and reader disagree on the nested record's layout.
            packer.PackProtocolBase(partnerData, false);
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
            // Uses the same false flag as PackMembers so the nested record is read the way it was
            // written.
            partnerData = Unpacker.GetProtocolBase<PARTNER_DATA>(false);
        }
    }

    /// <summary>
    /// Two uint32 fields: a skill group and a cooldown length.
    /// </summary>
    public class DB_COOLDOWN_DATA : ProtocolBase
    {
        public uint group;  //技能组Gid 全部代表组Gid=0
        public uint time;   //冷却时间(秒)，单位：s

        public DB_COOLDOWN_DATA()
        {
            ID = ProtocolID.DB_COOLDOWN_DATA;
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
            base.PackMembers(ref packer);
            // group is written before time; both are uint32, so swapping them would decode
            // silently with the values exchanged. A 30-second cooldown for group 0 is written as 0
            // then 30.
            packer.Pack_uint32(group);
            packer.Pack_uint32(time);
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
            // Reads group then time, matching the write order.
            group = Unpacker.Get_uint32();
            time = Unpacker.Get_uint32();
        }
    }
}
