/*
 * Message with a character id and a fadeout flag, written in that order after the base-class
 * members and read back in the same order. The packID and unpackID arguments decide whether an
 * optional uint32 protocol ID comes first.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushCharacterDepop
/// パーティキャラデポップ
/// </summary>
	public class PushCharacterDepop : ProtocolBase
	{

public uint id;
/// <summary>
/// Written as a boolean right after id. Swapping the two writes without swapping the reads would
/// misparse every later byte.
/// </summary>
public bool fadeout;
		/**
		 * コンストラクタ
		 */
		public PushCharacterDepop()
		{
			ID = ProtocolID.PushCharacterDepop;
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
			packer.Pack_uint32( id );// パーティキャラデポップ
			packer.Pack_boolean( fadeout );// フェードアウトするかどうか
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
			id = Unpacker.Get_uint32();
			fadeout = Unpacker.Get_boolean();
		}		
	}
}
