namespace Oblefen.GameData
{
	/// <summary>
	/// Ids of string table rows (_STRINGDATA_) that the login task shows in its warning windows.
	/// </summary>
	public static class _STRING
	{
		public const uint ID3166 = 3166;
		public const uint ID3401 = 3401;
		public const uint ID3404 = 3404;
	}
}
