/// <summary>
/// Operations of CMD_GuildCommand.cType. GuildWnd also hands a prepared leave, disband or kick
/// command to the confirm dialog with m_cType set to the command, so these three are the
/// CommonWnd.REQUEST_TYPE values whose OK posts the prepared packet (8, 101 and 11).
/// </summary>
public enum GuildCommandType : byte
{
	RequestGuildInfo	= 0,
	SetNotice			= 1,
	SetAutoJoin			= 2,
	SetGuildRule1		= 3,
	SetGuildRule2		= 4,
	SetLogo				= 5,
	UpperRank			= 6,
	LowerRank			= 7,
	Leave				= (byte)CommonWnd.REQUEST_TYPE.REQUEST_TYPE_CACHE_PASSWORD,
	Disband				= (byte)CommonWnd.REQUEST_TYPE.REQUEST_TYPE_CACHE_PASSWORD_TRADE,
	Kick				= (byte)CommonWnd.REQUEST_TYPE.REQUEST_TYPE_UNTAMERINVITE,
}
