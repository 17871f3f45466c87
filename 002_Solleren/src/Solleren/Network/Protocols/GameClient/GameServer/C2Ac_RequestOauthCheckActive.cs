using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Asks the account server to check an oauth token for the given login and active type.
	/// </summary>
	public class C2Ac_RequestOauthCheckActive : ProtocolBase
	{
		public byte RequestActiveType;
		public byte RequestLoginType;
		public string LoginActiveToken;

		public C2Ac_RequestOauthCheckActive()
		{
			ID = ProtocolID.C2Ac_RequestOauthCheckActive;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_byte(RequestActiveType);
			packer.Pack_byte(RequestLoginType);
			packer.Pack_string(LoginActiveToken);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			RequestActiveType = Unpacker.Get_byte();
			RequestLoginType = Unpacker.Get_byte();
			LoginActiveToken = Unpacker.Get_string();
		}
	}

	/// <summary>
	/// The check's reply: it echoes the two types and tells the account and set found, and whether
	/// the account already exists.
	/// </summary>
	public class A2Cr_RequestOauthCheckActive : ProtocolBase
	{
		public const ProtocolID PROTOCOL_ID = ProtocolID.A2Cr_RequestOauthCheckActive;

		public byte RequestActiveType;
		public byte RequestLoginType;
		public string RequestAccountID;
		public uint RequestSetid;
		public bool requestExist;

		public A2Cr_RequestOauthCheckActive()
		{
			ID = PROTOCOL_ID;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_byte(RequestActiveType);
			packer.Pack_byte(RequestLoginType);
			packer.Pack_string(RequestAccountID);
			packer.Pack_uint32(RequestSetid);
			packer.Pack_boolean(requestExist);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			RequestActiveType = Unpacker.Get_byte();
			RequestLoginType = Unpacker.Get_byte();
			RequestAccountID = Unpacker.Get_string();
			RequestSetid = Unpacker.Get_uint32();
			requestExist = Unpacker.Get_boolean();
		}
	}
}
