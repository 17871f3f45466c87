using System;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 초대코드가 약 8자리 검색키 코드입니다.
    /// 1부터 ~ 20억까지Index를 가지고 있으며 
    /// 초대코드 회수만 부여했다면 해당 Index를 근복해야 시간이 오래 안걸립니다.
    /// 8자리 코드를 통해 마케팅 서버가 코드를 추출해 줄 수 있지만
    /// 20억개의 검색을 최고 50만 TPS를 보장하는 테이블이니 너무 많이 걸립니다.
    /// Index를 통한 검색은 디비에서 가장 빠른 검색 엔진이니
    /// Index를 이용하면 빠른 응답성을 가질 수 있습니다.
    /// 게임 서버에서 저장해 놓은 index를 통해 요청을 하면 
    /// 마케팅 서버는 index를 통해 코드 및 계정정보 까지도 응답이 가능합니다.
    /// </summary>
    public class C2M_RequestInviteGift : ProtocolBase
    {
        /// <summary>
        /// The index sent in place of the invite code itself; the summary explains why index lookup
        /// is used.
        /// </summary>
        public uint uNumIndex;

        public C2M_RequestInviteGift()
        {
            this.ID = ProtocolID.C2M_RequestInviteGift;
        }

        /// <summary>
        /// The optional 32-bit ID goes first, then the members; both sides must use the same packID
        /// value.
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
        /// Base fields, then the single uint32 index.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(this.uNumIndex);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // Position after the index, so a caller can continue reading the buffer.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uNumIndex = Unpacker.Get_uint32();
        }
    }
}
