/*
 * Serializes a login-authentication message carrying a login token, the selected server, the
 * requesting endpoint ID and a login code. Its fields mirror C2E_RequestWebOauthLogin's token,
 * server and code, with EndPointID inserted before the code on the wire. Pack and unpack follow
 * the shared pattern: an optional leading ID, then the base members, then the four fields in one
 * fixed order.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// E2A_PasswordLogin에 대한 답장
    /// </summary>
    public class E2Ac_AuthAccountWebOauth : ProtocolBase
    {
        public string pLoginToken;      /// [output] C2E_RequestWebOauthLogian의 pLoginToken
        public uint SelectServer;       /// [output] C2E_RequestWebOauthLogian의 SelectServer
        public uint EndPointID;         /// 로그인을 요청한 클라이언트의 ID
        /// <summary>
        /// The constructor initializes neither string field, so both are null until assigned,
        /// unlike the classes here that default their strings to empty.
        /// </summary>
        public string pLoginCode;       /// C2E_RequestWebOauthLogian의 pLoginCode

        public E2Ac_AuthAccountWebOauth()
        {
            this.ID = ProtocolID.E2Ac_AuthAccountWebOauth;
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
            packer.Pack_string(this.pLoginToken);
            packer.Pack_uint32(SelectServer);
            packer.Pack_uint32(this.EndPointID);
            // Two strings surround two uint32 values. Swapping SelectServer and EndPointID on one
            // side only would leave the length unchanged and silently exchange the two values.
            packer.Pack_string(this.pLoginCode);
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
            this.pLoginToken = Unpacker.Get_string();
            this.SelectServer = Unpacker.Get_uint32();
            this.EndPointID = Unpacker.Get_uint32();
            this.pLoginCode = Unpacker.Get_string();
        }
    }
}
