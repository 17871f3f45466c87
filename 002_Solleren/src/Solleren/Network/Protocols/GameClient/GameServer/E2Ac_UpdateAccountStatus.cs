/*
 * Serializes an account ID and a one-byte status after any base members. DefaultPack optionally
 * puts the protocol ID first, and DefaultUnpack reads the same layout back.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// M2Ec_UpdateAccountStatus에 대한 답장
    /// </summary>
    public class E2Ac_UpdateAccountStatus : ProtocolBase
    {
        public uint uAccountID;
        /// <summary>
        /// A byte, so the status range is 0 to 255. M2Ec_UpdateAccountStatus packs a cStatus byte
        /// the same way but pairs it with uLoginID instead of an account ID.
        /// </summary>
        public byte cStatus;

        public E2Ac_UpdateAccountStatus()
        {
            this.ID = ProtocolID.E2Ac_UpdateAccountStatus;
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
            packer.Pack_byte(this.cStatus);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // Records where reading stopped, just past cStatus.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uAccountID = Unpacker.Get_uint32();
            this.cStatus = Unpacker.Get_byte();
        }
    }
}
