/*
 * Defines eight message classes that each turn a fixed set of public fields into a byte buffer and
 * back. They are a pet record holding one 64-bit unique ID, master and servant commands carrying a
 * type byte and one login ID, and servant commands carrying a type byte plus sender and target
 * login IDs. Every class sets its ProtocolID in the constructor. DefaultPack builds a new
 * BinaryPacker, writes the ID as a U32 only when asked, appends the fields through PackMembers and
 * stores the result in Data. DefaultUnpack mirrors this over a byte array and then keeps the
 * unpacker's final Index in UnpackedIndex, so pack and unpack must visit the same fields in the
 * same order, base members first.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// Its body is whatever ProtocolBase.PackMembers writes, followed by qUniqueID; UnpackMembers
    /// reads the same two parts back in that order.
    /// </summary>
    public class DB_ACTIVE_PET_DATA : ProtocolBase
    {

        /// <summary>
        /// Packed with Pack_uint64 and read with Get_uint64, so writer and reader agree on an
        /// unsigned 64-bit field.
        /// </summary>
        public ulong qUniqueID;
       
        public DB_ACTIVE_PET_DATA()
        {
            // Every new instance starts with this ID, but DefaultUnpack with unpackID true
            // overwrites it with whatever ID the buffer holds, and the code does not compare the
            // two.
            ID = ProtocolID.DB_ACTIVE_PET_DATA;
        }
        
        /// <summary>
        /// 打包数据
        /// </summary>
		/// <param name="packID">是否打包协议ID</param>
        public override void DefaultPack(bool packID)
        {
            // A new packer is made on each call, so packing twice replaces Data instead of
            // appending a second copy.
            BinaryPacker packer = new BinaryPacker();
            // When packID is false the buffer holds only the members, and the reader must then
            // call DefaultUnpack with unpackID false to stay aligned.
            if (packID)
                packer.PackU32((uint)ID);

            // PackMembers is virtual, so a subclass that overrides it decides the body layout even
            // when it inherits this DefaultPack.
            PackMembers(ref packer);
            // Data is assigned only once every field has been written.
            Data = packer.GetBuffer();
        }

        /// <summary>
        /// 打包成员数据
        /// </summary>
        /// <param name="packer">打包器</param>
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Base members are written before qUniqueID; a new field has to be added at the same
            // position here and in UnpackMembers.
            base.PackMembers(ref packer);
            packer.Pack_uint64(qUniqueID);
        }

        /// <summary>
        /// 解包数据
        /// </summary>
        /// <param name="UnpackData">要解开的数据</param>
		/// <param name="unpackID">是否解包协议ID</param>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            // unpackID must match the packID used when packing; if it differs, the U32 is either
            // skipped or taken as member data, and every later field is read from the wrong place.
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();

            UnpackMembers(ref unpacker);
            // UnpackedIndex keeps the unpacker's position after the last member, which shows how
            // far into UnpackData this message reached.
            UnpackedIndex = unpacker.Index;
        }

        /// <summary>
        /// 解包成员
        /// </summary>
        /// <param name="Unpacker">解包器</param>
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            // Read after the base members, mirroring the write order in PackMembers.
            qUniqueID = Unpacker.Get_uint64();
        }
    }

    /// <summary>
    /// Carries the same two fields in the same order as PRT_MasterCommand, but its base calls go to
    /// ProtocolToClient, so anything that base adds comes before cType.
    /// </summary>
    public class ENPRT_MasterCommand : ProtocolToClient
    {
        /// <summary>
        /// Packed as a single byte ahead of the login ID.
        /// </summary>
        public byte cType;
        public uint uMasterLoginID;	

        public ENPRT_MasterCommand()
        {
            ID = ProtocolID.ENPRT_MasterCommand;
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
            // The order is cType, then uMasterLoginID; UnpackMembers reads a byte and then a
            // uint32 in the same order.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uMasterLoginID);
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

            // Dispatches to the override below, which reads the base members first.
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
            uMasterLoginID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Same layout as ENPRT_MasterCommand, a type byte then a uint32 login ID, but based on
    /// ProtocolBase and tagged with its own ProtocolID.
    /// </summary>
    public class PRT_MasterCommand : ProtocolBase
    {
        public byte cType;
        public uint uMasterLoginID;	

        public PRT_MasterCommand()
        {
            ID = ProtocolID.PRT_MasterCommand;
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
            // Changing either write here also needs the matching read in UnpackMembers, or cType
            // and the ID shift against each other.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uMasterLoginID);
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
            uMasterLoginID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Like ENPRT_MasterCommand in shape: a type byte and a uint32 login ID after the
    /// ProtocolToClient base members.
    /// </summary>
    public class ENPRT_ServantCommand : ProtocolToClient
    {
        public byte cType;
        public uint uServantLoginID;	

        public ENPRT_ServantCommand()
        {
            ID = ProtocolID.ENPRT_ServantCommand;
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
            // Byte first, then the uint32 ID, matching UnpackMembers.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uServantLoginID);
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
            uServantLoginID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Same layout as ENPRT_ServantCommand, on ProtocolBase and under its own ProtocolID.
    /// </summary>
    public class PRT_ServantCommand : ProtocolBase
    {
        public byte cType;
        public uint uServantLoginID;	

        public PRT_ServantCommand()
        {
            ID = ProtocolID.PRT_ServantCommand;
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
            // Written in the same order that UnpackMembers reads: byte, then uint32.
            packer.Pack_byte(cType);
            packer.Pack_uint32(uServantLoginID);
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
            uServantLoginID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// 客户端发出同主宰的林妖的控制指令
    /// </summary>
    public class CMD_ServantCommand : ProtocolBase
    {
        /// <summary>
        /// Packed first, ahead of the two login IDs.
        /// </summary>
        public byte cType;
        public uint uFromLoginID;	//发出请求的客户端
        public uint uTargetLoginID;	//目标请求客户端

        public CMD_ServantCommand()
        {
            ID = ProtocolID.CMD_ServantCommand;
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
            // The order is type, sender, target. Both IDs are uint32, so swapping two writes here
            // would still decode without error but exchange sender and target; change both methods
            // together.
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
            // Reads type, sender and target in the order PackMembers wrote them.
            cType = Unpacker.Get_byte();
            uFromLoginID = Unpacker.Get_uint32();
            uTargetLoginID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Identical layout to CMD_ServantCommand, a type byte then sender and target uint32 IDs; only
    /// the ProtocolID assigned in the constructor differs.
    /// </summary>
    public class ENCMD_ServantCommand : ProtocolBase
    {
        public byte cType;
        public uint uFromLoginID;	//发出请求的客户端
        public uint uTargetLoginID;	//目标请求客户端

        public ENCMD_ServantCommand()
        {
            ID = ProtocolID.ENCMD_ServantCommand;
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
            // Kept in the same order as CMD_ServantCommand, so the two bodies are byte-for-byte
            // alike apart from the optional leading ID.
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
            // Reads back in write order: type, sender, target.
            cType = Unpacker.Get_byte();
            uFromLoginID = Unpacker.Get_uint32();
            uTargetLoginID = Unpacker.Get_uint32();
        }
    }
}
