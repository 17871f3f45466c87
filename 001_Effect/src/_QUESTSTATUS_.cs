/// <summary>
/// Quest states as QuestButton.GetQuestStateByQuestID returns them: 1 in progress, 2 finished,
/// 3 failed, 4 can be taken, 5 goal reached and not yet reported; 0 is none of these.
/// </summary>
public static class _QUESTSTATUS_
{
	public const byte QUEST_STATUS_ACCEPTED		= 1;
	public const byte QUEST_STATUS_FINISHED		= 2;
	public const byte QUEST_STATUS_FAILURE		= 3;
	public const byte QUEST_STATUS_ACCEPTABLE	= 4;
	public const byte QUEST_STATUS_SUCCESS		= 5;
}
