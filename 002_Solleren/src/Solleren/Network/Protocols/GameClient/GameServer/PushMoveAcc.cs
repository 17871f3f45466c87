/*
 * Carries an id, a float a and a nested Mobility record, written and read in that order after the
 * optional protocol ID. Mobility is packed and read with false on both sides, so its own ID never
 * appears inside this message; changing one side alone misreads it.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushMoveAcc:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public uint id;
	public float a;
	public Mobility mobility;

	////////////////////////////////////////////////////////method
	public PushMoveAcc()
	{
		ID = ProtocolID.PushMoveAcc;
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
		packer.Pack_single(a);
		packer.PackProtocolBase(mobility , false);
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
		// a is read with Get_single to match Pack_single, and its place between id and mobility is
		// fixed by the writer.
		a = Unpacker.Get_single();
		mobility = Unpacker.GetProtocolBase<Mobility>(false);
	}
}
}
