/*
 * Reuses DB_BUFF_DATA's members unchanged and differs from it only in the protocol ID it carries.
 * Its packed body is therefore exactly what DB_BUFF_DATA's PackMembers writes.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class DB_PET_BUFF_DATA : DB_BUFF_DATA
    {
        public DB_PET_BUFF_DATA()
        {
            // Runs after the DB_BUFF_DATA constructor, so this ID is the one the instance keeps.
            this.ID = ProtocolID.DB_PET_BUFF_DATA;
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
        }

        /// <summary>
        /// Returns the same ID as a uint without needing an instance, matching the cast DefaultPack
        /// applies before writing the ID.
        /// </summary>
        public static uint GetProtocalID()
        {
            return (uint)ProtocolID.DB_PET_BUFF_DATA;
        }
    }
}
