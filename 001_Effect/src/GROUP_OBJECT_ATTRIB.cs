using Oblefen.GameData;

/// <summary>
/// Seldom attribute groups (attribute key / OBJECT_ATTRIBEXT.NEXT_KEY) whose values the item texts
/// show in tenths of a percent. Each pair bounds a run of rate groups of _ATTRIBDATA_.Index.
/// </summary>
public enum GROUP_OBJECT_ATTRIB : uint
{
	ATTACK_RATE						= (uint)_ATTRIBDATA_.Index.CHEAP_BUYING_RATE >> 16,
	BLOCK_RATE						= (uint)_ATTRIBDATA_.Index.MAGICAL_DAMAGE_RATE >> 16,
	INFERIOR_DAMAGE_PERCENT			= (uint)_ATTRIBDATA_.Index.NORMAL_ATTACKING_DAMAGE_RATE >> 16,
	SPECIAL_ATTACK_DAMAGE_BONUS		= (uint)_ATTRIBDATA_.Index.EQUIP_DAMAGE_RATE >> 16,
	RAGE							= (uint)_ATTRIBDATA_.Index.EQUIP_DEFEND_RATE >> 16,
	HP_POTION_BONUS					= (uint)_ATTRIBDATA_.Index.EQUIP_MAGIC_ATTACK_RATE >> 16,
	ATTACK_EXP						= (uint)_ATTRIBDATA_.Index.RANK_DAMAGE_RATE >> 16,
	COUNTERATTACK_RANGE				= (uint)_ATTRIBDATA_.Index.KILLING_RACE_EXP_RATE >> 16,
}
