/*
 * Sends the client its current point balance, a list of point-mall items and a verification code.
 * The item list is written with PackArray and read back with GetArray_ProtocolBase, each element
 * laid out by POINTMALL_SHOPDATA's own member methods, so changing that class changes this
 * message's layout too.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2C_ResponseMallStoreStatus : ProtocolBase
	{
		public int nCurrentPoint;
		public POINTMALL_SHOPDATA[] MallItemDatas;
		public string pVerifyCode = string.Empty ;
		#region	Default Methods

		public	A2C_ResponseMallStoreStatus()
		{
			ID	=	ProtocolID.A2C_ResponseMallStoreStatus;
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

			packer.Pack_int32(nCurrentPoint);
			packer.PackArray(MallItemDatas);
			packer.Pack_string(pVerifyCode);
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

			nCurrentPoint = Unpacker.Get_int32();
			MallItemDatas = Unpacker.GetArray_ProtocolBase<POINTMALL_SHOPDATA>();
			// Read only after the whole array, so it can be reached only once every element has
			// been parsed.
			pVerifyCode = Unpacker.Get_string();		
		}
		#endregion
	}
}
