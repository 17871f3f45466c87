using System;
using System.Buffers.Binary;
using System.Text;

namespace Solleren.Network.Protocols
{
	/// <summary>
	/// Writes values into a growing byte buffer in the wire format that BinaryUnpacker reads:
	/// fixed-width little-endian numbers, a bool as one byte, a string as a 32-bit byte count and
	/// its UTF-8 bytes (embedded NULs kept), an array as a 32-bit element count and its elements,
	/// a nested protocol as a 32-bit byte count (0xFFFFFFFF for null) and its packed bytes.
	/// PackData writes raw bytes with no length.
	/// </summary>
	public class BinaryPacker
	{
		private byte[] m_pBuffer = new byte[64];
		private int m_nCount;

		/// <summary>
		/// Number of bytes written so far.
		/// </summary>
		public int Count
		{
			get { return m_nCount; }
		}

		private Span<byte> Reserve(int nSize)
		{
			if (m_nCount + nSize > m_pBuffer.Length)
			{
				Array.Resize(ref m_pBuffer, Math.Max(m_pBuffer.Length * 2, m_nCount + nSize));
			}
			Span<byte> span = new Span<byte>(m_pBuffer, m_nCount, nSize);
			m_nCount += nSize;
			return span;
		}

		public byte[] GetBuffer()
		{
			byte[] result = new byte[m_nCount];
			Buffer.BlockCopy(m_pBuffer, 0, result, 0, m_nCount);
			return result;
		}

		/// <summary>
		/// Copies the written bytes into dst starting at nOffset.
		/// </summary>
		public void GetBuffer(ref byte[] dst, int nOffset)
		{
			Buffer.BlockCopy(m_pBuffer, 0, dst, nOffset, m_nCount);
		}

		public void PackU8(byte value) { Reserve(1)[0] = value; }
		public void PackS8(sbyte value) { Reserve(1)[0] = (byte)value; }
		public void PackU16(ushort value) { BinaryPrimitives.WriteUInt16LittleEndian(Reserve(2), value); }
		public void PackS16(short value) { BinaryPrimitives.WriteInt16LittleEndian(Reserve(2), value); }
		public void PackU32(uint value) { BinaryPrimitives.WriteUInt32LittleEndian(Reserve(4), value); }
		public void PackS32(int value) { BinaryPrimitives.WriteInt32LittleEndian(Reserve(4), value); }
		public void PackU64(ulong value) { BinaryPrimitives.WriteUInt64LittleEndian(Reserve(8), value); }
		public void PackS64(long value) { BinaryPrimitives.WriteInt64LittleEndian(Reserve(8), value); }
		public void PackFloat(float value) { BinaryPrimitives.WriteSingleLittleEndian(Reserve(4), value); }
		public void PackDouble(double value) { BinaryPrimitives.WriteDoubleLittleEndian(Reserve(8), value); }

		/// <summary>
		/// A null string is packed as an empty one.
		/// </summary>
		public void PackString(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			PackS32(bytes.Length);
			PackData(bytes);
		}

		public void PackData(byte[] data)
		{
			data.CopyTo(Reserve(data.Length));
		}

		public void Pack_byte(byte value) { PackU8(value); }
		public void Pack_boolean(bool value) { PackU8(value ? (byte)1 : (byte)0); }
		public void Pack_int16(short value) { PackS16(value); }
		public void Pack_uint16(ushort value) { PackU16(value); }
		public void Pack_int32(int value) { PackS32(value); }
		public void Pack_uint32(uint value) { PackU32(value); }
		public void Pack_uint(uint value) { PackU32(value); }
		public void Pack_int64(long value) { PackS64(value); }
		public void Pack_uint64(ulong value) { PackU64(value); }
		public void Pack_single(float value) { PackFloat(value); }
		public void Pack_string(string value) { PackString(value); }

		/// <summary>
		/// Packs the protocol through its own Pack, so classes with their own layout keep it, and
		/// writes the result with its byte count.
		/// </summary>
		public void PackProtocolBase(ProtocolBase value, bool packID = true)
		{
			if (value == null)
			{
				PackU32(uint.MaxValue);
				return;
			}
			value.Pack(packID);
			PackS32(value.Data.Length);
			PackData(value.Data);
		}

		// A null array is packed as an empty one.
		public void PackArray(byte[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) PackData(values); }
		public void PackArray(ushort[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) foreach (ushort v in values) PackU16(v); }
		public void PackArray(int[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) foreach (int v in values) PackS32(v); }
		public void PackArray(uint[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) foreach (uint v in values) PackU32(v); }
		public void PackArray(long[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) foreach (long v in values) PackS64(v); }
		public void PackArray(ulong[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) foreach (ulong v in values) PackU64(v); }
		public void PackArray(string[] values) { PackS32(values == null ? 0 : values.Length); if (values != null) foreach (string v in values) PackString(v); }

		/// <summary>
		/// Elements are packed without their IDs; GetArray_ProtocolBase reads them back as one type.
		/// </summary>
		public void PackArray(ProtocolBase[] values)
		{
			PackS32(values == null ? 0 : values.Length);
			if (values != null) foreach (ProtocolBase v in values) PackProtocolBase(v, false);
		}
	}
}
