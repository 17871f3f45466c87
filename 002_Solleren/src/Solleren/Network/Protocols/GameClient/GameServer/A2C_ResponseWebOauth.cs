using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 서버 선택 이전의 유저 로그인 진행에 대한 응답입니다.
    /// </summary>
    public class A2C_ResponseWebOauth : ProtocolBase
    {
        public const ProtocolID PROTOCOL_ID = ProtocolID.A2C_ResponseWebOauth;
        /// <summary>
        /// Defaults to empty so packing never meets a null token.
        /// </summary>
        public string LoginToken = string.Empty;   /// 게임서버에서 확인 가능한 로그인 토큰
        /// <summary>
        /// 0xffffffff marks a first login, so real server ids must not use that value.
        /// </summary>
        public uint RecordServer;   /// 계정의 서버 선택정보, 최초 로그인일 경우 0xffffffff
        /// <summary>
        /// The values listed match the RESPONSECODE enum below.
        /// </summary>
        public int nResponseCode;       /// 1 : 성공, 0 : 버전 체크 실패, -1 : 차단된 계정(차단절차 이후 답장 되땐 상황설명 메시지), -2 : 서버 닫힘(ServerClose가 지속 실패에 대한 답장)

        public A2C_ResponseWebOauth()
        {
            this.ID = ProtocolID.A2C_ResponseWebOauth;
        }

        /// <summary>
        /// The 32-bit ID is written first only when packID is true; the reader must match.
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
        /// Token string first, then RecordServer and the int32 code; the fixed-size fields are
        /// located only after the string is read.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_string(this.LoginToken);
            packer.Pack_uint32(this.RecordServer);
            packer.Pack_int32(this.nResponseCode);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);
            // Bytes consumed, including the variable-length token.
            this.UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.LoginToken = Unpacker.Get_string();
            this.RecordServer = Unpacker.Get_uint32();
            this.nResponseCode = Unpacker.Get_int32();
        }

        /// <summary>
        /// Mirrors the nResponseCode values; the numbers are on the wire, so renumbering breaks
        /// compatibility.
        /// </summary>
        public enum RESPONSECODE : int
        {
            ISCLOSE = -2,
            ISLOCK = -1,
            ISFAILED = 0,
            ISSUCCESS = 1,
        }
    }
}
