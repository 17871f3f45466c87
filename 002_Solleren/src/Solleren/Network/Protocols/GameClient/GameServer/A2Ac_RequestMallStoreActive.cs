/*
 * Carries one mall-store request as a flat binary record. DefaultPack writes the optional protocol
 * ID, then PackMembers appends each field in order; DefaultUnpack reads them back the same way and
 * stores the final read position in UnpackedIndex. PackMembers and UnpackMembers must stay mirror
 * images, field for field and type for type, since the stream has no field names.
 */
using Solleren.Network.Protocols.Structure;
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{

	public class A2Ac_RequestMallStoreActive : ProtocolBase
	{
		#region members

		public string pLoginToken = string.Empty ;
		public uint uAskEndpoint = 0;
		public byte cVersion;
		public byte cActiveType;

		/// <summary>
		/// Starts as a new instance, so a freshly built request already has a record to pack;
		/// UnpackMembers replaces this object rather than filling it in.
		/// </summary>
		public ANDROID_CONFIRM	AndroidConfirm = new ANDROID_CONFIRM();
		
		public string pIdentifyToBuy = string.Empty ;
		public uint uIdentifyIDToBuy= 0;
		#endregion

		#region	Default Methods

		public	A2Ac_RequestMallStoreActive()
		{
			ID	=	ProtocolID.A2Ac_RequestMallStoreActive;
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
			
			packer.Pack_string(pLoginToken);
			packer.Pack_uint32(uAskEndpoint);
			packer.Pack_byte(cVersion);
			packer.Pack_byte(cActiveType);
			// Packs the nested record inline; UnpackMembers passes the same false flag, and the
			// two must agree or every field after it is read from the wrong place.
			packer.PackProtocolBase(AndroidConfirm, false);
			packer.Pack_string(pIdentifyToBuy);
			packer.Pack_uint32(uIdentifyIDToBuy);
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

			pLoginToken = Unpacker.Get_string();
			uAskEndpoint = Unpacker.Get_uint32();
			cVersion = Unpacker.Get_byte();
			cActiveType = Unpacker.Get_byte();
			AndroidConfirm = Unpacker.GetProtocolBase<ANDROID_CONFIRM>(false);
			pIdentifyToBuy = Unpacker.Get_string();
			uIdentifyIDToBuy = Unpacker.Get_uint32();
		}

		#endregion
	}
}
