/*
 * Carries one character's base information as a message. The nested CharacterBaseInformation is
 * written after the base-class members without its own protocol ID and is read back the same way.
 * DefaultPack and DefaultUnpack only add the optional leading uint32 ID and record the result in
 * Data or UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　PushAvatarUpdate
/// アバターパーティ情報更新
/// </summary>
	public class PushAvatarUpdate : ProtocolBase
	{

/// <summary>
/// Created up front so the field is not null before packing. UnpackMembers assigns whatever the
/// unpacker returns in its place instead of filling this instance.
/// </summary>
public Solleren.Network.Protocols.Structure.CharacterBaseInformation characterInfo = new Solleren.Network.Protocols.Structure.CharacterBaseInformation();
		/**
		 * コンストラクタ
		 */
		public PushAvatarUpdate()
		{
			ID = ProtocolID.PushAvatarUpdate;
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
			packer.PackProtocolBase(characterInfo, false);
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
			characterInfo = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.CharacterBaseInformation>(false);
		}		
	}
}
