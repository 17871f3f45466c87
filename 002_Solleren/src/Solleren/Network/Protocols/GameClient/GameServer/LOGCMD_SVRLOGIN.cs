/*
 * Defines a server login request carrying a server ID, a server type, an IP string and a port, a
 * reply holding one acknowledgement flag, and a chat message carrying talker, timestamp, chat
 * type, names, content and a server byte. Each class sets its ProtocolID in the constructor.
 * DefaultPack writes an optional U32 ID and then the base and own members into Data, and
 * DefaultUnpack reads them back in the same order and records where it stopped in UnpackedIndex.
 * Strings sit between fixed-width fields, so every field after a string is found only if that
 * string is read exactly as it was written.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class LOGCMD_SVRLOGIN : ProtocolBase
    {
        /// <summary>
        /// Two single bytes packed ahead of the IP string.
        /// </summary>
        public byte cSvrID;
        public byte cSvrType;
        /// <summary>
        /// Sent as text, not as a numeric address.
        /// </summary>
        public string pIP;
        /// <summary>
        /// A ushort, so the port ranges from 0 to 65535.
        /// </summary>
        public ushort wPort;

        public LOGCMD_SVRLOGIN()
        {
            ID = ProtocolID.LOGCMD_SVRLOGIN;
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
            packer.Pack_byte(cSvrID);
            packer.Pack_byte(cSvrType);
            // pIP comes before wPort; reading them in another order would take string bytes as the
            // port.
            packer.Pack_string(pIP);
            packer.Pack_uint16(wPort);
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
            cSvrID = Unpacker.Get_byte();
            cSvrType = Unpacker.Get_byte();
            // Read in the same place as it was written, between the type byte and the port.
            pIP = Unpacker.Get_string();
            wPort = Unpacker.Get_uint16();
        }
    }

    public class LOGPRT_SVRLOGIN : ProtocolBase
    {
        /// <summary>
        /// The reply's only member, written with Pack_boolean and read with Get_boolean.
        /// </summary>
        public bool bAck;	

        public LOGPRT_SVRLOGIN()
        {
            ID = ProtocolID.LOGPRT_SVRLOGIN;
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
            // Written after the base members, as in every other message here.
            packer.Pack_boolean(bAck);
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
            bAck = Unpacker.Get_boolean();
        }
    }

    public class LOGCMD_CHAT : ProtocolBase
    {
        /// <summary>
        /// Values run NONE = 0 through MESSAGEBOX = 7, then PRIVATECHATSELF is set to 11, leaving 8
        /// to 10 without a name.
        /// </summary>
        public enum CHATTYPE
        {
            NONE = 0,							//无
            CHAT,								//普通同屏幕聊天 ;在服务器外部只是做同频道广播，不依赖Character与Map结构;toRole在服务器内部外部都会忽略
            GUILDCHAT,							//帮派水晶聊天 ;在服务器外部只是做同频道广播，不依赖Character与Map结构;toRole在服务器内部会忽略
            GROUPCHAT,							//队伍聊天 ;在服务器外部只是做同频道广播，不依赖Character与Map结构;toRole在服务器内部会根据是否携带toRole来判定私聊
            PRIVATECHAT,						//私聊聊天 ;在服务器外部只是做同频道广播，不依赖Character与Map结构;toRole在服务器内部为必须，没有toRole则服务器忽略此包
            BORADCAST,							//全服广播 ;include<-GS,LS,DBS
            SYSTEM,								//系统电视墙 ;include<-GS,LS,DBS					
            MESSAGEBOX,							//系统对话框 ;目前只用于GM指令场景
            PRIVATECHATSELF = 11				//不是服务器发送就是客户端接收
        }
        public uint uTalkerID;	
        /// <summary>
        /// A signed 64-bit value, packed with Pack_int64; its unit comes from the code that fills
        /// it.
        /// </summary>
        public long lLogTime;	
        /// <summary>
        /// Kept as a byte instead of CHATTYPE, so callers cast: (byte)CHATTYPE.PRIVATECHAT is 4.
        /// Any byte, including 8 to 10, unpacks without a check.
        /// </summary>
        public byte cChatType;	
        public string pTalkerName;
        public uint uTalkTargetID;
        public string pTalkTargetName;
        public string pContent;
        /// <summary>
        /// A single byte written last.
        /// </summary>
        public byte cServer;

        public LOGCMD_CHAT()
        {
            ID = ProtocolID.LOGCMD_CHAT;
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
            // The order is talker ID, time, type, talker name, target ID, target name, content,
            // server byte; UnpackMembers reads exactly this sequence.
            packer.Pack_uint32(uTalkerID);
            packer.Pack_int64(lLogTime);
            packer.Pack_byte(cChatType);
            packer.Pack_string(pTalkerName);
            packer.Pack_uint32(uTalkTargetID);
            packer.Pack_string(pTalkTargetName);
            packer.Pack_string(pContent);
            packer.Pack_byte(cServer);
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
            // Each read uses the same type as its write, so uint32, int64 and byte widths line up
            // between the strings.
            uTalkerID = Unpacker.Get_uint32();
            lLogTime = Unpacker.Get_int64();
            cChatType = Unpacker.Get_byte();
            pTalkerName = Unpacker.Get_string();
            uTalkTargetID = Unpacker.Get_uint32();
            pTalkTargetName = Unpacker.Get_string();
            pContent = Unpacker.Get_string();
            // The last field, so UnpackedIndex ends up just after it.
            cServer = Unpacker.Get_byte();
        }
    }
}
