/// <summary>
/// Actions of CMD_RequestTargetAction(ByName).cType: 0 trade, 1 group, 2 guild, 3 friend, as
/// MainStatus sends them.
/// </summary>
public enum ActionTarget : byte
{
	injectGuild = 2,
}
