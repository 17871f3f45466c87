using UnityEngine;
using System.Collections;

namespace Oblefen.GameData
{
public partial class _GAMEDATA_
{
	// 무제한
	public const int INT_POS_UNLIMITED = 0xffffff;
	public const int INT_NEG_UNLIMITED = -0x1000000;
	/// <summary>
	/// 16777215 is 0xffffff and -16777216 is -2^24, matching the int limits. float holds every
	/// integer up to 2^24 exactly, so these values survive conversion both ways.
	/// </summary>
	public const float FLOAT_POS_UNLIMITED = 16777215.0f;
	public const float FLOAT_NEG_UNLIMITED = -16777216.0f;
	// 0xffffffffffffff
	public const long LONG_POS_UNLIMITED = 72057594037927935;
	public const long LONG_NEG_UNLIMITED = -72057594037927934;

	// 던전초대 코드 패스코드는 "000000"로 변경됨.
	public const string SKIP_INVITE_CODE = "000000";
	
	public const		int RACE_NUM					= 10;
	public const		int ELEMENT_NUM					= 8;

	protected static Hashtable m_Table;

	public enum BasicPoint : byte
	{
		/// <summary>
		/// NUM must stay last so that it equals the count of points, 6.
		/// </summary>
		STR, VIT, INT, FAI, DEX, AGI,			NUM		
	}
	
	/// <summary>
	/// Ten entries, indices 0 to 9. Each value must fit a byte (0 to 255), and an index outside 0
	/// to 9 throws IndexOutOfRangeException.
	/// </summary>
	public static byte[] GUILD_MEMBER_NUM = {15,15,20,25,30,35,40,45,50,55};
	
	// Buff Action Rule
	public enum BuffRule : byte
	{
		/// <summary>
		/// Byte-backed and numbered from 0 without gaps, so each value equals the number in its
		/// comment. Add new rules just before NUM, which equals the count, 31.
		/// </summary>
		NOTHING=0,				// 특별히 행동을 변경하지 않음
		TRANSFORM,		//	1_Transformation	: 성전환등 성만 바꿈
		GATLING,		//	2_Gattling			: 한명한이 연속 공격(00초에 ###회 마다 찌르기(###는 Arg4값)
		CONTINUE,		//	3_Continuous		: 확률이나 조건(nRule2)을 반복하여 조건을 달성하면 적용시킴
		POISON,			//	4_POISON			: 중독 상태. 한방에 가지는 않으나 상처 입음
		FREEZE,			//	5_FREEZE			: 동결 상태. 느려짐
		STONE,			//	6_STONE				: 기절하면서 느러짐
		SILENT,			//	7_SILENT			: 캐스팅계열 스킬 못 사용함
		BLIND,			//	8_BLIND				: 장님. 화면이 완전히 어두워 정확도, 공격력 감소 + AI는 힐러일때 버프 중지, 공격명중률 비효율
		FEAR,			//	9_FEAR				: 공포. 몹이 도망다님
		PARALYSIS,		//	10_PARALYSIS		: 마비. 완전히 못움직임
		DIZZY,			//	11_DIZZY			: 어지러움 약간 비틀거림
		BLEED,			//	12_BLEED			: 실혈사 출혈 많음. 회복 속도 늦음
		CURSE,			//	13_Curse			: 저주. 정기지수, 행운지수, 운명지수 흡수될 수 있음
		BURN,			//	14_BURN				: 화상. 외모 지수 떨어짐
		INVIS,			//	15_INVIS			: 투명. 몹 눈에 보이지 않는 상태
		COND_ATTR_LOOP,		//	16_COND_ATTR_LOOP		: 여러번 행동
		COND_ATTR_HPHPMP,	//	17_COND_ATTR_HPHPMP		: 목표의 자신의 체력 상태에 따라서
		COND_ATTR_HPMPMP,	//	18_COND_ATTR_HPMPMP		: 목표의 자신의 생명력,마력에 따라서
		COND_ATTR_CONTINUE,	//	19_COND_ATTR_CONTINUE : 목표의 자제의 어떤 버프가 있냐 없냐에 따라서
		COND_ATTR_PARTNER_COUNT,	//	20_COND_ATTR_PARTNER_COUNT	: 실행시 얼마의 컨트롤 캐릭터(target, pt)가 있냐에 따라서
		RATE_ATTR_MASTER_HPMP,		//	21_RATE_ATTR_MASTER_HPMP	: 자홍목표의 생명력과 마력에 따라서 
		SERVANT_SHIELD,				// 22_SERVANT_SHIELD
		MASTER_ATTR,				//	23_MASTER_ATTR	                : 소환 해제됨 CONT_HPMP 안된 대상일 경우 누가 대신 계산해 줌
		COND_ATTR_EMOT,		//	24_COND_ATTR_EMOT		: 목표의 자제의 lastPain 에 따라서
		ON_HIT_CAST_LEVELY,	// 25_ON_HIT_CAST_LEVELY : 맞았을 때 레벨로 그 수준에 따라 스킬 발동 ex) SSJ
        ATTACKING_CAST_LEVELY, // 26_ATTACKING_CAST_LEVELY : 때릴 때 레벨로 그 수준에 따라 스킬 발동 ex) SSJ
        ON_HIT_RESIST_REBOUND,		// 27_ON_HIT_RESIST_REBOUND : 피해 반사 스킬
        NORMAL_ATTACK_CAST,	// 28_NORMAL_ATTACK_CAST : 평타치면 일정 확률로 스킬 시전 식
        GUARDIAN_PET,		// 29_GUARDIAN_PET : 탱커 펫스킬중 특수 타입 (맞으면 OWNER는 보호받고 자기가 공격당하고 자기가 공격함. 자기가 맞으면 맞은만큼 수련치를 OWNER에게 서번트)
        RESET_TIME,			// 30_RESET_TIME
		NUM
	}
}
}
