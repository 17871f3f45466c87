/*
 * Serializes a count and an array of uint32 gift values after any base members. It uses the shared
 * pack and unpack flow with an optional leading ID.
 */
using System;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 클라이언트가 내 초대코드를 요청에 대한 답장
    /// </summary>
    public class M2C_InviteNum : ProtocolBase
    {

        public uint uNum;
        /// <summary>
        /// The constructor does not create this array, so it is null until assigned.
        /// </summary>
        public uint[] uGiftList;

        public M2C_InviteNum()
        {
            this.ID = ProtocolID.M2C_InviteNum;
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
            packer.Pack_uint32(this.uNum);
            // uNum is packed as its own field ahead of the array. Nothing here ties its value to
            // the array's length, so the two are set separately.
            packer.PackArray(this.uGiftList);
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
            this.uNum = Unpacker.Get_uint32();
            // GetArray_uint32 is the read-side partner of PackArray for this uint array.
            this.uGiftList = Unpacker.GetArray_uint32();
        }
    }
}
