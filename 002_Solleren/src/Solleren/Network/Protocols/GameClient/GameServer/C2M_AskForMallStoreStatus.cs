/*
 * Defines a mall-store status request with no fields of its own: the packed record is the optional
 * protocol ID followed by whatever ProtocolBase.PackMembers writes.
 */
using System;
using Solleren.Network.Protocols.Structure;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class C2M_AskForMallStoreStatus : ProtocolBase
	{
		#region	Default Methods

		public	C2M_AskForMallStoreStatus()
		{
			ID	=	ProtocolID.C2M_AskForMallStoreStatus;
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
			// Calls only the base, matching PackMembers, so unpacking consumes exactly the bytes
			// packing wrote.
			base.UnpackMembers(ref Unpacker);
		}
		#endregion
	}
}
