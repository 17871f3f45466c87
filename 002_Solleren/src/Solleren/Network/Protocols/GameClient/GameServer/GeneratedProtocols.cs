/*
 * Defines game-protocol messages passed between client and game server, each a subclass holding
 * public fields and a fixed ProtocolID that its constructor assigns. To send, a caller fills the
 * fields and calls DefaultPack. DefaultPack optionally writes the ID as an unsigned 32-bit value,
 * lets PackMembers write the base members and then this class's fields in declared order, and
 * stores the bytes in Data. To receive, DefaultUnpack optionally reads the ID, lets UnpackMembers
 * read the same fields in the same order, and records where reading stopped in UnpackedIndex. Some
 * messages nest others through PackArray, GetArray_ProtocolBase and PackProtocolBase, and
 * DB_BUFF_DATA_0 converts its records into DB_BUFF_DATA.
 */
using System;
using Solleren.Network.Protocols;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Carries three slot numbers as signed 32-bit values. Nothing on the wire labels them, so the
	/// receiver can only tell them apart by position: refine stone first, then equip, then medium.
	/// </summary>
	public class RequestRefine: ProtocolBase
    {
	    public int nRefineStoneSlot;
	    public int nEquipSlot;
	    public int nMediumSlot;
	    /// <summary>
	    /// Each new instance starts tagged with ProtocolID.RequestRefine, so DefaultPack writes the
	    /// right ID without the caller setting it. DefaultUnpack with unpackID true overwrites ID
	    /// with whatever the buffer holds and does not check that it matches.
	    /// </summary>
	    public RequestRefine()
        {
            ID = ProtocolID.RequestRefine;
        }
        /// <summary>
        /// A fresh packer is built on every call, so Data is replaced, not appended to. With packID
        /// false, Data holds only the members, and the reader must then call DefaultUnpack with
        /// unpackID false.
        /// </summary>
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            // The ID goes before every member so a reader can take it off with GetU32 before
            // UnpackMembers runs. If the packID used here and the unpackID used on the other side
            // disagree, every field after it is read from the wrong position.
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            // The buffer is taken only after all members are written, so Data reflects the field
            // values at this moment. A field changed afterwards is not sent until DefaultPack is
            // called again.
            Data = packer.GetBuffer();
        }
        /// <summary>
        /// Base members are written first, then the three slots. UnpackMembers reads in exactly
        /// this order, so reordering or retyping a line here without the matching line there
        /// misreads every later field.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_int32( nRefineStoneSlot );
			packer.Pack_int32( nEquipSlot );
			packer.Pack_int32( nMediumSlot );
        }
        /// <summary>
        /// Reading starts at the beginning of UnpackData. With unpackID true, the first value is
        /// cast straight to ProtocolID with no range check, so an unknown number still ends up in
        /// ID.
        /// </summary>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            // Records the unpacker's position after the last member; bytes beyond that point in
            // UnpackData were not consumed by this message.
            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			nRefineStoneSlot = Unpacker.Get_int32();
			nEquipSlot = Unpacker.Get_int32();
			nMediumSlot = Unpacker.Get_int32();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Asks for a change to the relation with the player named in pRequestName. The kind of change
	/// travels as an ACTIVETYPE value cast into the byte cActiveType.
	/// </summary>
	public class RequestFriendRelationActive: ProtocolBase
    {
	    public  string pRequestName;
	    public byte cActiveType;
	    /// <summary>
	    /// No explicit values are given, so MOVE_TOGOODFRIEND is 0, MOVE_TOBLACKLIST 1 and REMOVE
	    /// 2. A message whose cActiveType was never set therefore carries MOVE_TOGOODFRIEND.
	    /// Inserting a new member shifts the numbers of those after it.
	    /// </summary>
	    public enum ACTIVETYPE
	    {
	    	MOVE_TOGOODFRIEND, 
	    	MOVE_TOBLACKLIST, 
	    	REMOVE, 
	    };
	    
	    public RequestFriendRelationActive()
        {
            ID = ProtocolID.RequestFriendRelationActive;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_string( pRequestName );
			packer.Pack_byte( cActiveType );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			// Mirrors PackMembers: the name string first, then the type byte. Reading the byte
			// first would take it from the string's encoded bytes.
			pRequestName = Unpacker.Get_string();
			cActiveType = Unpacker.Get_byte();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Carries the same relation request plus a login ID and a signed 64-bit last-online value. Its
	/// ACTIVETYPE numbering matches the one in RequestFriendRelationActive, so a cActiveType byte
	/// copied between the two keeps its meaning only while both enums list the same members in the
	/// same order.
	/// </summary>
	public class ENCMD_RequestRelationActive: ProtocolBase
    {
	    public  uint uLoginID;
	    public  string pRequestName;
	    public  long lLastOnLineTime;
	    public byte cActiveType;
	    public enum ACTIVETYPE
	    {
	    	MOVE_TOGOODFRIEND, 
	    	MOVE_TOBLACKLIST, 
	    	REMOVE, 
	    };
	    
	    public ENCMD_RequestRelationActive()
        {
            ID = ProtocolID.ENCMD_RequestRelationActive;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			// uLoginID is packed unsigned and read back with Get_uint32. A signed getter on the
			// read side would turn values above int.MaxValue negative.
			packer.Pack_uint32( uLoginID );
			packer.Pack_string( pRequestName );
			packer.Pack_int64( lLastOnLineTime );
			packer.Pack_byte( cActiveType );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			uLoginID = Unpacker.Get_uint32();
			pRequestName = Unpacker.Get_string();
			lLastOnLineTime = Unpacker.Get_int64();
			cActiveType = Unpacker.Get_byte();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Has no fields of its own. Its packed form is the optional ID plus whatever the base
	/// PackMembers writes, so the message type alone makes up the request.
	/// </summary>
	public class CMD_RequestFriendGroupWndData: ProtocolBase
    {
	    
	    public CMD_RequestFriendGroupWndData()
        {
            ID = ProtocolID.CMD_RequestFriendGroupWndData;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            // This pass-through keeps the base members on the wire. Dropping it would leave
            // readers that call the base UnpackMembers reading past the end of the data.
            base.PackMembers(ref packer);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Derives from ProtocolToClient rather than ProtocolBase, so the members written before
	/// AllSend are those of ProtocolToClient. AllSend carries zero or more ENPRT_FFRIENDOBJBASE
	/// records as one array field.
	/// </summary>
	public class ENPRT_FFRIENDOBJS: ProtocolToClient
    {
	    public ENPRT_FFRIENDOBJBASE [] AllSend;
	    
	    public ENPRT_FFRIENDOBJS()
        {
            ID = ProtocolID.ENPRT_FFRIENDOBJS;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			// The whole array goes through one PackArray call, and the reader uses
			// GetArray_ProtocolBase with the same element type. Changing AllSend's element type
			// means changing both lines.
			packer.PackArray(AllSend);
        }
        /// <summary>
        /// With unpackID true, reading goes ID, then the ProtocolToClient members, then AllSend.
        /// </summary>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			// AllSend is replaced by the array the unpacker returns, so a reference kept to the
			// previous array does not see the received records.
			AllSend = Unpacker.GetArray_ProtocolBase<ENPRT_FFRIENDOBJBASE>();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// A compact friend-list entry made of a name, an online status byte, a signed 16-bit relation
	/// rank and an unsigned 32-bit activity value.
	/// </summary>
	public class FRIENDLISTDATA: ProtocolBase
    {
	    public  string pName;
	    public byte cOnLineStatus;
	    public short wRelationRank;
	    public uint uActivityValue;
	    
	    public FRIENDLISTDATA()
        {
            ID = ProtocolID.FRIENDLISTDATA;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_string( pName );
			packer.Pack_byte( cOnLineStatus );
			// wRelationRank is signed; reading it with Get_int16 keeps negative ranks negative.
			// Both sides must agree on the 16-bit width or uActivityValue is read from the wrong
			// offset.
			packer.Pack_int16( wRelationRank );
			packer.Pack_uint32( uActivityValue );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			pName = Unpacker.Get_string();
			cOnLineStatus = Unpacker.Get_byte();
			wRelationRank = Unpacker.Get_int16();
			uActivityValue = Unpacker.Get_uint32();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// A full friend profile sent through ProtocolToClient, made of fifteen fields in a fixed
	/// order. Each of the three IDs is followed by a string, and the birth date is split into
	/// separate month and day bytes.
	/// </summary>
	public class ENPRT_RequestFriendData: ProtocolToClient
    {
	    public  uint uFriendLoginID;
	    public  string pName;
	    public  uint uGroupID;
	    public  string pGroupName;
	    public  uint uGuildID;
	    public  string pGuildName;
	    /// <summary>
	    /// Month and day are plain bytes with no range check in this class, so any value from 0 to
	    /// 255 packs and unpacks unchanged.
	    /// </summary>
	    public byte cBirthMonth;
	    public byte cBirthDay;
	    public short wLv;
	    public byte cOnLineStatus;
	    public short wRelationRank;
	    public uint uRelationValue;
	    public uint uCurrentMap;
	    public byte cFaceIcon;
	    public bool bSex;
	    
	    public ENPRT_RequestFriendData()
        {
            ID = ProtocolID.ENPRT_RequestFriendData;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( uFriendLoginID );
			packer.Pack_string( pName );
			packer.Pack_uint32( uGroupID );
			packer.Pack_string( pGroupName );
			packer.Pack_uint32( uGuildID );
			packer.Pack_string( pGuildName );
			packer.Pack_byte( cBirthMonth );
			packer.Pack_byte( cBirthDay );
			packer.Pack_int16( wLv );
			packer.Pack_byte( cOnLineStatus );
			packer.Pack_int16( wRelationRank );
			packer.Pack_uint32( uRelationValue );
			packer.Pack_uint32( uCurrentMap );
			packer.Pack_byte( cFaceIcon );
			// bSex is the last field written. A new field has to be appended both here and after
			// Get_boolean in UnpackMembers, not inserted earlier on only one side, or the two
			// sides stop lining up.
			packer.Pack_boolean( bSex );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			uFriendLoginID = Unpacker.Get_uint32();
			pName = Unpacker.Get_string();
			uGroupID = Unpacker.Get_uint32();
			pGroupName = Unpacker.Get_string();
			uGuildID = Unpacker.Get_uint32();
			pGuildName = Unpacker.Get_string();
			cBirthMonth = Unpacker.Get_byte();
			cBirthDay = Unpacker.Get_byte();
			wLv = Unpacker.Get_int16();
			cOnLineStatus = Unpacker.Get_byte();
			wRelationRank = Unpacker.Get_int16();
			uRelationValue = Unpacker.Get_uint32();
			uCurrentMap = Unpacker.Get_uint32();
			cFaceIcon = Unpacker.Get_byte();
			bSex = Unpacker.Get_boolean();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Request from the asker identified by uAskerLoginID. cAskType holds an ASKTYPE value cast to
	/// a byte.
	/// </summary>
	public class ENCMD_RequestItemsCommand: ProtocolBase
    {
	    public  uint uAskerLoginID;
	    public byte cAskType;
	    /// <summary>
	    /// Values are implicit: ASK_RETURNITEM is 0, ASK_VIRTUALITEM 1 and ASK_BUYITEMLIST 2. An
	    /// unset cAskType therefore reads as ASK_RETURNITEM.
	    /// </summary>
	    public enum ASKTYPE
	    {
	    	ASK_RETURNITEM,  // 找回物品的命令
	    	ASK_VIRTUALITEM, // 获取虚拟物品的命令
	    	ASK_BUYITEMLIST, // 获取购买列表
	    };
	    
	    public ENCMD_RequestItemsCommand()
        {
            ID = ProtocolID.ENCMD_RequestItemsCommand;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( uAskerLoginID );
			packer.Pack_byte( cAskType );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			uAskerLoginID = Unpacker.Get_uint32();
			cAskType = Unpacker.Get_byte();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Extends the item request with an account ID, the asker's name and a set ID. This class
	/// declares no enum, so cAskType carries whatever byte the sender stored.
	/// </summary>
	public class ACCMD_RequestItemsCommand: ProtocolBase
    {
	    public  uint uAccountID;
	    public  uint uAskerLoginID;
	    public  string pAskerName;
	    public byte cSetID;
	    public byte cAskType;
	    
	    public ACCMD_RequestItemsCommand()
        {
            ID = ProtocolID.ACCMD_RequestItemsCommand;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( uAccountID );
			packer.Pack_uint32( uAskerLoginID );
			packer.Pack_string( pAskerName );
			// cSetID and cAskType are adjacent single bytes. Swapping their order on only one side
			// would still decode without error, but with the two values exchanged.
			packer.Pack_byte( cSetID );
			packer.Pack_byte( cAskType );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			uAccountID = Unpacker.Get_uint32();
			uAskerLoginID = Unpacker.Get_uint32();
			pAskerName = Unpacker.Get_string();
			cSetID = Unpacker.Get_byte();
			cAskType = Unpacker.Get_byte();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// An item record: a result code, IDs, a count, a binder, a flag word, a reinforcement value,
	/// enchant values, and an endpoint ID as the last field.
	/// </summary>
	public class ACPRT_DBRITEM_DATA: ProtocolBase
    {
	    /// <summary>
	    /// Equals the length of the array Enchant starts with.
	    /// </summary>
	    public const byte MAX_ENCHANT_SLOTS = 5;
	    public byte cActResult;
	    public  uint uRItemID;
	    public  uint uOwnerID;
	    public  uint proto;
	    public  int count;
	    public  uint binderID;
	    public  uint dbflag;
	    public  int reinforcement;
	    /// <summary>
	    /// Starts as five zeros, but UnpackMembers replaces it with the array GetArray_uint32
	    /// returns. After a receive, it is that array, not the initial one.
	    /// </summary>
	    public uint [] Enchant = new uint[5];
	    public  uint EndPointID;
	    /// <summary>
	    /// RACK_OK is 0, RACK_ERROR 1 and RACK_NO_ITEM 2, so a cActResult left at its default reads
	    /// as RACK_OK.
	    /// </summary>
	    public enum ACTRESULT
	    {
	    	RACK_OK, 
	    	RACK_ERROR,  // 包括用户no物品的情况
	    	RACK_NO_ITEM, 
	    };
	    
	    public ACPRT_DBRITEM_DATA()
        {
            ID = ProtocolID.ACPRT_DBRITEM_DATA;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_byte( cActResult );
			packer.Pack_uint32( uRItemID );
			packer.Pack_uint32( uOwnerID );
			packer.Pack_uint32( proto );
			packer.Pack_int32( count );
			packer.Pack_uint32( binderID );
			packer.Pack_uint32( dbflag );
			packer.Pack_int32( reinforcement );
			// Enchant goes through PackArray as a whole, between reinforcement and EndPointID. The
			// reader takes it with GetArray_uint32 at the same position.
			packer.PackArray( Enchant );
			// Up to Enchant, this layout matches ENPRT_DBRITEM_DATA; only this class continues
			// with EndPointID.
			packer.Pack_uint32( EndPointID );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			cActResult = Unpacker.Get_byte();
			uRItemID = Unpacker.Get_uint32();
			uOwnerID = Unpacker.Get_uint32();
			proto = Unpacker.Get_uint32();
			count = Unpacker.Get_int32();
			binderID = Unpacker.Get_uint32();
			dbflag = Unpacker.Get_uint32();
			reinforcement = Unpacker.Get_int32();
			Enchant = Unpacker.GetArray_uint32();
			EndPointID = Unpacker.Get_uint32();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Carries the same item fields as ACPRT_DBRITEM_DATA in the same order, minus EndPointID, and
	/// derives from ProtocolToClient. This class declares no ACTRESULT, so cActResult is just a
	/// byte here.
	/// </summary>
	public class ENPRT_DBRITEM_DATA: ProtocolToClient
    {
	    public byte cActResult;
	    public  uint uRItemID;
	    public  uint uOwnerID;
	    public  uint proto;
	    public  int count;
	    public  uint binderID;
	    public  uint dbflag;
	    public  int reinforcement;
	    /// <summary>
	    /// The initial five-element array is what PackMembers sends unless the caller assigns
	    /// another one. UnpackMembers replaces it.
	    /// </summary>
	    public uint [] Enchant = new uint[5];
	    
	    public ENPRT_DBRITEM_DATA()
        {
            ID = ProtocolID.ENPRT_DBRITEM_DATA;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_byte( cActResult );
			packer.Pack_uint32( uRItemID );
			packer.Pack_uint32( uOwnerID );
			packer.Pack_uint32( proto );
			packer.Pack_int32( count );
			packer.Pack_uint32( binderID );
			packer.Pack_uint32( dbflag );
			packer.Pack_int32( reinforcement );
			packer.PackArray( Enchant );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			cActResult = Unpacker.Get_byte();
			uRItemID = Unpacker.Get_uint32();
			uOwnerID = Unpacker.Get_uint32();
			proto = Unpacker.Get_uint32();
			count = Unpacker.Get_int32();
			binderID = Unpacker.Get_uint32();
			dbflag = Unpacker.Get_uint32();
			reinforcement = Unpacker.Get_int32();
			// Enchant is the last field read; no EndPointID follows in this layout.
			Enchant = Unpacker.GetArray_uint32();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Reports the outcome for a returned-item request, naming the returned item, the asked item
	/// and the asker.
	/// </summary>
	public class ENCMD_RequestReturnItemsResult: ProtocolBase
    {
	    public  uint uRItemID;
	    public  uint uAskItemID;
	    public  uint uAskerLoginID;
	    public byte cResult;
	    /// <summary>
	    /// Here the error value comes first: RESULT_ERROR is 0, RESULT_OK 1 and RESULT_CANCEL 2. A
	    /// message whose cResult was never set therefore reads as an error, the opposite of
	    /// ACTRESULT's default.
	    /// </summary>
	    public enum ResultType
	    {
	    	RESULT_ERROR, 
	    	RESULT_OK, 
	    	RESULT_CANCEL, 
	    };
	    
	    public ENCMD_RequestReturnItemsResult()
        {
            ID = ProtocolID.ENCMD_RequestReturnItemsResult;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( uRItemID );
			packer.Pack_uint32( uAskItemID );
			packer.Pack_uint32( uAskerLoginID );
			packer.Pack_byte( cResult );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			uRItemID = Unpacker.Get_uint32();
			uAskItemID = Unpacker.Get_uint32();
			uAskerLoginID = Unpacker.Get_uint32();
			cResult = Unpacker.Get_byte();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Carries a return outcome with the asker's name and set ID instead of a login ID. Its field
	/// order differs from ENCMD_RequestReturnItemsResult, with uRItemID last, so neither class can
	/// read the other's bytes.
	/// </summary>
	public class ACCMD_RequestReturnItemsResult: ProtocolBase
    {
	    public  uint uAskItemID;
	    public  string pAskerName;
	    public byte cSetID;
	    public byte cActiveResult;
	    public  uint uRItemID;
	    
	    public ACCMD_RequestReturnItemsResult()
        {
            ID = ProtocolID.ACCMD_RequestReturnItemsResult;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( uAskItemID );
			packer.Pack_string( pAskerName );
			packer.Pack_byte( cSetID );
			packer.Pack_byte( cActiveResult );
			// uRItemID comes last here but first in ENCMD_RequestReturnItemsResult. Code that
			// copies between the two has to match fields by name, not position.
			packer.Pack_uint32( uRItemID );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			uAskItemID = Unpacker.Get_uint32();
			pAskerName = Unpacker.Get_string();
			cSetID = Unpacker.Get_byte();
			cActiveResult = Unpacker.Get_byte();
			uRItemID = Unpacker.Get_uint32();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// A buff record of magic and msec only, without the param of DB_BUFF_DATA_1. NewVersion turns
	/// it into a DB_BUFF_DATA.
	/// </summary>
	public class DB_BUFF_DATA_0: ProtocolBase
    {
	    public  uint magic;
	    public  long msec;
	    
	    public DB_BUFF_DATA_0()
        {
            ID = ProtocolID.DB_BUFF_DATA_0;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( magic );
			packer.Pack_int64( msec );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			magic = Unpacker.Get_uint32();
			msec = Unpacker.Get_int64();
        }
        /// <summary>
        /// Copies magic and msec into a new DB_BUFF_DATA and sets param to 0, since this layout has
        /// none. For example, magic 7 and msec 5000 become magic 7, msec 5000, param 0. The
        /// result's ID is DB_BUFF_DATA, set by its constructor.
        /// </summary>
        public DB_BUFF_DATA NewVersion()
        {
            DB_BUFF_DATA result = new DB_BUFF_DATA();
            result.magic = this.magic;
            result.msec = this.msec;
            result.param = 0;
			return result;
        }
        /// <summary>
        /// Converts element by element into an array of the same length; an empty input gives an
        /// empty result. A null array throws on Length, and a null element throws when NewVersion
        /// is called on it, so no result is returned in either case.
        /// </summary>
        public static DB_BUFF_DATA[] NewVersion(DB_BUFF_DATA_0[] oldarr)
        {
            DB_BUFF_DATA[] result = new DB_BUFF_DATA[oldarr.Length];
            for(int i = 0; i < oldarr.Length; i++)
            {
                result[i] = oldarr[i].NewVersion();
            }
			return result;
        }
    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Has the same two fields, in the same order, as DB_BUFF_DATA_0, under its own ID. It is the
	/// element type of buffdata in both pop messages, and it has no param field, so a
	/// DB_BUFF_DATA's param cannot travel inside it.
	/// </summary>
	public class SEND_BUFF_DATA: ProtocolBase
    {
	    public  uint magic;
	    public  long msec;
	    
	    public SEND_BUFF_DATA()
        {
            ID = ProtocolID.SEND_BUFF_DATA;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( magic );
			packer.Pack_int64( msec );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			magic = Unpacker.Get_uint32();
			msec = Unpacker.Get_int64();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// A buff record that adds a 32-bit param after magic and msec. DB_BUFF_DATA inherits these
	/// fields and this layout.
	/// </summary>
	public class DB_BUFF_DATA_1: ProtocolBase
    {
	    public  uint magic;
	    public  long msec;
	    public  uint param;
	    
	    public DB_BUFF_DATA_1()
        {
            ID = ProtocolID.DB_BUFF_DATA_1;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( magic );
			packer.Pack_int64( msec );
			// param comes after the two fields shared with DB_BUFF_DATA_0 and SEND_BUFF_DATA, so
			// their members form a prefix of this layout.
			packer.Pack_uint32( param );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			magic = Unpacker.Get_uint32();
			msec = Unpacker.Get_int64();
			param = Unpacker.Get_uint32();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Adds no fields. Its wire layout is DB_BUFF_DATA_1's magic, msec and param through the
	/// inherited PackMembers; only the ID differs.
	/// </summary>
	public class DB_BUFF_DATA: DB_BUFF_DATA_1
    {
	    
	    /// <summary>
	    /// The base constructor runs first and sets ID to DB_BUFF_DATA_1. This body then overwrites
	    /// it, so a DB_BUFF_DATA packs its own ID.
	    /// </summary>
	    public DB_BUFF_DATA()
        {
            ID = ProtocolID.DB_BUFF_DATA;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        /// <summary>
        /// Calls DB_BUFF_DATA_1.PackMembers, which calls its own base first, so the order is base
        /// members, magic, msec, param.
        /// </summary>
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }
        /// <summary>
        /// Static, so the value is available without an instance. It returns a literal and reads
        /// nothing from ProtocolID, so editing the enum does not change what this returns.
        /// </summary>
        public static uint GetProtocalID()
        {
            return 311334906;
        
        }
    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Announces a monster appearing. It carries an id, a monster number, a nested Mobility
	/// structure, a flag byte and an array of SEND_BUFF_DATA records.
	/// </summary>
	public class PushCharacterMonsterPop: ProtocolBase
    {
	    ///<summary>
	    ///Declare flag bits
	    ///</summary>
	    public const byte FLAG_DEAD = 2;
	    public const byte FLAG_HIDE_PLAYER = 4;
	    public const byte FLAG_DIR_LEFT = 32;
	    public const byte FLAG_ENEMY = 64;
	    public  uint id;
	    public  uint monster;
	    public  Solleren.Network.Protocols.Structure.Mobility mobility;
	    /// <summary>
	    /// A bit set built from the FLAG_ constants with the | operator. For example, FLAG_DEAD |
	    /// FLAG_ENEMY is 2 + 64 = 66, and (flag &amp; FLAG_ENEMY) != 0 tests a single bit. Bits 1,
	    /// 8 and 16 have no constant in this class.
	    /// </summary>
	    public byte flag;
	    public SEND_BUFF_DATA [] buffdata;
	    
	    public PushCharacterMonsterPop()
        {
            ID = ProtocolID.PushCharacterMonsterPop;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( id );
			packer.Pack_uint32( monster );
			// Mobility is written inline with false and read back with GetProtocolBase(false). The
			// argument must be the same on both sides, or flag and buffdata are read from the
			// wrong place.
			packer.PackProtocolBase(mobility,false);
			packer.Pack_byte( flag );
			packer.PackArray(buffdata);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			id = Unpacker.Get_uint32();
			monster = Unpacker.Get_uint32();
			mobility = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Mobility>(false);
			flag = Unpacker.Get_byte();
			// The element type here must stay SEND_BUFF_DATA to match what PackArray wrote.
			// Reading DB_BUFF_DATA instead would expect a param the sender never wrote.
			buffdata = Unpacker.GetArray_ProtocolBase<SEND_BUFF_DATA>();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Matches the monster pop message, except that pet is an unsigned 16-bit number rather than
	/// 32-bit, and FLAG_FADEIN adds bit 8.
	/// </summary>
	public class PushCharacterPetPop: ProtocolBase
    {
	    ///<summary>
	    ///Declare flag bits
	    ///</summary>
	    public const byte FLAG_DEAD = 2;
	    public const byte FLAG_HIDE_PLAYER = 4;
	    /// <summary>
	    /// Only this class defines bit 8. For example, a fading-in enemy facing left is 8 | 32 | 64
	    /// = 104.
	    /// </summary>
	    public const byte FLAG_FADEIN = 8;
	    public const byte FLAG_DIR_LEFT = 32;
	    public const byte FLAG_ENEMY = 64;
	    public  uint id;
	    public  ushort pet;
	    public  Solleren.Network.Protocols.Structure.Mobility mobility;
	    public byte flag;
	    public SEND_BUFF_DATA [] buffdata;
	    
	    public PushCharacterPetPop()
        {
            ID = ProtocolID.PushCharacterPetPop;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_uint32( id );
			// Packed as uint16 where the monster message packs a uint32. The two layouts differ in
			// width at this position, so one reader cannot handle both.
			packer.Pack_uint16( pet );
			packer.PackProtocolBase(mobility,false);
			packer.Pack_byte( flag );
			packer.PackArray(buffdata);
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			id = Unpacker.Get_uint32();
			pet = Unpacker.Get_uint16();
			mobility = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.Mobility>(false);
			flag = Unpacker.Get_byte();
			buffdata = Unpacker.GetArray_ProtocolBase<SEND_BUFF_DATA>();
        }

    }
}
namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// Sends three signed slot numbers, the bRemove flag and the bEmbeddingNum byte, in that order.
	/// </summary>
	public class RequestGemEmbedding: ProtocolBase
    {
	    public int nGemSlot;
	    public int nEquipSlot;
	    public int nMediumSlot;
	    public bool bRemove;
	    /// <summary>
	    /// Nothing in this class limits the value to GemNumType's Gem1 to Gem4, so 0 or 5 pack and
	    /// unpack unchanged.
	    /// </summary>
	    public byte bEmbeddingNum;
	    /// <summary>
	    /// MaxNum and Gem4 share the value 4, so converting 4 back to a name may give either one,
	    /// and a switch cannot list both as separate cases. There is no member with the value 0, so
	    /// a default GemNumType matches no name.
	    /// </summary>
	    public enum GemNumType
	    {
	    	MaxNum = 4, 
	    	Gem1 = 1, 
	    	Gem2 = 2, 
	    	Gem3 = 3, 
	    	Gem4 = 4, 
	    };
	    
	    public RequestGemEmbedding()
        {
            ID = ProtocolID.RequestGemEmbedding;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            PackMembers(ref packer);

            Data = packer.GetBuffer();
        }
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
			packer.Pack_int32( nGemSlot );
			packer.Pack_int32( nEquipSlot );
			packer.Pack_int32( nMediumSlot );
			packer.Pack_boolean( bRemove );
			packer.Pack_byte( bEmbeddingNum );
        }
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }
            UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
			nGemSlot = Unpacker.Get_int32();
			nEquipSlot = Unpacker.Get_int32();
			nMediumSlot = Unpacker.Get_int32();
			bRemove = Unpacker.Get_boolean();
			// This is the last byte consumed; DefaultUnpack then stores the position just past it
			// in UnpackedIndex.
			bEmbeddingNum = Unpacker.Get_byte();
        }

    }
}
