/*
 * Serializes an account ID and a count, both uint32, after the members written by its
 * ProtocolToClient base.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 내 초대코드 회수
    /// </summary>
    public class E2Mr_InviteNum : ProtocolToClient
    {
        public uint uAccountID;
        /// <summary>
        /// Has the same two-field shape as A2Er_InviteNum, except that the first value is an
        /// account ID and the base class differs. Their bodies therefore match only if both bases
        /// write the same members.
        /// </summary>
        public uint uNum;

        public E2Mr_InviteNum()
        {
            this.ID = ProtocolID.E2Mr_InviteNum;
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
            packer.Pack_uint32(this.uNum);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            // Reads the base members, then the account ID and the count, in the order PackMembers
            // wrote them.
            UnpackMembers(ref unpacker);
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uAccountID = Unpacker.Get_uint32();
            this.uNum = Unpacker.Get_uint32();
        }
    }
}
