/*
 * Carries a single unsigned 16-bit basic_point, optionally preceded by the protocol ID.
 * DefaultPack and DefaultUnpack wrap the one-field PackMembers and UnpackMembers, and the reader
 * records in UnpackedIndex where it stopped.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushUpdateBasicPoint:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public ushort basic_point;

	////////////////////////////////////////////////////////method
	public PushUpdateBasicPoint()
	{
		ID = ProtocolID.PushUpdateBasicPoint;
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

		packer.Pack_uint16(basic_point);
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

		// Get_uint16 matches Pack_uint16 in PackMembers; changing the type on one side only would
		// misread the message.
		basic_point = Unpacker.Get_uint16();
	}
}
}
