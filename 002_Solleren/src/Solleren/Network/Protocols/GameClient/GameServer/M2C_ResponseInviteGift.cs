using System;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 클라이언트에서 마케팅 서버로 초대코드를 통해 보상 요청
    /// 이때 초대코드는 8자리 코드가 아니며 index를 통해 요청합니다.
    /// uNumIndex 가 0 이면 초대코드 가 했던 코드가 0이면 내가 추천 코드를 요청하는 것이고
    /// 0이 아니라면 요청을 받는 클라이언트의 초대코드 보상 요청을 한 것입니다.
    /// 그러므로 지금까지 했던 보상을 요청하는 것이고 제공하는 코드 요청은 아닙니다.
    /// </summary>
    public class M2C_ResponseInviteGift : ProtocolBase
    {

        /// <summary>
        /// Index the reply refers to; the summary gives 0 a separate meaning from any other value.
        /// </summary>
        public uint uNumIndex;
        /// <summary>
        /// One-byte result whose codes are set by the sender.
        /// </summary>
        public byte cResponse;

        public M2C_ResponseInviteGift()
        {
            this.ID = ProtocolID.M2C_ResponseInviteGift;
        }

        /// <summary>
        /// With packID true the 32-bit ID precedes the members; the reader must match this.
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
        /// Order is base, uNumIndex, cResponse. The byte must stay last, or the reader would take
        /// it as part of the uint32.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(this.uNumIndex);
            packer.Pack_byte(this.cResponse);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // Bytes consumed by this message.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uNumIndex = Unpacker.Get_uint32();
            this.cResponse = Unpacker.Get_byte();
        }
    }
}
