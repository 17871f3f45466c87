/*
 * Structure for one battle status entry: a uint16 type, an int32 turn counter and an array of
 * int32 effect values, packed after the base-class members and read back in the same order.
 * ToString shows only the type and none of the turn or parameter values.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
/// <summary>
/// プロトコル:　BattleStatus
/// バトルステータス
/// </summary>
	public class BattleStatus : ProtocolBase
	{

/// <summary>
/// 状態タイプ
/// </summary>
public ushort type;
/// <summary>
/// 状態が更新された時のターン数：毎ターン+2される
/// </summary>
public int actionturn;

/// <summary>
/// 効果値
/// </summary>
public int[] param = new int[3];
		/**
		 * コンストラクタ
		 */
		public BattleStatus()
		{
			ID = ProtocolID.BattleStatus;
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
			packer.Pack_uint16( type );// 状態タイプ
			packer.Pack_int32( actionturn );// 状態が更新された時のターン数：毎ターン+2される
			packer.PackArray(param);// 効果値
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
			type = Unpacker.Get_uint16();
			actionturn = Unpacker.Get_int32();
			// Replaces the three-element default with whatever array the unpacker returns, so the
			// received data sets the length rather than a fixed three.
			param = Unpacker.GetArray_int32();
		}
		public override String ToString()
		{
		  // For type 4 the result is "type=4".
		  string cat = "";
		  cat += "type=" + type;
		  return cat;
		}
	}
}
