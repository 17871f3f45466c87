/*
 * Carries one log record: a server byte, account ID, action type, player ID, comment, an int
 * array, a string array and a 64-bit time, packed in that order after the base members. The fields
 * are declared below the methods, but they go on the wire in the order PackMembers lists them, and
 * UnpackMembers repeats that order.
 */
using System;

namespace Solleren.Network.Protocols.GameClient.GameServer
{
    /// <summary>
    /// 게임 서버에서 로그 DB 서버로 보내는 로그 커맨드
    /// 실제 로그 내용은 DB 프로시저를 참고
    /// </summary>
    public class LOGCMD_ACCLOG : ProtocolBase
    {
        public LOGCMD_ACCLOG()
        {
            ID = ProtocolID.LOGCMD_ACCLOG;
        }
        public override void DefaultPack(bool packID)
        {
            BinaryPacker packer = new BinaryPacker();
            if (packID)
                packer.PackU32((uint)ID);
            PackMembers(ref packer);
            Data = packer.GetBuffer();
        }

        public override void PackMembers(ref BinaryPacker packer)
        {
            base.PackMembers(ref packer);
            packer.Pack_byte(cServer);
            packer.Pack_uint32(uAccountID);
            packer.Pack_byte(cActionType);
            packer.Pack_uint32(uPlayerID);
            packer.Pack_string(pComment);
            packer.PackArray(nParam);
            packer.PackArray(pArg);
			packer.Pack_int64(lLogTime);
        }

        public override void DefaultUnpack(byte[] UnpackData, bool unpackID)
        {
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData);
            if (unpackID)
                ID = (ProtocolID)unpacker.GetU32();
            UnpackMembers(ref unpacker);
            UnpackedIndex = unpacker.Index;
        }

        public override void UnpackMembers(ref BinaryUnpacker Unpacker)
        {
            base.UnpackMembers(ref Unpacker);
            cServer = Unpacker.Get_byte();
            uAccountID = Unpacker.Get_uint32();
            cActionType = Unpacker.Get_byte();
            uPlayerID = Unpacker.Get_uint32();
            pComment = Unpacker.Get_string();
            // Both arrays are replaced, not filled in place, so the defaults sized by MAX_DB_SIZE
            // do not survive unpacking.
            nParam = Unpacker.GetArray_int32();
            pArg = Unpacker.GetArray_string();
			lLogTime = Unpacker.Get_int64();
        }

        /// <summary>
        /// Sets only the starting length of nParam and pArg. PackArray receives the arrays
        /// themselves, and nothing here limits them to MAX_DB_SIZE elements.
        /// </summary>
        public const byte MAX_DB_SIZE = 2;
        public byte cServer;                        //게임에 기록할 서버 번호
        public uint uAccountID;                     //계정 아이디
        public byte cActionType;                    //로그 타입
        public uint uPlayerID;                      //캐릭터 아이디
        public String pComment;                     //코멘트(입력자 주석)
        public int[] nParam = new int[MAX_DB_SIZE]; //정수형 파라미터
        /// <summary>
        /// Starts as two null strings, so callers fill the slots they use.
        /// </summary>
        public String[] pArg = new String[MAX_DB_SIZE];    //문자열 파라미터
		public long lLogTime;    	// 동일하게 하기 위해 타임정보 추가
	}
}
