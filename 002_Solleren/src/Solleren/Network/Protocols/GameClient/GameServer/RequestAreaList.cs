/*
 * Request with no fields of its own. Packing writes only the base-class members, preceded by the
 * uint32 protocol ID when packID is true. DefaultUnpack mirrors that layout and saves the unpacker
 * position in UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　RequestAreaList
/// 中には入れるエリアの一覧要求
/// </summary>
	public class RequestAreaList : ProtocolBase
	{

		/**
		 * コンストラクタ
		 */
		public RequestAreaList()
		{
			ID = ProtocolID.RequestAreaList;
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
			// Still calls PackMembers, so any base-class members are written in the same place as
			// in every other message here.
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
