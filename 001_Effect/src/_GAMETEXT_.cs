/// <summary>
/// Ids of string table rows (_STRINGDATA_) that the item window shows by name. The quick-key
/// label is the same row the skill and main status windows read as 2513; OUTPUT_REST_ID_19 is the
/// row at OBJECT_ATTRIBTEXT.OUTPUT_RES_ID_BEGIN + 19. The numbered series keep their number as
/// the last digits (APP_ATTACH_BUFF_ID_n = 3700 + n).
/// </summary>
public enum _GAMETEXT_ : uint
{
	APP_PROPERTY_QUICKKEY			= 2513,

	APP_ATTACH_BUFF_ID_4			= 3704,		// chance line, {0} in percent
	APP_ATTACH_BUFF_ID_9			= 3709,		// continuous recovery, {0} interval in seconds
	APP_ATTACH_BUFF_ID_10			= 3710,		// continuous recovery in percent
	APP_ATTACH_BUFF_ID_11			= 3711,		// duration, {0} in seconds
	APP_ATTACH_BUFF_ID_12			= 3712,		// the drain can kill

	APP_OBJECT_MAGIC_DESC_1			= 3721,
	APP_OBJECT_MAGIC_DESC_2			= 3722,
	APP_OBJECT_MAGIC_DESC_3			= 3723,		// "{0}" frame of the clear-buff line
	APP_OBJECT_MAGIC_DESC_4			= 3724,

	SINGLE_RECOVER_HINT				= 3731,
	SINGLE_RECOVER_HINT1			= 3732,
	SINGLE_RECOVER_HINT2			= 3733,
	SINGLE_RECOVER_HINT_PERCENT		= 3734,

	GRID_EDIT_OUTLOOKS_ICON_HP		= 3741,
	GRID_EDIT_OUTLOOKS_ICON_MP		= 3742,
	GRID_EDIT_OUTLOOKS_ICON_SP		= 3743,

	ITEM_MEDICINE_TARGET_1			= 3751,
	ITEM_MEDICINE_TARGET_2			= 3752,
	ITEM_MEDICINE_AUTO_ACTIVE		= 3753,
	APP_PRODUCTIVE_RESULT			= 3754,

	PAGE_INFO_PROPERTY_JOB			= 3761,
	COMMON_SAVE_ALL_JOB				= 3762,
	COMMON_ACTIVE_DITCH_ALL_JOB		= 3763,

	OUTPUT_REST_ID_19				= (uint)OBJECT_ATTRIBTEXT.OUTPUT_RES_ID_BEGIN + 19,
}
