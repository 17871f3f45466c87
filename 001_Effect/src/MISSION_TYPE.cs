/// <summary>
/// Goal types (_QUESTDATA_.cGoalType) whose progress the quest windows count: monsters killed
/// (3, counter in DB_QUEST_DATA.nGoalParam) and items held (4, counted in the bag), as QuestP
/// reads them.
/// </summary>
public enum MISSION_TYPE : byte
{
	EMISSION_MONSTER	= 3,
	EMISSION_ITEM		= 4,
}
