/*
 * Serializes the result of a web login activation: the asker endpoint, a login token, a one-byte
 * server choice and a signed response code. Packing writes the optional ID, then the base members,
 * then these four fields in a fixed order. Unpacking reads them back in that order and records
 * where the reader stopped.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 다른 기기에서 인증 성공된 클라이언트의 로그인
    /// 부터 웹 정보를 받은 인증 서버의 결과.
    /// </summary>
    public class A2Ar_ResponseWebOauthActive : ProtocolBase
    {
        public uint AskerEndPoint;
        public string pLoginToken;
        /// <summary>
        /// A single byte, so only server choices from 0 to 255 can be sent.
        /// </summary>
        public byte cServerSelect;

        /// <summary>
        /// 응답코드 1 : 인증
        ///           0 : 실패
        ///          -1 : INVALILD AUTH CODE
        /// </summary>
        public int nResponseCode;

        public A2Ar_ResponseWebOauthActive()
        {
            this.ID = ProtocolID.A2Ar_ResponseWebOauthActive;

            this.pLoginToken = string.Empty;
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
            Packer.Pack_uint32(this.AskerEndPoint);
            Packer.Pack_string(this.pLoginToken);
            Packer.Pack_byte(this.cServerSelect);
            // Written as a signed 32-bit field, which lets the -1 code survive the trip. The order
            // AskerEndPoint, pLoginToken, cServerSelect, nResponseCode must stay identical in
            // UnpackMembers.
            Packer.Pack_int32(this.nResponseCode);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)Unpacker.GetU32();
            }
            UnpackMembers(ref Unpacker);
            // UnpackedIndex holds the reader's position after the last field, which is how much of
            // UnpackData this message consumed.
            this.UnpackedIndex = Unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            this.AskerEndPoint = Unpacker.Get_uint32();
            this.pLoginToken = Unpacker.Get_string();
            this.cServerSelect = Unpacker.Get_byte();
            this.nResponseCode = Unpacker.Get_int32();
        }
    }
}
