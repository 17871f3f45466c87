/*
 * Defines a signal-only message with no payload of its own. Packing writes at most the protocol ID
 * plus anything ProtocolBase adds, and unpacking reads the same and records the end position in
 * UnpackedIndex. The message's meaning comes entirely from its ID, set in the constructor.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class ENPRT_CloseServer : ProtocolBase
	{
		#region	Default Methods

		public	ENPRT_CloseServer()
		{
			ID	=	ProtocolID.ENPRT_CloseServer;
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
			base.UnpackMembers(ref Unpacker);
		}
		#endregion
	}
}
