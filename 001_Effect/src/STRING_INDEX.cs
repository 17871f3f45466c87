/// <summary>
/// Ids of string table rows (_STRINGDATA_) with the refine window's messages.
/// </summary>
public enum STRING_INDEX : uint
{
	NOT_ENOUGH_MONEY			= 3771,		// {0}: the price
	WRONG_REFINE_STONE_TYPE		= 3772,
	UNUSABLE_REFINE_STONE		= 3773,
	WRONG_MEDIUM_TYPE			= 3774,
	WRONG_GEM_TYPE				= 3775,
	NO_MORE_GEM_SLOT			= 3776,		// {0}: the equipment's name
}
