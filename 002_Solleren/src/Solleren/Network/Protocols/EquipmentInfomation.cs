/*
 * Holds eleven 32-bit values for a character's face, hair, birthday and worn items, and turns them
 * into bytes and back. DefaultPack writes an optional 4-byte message ID, then the fields from
 * PackMembers. DefaultUnpack reads the same layout and stores in UnpackedIndex where reading
 * stopped. PushUpdateEquipment embeds this type through PackProtocolBase and GetProtocolBase with
 * no ID of its own.
 */
namespace Solleren.Network.Protocols
{
	using Ionic.Zlib;
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// 装备资料
	/// </summary>
	public class EquipmentInfomation : ProtocolBase
	{
		/// <summary>
		/// 脸
		/// </summary>
		public uint Face;

		/// <summary>
		/// 发型
		/// </summary>
		public uint Hair;

		/// <summary>
		/// 发色
		/// </summary>
		public uint HairColor;

		/// <summary>
		/// 生日
		/// </summary>
		public uint BirthDay;

		/// <summary>
		/// 头
		/// </summary>
		public uint Head;

		/// <summary>
		/// 面饰
		/// </summary>
		public uint Mask;

		/// <summary>
		/// 背饰
		/// </summary>
		public uint Back;

		/// <summary>
		/// 套装
		/// </summary>
		public uint Suit;

		/// <summary>
		/// 坐骑
		/// </summary>
		public uint Ride;

		/// <summary>
		/// 副手
		/// </summary>
		public uint OffHand;

		/// <summary>
		/// 主手
		/// </summary>
		public uint MainHand;

		public EquipmentInfomation()
		{
			base.ID = ProtocolID.EquipmentInfomation;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			// When packID is true the buffer starts with the ID as 4 bytes. The reader must then
			// pass unpackID true as well, or every field shifts by 4 bytes.
			if (packID)
			{
				packer.PackU32((uint) this.ID);
			}
			this.PackMembers(ref packer);
			base.Data = packer.GetBuffer();
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				base.ID = (ProtocolID) unpacker.GetU32();
			}
			this.UnpackMembers(ref unpacker);
			base.UnpackedIndex = unpacker.Index;
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			// The fields go out in a fixed order that UnpackMembers repeats. After whatever the
			// base class writes, 11 values of 4 bytes each make 44 bytes, so reordering either
			// list breaks decoding.
			packer.Pack_uint32(this.Face);
			packer.Pack_uint32(this.Hair);
			packer.Pack_uint32(this.HairColor);
			packer.Pack_uint32(this.BirthDay);
			packer.Pack_uint32(this.Head);
			packer.Pack_uint32(this.Mask);
			packer.Pack_uint32(this.Back);
			packer.Pack_uint32(this.Suit);
			packer.Pack_uint32(this.Ride);
			packer.Pack_uint32(this.OffHand);
			packer.Pack_uint32(this.MainHand);
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			this.Face = Unpacker.Get_uint32();
			this.Hair = Unpacker.Get_uint32();
			this.HairColor = Unpacker.Get_uint32();
			this.BirthDay = Unpacker.Get_uint32();
			this.Head = Unpacker.Get_uint32();
			this.Mask = Unpacker.Get_uint32();
			this.Back = Unpacker.Get_uint32();
			this.Suit = Unpacker.Get_uint32();
			this.Ride = Unpacker.Get_uint32();
			this.OffHand = Unpacker.Get_uint32();
			this.MainHand = Unpacker.Get_uint32();
		}
	}
}
