using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols
{
	/// <summary>
	/// Base of every message and structure on the wire. A packed message starts with its ID as a
	/// little-endian uint32 (when packed with the ID), then the members in PackMembers order.
	/// Sequential layout, because the protocol classes that declare it need a base that has it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class ProtocolBase
	{
		public ProtocolID ID;

		/// <summary>
		/// The packed bytes: filled by Pack, read by the receiver.
		/// </summary>
		public byte[] Data;

		/// <summary>
		/// Number of bytes the last Unpack consumed.
		/// </summary>
		public int UnpackedIndex;

		public virtual void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
			if (packID)
			{
				packer.PackU32((uint)ID);
			}
			PackMembers(ref packer);
			Data = packer.GetBuffer();
		}

		public virtual void PackMembers(ref BinaryPacker packer)
		{
		}

		public virtual void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				ID = (ProtocolID)unpacker.GetU32();
			}
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public virtual void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
		}

		public virtual void Pack(bool packID)
		{
			DefaultPack(packID);
		}

		public void Pack()
		{
			Pack(true);
		}

		public virtual void Unpack(byte[] UnpackData, bool unpackID)
		{
			DefaultUnpack(UnpackData, unpackID);
		}

		public void Unpack(byte[] UnpackData)
		{
			Unpack(UnpackData, true);
		}

		/// <summary>
		/// Reads the ID at the head of a message packed with its ID.
		/// </summary>
		public static ProtocolID UnpackProtocolID(byte[] data)
		{
			return (ProtocolID)BinaryPrimitives.ReadUInt32LittleEndian(data);
		}
	}
}
