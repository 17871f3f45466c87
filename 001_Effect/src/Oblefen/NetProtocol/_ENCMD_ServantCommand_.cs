namespace Oblefen.NetProtocol
{
	/// <summary>
	/// cType of the master and servant commands (CMD_ServantCommand, PRT_MasterCommand,
	/// PRT_ServantCommand): FOLLOW_KICK ends the master and servant relation.
	/// </summary>
	public enum _ENCMD_ServantCommand_ : byte
	{
		FOLLOW_KICK = 1,
	}
}
