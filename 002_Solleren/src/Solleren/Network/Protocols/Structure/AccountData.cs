/*
 * Holds an account's cash and free points, a discount item array with a byte array beside it, a
 * VIP level and invite state as a packable record. Packing writes the optional protocol ID, then
 * two ints, two arrays, an int, a string and a bool. Unpacking reads them in the same order and
 * rebuilds both arrays. The static Empty property builds a zeroed instance.
 */
using System;
using Solleren.Network;

namespace Solleren.Network.Protocols.Structure
{
	public class AccountData : ProtocolBase
	{
		public int nCashPoint;
		public int nFreePoint;
		public uint[] uDiscountItems;
		public byte[] cDiscountNums;
		public int nVIPLevel;
		public string pInviteCode;
		public bool bInvited;

		#region Default
		public AccountData()
		{
			ID = ProtocolID.AccountData;
		}
		
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			
			if (packID) packer.PackU32((uint)ID);
			
			PackMembers(ref packer);
			Data = packer.GetBuffer();
		}
		
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);

			packer.Pack_int32(nCashPoint);
			packer.Pack_int32(nFreePoint);
			packer.PackArray(uDiscountItems);
			packer.PackArray(cDiscountNums);
			packer.Pack_int32(nVIPLevel);
			packer.Pack_string(pInviteCode);
			packer.Pack_boolean(bInvited);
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

			nCashPoint = Unpacker.Get_int32();
			nFreePoint = Unpacker.Get_int32();
			uDiscountItems = Unpacker.GetArray_uint32();
			cDiscountNums = Unpacker.GetArray_byte();
			nVIPLevel = Unpacker.Get_int32();
			pInviteCode = Unpacker.Get_string();
			bInvited = Unpacker.Get_boolean();
		}
		#endregion

		#region static methods

		/// <summary>
		/// Returns a new object on every get, so a caller may change it without affecting others.
		/// The arrays are zero-length rather than null, and bInvited is left at its default of
		/// false.
		/// </summary>
		static public AccountData Empty
		{
			get
			{
				AccountData rlt= new AccountData();
				rlt.nCashPoint = 0;
				rlt.nFreePoint = 0;
				rlt.uDiscountItems = new uint[0];
				rlt.cDiscountNums = new byte[0];
				rlt.pInviteCode = string.Empty ;
				rlt.nVIPLevel = 0;
				return rlt;
			}
		}

		#endregion
	}
}
