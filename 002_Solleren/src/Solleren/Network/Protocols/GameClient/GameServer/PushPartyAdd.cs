/*
 * Message announcing a party member. The nested CharacterBaseInformation is written first and the
 * one-byte type after it, the reverse of the field declarations. UnpackMembers reads them in that
 * same wire order, and DefaultPack and DefaultUnpack handle the optional leading uint32 protocol
 * ID.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushPartyAdd
/// パーティメンバー追加通知
/// </summary>
	public class PushPartyAdd : ProtocolBase
	{

/// <summary>
/// Travels as the last byte of the body, after the member information, even though it is declared
/// first.
/// </summary>
public byte type;
/// <summary>
/// Not null by default. UnpackMembers replaces it with the unpacker's result.
/// </summary>
public Solleren.Network.Protocols.Structure.CharacterBaseInformation partyMemberInfo = new Solleren.Network.Protocols.Structure.CharacterBaseInformation();
		/**
		 * コンストラクタ
		 */
		public PushPartyAdd()
		{
			ID = ProtocolID.PushPartyAdd;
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
			packer.PackProtocolBase(partyMemberInfo, false);
			packer.Pack_byte( type );// リスト追加場所の指定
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
			partyMemberInfo = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.CharacterBaseInformation>(false);
			type = Unpacker.Get_byte();
		}		
	}
}
