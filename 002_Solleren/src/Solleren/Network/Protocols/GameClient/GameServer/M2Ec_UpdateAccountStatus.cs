/*
 * Serializes a login ID and then a one-byte status after any base members. DefaultPack and
 * DefaultUnpack handle the optional leading protocol ID.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// ACCOUNT_STATUS.SERVER_CLOSED 상태가 변경 될 때 보냅니다.
    /// </summary>
    public class M2Ec_UpdateAccountStatus : ProtocolBase
    {
        public uint uLoginID;
        /// <summary>
        /// One byte, so only statuses 0 to 255 can be sent. E2Ac_UpdateAccountStatus carries
        /// cStatus the same way but pairs it with uAccountID.
        /// </summary>
        public byte cStatus;

        public M2Ec_UpdateAccountStatus()
        {
            this.ID = ProtocolID.M2Ec_UpdateAccountStatus;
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
            // The status follows the login ID, and UnpackMembers reads it in the same place.
            // Moving it on one side only would misalign both fields.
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
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.uLoginID = Unpacker.Get_uint32();
            this.cStatus = Unpacker.Get_byte();
        }
    }
}
