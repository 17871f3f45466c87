using System;
using System.Collections.Generic;
using UnityEngine;

namespace Oblefen.GameData {
    public class _MAGICDATA_ : _GAMEDATA_<_MAGICDATA_> {
        // uFlag 플래그 사항
        public const uint FLAG_NORMAL               = 0x00000001;
        public const uint FLAG_ATTACK               = 0x00000002;
        public const uint FLAG_MAGICAL              = 0x00000004;
        public const uint FLAG_HIT_INACTIVE         = 0x00000008;
        public const uint FLAG_DEAD_STILL_ACTIVE    = 0x00000010;
        public const uint FLAG_MOVE_INACTIVE        = 0x00000020;
        public const uint FLAG_CAST_INACTIVE        = 0x00000040;
        public const uint FLAG_SHIELD_INACTIVE      = 0x00000080;
        public const uint FLAG_CHANGEMAP_INACTIVE   = 0x00000100;
        public const uint FLAG_HP_EXHAUST_INACTIVE  = 0x00000200;
        public const uint FLAG_WEAPON_TYPE_INACTIVE = 0x00000400;
        public const uint FLAG_CHANGE_JOB_INACTIVE  = 0x00000800;
        public const uint FLAG_CAST_FAILED_INACTIVE = 0x00001000;
        public const uint FLAG_ABSOLUTELY_CAST      = 0x00002000;
        public const uint FLAG_HIDE                 = 0x00004000;
        public const uint FLAG_UNLEARNING           = 0x00008000;

        private const int MAX_JOB_GROUP_NUM         = 1000; // 스킬 최대 숫자
        private const int MAX_PET_GROUP_NUM         = 2000; // 펫 스킬용
        private const int MAX_MAGIC_GROUP_NUM       = 3000;

        public const int  MAX_JOB_GROUP_LEVEL       = 10;	// 스킬 그룹의 기본 최대 레벨
	
        /// <summary>
        /// Inclusive lower bound of the range used by IsGuardianMagic.
        /// </summary>
        public const uint GUARDIAN_GROUP_BEGIN      = 2900;	// 0번 boss 가디언 펫 스킬 그룹 시작
        public const uint GUARDIAN_GROUP_END        = 2910; // 10번 sub boss 가디언 펫 스킬 그룹 종료
        /// <summary>
        /// The only group IsCatchMagic accepts.
        /// </summary>
        public const uint CATCH_GROUP_NUM           = 2911;


        // 무게 오버 슬로다운 마법 그룹
        public const uint WEIGHT_OVER_SLOWDOWN      = 2902;


        // 마법 시전 규칙
        public const byte CASTRULE_BUFF                 = 0;        // 버프
        public const byte CASTRULE_SINGLEDAMAGE         = 1;        // 단일 타격 마법
        public const byte CASTRULE_RANGEDAMAGE          = 2;        // 범위 타격 마법
        public const byte CASTRULE_SINGLESHOOT          = 3;        // 단일 발사체 마법
        public const byte CASTRULE_RANGESHOOT           = 4;        // 범위 발사체 마법
        public const byte CASTRULE_THROUGHSHOOT         = 5;        // 관통 마법 
        public const byte CASTRULE_SINGLERECOVER        = 6;        // 단일 회복 마법
        public const byte CASTRULE_RANGERECOVER         = 7;        // 범위 회복 마법
        public const byte CASTRULE_MAKENPC              = 8;        // 소환 마법
        public const byte CASTRULE_SINGLEREVENGE        = 9;        // 단일 원한 마법
        public const byte CASTRULE_RANGEREVENGE         = 10;       // 범위 원한 마법
        public const byte CASTRULE_SINGLESHOCK          = 11;       // 단일 충격 마법
        public const byte CASTRULE_RANGESHOCK           = 12;       // 범위 충격 마법
        public const byte CASTRULE_BUNP                 = 13;       // 부딪치기 마법
        public const byte CASTRULE_GATLINGSHOOT         = 14;       // GATLINGSHOOT = 일반공격 + 공격속도만큼 연타
        public const byte CASTRULE_TELEPORT             = 15;       // 텔레포트 마법
        public const byte CASTRULE_CHAINSHOCK           = 16;       // 연쇄 충격 마법
        public const byte CASTRULE_TELEPORTDAMAGE       = 17;       // 텔레포트 공격 마법
        public const byte CASTRULE_RANGEMOVEDAMAGE      = 18;       // 이동형 범위 타격 마법
        public const byte CASTRULE_RANGEJUMP            = 19;       // 점프 마법
        public const byte CASTRULE_RANGERANOMCAST       = 20;       // 확률 캐스팅 마법
        public const byte CASTRULE_SINGLETHROW          = 21;       // 단일 던지기 마법
        public const byte CASTRULE_CLRBUFF              = 22;       // 버프 제거
        public const byte CASTRULE_INVITEMASTER         = 23;       // 주인 소환
        public const byte CASTRULE_SINGLERECOVERSHOOT   = 24;       // 단일 회복 발사 마법
        public const byte CASTRULE_RANGERECOVERSHOOT    = 25;       // 범위 회복 발사 마법

        public const byte CASTRULE_SPECIALRULEOFDEATH01 = 26;       // 죽음의 운명용 스킬 룰
        public const byte CASTRULE_CATCH                = 27;       // 포획 마법
        public const byte CASTRULE_GUARDIANSHOOT        = 28;       // 가디언 펫의 일반공격
        public const byte CASTRULE_SP02                 = 29;       // SPELLER2 용 광역피격 아이템 등록 스킬
        // 규칙에 대한 속성 타입
        private enum RuleType {
            DAMAGE  = 0x00000000,
            RECOVER = 0x00000001,
            ASSIST  = 0x00000002,
        };
        /// <summary>
        /// Indexed directly by cRule, so its order must match the CASTRULE values 0..29 exactly. A
        /// rule added without an entry here makes FormatTooltip throw IndexOutOfRangeException for
        /// that rule, and so does any cRule of 30 or more.
        /// </summary>
        private static RuleType[] g_RuleTypes = new RuleType[] {
            RuleType.ASSIST     , /*CASTRULE_BUFF                 */
            RuleType.DAMAGE     , /*CASTRULE_SINGLEDAMAGE         */
            RuleType.DAMAGE     , /*CASTRULE_RANGEDAMAGE          */
            RuleType.DAMAGE     , /*CASTRULE_SINGLESHOOT          */
            RuleType.DAMAGE     , /*CASTRULE_RANGESHOOT           */
            RuleType.DAMAGE     , /*CASTRULE_THROUGHSHOOT         */ 
            RuleType.RECOVER    , /*CASTRULE_SINGLERECOVER        */
            RuleType.RECOVER    , /*CASTRULE_RANGERECOVER         */
            RuleType.ASSIST     , /*CASTRULE_MAKENPC              */
            RuleType.ASSIST     , /*CASTRULE_SINGLEREVENGE        */
            RuleType.ASSIST     , /*CASTRULE_RANGEREVENGE         */
            RuleType.DAMAGE     , /*CASTRULE_SINGLESHOCK          */
            RuleType.DAMAGE     , /*CASTRULE_RANGESHOCK           */
            RuleType.DAMAGE     , /*CASTRULE_BUNP                 */
            RuleType.DAMAGE     , /*CASTRULE_GATLINGSHOOT         */
            RuleType.ASSIST     , /*CASTRULE_TELEPORT             */
            RuleType.DAMAGE     , /*CASTRULE_CHAINSHOCK           */
            RuleType.DAMAGE     , /*CASTRULE_TELEPORTDAMAGE       */
            RuleType.DAMAGE     , /*CASTRULE_RANGEMOVEDAMAGE      */
            RuleType.DAMAGE     , /*CASTRULE_RANGEJUMP            */
            RuleType.DAMAGE     , /*CASTRULE_RANGERANOMCAST       */
            RuleType.DAMAGE     , /*CASTRULE_SINGLETHROW          */
            RuleType.DAMAGE     , /*CASTRULE_CLRBUFF              */
            RuleType.DAMAGE     , /*CASTRULE_INVITEMASTER         */
            RuleType.DAMAGE     , /*CASTRULE_SINGLERECOVERSHOOT   */ 
            RuleType.DAMAGE     , /*CASTRULE_RANGERECOVERSHOOT    */
            RuleType.DAMAGE     , /*CASTRULE_SPECIALRULEOFDEATH01 */
            RuleType.DAMAGE     , /*CASTRULE_CATCH                */
            RuleType.DAMAGE     , /*CASTRULE_GUARDIANSHOOT        */
            RuleType.DAMAGE       /*CASTRULE_SP02                 */
        };

        // 타겟 종류
        public enum Target : byte {
            PASSIVE = 0x00,     // 패시브
            SELF    = 0x01,     // 캐스터
            POS     = 0x02,     // 지점 캐스터
            ENEMY   = 0x03,     // 적
            FRIEND  = 0x04,     // 우호
            MASTER  = 0x05,     // 주인
            PET     = 0x06,     // 자신의 펫
            TargetOrPosition = 0x07,    // a target or a point: no row of the table carries it
            SELF_PLUS_TARGET = 0x08,    // the caster and a target: no row of the table carries it
            SELF_PLUS_TARGET_SPREAD = 0x09, // the caster and a target, spreading: no row carries it
            OTHER = ENEMY,                  // another character, that the field's pad picks by touch
            ONESELF_AND_OTHER = SELF_PLUS_TARGET, // the caster and another character
            GROUND = POS,                   // a point on the floor
        };

#region 변수들
        // 그룹 레벨 별 기본 정보
        public uint             uFlag                   = GetUInt       ("flag");
        public string           pName                   = GetString     ("name");
        public uint             uIcon                   = GetUInt       ("icon");
        public uint             uGroup                  = GetUInt       ("group");
        public byte             cLevel                  = GetByte       ("level");
        public byte             cLevelLimit             = GetByte       ("level_limit");
        public byte             cJobLevelLimit          = GetByte       ("job_level_limit");
        public uint[]           uLearnMagic             = GetUIntArray  ("learn_magic");
        public uint             uEquip                  = GetUInt       ("equip");
        public uint             uEffect                 = GetUInt       ("effect");
        public uint             uBuffEffect             = GetUInt       ("buff_effect");
        public uint             uHighPower              = GetUInt       ("high_power");
        public byte             cLowPower               = GetByte       ("low_power");

        // 시전자 & 목표
        public Target           cTarget                 = (Target)GetByte("target");
        public float            fShootX                 = GetFloat      ("shoot_x");
        public float            fShootY                 = GetFloat      ("shoot_y");
        public byte             cRangeType              = GetByte       ("range_type");
        private float           fRange1                 = GetFloat      ("range1");
        private float           fRange2                 = GetFloat      ("range2");
        private float           fRange3                 = GetFloat      ("range3");
        private float           fRange4                 = GetFloat      ("range4");
        public int              nCostMP                 = GetInt        ("cost_mp");
        public int              nAddOCP                 = GetInt        ("add_ocp");
        public int              nCostOCP                = GetInt        ("cost_ocp");
        public int              nCostBuff               = GetInt        ("cost_buff");

        public uint             uExcludeBuff            = GetUInt       ("exclude_buff");
        public uint             uCostItem               = GetUInt       ("cost_item");
        public int              nCostItemNum            = GetInt        ("cost_item_num");
        public uint             uChargeTime             = GetUInt       ("charge_time");

        public int              nStunAttacker           = GetInt        ("stun_attacker");
        public int              nStunDefender           = GetInt        ("stun_defender");
        public int[]            nHitTime                = GetIntArray   ("hit_time");

        public uint             uCooldownGroup          = GetUInt       ("cooldown_group");
        public uint             uCooldownTime           = GetUInt       ("cooldown_time");

        public uint             uAttachBuff             = GetUInt       ("attach_buff");
        public long             qAttachTime             = GetLong       ("attach_time");
        public uint             uTransferMagic          = GetUInt       ("transfer_magic");
        public long             qTransferTime           = GetLong       ("transfer_time");
        public uint             uTransferProb           = GetUInt       ("transfer_prob");

        public byte             cRule                   = GetByte       ("rule");
        private int             nParam1                 = GetInt        ("param1");
        private int             nParam2                 = GetInt        ("param2");
        private int             nParam3                 = GetInt        ("param3");
        private int             nParam4                 = GetInt        ("param4");
        private int             nParam5                 = GetInt        ("param5");
        private int             nParam6                 = GetInt        ("param6");
        private int             nParam7                 = GetInt        ("param7");
        private int             nParam8                 = GetInt        ("param8");
        private int             nParam9                 = GetInt        ("param9");
        private int             nParam10                = GetInt        ("param10");
        private int             nParam11                = GetInt        ("param11");
        private int             nParam12                = GetInt        ("param12");
        public string           pComment                = GetString     ("comment");

        /// <summary>
        /// Loaded together with the row; copies share this object.
        /// </summary>
        public _ATTRIBDATA_     Attr                    = TryLoadAttribData();
#endregion

        // 생성자
        public _MAGICDATA_(_MAGICDATA_ magicdata) {
            uFlag           = magicdata.uFlag;
            pName           = magicdata.pName;
            uIcon           = magicdata.uIcon;
            uGroup          = magicdata.uGroup;
            cLevel          = magicdata.cLevel;
            cLevelLimit     = magicdata.cLevelLimit;
            cJobLevelLimit  = magicdata.cJobLevelLimit;
            // Gets its own array so changes to the copy's learn list do not reach the source row;
            // the same applies to nHitTime below.
            uLearnMagic     = new List<uint>(magicdata.uLearnMagic).ToArray();
            uEquip          = magicdata.uEquip;
            uEffect         = magicdata.uEffect;
            uBuffEffect     = magicdata.uBuffEffect;
            uHighPower      = magicdata.uHighPower;
            cLowPower       = magicdata.cLowPower;
            cTarget         = magicdata.cTarget;
            fShootX         = magicdata.fShootX;
            fShootY         = magicdata.fShootY;
            cRangeType      = magicdata.cRangeType;
            fRange1         = magicdata.fRange1;
            fRange2         = magicdata.fRange2;
            fRange3         = magicdata.fRange3;
            fRange4         = magicdata.fRange4;
            nCostMP         = magicdata.nCostMP;
            nAddOCP         = magicdata.nAddOCP;
            nCostOCP        = magicdata.nCostOCP;
            nCostBuff       = magicdata.nCostBuff;
            uExcludeBuff    = magicdata.uExcludeBuff;
            uCostItem       = magicdata.uCostItem;
            nCostItemNum    = magicdata.nCostItemNum;
            uChargeTime     = magicdata.uChargeTime;
            nStunAttacker   = magicdata.nStunAttacker;
            nStunDefender   = magicdata.nStunDefender;
            nHitTime        = new List<int>(magicdata.nHitTime).ToArray();
            uCooldownGroup  = magicdata.uCooldownGroup;
            uCooldownTime   = magicdata.uCooldownTime;
            uAttachBuff     = magicdata.uAttachBuff;
            qAttachTime     = magicdata.qAttachTime;
            uTransferMagic  = magicdata.uTransferMagic;
            qTransferTime   = magicdata.qTransferTime;
            uTransferProb   = magicdata.uTransferProb;
            cRule           = magicdata.cRule;
            nParam1         = magicdata.nParam1;
            nParam2         = magicdata.nParam2;
            nParam3         = magicdata.nParam3;
            nParam4         = magicdata.nParam4;
            nParam5         = magicdata.nParam5;
            nParam6         = magicdata.nParam6;
            nParam7         = magicdata.nParam7;
            nParam8         = magicdata.nParam8;
            nParam9         = magicdata.nParam9;
            nParam10        = magicdata.nParam10;
            nParam11        = magicdata.nParam11;
            nParam12        = magicdata.nParam12;
            pComment        = magicdata.pComment;
            // Attr is assigned by reference, so the copy and the source share one attribute
            // object.
            Attr            = magicdata.Attr;
        }
		
		/// <summary>
		/// Null until Load runs. Afterwards it is indexed by group - 1, and each list is indexed by
		/// level - 1 and may hold null gaps.
		/// </summary>
		private static List<_MAGICDATA_>[]	g_MagicGroups		= null;
        /// <summary>
        /// Highest job group seen during the last Load, and 0 before that.
        /// </summary>
        public  static uint                 g_uMaxJobMagicGroups= 0;

        public _MAGICDATA_() {
            // Field initializers have already read this row through GetUInt/GetByte by now, so
            // uGroup and cLevel hold table values. g_MagicGroups must be allocated (Load does it)
            // before any row is built, or the Length check throws. Rows with group 0 or level 0
            // are kept as plain data but not indexed.
            if (0 == uGroup || 0 >= cLevel) return;
            // Groups are 1-based and stored at index uGroup - 1, so with 3000 slots only groups
            // 1..3000 are indexed; larger groups are silently skipped.
            if (uGroup > g_MagicGroups.Length) return;
            // Each group's list is created lazily by the first row seen for it. The capacity is
            // only a sizing hint: 10 for job groups (1..1000) and magic groups (2001..3000), 200
            // for pet groups (1001..2000).
            if (null == g_MagicGroups[uGroup - 1]) {
                if (uGroup <= MAX_JOB_GROUP_NUM) {
                    g_MagicGroups[uGroup - 1] = new List<_MAGICDATA_>(MAX_JOB_GROUP_LEVEL);
                }
                else if (uGroup <= MAX_PET_GROUP_NUM) {
                    g_MagicGroups[uGroup - 1] = new List<_MAGICDATA_>(200);
                }
                else if (uGroup <= MAX_MAGIC_GROUP_NUM) {
                    g_MagicGroups[uGroup - 1] = new List<_MAGICDATA_>(MAX_JOB_GROUP_LEVEL);
                }
            }
            // Rows may arrive in any level order, so the list is padded with nulls up to cLevel.
            // For example, if level 3 arrives first on an empty list, three null slots are added
            // and slot 2 is filled, leaving levels 1 and 2 null until their rows load.
            if (cLevel > g_MagicGroups[uGroup - 1].Count) {
                g_MagicGroups[uGroup - 1].AddRange(new _MAGICDATA_[cLevel - g_MagicGroups[uGroup - 1].Count]);
            }
            // Level is 1-based; a later row with the same group and level overwrites the earlier
            // one.
            g_MagicGroups[uGroup - 1][cLevel - 1] = this;
	
			// Tracks the highest job group number (1..1000) seen, which IsJobMagic uses as its
			// upper bound. This only ever grows during a load and is reset by Load.
			if (uGroup <= MAX_JOB_GROUP_NUM && g_uMaxJobMagicGroups < uGroup) g_uMaxJobMagicGroups = uGroup;
			
        }
	
		// 파라미터 정리 함수
		public float GetRange_TargetCircle_X()			{ return fRange1; }      // 타겟 중심원 범위
		public float GetRange_TargetCircle_Y()			{ return fRange2; }
		public float GetRange_TargetCircle_InnerX()		{ return fRange3; }
		public float GetRange_TargetCircle_InnerY()		{ return fRange4; }
		public float GetRange_TargetRect_X()			{ return fRange1; }      // 타겟 중심사각 범위
		public float GetRange_TargetRect_Y()			{ return fRange2; }
		public float GetRange_AttackerTrap_TopX()		{ return fRange1; }   // 시전자 독 범위
		public float GetRange_AttackerTrap_BottomX()	{ return fRange2; }
		public float GetRange_AttackerTrap_TopY()		{ return fRange3; }
		public float GetRange_AttackerTrap_BottomY()	{ return fRange4; }
		public float GetRange_CastDirTrap_TopX()		{ return fRange1; }   // 시전방향 궤도 범위
		public float GetRange_CastDirTrap_BottomX()		{ return fRange2; }
		public float GetRange_CastDirTrap_TopY()		{ return fRange3; }
		public float GetRange_CastDirTrap_BottomY()		{ return fRange4; }

        
        // Buff
        public int GetParam_Buff_Rule() { return nParam1; }                 // 버프 적용 룰

        // SingleDamage
        public int GetParam_SingleDamage_Damage() { return nParam1; }       // 단일 피격 마법 공격력
        public int GetParam_SingleDamage_Element() { return nParam2; }       // 속성
        public int GetParam_SingleDamage_ElementDamage() { return nParam12; }       // 속성공격력

        // RangeDamage
        public int GetParam_RangeDamage_Damage() { return nParam1; }        // 범위 공격 데미지
        public int GetParam_RangeDamage_Element() { return nParam2; }       // 속성
        public int GetParam_RangeDamage_ElementDamage() { return nParam12; }       // 속성공격력

        // SingleShoot
        public int GetParam_SingleShoot_Damage() { return nParam1; }        // 단일 발사체 마법 데미지
        public int GetParam_SingleShoot_Element() { return nParam2; }       // 속성
        public int GetParam_SingleShoot_Speed() { return nParam3; }         // 발사 속도
        /// <summary>
        /// Stored in thousandths: 2500 gives 2.5.
        /// </summary>
        public float GetParam_SingleShoot_InitDistance() { return nParam4 / 1000.0f; }     // 초기 이동 거리
        public int GetParam_SingleShoot_Attacker_Speed() { return nParam5; }         // 히트시 공격 속도
        /// <summary>
        /// Mixed-scale value. Magnitudes under 100 are returned unchanged, while larger ones are
        /// read in thousandths. For example, 50 gives 50, 1500 gives 1.5 and -2000 gives -2.0. A
        /// value of 100 gives 0.1, so table data cannot express anything between 0.1 and 100
        /// through the scaled form. The same rule is used by every Move getter below that shares
        /// this shape.
        /// </summary>
        public float GetParam_SingleShoot_Attacker_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }        // 히트시 공격자 이동 비율
        public int GetParam_SingleShoot_Defender_Speed() { return nParam7; }         // 히트시 방어자 수정 속도
        public float GetParam_SingleShoot_Defender_Move() { return Mathf.Abs(nParam8) < 100 ? nParam8 : nParam8 / 1000.0f; }        // 히트시 방어자 이동 비율
        public int GetParam_SingleShoot_ElementDamage() { return nParam12; }       // 속성공격력

        // RangeShoot
        public int GetParam_RangeShoot_Damage() { return nParam1; }         // 범위 발사체 마법 데미지
        public int GetParam_RangeShoot_Element() { return nParam2; }        // 속성
        public int GetParam_RangeShoot_Speed() { return nParam3; }          // 발사 속도
        public int GetParam_RangeShoot_BumpSpeed() { return nParam5; }      // 피격시 밀려날 속도
        public int GetParam_RangeShoot_Defender_Move() { return nParam6; }      // 히트시 방어자 이동 비율
        public int GetParam_RangeShoot_ElementDamage() { return nParam12; }       // 속성공격력

        // ThroughShoot
        public int GetParam_ThroughShoot_Damage() { return nParam1; }       // 발사체 마법 데미지
        public int GetParam_ThroughShoot_Element() { return nParam2; }      // 속성
        public int GetParam_ThroughShoot_Speed() { return nParam3; }        // 발사 속도
        public float GetParam_ThroughShoot_InitDistance() { return nParam4 / 1000.0f; }        // 초기 이동 거리
        public int GetParam_ThroughShoot_BumpSpeed() { return nParam5; }        // 피격시 밀려날 속도
        public int GetParam_ThroughShoot_Defender_Move() { return nParam6; }        // 히트시 방어자 이동 비율
        public int GetParam_ThroughShoot_ElementDamage() { return nParam12; }       // 속성공격력

        // SingleRecover
        public int GetParam_SingleRecover_HP() { return nParam1; }          // 단일 회복 마법 HP 회복량
        public int GetParam_SingleRecover_HPRate() { return nParam2; }      // 단일 회복 마법 HP 회복률
        public int GetParam_SingleRecover_MP() { return nParam3; }          // 단일 회복 마법 MP 회복량
        public int GetParam_SingleRecover_MPRate() { return nParam4; }      // 단일 회복 마법 MP 회복률

        // RangeRecover
        public int GetParam_RangeRecover_HP() { return nParam1; }           // 범위 회복 마법 HP 회복량
        public int GetParam_RangeRecover_HPRate() { return nParam2; }       // 범위 회복 마법 HP 회복률
        public int GetParam_RangeRecover_MP() { return nParam3; }           // 범위 회복 마법 MP 회복량
        public int GetParam_RangeRecover_MPRate() { return nParam4; }       // 범위 회복 마법 MP 회복률

        // MakeNpc
        public int GetParam_MakeNpc_Monster() { return nParam1; }           // 소환할 몬스터의 ID
        public int GetParam_MakeNpc_Life() { return nParam2; }              // 생명 시간
        public int GetParam_MakeNpc_Level() { return nParam3; }             // 소환할 몬스터의 레벨

        // SingleRevenge
        public int GetParam_SingleRevenge_Revenge() { return nParam1; }     // 원하이 새시되는 량
        public bool GetParam_SingleRevenge_ClearRevenge() { return ((nParam2 != 0)); }    // 원한 클리어 정보

        // RangeRevenge
        public int GetParam_RangeRevenge_Revenge() { return nParam1; }      // 원한이 새시되는 량
        public bool GetParam_RangeRevenge_ClearRevenge() { return ((nParam2 != 0)); }    // 원한 클리어 정보

        // SingleShock
        public int GetParam_SingleShock_Damage() { return nParam1; }        // 단일 충격 공격력
        public int GetParam_SingleShock_Element() { return nParam2; }       // 속성
        public int GetParam_SingleShock_Speed() { return nParam3; }         // 충격 발사속도
        public int GetParam_SingleShock_WaitForMove() { return nParam4; }  // 충격파가 새시된 후 가만히 기다릴 시간
        public float GetParam_SingleShock_Attacker_Move() { return Mathf.Abs(nParam5) < 100 ? nParam5 : nParam5 / 1000.0f; }    // 충격파 타점시 공격자 움직임 비율 / 또는 속력
        public float GetParam_SingleShock_Defender_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }    // 충격파 타점시 피격자 움직임 비율
        public float GetParam_SingleShock_MoveOffset() { return nParam7 / 1000.0f; }         // 충격파 타점시 현재 방향으로 즉시 이동또는 사전 이동.
        public int GetParam_SingleShock_BumpTime() { return nParam8; }     // 충격파 타점시 바운스 시간
        public int GetParam_SingleShock_ElementDamage() { return nParam12; }       // 속성공격력

        // RangeShock
        public int GetParam_RangeShock_Damage() { return nParam1; }         // 범위 충격 공격력
        public int GetParam_RangeShock_Element() { return nParam2; }        // 속성
        public int GetParam_RangeShock_Speed() { return nParam3; }          // 충격 발사속도
        public int GetParam_RangeShock_Revenge() { return nParam4; }        // 원한이 새시되는 량
        public float GetParam_RangeShock_Attacker_Move() { return Mathf.Abs(nParam5) < 100 ? nParam5 : nParam5 / 1000.0f; }      // 충격파 타점시 공격자 움직임 비율 / 또는 속력
        public float GetParam_RangeShock_Defender_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }      // 충격파 타점시 피격자 움직임 비율
        public int GetParam_RangeShock_BumpTime() { return nParam8; }       // 충격파 타점시 바운스 시간
        public int GetParam_RangeShock_ElementDamage() { return nParam12; }       // 속성공격력

        // Bump
        public int GetParam_Bump_Damage() { return nParam1; }               // 부딪치기 공격력
        public int GetParam_Bump_Element() { return nParam2; }              // 속성
        public int GetParam_Bump_Speed() { return nParam3; }                // 부딪치기 발사속도
        public float GetParam_Bump_InitDistance() { return nParam4 / 1000.0f; }                // 초기 이동 거리
        public float GetParam_Bump_Attacker_Move() { return Mathf.Abs(nParam5) < 100 ? nParam5 : nParam5 / 1000.0f; }            // 공격자 움직임 비율
        public float GetParam_Bump_Defender_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }            // 피격자 움직임 비율
        public float GetParam_Bump_AccDistance() { return nParam7 / 1000.0f; }                // 부딪치기 타점시 일시 이동시간
        public int GetParam_Bump_BumpTime() { return nParam8; }             // 부딪치기 타점시 바운스 시간
        /// <summary>
        /// Falls back to the shot speed in param3 when param9 is zero or negative.
        /// </summary>
        public int GetParam_Bump_BeBumpedSpeed() { return (nParam9 > 0 ? nParam9 : nParam3); } // 부딪히는 사람의 속도
        public int GetParam_Bump_ElementDamage() { return nParam12; }       // 속성공격력

        // Teleport
        public int GetParam_Teleport_Axis() { return nParam1; }             // 텔레포트 기준이 되는 0: 시전자, 1:피격자, 2:지점
        public int GetParam_Teleport_MinOffset() { return nParam2; }        // 텔레포트 기준점으로부터 최소 거리
        public int GetParam_Teleport_MaxOffset() { return nParam3; }        // 텔레포트 기준점으로부터 최대 거리
        public int GetParam_Teleport_DisappearTime() { return nParam4; }    // 다시 나타날때까지 걸리는 시간

        // ChainShock
        public int GetParam_ChainShock_Damage() { return nParam1; }         // 연쇄 충격 공격력
        public int GetParam_ChainShock_Element() { return nParam2; }        // 속성
        public int GetParam_ChainShock_Speed() { return nParam3; }          // 충격 발사속도
        /// <summary>
        /// The Mathf.Abs test means a negative value follows the same thresholds as a positive one,
        /// keeping its sign. For example, -50 gives -50 and -1500 gives -1.5.
        /// </summary>
        public float GetParam_ChainShock_Attacker_Move() { return Mathf.Abs(nParam5) < 100 ? nParam5 : nParam5 / 1000.0f; }   // 충격파 타점시 공격자 움직임 (0~100 : 100% 이고 100을 넘으면 절대값, 음수면 이분)
        public float GetParam_ChainShock_Defender_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }   // 충격파 타점시 피격자 움직임 (0~100 : 100% 이고 100을 넘으면 절대값, 음수면 이분)
        public int GetParam_ChainShock_BumpTime() { return nParam8; }      // 충격파 타점시 바운스 시간
        public int GetParam_ChainShock_ElementDamage() { return nParam12; }       // 속성공격력

        // TeleportDamage
        public int GetParam_TeleportDamage_Axis() { return nParam1; }        // 텔레포트 기준이 되는 0: 시전자, 1:피격자, 2:지점
        public int GetParam_TeleportDamage_MinOffset() { return nParam2; }      // 텔레포트 기준점으로부터 최소 거리
        public int GetParam_TeleportDamage_MaxOffset() { return nParam3; }      // 텔레포트 기준점으로부터 최대 거리
        public int GetParam_TeleportDamage_TeleportTime() { return nParam4; }    // 텔레포트 하는데 걸리는 시간
        public int GetParam_TeleportDamage_Damage() { return nParam5; }         // 텔레포트 공격력
        public int GetParam_TeleportDamage_Element() { return nParam6; }        // 속성
        public int GetParam_TeleportDamage_Speed() { return nParam7; }          // 충격 발사속도
        public float GetParam_TeleportDamage_Attacker_Move() { return Mathf.Abs(nParam8) < 100 ? nParam8 : nParam8 / 1000.0f; }   // 충격파 타점시 공격자 움직임 비율
        public float GetParam_TeleportDamage_Defender_Move() { return Mathf.Abs(nParam9) < 100 ? nParam9 : nParam9 / 1000.0f; }   // 충격파 타점시 피격자 움직임 비율
        public int GetParam_TeleportDamage_ElementDamage() { return nParam12; }       // 속성공격력

        // RangeMoveDamage
        public int GetParam_RangeMoveDamage_Damage() { return nParam1; }         // 범위 충격 공격력
        public int GetParam_RangeMoveDamage_Element() { return nParam2; }        // 속성
        public int GetParam_RangeMoveDamage_Speed() { return nParam3; }          // 충격 발사속도
        public float GetParam_RangeMoveDamage_Attacker_Move() { return Mathf.Abs(nParam5) < 100 ? nParam5 : nParam5 / 1000.0f; }   // 충격파 타점시 공격자 움직임 비율 / 또는 속력
        public int GetParam_RangeMoveDamage_BumpTime() { return nParam8; }       // 충격파 타점시 바운스 시간
        public int GetParam_RangeMoveDamage_ElementDamage() { return nParam12; }       // 속성공격력

        // RangeJump
        public int GetParam_RangeJump_Damage() { return nParam1; }         // 범위 충격 공격력
        public int GetParam_RangeJump_Element() { return nParam2; }        // 속성
        public int GetParam_RangeJump_BumpSpeed() { return nParam4; }      // 충격 발사속도
        public float GetParam_RangeJump_Attacker_Move() { return Mathf.Abs(nParam5) < 100 ? nParam5 : nParam5 / 1000.0f; }   // 충격파 타점시 공격자 움직임 비율 / 또는 속력
        public float GetParam_RangeJump_Defender_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }   // 충격파 타점시 피격자 움직임 비율
        public int GetParam_RangeJump_JumpTime() { return nParam8; }       // 충격파 타점시 바운스 시간
        public int GetParam_RangeJump_ElementDamage() { return nParam12; }       // 속성공격력

        // RangeRandomCast
        public int[] GetParam_RangeRandomCast_Magic() { return new int[] { nParam1, nParam2, nParam3, nParam4, nParam5, nParam6, nParam7, nParam8 }; }       // 마법 배열

        // SingleThrow
        public int GetParam_SingleThrow_Damage() { return nParam1; }                // 단일 던지기 마법 데미지
        public int GetParam_SingleThrow_Element() { return nParam2; }               // 속성
        public int GetParam_SingleThrow_Speed() { return nParam3; }                 // 던지기 속도
        public float GetParam_SingleThrow_Defender_Move() { return Mathf.Abs(nParam6) < 100 ? nParam6 : nParam6 / 1000.0f; }       // 히트시 방어자 이동 비율
        public float GetParam_SingleThrow_AccDistance() { return nParam7 / 1000.0f; }            // 부딪치기 타점시 일시 이동시간
        public int GetParam_SingleThrow_ThrowTime() { return nParam8; }            // 부딪치기 타점시 바운스 시간
        public int GetParam_SingleThrow_ElementDamage() { return nParam12; }       // 속성공격력
	        
        // SingleRecoverShoot
        public int GetParam_SingleRecoverShoot_HP() { return nParam1; }                 // 단일 회복 발사 마법 HP 회복량
        public int GetParam_SingleRecoverShoot_HPRate() { return nParam2; }             // 단일 회복 발사 마법 HP 회복률
        public int GetParam_SingleRecoverShoot_MP() { return nParam3; }                 // 단일 회복 발사 마법 MP 회복량
        public int GetParam_SingleRecoverShoot_MPRate() { return nParam4; }             // 단일 회복 발사 마법 MP 회복률
        public int GetParam_SingleRecoverShoot_Speed() { return nParam5; }              // 발사 속도

        // RangeRecoverShoot
        public int GetParam_RangeRecoverShoot_HP() { return nParam1; }                // 범위 회복 발사 마법 HP 회복량
        public int GetParam_RangeRecoverShoot_HPRate() { return nParam2; }            // 범위 회복 발사 마법 HP 회복률
        public int GetParam_RangeRecoverShoot_MP() { return nParam3; }                // 범위 회복 발사 마법 MP 회복량
        public int GetParam_RangeRecoverShoot_MPRate() { return nParam4; }            // 범위 회복 발사 마법 MP 회복률
        public int GetParam_RangeRecoverShoot_Speed() { return nParam5; }             // 발사 속도

        // SpecialRuleOfDeath01
        public int GetParam_SpecialRuleOfDeath01_Damage()       { return nParam1; }                 // 공격력
        public int GetParam_SpecialRuleOfDeath01_Element()      { return nParam2; }
        public int GetParam_SpecialRuleOfDeath01_Speed()        { return nParam3; }
        public int GetParam_SpecialRuleOfDeath01_TimeToMove()   { return nParam4; }
        public int GetParam_SpecialRuleOfDeath01_ElementDamage() { return nParam12; }       // 속성공격력

        // ClrBuff
        public int GetParam_ClrBuff_ClrRule() { return nParam1; }                   // 버프 정보
        /// <summary>
        /// A new 7-element array of params 2..8 on each call; param1 carries the clear rule
        /// separately.
        /// </summary>
        public int[] GetParam_ClrBuff_BuffRule() { return new int[] { nParam2, nParam3, nParam4, nParam5, nParam6, nParam7, nParam8 }; }   // 제거할 버프 배열

        // Catch
        public int GetParam_Catch_CastItem1()       { return nParam1; }                 // 단계별 소모 아이템 1
        /// <summary>
        /// Percent values go in as whole numbers: 20 means 20.00%.
        /// </summary>
        public int GetParam_Catch_Prob1()           { return nParam2; }                 // 소모 아이템 1에 의해 상승하는 포획 성공 확률       20=>20.00%
        public int GetParam_Catch_HPRate1()         { return nParam3; }                 // 소모 아이템 1을 사용할 수 있는 대상 hp 비율       20=>20.00%
        public int GetParam_Catch_FadeOutDelay1()   { return nParam4; }                 // 소모 아이템 1 사용시 포획 성공시 펫이 몬스터로 환원되는 딜레이
        public int GetParam_Catch_CastItem2()       { return nParam5; }                 // 단계별 소모 아이템 2
        public int GetParam_Catch_Prob2()           { return nParam6; }                 // 소모 아이템 2에 의해 상승하는 포획 성공 확률       20=>20.00%
        public int GetParam_Catch_HPRate2()         { return nParam7; }                 // 소모 아이템 2을 사용할 수 있는 대상 hp 비율       20=>20.00%
        public int GetParam_Catch_FadeOutDelay2()   { return nParam8; }                 // 소모 아이템 2 사용시 포획 성공시 펫이 몬스터로 환원되는 딜레이

        // GuardianShoot
        public int GetParam_GuardianShoot_Speed()   { return nParam1; }                 // 발사 속도
        public float GetParam_GuardianShoot_InitDistance() { return nParam2 / 1000.0f; }  // 초기 이동 거리
        public int GetParam_GuardianShoot_LevelCoef()   { return nParam3; }             // Level 계수
        public int GetParam_GuardianShoot_StrCoef()     { return nParam4; }             // Str 계수
        public int GetParam_GuardianShoot_VitCoef()     { return nParam5; }             // Vit 계수
        public int GetParam_GuardianShoot_IntCoef()     { return nParam6; }             // Int 계수
        public int GetParam_GuardianShoot_FaiCoef()     { return nParam7; }             // Fai 계수
        public int GetParam_GuardianShoot_DexCoef()     { return nParam8; }             // Dex 계수
        public int GetParam_GuardianShoot_AgiCoef()     { return nParam9; }             // Agi 계수

        // sp02
        public uint GetParam_sp02_AttachBuff()              { return (uint)nParam1; }   // 부여 버프
        /// <summary>
        /// Widened to long without scaling.
        /// </summary>
        public long GetParam_sp02_AttachTime()              { return nParam2; }         // 부여 시간

        /// <summary>
        /// The getters from here down read the same param slots as the cast-rule getters above.
        /// Which meaning applies depends on the rule or attribute type of the row, not on the
        /// getter name, and nothing here checks that they match.
        /// </summary>
        public int GetParam_Transform_MonsterID()           { return nParam2; }         // 변신할 펫 아이디

        public int GetParam_Continue_Interval()     { return nParam2; }         // 지속적 회복 간격
        public int GetParam_Continue_HP()           { return nParam3; }         // 지속적 회복 HP
        public int GetParam_Continue_HPRate()       { return nParam4; }         // 지속적 회복 HP 비율
        public int GetParam_Continue_MP()           { return nParam5; }         // 지속적 회복 MP
        public int GetParam_Continue_MPRate()       { return nParam6; }         // 지속적 회복 MP 비율
        public int GetParam_Continue_OCP()          { return nParam7; }         // 지속적 회복 OCP
        /// <summary>
        /// Any nonzero param8 means true.
        /// </summary>
        public bool GetParam_Continue_CanDie()      { return ((nParam8 != 0)); }      // HP 0 허용 여부

        public int GetParam_CondAttr_DisableAttr()  { return nParam2; }         // 조건부 마법 비활성화 속성 번호

        public int GetParam_CondAttrLoop_Cycle()        { return nParam3; }         // 조건부 회복 사이클
        public int GetParam_CondAttrLoop_Begin()        { return nParam4; }         // 사이클 시작 시점부터 발동
        public int GetParam_CondAttrLoop_End()          { return nParam5; }         // 사이클 시작 시점부터 중지
        public bool GetParam_CondAttrLoop_WaitAcc()     { return ((nParam6 != 0)); }      // 주기설정 제외상태에서 p6이 0이 아니며 magicCheckLoop를 호출하지 않음 비활성

        public int GetParam_CondAttrHPHPMP_LowerHP1()   { return nParam3; }         // 조건부 적용 HP 하한
        public int GetParam_CondAttrHPHPMP_UpperHP1()   { return nParam4; }         // 조건부 적용 HP 상한
        public int GetParam_CondAttrHPHPMP_LowerHP2()   { return nParam5; }         // 조건부 적용 HP 하한
        public int GetParam_CondAttrHPHPMP_UpperHP2()   { return nParam6; }         // 조건부 적용 HP 상한
        public int GetParam_CondAttrHPHPMP_LowerMP1()   { return nParam7; }         // 조건부 적용 MP 하한
        public int GetParam_CondAttrHPHPMP_UpperMP1()   { return nParam8; }         // 조건부 적용 MP 상한

        public int GetParam_CondAttrHPMPMP_LowerHP1()   { return nParam3; }         // 조건부 적용 HP 하한
        public int GetParam_CondAttrHPMPMP_UpperHP1()   { return nParam4; }         // 조건부 적용 HP 상한
        public int GetParam_CondAttrHPMPMP_LowerMP1()   { return nParam5; }         // 조건부 적용 MP 하한
        public int GetParam_CondAttrHPMPMP_UpperMP1()   { return nParam6; }         // 조건부 적용 MP 상한
        public int GetParam_CondAttrHPMPMP_LowerMP2()   { return nParam7; }         // 조건부 적용 MP 하한
        public int GetParam_CondAttrHPMPMP_UpperMP2()   { return nParam8; }         // 조건부 적용 MP 상한

        public int GetParam_CondAttrContinue_Interval() { return nParam3; }         // 조건부 적용 회복 간격
        public int GetParam_CondAttrContinue_HP()       { return nParam4; }         // 조건부 적용 HP량
        public int GetParam_CondAttrContinue_HPRate()   { return nParam5; }         // 조건부 적용 HP 비율
        public int GetParam_CondAttrContinue_MP()       { return nParam6; }         // 조건부 적용 MP량
        public int GetParam_CondAttrContinue_MPRate()   { return nParam7; }         // 조건부 적용 MP 비율
        /// <summary>
        /// The cast to uint turns a negative param into a large value; params 2..8 correspond to
        /// party sizes 2..8 in order.
        /// </summary>
        public uint GetParam_CondAttrPartnerCount_2()   { return (uint)nParam2; }     // 2인 이상의 파티
        public uint GetParam_CondAttrPartnerCount_3()   { return (uint)nParam3; }     // 3인 이상의 파티
        public uint GetParam_CondAttrPartnerCount_4()   { return (uint)nParam4; }     // 4인 이상의 파티
        public uint GetParam_CondAttrPartnerCount_5()   { return (uint)nParam5; }     // 5인 이상의 파티
        public uint GetParam_CondAttrPartnerCount_6()   { return (uint)nParam6; }     // 6인 이상의 파티
        public uint GetParam_CondAttrPartnerCount_7()   { return (uint)nParam7; }     // 7인 이상의 파티
        public uint GetParam_CondAttrPartnerCount_8()   { return (uint)nParam8; }     // 8인 이상의 파티

        public int GetParam_RateAttrMasterHPMP_HPCoef() { return nParam2; }         // 주인의 HP 계수
        public int GetParam_RateAttrMasterHPMP_MPCoef() { return nParam3; }         // 주인의 MP 계수
        public int GetParam_RateAttrMasterHPMP_Const()  { return nParam4; }         // 상수 추가

        public int GetParam_ServantShield_Shield()      { return nParam2; }         // 차폐값

        /// <summary>
        /// The cast to byte keeps only the low 8 bits: 300 becomes 44.
        /// </summary>
        public byte GetParam_CondAttrEmot1()     { return (byte)nParam3; }       // 조건부 적용 emot1
        public byte GetParam_CondAttrEmot2()     { return (byte)nParam4; }       // 조건부 적용 emot2
        public byte GetParam_CondAttrEmot3()     { return (byte)nParam5; }       // 조건부 적용 emot3
        public byte GetParam_CondAttrEmot4()     { return (byte)nParam6; }       // 조건부 적용 emot4

        public int GetParam_OnHitCastLevely_Prob()      { return nParam2; }         // 방어시 자동 캐스팅되는 확률
        public uint GetParam_OnHitCastLevely_MagicGroup()   { return (uint)nParam3; }   // 방어시 자동 캐스팅되는 마법 그룹
        public int GetParam_OnHitCastLevely_Level()     { return nParam4; }         // 방어시 자동 캐스팅되는 마법 레벨

        public int GetParam_AttackingCastLevely_Prob()      { return nParam2; }         // 시전시 자동 캐스팅되는 확률
        public uint GetParam_AttackingCastLevely_MagicGroup()   { return (uint)nParam3; }   // 시전시 자동 캐스팅되는 마법 그룹
        public int GetParam_AttackingCastLevely_Level()     { return nParam4; }         // 시전시 자동 캐스팅되는 마법 레벨

        public int GetParam_OnHitResistRebound_PhysicalProb()       { return nParam2; }         // 물리 저항 확률
        public int GetParam_OnHitResistRebound_MagicalProb()        { return nParam3; }         // 마법 저항 확률
        public int GetParam_OnHitResistRebound_ResistRate()         { return nParam4; }         // 죽이기전에 되돌릴 HP 비율
        public int GetParam_OnHitResistRebound_ReboundRate()        { return nParam5; }         // 데미지에 대한 반사 비율
        public float GetParam_OnHitResistRebound_MinDistance()      { return nParam6 / 1000.0f; }                // 반사 최소 거리
        public float GetParam_OnHitResistRebound_MaxDistance()      { return nParam7 / 1000.0f; }                // 반사 최대 거리

        public uint GetParam_NormalAttackCast_Magic() { return (uint)nParam2; }         // 일반 공격 시전시 자동 캐스팅되는 마법
        public int GetParam_NormalAttackCast_Prob() { return nParam3; }                // 일반 공격 시전시 자동 캐스팅되는 마법 캐스팅 확률

        public uint GetParam_GuardianPet_Pet() { return (uint)nParam2; }          // 가디언 펫 몬스터 아이디
        public uint GetParam_ResetTime() { return (uint)nParam2; }         // 자동 리셋 주기
		
        // 메인 스테이더스
        public uint uStunAttacker { get { return (uint)((0 <= nStunAttacker) ? nStunAttacker : -nStunAttacker); } } // 공격자가 경직될 시간
        public uint uStunDefender { get { return (uint)((0 <= nStunDefender) ? nStunDefender : -nStunDefender); } } // 방어자가 경직될 시간

		// 마법그룹의 레벨에 대한 마법 정보 얻기
		public static _MAGICDATA_ GetMagicGroupLevel(uint group, byte level) {
            // Same 1-based indexing as the registering constructor: group g and level l are read
            // from [g - 1][l - 1].
            if (0 == group || 0 >= level) return null;
            if (group > g_MagicGroups.Length) return null;
            if (null == g_MagicGroups[group - 1]) return null;
			if (level > g_MagicGroups[group - 1].Count) return null;
			return g_MagicGroups[group - 1][level - 1];
		}

        /// <summary>
        /// Order matters here: the group table and the job-group maximum must be reset before the
        /// base loader builds rows, because each row's constructor registers itself into them.
        /// Calling Load again discards all previous group indexing.
        /// </summary>
        public static void Load(List<System.Collections.Hashtable> Data_list) {
            g_uMaxJobMagicGroups= 0;
            g_MagicGroups = new List<_MAGICDATA_>[MAX_MAGIC_GROUP_NUM];
            _GAMEDATA_<_MAGICDATA_>.Load(Data_list);

            // SelectClass에서 선택한 직업 그룹이 (1001~2000번대의 스킬그룹)  정보가 없을경우 보정
            for (int j = MAX_JOB_GROUP_NUM; j < MAX_PET_GROUP_NUM; ++j) {
                if (null == g_MagicGroups[j]) continue;
                // k starts at 1, so a missing level 1 stays null. Each null level takes the row of
                // the level below it, and because the walk goes upward, gaps chain. For example,
                // levels {1, null, null, 4} become {1, 1, 1, 4}. The filled slots reference the
                // same row object rather than a copy.
                for (int k = 1; k < g_MagicGroups[j].Count; ++k) {
                    if (null == g_MagicGroups[j][k]) g_MagicGroups[j][k] = g_MagicGroups[j][k - 1]; // 이전 레벨의 스킬정보를 대입한다
                }
            }

        }

        /// <summary>
        /// Answers false for every group until Load has run, and for group 0. The bound is the
        /// highest job group actually present, not MAX_JOB_GROUP_NUM, so an absent group below that
        /// maximum still counts as a job group.
        /// </summary>
        public static bool IsJobMagic(uint group) {
            if (0 < group && g_uMaxJobMagicGroups >= group) return true;
            return false;
        }

        public static bool IsCatchMagic(uint group) {
            return (CATCH_GROUP_NUM == group ? true : false);
        }

        // 0번 보스 가디어에 대한 마법그룹 화인과, 1번부터 9번 가디언 펫 마법그룹 확인 => 통합하여 chick
        public static bool IsGuardianMagic(uint group) {
            // Both ends are inclusive, so 11 groups (2900..2910) count. WEIGHT_OVER_SLOWDOWN
            // (2902) lies in this range and therefore also answers true.
            if (GUARDIAN_GROUP_BEGIN <= group && GUARDIAN_GROUP_END >= group) return true;
            return false;
        }

        /// <summary>
        /// Instance shortcuts that check this row's own group.
        /// </summary>
        public bool IsJobMagic() { return IsJobMagic(uGroup); }
        public bool IsGuardianMagic() { return IsGuardianMagic(uGroup); }
        public bool IsCatchMagic() { return IsCatchMagic(uGroup); }

        // 도우미 메시지 툴팁용 설명
        public string FormatTooltip() {
            string formatText = string.Empty;

            // The first matching branch wins, so the order of these conditions decides the text.
            // Combinations without a branch, such as MASTER or PET targets or an ENEMY target with
            // a RECOVER rule, produce no target line. Every branch after PASSIVE indexes
            // g_RuleTypes with cRule, so cRule must be 0..29.
            if (Target.PASSIVE == cTarget) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(345).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 != cRangeType && 0 == (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(346).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 != cRangeType && 0 != (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(347).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 != cRangeType && RuleType.RECOVER == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(348).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 != cRangeType && RuleType.ASSIST == g_RuleTypes[cRule] && 0 != (uFlag & FLAG_ATTACK)) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(349).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 != cRangeType && RuleType.ASSIST == g_RuleTypes[cRule] && 0 == (uFlag & FLAG_ATTACK)) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(350).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 == cRangeType && RuleType.RECOVER == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(351).pString + "\n";
            }
            else if (Target.SELF == cTarget && 0 == cRangeType && RuleType.ASSIST == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(352).pString + "\n";
            }

            else if (Target.POS == cTarget && 0 != cRangeType && 0 == (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(353).pString + "\n";
            }
            else if (Target.POS == cTarget && 0 != cRangeType && 0 != (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(354).pString + "\n";
            }
            else if (Target.POS == cTarget && 0 != cRangeType && RuleType.RECOVER == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(355).pString + "\n";
            }
            else if (Target.POS == cTarget && 0 != cRangeType && RuleType.ASSIST == g_RuleTypes[cRule] && 0 != (uFlag & FLAG_ATTACK)) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(356).pString + "\n";
            }
            else if (Target.POS == cTarget && 0 != cRangeType && RuleType.ASSIST == g_RuleTypes[cRule] && 0 == (uFlag & FLAG_ATTACK)) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(357).pString + "\n";
            }
            else if (Target.POS == cTarget && 0 == cRangeType) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(358).pString + "\n";
            }

            else if (Target.ENEMY == cTarget && 0 != cRangeType && 0 == (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(359).pString + "\n";
            }
            else if (Target.ENEMY == cTarget && 0 != cRangeType && 0 != (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(360).pString + "\n";
            }
            else if (Target.ENEMY == cTarget && 0 != cRangeType && RuleType.ASSIST == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(361).pString + "\n";
            }
            else if (Target.ENEMY == cTarget && 0 == cRangeType && 0 == (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(362).pString + "\n";
            }
            else if (Target.ENEMY == cTarget && 0 == cRangeType && 0 != (uFlag & FLAG_MAGICAL) && RuleType.DAMAGE == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(363).pString + "\n";
            }
            else if (Target.ENEMY == cTarget && 0 == cRangeType && RuleType.ASSIST == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(364).pString + "\n";
            }

            else if (Target.FRIEND == cTarget && 0 != cRangeType && RuleType.RECOVER == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(365).pString + "\n";
            }
            else if (Target.FRIEND == cTarget && 0 != cRangeType && RuleType.ASSIST == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(366).pString + "\n";
            }
            else if (Target.FRIEND == cTarget && 0 == cRangeType && RuleType.RECOVER == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(367).pString + "\n";
            }
            else if (Target.FRIEND == cTarget && 0 == cRangeType && RuleType.ASSIST == g_RuleTypes[cRule]) {
                formatText += _GAMEDATA_<uint, _STRINGDATA_>.GetData(368).pString + "\n";
            }

            // 장착 무기
            string Weapon;
            if (0 != uEquip) {
                Weapon = string.Empty;
                // Walks weapon codes 15..28, skipping 24, 26 and 28. Each remaining code maps to
                // string id 31 + (w - 15), so 15 gives 31 and 27 gives 43. Every matched weapon
                // name is followed by the separator string 334.
                for (byte w = 15; w <= 28; w++) {
                    if (w != 24 && w != 26 && w != 28 && 0 != (uEquip & _ITEMDATA_.WeaponJobFlagTransform(w))) {
                        Weapon += _GAMEDATA_<uint, _STRINGDATA_>.GetData(31u + w - 15u).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData(334).pString;
                    }
                }
                // Remove drops exactly one trailing character, so the list comes out right only
                // while separator 334 is a single character. When no weapon bit matches, the line
                // is skipped.
                if (String.Empty != Weapon) {
                    formatText += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(371).pString,
                                                                Weapon.Remove(Weapon.Length - 1)) + "\n";             // 맨끝 문자 제외
                }
            }
            // 소모 패시브 버프 정보
            if (0 != nCostBuff) {
                // The sign of nCostBuff is ignored: both 120 and -120 look up row 120. If no row
                // exists, the line is left out.
                _MAGICDATA_ CostMagic = (0 < nCostBuff) ? _MAGICDATA_.GetData((uint)nCostBuff) : _MAGICDATA_.GetData((uint)-nCostBuff);
                if (null != CostMagic) {
                    formatText += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(372).pString,
                                                                        CostMagic.pName) + "\n";
                }
            }
            // 소모 SP OCP
            Weapon = string.Empty;
            // Cost MP is labelled "SP" in the text. Negative costs are printed with their sign,
            // and zero prints nothing.
            if (0 != nCostMP) {
                Weapon += "SP " + nCostMP;
            }
            if (String.Empty != Weapon) {
                formatText += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(373).pString,
                                                                    Weapon) + "\n";     
            }
            Weapon = string.Empty;
            // OCP uses the same format string as SP, so the two appear as separate lines that
            // share one template.
            if (0 != nCostOCP) {
                Weapon += "OCP " + nCostOCP;
            }
            if (String.Empty != Weapon) {
                formatText += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(373).pString,
                                                                    Weapon) + "\n";
            }
            // ChargeTime
            if (0 != uChargeTime) {
                // Stored in milliseconds and shown in seconds: 1500 gives 1.5.
                formatText += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(374).pString,
                                                                    (float)uChargeTime / 1000) + "\n";
            }
            if (0 != uCooldownTime) {
                formatText += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(375).pString,
                                                                    (float)uCooldownTime / 1000) + "\n";
            }

            // The comment is appended without a trailing newline and may be empty.
            return formatText + pComment;
        }
    }
}
