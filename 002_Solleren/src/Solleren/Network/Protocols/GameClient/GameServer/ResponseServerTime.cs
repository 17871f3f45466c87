/*
 * Response carrying two floats, server_time then speed. Each is written with Pack_single after the
 * base-class members and read back with Get_single in the same order. DefaultPack and
 * DefaultUnpack add or read the optional leading uint32 protocol ID and set Data or UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　ResponseServerTime
/// サーバ時刻応答
/// </summary>
	public class ResponseServerTime : ProtocolBase
	{

/// <summary>
/// サーバ時刻
/// </summary>
public float server_time;
/// <summary>
/// ゲーム時間の経過速度
/// </summary>
public float speed;
		/**
		 * コンストラクタ
		 */
		public ResponseServerTime()
		{
			ID = ProtocolID.ResponseServerTime;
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
			packer.Pack_single( server_time );// サーバー時刻
			packer.Pack_single( speed );// ゲーム時間の進む速さ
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
			server_time = Unpacker.Get_single();
			// Both fields are single-precision floats, so swapping their order on only one side
			// would raise no error but would exchange the server time and the speed.
			speed = Unpacker.Get_single();
		}		
	}
}
