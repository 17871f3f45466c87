namespace Oblefen.Defines
{
	// MSGPRINT_TYPE
	/// <summary>
	/// Print types of chat lines (ChatInfo.printtype) that the client makes itself. They follow
	/// LOGCMD_CHAT.CHATTYPE, whose last value, PRIVATECHATSELF, is 11.
	/// </summary>
	public enum MSGPRINT_TYPE : byte
	{
		DAMAGEMSG = 12,		// damage line of a battle
	}
}
