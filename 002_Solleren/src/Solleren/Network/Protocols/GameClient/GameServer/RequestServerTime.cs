/*
 * Request with no fields of its own. Packing writes the base-class members, preceded by the uint32
 * protocol ID when packID is true, and unpacking reads the same layout. DefaultUnpack records the
 * unpacker position in UnpackedIndex after reading.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　RequestServerTime
/// サーバ時刻取得
/// </summary>
	public class RequestServerTime : ProtocolBase
	{

		/**
		 * コンストラクタ
		 */
		public RequestServerTime()
		{
			ID = ProtocolID.RequestServerTime;
		}

		/// <summary>
		/// プロトコルのデータ化＞BinaryData
		/// </summary>
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
			{
				// The ID is written before any member, matching DefaultUnpack, which reads it
				// first only when unpackID is true. Both sides must agree on the flag.
				packer.PackU32( (uint)ID);
			}
			PackMembers(ref packer);
			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		}
		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
			{
				ID = (ProtocolID)Unpacker.GetU32();
			}
			UnpackMembers(ref Unpacker);
			UnpackedIndex = Unpacker.Index;
		}
		

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{				
			base.UnpackMembers(ref Unpacker);
		}		
	}
}
