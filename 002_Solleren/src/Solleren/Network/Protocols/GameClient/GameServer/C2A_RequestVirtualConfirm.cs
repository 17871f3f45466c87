/*
 * Serializes a purchase-confirmation request holding a login token, a version byte and a nested
 * ANDROID_CONFIRM structure. The nested structure is written with PackProtocolBase and read back
 * with GetProtocolBase<ANDROID_CONFIRM>, and both calls pass false. The remaining flow is the
 * shared one: an optional leading ID, then the base members, then the fields.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// C2E_RequestAppleConfirm 대체, IOS 및 Android 게임결제 검증
    /// 구글의 번들ID, 결제 정보로 검증 및 수령 처리요청
    /// </summary>
    public class C2A_RequestVirtualConfirm : ProtocolBase
    {
        public byte cVersion;                   /// 0x00 = IOS의 Bundle, 0x01 = 구글의 전체 json
        /// <summary>
        /// The constructor does not create this object, so it stays null until a caller assigns it.
        /// </summary>
        public Structure.ANDROID_CONFIRM AndroidConfirm;
        public string pLoginToken;

        public C2A_RequestVirtualConfirm()
        {
            this.ID = ProtocolID.C2A_RequestVirtualConfirm;
            this.pLoginToken = string.Empty;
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
            // The wire order is token, version byte, then the nested structure, which differs from
            // the declaration order. UnpackMembers follows the wire order, and that is the order
            // to keep.
            packer.Pack_string(this.pLoginToken);
            packer.Pack_byte(this.cVersion);
            packer.PackProtocolBase( this.AndroidConfirm, false);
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
            this.cVersion = Unpacker.Get_byte();
            this.AndroidConfirm = Unpacker.GetProtocolBase<Structure.ANDROID_CONFIRM>(false);
        }
    }
}
