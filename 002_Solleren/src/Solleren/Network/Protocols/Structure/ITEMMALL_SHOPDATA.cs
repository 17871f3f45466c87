using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
	/// <summary>
	/// One item listing in the shop, nested inside listing replies.
	/// </summary>
	public class ITEMMALL_SHOPDATA : ProtocolBase
	{
		public uint uID;// 존내에 고유한 구별 아이디 
		public uint uItemID;// 그것이 아이템이라면 아이템의 ID 
		public uint uFlag;// 어떤 카테고리에 속해있는 쇼핑 아이템인가  ( 예: 일반 상점/방어구 상점/ 이벤트 상품/ 한정판매) 
		public short wSort;// 각 카테고리 별 소트 
		public byte cType;// 타입 
		public short wNum;// 수량 
		/// <summary>
		/// Variable-length price list packed with its own count; each price is limited to 0 through
		/// 65535.
		/// </summary>
		public ushort[] wPrices;// 가격 
		/// <summary>
		/// Minutes, per the field note, so 1440 means one day per user.
		/// </summary>
		public int nTimeLimit;// 유저별 판매기간 제한 (단위:분)
		/// <summary>
		/// An empty string means no end time; server time is the reference, not the client's.
		/// </summary>
		public string pEndTime;// (서버시간기준) 상점 판매 종료시간 (문자열 )  만약에 이게 비어있으면 무한 
		/// <summary>
		/// One byte, so at most 255 can be reported.
		/// </summary>
		public byte cCurrentNum;// 현재 판매중인 갯수  1~ ..보인다 or  
		public byte cAmountLimit;// 판매수량제한( 프로모션 기능용) 

		#region	Default Methods

		public	ITEMMALL_SHOPDATA()
		{
			ID	=	ProtocolID.ITEMMALL_SHOPDATA;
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
			
			packer.Pack_uint32(uID);
			packer.Pack_uint32(uItemID);
			packer.Pack_uint32(uFlag);
			// Sort and quantity are signed 16-bit values, so each ranges from -32768 to 32767.
			packer.Pack_int16(wSort);
			packer.Pack_byte(cType);
			packer.Pack_int16(wNum);
			packer.PackArray(wPrices);
			packer.Pack_int32(nTimeLimit);
			packer.Pack_string(pEndTime);
			packer.Pack_byte(cCurrentNum);
			packer.Pack_byte(cAmountLimit);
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

			uID = Unpacker.Get_uint32();
			uItemID = Unpacker.Get_uint32();
			uFlag = Unpacker.Get_uint32();
			wSort = Unpacker.Get_int16();
			cType = Unpacker.Get_byte();
			wNum = Unpacker.Get_int16();
			wPrices = Unpacker.GetArray_uint16();
			nTimeLimit = Unpacker.Get_int32();
			pEndTime = Unpacker.Get_string();
			cCurrentNum = Unpacker.Get_byte();
			cAmountLimit = Unpacker.Get_byte();
		}
		#endregion
	}
}
