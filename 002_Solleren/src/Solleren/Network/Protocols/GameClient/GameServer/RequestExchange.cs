/*
 * Defines four messages: an exchange request naming a group, an item and a count; an exchange-open
 * response naming a group and a sender; a bank-close response with no fields of its own; and a
 * bank action request with a command byte, a storage type, a slot and two integer parameters. Each
 * class assigns its ProtocolID in the constructor and writes an optional U32 ID and then its
 * fields into Data in DefaultPack. DefaultUnpack reads them back in the same order and notes the
 * final unpacker position in UnpackedIndex.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class RequestExchange : ProtocolBase
    {
        /// <summary>
        /// A ushort, so group IDs range from 0 to 65535, the same width as wExchangeGroupID in
        /// ResponseExchangeOpen.
        /// </summary>
        public ushort wExchangeGropID;	//WORD
        public uint uExchangeItemID;	//DWORD
        /// <summary>
        /// A ushort count, packed last, so at most 65535 can be requested in one message.
        /// </summary>
        public ushort wExchangeNum;	//WORD

        public RequestExchange()
        {
            ID = ProtocolID.RequestExchange;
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
            // Widths go uint16, uint32, uint16 in this order; UnpackMembers reads the same widths
            // in the same order.
            packer.Pack_uint16(wExchangeGropID);
            packer.Pack_uint32(uExchangeItemID);
            packer.Pack_uint16(wExchangeNum);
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
            // Reads group, item and count in write order.
            wExchangeGropID = Unpacker.Get_uint16();
            uExchangeItemID = Unpacker.Get_uint32();
            wExchangeNum = Unpacker.Get_uint16();
        }
    }

    public class ResponseExchangeOpen : ProtocolBase
    {
        /// <summary>
        /// A ushort group ID written before the uint32 sender ID.
        /// </summary>
        public ushort wExchangeGroupID;
        public uint uSenderID;	

        public ResponseExchangeOpen()
        {
            ID = ProtocolID.ResponseExchangeOpen;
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
            // Group then sender; UnpackMembers reads a uint16 and then a uint32.
            packer.Pack_uint16(wExchangeGroupID);
            packer.Pack_uint32(uSenderID);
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
            wExchangeGroupID = Unpacker.Get_uint16();
            uSenderID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// No fields of its own. Its body is just what the base writes, preceded by the ID when packID
    /// is true.
    /// </summary>
    public class ResponseBankClose : ProtocolBase
    {

        public ResponseBankClose()
        {
            ID = ProtocolID.ResponseBankClose;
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

    public class RequestBankActive : ProtocolBase
    {
        /// <summary>
        /// Holds a BANKCOMMAND value as a byte. TAKEN_OUT is 0 and NONE is 5, so a new instance
        /// whose cCommand is left at 0 asks for TAKEN_OUT, not NONE.
        /// </summary>
        public byte cCommand;
        public byte cStorageType;	
        /// <summary>
        /// A signed int32, so negative slots can be represented and pass through pack and unpack
        /// unchecked.
        /// </summary>
        public int nSlot;	
        public int nParam1;	//itemid
        /// <summary>
        /// A second int32 parameter, written last.
        /// </summary>
        public int nParam2;	

        /// <summary>
        /// Implicit values: TAKEN_OUT = 0, STORAGE_IN = 1, DELETE = 2, SORT = 3, SWAP = 4, NONE =
        /// 5. Inserting a member shifts every later value.
        /// </summary>
        public enum BANKCOMMAND
        {
            TAKEN_OUT,	//取出
            STORAGE_IN,	//放入
            DELETE,		//删除
            SORT,		//整理
            SWAP,		//交换栏位
            NONE,
        }

        public RequestBankActive()
        {
            ID = ProtocolID.RequestBankActive;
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
            // Two bytes, then three int32 values; keep this order matched with UnpackMembers.
            packer.Pack_byte(cCommand);
            packer.Pack_byte(cStorageType);
            packer.Pack_int32(nSlot); 
            packer.Pack_int32(nParam1);
            packer.Pack_int32(nParam2);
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
            // Reads command, storage type, slot and both parameters in the order they were
            // written.
            cCommand = Unpacker.Get_byte();
            cStorageType = Unpacker.Get_byte();
            nSlot = Unpacker.Get_int32();
            nParam1 = Unpacker.Get_int32();
            nParam2 = Unpacker.Get_int32();
        }
    }
    
}
