/*
 * Declares four message structures: a character record whose optional parts are switched on by a
 * flag byte, a party member record, an inventory change list and a 2D position. Each pairs
 * DefaultPack with PackMembers and DefaultUnpack with UnpackMembers, writing and reading fields in
 * one fixed order. CharacterInformation writes its flag byte ahead of the members so that the
 * reading side knows which optional fields follow. Vector2D also overrides Pack and Unpack with a
 * compact 16-bit fixed-point form and adds vector arithmetic.
 */
using Solleren.Network.Protocols.GameClient.GameServer;

namespace Solleren.Network.Protocols.Structure
{
	public class CharacterInformation : ProtocolBase			// 캐릭터 정보
	{
		/// <summary>
		/// Bit flags combined in adjust_flag: 0x01 adds position, 0x02 adds gold and the three item
		/// arrays, and 0x04 adds skill. For example, 0x03 sends position and the inventory fields
		/// but no skill.
		/// </summary>
		public const byte STATE				= 0x01;
		public const byte INVENTORY			= 0x02;
		public const byte SKILL				= 0x04;

		public byte adjust_flag;

		public CharacterBaseInformation characterInfo;
		/// <summary>
		/// Each Adjustable name matches the flag constant that gates that field in PackMembers and
		/// UnpackMembers.
		/// </summary>
		[ProtocolGenerator.Attributes.Adjustable("STATE")]	public byte position;
		public CharacterStatusInformation statusInfo = new CharacterStatusInformation();
		[ProtocolGenerator.Attributes.Adjustable("INVENTORY")]	public uint	gold;
		[ProtocolGenerator.Attributes.Adjustable("INVENTORY")]	public uint[] item_id;
		[ProtocolGenerator.Attributes.Adjustable("INVENTORY")]	public byte[] item_count;
		[ProtocolGenerator.Attributes.Adjustable("INVENTORY")]	public ulong[] item_serial;
		[ProtocolGenerator.Attributes.Adjustable("SKILL")]		public uint[] skill;

		public CharacterInformation()
		{
			ID = ProtocolID.CharacterInformation;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			// The flag byte goes after the ID and before the members, and outside PackMembers.
			// PackMembers and UnpackMembers therefore depend on adjust_flag already holding the
			// right value.
			packer.Pack_byte(adjust_flag);
		
			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
	
			packer.PackProtocolBase(characterInfo);
			// characterInfo and statusInfo are written whatever the flag says. Each optional field
			// is written only when its bit is set, so on the reading side a field whose bit is
			// clear keeps its previous value.
			if((adjust_flag & STATE) == STATE) packer.Pack_byte(position);
			packer.PackProtocolBase(statusInfo);
			if((adjust_flag & INVENTORY) == INVENTORY) packer.Pack_uint32(gold);
			if((adjust_flag & INVENTORY) == INVENTORY) packer.PackArray(item_id);
			if((adjust_flag & INVENTORY) == INVENTORY) packer.PackArray(item_count);
			if((adjust_flag & INVENTORY) == INVENTORY) packer.PackArray(item_serial);
			if((adjust_flag & SKILL) == SKILL) packer.PackArray(skill);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			// Must be read before UnpackMembers, because every conditional read there tests it. A
			// flag that differs from the sender's shifts every field after the first gated one.
			adjust_flag = unpacker.Get_byte();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			characterInfo = Unpacker.GetProtocolBase<CharacterBaseInformation>();
			if((adjust_flag & STATE) == STATE) position = Unpacker.Get_byte();
			statusInfo = Unpacker.GetProtocolBase<CharacterStatusInformation>();
			if((adjust_flag & INVENTORY) == INVENTORY) gold = Unpacker.Get_uint32();
			if((adjust_flag & INVENTORY) == INVENTORY) item_id = Unpacker.GetArray_uint32();
			if((adjust_flag & INVENTORY) == INVENTORY) item_count = Unpacker.GetArray_byte();
			if((adjust_flag & INVENTORY) == INVENTORY) item_serial = Unpacker.GetArray_uint64();
			if((adjust_flag & SKILL) == SKILL) skill = Unpacker.GetArray_uint32();
		}
	}

	public class PartyInformation : ProtocolBase					// 파티원 정보
	{
		public byte type;
		public CharacterBaseInformation partyMemberInfo = new CharacterBaseInformation();

		public PartyInformation()
		{
			ID = ProtocolID.PartyInformation;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			
			// partyMemberInfo is written before type, the reverse of their declaration order; the
			// layout follows PackMembers, not field order.
			packer.PackProtocolBase(partyMemberInfo);
			packer.Pack_byte(type);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			partyMemberInfo = Unpacker.GetProtocolBase<CharacterBaseInformation>();
			type = Unpacker.Get_byte();
		}
	}

	public class UpdateInventory : ProtocolBase			// stackable이 아닌 인벤토리 정보 변경
	{
		/// <summary>
		/// Five arrays, each written by PackArray in this order. UnpackMembers reads them as
		/// uint64, byte, uint32, uint64 and byte, and a change to one element type must be made on
		/// both sides.
		/// </summary>
		public ulong[] add_itemserial;
		public byte[] add_itemcount;
		public uint[] add_itemid;
		public ulong[] remove_itemserial;
		public byte[] remove_itemcount;

		public UpdateInventory()
		{
			ID = ProtocolID.UpdateInventory;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
	
			packer.PackArray(add_itemserial);
			packer.PackArray(add_itemcount);
			packer.PackArray(add_itemid);
			packer.PackArray(remove_itemserial);
			packer.PackArray(remove_itemcount);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);

			add_itemserial = Unpacker.GetArray_uint64();
			add_itemcount = Unpacker.GetArray_byte();
			add_itemid = Unpacker.GetArray_uint32();
			remove_itemserial = Unpacker.GetArray_uint64();
			remove_itemcount = Unpacker.GetArray_byte();
		}
	}

	public class Vector2D : ProtocolBase					// 2D 위치 정점
	{
		public float x;
		public float y;
	
		/// <summary>
		/// Only this constructor assigns ID; the other constructors set just the coordinates.
		/// </summary>
		public Vector2D()
		{
			ID = ProtocolID.Vector2D;
		}

		public Vector2D(float a, float b)
		{
			x = a;
			y = b;
		}

		public Vector2D(Vector2D v)
		{
			x = v.x;
			y = v.y;
		}

		/// <summary>
		/// Takes x and z from the 3D vector and drops its y, so (1, 5, 2) becomes (1, 2).
		/// </summary>
		public Vector2D(ProtocolVector3 v)
		{
			x = v.x;
			y = v.z;
		}

		/// <summary>
		/// One instance shared by every reader. Because x and y are public fields, assigning
		/// through ZERO changes the value all of them see.
		/// </summary>
		public static readonly Vector2D ZERO = new Vector2D(0.0f, 0.0f);

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
	
			// DefaultPack writes x and y as full floats, while Pack below uses a 16-bit
			// fixed-point form, so the reader must use the method that matches the writer.
			packer.Pack_single(x);
			packer.Pack_single(y);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			x = Unpacker.Get_single();
			y = Unpacker.Get_single();
		}

		public override void Pack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
	
			if(packID)
				packer.PackU32((uint)ID);
	
			// Fixed point in steps of 1/128: 1.5 becomes 192. The cast truncates toward zero, so
			// 1.999 becomes 255 and reads back as 1.9921875. Only values from about -256 to just
			// under 256 fit in a short.
			packer.Pack_int16((short)(x*128.0f));
			packer.Pack_int16((short)(y*128.0f));
	
			Data = packer.GetBuffer();
		}
	
		public override void Unpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
	
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
	
			// Dividing by 128.0f undoes the scaling in Pack, so 192 reads back as 1.5.
			x = (unpacker.Get_int16() / 128.0f);
			y = (unpacker.Get_int16() / 128.0f);

			UnpackedIndex = unpacker.Index;
		}

		public ProtocolVector3 To3D()
		{
			return new ProtocolVector3(this);
		}

		public float GetDistanceDouble(Vector2D p)
		{
			// Squared distance with no square root: from (0,0) to (3,4) it gives 25, so compare
			// the result with a squared radius.
			return (p.x - x)*(p.x - x) + (p.y - y)*(p.y - y);
		}

		public override string ToString()
		{
			// float.ToString uses the current culture, so on a locale with a comma decimal
			// separator 1.5 prints as 1,5.
			return "(" + x.ToString() + ", " + y.ToString() + ")";
		}

		public bool IsNaNOrInfinity()
		{
			return float.IsInfinity(x) || float.IsNaN(x) || float.IsInfinity(y) || float.IsNaN(y);
		}

		public float DoubleLength
		{
			// Squared length, the same as GetDistanceDouble to the origin; (3,4) gives 25.
			get { return System.Math.Abs(x*x + y*y); }
		}

		public bool IsIn(float x0, float y0, float x1, float y1)
		{
			// The bounds are inclusive and assume x0 <= x1 and y0 <= y1; if either pair is
			// swapped, no point passes.
			return (x >= x0) && (y >= y0) && (x <= x1) && (y <= y1);
		}

		public Vector2D Normal
		{
			// Divides by Magnitude, so (3,4) gives (0.6, 0.8). For the zero vector, 0/0 gives NaN
			// in both parts, which IsNaNOrInfinity reports.
			get { return this/Magnitude; }
		}

		public float Magnitude
		{
			// Square root of the squared distance to a new origin vector; (3,4) gives 5.
			get { return (float)System.Math.Sqrt(GetDistanceDouble(new Vector2D(0, 0))); }
		}

		public static float Cross_Y(Vector2D left, Vector2D right)
		{
			// The z part of the 3D cross product. It is positive when right turns counterclockwise
			// from left, so (1,0) with (0,1) gives 1, and it is zero when the two are parallel.
			return left.x*right.y - left.y*right.x;
		}
	
		public static Vector2D operator +(Vector2D left, Vector2D right)
		{
			return new Vector2D(left.x + right.x, left.y + right.y);
		}
	
		public static Vector2D operator -(Vector2D left, Vector2D right)
		{
			return new Vector2D(left.x - right.x, left.y - right.y);
		}
	
		public static Vector2D operator *(Vector2D left, long right)
		{
			// The long is converted to float before multiplying, so very large factors lose
			// precision.
			return new Vector2D(left.x * right, left.y * right);
		}

		public static Vector2D operator *(Vector2D left, float right)
		{
			return new Vector2D(left.x * right, left.y * right);
		}
	
		public static float operator *(Vector2D left, Vector2D right)
		{
			// Vector times vector is the dot product, not a scaled vector: (1,2) * (3,4) is 11.
			return left.x * right.x + left.y * right.y;
		}
	
		public static Vector2D operator /(Vector2D left, float right)
		{
			return new Vector2D(left.x / right, left.y / right);
		}
	}
}
