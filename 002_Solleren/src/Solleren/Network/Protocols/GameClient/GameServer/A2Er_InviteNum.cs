/*
 * Serializes a login ID followed by a count, both uint32. It uses the same flow as the other
 * protocol classes here: an optional leading ID, then the base members, then the fields.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 내 초대코드 회수
    /// </summary>
    public class A2Er_InviteNum : ProtocolBase
    {

        public uint uLoginID;
        public uint uNum;

        public A2Er_InviteNum()
        {
            this.ID = ProtocolID.A2Er_InviteNum;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                // Written only when packID is true. The receiver must call DefaultUnpack with a
                // matching unpackID, or every field after this point is read from the wrong
                // position.
                packer.PackU32((UInt32)this.ID);
            }

            PackMembers(ref packer);
            this.Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(this.uLoginID);
            packer.Pack_uint32(this.uNum);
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
            this.uLoginID = Unpacker.Get_uint32();
            // The count is read last, matching its place in PackMembers.
            this.uNum = Unpacker.Get_uint32();
        }
    }
}
