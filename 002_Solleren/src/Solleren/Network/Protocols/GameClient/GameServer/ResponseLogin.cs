/*
 * Login exchange: the request sends an account id, a name and a password, and the reply returns a
 * success flag, the characters, two arrays that line up with them, and invite data. The reply's
 * Get calls follow its Pack calls one for one, because the unpacker has a single cursor and any
 * change of order shifts every later field.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Login request with account ID, account name and password.
	/// </summary>
	public class RequestLogin : ProtocolBase
	{
		public uint login_id;
		public string pAccount;
		public string pPwd;

		public RequestLogin()
		{
			ID = ProtocolID.RequestLogin;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(login_id);
			packer.Pack_string(pAccount);
			// A null password is packed as an empty string.
			packer.Pack_string(pPwd);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			login_id = Unpacker.Get_uint32();
			pAccount = Unpacker.Get_string();
			pPwd = Unpacker.Get_string();
		}
	}

	/// <summary>
	/// Login reply: the result, the account's characters with the area and logout time of each
	/// (same index), and the invite state.
	/// </summary>
	public class ResponseLogin : ProtocolBase
	{
		public bool is_succeeded;
		/// <summary>
		/// Entry i of charBaseInfo, uAreaID and lLogoutTime belong to one character; each array
		/// carries its own count, and nothing here checks that the counts agree.
		/// </summary>
		public CharacterBaseInformation[] charBaseInfo;
		public uint[] uAreaID;
		public long[] lLogoutTime;
		public bool bInvited;
		public string pInviteCode;

		public ResponseLogin()
		{
			ID = ProtocolID.ResponseLogin;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_boolean(is_succeeded);
			// Each character is packed without its ID, which matches the unpackID false used by
			// GetArray_ProtocolBase.
			packer.PackArray(charBaseInfo);
			packer.PackArray(uAreaID);
			packer.PackArray(lLogoutTime);
			packer.Pack_boolean(bInvited);
			// A null invite code is packed as empty and reads back as an empty string.
			packer.Pack_string(pInviteCode);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			is_succeeded = Unpacker.Get_boolean();
			// A null charBaseInfo was packed with count 0 and comes back as an empty array.
			charBaseInfo = Unpacker.GetArray_ProtocolBase<CharacterBaseInformation>();
			uAreaID = Unpacker.GetArray_uint32();
			lLogoutTime = Unpacker.GetArray_int64();
			bInvited = Unpacker.Get_boolean();
			pInviteCode = Unpacker.Get_string();
		}
	}
}
