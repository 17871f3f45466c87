/*
 * Request carrying one command string, written with Pack_string after the base-class members and
 * read back with Get_string. The optional uint32 protocol ID at the front is written or read only
 * when packID or unpackID is true.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　RequestDebugCommand
/// デバッグ用コマンド実行要求
/// </summary>
	public class RequestDebugCommand : ProtocolBase
	{

/// <summary>
/// Null until assigned. The string is the only payload, so its encoded length alone sets the
/// message size beyond the base members and the ID.
/// </summary>
public string command;
		/**
		 * コンストラクタ
		 */
		public RequestDebugCommand()
		{
			ID = ProtocolID.RequestDebugCommand;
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
			packer.Pack_string( command );// 実行コマンド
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
			command = Unpacker.Get_string();
		}		
	}
}
