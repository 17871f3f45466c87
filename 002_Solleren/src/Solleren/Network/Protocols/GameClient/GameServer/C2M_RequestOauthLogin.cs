/*
 * Carries a login token and a selected server number, written as a string and then an unsigned
 * 32-bit value after the base members. DefaultUnpack reads them in that order and records how far
 * it got in UnpackedIndex.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /**
     * C2M_RequestOauthLogin
     */
    /// <summary>
    /// C2M_RequestOauthLogin
    /// </summary>
    public class C2M_RequestOauthLogin : ProtocolBase
    {
        public String pLoginToken;
        public uint SelectServer;
        public C2M_RequestOauthLogin()
        {
            ID = ProtocolID.C2M_RequestOauthLogin;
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
            packer.Pack_string(pLoginToken);
            // SelectServer follows the variable-length token, so its offset depends on the token's
            // encoded length, and it cannot be read without first reading the string.
            packer.Pack_uint32(SelectServer);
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
            pLoginToken = Unpacker.Get_string();
            SelectServer = Unpacker.Get_uint32();
	    }
    };
}
