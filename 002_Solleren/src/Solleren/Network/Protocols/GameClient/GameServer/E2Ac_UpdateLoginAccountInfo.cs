/*
 * Reports an account ID, the session's IP address as a string and a set ID byte, packed in that
 * order after the base members and unpacked in the same order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class E2Ac_UpdateLoginAccountInfo : ProtocolBase
    {
        public uint uAccountID;
        public String pIPAddress;       // account session login IP
        public byte cSetID;             // channel number

        public E2Ac_UpdateLoginAccountInfo()
        {
            ID = ProtocolID.E2Ac_UpdateLoginAccountInfo;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(uAccountID);
            // The IP is sent as text, so its length varies and the set ID after it has no fixed
            // offset.
            packer.Pack_string(pIPAddress);
            packer.Pack_byte(cSetID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            // Leave unpackID false when the ID has already been read elsewhere. Otherwise the
            // bytes after it would be taken as the protocol ID.
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            uAccountID = Unpacker.Get_uint32();
            pIPAddress = Unpacker.Get_string();
            cSetID = Unpacker.Get_byte();
        }
    }
}
