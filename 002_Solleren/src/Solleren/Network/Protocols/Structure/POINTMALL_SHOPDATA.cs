using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
	/// <summary>
	/// Shop listing entry whose price is sent as a string instead of numeric values.
	/// </summary>
	public class POINTMALL_SHOPDATA : ProtocolBase
	{
		public uint uID;// 존내에 고유한 구별 아이디 
		public uint uFlag;// 어떤 카테고리에 속해있는 쇼핑 아이템인가  ( 예: 일반 상점/방어구 상점/ 이벤트 상품/ 한정판매) 
		public short wSort;// 각 카테고리 별 소트 
		public short wNum;// 수량 
		public string pEndTime;// (서버시간기준) 상점 판매 종료시간 (문자열 )  만약에 이게 비어있으면 무한 
		public byte cAmountLimit;// 판매수량제한( 프로모션 기능용) 
		/// <summary>
		/// The client uses this code to detect changed listings and ask again for them.
		/// </summary>
		public string pVerifyCode; // 검증 코드( 상품 정보가 바뀌면 재 호출하도록 하는 코드) 
		/// <summary>
		/// Clients show this string as is; no numeric price is carried in this structure.
		/// </summary>
		public string pPrice; // 가격 ( 클라이언트에서는 이거를 사용함.) 

		#region	Default Methods

		public	POINTMALL_SHOPDATA()
		{
			ID	=	ProtocolID.POINTMALL_SHOPDATA;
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
			packer.Pack_uint32(uFlag);
			packer.Pack_int16(wSort);
			packer.Pack_int16(wNum);
			// An empty end time means sale without a time limit.
			packer.Pack_string(pEndTime);
			packer.Pack_byte(cAmountLimit);
			packer.Pack_string(pVerifyCode);
			packer.Pack_string(pPrice);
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
			uFlag = Unpacker.Get_uint32();
			wSort = Unpacker.Get_int16();
			wNum = Unpacker.Get_int16();
			pEndTime = Unpacker.Get_string();
			cAmountLimit = Unpacker.Get_byte();
			pVerifyCode = Unpacker.Get_string();
			pPrice = Unpacker.Get_string();
		}
		#endregion
	}
}
