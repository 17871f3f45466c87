/*
 * Defines network messages for guild creation and management, emotes, skill effects, monster
 * library kill counts, note display and beginner quest steps; each is a class that serializes its
 * public fields. Every class sets its ProtocolID in the constructor. DefaultPack optionally writes
 * that ID as a leading unsigned 32-bit value, calls PackMembers and stores the bytes in Data;
 * DefaultUnpack optionally reads the ID back, calls UnpackMembers and records how far it read in
 * UnpackedIndex. Several classes subclass another message to reuse its layout, either appending
 * fields after the inherited ones or only swapping the ID.
 */
using System;
using System.Collections.Generic;
using ProtocolGenerator.Attributes;
using Solleren.Network.Protocols.Structure;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    #region Primary function classification
    /// <summary>
    /// Used for an effect on a skill.  For now, we are only using it for a slightly different effect when selling special items.
    /// </summary>
    public class PushEffect : ProtocolBase
    {
        /// <summary>
        /// The wire order is effect, bBeginnerEffect, then uEventId. PackMembers and UnpackMembers
        /// must both keep this order and these widths, or every later field is read from the wrong
        /// offset.
        /// </summary>
        public byte effect;
        public byte bBeginnerEffect;
        public UInt32 uEventId;

        public PushEffect()
        {
            // DefaultPack writes this value when packID is true, so each class must assign its own
            // ProtocolID here before any packing.
            this.ID = ProtocolID.PushEffect;
        }

        /// <summary>
        /// Each call builds a new BinaryPacker, so Data is replaced rather than appended to.
        /// Passing packID as false yields only the member bytes, with no leading ID.
        /// </summary>
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            // Nothing is sent here; callers read the finished buffer from Data after this returns.
            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            // The base is packed first, so any fields ProtocolBase writes lead the payload;
            // UnpackMembers calls its base first for the same reason.
            base.PackMembers(ref packer);

            packer.Pack_byte(this.effect);
            packer.Pack_byte(this.bBeginnerEffect);
            packer.Pack_uint32(this.uEventId);
        }

        /// <summary>
        /// unpackID must match the packID used when packing. If the ID was written but unpackID is
        /// false, the ID bytes are read as the first member and everything after shifts.
        /// </summary>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            // Stores the unpacker's Index after the last member, so a caller can tell how much of
            // UnpackData this message consumed.
            this.UnpackedIndex = unpacker.Index;
        }

        /// <summary>
        /// Reads fields in exactly the order PackMembers wrote them. Reordering only one of the two
        /// methods breaks compatibility between sender and receiver.
        /// </summary>
        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.effect = Unpacker.Get_byte();
            this.bBeginnerEffect = Unpacker.Get_byte();
            this.uEventId = Unpacker.Get_uint32();
        }
    }

    //	Prepare to create guild
    public class PRT_OpenCreateGuild : ProtocolBase
    {
        // Operation role
        public uint uLoginID;

        /// <summary>
        /// The whole payload after the optional ID is one unsigned 32-bit login id.
        /// </summary>
        public PRT_OpenCreateGuild()
        {
            this.ID = ProtocolID.PRT_OpenCreateGuild;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uLoginID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uLoginID = Unpacker.Get_uint32();
        }
    }

    //	Create Guild
    public class CMD_CreateGuild : ProtocolBase
    {
        // Guild or name
        public String pGuildName;

        public CMD_CreateGuild()
        {
            this.ID = ProtocolID.CMD_CreateGuild;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Only the guild name is carried here, with no login id; ENCMD_CreateGuild puts
            // uLoginID ahead of the same name field.
            packer.Pack_string(this.pGuildName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.pGuildName = Unpacker.Get_string();
        }
    }

    //	Create Guild
    public class ENCMD_CreateGuild : ProtocolBase
    {
        // Operation role
        public uint uLoginID;
        // Guild or name
        public String pGuildName;

        public ENCMD_CreateGuild()
        {
            this.ID = ProtocolID.ENCMD_CreateGuild;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The login id is written before the name, so this payload is not CMD_CreateGuild's
            // payload with a field added at the end; that payload starts directly with the string.
            packer.Pack_uint32(this.uLoginID);
            packer.Pack_string(this.pGuildName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uLoginID = Unpacker.Get_uint32();
            this.pGuildName = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Derives from ProtocolToClient rather than ProtocolBase, so anything that base packs in its
    /// PackMembers comes before cAck and pGuildName.
    /// </summary>
    public class ENPRT_CreateGuild : ProtocolToClient
    {
        // Guild create
        public byte cAck;
        // Guild name
        public String pGuildName;

        public ENPRT_CreateGuild()
        {
            this.ID = ProtocolID.ENPRT_CreateGuild;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // cAck is a single byte and comes first; the guild name string follows it, and readers
            // must consume both in this order.
            packer.Pack_byte(this.cAck);
            packer.Pack_string(this.pGuildName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cAck = Unpacker.Get_byte();
            this.pGuildName = Unpacker.Get_string();
        }
    }

    //	Guild main body
    public class MemberObj : ProtocolBase
    {
        // Roles in the guild
        public uint uLoginID;
        // The Guild
        public uint uGuildID;
        // Member of the current level
        public byte cLevel;
        // Member of the current plant
        public byte cRank;
        // Donations to the guild
        public uint GuildExp;
        // Character Name
        public String pName;
        // Character off-line time, can be used to check whether the character online
        public Int64 lLogoutTime;

        public MemberObj()
        {
            // Besides being a message with its own ID, MemberObj is the element type of
            // ENPRT_GuildInfo.Members, where it is read back through GetArray_ProtocolBase.
            this.ID = ProtocolID.MemberObj;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Order is login id, guild id, level, rank, guild experience, name, logout time.
            // lLogoutTime is a signed 64-bit value, so the reader must use Get_int64 to match.
            packer.Pack_uint32(this.uLoginID);
            packer.Pack_uint32(this.uGuildID);
            packer.Pack_byte(this.cLevel);
            packer.Pack_byte(this.cRank);
            packer.Pack_uint32(this.GuildExp);
            packer.Pack_string(this.pName);
            packer.Pack_int64(this.lLogoutTime);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uLoginID = Unpacker.Get_uint32();
            this.uGuildID = Unpacker.Get_uint32();
            this.cLevel = Unpacker.Get_byte();
            this.cRank = Unpacker.Get_byte();
            this.GuildExp = Unpacker.Get_uint32();
            this.pName = Unpacker.Get_string();
            this.lLogoutTime = Unpacker.Get_int64();
        }
    }

    //	Updating Guild Data
    public class ENCMD_UpdateGuildInfo : ProtocolBase
    {
        // Data player
        public uint uLoginID;

        public ENCMD_UpdateGuildInfo()
        {
            // The payload is a single login id, the same shape as PRT_OpenCreateGuild, so only the
            // ID tells these two messages apart on the wire.
            this.ID = ProtocolID.ENCMD_UpdateGuildInfo;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uLoginID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uLoginID = Unpacker.Get_uint32();
        }
    }

    //	Guild Information
    public class ENPRT_GuildInfo : ProtocolToClient
    {
        // The guild ID
        public uint uGuildID;
        // Guild level
        public uint uLevel;
        // Organization experience
        public Int64 lExp;
        // Guild name
        public String pName;
        // Guild statement
        public String pBulletin;
        // Guild Logo
        public byte cLogo;
        // Guild Book
        public byte cRoom;
        // Guild Update Time
        public Int64 lUpdateTime;
        // The right to job concessions
        public byte[] cRankPower;

        // Guild members constitute an array of
        public MemberObj[] Members;

        public ENPRT_GuildInfo()
        {
            this.ID = ProtocolID.ENPRT_GuildInfo;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Fixed-size guild fields and the two strings go first, then the rank power bytes and
            // the member list as two arrays at the end; both readers must use the same order.
            packer.Pack_uint32(this.uGuildID);
            packer.Pack_uint32(this.uLevel);
            packer.Pack_int64(this.lExp);
            packer.Pack_string(this.pName);
            packer.Pack_string(this.pBulletin);
            packer.Pack_byte(this.cLogo);
            packer.Pack_byte(this.cRoom);
            packer.Pack_int64(this.lUpdateTime);
            packer.PackArray(this.cRankPower);
            packer.PackArray(this.Members);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uGuildID = Unpacker.Get_uint32();
            this.uLevel = Unpacker.Get_uint32();
            this.lExp = Unpacker.Get_int64();
            this.pName = Unpacker.Get_string();
            this.pBulletin = Unpacker.Get_string();
            this.cLogo = Unpacker.Get_byte();
            this.cRoom = Unpacker.Get_byte();
            this.lUpdateTime = Unpacker.Get_int64();
            this.cRankPower = Unpacker.GetArray_byte();
            // The generic reader is given MemberObj as the element type, so sender and receiver
            // must agree on MemberObj's field layout for this message to decode.
            this.Members = Unpacker.GetArray_ProtocolBase<MemberObj>();
        }
    }

    /// <summary>
    /// Reuses ENPRT_GuildInfo's layout unchanged. The base constructor sets ENPRT_GuildInfo's ID
    /// first, and this constructor then overwrites it with PRT_GuildInfo's.
    /// </summary>
    public class PRT_GuildInfo : ENPRT_GuildInfo
    {
        public PRT_GuildInfo()
        {
            this.ID = ProtocolID.PRT_GuildInfo;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            // No fields are added; the override only delegates, so the byte layout equals
            // ENPRT_GuildInfo's.
            base.PackMembers(ref packer);

        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }
    }

    #region Emot
    //Need to allow the use of emots
    public class RequestEmot : ProtocolBase
    {
        public byte cEmotID;
        public int nParam;    //Some emots require input...

        public RequestEmot() { this.ID = ProtocolID.RequestEmot; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The emote id byte precedes the signed 32-bit parameter; PushEmot carries the same
            // pair with a character id in front.
            packer.Pack_byte(this.cEmotID);
            packer.Pack_int32(this.nParam);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cEmotID = Unpacker.Get_byte();
            this.nParam = Unpacker.Get_int32();
        }
    }

    //Show emote to all in range, even when they are away because a character can emote and then
    //move out of range before the emote finished *lol*
    public class PushEmot : ProtocolBase
    {
        public uint id;               //Character id
        public byte emotID;
        public int nParam;

        public PushEmot() { this.ID = ProtocolID.PushEmot; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The layout is the RequestEmot payload with the character id prepended: id, then
            // emote id, then parameter.
            packer.Pack_uint32(this.id);
            packer.Pack_byte(this.emotID);
            packer.Pack_int32(this.nParam);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.id = Unpacker.Get_uint32();
            this.emotID = Unpacker.Get_byte();
            this.nParam = Unpacker.Get_int32();
        }
    }
    #endregion
    #endregion

    #region Monster Library
    /// <summary>
    /// The whole payload after the optional ID is one array of signed 32-bit kill counts.
    /// </summary>
    public class DB_MONSTER_LIBRARY_DATA_0 : ProtocolBase
    {
        public Int32[] kills;

        public DB_MONSTER_LIBRARY_DATA_0() { this.ID = ProtocolID.DB_MONSTER_LIBRARY_DATA_0; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.PackArray(this.kills);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // kills is replaced by the array read here; its length comes from the data, not from
            // any fixed count in this class.
            this.kills = Unpacker.GetArray_int32();
        }
    }

    /// <summary>
    /// Same layout as DB_MONSTER_LIBRARY_DATA_0 with a different ID; the overrides below add no
    /// fields.
    /// </summary>
    public class DB_MONSTER_LIBRARY_DATA : DB_MONSTER_LIBRARY_DATA_0
    {
        public DB_MONSTER_LIBRARY_DATA() { this.ID = ProtocolID.DB_MONSTER_LIBRARY_DATA; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
        }

        /// <summary>
        /// Static, so it can be called without an instance. It returns a fixed literal and reads
        /// neither this.ID nor ProtocolID.
        /// </summary>
        public static UInt32 GetProtocalID()
        {
            return 1357226112;
        }
    }

    #endregion

    #region Chat
    #region Team up
    //	Message guild
    public class CMD_GuildCommand : ProtocolBase
    {
        // Type of operation
        public byte cType;
        // Role pending ID
        // Instructions management
        public long lParam;
        // Response role
        public String pTargetName;

        public CMD_GuildCommand()
        {
            this.ID = ProtocolID.CMD_GuildCommand;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // cType selects the operation and lParam carries its argument as a signed 64-bit
            // value; pTargetName is written last.
            packer.Pack_byte(this.cType);
            packer.Pack_int64(this.lParam);
            packer.Pack_string(this.pTargetName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cType = Unpacker.Get_byte();
            this.lParam = Unpacker.Get_int64();
            this.pTargetName = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Extends CMD_GuildCommand, so its payload is cType, lParam and pTargetName followed by
    /// uFromLoginID. The sender id is appended after the base fields, not placed before them.
    /// </summary>
    public class ENCMD_GuildCommand : CMD_GuildCommand
    {
        // The role Id
        public uint uFromLoginID;

        public ENCMD_GuildCommand()
        {
            // Runs after the CMD_GuildCommand constructor and replaces its ID with
            // ENCMD_GuildCommand's.
            this.ID = ProtocolID.ENCMD_GuildCommand;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uFromLoginID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uFromLoginID = Unpacker.Get_uint32();
        }
    }
    #endregion

    #region Monster Library
    //Alert client to change the monster library
    public class PushUpdateMonsterLibrary : ProtocolBase
    {
        public UInt16 group;
        public Int32 count;

        public PushUpdateMonsterLibrary() { this.ID = ProtocolID.PushUpdateMonsterLibrary; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // group is unsigned 16-bit and count is signed 32-bit; the unpack side uses Get_uint16
            // and Get_int32 to keep the same widths.
            packer.Pack_uint16(this.group);
            packer.Pack_int32(this.count);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.group = Unpacker.Get_uint16();
            this.count = Unpacker.Get_int32();
        }
    }
    #endregion

    #region Action confirmation
    //	Request actions by name for a target group or guild.
    public class CMD_RequestTargetActionByName : ProtocolBase
    {
        #region Instructions types that defined
        /// <summary>
        /// Its underlying type is byte, so its values fit cType. cType is declared as a plain byte,
        /// so callers cast between the two, and any byte value, not only 1 to 3, passes through
        /// packing unchanged.
        /// </summary>
        public enum ACTIONTYPE : byte
        {
            // Invitation to join the group
            GROUP_INVITE = 1,
            // Invitation to join the guild
            GUILD_INVITE = 2,
            // Invitation to be friends
            FRIEND_INVITE = 3,
        }
        #endregion

        // Operation type
        public byte cType;
        // Operating object names
        public String pTargetName;

        public CMD_RequestTargetActionByName()
        {
            this.ID = ProtocolID.CMD_RequestTargetActionByName;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The type byte comes first, then the target name. ENCMD_RequestTargetActionByName
            // inserts uLoginID between these two fields.
            packer.Pack_byte(this.cType);
            packer.Pack_string(this.pTargetName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cType = Unpacker.Get_byte();
            this.pTargetName = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Not derived from CMD_RequestTargetActionByName: its uLoginID sits between cType and
    /// pTargetName, so the bytes of one cannot be read as the other.
    /// </summary>
    public class ENCMD_RequestTargetActionByName : ProtocolBase
    {
        // Operation type
        public byte cType;
        // The source roles
        public uint uLoginID;
        // Operating object names
        public String pTargetName;

        public ENCMD_RequestTargetActionByName()
        {
            this.ID = ProtocolID.ENCMD_RequestTargetActionByName;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_byte(this.cType);
            packer.Pack_uint32(this.uLoginID);
            packer.Pack_string(this.pTargetName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cType = Unpacker.Get_byte();
            this.uLoginID = Unpacker.Get_uint32();
            this.pTargetName = Unpacker.Get_string();
        }
    }
    #endregion
    #endregion

    #region Beginner Message
    public class ENPRT_SendNote : ProtocolToClient
    {
        /// <summary>
        /// The initializers give a fresh instance an id of zero, an empty string and an empty
        /// argument array, so packing without setting them writes empty values rather than nulls.
        /// </summary>
        public uint uSendNoteID = 0;
        public String pSendNote = String.Empty;
        public String[] argparam = new String[0];
        public byte cChatType;
        public Int16 wActType;

        public ENPRT_SendNote()
        {
            this.ID = ProtocolID.ENPRT_SendNote;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uSendNoteID);
            packer.Pack_string(this.pSendNote);
            // argparam is a string array of any length, packed between the note text and the chat
            // type. Unpacking replaces the initialized empty array with the array read.
            packer.PackArray(this.argparam);
            packer.Pack_byte(this.cChatType);
            // wActType is signed 16-bit and is the last field, so it must also be the last value
            // read in UnpackMembers.
            packer.Pack_int16(this.wActType);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uSendNoteID = Unpacker.Get_uint32();
            this.pSendNote = Unpacker.Get_string();
            this.argparam = Unpacker.GetArray_string();
            this.cChatType = Unpacker.Get_byte();
            this.wActType = Unpacker.Get_int16();
        }
    }
    #endregion

    #region Beginners Quest
    //Finished beginner step before end of the step.
    public class RequestBeginnerStepFin : ProtocolBase
    {
        public byte cStep;      //Step finished
        public Boolean bContinue;

        public RequestBeginnerStepFin() { this.ID = ProtocolID.RequestBeginnerStepFin; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // The step byte is written first, then the continue flag as a boolean. The reply,
            // ResponseBeginnerStepFin, carries a single step byte.
            packer.Pack_byte(this.cStep);
            packer.Pack_boolean(this.bContinue);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cStep = Unpacker.Get_byte();
            this.bContinue = Unpacker.Get_boolean();
        }
    }

    /// <summary>
    /// Its payload after the optional ID is the one byte cNextStep.
    /// </summary>
    public class ResponseBeginnerStepFin : ProtocolBase
    {
        public byte cNextStep;  //Can only be 1 more, as one packet is sent for each step which again will reply with 1 more etc.

        public ResponseBeginnerStepFin() { this.ID = ProtocolID.ResponseBeginnerStepFin; }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_byte(this.cNextStep);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cNextStep = Unpacker.Get_byte();
        }
    }
    #endregion
}



namespace Solleren.Network.Protocols.GameClient.GameServer
{
    #region Group Related
    // Message Guild Liste
    public class CMD_GuildCommandList : ProtocolBase
    {
        // Type of operation
        public byte cType;
        // Target state ID List (an array of target data not a character string, for details check the value of CMD_GuildCommand)
        public uint[] uTargetLoginID;

        public CMD_GuildCommandList()
        {
            this.ID = ProtocolID.CMD_GuildCommandList;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // An operation type byte is followed by the target login ids as a uint array. Unlike
            // CMD_GuildCommand, there is no lParam or name; the targets are identified only by id.
            packer.Pack_byte(this.cType);
            packer.PackArray(this.uTargetLoginID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.cType = Unpacker.Get_byte();
            this.uTargetLoginID = Unpacker.GetArray_uint32();
        }
    }

    /// <summary>
    /// Appends uFromLoginID after the base's type byte and id array, in the same way
    /// ENCMD_GuildCommand extends CMD_GuildCommand.
    /// </summary>
    public class ENCMD_GuildCommandList : CMD_GuildCommandList
    {
        // Role ID
        public uint uFromLoginID;

        public ENCMD_GuildCommandList()
        {
            this.ID = ProtocolID.ENCMD_GuildCommandList;
        }

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
                packer.PackU32((uint)this.ID);

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uFromLoginID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
                this.ID = (ProtocolID)unpacker.GetU32();

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uFromLoginID = Unpacker.Get_uint32();
        }
    }
    #endregion
}
