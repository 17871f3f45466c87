/*
 * Carries a single login ID after the base members, packed as an unsigned 32-bit value and read
 * back the same way. DefaultPack can put the protocol ID first and stores the resulting bytes in
 * Data.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class C2E_ChangeCharacter : ProtocolBase
    {
        public uint uLoginID;

        public C2E_ChangeCharacter()
        {
            ID = ProtocolID.C2E_ChangeCharacter;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);
            PackMembers(ref packer);
            // Data is replaced by the new buffer on each call, so packing twice with different
            // packID values leaves only the last layout.
            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(uLoginID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            uLoginID = Unpacker.Get_uint32();
        }
    }

}
