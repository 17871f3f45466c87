namespace Oblefen.Log
{
	/// <summary>
	/// The game's error log: a line on the engine's error output.
	/// </summary>
	public static class cOblefen
	{
		public static void ErrorLog(string pMessage)
		{
			UnityEngine.Debug.LogError(pMessage);
		}
	}
}
