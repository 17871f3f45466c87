/*
 * Holds a sparse set of integer attributes keyed by a uint index, kept in a SortedList so keys are
 * always ascending. Load turns each row of a list of hashtables into one instance and registers it
 * in the shared m_datas under the row's nonzero "id". The hashtable constructor maps known column
 * names to fixed indices and packs up to six "seldom" entries as type*65536+param. The combining
 * methods (Lerp, Replace, +, *, /) build new instances from their operands and never store a zero
 * result, so through Get a missing key reads the same as 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Oblefen.GameData
{
public class _ATTRIBDATA_ : _GAMEDATA_< uint, _ATTRIBDATA_ >
{
    public const int EXPADDPRER_BASE = 1000;    // 万分比基数
    public const int EXPADDPRER_MAX = 3000;		// 展示上界

    public const float DROPPROBADD_BASE = 1000f;    // 百分比基数
    public const float DROPPROBADD_MAX = 2000f;		// 展示上界

    /// <summary>
    /// Byte codes 0 to 4, each distinct, naming the kind of experience bonus.
    /// </summary>
    public const byte EXPADDTYPE_ALL 		= 0;		// 国家经验
    public const byte EXPADDTYPE_SELFLEV 	= 1;		// 等级附加
    public const byte EXPADDTYPE_SELFJOB 	= 2;		// 职位附加
    public const byte EXPADDTYPE_SELFALL 	= 3;		// 等级职位附加
    public const byte EXPADDTYPE_PETLEV 	= 4;		// PET附加

    /// <summary>
    /// Set by Load only after construction and registration, so instances built directly or
    /// produced by the operators keep id 0.
    /// </summary>
    public uint id;
    /// <summary>
    /// Values below OFTEN_NUM are dense slots; each *_BEGIN marks a block the constructor fills by
    /// adding a loop offset. Blocks: RACE_HIDE 10..19 (so MAX_HP starts at 20), ELEMENT_DAMAGE
    /// 62..69, ELEMENT_RESIST 70..77, RACE_DAMAGE 78..87, RACE_RESIST 88..97, and BUFF_RESIST
    /// 98..128, which ends one below OFTEN_NUM 129.
    /// </summary>
    public enum Index : uint
    {
        PHYSICAL_INVINCIBLE				= 0,		// 物无
        MAGICAL_INVINCIBLE              = 1,		// 魔无
        PHYSICAL_SHIELD                 = 2,		// 物盾
        MAGICAL_SHIELD                  = 3,		// 魔盾
        RESIST_STUN                     = 4,		// 抗眩晕强度
        RESIST_BUMP                     = 5,		// 抗冲击强度
        FIX_DIR                         = 6,		// 硬直
        UNCAST_PHYSICAL                 = 7,		// 封物理
        UNCAST_MAGICAL                  = 8,		// 封魔法
        UNUSE                           = 9,		// 封物品
        RACE_HIDE_BEGIN					= 10,		// 隐身

        MAX_HP = 20, // 最大HP
        MAX_MP = 21, // 最大MP
        ATTACK = 22, // 攻击
        ATTACK_RANGE = 23, // 攻击范围
        DEFEND = 24, // 防御
        MAGIC_ATTACK = 25, // 魔法攻击
        MAGIC_ATTACK_RANGE = 26, // 魔法攻击范围
        MAGIC_DEFEND = 27, // 魔法防御
        HIT = 28, // 命中
        DODGE = 29, // 闪避
        CRITICAL = 30, // 暴击
        CRITICAL_DAMAGE = 31, // 暴击伤害
        MOVE_SPEED = 32, // 移动速度
        ATTACK_SPEED = 33, // 攻击速度
        CHARGE_SPEED = 34, // 施法速度
        HP_RECOVER = 35, // 一分钟每秒回复
        MP_RECOVER = 36, // 一分钟每秒回复
        MAX_WEIGHT = 37, // 携带重量
        HP_HEAL_RATE = 38, // hp效果比例
        MP_HEAL_RATE = 39, // mp效果比例
        CAST_HEAL_RATE = 40, // 技能效果比例
        MAX_HP_RATE = 41, // 最大HP万分比
        MAX_MP_RATE = 42, // 最大千分比
        ATTACK_RATE = 43, // 攻击万分比
        DEFEND_RATE = 44, // 防御万分比
        MAGIC_ATTACK_RATE = 45, // 魔法攻击万分比
        MAGIC_DEFEND_RATE = 46, // 魔法防御万分比
        HIT_RATE = 47, // 命中万分比
        DODGE_RATE = 48, // 闪避万分比
        MOVE_RATE = 49, // 移动速度
        /// <summary>
        /// Shares value 50 with STR_RATE as an enum alias, so a span starting here covers STR_RATE
        /// through AGI_RATE (50..55); BASIC_POINT_BEGIN likewise aliases STR at 56.
        /// </summary>
        BASIC_POINT_RATE_BEGIN = 50,        //五大基础属性
        STR_RATE = 50, // 力量万分比
        VIT_RATE = 51, // 体力万分比
        INT_RATE = 52, // 智力万分比
        FAI_RATE = 53, // 信仰万分比
        DEX_RATE = 54, // 技巧万分比
        AGI_RATE = 55, // 速度万分比
        BASIC_POINT_BEGIN = 56,             //五大基础属性
        STR = 56, // 力量
        VIT = 57, // 体力
        INT = 58, // 智力
        FAI = 59, // 信仰
        DEX = 60, // 技巧
        AGI = 61, // 速度

        ELEMENT_DAMAGE_BEGIN = 62, //元素伤害
        ELEMENT_RESIST_BEGIN = 70, //元素抵抗
        RACE_DAMAGE_BEGIN = 78, //属性加强伤害
        RACE_RESIST_BEGIN = 88, //属性减免伤害
        BUFF_RESIST_BEGIN = 98, //状态抵抗
        OFTEN_NUM = 129, //常规属性条数
        /// <summary>
        /// Equals 65536, and each seldom member below is 65536 + n*65536 = (n+1)*65536, so its
        /// upper 16 bits hold the type n+1 and its low 16 bits are zero. This matches the
        /// constructor's type*65536+param packing: ON_MAGICAL_HIT_CAST is 2*65536 = 131072, and a
        /// row with attr_seldom 2 and param 5 gives key 131077.
        /// </summary>
        SELDOM_BEGIN = 1u << 16, //偶发属性开始

        ON_PHYSICAL_HIT_CAST = SELDOM_BEGIN + 0, // 受物理攻击概率释放技能
        ON_MAGICAL_HIT_CAST = SELDOM_BEGIN + (1 << 16), // 受魔法攻击概率释放技能
        ON_PHYSICAL_HIT_INVINCIBLE_CAST = SELDOM_BEGIN + (2 << 16), // 受物理攻击概率无敌并释放技能
        ON_MAGICAL_HIT_INVINCIBLE_CAST = SELDOM_BEGIN + (3 << 16), // 受魔法攻击概率无敌并释放技能
        CHEAP_BUYING_RATE = SELDOM_BEGIN + (4 << 16), // 降低购买物品的金钱万分比
        EXPENSIVE_SELLING_RATE = SELDOM_BEGIN + (5 << 16), // 增加出售物品的金钱万分比
        EQUIP_ATTACK_RATE = SELDOM_BEGIN + (6 << 16), // 装备攻击万分比(对类型装备有效)
        DAMAGE_RANGE_RATE = SELDOM_BEGIN + (7 << 16), // 受物理或魔法攻击时伤害波动的万分比

        PHYSICAL_DAMAGE_RATE = SELDOM_BEGIN + (8 << 16), // 万分比物理伤害(任何物理类攻击)
        MAGICAL_DAMAGE_RATE = SELDOM_BEGIN + (9 << 16), // 万分比魔法伤害(任何魔法类攻击)

        CAST_LEVEL = SELDOM_BEGIN + (10 << 16), // 技能等级(物理魔法技能有效)
        EQUIP_ATTACKING_RECOVER_HP = SELDOM_BEGIN + (11 << 16), // 攻击附加回HP(对类型装备有效)
        CAST_IGNORE_STUN = SELDOM_BEGIN + (12 << 16), // 技能免眩晕概率

        NORMAL_ATTACKING_ABSORB_MP_RATE = SELDOM_BEGIN + (13 << 16), // 性攻击附加MP吸收万分比
        NORMAL_ATTACKING_RECOVER_MP = SELDOM_BEGIN + (14 << 16), // 普通攻击附加回MP
        NORMAL_ATTACKING_DAMAGE_RATE = SELDOM_BEGIN + (15 << 16), // 普通攻击伤害万分比
        PHYSICAL_RESIST_RATE = SELDOM_BEGIN + (16 << 16), // 物理免伤万分比
        MAGICAL_RESIST_RATE = SELDOM_BEGIN + (17 << 16), // 魔法免伤万分比
        EQUIP_DAMAGE_RATE = SELDOM_BEGIN + (18 << 16), // 装备攻击相关万分比(武器攻击计算作为添加属性)

        DAMAGE_KILL_IMMEDIATELY_PROB = SELDOM_BEGIN + (19 << 16), // 受伤害立即死亡概率(无法抵消)
        RESIST_KILL_IMMEDIATELY_PROB = SELDOM_BEGIN + (20 << 16), // 抵抗预防立即死亡概率(可以抵消)

        ADD_OCP = SELDOM_BEGIN + (21 << 16), // 添加职业OCP，性能暂不考虑

        EQUIP_DEFEND_RATE = SELDOM_BEGIN + (22 << 16), // 装备防御相关万分比(盔甲防御计算作为添加属性)
        RESIST_STUN_RATE = SELDOM_BEGIN + (23 << 16), // 抗眩晕时间万分比
        EQUIP_MAGIC_ATTACK_RATE = SELDOM_BEGIN + (24 << 16), // 装备魔法攻击相关万分比(魔法攻击计算作为添加属性)

        SERVANT_SHIELD_ON_PHYSICAL_HIT = SELDOM_BEGIN + (25 << 16), // 召唤兽护盾(抵消物理,逐半)
        SERVANT_SHIELD_ON_MAGICAL_HIT = SELDOM_BEGIN + (26 << 16), // 召唤兽护盾(抵消魔法

        ATTACK_TRANSFER = SELDOM_BEGIN + (27 << 16), // 攻击转换

        CRITICAL_ADDITION_DAMAGE_PROB = SELDOM_BEGIN + (28 << 16), // 暴击增加普通伤害的概率
        RANK_DAMAGE_RATE = SELDOM_BEGIN + (29 << 16), // 职位名衔万分比伤害增强
        MP_COST_DOWN_RATE = SELDOM_BEGIN + (30 << 16), // mp消耗降低万分比
        KILLING_RACE_HP_RECOVER = SELDOM_BEGIN + (31 << 16), // 杀死特定种类，回hp

        ON_ELEMENT0_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (32 << 16), // 受元素0攻击回HP(万分比杀怪回hp)
        ON_ELEMENT1_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (33 << 16), // 受元素1攻击回HP(万分比杀怪回hp)
        ON_ELEMENT2_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (34 << 16), // 受元素2攻击回HP(万分比杀怪回hp)
        ON_ELEMENT3_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (35 << 16), // 受元素3攻击回HP(万分比杀怪回hp)
        ON_ELEMENT4_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (36 << 16), // 受元素4攻击回HP(万分比杀怪回hp)
        ON_ELEMENT5_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (37 << 16), // 受元素5攻击回HP(万分比杀怪回hp)
        ON_ELEMENT6_HIT_HP_RECOVER_RATE = SELDOM_BEGIN + (38 << 16), // 受元素6攻击回HP(万分比杀怪回hp)
        NORMAL_ATTACKING_ABSORB_HP_RATE = SELDOM_BEGIN + (39 << 16), // 性攻击附加HP吸收万分比
        KILLING_RACE_EXP_RATE = SELDOM_BEGIN + (40 << 16), // 杀种族的经验万分比加成
        CAST_TRANSFER_ADDITION_TIME = SELDOM_BEGIN + (41 << 16), // 转职技能：使用将扣除CD的一半或最大减少300秒CD

        SKILL_KILLING_RECOVER_MP = SELDOM_BEGIN + (42 << 16), // 技能击杀后恢复MP
        ALLEXP_ADD = SELDOM_BEGIN + (43 << 16), // 国家经验填充奖励
        DROPPROB_ADD = SELDOM_BEGIN + (44 << 16), // 国家掉落填充奖励
    }

    /// <summary>
    /// Shared instance with no entries: Get returns 0 for every index and Count is 0. The operators
    /// only read their operands, so it works as a neutral operand.
    /// </summary>
    public static readonly _ATTRIBDATA_ g_EmptyAttrib = new _ATTRIBDATA_();

    /// <summary>
    /// Keys must stay ascending; the merge loops in OperateForEach and Lerp depend on it. The
    /// hashtable constructor can store a value of 0 when a column holds 0, while results of the
    /// operators never contain 0.
    /// </summary>
    protected SortedList<uint, int> m_Sorted = new SortedList<uint, int>();

    /// <summary>
    /// Rebuilds the whole registry from the rows. Only rows whose id is nonzero are kept. A
    /// repeated id makes SortedList.Add throw ArgumentException, leaving m_datas partly filled and
    /// m_Table still pointing at that row.
    /// </summary>
    public static void Load( System.Collections.Generic.List< System.Collections.Hashtable > Data_list )
    {
        // Empties the previous list before replacing the reference, so any code still holding the
        // old list sees it empty.
        if (m_datas != null) m_datas.Clear();
        m_datas = new SortedList< uint, _ATTRIBDATA_ >( Data_list.Count );
		foreach( Hashtable table in Data_list )
		{
		    // Assigned before GetUInt and before the constructor, so the helper calls that take
		    // only a column name run while m_Table holds the current row.
		    m_Table = table;
            uint id = GetUInt( "id" );
            if (id != 0)
            {
                _ATTRIBDATA_ data = new _ATTRIBDATA_(m_Table);
                m_datas.Add(id, data);
                // Assigned after Add; the instance is already stored by reference, so the
                // registered entry gets the id too.
                data.id = id;
            }
		}
        // Cleared so the static field no longer references the last row once loading ends.
        m_Table = null;
    }

    public _ATTRIBDATA_()
    { }

    /// <summary>
    /// Copies the entries into a new SortedList, so later changes to either instance's m_Sorted do
    /// not reach the other; a null argument leaves the default empty set.
    /// </summary>
    public _ATTRIBDATA_( _ATTRIBDATA_ attr )
    {
        if ( attr != null )
        {
            m_Sorted = new SortedList<uint, int>(attr.m_Sorted);
        }
    }

    /// <summary>
    /// Reads each known column only if present; Convert.ToInt32 throws on values it cannot convert.
    /// Because every fixed and looped index is distinct, only the seldom entries can collide: two
    /// seldom columns with the same type and param produce the same key and Add throws.
    /// </summary>
    public _ATTRIBDATA_( Hashtable table )
    {
        String tableStr = null;
		if( table.Contains( tableStr = "attr_physical_invincible" ) )										m_Sorted.Add( (uint)Index.PHYSICAL_INVINCIBLE, 				Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magical_invincible" ) )										m_Sorted.Add( (uint)Index.MAGICAL_INVINCIBLE, 				Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_physical_shield" ) )											m_Sorted.Add( (uint)Index.PHYSICAL_SHIELD, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magical_shield" ) )											m_Sorted.Add( (uint)Index.MAGICAL_SHIELD, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_resist_stun" ) )												m_Sorted.Add( (uint)Index.RESIST_STUN, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_resist_bump" ) )												m_Sorted.Add( (uint)Index.RESIST_BUMP, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_fix_dir" ) )													m_Sorted.Add( (uint)Index.FIX_DIR, 							Convert.ToInt32( table[ tableStr ] ) );
		// The three lock flags are normalised: any nonzero value becomes -1 and 0 stays 0,
		// whatever number the column held.
		if( table.Contains( tableStr = "attr_uncast_physical" ) )											m_Sorted.Add( (uint)Index.UNCAST_PHYSICAL, 					Convert.ToInt32( table[ tableStr ] ) == 0 ? 0 : -1 );
		if( table.Contains( tableStr = "attr_uncast_magical" ) )											m_Sorted.Add( (uint)Index.UNCAST_MAGICAL, 					Convert.ToInt32( table[ tableStr ] ) == 0 ? 0 : -1 );
		if( table.Contains( tableStr = "attr_unuse" ) )														m_Sorted.Add( (uint)Index.UNUSE, 							Convert.ToInt32( table[ tableStr ] ) == 0 ? 0 : -1 );
        // Columns attr_race_hide0..9 map to keys 10..19, filling the block up to MAX_HP.
        for( uint i = 0 ; i < 10 ; ++i )
        {
            if( table.Contains( tableStr = "attr_race_hide" + i ) )											m_Sorted.Add( (uint)Index.RACE_HIDE_BEGIN + i, 				Convert.ToInt32( table[ tableStr ] ) );
        }
		if( table.Contains( tableStr = "attr_max_hp" ) )													m_Sorted.Add( (uint)Index.MAX_HP, 							Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_max_mp" ) )													m_Sorted.Add( (uint)Index.MAX_MP, 							Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_attack" ) )													m_Sorted.Add( (uint)Index.ATTACK, 							Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_attack_range" ) )												m_Sorted.Add( (uint)Index.ATTACK_RANGE, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_defend" ) )													m_Sorted.Add( (uint)Index.DEFEND, 							Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magic_attack" ) )												m_Sorted.Add( (uint)Index.MAGIC_ATTACK, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magic_attack_range" ) )										m_Sorted.Add( (uint)Index.MAGIC_ATTACK_RANGE, 				Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magic_defend" ) )												m_Sorted.Add( (uint)Index.MAGIC_DEFEND, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_hit" ) )														m_Sorted.Add( (uint)Index.HIT, 								Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_dodge" ) )														m_Sorted.Add( (uint)Index.DODGE, 							Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_critical" ) )													m_Sorted.Add( (uint)Index.CRITICAL, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_critical_damage" ) )											m_Sorted.Add( (uint)Index.CRITICAL_DAMAGE, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_move_speed" ) )												m_Sorted.Add( (uint)Index.MOVE_SPEED, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_attack_speed" ) )												m_Sorted.Add( (uint)Index.ATTACK_SPEED, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_charge_speed" ) )												m_Sorted.Add( (uint)Index.CHARGE_SPEED, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_hp_recover" ) )												m_Sorted.Add( (uint)Index.HP_RECOVER, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_mp_recover" ) )												m_Sorted.Add( (uint)Index.MP_RECOVER, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_max_weight" ) )												m_Sorted.Add( (uint)Index.MAX_WEIGHT, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_hp_heal_rate" ) )												m_Sorted.Add( (uint)Index.HP_HEAL_RATE, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_mp_heal_rate" ) )												m_Sorted.Add( (uint)Index.MP_HEAL_RATE, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_cast_heal_rate" ) )											m_Sorted.Add( (uint)Index.CAST_HEAL_RATE, 					Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_max_hp_rate" ) )												m_Sorted.Add( (uint)Index.MAX_HP_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_max_mp_rate" ) )												m_Sorted.Add( (uint)Index.MAX_MP_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_attack_rate" ) )												m_Sorted.Add( (uint)Index.ATTACK_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_defend_rate" ) )												m_Sorted.Add( (uint)Index.DEFEND_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magic_attack_rate" ) )											m_Sorted.Add( (uint)Index.MAGIC_ATTACK_RATE, 				Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_magic_defend_rate" ) )											m_Sorted.Add( (uint)Index.MAGIC_DEFEND_RATE, 				Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_hit_rate" ) )													m_Sorted.Add( (uint)Index.HIT_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_dodge_rate" ) )												m_Sorted.Add( (uint)Index.DODGE_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_move_rate" ) )													m_Sorted.Add( (uint)Index.MOVE_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_str_rate" ) )													m_Sorted.Add( (uint)Index.STR_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_vit_rate" ) )													m_Sorted.Add( (uint)Index.VIT_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_int_rate" ) )													m_Sorted.Add( (uint)Index.INT_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_fai_rate" ) )													m_Sorted.Add( (uint)Index.FAI_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_dex_rate" ) )													m_Sorted.Add( (uint)Index.DEX_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_agi_rate" ) )													m_Sorted.Add( (uint)Index.AGI_RATE, 						Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_str" ) )														m_Sorted.Add( (uint)Index.STR, 								Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_vit" ) )														m_Sorted.Add( (uint)Index.VIT, 								Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_int" ) )														m_Sorted.Add( (uint)Index.INT, 								Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_fai" ) )														m_Sorted.Add( (uint)Index.FAI, 								Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_dex" ) )														m_Sorted.Add( (uint)Index.DEX, 								Convert.ToInt32( table[ tableStr ] ) );
		if( table.Contains( tableStr = "attr_agi" ) )														m_Sorted.Add( (uint)Index.AGI, 								Convert.ToInt32( table[ tableStr ] ) );

		// Eight columns per element block: damage keys 62..69, resist keys 70..77.
		for( uint i = 0 ; i < 8 ; ++i )
		{
			if( table.Contains( tableStr = "attr_element_damage" + i ) )										m_Sorted.Add( (uint)Index.ELEMENT_DAMAGE_BEGIN + i, 		Convert.ToInt32( table[ tableStr ] ) );
		}
		for( uint i = 0 ; i < 8 ; ++i )
		{
			if( table.Contains( tableStr = "attr_element_resist" + i ) )										m_Sorted.Add( (uint)Index.ELEMENT_RESIST_BEGIN + i, 		Convert.ToInt32( table[ tableStr ] ) );
		}
        // Ten columns per race block: damage keys 78..87, resist keys 88..97.
        for (uint i = 0; i < 10; ++i)
		{
			if( table.Contains( tableStr = "attr_race_damage" + i ) )											m_Sorted.Add( (uint)Index.RACE_DAMAGE_BEGIN + i, 			Convert.ToInt32( table[ tableStr ] ) );
		}
        for (uint i = 0; i < 10; ++i)
		{
			if( table.Contains( tableStr = "attr_race_resist" + i ) )											m_Sorted.Add( (uint)Index.RACE_RESIST_BEGIN + i, 			Convert.ToInt32( table[ tableStr ] ) );
		}
        // Thirty-one columns map to keys 98..128, the last dense index before OFTEN_NUM.
        for( uint i = 0 ; i < 31 ; ++i )
		{
			if( table.Contains( tableStr = "attr_buff_resist" + i ) )											m_Sorted.Add( (uint)Index.BUFF_RESIST_BEGIN + i, 			Convert.ToInt32( table[ tableStr ] ) );
		}
		// Packs the seldom type into the upper 16 bits and the param into the lower ones; with
		// type 3 and param 2 the key is 3*65536+2 = 196610. The param must stay within 0..65535 so
		// that it does not change the type bits. The value comes from the matching
		// attr_seldom_value column.
		if( table.Contains( tableStr = "attr_seldom" ) )													m_Sorted.Add( Convert.ToUInt32( table[ tableStr ] ) * 65536U + (uint)GetShort( "attr_seldom_param" ), GetInt( "attr_seldom_value" ) );
		if( table.Contains( tableStr = "attr_seldom1" ) )													m_Sorted.Add( Convert.ToUInt32( table[ tableStr ] ) * 65536U + (uint)GetShort( "attr_seldom_param1" ), GetInt( "attr_seldom_value1" ) );
		if( table.Contains( tableStr = "attr_seldom2" ) )													m_Sorted.Add( Convert.ToUInt32( table[ tableStr ] ) * 65536U + (uint)GetShort( "attr_seldom_param2" ), GetInt( "attr_seldom_value2" ) );
		if( table.Contains( tableStr = "attr_seldom3" ) )													m_Sorted.Add( Convert.ToUInt32( table[ tableStr ] ) * 65536U + (uint)GetShort( "attr_seldom_param3" ), GetInt( "attr_seldom_value3" ) );
		if( table.Contains( tableStr = "attr_seldom4" ) )													m_Sorted.Add( Convert.ToUInt32( table[ tableStr ] ) * 65536U + (uint)GetShort( "attr_seldom_param4" ), GetInt( "attr_seldom_value4" ) );
		if( table.Contains( tableStr = "attr_seldom5" ) )													m_Sorted.Add( Convert.ToUInt32( table[ tableStr ] ) * 65536U + (uint)GetShort( "attr_seldom_param5" ), GetInt( "attr_seldom_value5" ) );
    }

    /// <summary>
    /// Returns the SortedList's live key view in ascending order; it is read-only, and it reflects
    /// later changes to m_Sorted.
    /// </summary>
    public IList<uint> GetKeys()
    {
        return m_Sorted.Keys;
    }

    public int Count { get { return m_Sorted.Count; } }

    /// <summary>
    /// Absent keys yield 0, so a caller cannot tell a missing attribute from one stored as 0.
    /// </summary>
    public int Get( uint index )
    {
        int value;
        if( m_Sorted.TryGetValue( index, out value ) ) return value;
        return 0;
    }

    /// <summary>
    /// Because seldom keys hold their type in the upper 16 bits, all entries of type t fall in the
    /// contiguous span t*65536 to t*65536+65535 and can be picked out with those bounds. How the
    /// bounds are treated is left to BinarySearchList.Range.
    /// </summary>
    public List<KeyValuePair<uint, int>> GetRange( uint lower, uint upper )
    {
        return BinarySearchList.Range( m_Sorted, lower, upper );
    }

    protected delegate int Operator( int value1, int value2 );
    /// <summary>
    /// Merges two ascending key lists in one pass, like a sorted merge: at each step it takes the
    /// smaller current key and feeds op the value from each side, or 0 for a side lacking that key.
    /// Example with +: {20:5, 22:3} and {22:4, 30:1} give op(5,0)=5 at 20, op(3,4)=7 at 22 and
    /// op(0,1)=1 at 30. Null operands throw NullReferenceException.
    /// </summary>
    protected static _ATTRIBDATA_ OperateForEach( _ATTRIBDATA_ attr1, _ATTRIBDATA_ attr2, Operator op )
    {
        _ATTRIBDATA_ attrRes = new _ATTRIBDATA_();
        for( int i = 0, j = 0; i < attr1.m_Sorted.Keys.Count || j < attr2.m_Sorted.Keys.Count; )
        {
            // The MaxValue sentinel covers an exhausted attr1, letting attr2's key win the
            // comparison on the next line.
            uint key = UInt32.MaxValue;
            if( i < attr1.m_Sorted.Keys.Count ) key = attr1.m_Sorted.Keys[ i ];
            if( j < attr2.m_Sorted.Keys.Count && key > attr2.m_Sorted.Keys[ j ] ) key = attr2.m_Sorted.Keys[ j ];
            int value1 = 0;
            // Each index advances only when its key matched, so a key present in both lists is
            // consumed from both in the same step, and a key present in one list leaves the other
            // index in place.
            if( i < attr1.m_Sorted.Keys.Count && key == attr1.m_Sorted.Keys[ i ] ) value1 = attr1.m_Sorted.Values[ i++ ];
            int value2 = 0;
            if( j < attr2.m_Sorted.Keys.Count && key == attr2.m_Sorted.Keys[ j ] ) value2 = attr2.m_Sorted.Values[ j++ ];
            int value = op( value1, value2 );
            // Keys are produced in strictly increasing order, so Add never meets a duplicate, and
            // zero results are dropped.
            if( value != 0 ) attrRes.m_Sorted.Add( key, value );
        }
        return attrRes;
    }

    /// <summary>
    /// Same merge walk as OperateForEach, blending each pair as (v1*(div-mul) + v2*mul)/div in long
    /// to avoid int overflow in the products. Example: v1=100, v2=200, mul=1, div=4 gives
    /// (300+200)/4 = 125. mul=0 reproduces attr1 and mul=div reproduces attr2. div=0 throws
    /// DivideByZeroException.
    /// </summary>
    public static _ATTRIBDATA_ Lerp( _ATTRIBDATA_ attr1, _ATTRIBDATA_ attr2, int mul, int div )
    {
        _ATTRIBDATA_ attrRes = new _ATTRIBDATA_();
        for( int i = 0, j = 0; i < attr1.m_Sorted.Keys.Count || j < attr2.m_Sorted.Keys.Count; )
        {
            uint key = UInt32.MaxValue;
            if( i < attr1.m_Sorted.Keys.Count ) key = attr1.m_Sorted.Keys[ i ];
            if( j < attr2.m_Sorted.Keys.Count && key > attr2.m_Sorted.Keys[ j ] ) key = attr2.m_Sorted.Keys[ j ];
            long value1 = 0;
            if( i < attr1.m_Sorted.Keys.Count && key == attr1.m_Sorted.Keys[ i ] ) value1 = attr1.m_Sorted.Values[ i++ ];
            long value2 = 0;
            if( j < attr2.m_Sorted.Keys.Count && key == attr2.m_Sorted.Keys[ j ] ) value2 = attr2.m_Sorted.Values[ j++ ];
            
            long value = value1 * (div - mul) + value2 * mul;
            // Integer division truncates toward zero, so small blends can round to 0 and the key
            // is then omitted.
            value /= div;
            if( value != 0 ) attrRes.m_Sorted.Add( key, (int)value );
        }
        return attrRes;
    }

    /// <summary>
    /// attr2 overrides wherever it is nonzero; where attr2 is absent or 0, attr1's value is kept.
    /// Example: {20:5, 22:3} replaced by {22:9} gives {20:5, 22:9}.
    /// </summary>
    public static _ATTRIBDATA_ Replace( _ATTRIBDATA_ attr1, _ATTRIBDATA_ attr2 )
    {
        return OperateForEach( attr1, attr2, delegate( int value1, int value2 ) { return value2 != 0 ? value2 : value1; } );
    }

    /// <summary>
    /// Adds per key with unchecked int arithmetic; values that cancel, such as 5 and -5, remove the
    /// key from the result.
    /// </summary>
    public static _ATTRIBDATA_ operator +( _ATTRIBDATA_ attr1, _ATTRIBDATA_ attr2 )
    {
        return OperateForEach( attr1, attr2, delegate( int value1, int value2 ) { return value1 + value2; } );
    }

    /// <summary>
    /// Multiplies per key; a key present in only one operand is multiplied by 0 and dropped, so the
    /// result holds only keys nonzero in both.
    /// </summary>
    public static _ATTRIBDATA_ operator *( _ATTRIBDATA_ attr1, _ATTRIBDATA_ attr2 )
    {
        return OperateForEach( attr1, attr2, delegate( int value1, int value2 ) { return value1 * value2; } );
    }

    /// <summary>
    /// Scales every value; multiplying by 0 yields an empty set. Keys are copied in ascending
    /// order, which keeps the sorted invariant.
    /// </summary>
    public static _ATTRIBDATA_ operator *( _ATTRIBDATA_ left, int right )
    {
        _ATTRIBDATA_ attrRes = new _ATTRIBDATA_();
        for( int i = 0 ; i < left.m_Sorted.Count ; ++i )
        {
            int value = left.m_Sorted.Values[ i ] * right;
            if( value != 0 ) attrRes.m_Sorted.Add( left.m_Sorted.Keys[ i ], value );
        }
        return attrRes;
    }

    /// <summary>
    /// Divides each value with truncation toward zero, so 7/2 = 3, -7/2 = -3 and 1/2 = 0, and that
    /// last key is dropped. Dividing by 0 throws DivideByZeroException.
    /// </summary>
    public static _ATTRIBDATA_ operator /( _ATTRIBDATA_ left, int right )
    {
        _ATTRIBDATA_ attrRes = new _ATTRIBDATA_();
        for ( int i = 0; i < left.m_Sorted.Count; ++i )
        {
            int value = left.m_Sorted.Values[i] / right;
            if ( value != 0 ) attrRes.m_Sorted.Add( left.m_Sorted.Keys[i], value );
        }
        return attrRes;
    }
}
}
