namespace Oblefen.Defines
{
	// EQUIPMENT_PART_INDEX
	public enum EQUIPMENT_PART_INDEX
	{
		/// <summary>
		/// _SHIELD_SLOT1 to _WEAPON_SLOT2 are the 1-based slots of AvatarRoot.GetOutLookEquipmentTransform
		/// (PCEQUIPMENTPOS + 1). _WEAPON_SLOT and _SHIELD_SLOT index AvatarRoot.m_OutLookEquipmentItem,
		/// the hand item and its job-equipment fallback that pick the weapon animation.
		/// </summary>
		_SHIELD_SLOT1 = 6,
		_SHIELD_SLOT2 = 7,
		_WEAPON_SLOT1 = 8,
		_WEAPON_SLOT2 = 9,
		_WEAPON_SLOT = 12,
		_SHIELD_SLOT = 17
	}
}
