namespace Solleren.Defines
{
	/// <summary>
	/// Bits of the UI flag (MainStatus.SwitchUI, InstantMsgWnd.SwitchUI). NIGHT is the bit that the
	/// field sets for PushUISwitch.OpenChangeChannel (MainStatus.MainUI.Map); with it set the chat
	/// channel switch is shown.
	/// </summary>
	public enum DayTime : byte
	{
		NIGHT = 2,
	}
}
