namespace Solleren.FieldTasks
{
	/// <summary>
	/// Emote ids of PushEmot (1 to 21, the icons 3001 to 3021; NPCCharacter plays emote n at
	/// PLAY_ANIME.SIT + n). DEAD, the last one, is played as the sitting clip, as NPCCharacter shows
	/// emote 21. SLEEP, COUNTER and PEEP are the looping emotes before it.
	/// </summary>
	public enum VExpression : byte
	{
		DEFAULT	= 1,
		SLEEP	= 18,
		COUNTER	= 19,
		PEEP	= 20,
		DEAD	= 21,
		END		= 21,
	}
}
