/*
 * Serializes an account ID and then a login ID after any base members. It uses the shared
 * DefaultPack/DefaultUnpack flow, which optionally handles a leading protocol ID.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 마케팅 서버의 초대코드 테이블을 조회하여 SubMng서버로 내 초대코드 회수만큼 요청합니다.
    /// SubMng서버는 마케팅 서버에서 보내준 회수만큼 코드를 생성해서 넘겨줍니다.
    /// </summary>
    public class E2Ac_InviteNum : ProtocolBase
    {

        public uint uAccountID;
        /// <summary>
        /// Both IDs are unsigned 32-bit values of the same type, so only their position tells them
        /// apart on the wire.
        /// </summary>
        public uint uLoginID;
        public E2Ac_InviteNum()
        {
            this.ID = ProtocolID.E2Ac_InviteNum;
        }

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
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(this.uAccountID);
            packer.Pack_uint32(this.uLoginID);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // After unpacking, UnpackedIndex shows how far into UnpackData the reader advanced,
            // including the ID when unpackID is true.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uAccountID = Unpacker.Get_uint32();
            this.uLoginID = Unpacker.Get_uint32();
        }
    }
}
