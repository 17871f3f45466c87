namespace Oblefen.Characters
{
	// ATTR_ID
	/// <summary>
	/// Attribute IDs read from a monster's attribute table (_ATTRIBDATA_.Get); the table's HP is
	/// its MAX_HP entry.
	/// </summary>
	public enum ATTR_ID : uint
	{
		AID_HP = (uint)Oblefen.GameData._ATTRIBDATA_.Index.MAX_HP,
	}
}
