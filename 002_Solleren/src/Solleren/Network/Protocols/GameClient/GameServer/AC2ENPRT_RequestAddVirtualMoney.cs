/*
 * Asks for virtual money to be added to an account. It carries the endpoint, the login ID, the
 * amount to add and the cash and free point figures. The record is five integers and nothing else,
 * written and read in the same order by the member methods. DefaultPack and DefaultUnpack add the
 * optional leading protocol ID.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    public class AC2ENPRT_RequestAddVirtualMoney : ProtocolBase
    {
		public uint EndPointID;

		public uint uLoginID;

		/// <summary>
		/// Signed int, written with Pack_int32 and read with Get_int32; this class puts no range
		/// limit on it.
		/// </summary>
		public int nAddValue;

		public int nCashPoints;

		public int nFreePoints;

		#region Default
		public AC2ENPRT_RequestAddVirtualMoney()
        {
			ID = ProtocolID.AC2ENPRT_RequestAddVirtualMoney;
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
			
			packer.Pack_uint32(EndPointID);
			packer.Pack_uint32(uLoginID);
			packer.Pack_int32(nAddValue);
			packer.Pack_int32(nCashPoints);
			packer.Pack_int32(nFreePoints);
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
		
			EndPointID = Unpacker.Get_uint32();
			uLoginID = Unpacker.Get_uint32();
			nAddValue = Unpacker.Get_int32();
			nCashPoints = Unpacker.Get_int32();
			nFreePoints = Unpacker.Get_int32();
        }
        #endregion
    }
}
