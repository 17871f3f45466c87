/*
 * Message with no fields of its own. Its payload is only the base-class members, preceded by the
 * uint32 protocol ID when packID is true. DefaultUnpack reads the same layout and records the
 * unpacker position in UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　SendInitializedField
/// フィールド処理初期化完了通知
/// </summary>
	public class SendInitializedField : ProtocolBase
	{

		/**
		 * コンストラクタ
		 */
		public SendInitializedField()
		{
			ID = ProtocolID.SendInitializedField;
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
			// Data holds the result of the most recent DefaultPack call.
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
			// Stored even though nothing specific to this message was read.
			UnpackedIndex = Unpacker.Index;
		}
		

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{				
			base.UnpackMembers(ref Unpacker);
		}		
	}
}
