/*
 * Structure describing a battle participant: battle id and monster id as uint32, current and
 * maximum HP as int32, a side flag, a one-byte position and an array of BattleStatus entries.
 * PackMembers writes them in declaration order after the base-class members, and UnpackMembers
 * reads them back in the same order. DefaultPack and DefaultUnpack add the optional leading uint32
 * protocol ID.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
/// <summary>
/// プロトコル:　BattleMonsterInformation
/// 戦闘モンスター情報
/// </summary>
	public class BattleMonsterInformation : ProtocolBase
	{

/// <summary>
/// 戦闘IDを設定
/// </summary>
public uint id;
/// <summary>
/// モンスターIDを設定
/// </summary>
public uint MonsterID;
/// <summary>
/// キャラクターHPを設定
/// </summary>
public int HP;
/// <summary>
/// キャラクター最大HPを設定
/// </summary>
public int MaxHP;
/// <summary>
/// true=プレイヤー側, false=敵側
/// </summary>
public bool party_group;
/// <summary>
/// パーティ位置を設定
/// </summary>
public byte position;
/// <summary>
/// ステータス情報
/// </summary>
public Solleren.Network.Protocols.Structure.BattleStatus[] status;
		/**
		 * コンストラクタ
		 */
		public BattleMonsterInformation()
		{
			ID = ProtocolID.BattleMonsterInformation;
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
			packer.Pack_uint32( id );// 戦闘ID
			packer.Pack_uint32( MonsterID );// モンスターID
			// HP and MaxHP are signed 32-bit values, so negative numbers survive the round trip
			// unchanged.
			packer.Pack_int32( HP );// モンスターHP
			packer.Pack_int32( MaxHP );// モンスター最大HP
			packer.Pack_boolean( party_group );// 味方チームか
			packer.Pack_byte( position );// 行動位置
			packer.PackArray(status);// ステータス情報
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
			// id and MonsterID share a type, so swapping their order on only one side would raise
			// no error but would exchange the two ids.
			MonsterID = Unpacker.Get_uint32();
			HP = Unpacker.Get_int32();
			MaxHP = Unpacker.Get_int32();
			party_group = Unpacker.Get_boolean();
			position = Unpacker.Get_byte();
			// status is null until it is unpacked or assigned.
			status = Unpacker.GetArray_ProtocolBase<Solleren.Network.Protocols.Structure.BattleStatus>();
		}		
	}
}
