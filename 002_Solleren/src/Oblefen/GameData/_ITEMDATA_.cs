/*
 * Defines the read-only description of one item kind, which is its type code, quality, flags,
 * prices, cooldowns and twenty generic integer parameters. It also holds the static tables and
 * helpers the rest of the game uses to classify item type codes. Each instance's fields are set by
 * initialisers when it is constructed, and the constructor then registers items that have
 * contribution values in a shared sorted list. The twenty parameters mean different things for
 * each type, so instance getters give them per-type meanings. The static helpers LimitReturn,
 * SlotsReturn and EquipmentsSlotTable switch on cType to choose which of those getters applies.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Oblefen.GameData {

    /// <summary>
    /// Each instance is one item definition. Every public and private field is initialised from a
    /// GetUInt, GetString, GetByte, GetInt or GetUIntArray call keyed by a name, and those
    /// initialisers run in declaration order before the constructor body.
    /// </summary>
    public class _ITEMDATA_ : _GAMEDATA_<_ITEMDATA_>
    {
        /// <summary>
        /// Each flag is a distinct power of two from 0x1 up to 0x200, so several can be combined in
        /// one uint with | and tested one at a time with &amp;.
        /// </summary>
        public const uint FLAG_NO_TRADE = 0x00000001;					//禁止买卖: __ 不允许出售                 <<1>>
        public const uint FLAG_NO_STORED = 0x00000002;					//禁止存储: __ 不允许入仓库               <<2>>
        public const uint FLAG_NO_DELETE = 0x00000004;					//禁止丢弃: __ 不允许丢弃                 <<4>>
        public const uint FLAG_NO_REBATE = 0x00000008;					//禁止返利:
        public const uint FLAG_NO_DECREASE = 0x00000010;				//禁止减益:_ _此物品不会因死亡掉落        <<16>>
        public const uint FLAG_BROADCASE = 0x00000020;					//禁止聊天发布DGM_CHAT_ITEM
        public const uint FLAG_NO_SAVE = 0x00000040;					//禁止保存
        public const uint FLAG_EQUIP_SOULBIND = 0x00000080;				//装备绑定 装备后绑定
        public const uint FLAG_GET_SOULBIND = 0x00000100;				//获取绑定 使用后绑定
        public const uint FLAG_NO_LOGOUTSAVE = 0x00000200;				//禁止离线时保存，自动卡替身用 <<512>>
        public const byte ITEM_MAX_SLOTSNUM = 4;

        /// <summary>
        /// Item type codes, the byte values compared against cType throughout this class. They run
        /// from 0 to 46 with no gaps, in the same order as the entries of ITEMTYPE_MAX.
        /// </summary>
        public const byte ITEMTYPE_DEBRIS = 0;
        public const byte ITEMTYPE_GOLD = 1;
        public const byte ITEMTYPE_EQUIP_START = 2;
        public const byte ITEMTYPE_HELMET = 2;
        public const byte ITEMTYPE_ARMOR = 3;
        public const byte ITEMTYPE_GLOVES = 4;
        public const byte ITEMTYPE_BOOTS = 5;
        public const byte ITEMTYPE_ACCESSORIES = 6;
        public const byte ITEMTYPE_OUTLOOKHEAD = 7;
        public const byte ITEMTYPE_OUTLOOKMASK = 8;
        public const byte ITEMTYPE_OUTLOOKBACK = 9;
        public const byte ITEMTYPE_OUTLOOKSUIT = 10;
        public const byte ITEMTYPE_OUTLOOKSUITEX = 11;
        public const byte ITEMTYPE_OUTLOOKRIDE = 12;
        public const byte ITEMTYPE_RING = 13;
        public const byte ITEMTYPE_WRIST = 14;

        /// <summary>
        /// Codes 15 (shield) through 28 form the block that WeaponJobFlagTransform maps to bits and
        /// that IsJobLimitedEquipment accepts. Of that block, IsWeapon accepts only 16 to 28, so
        /// the shield is left out.
        /// </summary>
        public const byte ITEMTYPE_SHIELD = 15;
        public const byte ITEMTYPE_DAGGER = 16;  //short sword:
        public const byte ITEMTYPE_SWORD = 17;
        public const byte ITEMTYPE_EPEE = 18;
        public const byte ITEMTYPE_BOW = 19;
        public const byte ITEMTYPE_LAWBOOK = 20;
        public const byte ITEMTYPE_STICK = 21;
        public const byte ITEMTYPE_STAFF = 22;
        public const byte ITEMTYPE_DUALSWORD = 23;
        public const byte ITEMTYPE_DUALSWORDEX = 24;
        public const byte ITEMTYPE_DUALGUN = 25;
        public const byte ITEMTYPE_DUALGUNEX = 26;
        public const byte ITEMTYPE_KNUCKIES = 27;
        public const byte ITEMTYPE_KNUCKIESEX = 28;

        /// <summary>
        /// Together with ITEMTYPE_EQUIP_START (2), this bounds the equipment codes 2..28.
        /// EQUIP_START aliases HELMET and EQUIP_END aliases KNUCKIESEX, so adding a type after 28
        /// also means moving this bound.
        /// </summary>
        public const byte ITEMTYPE_EQUIP_END = 28;

        /// <summary>
        /// Codes 29 to 46 are non-equipment kinds. LimitReturn, SlotsReturn and EquipmentsSlotTable
        /// fall through to their default branches for them.
        /// </summary>
        public const byte ITEMTYPE_PACKAGESLOT = 29;
        public const byte ITEMTYPE_MEDICINE = 30;
        public const byte ITEMTYPE_SCOLL = 31;
        public const byte ITEMTYPE_PANACEAS = 32;
        public const byte ITEMTYPE_GEM = 33;
        public const byte ITEMTYPE_REINFORCE = 34;
        public const byte ITEMTYPE_HIDE = 35;
        public const byte ITEMTYPE_HAIR = 36;
        public const byte ITEMTYPE_SPECIAL = 37;
        public const byte ITEMTYPE_AUTOMMEDICINE = 38;
        public const byte ITEMTYPE_PET = 39;
        public const byte ITEMTYPE_REPLETION = 40;
        public const byte ITEMTYPE_LOTTERY = 41;
        public const byte ITEMTYPE_VIRTUALPOINT = 42;
        public const byte ITEMTYPE_STORAGESLOT = 43;
        public const byte ITEMTYPE_RESET = 44;
        public const byte ITEMTYPE_PRESENTBOX = 45;
        public const byte ITEMTYPE_EXPANSION = 46;
        /// <summary>
        /// Equals the number of type codes (0..46) and the length of ITEMTYPE_MAX. A new type needs
        /// this raised and a matching entry appended to the array.
        /// </summary>
        public const byte ITEMTYPE_LENGH = 47;

        /// <summary>
        /// Gender limit of an item (the sex limit of LimitReturn), in the player's sex numbering (1
        /// loads the 10000 base model, 0 the 20000 one); an item open to both with two icons shows
        /// uIcons[player sex].
        /// </summary>
        public enum GENDER : int
        {
            FEMALE = 0,
            MALE = 1,
            BOTH = 2,
        }

        /// <summary>
        /// Quality grades run from 1 to 7, with no grade defined for 0.
        /// </summary>
        public const byte ITEMQUALITY_D = 1;
        public const byte ITEMQUALITY_C = 2;
        public const byte ITEMQUALITY_B = 3;
        public const byte ITEMQUALITY_A = 4;
        public const byte ITEMQUALITY_AA = 5;
        public const byte ITEMQUALITY_S = 6;
        public const byte ITEMQUALITY_SS = 7;

        public const byte RETURN_DELETE = 1;
        public const byte RETURN_UPDATE = 2;
        public const byte RETURN_DONOTHING = 3;

        public const byte CHECK_RESULT_HPLOWRATE = 0;
        public const byte CHECK_RESULT_SPLOWRATE = 1;
        public const byte CHECK_RESULT_OCPLOWRATE = 2;

        public const byte TARGET_GROUND = 0;
        public const byte TARGET_PLAYER = 1;
        public const byte TARGET_NPC = 2;
        public const byte TARGET_MONSTER = 3;
        public const byte TARGET_PLAYERPET = 4;

        public const uint ITEMID_REBORN = 6001;

        /// <summary>
        /// Ids of the money items, which the bank keeps in its first slots
        /// (DB_ITEM_DATA.BASE_SLOTINDEX): gold is item 256, cash and quest points follow it.
        /// </summary>
        public enum ITEM : uint
        {
            GOLD = 256,
            CASH = 257,
            QUEST = 258,
        }

        /// <summary>
        /// Targets of a reinforce item (GetReinforceEquipType, typeparam3): 0 takes every item and
        /// 2 the armour, as the column lists them; the weapon value lies past the listed armour kinds.
        /// </summary>
        public enum ReinforceEquipType
        {
            Both = 0,
            Armor = 2,
            Weapon = 13,
        }

        /// <summary>
        /// Maximum stack count per type, indexed directly by type code through GetItemCountMax.
        /// Every equipment code from 2 to 28 stacks to 1. For example, index 30 (ITEMTYPE_MEDICINE)
        /// gives 50. The 47 entries must stay in the same order as the ITEMTYPE_ codes, or each
        /// limit lands on the wrong type.
        /// </summary>
        protected static uint[] ITEMTYPE_MAX =		   {
            50,			 //ID_DEBRIS
			2000000000, //ID_GOLD
			1,			 //ID_HELMET
			1,			 //ID_ARMOR
			1,			 //ID_GLOVES
			1,			 //ID_BOOTS
			1,			 //ID_ACCESSORIES
			1,			 //ID_OUTLOOKHEAD
			1,           //ID_OUTLOOKMASK
            1,			 //ID_OUTLOOKBACK
			1,			 //ID_OUTLOOKSUIT
			1,			 //ID_OUTLOOKSUITEX
			1,			 //ID_OUTLOOKRIDE
			1,  		 //ID_RING
			1,			 //ID_WRIST

			1,			 //ID_SHIELD
			1,			 //ID_DAGGER
			1,			 //ID_SWORD
			1,			 //ID_EPEE
			1,			 //ID_BOW
			1, 			 //ID_LAWBOOK
			1,			 //ID_STICK
			1,			 //ID_STAFF
			1,			 //ID_DUALSWORD
			1,			 //ID_DUALSWORDEX
			1, 			 //ID_DUALGUN
			1,			 //ID_DUALGUNEX
			1,			 //ID_KNUCKIES
			1,			 //ID_KNUCKIESEX

			80,			 //ID_PACKAGESLOT
			50,			 //ID_MEDICINE
			10,		     //ID_SCOLL
			5,			 //ID_PANACEAS
			50,			 //ID_GEM
			50,			 //ID_REINFORCE
			2000000000,	 //ID_HIDE
			1,			 //ID_HAIR
			50,			 //ID_SPECIAL
			1,			 //ID_AUTOMMEDICINE
			1,			 //ID_PET
			50,			 //ID_REPLETION
			50,			 //ID_LOTTERY
			2000000000,	 //ID_VIRTUALPOINT
			80,			 //ID_STORAGESLOT
			50,			 //ID_RESET
			50,			 //ID_PRESENTBOX
			5,			 //ID_EXPANSION
		};
        /// <summary>
        /// Static and shared by every instance. The constructor adds each item whose contrib_num
        /// and contrib_exp are both nonzero, keyed by id, so the list stays ordered by ascending
        /// id.
        /// </summary>
        public static System.Collections.Generic.SortedList<uint, _ITEMDATA_> m_ContribList = new System.Collections.Generic.SortedList<uint, _ITEMDATA_>();

        public uint[] uIcons = GetUIntArray("icon");
        public string pProtoName = GetString("proto_name");
        public string pName = GetString("name");
        public byte cQuality = GetByte("quality");
        public uint uFlag = GetUInt("flag");
        public byte cType = GetByte("type");
        public uint uWeight = GetUInt("weight");
        public uint uPrice = GetUInt("price");
        public uint uRecycle = GetUInt("recycle");
        public uint uContribNum = GetUInt("contrib_num");
        public uint uContribExp = GetUInt("contrib_exp");
        public uint uSourceMap = GetUInt("source_map");
        public byte cSourceTag = GetByte("source_tag");
        public string pComment = GetString("comment");
        public uint uCooldownGroup = GetUInt("cooldown_group");
        public uint uCooldownTime = GetUInt("cooldown_time");
        /// <summary>
        /// The twenty typeparam columns have no fixed meaning. The getter groups below read the
        /// same field under different names for equipment, outlook, weapon, medicine, gem,
        /// reinforce, lottery and other kinds. The right getter depends on cType, as LimitReturn
        /// and GetTotalUseTime show.
        /// </summary>
        private int nTypeParam1 = GetInt("typeparam1");
        private int nTypeParam2 = GetInt("typeparam2");
        private int nTypeParam3 = GetInt("typeparam3");
        private int nTypeParam4 = GetInt("typeparam4");
        private int nTypeParam5 = GetInt("typeparam5");
        private int nTypeParam6 = GetInt("typeparam6");
        private int nTypeParam7 = GetInt("typeparam7");
        private int nTypeParam8 = GetInt("typeparam8");
        private int nTypeParam9 = GetInt("typeparam9");
        private int nTypeParam10 = GetInt("typeparam10");
        private int nTypeParam11 = GetInt("typeparam11");
        private int nTypeParam12 = GetInt("typeparam12");
        private int nTypeParam13 = GetInt("typeparam13");
        private int nTypeParam14 = GetInt("typeparam14");
        private int nTypeParam15 = GetInt("typeparam15");
        private int nTypeParam16 = GetInt("typeparam16");
        private int nTypeParam17 = GetInt("typeparam17");
        private int nTypeParam18 = GetInt("typeparam18");
        private int nTypeParam19 = GetInt("typeparam19");
        private int nTypeParam20 = GetInt("typeparam20");
        public _ATTRIBDATA_ Attr = TryLoadAttribData();
        public HashSet<uint> m_QuestIDList = new HashSet<uint>();

        public _ITEMDATA_()
        {
            // Only logs a warning and does not reject the item. For example, price 100 with
            // recycle 120 prints the id, and construction still continues.
            if (uPrice < uRecycle)
            {
                Console.WriteLine("WARN!!! PRICE IS LESS THEN RECYCLE :" + GetUInt("id"));
            }
            //stuff contrib
            if (uContribNum > 0 && uContribExp > 0)
            {
                // SortedList.Add throws ArgumentException if the key is already present. Building
                // a second instance with the same id and nonzero contrib values would therefore
                // fail at this point.
                m_ContribList.Add(id, this);
            }
        }

        /// <summary>
        /// Uses a flat 500 per level: level 10 costs 5000 and level 0 costs 0. Negative levels are
        /// clamped to a price of 0 rather than giving a negative price.
        /// </summary>
        public static int GetPetRebornPrice(int nPetLevel)
        {
            if (nPetLevel < 0)
                return 0;
            return nPetLevel * 500;
        }

        //装备参数
        public int GetEquipmentLevelLimit()  //等级限制
        {
            // Equipment layout (helmet, armour, gloves, boots, accessories, ring): param1 is the
            // minimum level, 2 sex, 3 camp, 4 magic, 5 strike magic, 6 its probability, 7 socket
            // count, 8 total use time and 9 the level cap.
            return this.nTypeParam1;
        }
        public int GetEquipmentSexLimit()   //性别限制
        {
            return this.nTypeParam2;
        }
        public int GetEquipmentCampLimit()//阵营限制
        {
            return this.nTypeParam3;
        }
        public int GetEquipmentMagic()//物品魔法
        {
            return this.nTypeParam4;
        }
        public int GetEquipmentStrikeMagic()//攻击魔法属性，光，雷，风，水，火，地
        {
            return this.nTypeParam5;
        }
        public int GetEquipmentStrikeMagicProb()//攻击魔法概率
        {
            return this.nTypeParam6;
        }
        public int GetEquipmentPunchLimit()//可以开孔的数量
        {
            return this.nTypeParam7;
        }

        public int GetEquipmentTotalUseTime()//物品使用时间
        {
            return this.nTypeParam8;
        }

        public int GetEquipmentLevelUpperLimit()//等级上限
        {
            return this.nTypeParam9;
        }

        //个人外形
        public int GetOutLookPrefeb()//外观模型objectid
        {
            // Outlook layout, which is the equipment layout shifted by one because param1 holds
            // the model object id. Param2 is the minimum level, 3 sex, 4 camp, 5 to 7 magic, 8
            // socket count, 9 use time and 10 the level cap. LimitReturn uses this level cap for
            // masks, wrists and shields.
            return this.nTypeParam1;
        }
        public int GetOutLookLevelLimit()//等级限制
        {
            return this.nTypeParam2;
        }
        public int GetOutLookSexLimit()//性别限制
        {
            return this.nTypeParam3;
        }
        public int GetOutLookCampLimit()//阵营限制
        {
            return this.nTypeParam4;
        }
        public int GetOutLookMagic()//物品魔法
        {
            return this.nTypeParam5;
        }
        public int GetOutLookStrikeMagic()//攻击魔法属性，光，雷，风，水，火，地
        {
            return this.nTypeParam6;
        }
        public int GetOutLookStrikeMagicProb()//攻击魔法概率
        {
            return this.nTypeParam7;
        }
        public int GetOutLookPunchLimit()//可以开孔的数量
        {
            return this.nTypeParam8;
        }

        public int GetOutLookTotalUseTime()//物品使用时间
        {
            return this.nTypeParam9;
        }

        public int GetOutLookLevelUpperLimit()//等级上限
        {
            return this.nTypeParam10;
        }

        //发型
        public int GetOutLookHeadHairChange()
        {
            // Reads param10, the same field as GetOutLookLevelUpperLimit. For head items this is
            // why LimitReturn takes the cap from param11 through GetOutLookHeadLevelUpperLimit
            // instead.
            return this.nTypeParam10;
        }

        public int GetOutLookHeadLevelUpperLimit()
        {
            // LimitReturn uses this cap for ITEMTYPE_OUTLOOKHEAD, while SlotsReturn and
            // GetTotalUseTime keep the general outlook params 8 and 9 for heads.
            return this.nTypeParam11;
        }

        //衣服，浪漫可以绑定衣服动画
        public int GetOutLookSuitAnimationData(byte cSex)
        {
            // A sex of 0 reads param10, and any other value reads param11. A stored 0 is returned
            // as 1, so the result is never 0. For example, with cSex 1 and param11 of 0 the result
            // is 1.
            if (cSex == 0)
            {
                return (this.nTypeParam10 == 0) ? 1 : this.nTypeParam10;
            }
            else
            {
                return (this.nTypeParam11 == 0) ? 1 : this.nTypeParam11;
            }
        }

        public int GetOutLookSuitLevelUpperLimit()
        {
            // Suits keep two animation values in params 10 and 11, so their level cap moves to
            // param12. LimitReturn uses it for both OUTLOOKSUIT and OUTLOOKSUITEX.
            return this.nTypeParam12;
        }

        //披风，浪漫可以绑定披风动画
        public int GetOutLookBackAnimationData()
        {
            // Backs use param10 for animation data, so their level cap moves to param11, which
            // GetOutLookBackLevelUpperLimit reads.
            return this.nTypeParam10;
        }

        public int GetOutLookBackLevelUpperLimit()
        {
            return this.nTypeParam11;
        }

        //武器
        public int GetWeaponPrefeb()//外观模型objectid
        {
            // Weapons use the same order as the general outlook layout: param1 is the model id, 2
            // the minimum level, 3 sex, 4 camp, 5 to 7 magic, 8 socket count, 9 use time and 10
            // the level cap.
            return this.nTypeParam1;
        }
        public int GetWeaponLevelLimit()//等级限制
        {
            return this.nTypeParam2;
        }
        public int GetWeaponSexLimit()//性别限制
        {
            return this.nTypeParam3;
        }
        public int GetWeaponCampLimit()//阵营限制
        {
            return this.nTypeParam4;
        }
        public int GetWeaponMagic()//物品魔法
        {
            return this.nTypeParam5;
        }
        public int GetWeaponAttackMagic()//攻击魔法属性，光，雷，风，水，火，地
        {
            return this.nTypeParam6;
        }
        public int GetWeaponAttackMagicProb()//攻击魔法概率
        {
            return this.nTypeParam7;
        }
        public int GetWeaponPunchLimit()//可以开孔的数量
        {
            return this.nTypeParam8;
        }
        public int GetWeaponTotalUseTime()//物品使用时间
        {
            return this.nTypeParam9;
        }

        public int GetWeaponLevelUpperLimit()//等级上限
        {
            return this.nTypeParam10;
        }

        //药品
        public int GetMedicineEffectNumber()//药品效果数值
        {
            // Medicine layout: params 1 to 14 in the order of these getters, plus 17. LimitReturn
            // reads the level limit from param2 for both medicine and auto medicine, and forces
            // sex 2 and camp 0 for both instead of reading params 3 and 4.
            return this.nTypeParam1;
        }
        public int GetMedicineLevelLimit()//等级限制
        {
            return this.nTypeParam2;
        }
        public int GetMedicineSexLimit()//性别限制
        {
            return this.nTypeParam3;
        }
        public int GetMedicineCampLimit()//阵营限制
        {
            return this.nTypeParam4;
        }
        public int GetMedicineMagic()//药品魔法
        {
            return this.nTypeParam5;
        }
        public int GetMedicineContiuneTime()//药品魔法持续时间，持续性药品有效，name存储在magic表ClassParam3
        {
            return this.nTypeParam6;
        }
        public int GetMedicineCastTime()//药品施法时间
        {
            return this.nTypeParam7;
        }
        public int GetMedicineProbMagic()//药品附属魔法
        {
            return this.nTypeParam8;
        }
        public int GetMedicineProbMagicRule()//药品附属魔法概率，当附属魔法为无时，这个值就是药品的概率加buff的作用方式
        {
            return this.nTypeParam9;
        }
        public int GetMedicineMagicProb()//药品魔法概率，这里的概率影响的是药品的魔法用（补充魔法）和/（某些药品的附属魔法）和/（附属魔法rule中附属魔法的第四个字段），如果药品为复数，这个概率不起作用
        {
            return this.nTypeParam10;
        }
        public int GetMedicineExistTime()//药品临时物品的存在时间，这个量为临时物品的刷新时间，本身不是药品的相关量，附在这个表格里面，免得引入太多表格量
        {
            return this.nTypeParam11;
        }
        public int GetMedicineCooldownTime()//药品CD时间，当使用同一类药品时，该值代表的CD时间会有效
        {
            return this.nTypeParam12;
        }
        public int GetMedicineTarget()//药品的作用对象
        {
            return this.nTypeParam13;
        }

        public int GetMedicineLevelUpperLimit()//等级上限
        {
            return this.nTypeParam14;
        }

        public int GetMedicineNoReduce()//能否护符1减少( 编辑器没有修改 )
        {
            // Param17 is skipped in sequence after param14, the medicine level cap.
            return this.nTypeParam17;
        }
        //Special
        public int GetSpecialType()//特殊物品类型，1：解红名道具 2广播道具
        {
            return this.nTypeParam1;
        }
        //自动加血药
        public int GetAutoMMedicineCheckRate()//自动加血药检查频率(秒)
        {
            // Auto medicine overlaps the medicine layout. It reads params 10 and 14 to 16 with
            // different meanings from medicine, and keeps its level cap in param18. Its minimum
            // level and its use time still come from the medicine getters (param2 and param6).
            return this.nTypeParam10;
        }
        public int GetAutoMMedicineCapacity()//自动加血药容量
        {
            return this.nTypeParam14;
        }
        public int GetAutoMMedicineInterval()//自动加血药作用间隔
        {
            return this.nTypeParam15;
        }
        public int GetAutoMMedicineHealRate()//自动加血药恢复量
        {
            return this.nTypeParam16;
        }
        public int GetAutoMMedicineLevelUpperLimit()//等级上限
        {
            return this.nTypeParam18;
        }
        //圣廿四地卷
        public int GetScrollMapNum()
        {
            // Scroll layout: param1 is the map number, param2 the target point and param3 the
            // reduce option.
            return this.nTypeParam1;
        }
        public int GetScrollTagPoint()//目标点
        {
            return this.nTypeParam2;
        }
        public int GetScrollNoReduce()//能否护符1减少( 编辑器没有修改 )
        {
            return this.nTypeParam3;
        }
        //宝石
        public int GetGemStableRate()
        {
            // Gem layout: param1 is the stable rate, params 2 to 10 are per-slot permission flags
            // read by IsGemEquipType, and param11 is the buff id.
            return this.nTypeParam1;
        }

        //能否用来逸散
        public bool IsGemEquipType(byte cType)
        {
            // Each target type is allowed only when its own parameter is exactly 1, so any other
            // stored value means no. Ring, wrist and shield share param4, and both suit kinds
            // share param9. Types without a case, such as helmet and gloves, reach the default
            // branch and are rejected there because they are not weapons.
            switch (cType)
            {
                case ITEMTYPE_OUTLOOKHEAD:
                    if (nTypeParam2 == 1)
                        { return true; }
                    break;
                case ITEMTYPE_ARMOR:
                    if (nTypeParam3 == 1)
                        { return true; }
                    break;
                case ITEMTYPE_RING:
                case ITEMTYPE_WRIST:
                case ITEMTYPE_SHIELD:
                    if (nTypeParam4 == 1)
                        { return true; }
                    break;
                case ITEMTYPE_BOOTS:
                    if (nTypeParam5 == 1)
                        { return true; }
                    break;
                case ITEMTYPE_ACCESSORIES:
                    if (nTypeParam6 == 1)
                        { return true; }
                    break;
                case ITEMTYPE_OUTLOOKMASK:
                    if (nTypeParam7 == 1)
                        { return true; }
                    break;
                case ITEMTYPE_OUTLOOKBACK:
                    if (nTypeParam8 == 1)
                        { return true;}
                    break;
                case ITEMTYPE_OUTLOOKSUIT:
                case ITEMTYPE_OUTLOOKSUITEX:
                    if (nTypeParam9 == 1)
                        { return true;}
                break;
                default:
                    // Param10 is the single switch for all weapon types 16 to 28. Non-weapon types
                    // reaching this branch always return false, whatever param10 holds.
                    if (nTypeParam10 == 1 && IsWeapon(cType))
                        { return true; }
                    break;
            }
            return false;
        }
        public uint GetGemBuff()
        {
            // The int is cast to uint without a check, so a stored negative value such as -1
            // becomes 4294967295 rather than failing.
            return (uint)nTypeParam11;
        }
        //强化
        public int GetReinforceType()
        {
            return this.nTypeParam1; // 0为强化宝石，1为失败回避， 2为失败影响回避
        }
        public int GetReinforceRate()
        {
            return this.nTypeParam2; // 强化率
        }
        public int GetReinforceEquipType()
        {
            return this.nTypeParam3; // 强化对象种类(0:全部、1::头盔、2::铠甲、3::戒指、4::小铠甲、5::鞋、6::首饰、7::面饰、8::背饰、9::服装、10:服饰、11:手镯、12:盾)
        }
        public int GetReinforceEquipLevel()
        {
            return this.nTypeParam4; // 性别/武器装备限制(0：全部，1：男，2：女，3：剑，4：弓，5：弓箭，6：魔杖，7：弓箭)
        }
        public bool IsReinforceDestroyAvoiding()
        {
            // Only the exact value 1 turns avoidance on, so a stored 2 still returns false. The
            // same rule holds for the decrease check below.
            return this.nTypeParam5 == 1 ? true : false;  // 完全回避
        }
        public bool IsReinforceDecreaseAvoiding()
        {
            return this.nTypeParam6 == 1 ? true : false;  // 降级回避
        }
        //宠物
        public uint GetPetDataID()
        {
            // Param1 is cast from int to uint unchecked, so a negative entry wraps to a large id.
            return (uint)this.nTypeParam1;
        }
        public int GetPetRebornTime()
        {
            return this.nTypeParam2;
        }
        //Basic repletion
        public byte GetRepletionAdd()
        {
            // Keeps only the low 8 bits of param1. For example, 300 becomes 44 and 256 becomes 0,
            // so values must stay within 0..255.
            return (byte)this.nTypeParam1;
        }
        //Lotteries DROPS
        public int[] GetLotteryDrops()
        {
            // Collects params 1 to 20 in order and skips zeros, so a result position does not
            // match a parameter index. For example, param1=500, param2=0 and param3=700 give [500,
            // 700], and all-zero params give an empty array.
            List<int> resItemIDs = new List<int>();
            if(this.nTypeParam1 != 0)
            {
                resItemIDs.Add(this.nTypeParam1);
            }
            if (this.nTypeParam2 != 0)
            {
                resItemIDs.Add(this.nTypeParam2);
            }
            if (this.nTypeParam3 != 0)
            {
                resItemIDs.Add(this.nTypeParam3);
            }
            if (this.nTypeParam4 != 0)
            {
                resItemIDs.Add(this.nTypeParam4);
            }
            if (this.nTypeParam5 != 0)
            {
                resItemIDs.Add(this.nTypeParam5);
            }
            if (this.nTypeParam6 != 0)
            {
                resItemIDs.Add(this.nTypeParam6);
            }
            if (this.nTypeParam7 != 0)
            {
                resItemIDs.Add(this.nTypeParam7);
            }
            if (this.nTypeParam8 != 0)
            {
                resItemIDs.Add(this.nTypeParam8);
            }
            if (this.nTypeParam9 != 0)
            {
                resItemIDs.Add(this.nTypeParam9);
            }
            if (this.nTypeParam10 != 0)
            {
                resItemIDs.Add(this.nTypeParam10);
            }
            if (this.nTypeParam11 != 0)
            {
                resItemIDs.Add(this.nTypeParam11);
            }
            if (this.nTypeParam12 != 0)
            {
                resItemIDs.Add(this.nTypeParam12);
            }
            if (this.nTypeParam13 != 0)
            {
                resItemIDs.Add(this.nTypeParam13);
            }
            if (this.nTypeParam14 != 0)
            {
                resItemIDs.Add(this.nTypeParam14);
            }
            if (this.nTypeParam15 != 0)
            {
                resItemIDs.Add(this.nTypeParam15);
            }
            if (this.nTypeParam16 != 0)
            {
                resItemIDs.Add(this.nTypeParam16);
            }
            if (this.nTypeParam17 != 0)
            {
                resItemIDs.Add(this.nTypeParam17);
            }
            if (this.nTypeParam18 != 0)
            {
                resItemIDs.Add(this.nTypeParam18);
            }
            if (this.nTypeParam19 != 0)
            {
                resItemIDs.Add(this.nTypeParam19);
            }
            if (this.nTypeParam20 != 0)
            {
                resItemIDs.Add(this.nTypeParam20);
            }
            return resItemIDs.ToArray();
        }
        public uint[] GetPresentBoxDrops()
        {
            // Item ids sit in the odd params 1, 3 and so on up to 19, with their counts in the
            // following even param, which GetPresentBoxDropsNum reads. Zero ids are skipped, so at
            // most 10 ids are returned.
            List<uint> ret = new List<uint>();
            if (this.nTypeParam1 != 0)
            {
                ret.Add((uint)this.nTypeParam1);
            }
            if (this.nTypeParam3 != 0)
            {
                ret.Add((uint)this.nTypeParam3);
            }
            if (this.nTypeParam5 != 0)
            {
                ret.Add((uint)this.nTypeParam5);
            }
            if (this.nTypeParam7 != 0)
            {
                ret.Add((uint)this.nTypeParam7);
            }
            if (this.nTypeParam9 != 0)
            {
                ret.Add((uint)this.nTypeParam9);
            }
            if (this.nTypeParam11 != 0)
            {
                ret.Add((uint)this.nTypeParam11);
            }
            if (this.nTypeParam13 != 0)
            {
                ret.Add((uint)this.nTypeParam13);
            }
            if (this.nTypeParam15 != 0)
            {
                ret.Add((uint)this.nTypeParam15);
            }
            if (this.nTypeParam17 != 0)
            {
                ret.Add((uint)this.nTypeParam17);
            }
            if (this.nTypeParam19 != 0)
            {
                ret.Add((uint)this.nTypeParam19);
            }
            return ret.ToArray();
        }
        public uint[] GetPresentBoxDropsNum()
        {
            // Builds one count per id pair, returning the even param when it is nonzero. When that
            // param is 0 but the id beside it is nonzero, the count is 1. For example, params
            // 1=900, 2=0, 3=901, 4=5 give ids [900, 901] and counts [1, 5]. A nonzero count next
            // to a zero id still adds an entry here, while GetPresentBoxDrops skips that id, so
            // the two arrays line up by position only when every count sits beside a nonzero id.
            List<uint> ret = new List<uint>();
            if (this.nTypeParam2 != 0)
            {
                ret.Add((uint)this.nTypeParam2);
            }
            else if(this.nTypeParam1 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam4 != 0)
            {
                ret.Add((uint)this.nTypeParam4);
            }
            else if (this.nTypeParam3 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam6 != 0)
            {
                ret.Add((uint)this.nTypeParam6);
            }
            else if (this.nTypeParam5 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam8 != 0)
            {
                ret.Add((uint)this.nTypeParam8);
            }
            else if (this.nTypeParam7 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam10 != 0)
            {
                ret.Add((uint)this.nTypeParam10);
            }
            else if (this.nTypeParam9 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam12 != 0)
            {
                ret.Add((uint)this.nTypeParam12);
            }
            else if (this.nTypeParam11 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam14 != 0)
            {
                ret.Add((uint)this.nTypeParam14);
            }
            else if(this.nTypeParam13 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam16 != 0)
            {
                ret.Add((uint)this.nTypeParam16);
            }
            else if(this.nTypeParam15 != 0 )
            {
                ret.Add(1);
            }
            if (this.nTypeParam18 != 0)
            {
                ret.Add((uint)this.nTypeParam18);
            }
            else if(this.nTypeParam17 != 0)
            {
                ret.Add(1);
            }
            if (this.nTypeParam20 != 0)
            {
                ret.Add((uint)this.nTypeParam20);
            }
            else if (this.nTypeParam19 != 0)
            {
                ret.Add(1);
            }
            return ret.ToArray();
        }
        //重置卡
        public int GetResetType()
        {
            // Reset item layout: param1 is the reset type and param2 the reset-or-delete choice.
            return this.nTypeParam1;
        }
        public int GetResetOrDelete()
        {
            return this.nTypeParam2;
        }
        
        public byte GetWeaponIdleAnima()
        {
            // Maps each weapon type to an idle animation index. Paired kinds share an index, for
            // example DUALSWORD and DUALSWORDEX both give 2. Every non-weapon type gives 0.
            switch (this.cType)
            {
                case ITEMTYPE_DAGGER:
                    return 6;
                case ITEMTYPE_SWORD:
                    return 1;
                case ITEMTYPE_EPEE:
                    return 13;
                case ITEMTYPE_BOW:
                    return 3;
                case ITEMTYPE_LAWBOOK:
                    return 5;
                case ITEMTYPE_STICK:
                    return 16;
                case ITEMTYPE_STAFF:
                    return 4;
                case ITEMTYPE_DUALSWORD:
                case ITEMTYPE_DUALSWORDEX:
                    return 2;
                case ITEMTYPE_DUALGUN:
                case ITEMTYPE_DUALGUNEX:
                    return 15;
                case ITEMTYPE_KNUCKIES:
                case ITEMTYPE_KNUCKIESEX:
                    return 18;
                default:
                    return 0;
            }
        }

        // 返回装备限制和物品类型
        public static bool LimitReturn(uint ItemID,
            ref int nLevelLimit,
            ref int nSexLimit,
            ref int nClampLimit,
            ref int nLevelUpperLimit)
        {
            // 传入0的目的是为了清理变量， 因为几个VAR实际上公用的全局变量
            if (ItemID == 0)
            {
                // Id 0 skips the lookup and writes the same defaults used for a null item: sex 2
                // (GENDER.BOTH), camp 0, minimum level 1 and the player's maximum level as the
                // cap. It then returns false.
                nSexLimit = 2;
                nClampLimit = 0;
                nLevelLimit = 1;
                nLevelUpperLimit = _EXPDATA_.g_PlayerExp.GetMaxLevel();
                return false;
            }
            // The lookup result goes to the overload below, so an id with no item data (a null
            // result) gets the same defaults as id 0.
            _ITEMDATA_ data = GetData(ItemID);
            return LimitReturn(data, ref nLevelLimit, ref nSexLimit, ref nClampLimit, ref nLevelUpperLimit);
        }
        public static bool LimitReturn(_ITEMDATA_ ItemData, 
            ref int nLevelLimit, 
            ref int nSexLimit, 
            ref int nClampLimit,
            ref int nLevelUpperLimit)
        {
            // Ends up true only for the equipment and outlook branches of the switch. Medicine,
            // auto medicine, the default branch and null data all return false, even though
            // medicine still writes its level limits.
            bool bEquipable = false;
    
            // Every path writes all four ref arguments, so the caller's earlier values never
            // survive the call.
            if (ItemData == null)
            {
                nSexLimit = 2;
                nClampLimit = 0;
                nLevelLimit = 1; 
                nLevelUpperLimit = _EXPDATA_.g_PlayerExp.GetMaxLevel();
                bEquipable = false;
            }
            else
            {
                // Each branch chooses the getter group that matches the item's parameter layout.
                // Gloves use the equipment layout, while masks, wrists and shields use the general
                // outlook layout with its param10 cap. OUTLOOKRIDE has no case and falls to the
                // default branch.
                switch (ItemData.cType)
                {
                    case ITEMTYPE_HELMET:
			        case ITEMTYPE_ARMOR:
			        case ITEMTYPE_GLOVES:    
			        case ITEMTYPE_BOOTS:     
			        case ITEMTYPE_ACCESSORIES:  
			        case ITEMTYPE_RING: 
				        nSexLimit = ItemData.GetEquipmentSexLimit();
				        nClampLimit = ItemData.GetEquipmentCampLimit();
                        nLevelLimit = ItemData.GetEquipmentLevelLimit();
                        nLevelUpperLimit = ItemData.GetEquipmentLevelUpperLimit();
				        bEquipable = true;
				        break;
                    // Masks, wrists and shields take their cap from param10
                    // (GetOutLookLevelUpperLimit). Head, back and suit below each have their own
                    // cap field, because param10 holds other data for those types.
                    case ITEMTYPE_OUTLOOKMASK:     
                    case ITEMTYPE_WRIST:   
                    case ITEMTYPE_SHIELD:    
				        nSexLimit = ItemData.GetOutLookSexLimit();
				        nClampLimit = ItemData.GetOutLookCampLimit();
                        nLevelLimit = ItemData.GetOutLookLevelLimit();
                        nLevelUpperLimit = ItemData.GetOutLookLevelUpperLimit();
				        bEquipable = true;
				        break;
                    // Back items keep animation data in param10, so their cap comes from param11.
                    case ITEMTYPE_OUTLOOKBACK:
				        nSexLimit = ItemData.GetOutLookSexLimit();
				        nClampLimit = ItemData.GetOutLookCampLimit();
                        nLevelLimit = ItemData.GetOutLookLevelLimit();
                        nLevelUpperLimit = ItemData.GetOutLookBackLevelUpperLimit();
				        bEquipable = true;
				        break;
			        // Head items keep hair data in param10, so their cap comes from param11.
			        case ITEMTYPE_OUTLOOKHEAD:
				        nSexLimit = ItemData.GetOutLookSexLimit();
				        nClampLimit = ItemData.GetOutLookCampLimit();
                        nLevelLimit = ItemData.GetOutLookLevelLimit();
                        nLevelUpperLimit = ItemData.GetOutLookHeadLevelUpperLimit();
				        bEquipable = true;
				        break;
			        // Suits keep per-sex animation in params 10 and 11, so their cap comes from
			        // param12.
			        case ITEMTYPE_OUTLOOKSUIT:     
			        case ITEMTYPE_OUTLOOKSUITEX:    
				        nSexLimit = ItemData.GetOutLookSexLimit();
				        nClampLimit = ItemData.GetOutLookCampLimit();
                        nLevelLimit = ItemData.GetOutLookLevelLimit();
                        nLevelUpperLimit = ItemData.GetOutLookSuitLevelUpperLimit();
				        bEquipable = true;
				        break;
			        case ITEMTYPE_DAGGER:
			        case ITEMTYPE_SWORD:
			        case ITEMTYPE_EPEE:
			        case ITEMTYPE_BOW:
			        case ITEMTYPE_LAWBOOK:
			        case ITEMTYPE_STICK:
			        case ITEMTYPE_STAFF:
			        case ITEMTYPE_DUALSWORD:
			        case ITEMTYPE_DUALSWORDEX:
			        case ITEMTYPE_DUALGUN:
			        case ITEMTYPE_DUALGUNEX:
			        case ITEMTYPE_KNUCKIES:
			        case ITEMTYPE_KNUCKIESEX:
				        nSexLimit = ItemData.GetWeaponSexLimit();
				        nClampLimit = ItemData.GetWeaponCampLimit();
                        nLevelLimit = ItemData.GetWeaponLevelLimit();
                        nLevelUpperLimit = ItemData.GetWeaponLevelUpperLimit();
				        bEquipable = true;
				        break;
			        // Medicine is never equipable and has no sex or camp limit here, but its level
			        // range still comes from params 2 and 14.
			        case ITEMTYPE_MEDICINE:
				        nSexLimit = 2;
				        nClampLimit = 0;
                        nLevelLimit = ItemData.GetMedicineLevelLimit();
                        nLevelUpperLimit = ItemData.GetMedicineLevelUpperLimit();
				        bEquipable = false;
				        break;
			        // Shares the medicine minimum level (param2) and takes its cap from the auto
			        // medicine field, param18.
			        case ITEMTYPE_AUTOMMEDICINE:
				        nSexLimit = 2;
				        nClampLimit = 0;
                        nLevelLimit = ItemData.GetMedicineLevelLimit();
                        nLevelUpperLimit = ItemData.GetAutoMMedicineLevelUpperLimit();
				        bEquipable = false;
				        break;
			        // Covers every type without a case, including OUTLOOKRIDE and every code from
			        // 29 up except medicine and auto medicine.
			        default:
				        nSexLimit = 2;
				        nClampLimit = 0;
                        nLevelLimit = 1;
                        nLevelUpperLimit = _EXPDATA_.g_PlayerExp.GetMaxLevel();
				        bEquipable = false;
				        break;
                }

                // A stored 0 or negative value means no limit. For example, a weapon with param2=0
                // and param10=0 ends with a minimum level of 1 and the player's maximum level as
                // its cap. The sex limit is passed through without clamping.
                if (nLevelLimit <= 0)
                {
                    nLevelLimit = 1;
                }
                if (nLevelUpperLimit <= 0)
                {
                    nLevelUpperLimit = _EXPDATA_.g_PlayerExp.GetMaxLevel();
                }
            }
		    return bEquipable;
        }

        /// <summary>
        /// Returns false only for null data. Any non-null item returns true, with nSlot set to 0
        /// for types that have no socket field. Ride items and all non-equipment types report 0.
        /// </summary>
        public static bool SlotsReturn(_ITEMDATA_ ItemData, ref int nSlot)
        {
            if (ItemData == null)
            {
                nSlot = 0;
                return false;
            }

            switch (ItemData.cType)
            {
                case ITEMTYPE_HELMET:		
			    case ITEMTYPE_ARMOR:	    
			    case ITEMTYPE_GLOVES:	    
			    case ITEMTYPE_BOOTS:	    
			    case ITEMTYPE_ACCESSORIES:	
			    case ITEMTYPE_RING :        
                    nSlot = ItemData.GetEquipmentPunchLimit();
                    break;
                // Unlike LimitReturn, all outlook kinds here share one field, param8. Head, back
                // and suit items therefore read sockets from the general outlook layout.
                case ITEMTYPE_OUTLOOKHEAD:
			    case ITEMTYPE_OUTLOOKMASK:    
			    case ITEMTYPE_OUTLOOKBACK:	    
			    case ITEMTYPE_OUTLOOKSUIT:	    
			    case ITEMTYPE_OUTLOOKSUITEX:	
			    case ITEMTYPE_WRIST:       
			    case ITEMTYPE_SHIELD:   
                    nSlot = ItemData.GetOutLookPunchLimit();
                    break;
                case ITEMTYPE_DAGGER:
			    case ITEMTYPE_SWORD:
			    case ITEMTYPE_EPEE:
			    case ITEMTYPE_BOW:
			    case ITEMTYPE_LAWBOOK:
			    case ITEMTYPE_STICK:
			    case ITEMTYPE_STAFF:
			    case ITEMTYPE_DUALSWORD:
			    case ITEMTYPE_DUALSWORDEX:
			    case ITEMTYPE_DUALGUN:
			    case ITEMTYPE_DUALGUNEX:
			    case ITEMTYPE_KNUCKIES:
			    case ITEMTYPE_KNUCKIESEX:
                    nSlot = ItemData.GetWeaponPunchLimit();
                    break;
                default:
                    nSlot = 0;
                    break;
            }

            return true;
        }

        public int GetTotalUseTime()
        {
            int time = 0;
            // Picks the use-time field for the item's layout: param8 for equipment, and param9 for
            // outlook items and weapons. Both medicine kinds use param6, the medicine duration.
            // Every other type returns 0.
            switch (this.cType)
            {
                case ITEMTYPE_HELMET: //头盔
			    case ITEMTYPE_ARMOR://铠甲
			    case ITEMTYPE_GLOVES://小铠甲
			    case ITEMTYPE_BOOTS://鞋
			    case ITEMTYPE_ACCESSORIES://饰品
			    case ITEMTYPE_RING://戒指
                    time = this.GetEquipmentTotalUseTime();
                    break;
                case ITEMTYPE_OUTLOOKHEAD://头饰
			    case ITEMTYPE_OUTLOOKMASK://面饰
			    case ITEMTYPE_OUTLOOKBACK://背饰
			    case ITEMTYPE_OUTLOOKSUIT://服装
			    case ITEMTYPE_OUTLOOKSUITEX://服饰
			    case ITEMTYPE_WRIST://手镯
			    case ITEMTYPE_SHIELD://盾
                    time = this.GetOutLookTotalUseTime();
                    break;
                case ITEMTYPE_DAGGER:
			    case ITEMTYPE_SWORD://剑
			    case ITEMTYPE_EPEE:
			    case ITEMTYPE_BOW:
			    case ITEMTYPE_LAWBOOK:
			    case ITEMTYPE_STICK://棒
			    case ITEMTYPE_STAFF:
			    case ITEMTYPE_DUALSWORD:
			    case ITEMTYPE_DUALSWORDEX:
			    case ITEMTYPE_DUALGUN:
			    case ITEMTYPE_DUALGUNEX:
			    case ITEMTYPE_KNUCKIES:
			    case ITEMTYPE_KNUCKIESEX:
                    time = this.GetWeaponTotalUseTime();
                    break;
                case ITEMTYPE_MEDICINE:
                    time = this.GetMedicineContiuneTime();
                    break;
                // Auto medicine has no use-time field of its own, so it reads the medicine
                // duration from param6.
                case ITEMTYPE_AUTOMMEDICINE:
                    time = this.GetMedicineContiuneTime();
                    break;
                default:
                    break;
            }
            return time;
        }

        /// <summary>
        /// Indexes ITEMTYPE_MAX directly with no range check, so a type of 47 or more throws
        /// IndexOutOfRangeException. Type 30, for example, returns 50.
        /// </summary>
        public static uint GetItemCountMax(byte cType) { return ITEMTYPE_MAX[cType]; }

        public static bool IsEquipment(byte cItemType)
        {
            // Accepts codes 2 to 15, helmet through shield. Weapons (16 to 28) are outside this
            // range and are reported by IsWeapon instead.
            if (cItemType >= ITEMTYPE_EQUIP_START && cItemType <= ITEMTYPE_SHIELD)
                return true;
            return false;
        }

        public static bool IsPet(byte cItemType)
        {
            return cItemType == ITEMTYPE_PET;
        }

        public static bool IsOutLookEquipment(byte cItemType)
        {
            // Accepts two ranges: 14 to 28 (wrist, shield and every weapon) and 7 to 12 (the
            // outlook kinds including ride). The ring (13) and the basic equipment kinds 2 to 6
            // are rejected.
            if (cItemType >= ITEMTYPE_WRIST && cItemType <= ITEMTYPE_KNUCKIESEX)
                return true;
            if (cItemType >= ITEMTYPE_OUTLOOKHEAD && cItemType <= ITEMTYPE_OUTLOOKRIDE)
                return true;
            return false;
        }

        public static bool IsJobLimitedEquipment(byte cItemType)
        {
            // The lower bound is strict, so this accepts 15 to 28: the shield plus every weapon,
            // matching the codes WeaponJobFlagTransform maps to bits.
            if (cItemType > ITEMTYPE_WRIST && cItemType <= ITEMTYPE_KNUCKIESEX)
                return true;
            return false;
        }

        public static bool IsWeapon(byte cItemType)
        {
            // Codes 16 to 28, dagger through KNUCKIESEX. IsGemEquipType and the weapon getters
            // rely on this range.
            if (cItemType >= ITEMTYPE_DAGGER && cItemType <= ITEMTYPE_KNUCKIESEX)
                return true;
            return false;
        }

        public static bool IsDualWeapon(byte cItemType)
        {
            // Codes 23 to 28, the dual sword, dual gun and knuckle kinds with their EX variants.
            if (cItemType >= ITEMTYPE_DUALSWORD && cItemType <= ITEMTYPE_KNUCKIESEX)
                return true;
            return false;
        }

        public static bool IsDualHandWeapon(byte cItemType)
        {
            // Only the bow qualifies. The dual kinds are reported by IsDualWeapon instead.
            if (cItemType == ITEMTYPE_BOW)
                return true;
            return false;
        }
        public static uint WeaponJobFlagTransform(byte TypeIn)
        {
            // Gives each code from 15 to 28 its own bit, equal to 1 << (type - 15). For example,
            // the dagger (16) gives 0x2 and KNUCKIESEX (28) gives 0x2000. Because the bits never
            // overlap, kinds can be joined with | and tested with &. Any other type gives 0.
            switch (TypeIn)
            {
                case ITEMTYPE_SHIELD:
                    return 0x00000001;
                case ITEMTYPE_DAGGER:
                    return 0x00000002;
                case ITEMTYPE_SWORD:
                    return 0x00000004;
                case ITEMTYPE_EPEE:
                    return 0x00000008;
                case ITEMTYPE_BOW:
                    return 0x00000010;
                case ITEMTYPE_LAWBOOK:
                    return 0x00000020;
                case ITEMTYPE_STICK:
                    return 0x00000040;
                case ITEMTYPE_STAFF:
                    return 0x00000080;
                case ITEMTYPE_DUALSWORD:
                    return 0x00000100;
                case ITEMTYPE_DUALSWORDEX:
                    return 0x00000200;
                case ITEMTYPE_DUALGUN:
                    return 0x00000400;
                case ITEMTYPE_DUALGUNEX:
                    return 0x00000800;
                case ITEMTYPE_KNUCKIES:
                    return 0x00001000;
                case ITEMTYPE_KNUCKIESEX:
                    return 0x00002000;
                default:
                    return 0;
            }
        }

        public static int EquipmentsSlotTable(byte cItemType)
        {
            // Starts at -1, so any type without a case, and OUTLOOKRIDE with its empty case,
            // returns -1. Callers can use this to tell a type that has no equipment slot.
            int nSlot = -1;

            switch (cItemType)
            {
                    // 装备
                case _ITEMDATA_.ITEMTYPE_HELMET: 
				    nSlot = 2; 
			        break;
                case _ITEMDATA_.ITEMTYPE_ARMOR: 
				    nSlot = 3; 
			        break;
                case _ITEMDATA_.ITEMTYPE_GLOVES: 
				    nSlot = 4; 
			        break;
                case _ITEMDATA_.ITEMTYPE_BOOTS: 
				    nSlot = 5; 
			        break;
                case _ITEMDATA_.ITEMTYPE_ACCESSORIES: 
				    nSlot = 6; 
			        break;
                case _ITEMDATA_.ITEMTYPE_OUTLOOKHEAD:
				    nSlot = 9;
			        break;
                case _ITEMDATA_.ITEMTYPE_OUTLOOKMASK:
				    nSlot = 10;
			        break;
                case _ITEMDATA_.ITEMTYPE_OUTLOOKBACK:
				    nSlot = 11; 
			        break;
                case _ITEMDATA_.ITEMTYPE_OUTLOOKSUIT:
			    case _ITEMDATA_.ITEMTYPE_OUTLOOKSUITEX: 
				    nSlot = 13; 
			        break;
                // Ride items have an explicit case but leave the slot at -1.
                case _ITEMDATA_.ITEMTYPE_OUTLOOKRIDE:
				    break;
                case _ITEMDATA_.ITEMTYPE_RING:
                case _ITEMDATA_.ITEMTYPE_WRIST:
                case _ITEMDATA_.ITEMTYPE_SHIELD:
				    // Ring, wrist and shield all map to slot 8, so these three kinds share one
				    // slot number.
				    nSlot = 8;
			        break;
                case _ITEMDATA_.ITEMTYPE_DAGGER:
			    case _ITEMDATA_.ITEMTYPE_SWORD:
			    case _ITEMDATA_.ITEMTYPE_EPEE:
			    case _ITEMDATA_.ITEMTYPE_BOW:
			    case _ITEMDATA_.ITEMTYPE_LAWBOOK:
			    case _ITEMDATA_.ITEMTYPE_STICK:
			    case _ITEMDATA_.ITEMTYPE_STAFF:
			    case _ITEMDATA_.ITEMTYPE_DUALSWORD:
			    case _ITEMDATA_.ITEMTYPE_DUALSWORDEX:
			    case _ITEMDATA_.ITEMTYPE_DUALGUN:
			    case _ITEMDATA_.ITEMTYPE_DUALGUNEX:
			    case _ITEMDATA_.ITEMTYPE_KNUCKIES:
			    case _ITEMDATA_.ITEMTYPE_KNUCKIESEX:
				    // All thirteen weapon types, single and dual, map to slot 7.
				    nSlot = 7;
			        break;
            }

            return nSlot;
        }
    }
}
