namespace Solleren.Roots
{
	/// <summary>
	/// Slots of AvatarRoot.m_OutLookEquipmentItem and m_uOutLookEquipmentIds that are not outlook
	/// slots (those are 4 to 17): the hair is slot 1.
	/// </summary>
	public enum HEROEQUIP : byte
	{
		HAIR = 1,
	}
}
