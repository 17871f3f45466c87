/*
 * Defines the game-server messages, each of which turns its public fields into bytes and reads
 * them back in one fixed order. DefaultPack makes a new BinaryPacker and writes the ProtocolID as
 * a leading uint only when packID is true. It then calls PackMembers, which appends the base
 * fields and then the class's own, and stores the buffer in Data. DefaultUnpack does the reverse:
 * it reads the ID only when unpackID is true, calls UnpackMembers in the same field order and
 * records how far it read in UnpackedIndex. The two flags must agree, and a field added to one
 * member method must go at the same position in the other.
 */
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	public class PushCreateStatic : ProtocolBase			// 정적인 객체(*.static)일 때 생성
	{
		public uint id;
		public uint prefeb;
		public Vector2D pos;

		/// <summary>
		/// Only the constructor assigns ID, so a new instance packs the PushCreateStatic code
		/// whenever DefaultPack runs with packID true.
		/// </summary>
		public PushCreateStatic()
		{
			ID = ProtocolID.PushCreateStatic;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			// The ID is written only when packID is true. A message packed without it must be
			// unpacked with unpackID false, or the reader takes the first field as the ID and
			// every later field shifts.
			if(packID)
				packer.PackU32((uint)ID);

			// PackMembers writes the base fields before this class's own. Data therefore holds the
			// optional ID, then the base part, then id, prefeb and pos.
			PackMembers(ref packer);

			// Data is replaced by a new buffer on each call, so packing again after changing a
			// field gives fresh bytes.
			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
        
			packer.Pack_uint32(id);
			packer.Pack_uint32(prefeb);
			// pos goes through PackProtocolBase, so its byte form is decided by the Vector2D class
			// rather than here.
			packer.PackProtocolBase(pos);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			// Mirrors the packID check in DefaultPack; the value read replaces the ID the
			// constructor set.
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			// Records the reader's position after the last field, so the caller knows how much of
			// UnpackData this message used.
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
        
			// Reads must follow the PackMembers order exactly: id, then prefeb, then pos.
			id = Unpacker.Get_uint32();
			prefeb = Unpacker.Get_uint32();
			pos = Unpacker.GetProtocolBase<Vector2D>();
		}
	}

	/// <summary>
	/// Carries no fields of its own. Its payload is the ID when packID is true, plus whatever
	/// base.PackMembers writes.
	/// </summary>
	public class RequestCast : ProtocolBase			// 캐스팅 요청
	{
		public RequestCast()
		{
			ID = ProtocolID.RequestCast;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		}
	}

	public class PushCastTarget : ProtocolBase			// 타겟 캐스팅
	{
		public uint id;
		/// <summary>
		/// time is a ushort, so it is packed as 16 bits and holds only 0 to 65535.
		/// </summary>
		public ushort time;
		public uint target;
		public uint magic;

		public PushCastTarget()
		{
			ID = ProtocolID.PushCastTarget;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers (ref packer);
		
			packer.Pack_uint32(id);
			// The 16-bit time sits between two 32-bit values, so the reader must call Get_uint16
			// at exactly this point to keep target and magic aligned.
			packer.Pack_uint16(time);
			packer.Pack_uint32(target);
			packer.Pack_uint32(magic);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			id = Unpacker.Get_uint32();
			time = Unpacker.Get_uint16();
			target = Unpacker.Get_uint32();
			magic = Unpacker.Get_uint32();
		}
	}

	public class PushHitTarget : ProtocolBase				// 전투 결과 정보
	{
		/// <summary>
		/// The low values name what was hit. UNINTERRUPT is the high bit 0x80 added on top, so
		/// UNINTERRUPT_HP is 0x80, UNINTERRUPT_CRITICAL is 0x81 and UNINTERRUPT_MP is 0x82.
		/// </summary>
		public enum Type : byte
		{
			HP = 0,
			CRITICAL = 1,
			MP = 2,
			OCP = 3,
			OTHER = 4,
			UNINTERRUPT = 0x80, 
			UNINTERRUPT_HP = UNINTERRUPT + HP, 
			UNINTERRUPT_CRITICAL = UNINTERRUPT + CRITICAL, 
			UNINTERRUPT_MP = UNINTERRUPT + MP, 
		}

		public uint magic;
		public uint attacker;
		public uint defender;
		/// <summary>
		/// Kept as a raw byte rather than as Type, so it can hold any enum value, including the
		/// 0x80 combinations. Casting it to Type gives the named value, and type &amp; 0x7F gives
		/// the base kind: 0x82 gives 2, which is MP.
		/// </summary>
		public byte type;
		/// <summary>
		/// hitValue and currentValue are signed and packed with Pack_int32, so negative values
		/// survive the round trip.
		/// </summary>
		public int hitValue;
		public int currentValue;
		public byte hitIndex;

		public PushHitTarget()
		{
			ID = ProtocolID.PushHitTarget;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			
			packer.Pack_uint32(magic);
			packer.Pack_uint32(attacker);
			packer.Pack_uint32(defender);
			// The one-byte type comes between the 32-bit ids and the 32-bit values, so the unpack
			// order below must match byte for byte.
			packer.Pack_byte(type);
			packer.Pack_int32(hitValue);
			packer.Pack_int32(currentValue);
			packer.Pack_byte(hitIndex);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			
			magic = Unpacker.Get_uint32();
			attacker = Unpacker.Get_uint32();
			defender = Unpacker.Get_uint32();
			type = Unpacker.Get_byte();
			hitValue = Unpacker.Get_int32();
			currentValue = Unpacker.Get_int32();
			hitIndex = Unpacker.Get_byte();
		}
	}

	public class RequestMove : ProtocolBase	// 이동 명령
	{
		public Vector2D pos;

		public RequestMove()
		{
			ID = ProtocolID.RequestMove;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			// The request carries only the target position, and Vector2D decides its encoding
			// through PackProtocolBase.
			packer.PackProtocolBase(pos);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			pos = Unpacker.GetProtocolBase<Vector2D>();
		}
	}

	public class PushCreateTalkable : ProtocolBase			// 대화 가능한 객체(*.talk) 생성
	{
		public uint id;
		public uint prefeb;
		public byte dir;		// 방향
		public string name;
		public Vector2D pos;

		public PushCreateTalkable()
		{
			ID = ProtocolID.PushCreateTalkable;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
        
			packer.Pack_uint32(id);
			packer.Pack_uint32(prefeb);
			packer.Pack_byte(dir);
			// name goes between dir and pos through Pack_string, so the reader must call
			// Get_string at the same point for pos to be read from the right offset.
			packer.Pack_string(name);
			packer.PackProtocolBase(pos);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
        
			id = Unpacker.Get_uint32();
			prefeb = Unpacker.Get_uint32();
			dir = Unpacker.Get_byte();
			name = Unpacker.Get_string();
			pos = Unpacker.GetProtocolBase<Vector2D>();
		}
	}

	public class RequestTalk : ProtocolBase			// 대화 요청
	{
		public uint target;

		public RequestTalk()
		{
			ID = ProtocolID.RequestTalk;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			// The whole request is one uint after the base fields.
			packer.Pack_uint32(target);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			target = Unpacker.Get_uint32();
		}
	}

	public class PushTalk : ProtocolBase			// 대화 시작
	{
		public uint id;
		public int nMsgID;

		public PushTalk()
		{
			ID = ProtocolID.PushTalk;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			packer.Pack_uint32(id);
			// id is unsigned and nMsgID is signed, and each is read back with the matching Get
			// call in UnpackMembers.
			packer.Pack_int32(nMsgID);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			id = Unpacker.Get_uint32();
			nMsgID = Unpacker.Get_int32();
		}
	}

	public class TalkEvent : ProtocolBase			// 대화 응용
	{
		/// <summary>
		/// Exit and Next are 0 and 1, and Option1 to Option5 are 2 to 6, so option n is sent as n +
		/// 1; for example, Option3 is 4.
		/// </summary>
		public enum Type : byte
		{
			Exit = 0, 
			Next = 1, 
			Option1 = 2, 
			Option2 = 3, 
			Option3 = 4, 
			Option4 = 5, 
			Option5 = 6, 
		}

		/// <summary>
		/// Event codes sent in type that are not talk-window answers.
		/// </summary>
		public static class CS
		{
			/// <summary>
			/// Opens the talk of the target the client moves to.
			/// </summary>
			public const byte TER_OPEN = 7;
		}

		/// <summary>
		/// A byte, so it can carry either a Type value from 0 to 6 or a CS code. TER_OPEN is 7, so
		/// it follows Option5 without sharing a value with any Type member.
		/// </summary>
		public byte type;
        
		public TalkEvent()
		{
			ID = ProtocolID.TalkEvent;
		}

		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();

			if(packID)
				packer.PackU32((uint)ID);

			PackMembers(ref packer);

			Data = packer.GetBuffer();
		}

		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
			// The whole event is one byte after the base fields.
			packer.Pack_byte(type);
		}

		public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();

			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}

		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
			type = Unpacker.Get_byte();
		}
	}

	public class PushCastPos : ProtocolBase					// 캐스팅(위치/방향기반)
	{
		public uint id;
		public ushort time;
		public uint magic;
        
		public Vector2D pos;

		public PushCastPos()
		{
			ID = ProtocolID.PushCastPos;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			packer.Pack_uint32(id);
			// The layout is id, the 16-bit time, magic and then pos. Unlike PushCastTarget, it
			// carries pos instead of target, and magic comes before the position.
			packer.Pack_uint16(time);
			packer.Pack_uint32(magic);
			packer.PackProtocolBase(pos);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			id = Unpacker.Get_uint32();
			time = Unpacker.Get_uint16();
			magic = Unpacker.Get_uint32();
			pos = Unpacker.GetProtocolBase<Vector2D>();
		}
	}

	public class RequestCastTarget : ProtocolBase			// 타겟 캐스팅 요청
	{
		public uint magic;
		public uint target;

		public RequestCastTarget()
		{
			ID = ProtocolID.RequestCastTarget;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			// magic comes before target here, the reverse of the order in PushCastTarget.
			packer.Pack_uint32(magic);
			packer.Pack_uint32(target);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			magic = Unpacker.Get_uint32();
			target = Unpacker.Get_uint32();
		}
	}

	public class RequestCastPos : ProtocolBase				// 위치 기반 캐스팅 명령
	{
		public uint magic;
		public Vector2D pos;
		
		public RequestCastPos()
		{
			ID = ProtocolID.RequestCastPos;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			packer.Pack_uint32(magic);
			// magic is written first, then the position through Vector2D's own packing.
			packer.PackProtocolBase(pos);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			magic = Unpacker.Get_uint32();
			pos = Unpacker.GetProtocolBase<Vector2D>();
		}
	}

	public class PushBuff : ProtocolBase					// 버프
	{
		public uint target;
		public uint magic;
		/// <summary>
		/// time is a long packed with Pack_int64, unlike the ushort time of the cast messages, so
		/// it can hold values well beyond 65535.
		/// </summary>
		public long time;	
	
		public PushBuff()
		{
			ID = ProtocolID.PushBuff;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			packer.Pack_uint32(target);
			packer.Pack_uint32(magic);
			packer.Pack_int64(time);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			target = Unpacker.Get_uint32();
			magic = Unpacker.Get_uint32();
			time = Unpacker.Get_int64();
		}
	}

	public class PushChangeJob : ProtocolBase			// 직업 변경
	{
		public uint id;
		/// <summary>
		/// job is a byte here, while RequestChangeJob carries it as a uint. Moving a value from
		/// that message to this one needs an explicit cast, and any value above 255 loses its high
		/// bits.
		/// </summary>
		public byte job;

		public PushChangeJob()
		{
			ID = ProtocolID.PushChangeJob;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			packer.Pack_uint32(id);
			packer.Pack_byte(job);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			id = Unpacker.Get_uint32();
			job = Unpacker.Get_byte();
		}
	}

	public class RequestChangeJob : ProtocolBase			// 직업 변경 요청
	{
		public uint job;

		public RequestChangeJob()
		{
			ID = ProtocolID.RequestChangeJob;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			packer.Pack_uint32(job);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			job = Unpacker.Get_uint32();
		}
	}

	public class RequestNormalAttack : ProtocolBase			// 기본공격
	{
		public uint target;

		public RequestNormalAttack()
		{
			ID = ProtocolID.RequestNormalAttack;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			// Only the target id is sent after the base fields.
			packer.Pack_uint32(target);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			target = Unpacker.Get_uint32();
		}
	}

	public class PushQuest : ProtocolBase			// 퀘스트 알림
	{
		public DB_QUEST_DATA QuestData;

		public PushQuest()
		{
			ID = ProtocolID.PushQuest;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			// QuestData is encoded by its own class through PackProtocolBase, so this message's
			// layout follows DB_QUEST_DATA's.
			packer.PackProtocolBase(QuestData);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			// GetProtocolBase builds a new value on read, which replaces whatever QuestData held
			// before.
			QuestData = Unpacker.GetProtocolBase<DB_QUEST_DATA>();
		}
	}

	public class PushUpdateHP : ProtocolBase				// HP 업데이트
	{
		public uint id;
		public int hp;

		public PushUpdateHP()
		{
			ID = ProtocolID.PushUpdateHP;
		}
	
		public override void DefaultPack(bool packID)
		{
			BinaryPacker packer = new BinaryPacker();
		
			if(packID)	
				packer.PackU32((uint)ID);

			PackMembers(ref packer);
		
			Data = packer.GetBuffer();
		}
	
		public override void PackMembers(ref BinaryPacker packer)
		{
			base.PackMembers(ref packer);
		
			packer.Pack_uint32(id);
			// hp is signed and goes out with Pack_int32, so a negative value is sent unchanged.
			packer.Pack_int32(hp);
		}
	
		public override void DefaultUnpack (byte[] UnpackData, bool unpackID)
		{
			BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
		
			if(unpackID)
				ID = (ProtocolID)unpacker.GetU32();
		
			UnpackMembers(ref unpacker);
			UnpackedIndex = unpacker.Index;
		}
	
		public override void UnpackMembers(ref BinaryUnpacker Unpacker)
		{
			base.UnpackMembers(ref Unpacker);
		
			id = Unpacker.Get_uint32();
			hp = Unpacker.Get_int32();
		}
	}
}
