/*
 * Describes one stored item, moves it between bytes and fields, and reads and writes its six-entry
 * nParam array under two layouts. For equipment, nParam[0] is the refine level and nParam[1] to
 * nParam[4] are four gem sockets. For pets, nParam[0] splits into level and AI halves, and
 * nParam[1] and nParam[2] hold the two words of experience. nParam[3] and nParam[4] hold HP and
 * MP, and nParam[5] splits into repletion and loyalty. The accessors do not check which layout
 * fits the item.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace Solleren.Network.Protocols.Structure
{ 
    public  class DB_ITEM_DATA: ProtocolBase 
    {	
		public enum STORAGETYPE
        {
            ITEM_SYSTEMSTORAGE      = 0,
            ITEM_CHARPACKAGE        = 1,
            ITEM_CHARHIDEPACKAGE    = 2,
            ITEM_GUILDSTORAGE       = 3,
            ITEM_ACCOUNTSTORAGE     = 4,
            ITEM_PETSTORAGE         = 5,
            ITEM_MALLSTORAGE        = 6,
            /// <summary>
            /// LENGTH counts the seven storages 0 to 6. TARDE_STORAGE is 10, outside that range, so
            /// a loop from 0 to LENGTH skips it.
            /// </summary>
            LENGTH                  = 7,
            TARDE_STORAGE           = 10,
        };

        /// <summary>
        /// First slots (nSlot) of the storages: the bank keeps gold, cash and quest items in slots
        /// 0 to 2 and its other items from 3 on; the pack starts after the worn and hidden slots.
        /// </summary>
        public enum BASE_SLOTINDEX
        {
            GOLD                    = 0,
            CASH                    = 1,
            QUEST                   = 2,
            PACKAGE                 = (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL,
        };
		
		/// <summary>
		/// The accessors below index nParam from 0 to 5, which this size covers. UnpackMembers
		/// swaps in the array read from the data, so after unpacking they need that array to hold
		/// at least six entries as well.
		/// </summary>
		public const byte MAX_PARAM_DATA = 6;

		// Equipment parameters
		public const int MAX_EQUIP_REFINE   = 15;   // Max equipment refine level
		public const int MAX_EQUIP_CLASS    = 7;	// Max equipment class category
		
        public byte cStorageType; 
        public byte cItemType; 
        public ulong lUniqueID; 
        public uint uOwnerID; 
        public uint uBinderID; 
        public uint uItemID; 
        public uint uDBflag; 
        public long lCreateTime; 
        public long lParamTime; 
        public long lUpdateTime; 
        public int nSlot; 
        public uint uItemCount; 
        public int[] nParam = new int[MAX_PARAM_DATA]; 
        
        public DB_ITEM_DATA() 
        { 
            ID = ProtocolID.DB_ITEM_DATA; 
        } 
        
        public override void DefaultPack(bool packID) 
        { 
            BinaryPacker packer = new BinaryPacker(); 
            if(packID) 
            { 
                packer.PackU32((uint)ID); 
            } 
            PackMembers(ref packer); 
            Data = packer.GetBuffer(); 			
        } 
        public override void PackMembers(ref BinaryPacker packer) 
        { 
            base.PackMembers(ref packer);  
            packer.Pack_byte(cStorageType);   
            packer.Pack_byte(cItemType);   
            packer.Pack_uint64(lUniqueID);   
            packer.Pack_uint32(uOwnerID);   
            packer.Pack_uint32(uBinderID);   
            packer.Pack_uint32(uItemID);   
            packer.Pack_uint32(uDBflag);   
            packer.Pack_int64(lCreateTime);   
            packer.Pack_int64(lParamTime);   
            packer.Pack_int64(lUpdateTime);   
            packer.Pack_int32(nSlot);   
            packer.Pack_uint32(uItemCount);   
            packer.PackArray(nParam);   
        } 
        
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID) 
        { 
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData); 
            if(unpackID) 
            { 
                ID = (ProtocolID)unpacker.GetU32(); 
            } 
            UnpackMembers(ref unpacker); 
            UnpackedIndex = unpacker.Index; 
        } 
        public override void UnpackMembers(ref BinaryUnpacker Unpacker) 
        { 
            base.UnpackMembers(ref Unpacker);  
            cStorageType    = Unpacker.Get_byte();   
            cItemType       = Unpacker.Get_byte();   
            lUniqueID       = Unpacker.Get_uint64();   
            uOwnerID        = Unpacker.Get_uint32();   
            uBinderID       = Unpacker.Get_uint32();   
            uItemID         = Unpacker.Get_uint32();   
            uDBflag         = Unpacker.Get_uint32();   
            lCreateTime     = Unpacker.Get_int64();   
            lParamTime      = Unpacker.Get_int64();   
            lUpdateTime     = Unpacker.Get_int64();   
            nSlot           = Unpacker.Get_int32();   
            uItemCount      = Unpacker.Get_uint32();   
            nParam          = Unpacker.GetArray_int32();   
        }

        /// <summary>
        /// Equipment refine level
        /// </summary>
        public int GetParam_Equip_Refine()
        {
            return nParam[0];
        }

        public void SetParam_Equip_Refine(int refine)
        {
            nParam[0] = refine;
        }

        /// <summary>
        /// Gem setting
        /// </summary>
        /// <param name="num">Gem socket position</param>
        /// <param name="gem">Gem item id</param>
        public void SetParam_Equip_Gem(RequestGemEmbedding.GemNumType num, uint gem)
        {
            // Indexes nParam by the enum's numeric value itself, without the +1 offset that
            // GetParam_Equip_Gem(int) adds, so the GemNumType values pick the slot directly.
            nParam[(int)num] = (int)gem;
        }

        /// <summary>
        /// Setting here may not be in the 1st slot, cuz the rest slot may have been used
        /// Therefore, better Use SetParam_Equip_Gem(GemNumType num, uint gem)
        /// </summary>
        /// <param name="gem">Gem item id</param>
        public bool SetParam_Equip_Gem(uint gem)
        {
            int i = 0;
            // Stops at the first socket from 0 to 3 whose gem is 0. With nParam {5, 101, 0, 0, 0,
            // 0}, socket 0 holds 101, so i ends at 1 and the gem goes to nParam[2]. When all four
            // are nonzero, i reaches 4 and the method returns false without writing.
            for (; i < 4 && GetParam_Equip_Gem(i) != 0; ++i);

            if (i < 4)
            {
                nParam[i + 1] = (int)gem;
                return true;
            }

            return false;
        }

        /// <param name="num">Gem socket position</param>
        public int GetParam_Equip_Gem(int num)
        {
            if (num >= 0 && num <= 3)
                return nParam[num + 1];
            // -1 marks a socket number outside 0 to 3, distinct from 0, which an empty socket
            // holds.
            return -1;
        }

        public int[] GetParam_Equip_Gem()
        {
            int[] gem = new int[4];
            for (int i = 0; i < 4; i++)
                gem[i] = GetParam_Equip_Gem(i);

            return gem;
        }

        /// <summary>
        /// 回傳已鑲嵌的寶石數量
        /// </summary>
        public int GetParam_Equip_Gem_Number()
        {
            int num = 0;

            // Counts every nonzero socket, gaps included: sockets {101, 0, 102, 0} give 2.
            for (int i = 0; i < 4; i++)
                if (nParam[i + 1] != 0)
                    num++;

            return num;
        }

        /// <summary>
        /// Pet level: 1~150
        /// </summary>
        public byte GetParam_Pet_Level()
        {
            // Level lives above the low 16 bits. Level 10 with AI 3 is stored as 10 * 65536 + 3 =
            // 655363, and 655363 / 65536 gives back 10.
            return (byte)(nParam[0] / 0x00010000);
        }
        public void SetParam_Pet_Level(byte level)
        {
            nParam[0] = level * 0x00010000 + nParam[0] % 0x00010000;
        }

        public byte GetParam_Pet_AI()
        {
            return (byte)(nParam[0] % 0x00010000);
        }
        public void SetParam_Pet_AI(byte ai)
        {
            // Dividing and then multiplying by 65536 clears the low 16 bits, keeping the level,
            // before the new AI is added.
            nParam[0] = nParam[0] / 0x00010000 * 0x00010000 + ai;
        }

        public long GetParam_Pet_Exp()
        {
            // nParam[2] is cast to uint so that a low word with its top bit set adds rather than
            // subtracts. For example, exp 4294967295 stores 0 and -1, and 0 + (uint)-1 reads back
            // 4294967295.
            return (((long)nParam[1]) << 32) + (uint)nParam[2];
        }
        public void SetParam_Pet_Exp(long exp)
        {
            // Splits exp at 2^32: 5000000000 stores 1 in nParam[1] and 705032704 in nParam[2]. The
            // int cast of the low word runs unchecked by default, so low words of 2^31 and up
            // become negative ints.
            nParam[1] = (int)(exp / 0x100000000);
            nParam[2] = (int)(exp % 0x100000000);
        }

        /// <summary>
        /// 儲存寵物的HP
        /// </summary>
        public int GetParam_Pet_HP()
        {
            return nParam[3];
        }
        public void SetParam_Pet_HP(int hp)
        {
            nParam[3] = hp;
        }
        /// <summary>
        /// 儲存寵物的MP
        /// </summary>
        public int GetParam_Pet_MP()
        {
            return nParam[4];
        }
        public void SetParam_Pet_MP(int mp)
        {
            nParam[4] = mp;
        }

        public ushort GetParam_Pet_Repletion()
        {
            // Repletion is the high 16 bits. Casting to uint first keeps a repletion above 32767
            // readable, because the stored int is negative in that case.
            return (ushort)((uint)nParam[5] / 0x00010000);
        }
        public void SetParam_Pet_Repletion(ushort rep)
        {
            nParam[5] = rep * 0x00010000 + nParam[5] % 0x00010000;
        }

        public ushort GetParam_Pet_Loyalty()
        {
            // Loyalty is the low 16 bits. Repletion 200 and loyalty 50 store 200 * 65536 + 50 =
            // 13107250, and 13107250 % 65536 is 50.
            return (ushort)(nParam[5] % 0x00010000);
        }
        public void SetParam_Pet_Loyalty(ushort loy)
        {
            nParam[5] = nParam[5] / 0x00010000 * 0x00010000 + loy;
        }

    } 
} 
