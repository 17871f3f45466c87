/*
 * Pushes an update holding a uint id and two ints, viplevel and ap, packed in that order after the
 * optional protocol ID and read back in the same order, with UnpackedIndex ending just past ap.
 * Because viplevel and ap share a type, swapping them on one side only would silently exchange
 * their values.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class PushUpdateAp : ProtocolBase
	{
		public uint id;
		public int viplevel;
		public int ap;

		#region	Default Methods

		public	PushUpdateAp()
		{
			ID	=	ProtocolID.PushUpdateAp;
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
			
			packer.Pack_uint32(id);
			packer.Pack_int32(viplevel);
			packer.Pack_int32(ap);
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
			
			id = Unpacker.Get_uint32();
			viplevel = Unpacker.Get_int32();
			ap = Unpacker.Get_int32();
		}
		#endregion

	}
}
