/*
 * Serializes one uint32 naming the requesting client, after any base members. It uses the shared
 * pack and unpack flow with an optional leading ID.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 구매요청에 대한 검증 결과입니다. 무조건 되돌려 주셔야 합니다. 판단은 A2Er_ResponseVirtualMoney에서 입니다.
    /// </summary>
    public class M2Ec_RequestVirtualMoney : ProtocolBase
    {
        public uint uAskerID;   /// 구매를 요청한 클라이언트.

        public M2Ec_RequestVirtualMoney()
        {
            this.ID = ProtocolID.M2Ec_RequestVirtualMoney;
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
            // This is the only own field, so the body is the base members plus one uint32. Adding
            // a field means adding it here and in UnpackMembers, at the same position.
            packer.Pack_uint32(this.uAskerID);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // UnpackedIndex records where reading stopped, just past uAskerID.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uAskerID = Unpacker.Get_uint32();
        }
    }
}
