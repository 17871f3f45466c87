/*
 * Message with no fields of its own. Its payload is just the base-class members, preceded by the
 * uint32 protocol ID when packID is true. DefaultUnpack mirrors this and still stores
 * UnpackedIndex, the unpacker position after the read.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushEncountBattle
/// バトル開始通知
/// </summary>
	public class PushEncountBattle : ProtocolBase
	{

		/**
		 * コンストラクタ
		 */
		public PushEncountBattle()
		{
			ID = ProtocolID.PushEncountBattle;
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
				// The cast keeps whatever number was read, even one outside the ProtocolID values.
				// Nothing here compares it to the value set by the constructor.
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
