/*
 * Serializes one string, pIP, after the base fields and the optional protocol ID, and reads it
 * back in the same place.
 */
using System;
using System.Runtime.InteropServices;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	[StructLayout(LayoutKind.Sequential)]
	public class GetSocketIPAddress : ProtocolBase
	{
		/// <summary>
		/// Starts as an empty string rather than null, so a freshly built instance packs a defined
		/// value.
		/// </summary>
		public string pIP = string.Empty;

		public GetSocketIPAddress()
		{
			this.ID = ProtocolID.GetSocketIPAddress;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker binaryPacker = new BinaryPacker();
			if (packID)
			{
				binaryPacker.PackU32((uint)this.ID);
			}
			this.PackMembers(ref binaryPacker);
			this.Data = binaryPacker.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_string(this.pIP);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker binaryUnpacker = new BinaryUnpacker(UnpackData);
			if (unpackID)
			{
				this.ID = (ProtocolID)binaryUnpacker.GetU32();
			}
			this.UnpackMembers(ref binaryUnpacker);
			this.UnpackedIndex = binaryUnpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			// Overwrites the initial empty value with whatever string was received.
			this.pIP = Unpacker.Get_string();
		}
	}
}
