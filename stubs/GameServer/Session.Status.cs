// Part of the servers' stand-in (the game's map server): the character's status as the field's
// status answer (ResponseCurrentGameStatus) gives it: the HUD's switches.

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>
		/// The HUD's switches (MainStatus.SwitchUI): the menu button, the map/quest/quick-point
		/// switches and the quest recommend button. The stand-in runs no beginner tutorial, so a
		/// character has them all from the start.
		/// </summary>
		public byte cUIFlag = (byte)(MainStatus.MainUI.Status | MainStatus.MainUI.Map | MainStatus.MainUI.Recommend);
	}
}
