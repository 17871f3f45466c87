/*
 * Describes an item purchase as fifteen packed fields: login and account IDs, the mall entry and
 * item prototype, a count and a buy time, a character name and set ID, point and time-limit
 * values, sender details, and cash and free point amounts. PackMembers writes them in declaration
 * order and UnpackMembers reads that same order back, so both lists and their types must change
 * together.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class EN2ACCMD_RequestBuyItem : ProtocolBase
	{
		public uint uLoginID;
		
		public uint uMallStoreID;
		
		public uint uItemProtoID;
		
		/// <summary>
		/// A short on both sides (Pack_int16 and Get_int16), so counts above 32767 cannot be held
		/// in this field.
		/// </summary>
		public short wItemNumber;
		
		/// <summary>
		/// Written with Pack_int64 and read with Get_int64; it is the only 64-bit field in the
		/// record.
		/// </summary>
		public long lBuyTime;
		
		public uint AccID;
		
		/// <summary>
		/// pCharName, pSenderName and pSenderMsg have no initializer, so they are null until
		/// assigned, unlike the string fields of most other request classes here.
		/// </summary>
		public string pCharName;
		
		public byte cSetID;
		
		public int nCastPoint;
		
		public int nLimitTime;
		
		public string pSenderName; // 양도자  이름 
		
		public uint uSenderAccID; // 양도자의 계정 아이디 
		
		public string pSenderMsg; // 양도메세지 
		
		public int nCashPoint;
		
		public int nFreePoint;
		#region	Default Methods

		public	EN2ACCMD_RequestBuyItem()
		{
			ID	=	ProtocolID.EN2ACCMD_RequestBuyItem;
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
			
			packer.Pack_uint32(uLoginID);
			packer.Pack_uint32(uMallStoreID);
			packer.Pack_uint32(uItemProtoID);
			packer.Pack_int16(wItemNumber);
			packer.Pack_int64(lBuyTime);
			packer.Pack_uint32(AccID);
			packer.Pack_string(pCharName);
			packer.Pack_byte(cSetID);
			packer.Pack_int32(nCastPoint);
			packer.Pack_int32(nLimitTime);
			packer.Pack_string(pSenderName);
			packer.Pack_uint32(uSenderAccID);
			packer.Pack_string(pSenderMsg);
			packer.Pack_int32(nCashPoint);
			packer.Pack_int32(nFreePoint);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID) ID = (ProtocolID)Unpacker.GetU32();

			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			uLoginID = Unpacker.Get_uint32();
			uMallStoreID = Unpacker.Get_uint32();
			uItemProtoID = Unpacker.Get_uint32();
			wItemNumber = Unpacker.Get_int16();
			lBuyTime = Unpacker.Get_int64();
			AccID = Unpacker.Get_uint32();
			pCharName = Unpacker.Get_string();
			cSetID = Unpacker.Get_byte();
			nCastPoint = Unpacker.Get_int32();
			nLimitTime = Unpacker.Get_int32();
			pSenderName = Unpacker.Get_string();
			uSenderAccID = Unpacker.Get_uint32();
			pSenderMsg = Unpacker.Get_string();
			nCashPoint = Unpacker.Get_int32();
			nFreePoint = Unpacker.Get_int32();
		}
		#endregion
	}
}
