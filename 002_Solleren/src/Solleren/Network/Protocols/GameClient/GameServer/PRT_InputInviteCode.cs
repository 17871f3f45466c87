/*
 * Defines two messages for an invite code. C2E_InputInviteCode holds only the code, and
 * E2Ac_InputInviteCode carries the same code together with an account ID and an endpoint ID. Each
 * follows the shared pattern of an optional leading protocol ID, then base members, then its own
 * fields in declaration order. The two differ in ID and layout, so bytes packed as one would not
 * line up when unpacked as the other.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class C2E_InputInviteCode : ProtocolBase
	{
		/// <summary>
		/// Declared without an initializer, so it stays null until a caller sets it or
		/// UnpackMembers reads it.
		/// </summary>
		public string pInvitedCode;

		#region	Default Methods

		public	C2E_InputInviteCode()
		{
			ID	=	ProtocolID.C2E_InputInviteCode;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if (packID) packer.PackU32((uint)ID);

			PackMembers(ref packer);
			Data =	packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			
			packer.Pack_string(pInvitedCode);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if (unpackID) ID = (ProtocolID)Unpacker.GetU32();

			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			pInvitedCode = Unpacker.Get_string();
		}
		#endregion

	}
	
	public class E2Ac_InputInviteCode : ProtocolBase
	{
		public uint uAccountID;
		public uint uEndPointID;
		public string pInvitedCode;

		#region	Default Methods

		public	E2Ac_InputInviteCode()
		{
			ID	=	ProtocolID.E2Ac_InputInviteCode;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if (packID) packer.PackU32((uint)ID);

			PackMembers(ref packer);
			Data =	packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			
			packer.Pack_uint32(uAccountID);
			packer.Pack_uint32(uEndPointID);
			// The code comes last, after the two IDs; in C2E_InputInviteCode it is the only field,
			// so the same string sits at a different offset in each message.
			packer.Pack_string(pInvitedCode);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if (unpackID) ID = (ProtocolID)Unpacker.GetU32();

			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			uAccountID = Unpacker.Get_uint32();
			uEndPointID = Unpacker.Get_uint32();
			pInvitedCode = Unpacker.Get_string();
		}
		#endregion
	}
}
