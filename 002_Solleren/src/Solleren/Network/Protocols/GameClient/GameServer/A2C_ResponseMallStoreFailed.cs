/*
 * Reports a failed mall-store action with cActiveType as its only payload. Packing writes the
 * protocol ID when asked and then that byte; unpacking reads them in the same order and notes in
 * UnpackedIndex where the record ended.
 */
using System;
using Solleren.Network.Protocols.Structure;


namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2C_ResponseMallStoreFailed : ProtocolBase
	{
		/// <summary>
		/// Same name and type as the cActiveType byte in the activation request and reply records.
		/// </summary>
		public byte cActiveType;
		#region	Default Methods

		public	A2C_ResponseMallStoreFailed()
		{
			ID	=	ProtocolID.A2C_ResponseMallStoreFailed;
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

			packer.Pack_byte(cActiveType);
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

			cActiveType = Unpacker.Get_byte();
		}
		#endregion
	}
}
