using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 초대코드 입력 결과입니다. 
    /// 입력 가능이면 마케팅 서버의 초대코드 테이블 갱신 하게 되며
    /// 입력 불가능 출력 문구를 다르게 할 수 있습니다.
    /// </summary>
    public class E2C_InputInviteCode : ProtocolBase
    {
        /// <summary>
        /// One byte on the wire; the codes listed above must match what the sender uses.
        /// </summary>
        public byte cReturn;    /// [결과] 0 = 없는 계정, 1 = 이미 등록됨, 2 = 본인 계정

        public E2C_InputInviteCode()
        {
            this.ID = ProtocolID.E2C_InputInviteCode;
        }

        /// <summary>
        /// With packID true, the 32-bit protocol ID is written before the members, and the receiver
        /// must unpack with the same flag.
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
        /// Layout is base fields followed by the single cReturn byte; keep UnpackMembers in the
        /// same order.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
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
            // Bytes consumed, so trailing data after this message can be located.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.cReturn = Unpacker.Get_byte();
        }
    }
}
