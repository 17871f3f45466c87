namespace Solleren.First.Task
{
	/// <summary>
	/// Field standby state: the messages that GUIController sends to the field task about the
	/// field buttons.
	/// </summary>
	public class FieldStandbyTask
	{
		public enum MESSAGE
		{
			/// <summary>
			/// Sent when the field panel is dismissed; outside the range of FieldTask's own message
			/// ids, so FieldTask lets it pass.
			/// </summary>
			FIELD_UNDISPLAY_BUTTON = 29001,
		}
	}
}
