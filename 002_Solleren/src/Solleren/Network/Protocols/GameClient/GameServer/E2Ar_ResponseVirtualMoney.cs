/*
 * Serializes a purchase result for the client side: a success flag and two signed point values. It
 * derives from ProtocolToClient instead of ProtocolBase, so base.PackMembers and
 * base.UnpackMembers write and read that class's members ahead of these fields.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 서버에 보내는 패킷의 결과를 받는 곳
    /// </summary>
    public class E2Ar_ResponseVirtualMoney : ProtocolToClient
    {
        public bool bIsSuccess;
        public int nAskerClientPointUpdate;
        /// <summary>
        /// Unlike A2Er_ResponseVirtualMoney, this message carries no endpoint or client ID, only
        /// the flag and these two values.
        /// </summary>
        public int nAskerClientPointAdd;

        public E2Ar_ResponseVirtualMoney()
        {
            this.ID = ProtocolID.E2Ar_ResponseVirtualMoney;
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
            packer.Pack_boolean(this.bIsSuccess);
            packer.Pack_int32(this.nAskerClientPointUpdate);
            packer.Pack_int32(this.nAskerClientPointAdd);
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
            // The read order of flag, update and add mirrors PackMembers. Both int32 fields share
            // a type, so swapping them on one side only would exchange the values with no change
            // in length.
            this.bIsSuccess = Unpacker.Get_boolean();
            this.nAskerClientPointUpdate = Unpacker.Get_int32();
            this.nAskerClientPointAdd = Unpacker.Get_int32();
        }
    }
}
