/*
 * Serializes a message whose only own field is a web login code string, placed after any base
 * members. DefaultPack optionally puts the protocol ID first and stores the result in Data.
 * DefaultUnpack reads the same layout back and records the reader's end position in UnpackedIndex.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 다른 기기에서 인증 성공됨을 알리는 패킷
    /// </summary>
    public class C2A_RequestWebOauthActive : ProtocolBase
    {
        public string WebLoginUniqueCode;

        public C2A_RequestWebOauthActive()
        {
            this.ID = ProtocolID.C2A_RequestWebOauthActive;

            // Set to an empty string so a new instance carries an empty code rather than null.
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
            // A2Ac_RequestWebOauthActive packs this same code but puts an AskerEndPoint value
            // before it, so the two layouts are not interchangeable.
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
            this.WebLoginUniqueCode = Unpacker.Get_string();
        }
    }
}
