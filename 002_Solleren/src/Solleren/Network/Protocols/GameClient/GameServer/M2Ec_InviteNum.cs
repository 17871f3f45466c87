/*
 * Serializes a single login ID after any base members. DefaultPack can put the protocol ID first
 * and stores the bytes in Data, and DefaultUnpack reverses this.
 */
using System;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 내 초대코드를 요청한 마케팅 서버가 우리 서버에 보냅니다.
    /// </summary>
    public class M2Ec_InviteNum : ProtocolBase
    {

        /// <summary>
        /// Defaults to 0 if never assigned, and 0 is then packed like any other value.
        /// </summary>
        public uint uLoginID;

        public M2Ec_InviteNum()
        {
            this.ID = ProtocolID.M2Ec_InviteNum;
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
            // After reading, UnpackedIndex points just past uLoginID, the last field of this
            // message.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uLoginID = Unpacker.Get_uint32();
        }
    }
}
