/*
 * Structure describing a character in battle: a nested CharacterBaseInformation, the game time, a
 * one-byte party position, the active gauge and its speed as floats, and an array of BattleStatus
 * entries. PackMembers writes them in declaration order after the base-class members, and
 * UnpackMembers reads them in the same order. DefaultPack and DefaultUnpack add the optional
 * uint32 protocol ID.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
/// <summary>
/// プロトコル:　BattleCharacterInformation
/// 戦闘キャラ情報
/// </summary>
	public class BattleCharacterInformation : ProtocolBase
	{

/// <summary>
/// 共通部分
/// </summary>
public Solleren.Network.Protocols.Structure.CharacterBaseInformation avatarInfo;
/// <summary>
/// ゲームの時刻
/// </summary>
public float gameTime;
/// <summary>
/// パーティ位置
/// </summary>
public byte position;
/// <summary>
/// アクティブゲージ
/// </summary>
public float activeGauge;
/// <summary>
/// アクティブゲージ進行速度
/// </summary>
public float activeGaugeSpeed;
/// <summary>
/// キャラクターステータス情報
/// </summary>
public Solleren.Network.Protocols.Structure.BattleStatus[] status;
		/**
		 * コンストラクタ
		 */
		public BattleCharacterInformation()
		{
			ID = ProtocolID.BattleCharacterInformation;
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
			packer.PackProtocolBase(avatarInfo, false);
			packer.Pack_single( gameTime );// ゲームの時刻
			packer.Pack_byte( position );// パーティ位置
			packer.Pack_single( activeGauge );// アクティブゲージ
			packer.Pack_single( activeGaugeSpeed );// アクティブゲージ進行速度
			// Written last. Its encoded length depends on the element count, so any field added
			// after it can only be reached once the whole array is read.
			packer.PackArray(status);// キャラクターステータス情報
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
			// avatarInfo has no initializer here, unlike the same type in PushAvatarUpdate, so it
			// stays null until it is assigned or this line runs.
			avatarInfo = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.CharacterBaseInformation>(false);
			gameTime = Unpacker.Get_single();
			position = Unpacker.Get_byte();
			activeGauge = Unpacker.Get_single();
			activeGaugeSpeed = Unpacker.Get_single();
			status = Unpacker.GetArray_ProtocolBase<Solleren.Network.Protocols.Structure.BattleStatus>();
		}		
	}
}
