/*
 * Defines an account authentication request carrying a token, a selected server and an end point
 * ID, plus E2C_ResponseOauthLogin, which extends ResponseLogin with one extra string. The request
 * packs its three fields after ProtocolBase's members. The response adds pNewLoginToken after
 * everything ResponseLogin packs. Both read their fields back in the order written.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// E2Ac_AuthAccountOauth
    /// </summary>
    public class E2Ac_AuthAccountOauth : ProtocolBase
    {
        public String pLoginToken;
        public uint SelectServer;
        /// <summary>
        /// Packed after SelectServer, which gives the request the same token-then-server start as
        /// C2M_RequestOauthLogin, with one more unsigned value at the end.
        /// </summary>
        public uint EndPointID;
        public E2Ac_AuthAccountOauth()
        {
            ID = ProtocolID.E2Ac_AuthAccountOauth;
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
            packer.Pack_uint32(SelectServer);
            packer.Pack_uint32(EndPointID);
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
            EndPointID = Unpacker.Get_uint32();
        }
    };

    public class E2C_ResponseOauthLogin : ResponseLogin
    {
        public String pNewLoginToken;
        public E2C_ResponseOauthLogin()
        {
            // This assignment runs after the ResponseLogin constructor, so this ID replaces any ID
            // the base constructor set.
            ID = ProtocolID.E2C_ResponseOauthLogin;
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
            // Here base is ResponseLogin, so its members come first and the new token is the final
            // field. A receiver must read through ResponseLogin's members before it reaches this
            // string.
            base.PackMembers(ref packer);
            packer.Pack_string(pNewLoginToken);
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
            pNewLoginToken = Unpacker.Get_string();
        }
    }
};
