/*
 * Defines party command messages and a party information message. PRT_GroupCommand carries a type
 * byte, sender and target login IDs and a target name. ENPRT_GroupCommand inherits it and differs
 * only by the ProtocolID its constructor assigns after the base constructor has run.
 * ENCMD_GroupCommand carries type, sender and target without a name, CMD_GroupCommand inherits it
 * the same way, and ENPRT_GroupInfo sends a type, a group ID, the leader's login ID and an array
 * of partner login IDs. DefaultPack writes an optional U32 ID and then the members into Data, and
 * DefaultUnpack reads them back in the same order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    //中文备注：同队伍间的操作请求和回应 邀请 加入 离开 改变队长等
    public class PRT_GroupCommand : ProtocolToClient
    {
        /// <summary>
        /// Starts at 0, so a command whose type is never set goes out as type 0.
        /// </summary>
        public byte cType = 0;
        public uint uFromLoginID;	//发出请求的客户端
        public uint uTargetLoginID;	//目标请求客户端
        /// <summary>
        /// Starts as string.Empty rather than null. It is the only field whose length varies, and
        /// it is written last.
        /// </summary>
        public string pTargetName = string.Empty;

        public PRT_GroupCommand()
        {
            ID = ProtocolID.PRT_GroupCommand;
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
            // Layout is type byte, sender uint32, target uint32, then name string. Subclasses that
            // only call base keep exactly this layout.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uFromLoginID);
            packer.Pack_uint32(uTargetLoginID);
            packer.Pack_string(pTargetName);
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
            // Reads in the write order; pTargetName is replaced by the string read from the
            // buffer.
            cType = Unpacker.Get_byte();
            uFromLoginID = Unpacker.Get_uint32();
            uTargetLoginID = Unpacker.Get_uint32();
            pTargetName = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Adds no fields. Its overrides only delegate to PRT_GroupCommand, so its body layout is the
    /// same and only the ID tells the two apart.
    /// </summary>
    public class ENPRT_GroupCommand : PRT_GroupCommand
    {
        
        public ENPRT_GroupCommand()
        {
            // Runs after the PRT_GroupCommand constructor and overwrites the ID it set; cType and
            // pTargetName keep their base defaults.
            ID = ProtocolID.ENPRT_GroupCommand;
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
            // Writes the inherited fields. A field added to this class would follow pTargetName
            // and need a matching read in UnpackMembers.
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
            // Reads exactly what the base PackMembers wrote, nothing more.
            base.UnpackMembers(ref Unpacker);
        }
    }
    
    /// <summary>
    /// 客户端发出的同队伍其他伙伴的控制指令
    /// </summary>
    public class ENCMD_GroupCommand : ProtocolBase
    {
        /// <summary>
        /// cType values (also in PRT_GroupCommand): KICK takes uTargetLoginID out of the party (the
        /// sender itself when it leaves), PROMOTE makes it the leader. 0 is an unfilled command.
        /// </summary>
        public const byte SERVANT_KICK = 1;
        public const byte SERVANT_PROMOTE = 2;

        /// <summary>
        /// Any byte passes through pack and unpack unchecked, so values other than the constants
        /// above are carried as they are.
        /// </summary>
        public byte cType;
        public uint uFromLoginID;	//发出请求的客户端
        public uint uTargetLoginID;	//目标请求客户端

        public ENCMD_GroupCommand()
        {
            ID = ProtocolID.ENCMD_GroupCommand;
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
            // Unlike PRT_GroupCommand, no name string follows the target ID, so buffers of the two
            // families have different lengths and layouts.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uFromLoginID);
            packer.Pack_uint32(uTargetLoginID);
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
            cType = Unpacker.Get_byte();
            uFromLoginID = Unpacker.Get_uint32();
            uTargetLoginID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Same fields and layout as ENCMD_GroupCommand; only the ProtocolID differs.
    /// </summary>
    public class CMD_GroupCommand : ENCMD_GroupCommand
    {

        public CMD_GroupCommand()
        {
            // The ENCMD_GroupCommand constructor runs first, and this line overwrites the ID it
            // assigned.
            ID = ProtocolID.CMD_GroupCommand;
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
            // Delegates so the inherited type, sender and target are written in the base order.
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

    /// <summary>
    /// Three fixed fields followed by an array of login IDs.
    /// </summary>
    public class ENPRT_GroupInfo : ProtocolToClient
    {
        public byte cType;
        public uint uGroupID;	//队伍的标识
        public uint uLeaderLoginID;	
        /// <summary>
        /// Written with PackArray after uLeaderLoginID and read back with GetArray_uint32.
        /// </summary>
        public uint[] uPartnerLoginID;

        public ENPRT_GroupInfo()
        {
            ID = ProtocolID.ENPRT_GroupInfo;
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
            // Order is type, group ID, leader ID, partner array; UnpackMembers mirrors it.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uGroupID);
            packer.Pack_uint32(uLeaderLoginID);
            packer.PackArray(uPartnerLoginID);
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
            cType = Unpacker.Get_byte();
            uGroupID = Unpacker.Get_uint32();
            uLeaderLoginID = Unpacker.Get_uint32();
            // The array comes last, so it is read after all fixed fields.
            uPartnerLoginID = Unpacker.GetArray_uint32();
        }
    }
}
