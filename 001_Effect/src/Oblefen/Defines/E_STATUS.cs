namespace Oblefen.Defines
{
	// E_STATUS
	/// <summary>
	/// Status entries read from a monster's attribute table (_ATTRIBDATA_.Get); the table's HP
	/// is its MAX_HP entry.
	/// </summary>
	public enum E_STATUS
	{
		E_STATUS_HP = (int)Oblefen.GameData._ATTRIBDATA_.Index.MAX_HP,
	}
}
