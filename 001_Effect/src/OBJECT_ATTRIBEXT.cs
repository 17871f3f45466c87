using Oblefen.GameData;

/// <summary>
/// Attribute keys of _ATTRIBDATA_ as the item texts read them. Keys HEALING_GROW..TIME_DURATION
/// are the common attributes (below _ATTRIBDATA_.Index.OFTEN_NUM); keys from LEVEL_LIMIT up are
/// the seldom ones, whose group is key / NEXT_KEY (see GROUP_OBJECT_ATTRIB). The two *_PERCENT
/// ranges hold values in tenths of a percent: the rates HP_HEAL_RATE..AGI_RATE and the element
/// and race damage/resist blocks ELEMENT_DAMAGE_BEGIN..RACE_RESIST_BEGIN + 9.
/// STR_REVISION..CON_REVISION_PERCENT (the six points, then the six in percent) and GENDER are
/// seldom groups 46 and 47, after the last group _ATTRIBDATA_.Index names.
/// </summary>
public enum OBJECT_ATTRIBEXT : uint
{
	HEALING_GROW							= (uint)_ATTRIBDATA_.Index.PHYSICAL_INVINCIBLE,
	CRITICAL_DAMAGE_BONUS_PERCENT			= (uint)_ATTRIBDATA_.Index.HP_HEAL_RATE,
	ELEMENT_DEFENSE_UNID_PERCENT_MANUAL		= (uint)_ATTRIBDATA_.Index.AGI_RATE,
	ELEMENTAL_ATTACK_NULL_PERCENT			= (uint)_ATTRIBDATA_.Index.ELEMENT_DAMAGE_BEGIN,
	COUNTERATTACK_RANGE_RATE				= (uint)_ATTRIBDATA_.Index.RACE_RESIST_BEGIN + 9,
	TIME_DURATION							= (uint)_ATTRIBDATA_.Index.OFTEN_NUM - 1,

	NEXT_KEY								= 1u << 16,
	LEVEL_LIMIT								= (uint)_ATTRIBDATA_.Index.SELDOM_BEGIN,
	STR_REVISION							= 46u * NEXT_KEY,
	CON_REVISION_PERCENT					= 46u * NEXT_KEY + 11,
	GENDER									= 47u * NEXT_KEY,
}
