/*
 * Message reporting a character's movement: a uint32 character id, a nested Mobility written
 * without its protocol ID, and a one-byte flag. UnpackMembers reads them back in the same order,
 * so the three calls in each member method must stay aligned.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushMove
/// 他ユーザー移動通知
/// </summary>
	public class PushMove : ProtocolBase
	{

		/**
		 * 行動通知フラグ
		 */
		public const byte SET_ACTION = 1;
		/**
		 * 向き通知フラグ
		 */
		public const byte SET_DIRECTION = 2;
public uint id;
/// <summary>
/// Left null until it is assigned or unpacked, unlike the object fields initialised in some other
/// messages.
/// </summary>
public Solleren.Network.Protocols.Structure.Mobility mobility;
/// <summary>
/// Holds SET_ACTION (1), SET_DIRECTION (2) or other byte values. The two constants occupy separate
/// bits, so a value of 3 carries both.
/// </summary>
public byte flag;
		/**
		 * コンストラクタ
		 */
		public PushMove()
		{
			ID = ProtocolID.PushMove;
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
			packer.Pack_uint32( id );// move char id
			packer.PackProtocolBase(mobility, false);
			packer.Pack_byte( flag );// 通知するフラグ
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
			mobility = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Mobility>(false);
			flag = Unpacker.Get_byte();
		}		
	}
}
