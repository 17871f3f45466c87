/*
 * Another message whose content is only its protocol ID, assigned in the constructor, so receivers
 * can tell it apart by ID alone. DefaultPack writes the ID when packID is true and then only the
 * base members. DefaultUnpack mirrors this, and calling it with unpackID false leaves the
 * constructor's ID in place.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class LOGCMD_RequestShutDown : ProtocolBase
	{
		#region	Default Methods

		public	LOGCMD_RequestShutDown()
		{
			ID	=	ProtocolID.LOGCMD_RequestShutDown;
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
