/*
 * Message with no fields of its own. DefaultPack writes only the base-class members, preceded by
 * the uint32 protocol ID when packID is true, and stores the bytes in Data. DefaultUnpack reads
 * the same layout and keeps the unpacker position in UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　RespondFieldStatus
/// フィールド状態の問い合わせ
/// </summary>
	public class RespondFieldStatus : ProtocolBase
	{

		/**
		 * コンストラクタ
		 */
		public RespondFieldStatus()
		{
			ID = ProtocolID.RespondFieldStatus;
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
				// The number read is cast straight to ProtocolID and overwrites the ID set by the
				// constructor.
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
