/*
 * A request with no fields of its own, so its packed form is only the optional protocol ID
 * followed by whatever the base class packs.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class C2M_DrawEventItem : ProtocolBase
    {
        public C2M_DrawEventItem()
        {
            ID = ProtocolID.C2M_DrawEventItem;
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
            // This override only calls the base, so the message body is exactly the base members
            // and stays in step with UnpackMembers.
            base.PackMembers(ref packer);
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
        }
    }
}
