/*
 * Has the same layout as A2A_RequestOauthNewLogin plus a trailing SendLoginActive string: end
 * point, login-type byte, then the string, all written after whatever the base class packs.
 * DefaultPack can put the protocol ID first, and DefaultUnpack records where reading stopped.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /**
     * A2A_RequestOauthOldLogin
     */
    /// <summary>
    /// A2A_RequestOauthOldLogin
    /// </summary>
    public class A2A_RequestOauthOldLogin : ProtocolBase
    {
        public uint AskerEndPoint;
	    public byte cRequestLoginType;
        public String SendLoginActive;
        public A2A_RequestOauthOldLogin()
        {
            ID = ProtocolID.A2A_RequestOauthOldLogin;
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
            packer.Pack_uint32(AskerEndPoint);
		    packer.Pack_byte(cRequestLoginType);
		    // The string is the last field, so the two fixed-width fields before it keep their
		    // offsets whatever its length, as long as both sides change together.
		    packer.Pack_string(SendLoginActive);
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
            AskerEndPoint = Unpacker.Get_uint32();
            cRequestLoginType = Unpacker.Get_byte();
            SendLoginActive = Unpacker.Get_string();
	    }
    }
}
