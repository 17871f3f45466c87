/*
 * Sends a note ID, a type byte, a string array of parameters and an action type, packing each
 * after the base members and reading them back in the same order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class E2C_SendNoteTitle : ProtocolBase
    {
        public uint uNoteID;        /// 쪽지 아이디
        public byte type;           /// 쪽지 종류
        public String[] Params;     /// 파라미터
        public uint actType;        /// 행동 타입

        public E2C_SendNoteTitle()
        {
            ID = ProtocolID.E2C_SendNoteTitle;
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
            packer.Pack_uint32(uNoteID);
            packer.Pack_byte(type);
            // The array sits between two fixed fields, so actType can be found only after
            // GetArray_string has read every element of Params.
            packer.PackArray(Params);
            packer.Pack_uint32(actType);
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
            uNoteID = Unpacker.Get_uint32();
            type = Unpacker.Get_byte();
            // Params is replaced by the array GetArray_string returns, so any array set before
            // unpacking is discarded.
            Params = Unpacker.GetArray_string();
            actType = Unpacker.Get_uint32();
        }
    }
}
