/*
 * Carries an id and a signed 32-bit mp value, in that order after the optional protocol ID.
 * PackMembers and UnpackMembers mirror each other, and DefaultUnpack records in UnpackedIndex
 * where reading stopped.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushUpdateMP:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public uint id;
	public int  mp;

	////////////////////////////////////////////////////////method
	public PushUpdateMP()
	{
		ID = ProtocolID.PushUpdateMP;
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
		packer.Pack_int32(mp);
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
		// mp is an int read with Get_int32 to match Pack_int32, so negative values are
		// representable and both sides must change together.
		mp = Unpacker.Get_int32();
	}
}
}
