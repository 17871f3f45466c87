/*
 * Request with no members of its own. The payload is only the base-class members, preceded by the
 * uint32 protocol ID when packID is true. DefaultUnpack reads the same layout and stores the
 * unpacker's final position in UnpackedIndex, which tells the caller how many bytes the message
 * used.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　RequestFieldInformationProtocol
/// フィールド情報取得
/// </summary>
	public class RequestFieldInformationProtocol : ProtocolBase
	{

		/**
		 * コンストラクタ
		 */
		public RequestFieldInformationProtocol()
		{
			ID = ProtocolID.RequestFieldInformationProtocol;
		}

		/// <summary>
		/// プロトコルのデータ化＞BinaryData
		/// </summary>
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
			{
				packer.PackU32( (uint)ID);
			}
			PackMembers(ref packer);
			// Data is replaced on each call, not appended to.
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
