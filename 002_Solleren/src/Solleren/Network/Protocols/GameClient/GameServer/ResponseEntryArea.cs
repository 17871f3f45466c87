/*
 * Message with a success flag, an address string and a uint16 port, written in that order after
 * the base-class members. UnpackMembers reads the same three fields in the same order. DefaultPack
 * and DefaultUnpack add the optional leading uint32 protocol ID.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　ResponseEntryArea
/// エリアに入る要求の応答
/// </summary>
	public class ResponseEntryArea : ProtocolBase
	{

/// <summary>
/// All three fields are always written and read, whatever value is_succeeded holds.
/// </summary>
public bool is_succeeded;
/// <summary>
/// エリアサーバーのIPアドレス
/// </summary>
public string pIP;
/// <summary>
/// エリアサーバーの受付ポート番号
/// </summary>
public ushort wPort;
		/**
		 * コンストラクタ
		 */
		public ResponseEntryArea()
		{
			ID = ProtocolID.ResponseEntryArea;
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
			packer.Pack_boolean( is_succeeded );// 成功したかどうかを設定
			packer.Pack_string( pIP );// エリアサーバーのIPアドレス
			packer.Pack_uint16( wPort );// エリアサーバーの受付ポート番号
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
			is_succeeded = Unpacker.Get_boolean();
			pIP = Unpacker.Get_string();
			wPort = Unpacker.Get_uint16();
		}		
	}
}
