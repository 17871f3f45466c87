/*
 * Defines the message types that game, login and account servers exchange, each turned into bytes
 * and back with BinaryPacker and BinaryUnpacker. Every class stamps its ProtocolID in the
 * constructor and follows one pattern. DefaultPack optionally writes that ID, calls PackMembers on
 * the same packer and stores the finished buffer in Data. DefaultUnpack optionally reads the ID,
 * calls UnpackMembers and keeps the reader's end position in UnpackedIndex. The wire format is
 * simply the order of the Pack_ calls, and UnpackMembers must read the same fields in the same
 * order after calling its base. DB_QUICK_KEY_DATA also packs a type and a value into each 64-bit
 * slot and splits them apart again.
 */
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

#region LOGINSERVER

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// Holds one item log record: a from side and a to side, each with an ID, a storage byte and an
    /// owner name, then the item's unique ID, creation time, type, ID, count, a signed extra value
    /// and a server byte.
    /// </summary>
    public class LOGCMD_ITEM : ProtocolBase
    {
        public LOGCMD_ITEM()
        {
            // Stamping the ID here lets DefaultPack with packID true write the right tag;
            // DefaultUnpack with unpackID true overwrites it with whatever the buffer starts with.
            this.ID = ProtocolID.LOGCMD_ITEM;
        }

        /// <summary>
        /// No field has an initializer, so numbers start at zero and both owner-name strings start
        /// as null until assigned.
        /// </summary>
        public uint uFromID;
        public Int64 lLogTime;
        public byte cActionType;
        public byte cFromStorage;
        public string pFromOwnerName;
        public uint uToID;
        public byte cToStorage;
        public string pToOwnerName;
        public UInt64 lItemUniqulID;
        public Int64 lCreateTime;
        public byte cItemType;
        public uint uItemID;
        public uint uItemCount;
        public Int32 nVariableValue;
        public byte cServer;

        /// <summary>
        /// Builds a new packer on every call, so Data is replaced rather than appended to; packing
        /// twice after changing a field yields only the new bytes.
        /// </summary>
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                // ID is cast to uint for PackU32 and read back with GetU32 in DefaultUnpack; the
                // two calls must stay paired or every following field shifts.
                packer.PackU32((uint)ID);
            }



            // Passing the packer by ref lets PackMembers, including its base part, append to the
            // same buffer that GetBuffer returns next.
            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }


        public override void PackMembers(ref BinaryPacker packer)
        {
            // Base members are written before this class's own fields, matching UnpackMembers,
            // which also calls its base first.
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uFromID);
            packer.Pack_int64(this.lLogTime);
            packer.Pack_byte(this.cActionType);
            packer.Pack_byte(this.cFromStorage);
            // This string sits mid-record, so every field after it lands at an offset that depends
            // on the string's encoded length rather than at a fixed position.
            packer.Pack_string(this.pFromOwnerName);
            packer.Pack_uint32(this.uToID);
            packer.Pack_byte(this.cToStorage);
            packer.Pack_string(this.pToOwnerName);
            // The unique ID is unsigned 64-bit while the two time values are signed; the
            // Get_uint64 and Get_int64 calls below keep the same signedness.
            packer.Pack_uint64(this.lItemUniqulID);
            packer.Pack_int64(this.lCreateTime);
            packer.Pack_byte(this.cItemType);
            packer.Pack_uint32(this.uItemID);
            packer.Pack_uint32(this.uItemCount);
            packer.Pack_int32(this.nVariableValue);
            packer.Pack_byte(this.cServer);        
           

        }

        /// <summary>
        /// unpackID must match how the buffer was packed: reading an ID that was never written, or
        /// skipping one that was, misaligns every field after it.
        /// </summary>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            // UnpackedIndex keeps the reader's position after the last field, showing how much of
            // UnpackData this record consumed.
            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            // Mirrors PackMembers exactly; adding, removing or reordering a field means changing
            // both methods together.
            this.uFromID = Unpacker.Get_uint32();
            this.lLogTime = Unpacker.Get_int64();
            this.cActionType = Unpacker.Get_byte();
            this.cFromStorage = Unpacker.Get_byte();
            this.pFromOwnerName = Unpacker.Get_string();
            this.uToID = Unpacker.Get_uint32();
            this.cToStorage = Unpacker.Get_byte();
            this.pToOwnerName = Unpacker.Get_string();
            this.lItemUniqulID = Unpacker.Get_uint64();
            this.lCreateTime = Unpacker.Get_int64();
            this.cItemType = Unpacker.Get_byte();
            this.uItemID = Unpacker.Get_uint32();
            this.uItemCount = Unpacker.Get_uint32();
            this.nVariableValue = Unpacker.Get_int32();
            this.cServer = Unpacker.Get_byte();
        }        
    }


    /// <summary>
    /// Logs one player action: player ID, time, action type, name, a numeric parameter array, a
    /// string argument array and a server byte.
    /// </summary>
    public class LOGCMD_ACTION : ProtocolBase
    {
        /// <summary>
        /// Three is only the starting length of the two arrays; packing sends whatever arrays are
        /// assigned, and unpacking replaces them with the received ones.
        /// </summary>
        public const byte MAX_DB_SIZE = 3;

        public LOGCMD_ACTION()
        {
            this.ID = ProtocolID.LOGCMD_ACTION;
        }

        public uint uPlayerID;
        public Int64 lLogTime;
        public byte cActionType;
        public string pPlayerName;
        public byte cServer;

        /// <summary>
        /// A new instance holds three zeros and three null strings here until the caller fills
        /// them.
        /// </summary>
        public int[] nParam = new int[MAX_DB_SIZE];
        public string[] pArg = new string[MAX_DB_SIZE];


        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }


            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }


        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uPlayerID);
            packer.Pack_int64(this.lLogTime);
            packer.Pack_byte(this.cActionType);
            packer.Pack_string(this.pPlayerName);
            // Both arrays are written between the name and cServer, so cServer's offset depends on
            // the encoded size of both arrays.
            packer.PackArray(nParam);
            packer.PackArray(pArg);
            packer.Pack_byte(this.cServer);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }


        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uPlayerID = Unpacker.Get_uint32();
            this.lLogTime = Unpacker.Get_int64();
            this.cActionType = Unpacker.Get_byte();
            this.pPlayerName = Unpacker.Get_string();
            // These assignments replace the preallocated arrays and keep the received lengths as
            // they are, so code that indexes element 2 should check Length after an unpack.
            this.nParam = Unpacker.GetArray_int32();
            this.pArg = Unpacker.GetArray_string();
            this.cServer = Unpacker.Get_byte();
        }        
    }

    /// <summary>
    /// Logs a system message: time, a sender server byte, a message-type byte, the text and a
    /// server byte.
    /// </summary>
    public class LOGCMD_SYSMSG : ProtocolBase
    {
        public LOGCMD_SYSMSG()
        {
            this.ID = ProtocolID.LOGCMD_SYSMSG;
        }

        /// <summary>
        /// Members take the implicit values 0 to 5 in declaration order, so each fits the byte
        /// cSystemMsgType; nothing here converts between them, e.g. (byte)SYSTEMMSGTYPE.SYS_AREA
        /// gives 2.
        /// </summary>
        public enum SYSTEMMSGTYPE
        {
            SYS_ALL,
            SYS_BORADCAST,
            SYS_AREA,
            SYS_ITEM,
            SYS_EXP,
            SYS_JOBEXP,
        }

        public Int64 lLogTime;
        public byte cServerSender;
        public byte cSystemMsgType;
        public string pContent;
        public byte cServer;

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }


        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Unlike the other two log commands, this one carries no player or item ID; the log
            // time is the first member.
            packer.Pack_int64(this.lLogTime);
            packer.Pack_byte(this.cServerSender);
            packer.Pack_byte(this.cSystemMsgType);
            packer.Pack_string(this.pContent);
            packer.Pack_byte(this.cServer);

        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }


        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.lLogTime = Unpacker.Get_int64();
            this.cServerSender = Unpacker.Get_byte();
            this.cSystemMsgType = Unpacker.Get_byte();
            // pContent is the only variable-length member, so cServer is read from wherever the
            // string's encoding ends.
            this.pContent = Unpacker.Get_string();
            this.cServer = Unpacker.Get_byte(); 
        }             
    }
}

#endregion


namespace Solleren.Network.Protocols.GameClient.GameServer
{
    #region ENSERVER

    /// <summary>
    /// Carries an account name and password together with a uint login ID.
    /// </summary>
    public class ENCMD_CreateAccount : ProtocolBase
    {
        public ENCMD_CreateAccount()
        {
            ID = ProtocolID.ENCMD_CreateAccount;
        }

        public uint uLoginID;

        public string pAccount;

        public string pPwd;

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);


            // The login ID is written before both strings and so sits directly after the base
            // part; the password follows the account name.
            packer.Pack_uint32(uLoginID);
            packer.Pack_string(pAccount);
            packer.Pack_string(pPwd);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);


            uLoginID = Unpacker.Get_uint32();
            pAccount = Unpacker.Get_string();
            pPwd = Unpacker.Get_string();

        }
    }

    /// <summary>
    /// Carries a map ID followed by two single-byte qualifiers; every member is fixed-size, so the
    /// member part always has the same length.
    /// </summary>
    public class CMD_ChangeMapByClient : ProtocolBase
    {
        public CMD_ChangeMapByClient()
        {
            ID = ProtocolID.CMD_ChangeMapByClient;
        }

        public uint uMapID;

        public byte cTag;

        public byte cSubSet;

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }


        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            // Written as uint, byte, byte; UnpackMembers reads the same three types in that order.
            packer.Pack_uint32(this.uMapID);
            packer.Pack_byte(this.cTag);
            packer.Pack_byte(this.cSubSet);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uMapID = Unpacker.Get_uint32();
            this.cTag = Unpacker.Get_byte();
            this.cSubSet = Unpacker.Get_byte();
        }

    }

    /// <summary>
    /// Carries a single byte named ai as its whole payload.
    /// </summary>
    public class RequestPetAI : ProtocolBase
    {
        public RequestPetAI()
        {
            ID = ProtocolID.RequestPetAI;
        }

        /// <summary>
        /// Any byte value from 0 to 255 is packed as given; nothing here narrows the range.
        /// </summary>
        public byte ai;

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

            packer.Pack_byte(ai);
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

            ai = Unpacker.Get_byte();
        }
    }

    /// <summary>
    /// Pairs an unsigned id with a signed int, so ocp may legitimately be negative on the wire.
    /// </summary>
    public class PushUpdateOCP : ProtocolBase
    {
        public PushUpdateOCP()
        {
            ID = ProtocolID.PushUpdateOCP;
        }

        public uint id;

        public int ocp;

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

            // id is written before ocp, and UnpackMembers reads Get_uint32 then Get_int32 in the
            // same order.
            packer.Pack_uint32(id);
            packer.Pack_int32(ocp);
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
            ocp = Unpacker.Get_int32();
        }
    }

    /// <summary>
    /// Carries one float, written with Pack_single and read with Get_single.
    /// </summary>
    public class PushUpdateLoyalty : ProtocolBase
    {
        public PushUpdateLoyalty()
        {
            ID = ProtocolID.PushUpdateLoyalty;
        }

        /// <summary>
        /// Nothing here clamps the value, so negative or out-of-range floats are packed as given.
        /// </summary>
        public float loyalty;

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

            packer.Pack_single(loyalty);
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

            loyalty = Unpacker.Get_single();
        }
    }

    /// <summary>
    /// Chat request carrying a type byte, the message text and a private recipient name.
    /// </summary>
    public class RequestChat : ProtocolBase
    {
        public RequestChat()
        {
            ID = ProtocolID.RequestChat;
        }

        public byte type;

        /// <summary>
        /// Both strings start as string.Empty, so an instance that only sets type and message still
        /// packs a non-null value for each string.
        /// </summary>
        public string message = string.Empty;
        public string pPrivateName = string.Empty;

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

            // Order is type, message, recipient name; the name comes last, so the message's length
            // decides where it starts.
            packer.Pack_byte(type);
            packer.Pack_string(message);
            packer.Pack_string(pPrivateName);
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

            type = Unpacker.Get_byte();
            message = Unpacker.Get_string();
            pPrivateName = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Chat request with a login ID and two talk-type bytes; Message has no initializer and is null
    /// until set, while pPrivateName starts empty.
    /// </summary>
    public class ENCMD_RequsetChat : ProtocolBase
    {

        public ENCMD_RequsetChat()
        {
            ID = ProtocolID.ENCMD_RequsetChat;
        }

        public uint uLoginID;

        /// <summary>
        /// The two talk-type bytes are written and read in the same order, server then client;
        /// swapping them in only one method would silently exchange their values.
        /// </summary>
        public byte cServerTalkType;
        public byte cClientTalkType;        
        public string Message;
        public string pPrivateName = string.Empty;


        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);


            // The login ID leads the member part, ahead of the two type bytes and the two strings.
            packer.Pack_uint32(this.uLoginID);
            packer.Pack_byte(this.cServerTalkType);
            packer.Pack_byte(this.cClientTalkType);
            packer.Pack_string(this.Message);
            packer.Pack_string(this.pPrivateName);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);


            this.uLoginID = Unpacker.Get_uint32();
            this.cServerTalkType = Unpacker.Get_byte();
            this.cClientTalkType = Unpacker.Get_byte();
            this.Message = Unpacker.Get_string();
            this.pPrivateName = Unpacker.Get_string();
        }        
    }

    /// <summary>
    /// Derives from ProtocolToClient rather than ProtocolBase, so its base.PackMembers call writes
    /// whatever that class contributes before cClientTalkType.
    /// </summary>
    public class ENPRT_ResponseChat : ProtocolToClient
    {
        public ENPRT_ResponseChat()
        {
            ID = ProtocolID.ENPRT_ResponseChat;
        }

        public byte cClientTalkType;
        /// <summary>
        /// Both strings default to string.Empty, unlike ResponseChat, whose strings start null.
        /// </summary>
        public string From = string.Empty;
        public string Message = string.Empty;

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
            // Whatever ProtocolToClient packs must also be what its UnpackMembers reads, since the
            // base call leads in both directions here.
            base.PackMembers(ref packer);

            packer.Pack_byte(cClientTalkType);
            packer.Pack_string(From);
            packer.Pack_string(Message);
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

            cClientTalkType = Unpacker.Get_byte();
            From = Unpacker.Get_string();
            Message = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Has the same member layout as ENPRT_ResponseChat (type byte, sender, text) but sits on
    /// ProtocolBase, and its strings start as null.
    /// </summary>
    public class ResponseChat : ProtocolBase
    {
        public ResponseChat()
        {
            ID = ProtocolID.ResponseChat;
        }

        #region Properties

        public byte type;

        public string from;
        public string message;

        #endregion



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

            // The sender name precedes the text; UnpackMembers assigns them in the same order into
            // from and message.
            packer.Pack_byte(type);
            packer.Pack_string(from);
            packer.Pack_string(message);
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

            type = Unpacker.Get_byte();
            from = Unpacker.Get_string();
            message = Unpacker.Get_string();
        }
    }

    /// <summary>
    /// Carries a note ID, a type byte, a string array of parameters and a trailing uint.
    /// </summary>
    public class ResponseNote : ProtocolBase
    {
        public ResponseNote()
        {
            ID = ProtocolID.ResponseNote;
        }

        public uint uNoteID;
        public byte type;
        /// <summary>
        /// Params has no initializer, so it is null until assigned or filled by UnpackMembers.
        /// </summary>
        public string[] Params;
        public uint actType;

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_uint32(this.uNoteID);
            packer.Pack_byte(this.type);
            // actType is written after the array, so its position depends on how many parameters
            // were sent and how long they are.
            packer.PackArray(this.Params);
            packer.Pack_uint32(this.actType);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.uNoteID = Unpacker.Get_uint32();
            this.type = Unpacker.Get_byte();
            // The received array replaces Params with whatever length arrived; nothing here fixes
            // the count.
            this.Params = Unpacker.GetArray_string();
            this.actType = Unpacker.Get_uint32();

        }
    }

    /// <summary>
    /// Character creation request: slot index, name, a bool, two date bytes, appearance bytes, a
    /// uint hair color and three more choice bytes.
    /// </summary>
    public class RequestCreateChar : ProtocolBase
    {
        public RequestCreateChar()
        {
            ID = ProtocolID.RequestCreateChar;
        }

        #region Properties

        public byte cCharIndex;
        public string pName;
        /// <summary>
        /// bSex travels as a boolean via Pack_boolean; cMonth and cDay are plain bytes with no
        /// range check, so 0 or 13 would be packed as given.
        /// </summary>
        public bool bSex;
        public byte cMonth;
        public byte cDay;
        public byte cPic;
        public byte cHairStyle;
        public uint uHairColor;
        public byte cGuardian;
        public byte cJob;
        public byte cAlign;

        #endregion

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

            packer.Pack_byte(this.cCharIndex);
            // The name is the only variable-length member, so every field after it shifts with its
            // encoded length.
            packer.Pack_string(this.pName);
            packer.Pack_boolean(this.bSex);
            packer.Pack_byte(this.cMonth);
            packer.Pack_byte(this.cDay);
            packer.Pack_byte(this.cPic);
            packer.Pack_byte(this.cHairStyle);
            // uHairColor is the only wider field among the bytes and is read back with Get_uint32
            // in the same slot.
            packer.Pack_uint32(this.uHairColor);
            packer.Pack_byte(this.cGuardian);
            packer.Pack_byte(this.cJob);
            packer.Pack_byte(this.cAlign);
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


            cCharIndex = Unpacker.Get_byte();
            pName = Unpacker.Get_string();
            bSex = Unpacker.Get_boolean();
            cMonth = Unpacker.Get_byte();
            cDay = Unpacker.Get_byte();
            cPic = Unpacker.Get_byte();
            cHairStyle = Unpacker.Get_byte();
            uHairColor = Unpacker.Get_uint32();
            cGuardian = Unpacker.Get_byte();
            cJob = Unpacker.Get_byte();
            cAlign = Unpacker.Get_byte();
        }
    }

    /// <summary>
    /// Returns a slot index together with a CharacterBaseInformation structure packed inside this
    /// message.
    /// </summary>
    public class ResponseCreateChar : ProtocolBase
    {
        public ResponseCreateChar()
        {
            ID = ProtocolID.ResponseCreateChar;
        }

        public byte cCharIndex;
        public Solleren.Network.Protocols.Structure.CharacterBaseInformation charBaseInfo;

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

            packer.Pack_byte(cCharIndex);
            // The nested structure goes through the same packer with false, and UnpackMembers
            // reads it with GetProtocolBase using false too; the flags must match on both sides or
            // the nested fields misalign.
            packer.PackProtocolBase((ProtocolBase)charBaseInfo, false);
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

            cCharIndex = Unpacker.Get_byte();
            // The value returned by the reader replaces charBaseInfo; it is read after cCharIndex,
            // mirroring the pack order.
            charBaseInfo = Unpacker.GetProtocolBase<Solleren.Network.Protocols.Structure.CharacterBaseInformation>(false);
        }
    }

    #endregion


    #region ACSERVER

    /// <summary>
    /// Registers a server entry: a one-byte server ID, an address string and a 16-bit port.
    /// </summary>
    public class ACCMD_EntryLogin : ProtocolBase
    {
        public ACCMD_EntryLogin()
        {
            ID = ProtocolID.ACCMD_EntryLogin;
        }

        public byte cSvrID;
        public string pIP;
        /// <summary>
        /// A ushort covers ports 0 to 65535; it is written with Pack_uint16 and read with
        /// Get_uint16, which must stay paired.
        /// </summary>
        public ushort wPort;


        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);


            packer.Pack_byte(this.cSvrID);
            // The address is packed as a string, so the port's offset depends on the address's
            // encoded length.
            packer.Pack_string(this.pIP);
            packer.Pack_uint16(this.wPort);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);


            this.cSvrID = Unpacker.Get_byte();
            this.pIP = Unpacker.Get_string();
            this.wPort = Unpacker.Get_uint16();
        }

    }

    /// <summary>
    /// Carries one boolean result; a new instance holds false until set.
    /// </summary>
    public class ACPRT_EntryLogin : ProtocolBase
    {

        public ACPRT_EntryLogin()
        {
            ID = ProtocolID.ACPRT_EntryLogin;
        }


        public bool is_succeeded;

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_boolean(is_succeeded);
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

            is_succeeded = Unpacker.Get_boolean();
        }
    }

    /// <summary>
    /// Carries account and password strings followed by a uint EndPointID.
    /// </summary>
    public class ACCMD_AuthAccount : ProtocolBase
    {
        public ACCMD_AuthAccount()
        {
            ID = ProtocolID.ACCMD_AuthAccount;
        }

        public string pAccount;
        public string pPwd;
        /// <summary>
        /// EndPointID comes last, after both strings, whereas ENCMD_CreateAccount puts its uint
        /// first; the two layouts are not interchangeable.
        /// </summary>
        public uint EndPointID;

        public override void DefaultPack(bool packID)
        {

            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);


            packer.Pack_string(this.pAccount);
            packer.Pack_string(this.pPwd);
            packer.Pack_uint32(this.EndPointID);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);


            this.pAccount = Unpacker.Get_string();
            this.pPwd = Unpacker.Get_string();
            this.EndPointID = Unpacker.Get_uint32();
        }
    }

    /// <summary>
    /// Same two strings as ENCMD_CreateAccount but without any login ID, so only the account and
    /// password follow the base part.
    /// </summary>
    public class ACCMD_CreateAccount : ProtocolBase
    {
        public ACCMD_CreateAccount()
        {
            ID = ProtocolID.ACCMD_CreateAccount;
        }

        public string pAccount;
        public string pPwd;

        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();

            if (packID)
            {
                packer.PackU32((uint)ID);
            }

            this.PackMembers(ref packer);

            this.Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);

            packer.Pack_string(this.pAccount);
            packer.Pack_string(this.pPwd);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);

            if (unpackID)
            {
                this.ID = (ProtocolID)unpacker.GetU32();
            }

            this.UnpackMembers(ref unpacker);

            this.UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);

            this.pAccount = Unpacker.Get_string();
            this.pPwd = Unpacker.Get_string();
        }
    }

    #endregion

    #region GB

    /// <summary>
    /// Carries a single byte choosing which character slot the request refers to.
    /// </summary>
    public class RequestDeleteChar : ProtocolBase
    {
        public RequestDeleteChar()
        {
            ID = ProtocolID.RequestDeleteChar;
        }

        /// <summary>
        /// A byte allows slot values 0 to 255; nothing here limits it to the slots that exist.
        /// </summary>
        public byte cCharIndex;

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

            packer.Pack_byte(this.cCharIndex);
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

            cCharIndex = Unpacker.Get_byte();
        }
    }


    #endregion


    /// <summary>
    /// Holds quick-key slots, each a 64-bit word that SetQuickKey and GetQuickKey split into a type
    /// in the upper 32 bits and a value in the lower 32.
    /// </summary>
    public class DB_QUICK_KEY_DATA : ProtocolBase
    {
        public DB_QUICK_KEY_DATA()
        {
            ID = ProtocolID.DB_QUICK_KEY_DATA;
        }
        /// <summary>
        /// Uses MAX_QUICK_KEY_NUM from below, which C# allows for constants; every slot starts at
        /// zero, which GetQuickKey reports as Type.NONE with value 0.
        /// </summary>
        public ulong[] qQuickData = new ulong[MAX_QUICK_KEY_NUM];
        /// <summary>
        /// NONE through GAME_SETTING take 0 to 7; ITEM_UNIQUE is 1 &lt;&lt; 30, i.e. 1073741824,
        /// and GetQuickKey also uses it as the threshold above which a slot is a whole unique-item
        /// word.
        /// </summary>
        public enum Type
        {
            NONE = 0,
            MAGIC_GROUP = 1,
            ITEM_PROTO = 2,
            EMOTION = 3,
            ACT_RUN_QUEST = 4,
            ACT_SUMMON_PET = 5,
            ACT_USE_MAGIC = 6,
            GAME_SETTING = 7,
            ITEM_UNIQUE = 0x1 << 30,
        }
        /// <summary>
        /// Sets the starting slot count to 15, so indexes 0 to 14 are valid on a new instance.
        /// </summary>
        public const Int32 MAX_QUICK_KEY_NUM = 15;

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
            // The whole array is packed, so the count sent equals the current Length of
            // qQuickData.
            packer.PackArray(qQuickData);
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
            // Replaces the array with the received one; after an unpack the valid index range
            // follows the received length, not MAX_QUICK_KEY_NUM.
            qQuickData = Unpacker.GetArray_uint64();
        }

        /// <summary>
        /// Type fills the upper half and value the lower: type 2 with value 1001 gives (2 &lt;&lt;
        /// 32) + 1001 = 8589935593; a uint value cannot carry into the type half. An index outside
        /// the array throws IndexOutOfRangeException.
        /// </summary>
        public void SetQuickKey(int index, uint type, uint value)
        {
            qQuickData[index] = (ulong)((ulong)type << 32) + value;
        }

        /// <summary>
        /// Stores any raw word, including one whose upper half exceeds ITEM_UNIQUE, which
        /// GetQuickKey then returns whole as a unique-item value.
        /// </summary>
        public void SetQuickKey(int index, ulong value)
        {
            qQuickData[index] = value;
        }

        /// <summary>
        /// Returns the slot's type and puts the matching value in the out parameter; whether value
        /// is the low half or the full word depends on the upper half.
        /// </summary>
        public Type GetQuickKey(int index, out ulong value)
        {
            // The upper half is cast to int; halves of 0x80000000 or more turn negative, but they
            // also exceed ITEM_UNIQUE and are replaced in the branch below.
            int type = (int)(qQuickData[index] >> 32);
            // Strictly greater, so an upper half of 1073741825 or more yields ITEM_UNIQUE with the
            // full 64-bit word; for 8589935593 the upper half is 2, so the else branch runs.
            if ((qQuickData[index] >> 32) > (ulong)Type.ITEM_UNIQUE)
            {
                type = (int)Type.ITEM_UNIQUE;
                value = qQuickData[index];
            }
            else
            {
                // Masking keeps the low 32 bits: 8589935593 gives value 1001 and type 2,
                // ITEM_PROTO. An upper half of exactly 1073741824 also lands here, returning
                // ITEM_UNIQUE with only the low half.
                value = qQuickData[index] & 0x00000000ffffffff;
            }

            // An upper half that no member names, such as 9, comes back as an unnamed Type value
            // rather than being rejected.
            return (Type)type;
        }
    }

    /// <summary>
    /// Requests one quick-key update: a byte slot index and a full 64-bit value, the same width as
    /// one qQuickData slot.
    /// </summary>
    public class RequestQuickKey : ProtocolBase
    {
        public RequestQuickKey()
        {
            ID = ProtocolID.RequestQuickKey;
        }
        public byte index;
        public ulong value;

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
            // A byte index can reach 255; nothing here keeps it below MAX_QUICK_KEY_NUM, so the
            // receiver has to bound it.
            packer.Pack_byte(this.index);
            packer.Pack_uint64(this.value);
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
            index = Unpacker.Get_byte();
            value = Unpacker.Get_uint64();
        }
    }

    /// <summary>
    /// Carries a cooldown group and a time, both unsigned 32-bit, so neither can be negative; the
    /// time unit is not fixed in this class.
    /// </summary>
    public class PushCooldown : ProtocolBase
    {
        public PushCooldown()
        {
            ID = ProtocolID.PushCooldown;
        }

        public uint group;

        public uint time;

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

            // group is written before time, and UnpackMembers reads them back in that order.
            packer.Pack_uint32(group);
            packer.Pack_uint32(time);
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

            group = Unpacker.Get_uint32();
            time = Unpacker.Get_uint32();
        }
    }
}
