/*
 * Serializes a purchase result: the requesting endpoint, a success flag, the asker's client ID and
 * two updated point values. The wire layout is the base members followed by these five fields in
 * declaration order, and UnpackMembers reads them in that same order. As with the other messages,
 * DefaultPack puts the buffer in Data and DefaultUnpack records in UnpackedIndex how far it read.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 구매요청에 대한 결과입니다. A2Ac_ResponseAPPleConfirm하고 동일
    /// </summary>
    public class A2Er_ResponseVirtualMoney : ProtocolBase
    {
        public uint EndPointID;         /// 구매를 요청한 클라이언트.
        public bool bIsSuccess;         /// true = ok, false = 명령 취소.
        public uint uAskerClientID;
        /// <summary>
        /// Both point values are signed ints, so a negative value can be carried as well as a
        /// positive one.
        /// </summary>
        public int nAskerClientUpdateCashPoint;
        public int nAskerClientUpdateFreePoint;

        public A2Er_ResponseVirtualMoney()
        {
            this.ID = ProtocolID.A2Er_ResponseVirtualMoney;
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
            packer.Pack_uint32(this.EndPointID);
            // The flag is written with Pack_boolean and read with Get_boolean. Each field's write
            // and read calls must stay paired by type, just as the order must stay the same.
            packer.Pack_boolean(this.bIsSuccess);
            packer.Pack_uint32(this.uAskerClientID);
            packer.Pack_int32(this.nAskerClientUpdateCashPoint);
            packer.Pack_int32(this.nAskerClientUpdateFreePoint);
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
            this.EndPointID = Unpacker.Get_uint32();
            this.bIsSuccess = Unpacker.Get_boolean();
            this.uAskerClientID = Unpacker.Get_uint32();
            this.nAskerClientUpdateCashPoint = Unpacker.Get_int32();
            this.nAskerClientUpdateFreePoint = Unpacker.Get_int32();
        }
    }
}
