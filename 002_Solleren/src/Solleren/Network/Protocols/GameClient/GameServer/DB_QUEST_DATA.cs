using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
/// <summary>
/// Quest record: owner and quest ids, start and finish times as 64-bit values, a limit, and a
/// variable-length array of goal parameters.
/// </summary>
public class DB_QUEST_DATA:ProtocolBase
{
	////////////////////////////////////////////////////////enums
	/// <summary>
	/// Quest states as the field reads them: NONE, START, FIND and COMPLETE are the 0 (not taken),
	/// 1 (running), 2 (finished) and 5 (goals met) of QuestButton.GetQuestState; CANCEL is the -1
	/// that FieldTask.CheckQuestIsFinish answers for unmet goals, as START's 1 is its answer for met.
	/// </summary>
	public enum STATE : int
	{
		CANCEL   = -1,
		NONE     = 0,
		START    = 1,
		FIND     = 2,
		COMPLETE = 5,
	};
	/// <summary>
	/// A quest's state as QuestButton.GetQuestStateByQuestID answers it: RUN is its 1 (running),
	/// SUCCESS its 5 (goals met).
	/// </summary>
	public enum QUEST_STATE : byte
	{
		RUN     = 1,
		SUCCESS = 5,
	};

	////////////////////////////////////////////////////////members
	public uint uOwnerID;
	public uint uQuestID;
	public long lStartTime;
	public long lFinishTime;
	public int  nLimitTime;
	public int [] nGoalParam;

	////////////////////////////////////////////////////////method
	public DB_QUEST_DATA()
	{
		ID = ProtocolID.DB_QUEST_DATA;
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

		packer.Pack_uint32(uOwnerID);
		packer.Pack_uint32(uQuestID);
		packer.Pack_int64(lStartTime);
		packer.Pack_int64(lFinishTime);
		packer.Pack_int32(nLimitTime);
		// The array is last because its length varies. Any field added after it must be packed and
		// unpacked after the array in both methods.
		packer.PackArray(nGoalParam);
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

		uOwnerID = Unpacker.Get_uint32();
		uQuestID = Unpacker.Get_uint32();
		lStartTime = Unpacker.Get_int64();
		lFinishTime = Unpacker.Get_int64();
		nLimitTime = Unpacker.Get_int32();
		// nGoalParam is replaced by a new array on each unpack, and its length comes from the
		// data.
		nGoalParam = Unpacker.GetArray_int32();
	}
}
}
