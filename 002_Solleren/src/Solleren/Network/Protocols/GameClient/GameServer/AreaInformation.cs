/*
 * Serializes and restores a single area identifier as a uint32 written after whatever the base
 * class writes. DefaultPack optionally puts the protocol ID first, then calls PackMembers and
 * stores the bytes in Data. DefaultUnpack reads the same layout back. The two member methods must
 * keep the same field order.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　AreaInformation
/// エリア情報
/// </summary>
	public class AreaInformation : ProtocolBase
	{

/// <summary>
/// エリア情報通知用のID
/// </summary>
public uint area_id;
		/**
		 * コンストラクタ
		 */
		public AreaInformation()
		{
			ID = ProtocolID.AreaInformation;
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
			packer.Pack_uint32( area_id );// エリア情報通知用のID
		}
		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker Unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
			{
				ID = (ProtocolID)Unpacker.GetU32();
			}
			UnpackMembers(ref Unpacker);
			// Records the unpacker position after the read, so a caller can tell where this
			// message ended within the given buffer.
			UnpackedIndex = Unpacker.Index;
		}
		

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{				
			base.UnpackMembers(ref Unpacker);
			area_id = Unpacker.Get_uint32();
		}		
	}
}
