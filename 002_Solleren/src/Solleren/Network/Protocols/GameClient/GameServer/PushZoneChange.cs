/*
 * Message with a zone id as a uint32, a nested Vector2D position without its own protocol ID, then
 * a one-byte direction. PackMembers and UnpackMembers walk these three fields in the same order
 * after the base-class members. DefaultPack and DefaultUnpack add or read the optional leading
 * uint32 protocol ID.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushZoneChange
/// ゾーンチェンジ
/// </summary>
	public class PushZoneChange : ProtocolBase
	{

public uint zone_id;
/// <summary>
/// Left null until it is assigned or unpacked. UnpackMembers assigns the object returned by the
/// unpacker.
/// </summary>
public Solleren.Network.Protocols.Structure.Vector2D position;
/// <summary>
/// Sent as a single byte, so only values 0 to 255 fit.
/// </summary>
public byte dir;
		/**
		 * コンストラクタ
		 */
		public PushZoneChange()
		{
			ID = ProtocolID.PushZoneChange;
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
			packer.Pack_uint32( zone_id );// ゾーンID
			packer.PackProtocolBase(position, false);
			packer.Pack_byte( dir );// 向き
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
			zone_id = Unpacker.Get_uint32();
			position = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Vector2D>(false);
			dir = Unpacker.Get_byte();
		}		
	}
}
