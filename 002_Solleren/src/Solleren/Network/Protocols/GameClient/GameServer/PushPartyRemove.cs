/*
 * Message naming one character to drop by a uint32 id written after the base-class members.
 * DefaultPack optionally puts the uint32 protocol ID first and stores the bytes in Data.
 * DefaultUnpack reads the same layout and records in UnpackedIndex how far it read.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushPartyRemove
/// パーティメンバー削除通知
/// </summary>
	public class PushPartyRemove : ProtocolBase
	{

public uint id;
		/**
		 * コンストラクタ
		 */
		public PushPartyRemove()
		{
			ID = ProtocolID.PushPartyRemove;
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
			packer.Pack_uint32( id );// 削除するキャラクターキャラクターID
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
			// Must mirror PackMembers, because adding a field on only one side shifts every later
			// read.
			id = Unpacker.Get_uint32();
		}		
	}
}
