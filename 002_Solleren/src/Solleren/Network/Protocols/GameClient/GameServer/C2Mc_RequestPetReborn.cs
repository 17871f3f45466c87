/*
 * Names two item slots, the pet item and the reborn item, as signed 32-bit values packed after the
 * base members and read back in the same order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class C2Mc_RequestPetReborn : ProtocolBase
    {
        public int nPetItemSlot;
        public int nRebornItemSlot;

        public C2Mc_RequestPetReborn()
        {
            ID = ProtocolID.C2Mc_RequestPetReborn;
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
            // The pet slot goes first and the reborn slot second. Swapping the order on one side
            // alone would quietly exchange the two slots, since both have the same type and
            // nothing tells them apart.
            packer.Pack_int32(nPetItemSlot);
            packer.Pack_int32(nRebornItemSlot);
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
            nPetItemSlot = Unpacker.Get_int32();
            nRebornItemSlot = Unpacker.Get_int32();
        }
    }
}
