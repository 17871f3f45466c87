/*
 * Defines the message types exchanged with the game server for friend lookups, friend profile and
 * list data, quest requests, scripted event playback, UI toggles and item trades, and each one can
 * turn itself into bytes and back. Every class sets its ProtocolID in its constructor, after the
 * base constructor has run, so the most derived class's ID wins. DefaultPack creates a fresh
 * BinaryPacker, writes the ID as an unsigned 32-bit value when asked to, calls the virtual
 * PackMembers and stores the buffer in Data. DefaultUnpack mirrors this and saves the reader's
 * final Index in UnpackedIndex. Every PackMembers and UnpackMembers override calls its base first,
 * so inherited fields come before a class's own on the wire, and the read order must match the
 * write order exactly.
 */
using System;
using System.Collections.Concurrent;
using Ionic.Zlib;
namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// Extends the inherited friend-data request with one string target; on the wire the base
    /// request's members come first and pTragetName comes last.
    /// </summary>
    public class ENCMD_RequestUpdateFriendDataByName : ENCMD_RequestUpdateFriendData
    {

        /// <summary>
        /// Written with Pack_string after every inherited member, so a reader must consume all the
        /// base fields before it reaches this one.
        /// </summary>
        public string pTragetName;

        public ENCMD_RequestUpdateFriendDataByName()
            : base()
        {

            // Runs after the ENCMD_RequestUpdateFriendData constructor, so it replaces whatever ID
            // that constructor set; DefaultPack writes this value when packID is true.
            ID = ProtocolID.ENCMD_RequestUpdateFriendDataByName;


        }

        // 打包

        public override void DefaultPack(bool packID)
        {
            // A new packer on each call means Data holds only what this call writes; calling again
            // rebuilds the buffer from the current field values.
            BinaryPacker packer = new BinaryPacker();
            // With packID false the ID is left out and the buffer starts with the first member, so
            // the receiving side has to unpack with unpackID false to stay aligned.
            if (packID)
            {
                packer.PackU32((uint)ID);
            }
            // PackMembers is virtual, so an override in a further subclass would run here even
            // though this DefaultPack is the method called.
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Base members go first. For pTragetName "abc", the buffer holds the optional ID, then
            // the ENCMD_RequestUpdateFriendData members, then the packed string.
            base.PackMembers(ref packer);

            packer.Pack_string(pTragetName);
        }

        // 拆包
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            // Reads from the start of UnpackData and consumes the optional ID and the members in
            // the same order DefaultPack wrote them.
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                // The ID read from the buffer replaces the one the constructor set, so after
                // unpacking ID reflects the bytes rather than the class.
                ID = (ProtocolID)unpacker.GetU32();

            }
            UnpackMembers(ref unpacker);
            // UnpackedIndex records where reading stopped, so a caller can see how far this
            // message advanced through UnpackData.
            UnpackedIndex = unpacker.Index;
        }
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            // Reading the base fields first keeps the cursor in step with PackMembers, which also
            // wrote them first.
            base.UnpackMembers(ref Unpacker);

            // Must stay the last read, matching its place as the last write in PackMembers.
            pTragetName = Unpacker.Get_string();

        }
    }

    /// <summary>
    /// Same inherited request as the name-based variant, but it names the target with an unsigned
    /// 32-bit login ID instead of a string.
    /// </summary>
    public class ENCMD_RequestUpdateFriendDataByLoginID : ENCMD_RequestUpdateFriendData
    {

        public uint uTargetLoginID;

        public ENCMD_RequestUpdateFriendDataByLoginID()
            : base()
        {

            // Set after the base constructor runs, so it replaces the inherited ID.
            ID = ProtocolID.ENCMD_RequestUpdateFriendDataByLoginID;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Layout: the optional ID, then the inherited members, then uTargetLoginID as the
            // final 32-bit field.
            base.PackMembers(ref packer);

            packer.Pack_uint32(uTargetLoginID);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            // Because the base read comes first, a field added to the base class's pack and unpack
            // methods moves ahead of uTargetLoginID on both sides with no change needed here.
            base.UnpackMembers(ref Unpacker);

            uTargetLoginID = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Carries two unsigned 32-bit values, id and then uEventId, after whatever ProtocolBase's
    /// PackMembers writes.
    /// </summary>
    public class PushPlayPhoto : ProtocolBase
    {

        public uint id;

        public uint uEventId;

        public PushPlayPhoto()
            : base()
        {

            ID = ProtocolID.PushPlayPhoto;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Both fields have the same type, so swapping these two calls would still compile but
            // would swap the values on the receiving side without any error.
            base.PackMembers(ref packer);

            packer.Pack_uint32(id);

            packer.Pack_uint32(uEventId);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // id is read before uEventId. If the buffer holds 7 and then 42 after the base data,
            // id becomes 7 and uEventId becomes 42.
            id = Unpacker.Get_uint32();

            uEventId = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Three fields in a fixed order: uAskerLoginID, bUpdateWhileExist and uTargetLoginID.
    /// </summary>
    public class ENCMD_ResponseToBeFriend : ProtocolBase
    {

        public uint uAskerLoginID;

        public bool bUpdateWhileExist;

        public uint uTargetLoginID;

        public ENCMD_ResponseToBeFriend()
            : base()
        {

            ID = ProtocolID.ENCMD_ResponseToBeFriend;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(uAskerLoginID);

            // The boolean sits between the two login IDs, so a reader must take it after the first
            // uint32 and before the second.
            packer.Pack_boolean(bUpdateWhileExist);

            packer.Pack_uint32(uTargetLoginID);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Two uint32 values of the same type surround the boolean, so reading them in the
            // wrong order would swap asker and target without any error.
            uAskerLoginID = Unpacker.Get_uint32();

            bUpdateWhileExist = Unpacker.Get_boolean();

            uTargetLoginID = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Pairs an unsigned 32-bit map ID with a one-byte tag.
    /// </summary>
    public class RequestTalkByTag : ProtocolBase
    {

        public uint uMapID;

        /// <summary>
        /// Packed as a single byte, so the value ranges from 0 to 255.
        /// </summary>
        public byte cTag;

        public RequestTalkByTag()
            : base()
        {

            ID = ProtocolID.RequestTalkByTag;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(uMapID);

            // The byte follows the 32-bit uMapID, and UnpackMembers reads the two fields in the
            // same order.
            packer.Pack_byte(cTag);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            uMapID = Unpacker.Get_uint32();

            cTag = Unpacker.Get_byte();

        }
    }

    /// <summary>
    /// Carries only a quest ID. Its member layout is the same as CMD_RequestFinishQuest's, so only
    /// the ProtocolID tells the two apart.
    /// </summary>
    public class CMD_RequestAddQuest : ProtocolBase
    {

        public uint uQuestID;

        public CMD_RequestAddQuest()
            : base()
        {

            // This ID is the only thing that tells this message apart from CMD_RequestFinishQuest.
            // Packed with packID false, the two produce the same bytes for the same uQuestID.
            ID = ProtocolID.CMD_RequestAddQuest;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(uQuestID);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            uQuestID = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Same single-uQuestID layout as CMD_RequestAddQuest; only the ID set in the constructor
    /// differs.
    /// </summary>
    public class CMD_RequestFinishQuest : ProtocolBase
    {

        public uint uQuestID;

        public CMD_RequestFinishQuest()
            : base()
        {

            // Replaces the base ID after base() returns; this value is what a receiver sees when
            // the message is packed with its ID.
            ID = ProtocolID.CMD_RequestFinishQuest;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(uQuestID);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            uQuestID = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Profile summary of four fields. It is also the base of ENCMD_ResponseUpdateSelfInfoComplex,
    /// which appends its extra fields after these.
    /// </summary>
    public class ENCMD_ResponseUpdateSelfInfoSimple : ProtocolBase
    {

        public uint uLoginID;

        /// <summary>
        /// A string sits between two fixed-type fields, so where cOnLineStatus and uMapID start
        /// depends on how long the packed guild name is.
        /// </summary>
        public string pGuildName;

        public byte cOnLineStatus;
        public uint uMapID;

        public ENCMD_ResponseUpdateSelfInfoSimple()
            : base()
        {

            // ENCMD_ResponseUpdateSelfInfoComplex's constructor runs after this one and overwrites
            // the ID, so a newly built Complex instance carries its own ID instead of this one.
            ID = ProtocolID.ENCMD_ResponseUpdateSelfInfoSimple;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Order on the wire: uLoginID, pGuildName, cOnLineStatus, uMapID. Subclasses append
            // their own fields after uMapID.
            base.PackMembers(ref packer);

            packer.Pack_uint32(uLoginID);

            packer.Pack_string(pGuildName);

            packer.Pack_byte(cOnLineStatus);

            packer.Pack_uint32(uMapID);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Mirrors the pack order exactly; uMapID must remain the last field read here because
            // a subclass's reads continue straight after it.
            uLoginID = Unpacker.Get_uint32();

            pGuildName = Unpacker.Get_string();

            cOnLineStatus = Unpacker.Get_byte();

            uMapID = Unpacker.Get_uint32();

        }
    }
    //用于客户端显示 显示名字 登录ID
    public class ENPRT_FFRIENDOBJBASE : ProtocolBase
    {

        /// <summary>
        /// One of five fields that make up this friend entry. ENPRT_FFRIENDOBJEXTEND appends nine
        /// more after them, and uLoginID is the first member written after the base data.
        /// </summary>
        public uint uLoginID;

        public string pName;

        public byte cOnLineStatus;

        /// <summary>
        /// Signed 16-bit, written with Pack_int16, so its range is -32768 to 32767.
        /// </summary>
        public short wRelationRank;

        public uint uActivityValue;

        public ENPRT_FFRIENDOBJBASE()
            : base()
        {

            // ENPRT_FFRIENDOBJEXTEND sets its own ID in its constructor, which runs after this
            // one.
            ID = ProtocolID.ENPRT_FFRIENDOBJBASE;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Order: uLoginID, pName, cOnLineStatus, wRelationRank, uActivityValue, each with a
            // different packer call matching its field type.
            packer.Pack_uint32(uLoginID);

            packer.Pack_string(pName);

            packer.Pack_byte(cOnLineStatus);

            packer.Pack_int16(wRelationRank);

            packer.Pack_uint32(uActivityValue);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            uLoginID = Unpacker.Get_uint32();

            pName = Unpacker.Get_string();

            cOnLineStatus = Unpacker.Get_byte();

            // The read uses Get_int16, matching the Pack_int16 write. Using an unsigned reader
            // would still return the same bits but could give a different sign.
            wRelationRank = Unpacker.Get_int16();

            uActivityValue = Unpacker.Get_uint32();

        }
    }
    //用于好友资料设置面板和  创建好友添加面板用 详细数据包
    public class ENCMD_ResponseUpdateSelfInfoComplex : ENCMD_ResponseUpdateSelfInfoSimple
    {

        /// <summary>
        /// Declared here and not in the Simple base, so a Simple message carries no name at all.
        /// </summary>
        public string pName;

        public short wLevel;

        /// <summary>
        /// Signed 64-bit value, packed with Pack_int64 and read back with Get_int64.
        /// </summary>
        public long lLastOnLineTime;

        public bool bSex;

        public byte cBirthMonth;

        public byte cBirthDay;

        public byte cFace;
        public ENCMD_ResponseUpdateSelfInfoComplex()
            : base()
        {

            // Overwrites the ID that the ENCMD_ResponseUpdateSelfInfoSimple constructor set a
            // moment earlier.
            ID = ProtocolID.ENCMD_ResponseUpdateSelfInfoComplex;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Inherited Simple fields are written first. A full Complex message lays out uLoginID,
            // pGuildName, cOnLineStatus, uMapID, pName, wLevel, lLastOnLineTime, bSex,
            // cBirthMonth, cBirthDay and cFace.
            base.PackMembers(ref packer);

            packer.Pack_string(pName);

            packer.Pack_int16(wLevel);

            packer.Pack_int64(lLastOnLineTime);

            packer.Pack_boolean(bSex);

            packer.Pack_byte(cBirthMonth);

            packer.Pack_byte(cBirthDay);

            packer.Pack_byte(cFace);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            // The Simple fields are consumed first, so pName is read from the position right after
            // the inherited uMapID.
            base.UnpackMembers(ref Unpacker);

            pName = Unpacker.Get_string();

            wLevel = Unpacker.Get_int16();

            lLastOnLineTime = Unpacker.Get_int64();

            bSex = Unpacker.Get_boolean();

            cBirthMonth = Unpacker.Get_byte();

            cBirthDay = Unpacker.Get_byte();

            cFace = Unpacker.Get_byte();

        }
    }
    //用来显示好友列表的包
    public class PRT_FRIENDLISTDATA : ProtocolBase
    {

        /// <summary>
        /// Array of nested FRIENDLISTDATA entries; the layout of each element is set by that type's
        /// own pack and unpack methods.
        /// </summary>
        public FRIENDLISTDATA[] AllData;

        public PRT_FRIENDLISTDATA()
            : base()
        {

            ID = ProtocolID.PRT_FRIENDLISTDATA;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The cast lets PackArray take the elements as ProtocolBase. How the count and the
            // entries are framed is up to PackArray, and GetArray_ProtocolBase in UnpackMembers
            // reads that framing back.
            packer.PackArray((ProtocolBase[])AllData);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Mirrors PackArray above. PRT_FRIENDLISTDATAEXTEND is the variant whose entries are
            // FRIENDLISTDATAEXTEND.
            AllData = Unpacker.GetArray_ProtocolBase<FRIENDLISTDATA>();

        }
    }
    //用于发送 好友的好感度 经验和 上次在线时间 性别 生日 脸型 地图 公会
    public class ENPRT_FFRIENDOBJEXTEND : ENPRT_FFRIENDOBJBASE
    {

        /// <summary>
        /// First of the nine fields appended after the five inherited ENPRT_FFRIENDOBJBASE fields.
        /// </summary>
        public short wLevel;

        public uint uRelationExp;

        public long lLastOnLineTime;

        public bool bSex;

        public byte cBirthMonth;

        public byte cBirthDay;

        public byte cFace;

        public uint uMapID;

        /// <summary>
        /// Last field written and read, so any new field must be added after it in both PackMembers
        /// and UnpackMembers.
        /// </summary>
        public string pGuildName;

        public ENPRT_FFRIENDOBJEXTEND()
            : base()
        {

            // Runs after the ENPRT_FFRIENDOBJBASE constructor and replaces the ID it set.
            ID = ProtocolID.ENPRT_FFRIENDOBJEXTEND;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // Full order: uLoginID, pName, cOnLineStatus, wRelationRank and uActivityValue from
            // the base, then wLevel through pGuildName in the order below.
            base.PackMembers(ref packer);

            packer.Pack_int16(wLevel);

            packer.Pack_uint32(uRelationExp);

            packer.Pack_int64(lLastOnLineTime);

            packer.Pack_boolean(bSex);

            packer.Pack_byte(cBirthMonth);

            packer.Pack_byte(cBirthDay);

            packer.Pack_byte(cFace);

            packer.Pack_uint32(uMapID);

            packer.Pack_string(pGuildName);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            // The base read consumes the five ENPRT_FFRIENDOBJBASE fields, which leaves the cursor
            // at wLevel.
            base.UnpackMembers(ref Unpacker);

            wLevel = Unpacker.Get_int16();

            uRelationExp = Unpacker.Get_uint32();

            lLastOnLineTime = Unpacker.Get_int64();

            bSex = Unpacker.Get_boolean();

            cBirthMonth = Unpacker.Get_byte();

            cBirthDay = Unpacker.Get_byte();

            cFace = Unpacker.Get_byte();

            uMapID = Unpacker.Get_uint32();

            pGuildName = Unpacker.Get_string();

        }
    }

    /// <summary>
    /// Wraps an array of ENPRT_FFRIENDOBJEXTEND entries. Unlike the other messages here it derives
    /// from ProtocolToClient, whose PackMembers runs before AllSend is written.
    /// </summary>
    public class ENPRT_FFRIENDOBJSEXTEND : ProtocolToClient
    {

        public ENPRT_FFRIENDOBJEXTEND[] AllSend;

        public ENPRT_FFRIENDOBJSEXTEND()
            : base()
        {

            ID = ProtocolID.ENPRT_FFRIENDOBJSEXTEND;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The cast to ProtocolBase[] matches PackArray's parameter;
            // GetArray_ProtocolBase<ENPRT_FFRIENDOBJEXTEND> in UnpackMembers is its counterpart.
            packer.PackArray((ProtocolBase[])AllSend);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Runs after the ProtocolToClient members have been read, matching the order
            // PackMembers used.
            AllSend = Unpacker.GetArray_ProtocolBase<ENPRT_FFRIENDOBJEXTEND>();

        }
    }

    /// <summary>
    /// Adds the same nine fields, in the same order and with the same types, that
    /// ENPRT_FFRIENDOBJEXTEND adds, but on top of FRIENDLISTDATA. InitialSelf resets them.
    /// </summary>
    public class FRIENDLISTDATAEXTEND : FRIENDLISTDATA
    {

        public short wLevel;

        public uint uRelationExp;

        public long lLastOnLineTime;

        public bool bSex;

        public byte cBirthMonth;

        public byte cBirthDay;

        public byte cFace;

        public uint uMapID;

        public string pGuildName;

        public FRIENDLISTDATAEXTEND()
            : base()
        {

            // Replaces the FRIENDLISTDATA ID that was set during base construction.
            ID = ProtocolID.FRIENDLISTDATAEXTEND;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            // FRIENDLISTDATA's members are written first, then wLevel through pGuildName, matching
            // the order of the reads in UnpackMembers.
            base.PackMembers(ref packer);

            packer.Pack_int16(wLevel);

            packer.Pack_uint32(uRelationExp);

            packer.Pack_int64(lLastOnLineTime);

            packer.Pack_boolean(bSex);

            packer.Pack_byte(cBirthMonth);

            packer.Pack_byte(cBirthDay);

            packer.Pack_byte(cFace);

            packer.Pack_uint32(uMapID);

            packer.Pack_string(pGuildName);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            wLevel = Unpacker.Get_int16();

            uRelationExp = Unpacker.Get_uint32();

            lLastOnLineTime = Unpacker.Get_int64();

            bSex = Unpacker.Get_boolean();

            cBirthMonth = Unpacker.Get_byte();

            cBirthDay = Unpacker.Get_byte();

            cFace = Unpacker.Get_byte();

            uMapID = Unpacker.Get_uint32();

            pGuildName = Unpacker.Get_string();

        }
        public void InitialSelf()
        {
            // Strings get empty values and numbers and flags get zero or false. pName,
            // wRelationRank and cOnLineStatus are not declared in this class, so this one call
            // resets fields from the base chain as well as its own.
            pName = "";
            pGuildName = "";
            wLevel = 0;

            wRelationRank = 0;

            uRelationExp = 0;

            cOnLineStatus = 0;

            bSex = false;

            cBirthMonth = 0;

            cBirthDay = 0;

            cFace = 0;

            uMapID = 0;


        }
    }

    /// <summary>
    /// Same shape as PRT_FRIENDLISTDATA, but its elements are FRIENDLISTDATAEXTEND.
    /// </summary>
    public class PRT_FRIENDLISTDATAEXTEND : ProtocolBase
    {

        public FRIENDLISTDATAEXTEND[] AllData;

        public PRT_FRIENDLISTDATAEXTEND()
            : base()
        {

            ID = ProtocolID.PRT_FRIENDLISTDATAEXTEND;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The entries are handed to PackArray the same way as in PRT_FRIENDLISTDATA; only the
            // element type differs.
            packer.PackArray((ProtocolBase[])AllData);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Uses FRIENDLISTDATAEXTEND as the element type, matching the array type of AllData.
            AllData = Unpacker.GetArray_ProtocolBase<FRIENDLISTDATAEXTEND>();

        }
    }
    /// <summary>
    /// An id followed by seven boolean flags in a fixed order.
    /// </summary>
    public class PushUISwitch : ProtocolBase
    {

        public uint id;

        public bool OpenStatusMenu;

        public bool OpenMapWnd;

        public bool OpenQuestWnd;

        public bool OpenQuestRecommendWnd;

        public bool OpenChangeChannel;

        public bool OpenAttribQuickBtn;

        public bool OpenSkillQuickBtn;

        public PushUISwitch()
            : base()
        {

            ID = ProtocolID.PushUISwitch;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(id);

            // All seven flags share one type, so their order here is the only thing that ties each
            // value to its field; reordering one side would silently reassign the flags.
            packer.Pack_boolean(OpenStatusMenu);

            packer.Pack_boolean(OpenMapWnd);

            packer.Pack_boolean(OpenQuestWnd);

            packer.Pack_boolean(OpenQuestRecommendWnd);

            packer.Pack_boolean(OpenChangeChannel);

            packer.Pack_boolean(OpenAttribQuickBtn);

            packer.Pack_boolean(OpenSkillQuickBtn);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            id = Unpacker.Get_uint32();

            // Read in exactly the packed order, from OpenStatusMenu first to OpenSkillQuickBtn
            // last.
            OpenStatusMenu = Unpacker.Get_boolean();

            OpenMapWnd = Unpacker.Get_boolean();

            OpenQuestWnd = Unpacker.Get_boolean();

            OpenQuestRecommendWnd = Unpacker.Get_boolean();

            OpenChangeChannel = Unpacker.Get_boolean();

            OpenAttribQuickBtn = Unpacker.Get_boolean();

            OpenSkillQuickBtn = Unpacker.Get_boolean();

        }
    }
    /// <summary>
    /// 请求播放对白 胶片
    /// </summary>
    public class RequestPlayNextEvent : ProtocolBase
    {

        /// <summary>
        /// Single unsigned 32-bit member written after any ProtocolBase data.
        /// </summary>
        public uint nextEventID;

        public RequestPlayNextEvent()
            : base()
        {

            ID = ProtocolID.RequestPlayNextEvent;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The only member write; the buffer is the optional ID, any base data, then this
            // value.
            packer.Pack_uint32(nextEventID);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            nextEventID = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Carries one string, name.
    /// </summary>
    public class PRT_ResponseTradeStart : ProtocolBase
    {

        public string name;

        public PRT_ResponseTradeStart()
            : base()
        {

            ID = ProtocolID.PRT_ResponseTradeStart;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The only member; its packed length alone decides where the buffer ends.
            packer.Pack_string(name);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            name = Unpacker.Get_string();

        }
    }

    /// <summary>
    /// Wraps a single DB_ITEM_DATA structure. PRT_RequestPushTradeData uses the same layout, and
    /// only the ProtocolID separates the two.
    /// </summary>
    public class CMD_RequestPushTradeData : ProtocolBase
    {

        public Solleren.Network.Protocols.Structure.DB_ITEM_DATA DBItemData;

        public CMD_RequestPushTradeData() : base()
        {

            ID = ProtocolID.CMD_RequestPushTradeData;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The nested item is packed with the flag set to false, and UnpackMembers reads it
            // back with GetProtocolBase(false). Both sides pass the same value so the nested
            // layout stays symmetric.
            packer.PackProtocolBase((ProtocolBase)DBItemData, false);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // The type argument matches the declared field type, so the result is assigned without
            // a cast.
            DBItemData = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.DB_ITEM_DATA>(false);

        }
    }

    /// <summary>
    /// Same member layout as CMD_RequestPushTradeData: one DB_ITEM_DATA under a different
    /// ProtocolID.
    /// </summary>
    public class PRT_RequestPushTradeData : ProtocolBase
    {

        public Solleren.Network.Protocols.Structure.DB_ITEM_DATA DBItemData;

        public PRT_RequestPushTradeData()
            : base()
        {

            ID = ProtocolID.PRT_RequestPushTradeData;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Packs the nested item with false, like the CMD variant, and is read back below with
            // the same flag.
            packer.PackProtocolBase((ProtocolBase)DBItemData, false);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            DBItemData = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.DB_ITEM_DATA>(false);

        }
    }

    /// <summary>
    /// Two booleans followed by the string pCommander.
    /// </summary>
    public class PRT_RequestTradeConfirm : ProtocolBase
    {

        public bool bConfirm;

        public bool bCancel;

        public string pCommander;

        public PRT_RequestTradeConfirm()
            : base()
        {

            ID = ProtocolID.PRT_RequestTradeConfirm;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // bConfirm comes before bCancel. Both are booleans, so only their order tells them
            // apart on the receiving side.
            packer.Pack_boolean(bConfirm);

            packer.Pack_boolean(bCancel);

            packer.Pack_string(pCommander);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Read in the order written: bConfirm, bCancel, then pCommander.
            bConfirm = Unpacker.Get_boolean();

            bCancel = Unpacker.Get_boolean();

            pCommander = Unpacker.Get_string();

        }
    }

    /// <summary>
    /// Carries a single flag, bCancelAll.
    /// </summary>
    public class CMD_RequestTradeConfirm : ProtocolBase
    {

        public bool bCancelAll;

        public CMD_RequestTradeConfirm()
            : base()
        {

            ID = ProtocolID.CMD_RequestTradeConfirm;


        }

        // 打包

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

        // 打包成员
        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The only member. With packID true the buffer is the ID, any base data, then this
            // boolean.
            packer.Pack_boolean(bCancelAll);
        }

        // 拆包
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
        // 拆包成员
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            bCancelAll = Unpacker.Get_boolean();

        }
    }
    

}
