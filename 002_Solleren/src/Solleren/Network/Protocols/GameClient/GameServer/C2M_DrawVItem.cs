/*
 * Sends one string, pVItemID, after the base members, and unpacking reads that string back into
 * the same field. packID and unpackID control whether the ID comes first.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class C2M_DrawVItem : ProtocolBase
    {
        /// <summary>
        /// The only payload. Since it is read with Get_string, the sender must pack it with
        /// Pack_string so the string encoding matches.
        /// </summary>
        public String pVItemID;

        public C2M_DrawVItem()
        {
            ID = ProtocolID.C2M_DrawVItem;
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
            packer.Pack_string(pVItemID);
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
            pVItemID = Unpacker.Get_string();
        }
    }
}
