namespace Solleren.FieldTasks
{
	/// <summary>
	/// FieldTask.Message_PlayBGM: the BGM id to play and the fade time in seconds.
	/// </summary>
	public class MessageObject_PlayBGM
	{
		public MessageObject_PlayBGM(ushort NextBgmId, float FadeTime)
		{
			nextbgmid = NextBgmId;
			fadetime = FadeTime;
		}

		public ushort nextbgmid;
		public float fadetime;
	}

	/// <summary>
	/// FieldTask.Message_StopBGM: stops the BGM over the fade time in seconds.
	/// </summary>
	public class MessageObject_StopBGM
	{
		public float fadetime;
	}
}
