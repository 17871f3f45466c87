/*
 * Carries six byte values, point0 to point5, written and read in numeric order after the optional
 * protocol ID. PackMembers and UnpackMembers mirror each other field by field, and DefaultUnpack
 * records in UnpackedIndex where reading stopped.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class RequestAddPoint:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public byte point0;
	public byte point1;
	public byte point2;
	public byte point3;
	public byte point4;
	public byte point5;

	////////////////////////////////////////////////////////method
	public RequestAddPoint()
	{
		ID = ProtocolID.RequestAddPoint;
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

		// Each value is a byte, 0 to 255, and position alone says which one is which: the reader
		// takes the first byte as point0, the second as point1, and so on.
		packer.Pack_byte(point0);
		packer.Pack_byte(point1);
		packer.Pack_byte(point2);
		packer.Pack_byte(point3);
		packer.Pack_byte(point4);
		packer.Pack_byte(point5);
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

		// The reads follow exactly the order of PackMembers; inserting or removing a field here
		// without doing the same there shifts every following value by one.
		point0 = Unpacker.Get_byte();
		point1 = Unpacker.Get_byte();
		point2 = Unpacker.Get_byte();
		point3 = Unpacker.Get_byte();
		point4 = Unpacker.Get_byte();
		point5 = Unpacker.Get_byte();
	}
}
}
