/*
 * Request carrying two single-byte values, cSubsetID then cCharIndex, after the base-class
 * members, and UnpackMembers reads them back in that order. DefaultPack and DefaultUnpack add or
 * read the optional leading uint32 protocol ID and set Data or UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　RequestEntryArea
/// エリアに入る要求
/// </summary>
	public class RequestEntryArea : ProtocolBase
	{

/// <summary>
/// パーティイン番号を設定
/// </summary>
public byte cSubsetID;
/// <summary>
/// パーティコントローラーを設定
/// </summary>
public byte cCharIndex;
		/**
		 * コンストラクタ
		 */
		public RequestEntryArea()
		{
			ID = ProtocolID.RequestEntryArea;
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
			packer.Pack_byte( cSubsetID );// cSubsetID
			packer.Pack_byte( cCharIndex );// cCharIndex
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
			// The two bytes have the same type, so swapping their order on only one side would
			// raise no error but would silently exchange the values.
			cSubsetID = Unpacker.Get_byte();
			cCharIndex = Unpacker.Get_byte();
		}		
	}
}
