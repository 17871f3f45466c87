/*
 * Declares a request with no fields: the wire form is just the optional ID and the base members,
 * and unpacking reads the same.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class C2M_DrawRItem : ProtocolBase
    {
        public C2M_DrawRItem()
        {
            ID = ProtocolID.C2M_DrawRItem;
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
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            // With no fields of its own, UnpackedIndex ends right after the base members, or right
            // after the ID if the base writes nothing.
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }
    }
}
