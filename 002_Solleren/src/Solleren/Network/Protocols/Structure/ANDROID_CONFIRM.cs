/*
 * Serializes three strings for a payment check: a developer payload, a JSON structure and a
 * signature, in that order after any base members. C2A_RequestVirtualConfirm embeds it as a nested
 * field, and it can also be packed on its own with the optional leading ID.
 */
using System;

namespace Solleren.Network.Protocols.Structure
{
    /// <summary>
    /// 구글 기기에서의 결제와 검증코드
    /// </summary>
    public class ANDROID_CONFIRM : ProtocolBase
    {
        public string pDeveLoperPayLoad;
        public string pJSONStructure;
        public string pSignature;

        public ANDROID_CONFIRM()
        {
            this.ID = ProtocolID.ANDROID_CONFIRM;

            pDeveLoperPayLoad = string.Empty;
            pJSONStructure = string.Empty;
            // All three fields start as empty strings, so a fresh instance packs empty values
            // rather than nulls.
            pSignature = string.Empty;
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
            packer.Pack_string(this.pDeveLoperPayLoad);
            packer.Pack_string(this.pJSONStructure);
            // The three fields share one type, so their order is the only thing that tells them
            // apart. UnpackMembers must keep the order payload, JSON, signature.
            packer.Pack_string(this.pSignature);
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
            this.pDeveLoperPayLoad = Unpacker.Get_string();
            this.pJSONStructure = Unpacker.Get_string();
            this.pSignature = Unpacker.Get_string();
        }
    }
}
