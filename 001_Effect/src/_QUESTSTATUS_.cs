/// <summary>
/// Quest states as QuestButton.GetQuestStateByQuestID returns them: 1 in progress, 2 handed in
/// (SUCCESS: the recommended row's "Clear!"), 3 failed, 4 can be taken, 5 goals met and not yet
/// handed in (FINISHED: its "OK", whose go button leads to the quest's end NPC); 0 is none of these.
/// </summary>
public static class _QUESTSTATUS_
{
	public const byte QUEST_STATUS_ACCEPTED		= 1;
	public const byte QUEST_STATUS_FINISHED		= 5;
	public const byte QUEST_STATUS_FAILURE		= 3;
	public const byte QUEST_STATUS_ACCEPTABLE	= 4;
	public const byte QUEST_STATUS_SUCCESS		= 2;
}
