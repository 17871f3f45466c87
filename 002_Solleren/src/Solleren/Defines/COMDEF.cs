/*
 * Holds the game's shared numeric limits, index constants and bit masks, plus formulas that turn a
 * character's base parameters into derived stats. The `Get*` methods take an `int[]` indexed by
 * the `BASEPARAM_*` values and read it by those indices, so every caller must fill the array in
 * that same order. Each formula is a weighted sum computed in float and truncated to `int`, with
 * no clamping against the `MAX_*` caps.
 */
namespace Solleren.Defines
{
	public static class COMDEF
	{
        public const ushort MAX_HP = 9999;
        public const ushort MAX_MP = 9999;
        public const uint MAX_EXP = 99999999;
        public const ushort MAX_LV = 999;
        public const uint MAX_GOLD = 99999999;
        /// <summary>
        /// Stored as a byte, so this cap can never be raised above 255 without changing the type.
        /// </summary>
        public const byte MAX_INVENTORY_CAPACITY = 100;    //所持カード上限
        public const int MAX_ACTIVETIMEGAGE_COUNT = 1000;   //戦闘行動値最大
        public const uint MAX_LOGIN_ID = 400000000;    //ログインIDの最大値　デバッグ用のID番号をオーバーしないために設ける

        //char.male_female
        public const byte GENDER_MALE = 0;
        public const byte GENDER_FAMALE = 1;
        //char.basestatus
        public const byte BASEPARAM_STR = 0;
        public const byte BASEPARAM_VIT = 1;
        public const byte BASEPARAM_DEX = 2;
        public const byte BASEPARAM_AGI = 3;
        public const byte BASEPARAM_INT = 4;
        public const byte BASEPARAM_MND = 5;
        /// <summary>
        /// This is the count of base parameters, not a parameter. The highest index read by the
        /// formulas below is MND (5), so a status array shorter than six elements throws
        /// `IndexOutOfRangeException`.
        /// </summary>
        public const byte BASEPARAM_MAX = 6;
        //char.charstatus
        public const byte CHARSTATUS_PHY_ATK = 0;
        public const byte CHARSTATUS_PHY_DEF = 1;
        public const byte CHARSTATUS_ELE_ATK = 2;
        public const byte CHARSTATUS_ELE_DEF = 3;
        public const byte CHARSTATUS_GUARD_RATE = 4;
        public const byte CHARSTATUS_GUARD_PHY_DEF = 5;
        public const byte CHARSTATUS_GUARD_ELE_DEF = 6;
        public const byte CHARSTATUS_ACCURACY = 7;
        public const byte CHARSTATUS_DODGE = 8;
        /// <summary>
        /// This is a count for sizing per-character status arrays, not a status index itself.
        /// </summary>
        public const byte CHARSTATUS_MAX = 9;
        //char.charstatus_resists
        public const byte CHARSTATUS_RESIST_SLASH = 0;
        public const byte CHARSTATUS_RESIST_STAB = 1;
        public const byte CHARSTATUS_RESIST_STRIKE = 2;
        public const byte CHARSTATUS_RESIST_FIRE = 3;
        public const byte CHARSTATUS_RESIST_WATER = 4;
        public const byte CHARSTATUS_RESIST_WIND = 5;
        public const byte CHARSTATUS_RESIST_EARTH = 6;
        public const byte CHARSTATUS_RESIST_SPIRIT = 7;
        /// <summary>
        /// The eight damage and element resistances take indices 0–7. This count therefore has the
        /// same value as the first "absence" index, and `RESIST_MAX` (10) covers both groups.
        /// </summary>
        public const byte CHARSTATUS_RESIST_C_MAX = 8;
        public const byte CHARSTATUS_RESIST_PHY_ABSENCE = 8;
        public const byte CHARSTATUS_RESIST_ELE_ABSENCE = 9;
        public const byte CHARSTATUS_RESIST_MAX = 10;
        //char.avatar
        public const byte AVA_BASE_FACE = 0;
        public const byte AVA_BASE_HAIR = 1;
        public const byte AVA_BASE_HAIRCOLOR = 2;
        public const byte AVA_BASE_BIRTHDAY = 3;
        /// <summary>
        /// This is the length of the avatar base array, one past `BIRTHDAY`.
        /// </summary>
        public const byte AVA_BASE_MAX = 4;
        public const ushort AVA_BASE_HAIRSEXINTERVAL = 500; //ヘアーID格納時の性別ごとの数値インターバル

        //WeaponType/EquipType/JobType.CanEquipType　装備可能部位
        //装備の「装備可能部位」
        public const byte EQUIP_PARTS_HELMET = 0;
        public const byte EQUIP_PARTS_ARMOR = 1;
        public const byte EQUIP_PARTS_GLOVES = 2;
        public const byte EQUIP_PARTS_BOOTS = 3;
        public const byte EQUIP_PARTS_ACCESSORY = 4;
        public const byte EQUIP_PARTS_MAX = 5; //装備箇所の数
        //装備属性による表示グラフィック
        public const byte EQUIP_OUTLOOK_HEAD = 0;
        public const byte EQUIP_OUTLOOK_MASK = 1;
        public const byte EQUIP_OUTLOOK_BACK = 2;
        public const byte EQUIP_OUTLOOK_RIDE = 3;
        public const byte EQUIP_OUTLOOK_SUIT = 4;
        public const byte EQUIP_OUTLOOK_SHIELDLEFT = 5;
        public const byte EQUIP_OUTLOOK_SHIELDRIGHT = 6;
        public const byte EQUIP_OUTLOOK_WEAPONLEFT = 7;
        public const byte EQUIP_OUTLOOK_WEAPONRIGHT = 8;
        /// <summary>
        /// The outlook indices form their own space, separate from the five `EQUIP_PARTS` slots
        /// above. For example, index 4 is `SUIT` here but `ACCESSORY` there.
        /// </summary>
        public const byte EQUIP_OUTLOOK_MAX = 9; //装備箇所の数
        public const int EQUIP_OUTLOOK_SEXINTERVAL = 10000; //アイテムID格納時の性別ごとの数値インターバル

        //char.jobstatus
        public const byte JOB_OUTLOOK_SUIT = 0;
        public const byte JOB_OUTLOOK_LSHIELD = 1;
        public const byte JOB_OUTLOOK_RSHIELD = 2;
        public const byte JOB_OUTLOOK_LWEAPON = 3;
        public const byte JOB_OUTLOOK_RWEAPON = 4;
        /// <summary>
        /// These use a different order from `EQUIP_OUTLOOK`: `SUIT` is 0 here but 4 there. Convert
        /// between the two tables explicitly rather than reusing an index.
        /// </summary>
        public const byte JOB_OUTLOOK_MAX = 5;

        //キャラクター挙動フラグ
        public const byte CHAR_F_STATE_BATTLE_MASK = (1 << 0);  //戦闘アクションバフ
        //パーティIDマスク
        public const byte PARTY_STATUS_LEADER_MASK = 1 << 0;  //リーダ
        public const byte PARTY_STATUS_HIDEHP_MASK = 1 << 1;  //HPを見せない（プレイヤパーティの場合職業によって見えるため、メンバーにHPを共有しない）
        public const byte PARTY_STATUS_BATTLE_MASK = 1 << 2;  //戦闘中フラグ

        //レベルアップ時の基礎ステータスによるHP増加
        public static int GetMaxHp(int level, int[] status)
        {
            // VIT weighs most heavily, and the level adds exactly one point per level. For
            // example, level 3 with VIT 10, STR 5 and MND 4 gives 135 + 3 + 22.5 + 6 = 166.5,
            // which the cast truncates to 166. `MAX_HP` is not applied here.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_VIT] * 13.5f
                       + level
                       + status[Solleren.Defines.COMDEF.BASEPARAM_STR] * 4.5f
                       + status[Solleren.Defines.COMDEF.BASEPARAM_MND] * 1.5f);
        }
        //レベルアップ時の基礎ステータスによるMP増加
        public static int GetMaxMp(int level, int[] status)
        {
            // Here MND takes the role that VIT has for HP. For example, level 3 with MND 10, INT 4
            // and VIT 2 gives 65 + 3 + 6 + 1 = 75.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_MND] * 6.5f
                            + level
                            + status[Solleren.Defines.COMDEF.BASEPARAM_INT] * 1.5f
                            + status[Solleren.Defines.COMDEF.BASEPARAM_VIT] * 0.5f);
        }

        //最終的なキャラのステータス
        //攻撃力
        public static int GetAttackPower_Physics(int[] status)
        {
            // Dividing by a float literal avoids integer division, so odd DEX or VIT values still
            // contribute fractions before the final truncation. For example, STR 10, DEX 9 and VIT
            // 7 give 30 + 5 + 2 = 37.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_STR] * 3.0f
                            + status[Solleren.Defines.COMDEF.BASEPARAM_DEX] / 1.8f
                            + status[Solleren.Defines.COMDEF.BASEPARAM_VIT] / 3.5f);
        }
        //防御力
        public static int GetDiffencePower_Physics(int[] status)
        {
            // This mirrors the physical attack formula, with VIT as the main term and MND in the
            // minor slot.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_VIT] * 3.0f
                + status[Solleren.Defines.COMDEF.BASEPARAM_DEX] / 1.8f
                + status[Solleren.Defines.COMDEF.BASEPARAM_MND] / 3.5f);
        }
        //魔法攻撃力
        public static int GetAttackPower_Magical(int[] status)
        {
            // This is the magical counterpart, with INT as the main term and AGI in place of DEX.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_INT] * 3.0f
                + status[Solleren.Defines.COMDEF.BASEPARAM_AGI] / 1.8f
                + status[Solleren.Defines.COMDEF.BASEPARAM_MND] / 3.5f);
        }
        //魔法防御力
        public static int GetDiffencePower_Magical(int[] status)
        {
            // MND is the main term, weighted like VIT in the physical defense formula.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_MND] * 3.0f
                + status[Solleren.Defines.COMDEF.BASEPARAM_AGI] / 1.8f
                + status[Solleren.Defines.COMDEF.BASEPARAM_VIT] / 3.5f);
        }
        //命中率
        public static int GetHitRate(int[] status)
        {
            // DEX is weighted at 2.3 and AGI counts one for one. Evasion below swaps the roles of
            // these two.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_DEX] * 2.3f
                + status[Solleren.Defines.COMDEF.BASEPARAM_AGI]
                + status[Solleren.Defines.COMDEF.BASEPARAM_STR] * 0.8f);
        }
        //回避率
        public static int GetEvasion(int[] status)
        {
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_AGI] * 2.3f
                + status[Solleren.Defines.COMDEF.BASEPARAM_DEX]
                + status[Solleren.Defines.COMDEF.BASEPARAM_INT] * 0.8f);
        }
        //行動速度
        public static int GetSpeed(int[] status)
        {
            // This shares evasion's AGI and INT weights, but DEX is divided by 1.5 instead of
            // added whole, so speed grows more slowly from DEX than evasion does.
            return (int)(status[Solleren.Defines.COMDEF.BASEPARAM_AGI] * 2.3f
                + status[Solleren.Defines.COMDEF.BASEPARAM_DEX] / 1.5f
                + status[Solleren.Defines.COMDEF.BASEPARAM_INT] * 0.8f);
        }
    }
}
