using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Asks to hold (call back) the pet with this instance ID.
	/// </summary>
	public class RequestHoldPet : ProtocolBase
	{
		public uint id;

		public RequestHoldPet()
		{
			ID = ProtocolID.RequestHoldPet;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(id);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			id = Unpacker.Get_uint32();
		}
	}

	/// <summary>
	/// Pet update push; the client reads none of its members.
	/// </summary>
	public class PushUpdatePetEx : ProtocolBase
	{
		public PushUpdatePetEx()
		{
			ID = ProtocolID.PushUpdatePetEx;
		}
	}

	/// <summary>
	/// One tower record in ResponseBankOpen; the client reads none of its members.
	/// </summary>
	public class DB_TOWER_DATA : ProtocolBase
	{
		public DB_TOWER_DATA()
		{
			ID = ProtocolID.DB_TOWER_DATA;
		}
	}

	/// <summary>
	/// Friend relation record; the client uses only its rank values, which follow
	/// FriendGroupWnd.FRIENDRANK (2 is a good friend).
	/// </summary>
	public class DB_FRIENDRELATION_DATA
	{
		public enum RELATIONRANK : ushort
		{
			GOODFRIEND = 2,
			COUPLE = 4,
			SWORNBROTHER = 5,
		}
	}
}
