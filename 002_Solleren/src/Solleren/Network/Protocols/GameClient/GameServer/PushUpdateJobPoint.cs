/*
 * Carries a job byte and an unsigned 16-bit point value, in that order after the optional protocol
 * ID. It has no id field; the reader follows the same fixed order as the writer.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushUpdateJobPoint:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public byte job;
	public ushort point;

	////////////////////////////////////////////////////////method
	public PushUpdateJobPoint()
	{
		ID = ProtocolID.PushUpdateJobPoint;
	}

	public override void DefaultPack(bool packID)
	{
		var packer = new BinaryPacker();
		if(packID)
			packer.PackU32((uint)ID);

		PackMembers(ref packer);
		Data = packer.GetBuffer();
	}

	public override void PackMembers(ref BinaryPacker packer)
	{
		base.PackMembers(ref packer);

		packer.Pack_byte(job);
		packer.Pack_uint16(point);
	}

	public override void DefaultUnpack(byte[] UnpackData , bool unpackID)
	{
		var Unpacker = new BinaryUnpacker(UnpackData);
		if(unpackID)
			ID = (ProtocolID)Unpacker.GetU32( );

		UnpackMembers(ref Unpacker);
		UnpackedIndex = Unpacker.Index;
	}

	public override void UnpackMembers(ref BinaryUnpacker Unpacker)
	{
		base.UnpackMembers(ref Unpacker);

		job = Unpacker.Get_byte();
		// point is read with Get_uint16 to match Pack_uint16, so values from 0 to 65535 arrive
		// unchanged and no negative value can occur.
		point = Unpacker.Get_uint16();
	}
}
}
