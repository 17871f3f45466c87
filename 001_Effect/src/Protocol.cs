/// <summary>
/// Action types of a pushed note (ENPRT_SendNote.wActType): what happened that the server tells
/// the player about. GData.PushMessage keeps item and recovery notes out of chat when item
/// messages are switched off.
/// </summary>
public static class Protocol
{
	public const short ACT_TAKEN_ITEM = 1;
	public const short ACT_ACQUIRED_ITEM = 2;
	public const short ACT_RECOVER_HP = 3;
	public const short ACT_RECOVER_SP = 4;
	public const short ACT_RECOVER_JP = 5;
	public const short ACT_RECOVER_PP = 6;
	public const short ACT_EFFECT_ABNORMAL_RECOVER = 7;
}
