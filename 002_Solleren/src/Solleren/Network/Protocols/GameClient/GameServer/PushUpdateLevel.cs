/*
 * Carries an id and a level byte, written and read in that order after the optional protocol ID.
 * PackMembers and UnpackMembers mirror each other, and DefaultUnpack records in UnpackedIndex
 * where reading stopped.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushUpdateLevel:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public uint id;
	public byte level;

	////////////////////////////////////////////////////////method
	public PushUpdateLevel()
	{
		ID = ProtocolID.PushUpdateLevel;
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

		packer.Pack_uint32(id);
		packer.Pack_byte(level);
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

		id = Unpacker.Get_uint32();
		// level is a single byte, so it holds 0 to 255; a larger level cannot be stored in this
		// field.
		level = Unpacker.Get_byte();
	}
}
}
