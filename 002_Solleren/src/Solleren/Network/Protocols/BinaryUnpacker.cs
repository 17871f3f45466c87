/*
 * Decodes little-endian numbers, counted UTF-8 strings, counted arrays and nested messages from
 * one byte array through a single cursor. Every reader goes through Take, so values must be read
 * in the order the sender packed them. A nested message is cut out as its own byte slice and
 * passed to that message's Unpack.
 */
using System;
using System.Buffers.Binary;
using System.Text;

namespace Solleren.Network.Protocols
{
	/// <summary>
	/// Reads the format that BinaryPacker writes, from Index onwards; every Get advances Index.
	/// Reading past the end throws.
	/// </summary>
	public class BinaryUnpacker
	{
		/// <summary>
		/// Holds the caller's array itself, so the caller should not change it while reading.
		/// </summary>
		private readonly byte[] m_pBuffer;

		public BinaryUnpacker(byte[] buffer)
		{
			m_pBuffer = buffer;
		}

		/// <summary>
		/// Read position in bytes; may be set to seek.
		/// </summary>
		public int Index { get; set; }

		/// <summary>
		/// The span is built before Index moves, so a short read throws and leaves Index as it was:
		/// with Index 10, asking for 4 bytes of a 12-byte buffer throws and Index stays 10.
		/// </summary>
		private ReadOnlySpan<byte> Take(int nSize)
		{
			ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(m_pBuffer, Index, nSize);
			Index += nSize;
			return span;
		}

		public byte GetU8() { return Take(1)[0]; }
		public sbyte GetS8() { return (sbyte)Take(1)[0]; }
		public ushort GetU16() { return BinaryPrimitives.ReadUInt16LittleEndian(Take(2)); }
		public short GetS16() { return BinaryPrimitives.ReadInt16LittleEndian(Take(2)); }
		public uint GetU32() { return BinaryPrimitives.ReadUInt32LittleEndian(Take(4)); }
		public int GetS32() { return BinaryPrimitives.ReadInt32LittleEndian(Take(4)); }
		public ulong GetU64() { return BinaryPrimitives.ReadUInt64LittleEndian(Take(8)); }
		public long GetS64() { return BinaryPrimitives.ReadInt64LittleEndian(Take(8)); }
		public float GetFloat() { return BinaryPrimitives.ReadSingleLittleEndian(Take(4)); }
		public double GetDouble() { return BinaryPrimitives.ReadDoubleLittleEndian(Take(8)); }

		/// <summary>
		/// Bytes 03 00 00 00 61 62 63 give "abc" and move Index by 7; the count, not a terminator,
		/// ends the string, so NULs inside it survive.
		/// </summary>
		public string GetString()
		{
			int nLength = GetS32();
			return Encoding.UTF8.GetString(Take(nLength));
		}

		/// <summary>
		/// ToArray copies the slice, so the result does not follow later changes to the buffer.
		/// </summary>
		public byte[] GetData(int nLength)
		{
			return Take(nLength).ToArray();
		}

		public byte Get_byte() { return GetU8(); }
		/// <summary>
		/// Any nonzero byte reads as true.
		/// </summary>
		public bool Get_boolean() { return GetU8() != 0; }
		public short Get_int16() { return GetS16(); }
		public ushort Get_uint16() { return GetU16(); }
		public int Get_int32() { return GetS32(); }
		public uint Get_uint32() { return GetU32(); }
		public uint Get_uint() { return GetU32(); }
		public long Get_int64() { return GetS64(); }
		public ulong Get_uint64() { return GetU64(); }
		public float Get_single() { return GetFloat(); }
		public string Get_string() { return GetString(); }

		/// <summary>
		/// Reads a protocol written by PackProtocolBase; unpackID must match the packID used.
		/// </summary>
		public T GetProtocolBase<T>(bool unpackID = true) where T : ProtocolBase, new()
		{
			// Reading the count as unsigned lets the null marker 0xFFFFFFFF be compared directly;
			// a null message uses exactly these 4 bytes.
			uint uLength = GetU32();
			if (uLength == uint.MaxValue)
			{
				return null;
			}
			T value = new T();
			// The message sees only its own slice, so its UnpackedIndex counts from the slice
			// start, while this Index is already past the slice.
			value.Unpack(GetData((int)uLength), unpackID);
			return value;
		}

		private T[] GetArray<T>(Func<T> getter)
		{
			// A count of 0 gives an empty array, so a null array packed by PackArray reads back as
			// empty, not null.
			T[] values = new T[GetS32()];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = getter();
			}
			return values;
		}

		/// <summary>
		/// Byte arrays are taken as one raw slice rather than element by element.
		/// </summary>
		public byte[] GetArray_byte() { return GetData(GetS32()); }
		public ushort[] GetArray_uint16() { return GetArray(GetU16); }
		public int[] GetArray_int32() { return GetArray(GetS32); }
		public uint[] GetArray_uint32() { return GetArray(GetU32); }
		public long[] GetArray_int64() { return GetArray(GetS64); }
		public ulong[] GetArray_uint64() { return GetArray(GetU64); }
		public string[] GetArray_string() { return GetArray(GetString); }

		public T[] GetArray_ProtocolBase<T>() where T : ProtocolBase, new()
		{
			// Elements carry no ID, which matches PackArray packing each with packID false; an
			// element written as 0xFFFFFFFF becomes a null entry.
			return GetArray(() => GetProtocolBase<T>(false));
		}
	}
}
