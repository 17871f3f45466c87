/*
 * Response holding an array of AreaInformation entries, each a full message type reused as a list
 * element. PackMembers hands the whole array to PackArray after the base-class members, and
 * UnpackMembers rebuilds it with GetArray_ProtocolBase. DefaultPack and DefaultUnpack handle the
 * optional uint32 protocol ID.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　ResponseAreaList
/// エリアの一覧応答
/// </summary>
	public class ResponseAreaList : ProtocolBase
	{

/// <summary>
/// Null until assigned. Unpacking replaces it with the array the unpacker builds, and no count is
/// passed in, so the length comes from the received data.
/// </summary>
public Solleren.Network.Protocols.GameClient.GameServer.AreaInformation[] area_info_list;
		/**
		 * コンストラクタ
		 */
		public ResponseAreaList()
		{
			ID = ProtocolID.ResponseAreaList;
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
			packer.PackArray(area_info_list);// area_info_list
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
			area_info_list = Unpacker.GetArray_ProtocolBase<Solleren.Network.Protocols.GameClient.GameServer.AreaInformation>();
		}		
	}
}
