/*
 * Returns a mall-store status: a point total followed by an array of ITEMMALL_SHOPDATA entries,
 * each packed through that class's own PackMembers. DefaultPack optionally prefixes the protocol
 * ID. DefaultUnpack reads it back and rebuilds the array with GetArray_ProtocolBase, leaving
 * UnpackedIndex at the end of the last entry.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class PRT_AskForMallStoreStatus : ProtocolBase
	{
		public const int MAX_MALLSTORE_ITMECOUNT = 1000;
		
		/// <summary>
		/// Unsigned here, while the point-mall reply A2C_ResponseMallStoreStatus sends its balance
		/// as a signed nCurrentPoint.
		/// </summary>
		public uint uTotalPointYouHave;
		
		public ITEMMALL_SHOPDATA[] MallItems;
		#region	Default Methods

		public	PRT_AskForMallStoreStatus()
		{
			ID	=	ProtocolID.PRT_AskForMallStoreStatus;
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
			
			packer.Pack_uint32(uTotalPointYouHave);
			packer.PackArray(MallItems);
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
			
			uTotalPointYouHave = Unpacker.Get_uint32();
			MallItems = Unpacker.GetArray_ProtocolBase<ITEMMALL_SHOPDATA>();
		}
		#endregion
	}
}
