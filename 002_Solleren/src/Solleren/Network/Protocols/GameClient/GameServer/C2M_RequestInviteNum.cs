/*
 * Serializes a request with no fields of its own, so its body is only what the base class packs,
 * optionally preceded by the protocol ID.
 */
using System;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 클라이언트가 내 초대코드를 요청
    /// </summary>
    public class C2M_RequestInviteNum : ProtocolBase
    {

        public C2M_RequestInviteNum()
        {
            this.ID = ProtocolID.C2M_RequestInviteNum;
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
            // This override adds nothing beyond the base call. A new field must be added both here
            // and in UnpackMembers, at the same position.
            base.PackMembers(ref packer);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }
    }
}
