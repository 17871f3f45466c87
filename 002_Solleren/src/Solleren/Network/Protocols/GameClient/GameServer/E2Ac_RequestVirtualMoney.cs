/*
 * Serializes a purchase-verification request with the asker's client ID, account number and two
 * point values. The layout is the base members, then two uint32 values, then two int32 values, and
 * UnpackMembers must read them in that order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// Apple or Android 구매 검증 요청 : 현금 구매, 지형 확장
    /// 중요한 ๏Point
    /// ๏ 구매 이후, 반드시 전체 보유 금액을 넘겨주어야 합니다.
    /// </summary>
    public class E2Ac_RequestVirtualMoney : ProtocolBase
    {
        public uint uAskerClientID;
        public uint uAskerClientAccount;
        public int nAskerClientCashPoint;
        /// <summary>
        /// These are signed ints, so a value above int.MaxValue cannot be held. For example,
        /// 2,147,483,648 points would not fit.
        /// </summary>
        public int nAskerClientFreePoint;

        public E2Ac_RequestVirtualMoney()
        {
            this.ID = ProtocolID.E2Ac_RequestVirtualMoney;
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
            // The two uint32 fields come first and the two int32 fields last. Because each pair
            // shares a type, a swap within a pair would not change the length and would silently
            // exchange the values.
            packer.Pack_uint32(this.uAskerClientID);
            packer.Pack_uint32(this.uAskerClientAccount);
            packer.Pack_int32(this.nAskerClientCashPoint);
            packer.Pack_int32(this.nAskerClientFreePoint);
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
            this.uAskerClientID = Unpacker.Get_uint32();
            this.uAskerClientAccount = Unpacker.Get_uint32();
            this.nAskerClientCashPoint = Unpacker.Get_int32();
            this.nAskerClientFreePoint = Unpacker.Get_int32();
        }
    }
}
