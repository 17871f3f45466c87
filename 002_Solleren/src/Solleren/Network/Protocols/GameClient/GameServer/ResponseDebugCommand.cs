/*
 * Response carrying one result string, written with Pack_string after the base-class members and
 * read back with Get_string. DefaultPack and DefaultUnpack add or read the optional leading uint32
 * protocol ID and fill Data or UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　ResponseDebugCommand
/// デバッグ用コマンド実行応答
/// </summary>
	public class ResponseDebugCommand : ProtocolBase
	{

/// <summary>
/// Null until assigned or unpacked. As the only member, it is the whole message-specific payload.
/// </summary>
public string result;
		/**
		 * コンストラクタ
		 */
		public ResponseDebugCommand()
		{
			ID = ProtocolID.ResponseDebugCommand;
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
			packer.Pack_string( result );// 結果文字列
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
			// Leaves the unpacker just past the string, a position DefaultUnpack then stores as
			// UnpackedIndex.
			result = Unpacker.Get_string();
		}		
	}
}
