/*
 * Serializes a message carrying an asker endpoint number and a web login code, the same code that
 * C2A_RequestWebOauthActive sends but with the endpoint placed ahead of it. DefaultPack and
 * DefaultUnpack mirror each other: each optionally handles a leading protocol ID, then calls
 * PackMembers or UnpackMembers, which write or read the base members first and this class's two
 * fields after them.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 다른 기기에서 인증 성공됨.
    /// </summary>
    public class A2Ac_RequestWebOauthActive : ProtocolBase
    {
        public uint AskerEndPoint;
        public string WebLoginUniqueCode;

        public A2Ac_RequestWebOauthActive()
        {
            this.ID = ProtocolID.A2Ac_RequestWebOauthActive;

            // Starts as an empty string rather than null, while AskerEndPoint is left at its
            // default of 0.
            this.WebLoginUniqueCode = string.Empty;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker Packer = new BinaryPacker();

            if (packID)
            {
                Packer.PackU32((UInt32)this.ID);
            }

            PackMembers(ref Packer);
            this.Data = Packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker Packer)
        {
            base.PackMembers(ref Packer);
            // The endpoint comes before the code, and UnpackMembers reads them in this same order,
            // so reordering one side alone shifts every later field.
            Packer.Pack_uint32(this.AskerEndPoint);
            Packer.Pack_string(this.WebLoginUniqueCode);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)Unpacker.GetU32();
            }
            UnpackMembers(ref Unpacker);
            this.UnpackedIndex = Unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.AskerEndPoint = Unpacker.Get_uint32();
            this.WebLoginUniqueCode = Unpacker.Get_string();
        }
    }
}
