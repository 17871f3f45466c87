using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 웹 OAuth 로그인 진행 시 사용되는 유저 정보.
    /// </summary>
    public class C2E_RequestWebOauthLogin : ProtocolBase
    {
        /// <summary>
        /// Neither string is initialized by the constructor, so both stay null until assigned
        /// before packing.
        /// </summary>
        public string pLoginToken;  /// [input] 게임서버에서 수신해야 하는 로그인 토큰
        /// <summary>
        /// 0xffffffff also marks a first login, as described for RecordServer.
        /// </summary>
        public uint SelectServer;   /// [input] 클라이언트가 선택한 서버의 ID(AccountRecord.LastSelectServer이 0xffffffff 이전과 한 가지라도 다르면 서버차단 해야 하는 정보로 사용할 수 있습니다.)
        public string pLoginCode;   /// [output] A2Ac_ResponseWebOauthActive <- A2Ar_ResponseWebOauthActive까지 넣었던 pLoginCode

        public C2E_RequestWebOauthLogin()
        {
            this.ID = ProtocolID.C2E_RequestWebOauthLogin;
        }

        /// <summary>
        /// With packID true the 32-bit ID comes first; the reader must match.
        /// </summary>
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
        /// <summary>
        /// Token, SelectServer, code. The fixed-size server id sits between two variable-length
        /// strings, so its position depends on the first string being read correctly.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_string(this.pLoginToken);
            packer.Pack_uint32(this.SelectServer);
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
            // Marks where the second variable-length string ended.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.pLoginToken = Unpacker.Get_string();
            this.SelectServer = Unpacker.Get_uint32();
            this.pLoginCode = Unpacker.Get_string();
        }
    }
}
