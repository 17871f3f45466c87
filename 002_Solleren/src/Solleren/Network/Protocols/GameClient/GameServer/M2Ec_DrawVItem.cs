/*
 * Defines four messages built around the same DrawVItem fields. M2Ec_DrawVItem holds a login ID,
 * an item string and an account-ID flag. E2Ac_DrawVItem adds an account ID and a set ID between
 * the login ID and the item string. A2Er_DrawVItem carries the login ID with an array of item IDs.
 * E2Mr_DrawVItem, built on ProtocolToClient, carries just the item ID array. Each message packs
 * its base members first and reads its fields back in the order written.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class M2Ec_DrawVItem : ProtocolBase
    {
        public uint uLoginID;
        public String pVItemID;
        /// <summary>
        /// M2Ec_DrawVItem and E2Ac_DrawVItem share uLoginID, pVItemID and bUseAccountID with the
        /// same types, and the flag is the last field in both.
        /// </summary>
        public bool bUseAccountID;

        public M2Ec_DrawVItem()
        {
            ID = ProtocolID.M2Ec_DrawVItem;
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
            packer.Pack_uint32(uLoginID);
            packer.Pack_string(pVItemID);
            packer.Pack_boolean(bUseAccountID);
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
            pVItemID = Unpacker.Get_string();
            bUseAccountID = Unpacker.Get_boolean();
        }
    }

    public class E2Ac_DrawVItem : ProtocolBase
    {
        public uint uLoginID;
        public uint uAccountID;
        public byte  cSetID;
        public String pVItemID;
        public bool bUseAccountID;

        public E2Ac_DrawVItem()
        {
            ID = ProtocolID.E2Ac_DrawVItem;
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
            // The layout is login ID, account ID, set ID, item string, flag. Compared with
            // M2Ec_DrawVItem, the two added values sit between uLoginID and pVItemID, so the two
            // byte streams are not interchangeable.
            packer.Pack_uint32(uLoginID);
            packer.Pack_uint32(uAccountID);
            packer.Pack_byte(cSetID);
            packer.Pack_string(pVItemID);
            packer.Pack_boolean(bUseAccountID);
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
            uAccountID = Unpacker.Get_uint32();
            cSetID = Unpacker.Get_byte();
            pVItemID = Unpacker.Get_string();
            bUseAccountID = Unpacker.Get_boolean();
        }
    }

    public class A2Er_DrawVItem : ProtocolBase
    {
        public uint uLoginID;

        /// <summary>
        /// An array of unsigned IDs. GetArray_uint32 replaces the whole field on unpack, so its
        /// length is whatever the sender packed.
        /// </summary>
        public uint[] uItemID;

        public A2Er_DrawVItem()
        {
            ID = ProtocolID.A2Er_DrawVItem;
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
            packer.Pack_uint32(uLoginID);
            // uLoginID is the only field here that E2Mr_DrawVItem does not carry. The item array
            // is packed the same way in both.
            packer.PackArray(uItemID);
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
            uItemID = Unpacker.GetArray_uint32();
        }
    }

    /// <summary>
    /// Derives from ProtocolToClient instead of ProtocolBase, so base.PackMembers writes
    /// ProtocolToClient's members ahead of the item array, and the receiver must unpack through the
    /// same base.
    /// </summary>
    public class E2Mr_DrawVItem : ProtocolToClient
    {
        public uint[] uItemID;
        public E2Mr_DrawVItem()
        {
            ID = ProtocolID.E2Mr_DrawVItem;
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
            // Worked order with packID true: the ID, then ProtocolToClient's members, then the
            // uItemID array. With packID false the ID is absent and everything moves up.
            packer.PackArray(uItemID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            // UnpackedIndex records where reading stopped after the array, which depends on how
            // many item IDs were packed.
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            uItemID = Unpacker.GetArray_uint32();
        }
    }
}
