/*
 * Pairs a status report with its reply. E2Ac_UpdateServerStatus sends a set ID byte, a signed
 * online count and a server name. A2Er_UpdateServerStatus returns a single signed maximum online
 * count. Both write the base members first and read their fields back in the order written.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class E2Ac_UpdateServerStatus : ProtocolBase
    {
        public byte cSetID;
        /// <summary>
        /// Packed as a signed 32-bit int, so negative values survive the round trip unchanged and
        /// nothing above int.MaxValue fits.
        /// </summary>
        public int nOnlineCount;
        public String pServerName;
        

        public E2Ac_UpdateServerStatus()
        {
            ID = ProtocolID.E2Ac_UpdateServerStatus;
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
            packer.Pack_byte(cSetID);
            packer.Pack_int32(nOnlineCount);
            // The name goes last, so the byte and the int ahead of it keep their positions
            // whatever the string's length.
            packer.Pack_string(pServerName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            // The index after the last field read. With unpackID true, it also counts the bytes of
            // the leading ID.
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            cSetID = Unpacker.Get_byte();
            nOnlineCount = Unpacker.Get_int32();
            pServerName = Unpacker.Get_string();
        }
    }

    public class A2Er_UpdateServerStatus : ProtocolBase
    {
        /// <summary>
        /// Signed 32-bit like nOnlineCount, so the two can be compared without a cast.
        /// </summary>
        public int nMaxOnlineCount;

        public A2Er_UpdateServerStatus()
        {
            ID = ProtocolID.A2Er_UpdateServerStatus;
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
            packer.Pack_int32(nMaxOnlineCount);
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
            nMaxOnlineCount = Unpacker.Get_int32();
        }
    }

}
