/*
 * Defines three messages that move storage and character data between bytes and fields.
 * ResponseBankOpen carries two unsigned numbers, a type byte and an array of DB_ITEM_DATA.
 * PlayerDBData carries a character's stored record, and ResponseCurrentGameStatus carries its live
 * stats, flags and quest, item, job, cooldown and quick-key data. All three follow the same path:
 * DefaultPack can write the protocol ID, PackMembers appends fields in a fixed order, and
 * UnpackMembers must read them back in exactly that order with the same types.
 */
using System; 
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{ 
    /// <summary>
    /// A storage header of two unsigned numbers and a type byte, followed by an array in which each
    /// element is a full DB_ITEM_DATA record.
    /// </summary>
    public  class ResponseBankOpen: ProtocolBase 
    { 
        public uint uSenderID; 
        public uint uCurrentStorageTotalSlot; 
        public byte cOpenStorageType; 
        public DB_ITEM_DATA[] AccountItemDatas; 
        
        public ResponseBankOpen() 
        { 
            ID = ProtocolID.ResponseBankOpen; 
        } 
        
        /// <summary>
        /// Starts a new packer on each call and replaces Data with its buffer, so Data reflects the
        /// fields as they stand at the moment of the call.
        /// </summary>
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
            // uSenderID and uCurrentStorageTotalSlot go first as unsigned 32-bit values, then the
            // type byte, then the item array.
            packer.Pack_uint32(uSenderID);   
            packer.Pack_uint32(uCurrentStorageTotalSlot);   
            packer.Pack_byte(cOpenStorageType);   
            packer.PackArray(AccountItemDatas);   
        } 
        
        /// <summary>
        /// unpackID must match the packID used when the bytes were made. Reading an ID from data
        /// that has none shifts every later field.
        /// </summary>
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID) 
        { 
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData); 
            if(unpackID) 
            { 
                ID = (ProtocolID)unpacker.GetU32(); 
            } 
            UnpackMembers(ref unpacker); 
            // UnpackedIndex holds the unpacker's position once the last item is read, so a caller
            // can tell where this message ended in UnpackData.
            UnpackedIndex = unpacker.Index; 
        } 
        public override void UnpackMembers(ref BinaryUnpacker Unpacker) 
        { 
            base.UnpackMembers(ref Unpacker);  
            uSenderID                   = Unpacker.Get_uint32();   
            uCurrentStorageTotalSlot    = Unpacker.Get_uint32();   
            cOpenStorageType            = Unpacker.Get_byte();   
            // Each element comes back as a new DB_ITEM_DATA, and its nParam array is also replaced
            // by the one read from the data.
            AccountItemDatas            = Unpacker.GetArray_ProtocolBase<DB_ITEM_DATA>();   
        } 
   } 
    
    /// <summary>
    /// A character record whose wire layout does not follow the field list. BinData is declared
    /// after flag but packed after uTotalOnLineTime, just before the three arrays.
    /// </summary>
    public  class PlayerDBData: ProtocolBase 
    { 
        /// <summary>
        /// Neither packing nor unpacking compares basic_point with these bounds; both fit the
        /// ushort field.
        /// </summary>
        public const uint INIT_BASIC_POINT = 27;
        public const uint MAX_BASIC_POINT = 99;

        /// <summary>
        /// Each mask selects one bit of a byte: 0x01, 0x02, 0x04, 0x08, 0x20 and 0x40, with 0x10
        /// and 0x80 undefined here. Test one with (value &amp; FLAG_DIR_LEFT) != 0, so a value of
        /// 0x21 has FLAG_SEX_BOY and FLAG_DIR_LEFT set.
        /// </summary>
        public const byte FLAG_SEX_BOY = (1 << 0);		// 性別
        public const byte FLAG_GM_INVIS = (1 << 1);		// GM隱形
        /// <summary>
        /// FLAG_UI_StatusMenu, FLAG_UI_Begin and FLAG_UI_QuestRecommendWnd reuse names from
        /// ResponseCurrentGameStatus but with other bits: 0x04, 0x08 and 0x40 here against 0x01,
        /// 0x02 and 0x08 there. Name the class when testing one.
        /// </summary>
        public const byte FLAG_UI_StatusMenu = 0x04;	// Open/Close StatusMenu UI
        public const byte FLAG_UI_Begin = 0x08;         // Open/Close 初心者導引Help
        public const byte FLAG_DIR_LEFT = (1 << 5);		// 1<<5  方向:左
        public const byte FLAG_UI_QuestRecommendWnd = 0x40;	// Open/Close 行動計劃 UI

        public string name; 
        public uint login_id; 
        public bool bSex; 
        public byte cMonth; 
        public byte cDay; 
        public byte cPic; 
        public byte cHairStyle; 
        public uint uHairColor; 
        public uint area_id; 
        public byte flag; 
        /// <summary>
        /// BinData is the only reference member given an instance at construction, so it is not
        /// null before anything is unpacked. UnpackMembers replaces it with the instance
        /// GetProtocolBase returns.
        /// </summary>
        public DB_BINDATA BinData = new DB_BINDATA(); 
        public Vector2D pos; 
        public byte level; 
        public byte job; 
        public long exp; 
        /// <summary>
        /// basic_point is unsigned 16-bit while each basic_ stat is a single byte, so each stat
        /// holds 0 to 255.
        /// </summary>
        public ushort basic_point; 
        public byte basic_str; 
        public byte basic_vit; 
        public byte basic_int; 
        public byte basic_fai; 
        public byte basic_dex; 
        public byte basic_agi; 
        public int hp; 
        public int mp; 
        public int ocp; 
        public int ap; 
        public uint reborn_map; 
        public byte reborn_tag; 
        public byte gmlevel; 
        public byte guardian; 
        public byte cAlign; 
        public byte job_slot; 
        public ulong job_flag; 
        /// <summary>
        /// exp and the login and logout times are signed 64-bit values; uTotalOnLineTime is
        /// unsigned 32-bit.
        /// </summary>
        public long lLoginTime; 
        public long lLogoutTime; 
        public uint uTotalOnLineTime; 
        /// <summary>
        /// The three arrays start null and are packed last, in quest, item, tower order. Unpacking
        /// sets each one to whatever array the reader returns.
        /// </summary>
        public DB_QUEST_DATA[] QuestData; 
        public DB_ITEM_DATA[] ItemData; 
        public DB_TOWER_DATA[] TowerData; 
        
        public PlayerDBData() 
        { 
            ID = ProtocolID.PlayerDBData; 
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
            packer.Pack_string(name);   
            packer.Pack_uint32(login_id);   
            packer.Pack_boolean(bSex);   
            packer.Pack_byte(cMonth);   
            packer.Pack_byte(cDay);   
            packer.Pack_byte(cPic);   
            packer.Pack_byte(cHairStyle);   
            packer.Pack_uint32(uHairColor);   
            packer.Pack_uint32(area_id);   
            packer.Pack_byte(flag);   
            packer.PackProtocolBase(pos);   
            packer.Pack_byte(level);   
            packer.Pack_byte(job);   
            packer.Pack_int64(exp);   
            packer.Pack_uint16(basic_point);   
            packer.Pack_byte(basic_str);   
            packer.Pack_byte(basic_vit);   
            packer.Pack_byte(basic_int);   
            packer.Pack_byte(basic_fai);   
            packer.Pack_byte(basic_dex);   
            packer.Pack_byte(basic_agi);   
            packer.Pack_int32(hp);   
            packer.Pack_int32(mp);   
            packer.Pack_int32(ocp);   
            packer.Pack_int32(ap);   
            packer.Pack_uint32(reborn_map);   
            packer.Pack_byte(reborn_tag);   
            packer.Pack_byte(gmlevel);   
            packer.Pack_byte(guardian);   
            packer.Pack_byte(cAlign);   
            packer.Pack_byte(job_slot);   
            packer.Pack_uint64(job_flag);   
            packer.Pack_int64(lLoginTime);   
            packer.Pack_int64(lLogoutTime);   
            packer.Pack_uint32(uTotalOnLineTime);   
            // BinData goes here, after uTotalOnLineTime, not where it is declared, and
            // UnpackMembers reads it at the same point.
            packer.PackProtocolBase(BinData);   
            packer.PackArray(QuestData);   
            packer.PackArray(ItemData);   
            packer.PackArray(TowerData);   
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
            // Reads mirror PackMembers one for one, so a new field must go in at the same position
            // in both methods.
            name                = Unpacker.Get_string();   
            login_id            = Unpacker.Get_uint32();   
            bSex                = Unpacker.Get_boolean();   
            cMonth              = Unpacker.Get_byte();   
            cDay                = Unpacker.Get_byte();   
            cPic                = Unpacker.Get_byte();   
            cHairStyle          = Unpacker.Get_byte();   
            uHairColor          = Unpacker.Get_uint32();   
            area_id             = Unpacker.Get_uint32();   
            flag                = Unpacker.Get_byte();   
            pos                 = Unpacker.GetProtocolBase<Vector2D>();   
            level               = Unpacker.Get_byte();   
            job                 = Unpacker.Get_byte();   
            exp                 = Unpacker.Get_int64();   
            basic_point         = Unpacker.Get_uint16();   
            basic_str           = Unpacker.Get_byte();   
            basic_vit           = Unpacker.Get_byte();   
            basic_int           = Unpacker.Get_byte();   
            basic_fai           = Unpacker.Get_byte();   
            basic_dex           = Unpacker.Get_byte();   
            basic_agi           = Unpacker.Get_byte();   
            hp                  = Unpacker.Get_int32();   
            mp                  = Unpacker.Get_int32();   
            ocp                 = Unpacker.Get_int32();   
            ap                  = Unpacker.Get_int32();   
            reborn_map          = Unpacker.Get_uint32();   
            reborn_tag          = Unpacker.Get_byte();   
            gmlevel             = Unpacker.Get_byte();   
            guardian            = Unpacker.Get_byte();   
            cAlign              = Unpacker.Get_byte();   
            job_slot            = Unpacker.Get_byte();   
            job_flag            = Unpacker.Get_uint64();   
            lLoginTime          = Unpacker.Get_int64();   
            lLogoutTime         = Unpacker.Get_int64();   
            uTotalOnLineTime    = Unpacker.Get_uint32();   
            BinData             = Unpacker.GetProtocolBase<DB_BINDATA>();   
            QuestData           = Unpacker.GetArray_ProtocolBase<DB_QUEST_DATA>();   
            ItemData            = Unpacker.GetArray_ProtocolBase<DB_ITEM_DATA>();   
            TowerData           = Unpacker.GetArray_ProtocolBase<DB_TOWER_DATA>();   
        } 
   } 
    
    /// <summary>
    /// Live character status whose pack order matches the field declarations one for one, from
    /// characterInfo through TotalValidSlot. A field added to both methods at the same position
    /// keeps them in step.
    /// </summary>
    public  class ResponseCurrentGameStatus: ProtocolBase 
    { 
        /// <summary>
        /// These bits differ from PlayerDBData's constants of the same names: FLAG_UI_Begin is 0x02
        /// here and FLAG_UI_QuestRecommendWnd is 0x08. Bits 2, 5, 6 and 7 have no name in this
        /// class.
        /// </summary>
        public const byte FLAG_UI_StatusMenu = ( 1<<0 ); // Open/Close StatusMenu UI
        public const byte FLAG_UI_Begin = ( 1<<1 );	// Open/Close 初心者導引Help
        public const byte FLAG_UI_QuestRecommendWnd = ( 1<<3 );		// 行動計畫Main UI
        /// <summary>
        /// FLAG_UI_ItemUnuse is bit 4, so a byte of 0x11 has it and FLAG_UI_StatusMenu set.
        /// </summary>
        public const byte FLAG_UI_ItemUnuse = ( 1<<4 );       //遺物裝備中
        public CharacterBaseInformation characterInfo; 
        public ulong zone_id; 
        public byte dir; 
        public Vector2D position; 
        public int ocp; 
        public long exp; 
        public int viplevel; 
        public int ap; 
        public ushort basic_point; 
        public byte basic_str; 
        public byte basic_vit; 
        public byte basic_int; 
        public byte basic_fai; 
        public byte basic_dex; 
        public byte basic_agi; 
        /// <summary>
        /// The basic_ and total_ values are separate bytes on the wire, and nothing here derives
        /// one from the other.
        /// </summary>
        public byte total_str; 
        public byte total_vit; 
        public byte total_int; 
        public byte total_fai; 
        public byte total_dex; 
        public byte total_agi; 
        /// <summary>
        /// Each maximum is packed before its current value. Nothing checks hp against max_hp or mp
        /// against max_mp.
        /// </summary>
        public int max_hp; 
        public int hp; 
        public int max_mp; 
        public int mp; 
        /// <summary>
        /// The combat values, including the six element resists and six element damages, are each a
        /// signed 16-bit number ranging from -32768 to 32767.
        /// </summary>
        public short attack; 
        public short defend; 
        public short magic_attack; 
        public short magic_defend; 
        public short hit; 
        public short dodge; 
        public short critical; 
        public short element_resist1; 
        public short element_resist2; 
        public short element_resist3; 
        public short element_resist4; 
        public short element_resist5; 
        public short element_resist6; 
        public short element_damage1; 
        public short element_damage2; 
        public short element_damage3; 
        public short element_damage4; 
        public short element_damage5; 
        public short element_damage6; 
        public int max_weight; 
        public uint reborn_map; 
        public byte cGuardian; 
        public byte cAlign; 
        public byte job_slot; 
        public ulong job_flag; 
        public byte ui_flag; 
        public DB_QUEST_DATA[] QuestData; 
        public DB_ITEM_DATA[] ItemData; 
        public DB_JOB_DATA[] JobData; 
        /// <summary>
        /// Replaced on unpack by whatever array GetArray_byte returns; no length is fixed here.
        /// </summary>
        public byte[] magic_level; 
        public DB_COOLDOWN_DATA[] CooldownData; 
        /// <summary>
        /// QuickKeyData and MonLibData are single records, not arrays, and each is packed through
        /// PackProtocolBase.
        /// </summary>
        public DB_QUICK_KEY_DATA QuickKeyData; 
        public DB_MONSTER_LIBRARY_DATA MonLibData; 
        public bool Unuse;
        /// <summary>
        /// Signed 16-bit, and the last value both packed and read.
        /// </summary>
        public short TotalValidSlot; 
        public ResponseCurrentGameStatus() 
        { 
            ID = ProtocolID.ResponseCurrentGameStatus; 
        } 
        
        /// <summary>
        /// Each call starts a new packer and replaces Data, so a status changed after packing needs
        /// another call before Data reflects it.
        /// </summary>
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
            packer.PackProtocolBase(characterInfo);   
            packer.Pack_uint64(zone_id);   
            packer.Pack_byte(dir);   
            packer.PackProtocolBase(position);   
            packer.Pack_int32(ocp);   
            packer.Pack_int64(exp);   
            packer.Pack_int32(viplevel);   
            packer.Pack_int32(ap);   
            packer.Pack_uint16(basic_point);   
            packer.Pack_byte(basic_str);   
            packer.Pack_byte(basic_vit);   
            packer.Pack_byte(basic_int);   
            packer.Pack_byte(basic_fai);   
            packer.Pack_byte(basic_dex);   
            packer.Pack_byte(basic_agi);   
            packer.Pack_byte(total_str);   
            packer.Pack_byte(total_vit);   
            packer.Pack_byte(total_int);   
            packer.Pack_byte(total_fai);   
            packer.Pack_byte(total_dex);   
            packer.Pack_byte(total_agi);   
            packer.Pack_int32(max_hp);   
            packer.Pack_int32(hp);   
            packer.Pack_int32(max_mp);   
            packer.Pack_int32(mp);   
            packer.Pack_int16(attack);   
            packer.Pack_int16(defend);   
            packer.Pack_int16(magic_attack);   
            packer.Pack_int16(magic_defend);   
            packer.Pack_int16(hit);   
            packer.Pack_int16(dodge);   
            packer.Pack_int16(critical);   
            packer.Pack_int16(element_resist1);   
            packer.Pack_int16(element_resist2);   
            packer.Pack_int16(element_resist3);   
            packer.Pack_int16(element_resist4);   
            packer.Pack_int16(element_resist5);   
            packer.Pack_int16(element_resist6);   
            packer.Pack_int16(element_damage1);   
            packer.Pack_int16(element_damage2);   
            packer.Pack_int16(element_damage3);   
            packer.Pack_int16(element_damage4);   
            packer.Pack_int16(element_damage5);   
            packer.Pack_int16(element_damage6);   
            packer.Pack_int32(max_weight);   
            packer.Pack_uint32(reborn_map);   
            packer.Pack_byte(cGuardian);   
            packer.Pack_byte(cAlign);   
            packer.Pack_byte(job_slot);   
            packer.Pack_uint64(job_flag);   
            packer.Pack_byte(ui_flag);   
            // The arrays follow ui_flag in this order: quest, item, job, the magic_level bytes,
            // then cooldowns. UnpackMembers reads them in the same sequence.
            packer.PackArray(QuestData);   
            packer.PackArray(ItemData);   
            packer.PackArray(JobData);   
            packer.PackArray(magic_level);   
            packer.PackArray(CooldownData);   
            packer.PackProtocolBase(QuickKeyData);   
            packer.PackProtocolBase(MonLibData);   
            packer.Pack_boolean(Unuse);  
            packer.Pack_int16(TotalValidSlot);   
        } 
        
        /// <summary>
        /// Pass unpackID as true only for buffers that start with the protocol ID, which
        /// DefaultPack writes when packID is true.
        /// </summary>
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
            // Unpacking runs in the same order as PackMembers. Each nested record, such as
            // characterInfo or position, is built by GetProtocolBase and reads its own fields in
            // turn.
            characterInfo       = Unpacker.GetProtocolBase<CharacterBaseInformation>();   
            zone_id             = Unpacker.Get_uint64();   
            dir                 = Unpacker.Get_byte();   
            position            = Unpacker.GetProtocolBase<Vector2D>();   
            ocp                 = Unpacker.Get_int32();   
            exp                 = Unpacker.Get_int64();   
            viplevel            = Unpacker.Get_int32();
            ap                  = Unpacker.Get_int32();   
            basic_point         = Unpacker.Get_uint16();   
            basic_str           = Unpacker.Get_byte();   
            basic_vit           = Unpacker.Get_byte();   
            basic_int           = Unpacker.Get_byte();   
            basic_fai           = Unpacker.Get_byte();   
            basic_dex           = Unpacker.Get_byte();   
            basic_agi           = Unpacker.Get_byte();   
            total_str           = Unpacker.Get_byte();   
            total_vit           = Unpacker.Get_byte();   
            total_int           = Unpacker.Get_byte();   
            total_fai           = Unpacker.Get_byte();   
            total_dex           = Unpacker.Get_byte();   
            total_agi           = Unpacker.Get_byte();   
            max_hp              = Unpacker.Get_int32();   
            hp                  = Unpacker.Get_int32();   
            max_mp              = Unpacker.Get_int32();   
            mp                  = Unpacker.Get_int32();   
            attack              = Unpacker.Get_int16();   
            defend              = Unpacker.Get_int16();   
            magic_attack        = Unpacker.Get_int16();   
            magic_defend        = Unpacker.Get_int16();   
            hit                 = Unpacker.Get_int16();   
            dodge               = Unpacker.Get_int16();   
            critical            = Unpacker.Get_int16();   
            element_resist1     = Unpacker.Get_int16();   
            element_resist2     = Unpacker.Get_int16();   
            element_resist3     = Unpacker.Get_int16();   
            element_resist4     = Unpacker.Get_int16();   
            element_resist5     = Unpacker.Get_int16();   
            element_resist6     = Unpacker.Get_int16();   
            element_damage1     = Unpacker.Get_int16();   
            element_damage2     = Unpacker.Get_int16();   
            element_damage3     = Unpacker.Get_int16();   
            element_damage4     = Unpacker.Get_int16();   
            element_damage5     = Unpacker.Get_int16();   
            element_damage6     = Unpacker.Get_int16();   
            max_weight          = Unpacker.Get_int32();
            reborn_map          = Unpacker.Get_uint32();   
            cGuardian           = Unpacker.Get_byte();   
            cAlign              = Unpacker.Get_byte();   
            job_slot            = Unpacker.Get_byte();   
            job_flag            = Unpacker.Get_uint64();   
            ui_flag             = Unpacker.Get_byte();   
            QuestData           = Unpacker.GetArray_ProtocolBase<DB_QUEST_DATA>();   
            ItemData            = Unpacker.GetArray_ProtocolBase<DB_ITEM_DATA>();   
            JobData             = Unpacker.GetArray_ProtocolBase<DB_JOB_DATA>();   
            // magic_level uses the byte-array reader, unlike the record arrays around it, which go
            // through GetArray_ProtocolBase.
            magic_level         = Unpacker.GetArray_byte();   
            CooldownData        = Unpacker.GetArray_ProtocolBase<DB_COOLDOWN_DATA>();   
            QuickKeyData        = Unpacker.GetProtocolBase<DB_QUICK_KEY_DATA>();   
            MonLibData          = Unpacker.GetProtocolBase<DB_MONSTER_LIBRARY_DATA>();   
            Unuse               = Unpacker.Get_boolean(); 
            TotalValidSlot      = Unpacker.Get_int16();   
        } 
   } 
} 
