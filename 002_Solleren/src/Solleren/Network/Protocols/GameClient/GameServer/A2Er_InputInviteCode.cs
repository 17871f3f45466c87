using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 이벤트를 진행한 서버에서 요청한 초대코드를 이벤트를 진행한 서버에서 요청한 초대코드를 보낸 클라이언트(EndPointID) 에게 전송입니다.
    /// 그럼으로 A2E_InputInviteCode 패킷을 수신한 SubMng 서버가 E2A_InputInviteCode로 답장을 주었을 때 보냅니다.
    /// </summary>
    public class A2Er_InputInviteCode : ProtocolBase
    {
        /// <summary>
        /// Id of the client that sent the invite code; the reply is routed back to this endpoint.
        /// </summary>
        public uint uEndPointID;    /// 초대코드 입력을 요청한 클라이언트(초대코드를 보낸 클라이언트에게 답장을 보냄) 
        public byte cReturn;    /// [결과] 0 = 없는 계정, 1 = 이미 등록됨, 2 = 본인 계정

        public A2Er_InputInviteCode()
        {
            this.ID = ProtocolID.A2Er_InputInviteCode;
        }

        /// <summary>
        /// Serializes this message into Data; with packID true the protocol ID goes first as a
        /// 32-bit value, so the reader must pass the same flag to DefaultUnpack.
        /// </summary>
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((UInt32)this.ID);
            }

            PackMembers(ref packer);
            this.Data = packer.GetBuffer();
        }
        /// <summary>
        /// Field order here is the wire layout: base fields, uEndPointID, then cReturn.
        /// UnpackMembers must read in exactly this order.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(this.uEndPointID);
            packer.Pack_byte(this.cReturn);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // Records how many bytes were consumed so a caller can continue reading after this
            // message.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uEndPointID = Unpacker.Get_uint32();
            this.cReturn = Unpacker.Get_byte();
        }
    }
}
