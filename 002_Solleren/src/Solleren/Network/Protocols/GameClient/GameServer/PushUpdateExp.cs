/*
 * Carries an id and a long exp, written and read in that order after the optional protocol ID.
 * PackMembers and UnpackMembers must stay in step, since the reader simply follows the same fixed
 * order and has no other way to find each field.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushUpdateExp:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public uint id;
	public long exp;

	////////////////////////////////////////////////////////method
	public PushUpdateExp()
	{
		ID = ProtocolID.PushUpdateExp;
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
		packer.Pack_int64(exp);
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
		// exp is read with Get_int64, the counterpart of Pack_int64 in PackMembers; if its type
		// changes, both calls must change together.
		exp = Unpacker.Get_int64();
	}
}
}
