/*
 * Defines two login-result messages with overlapping content but different byte layouts.
 * A2A_ResponseOauthLogin carries ClientEndPoint ahead of the string ID, token, record server,
 * success flag and login type. A2C_ResponseOauthLogin drops the end point and orders token, string
 * ID, login type, record server, success. Each class packs and unpacks its own fields in one fixed
 * order after the base class's members.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /**
     * A2A_ResponseOauthLogin
     */
    /// <summary>
    /// A2A_ResponseOauthLogin
    /// </summary>
    public class A2A_ResponseOauthLogin : ProtocolBase
    {
        /// <summary>
        /// Present only in the A2A form. Because the A2C form has no end point and a different
        /// order, the two byte layouts are not interchangeable, and converting one into the other
        /// means copying fields by name.
        /// </summary>
        public uint ClientEndPoint;
        public uint ReturnStringID;
        public String LoginToken;
    	public uint RecordServer;
        public bool Success;
	    public byte cRequestLoginType;
        public A2A_ResponseOauthLogin()
        {
            ID = ProtocolID.A2A_ResponseOauthLogin;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }

        /// <summary>
        /// Order is end point, string ID, token, record server, success, login type. UnpackMembers
        /// reads the same sequence, and changing one method without the other misreads every field
        /// after the change.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_uint32(ClientEndPoint);
		    packer.Pack_uint32(ReturnStringID);
		    packer.Pack_string(LoginToken);
		    packer.Pack_uint32(RecordServer);
            packer.Pack_boolean(Success);
            packer.Pack_byte(cRequestLoginType);
	    }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            // UnpackedIndex keeps the unpacker position after the last field, so a caller can tell
            // where this message's bytes end in the buffer.
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            ClientEndPoint = Unpacker.Get_uint32();
            ReturnStringID = Unpacker.Get_uint32();
            LoginToken = Unpacker.Get_string();
            RecordServer = Unpacker.Get_uint32();
            Success = Unpacker.Get_boolean();
            cRequestLoginType = Unpacker.Get_byte();
	    }
    }

    /**
     * A2C_ResponseOauthLogin
     */
    /// <summary>
    /// A2C_ResponseOauthLogin
    /// </summary>
    public class A2C_ResponseOauthLogin : ProtocolBase
    {
        /// <summary>
        /// Equals the value the constructor assigns to ID, giving a compile-time constant for the
        /// same message.
        /// </summary>
        public const ProtocolID PROTOCOL_ID = ProtocolID.A2C_ResponseOauthLogin;
        public String LoginToken;
        public uint ReturnStringID;
	    public byte cRequestLoginType;
	    public uint RecordServer;
	    public bool Success;
        public A2C_ResponseOauthLogin()
        {
            ID = ProtocolID.A2C_ResponseOauthLogin;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }

        /// <summary>
        /// The order differs from A2A_ResponseOauthLogin: the token comes first, and the login type
        /// comes before the record server.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_string(LoginToken);
            packer.Pack_uint32(ReturnStringID);
		    packer.Pack_byte(cRequestLoginType);
		    packer.Pack_uint32(RecordServer);
            packer.Pack_boolean(Success);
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
            LoginToken = Unpacker.Get_string();
            ReturnStringID = Unpacker.Get_uint32();
            cRequestLoginType = Unpacker.Get_byte();
            RecordServer = Unpacker.Get_uint32();
            Success = Unpacker.Get_boolean();
	    }
    }
}
