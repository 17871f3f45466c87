/*
 * Structure holding three arrays, which by default have six uint16 base parameters, nine uint16
 * status values and eight byte resistances. PackMembers passes each array to PackArray after the
 * base-class members. UnpackMembers reads them back in the same order with the matching element
 * types.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.Structure
{
/// <summary>
/// プロトコル:　CharacterStatusInformation
/// </summary>
	public class CharacterStatusInformation : ProtocolBase
	{






/// <summary>
/// ベースパラメータ
/// </summary>
public ushort[] baseParam = new ushort[6];
/// <summary>
/// ベースステータス
/// </summary>
public ushort[] status = new ushort[9];
/// <summary>
/// ベース耐性
/// </summary>
public byte[] regist = new byte[8];
		/**
		 * コンストラクタ
		 */
		public CharacterStatusInformation()
		{
			ID = ProtocolID.CharacterStatusInformation;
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
			packer.PackArray(baseParam);// ベースパラメータ
			packer.PackArray(status);// ベースステータス
			// The element type of each PackArray call must match the Get call that reads it:
			// uint16, uint16, then byte.
			packer.PackArray(regist);// ベース耐性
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
			baseParam = Unpacker.GetArray_uint16();
			status = Unpacker.GetArray_uint16();
			// Each array is replaced by the unpacker's result, so received lengths are not forced
			// back to six, nine and eight.
			regist = Unpacker.GetArray_byte();
		}		
	}
}
