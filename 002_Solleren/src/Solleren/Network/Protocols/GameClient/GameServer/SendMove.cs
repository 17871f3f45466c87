/*
 * Message carrying one Mobility, written after the base-class members without its own protocol ID
 * and read back into a Mobility object. DefaultPack and DefaultUnpack add or read the optional
 * leading uint32 protocol ID and fill Data or UnpackedIndex.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// プロトコル:　SendMove
/// キャラクター移動要求
/// </summary>
	public class SendMove : ProtocolBase
	{





/// <summary>
/// 移動情報を設定
/// </summary>
public Solleren.Network.Protocols.Structure.Mobility mobility;
		/**
		 * コンストラクタ
		 */
		public SendMove()
		{
			ID = ProtocolID.SendMove;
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
			// The false argument is repeated in the GetProtocolBase call on the reading side, and
			// the two must match.
			packer.PackProtocolBase(mobility, false);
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
			// Replaces mobility with the unpacker's object. The field is null until this runs or a
			// caller assigns it.
			mobility = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Mobility>(false);
		}		
	}
}
