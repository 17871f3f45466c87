/*
 * Holds the reply to a mall-store activation request as a flat binary record whose layout is fixed
 * by the order of calls in PackMembers. DefaultPack optionally prefixes the protocol ID and stores
 * the bytes in Data; DefaultUnpack reverses this and records in UnpackedIndex how far it read. A
 * field added to one member method must be added at the same position, with the same type, in the
 * other.
 */
using System;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class A2Ar_RequestMallStoreActive : ProtocolBase
	{
		public uint uAskEndpoint = 0;
		/// <summary>
		/// Signed, unlike uAskEndpoint, and written with Pack_int32 and read with Get_int32, so a
		/// negative value keeps its sign across the round trip.
		/// </summary>
		public int nCurrentPoint;

		public byte cVersion;
		public byte cActiveType;
		public string pArgParam = string.Empty;
		public string pArgParamEx = string.Empty;
		public uint uIDParam = 0;
		public bool bExist;
		public bool bPassProcess;

		#region	Default Methods

		public	A2Ar_RequestMallStoreActive()
		{
			ID	=	ProtocolID.A2Ar_RequestMallStoreActive;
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
			
			packer.Pack_uint32(uAskEndpoint);
			packer.Pack_int32(nCurrentPoint);
			packer.Pack_byte(cVersion);
			packer.Pack_byte(cActiveType);
			packer.Pack_string(pArgParam);
			packer.Pack_string(pArgParamEx);
			packer.Pack_uint32(uIDParam);
			packer.Pack_boolean(bExist);
			packer.Pack_boolean(bPassProcess);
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
			
			uAskEndpoint = Unpacker.Get_uint32();
			nCurrentPoint = Unpacker.Get_int32();
			cVersion = Unpacker.Get_byte();
			cActiveType = Unpacker.Get_byte();
			pArgParam = Unpacker.Get_string();
			pArgParamEx = Unpacker.Get_string();
			uIDParam = Unpacker.Get_uint32();
			bExist = Unpacker.Get_boolean();
			bPassProcess = Unpacker.Get_boolean();
		}
		#endregion
	}
}
