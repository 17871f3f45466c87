/*
 * Carries a character-name check: the request packs the candidate name as one counted string, and
 * the reply carries one byte that the client compares with NAMERESULT. Each class reads its
 * members in the same order it writes them, after the base members.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Asks whether a new character name may be used.
	/// </summary>
	public class C2E_CreateNameCheck : ProtocolBase
	{
		public string pCheckName;

		public C2E_CreateNameCheck()
		{
			ID = ProtocolID.C2E_CreateNameCheck;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_string(pCheckName);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			pCheckName = Unpacker.Get_string();
		}
	}

	/// <summary>
	/// Name check reply; cResult holds a NAMERESULT.
	/// </summary>
	public class E2C_CreateNameCheck : ProtocolBase
	{
		public enum NAMERESULT : byte
		{
			/// <summary>
			/// Yes is 0, so a reply byte of 0 accepts the name.
			/// </summary>
			Yes,
			TOO_LONG,
			Blocked,
			INVALID,
		}

		/// <summary>
		/// Kept as a raw byte; cast to NAMERESULT to compare.
		/// </summary>
		public byte cResult;

		public E2C_CreateNameCheck()
		{
			ID = ProtocolID.E2C_CreateNameCheck;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_byte(cResult);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			cResult = Unpacker.Get_byte();
		}
	}
}
