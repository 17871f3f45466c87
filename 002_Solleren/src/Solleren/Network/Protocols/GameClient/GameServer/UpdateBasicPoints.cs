/*
 * Carries an unsigned 16-bit basic_point followed by six byte values, basic_point0 to
 * basic_point5, all after the optional protocol ID. It begins with the same single field as
 * PushUpdateBasicPoint and then adds the six bytes.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class UpdateBasicPoints:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public ushort basic_point;
	public byte basic_point0;
	public byte basic_point1;
	public byte basic_point2;
	public byte basic_point3;
	public byte basic_point4;
	public byte basic_point5;

	////////////////////////////////////////////////////////method
	public UpdateBasicPoints()
	{
		ID = ProtocolID.UpdateBasicPoints;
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

		// basic_point comes first and is wider than the six bytes after it; the reader relies on
		// that order to find where basic_point0 begins.
		packer.Pack_uint16(basic_point);
		packer.Pack_byte(basic_point0);
		packer.Pack_byte(basic_point1);
		packer.Pack_byte(basic_point2);
		packer.Pack_byte(basic_point3);
		packer.Pack_byte(basic_point4);
		packer.Pack_byte(basic_point5);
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

		// Reads mirror PackMembers: the 16-bit value first, then the six bytes in numeric order,
		// so basic_point5 is always the last value read.
		basic_point = Unpacker.Get_uint16();
		basic_point0 = Unpacker.Get_byte();
		basic_point1 = Unpacker.Get_byte();
		basic_point2 = Unpacker.Get_byte();
		basic_point3 = Unpacker.Get_byte();
		basic_point4 = Unpacker.Get_byte();
		basic_point5 = Unpacker.Get_byte();
	}
}
}
