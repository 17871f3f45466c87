/*
 * Defines four messages for drawing an event item. M2Ec_RequestDrawEventItem holds only a login
 * ID. E2Ac_RequestDrawEventItem adds an account ID, a set ID and an IP string.
 * A2Er_RequestDrawEventItem carries the login ID with a single item ID. E2Mr_RequestDrawEventItem,
 * built on ProtocolToClient, carries just that item ID. Each message packs its base members first,
 * then its own fields, and unpacks in the same sequence.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class M2Ec_RequestDrawEventItem : ProtocolBase
    {
        /// <summary>
        /// The only field, so the body is the base members followed by one unsigned 32-bit value.
        /// </summary>
        public uint uLoginID;

        public M2Ec_RequestDrawEventItem()
        {
            ID = ProtocolID.M2Ec_RequestDrawEventItem;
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

    public class E2Ac_RequestDrawEventItem : ProtocolBase
    {
        public uint uLoginID;
        public uint uAccountID;
        public byte cSetID;
        /// <summary>
        /// The IP string is last here, unlike in E2Ac_UpdateLoginAccountInfo where it comes before
        /// the set ID, so the two layouts differ even though they share account ID, set ID and IP
        /// fields.
        /// </summary>
        public String pIPAddress;

        public E2Ac_RequestDrawEventItem()
        {
            ID = ProtocolID.E2Ac_RequestDrawEventItem;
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
            // Login ID, account ID, set ID, IP, in that order. UnpackMembers must keep this
            // sequence, because each Get call simply takes the next bytes and nothing labels the
            // fields.
            packer.Pack_uint32(uLoginID);
            packer.Pack_uint32(uAccountID);
            packer.Pack_byte(cSetID);
            packer.Pack_string(pIPAddress);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            // Because pIPAddress has variable length, UnpackedIndex differs from message to
            // message, and it is how a caller finds where this message's data ends.
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            uLoginID = Unpacker.Get_uint32();
            uAccountID = Unpacker.Get_uint32();
            cSetID = Unpacker.Get_byte();
            pIPAddress = Unpacker.Get_string();
        }
    }

    public class A2Er_RequestDrawEventItem : ProtocolBase
    {
        public uint uLoginID;
        /// <summary>
        /// A single item ID here, where A2Er_DrawVItem carries an array, so the two replies are not
        /// interchangeable.
        /// </summary>
        public uint uItemID;
        public A2Er_RequestDrawEventItem()
        {
            ID = ProtocolID.A2Er_RequestDrawEventItem;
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
            packer.Pack_uint32(uItemID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            // UnpackedIndex is the position after uItemID. Any bytes beyond it in UnpackData are
            // not read here.
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            uLoginID = Unpacker.Get_uint32();
            uItemID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Built on ProtocolToClient, so ProtocolToClient's members are packed ahead of uItemID, and a
    /// receiver must unpack through the same base.
    /// </summary>
    public class E2Mr_RequestDrawEventItem : ProtocolToClient
    {
        public uint uItemID;
        public E2Mr_RequestDrawEventItem()
        {
            ID = ProtocolID.E2Mr_RequestDrawEventItem;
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
            // Example with packID true: the ID, then ProtocolToClient's members, then uItemID.
            // With packID false, only the leading ID is dropped.
            packer.Pack_uint32(uItemID);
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
            uItemID = Unpacker.Get_uint32();
        }
    }
}
