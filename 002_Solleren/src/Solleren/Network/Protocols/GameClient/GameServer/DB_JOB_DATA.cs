/*
 * Holds one job's stored progress (level limit, level, experience and points) and writes or reads
 * it as a fixed run of fields, optionally led by the protocol ID. DefaultPack and DefaultUnpack
 * wrap PackMembers and UnpackMembers, which must keep the same field order. The two static
 * builders give either an all-zero record or a starting record.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
public class DB_JOB_DATA:ProtocolBase
{
	////////////////////////////////////////////////////////members
	public byte levellimit;
	public byte level;
	public long exp;
	public ushort point;

	////////////////////////////////////////////////////////method
	public DB_JOB_DATA()
	{
		ID = ProtocolID.DB_JOB_DATA;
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

		packer.Pack_byte(levellimit);
		packer.Pack_byte(level);
		// exp is written between the two bytes and point; moving it here without the matching
		// change in UnpackMembers shifts every later field.
		packer.Pack_int64(exp);
		packer.Pack_uint16(point);
	}

	public override void DefaultUnpack(byte[] UnpackData , bool unpackID)
	{
		var Unpacker = new BinaryUnpacker(UnpackData);
		if(unpackID)
			ID = (ProtocolID)Unpacker.GetU32( );

		UnpackMembers(ref Unpacker);
		// UnpackedIndex keeps where the reader stopped, so a caller can tell how much of
		// UnpackData this record used.
		UnpackedIndex = Unpacker.Index;
	}

	public override void UnpackMembers(ref BinaryUnpacker Unpacker)
	{
		base.UnpackMembers(ref Unpacker);

		levellimit = Unpacker.Get_byte();
		level = Unpacker.Get_byte();
		exp = Unpacker.Get_int64();
		point = Unpacker.Get_uint16();
	}

	public static DB_JOB_DATA GetDefaultJobData()
	{
		var data = new DB_JOB_DATA();
        data.levellimit = 0;
		data.level	= 0;
		data.exp	= 0;
		data.point	= 0;
		return data;
	}

	public static DB_JOB_DATA GetInitialJobData(byte levellimit)
	{
		var data = new DB_JOB_DATA();
        data.levellimit = levellimit;
		// A new job starts at level 1 with 1 point and no experience, while GetDefaultJobData sets
		// every field to 0; levellimit is stored as given, with no check against level.
		data.level  = 1;
		data.exp	= 0L;
		data.point	= 1;
		return data;
	}
}
}
