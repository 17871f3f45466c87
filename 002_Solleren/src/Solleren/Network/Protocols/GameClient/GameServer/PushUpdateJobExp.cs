/*
 * Carries a job number as a byte and an exp value as a long, in that order after the optional
 * protocol ID. Unlike PushUpdateExp it holds no id field, so the message begins directly with job.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class PushUpdateJobExp:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public byte job;
	public long exp;

	////////////////////////////////////////////////////////method
	public PushUpdateJobExp()
	{
		ID = ProtocolID.PushUpdateJobExp;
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

		job = Unpacker.Get_byte();
		// exp follows job with no gap; Get_int64 must stay paired with Pack_int64 or the reader
		// stops at the wrong place.
		exp = Unpacker.Get_int64();
	}
}
}
