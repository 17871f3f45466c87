namespace Oblefen.GameData {
	/// <summary>
	/// Ids of string table entries (setting/string.xml) that the item mall reads by name.
	/// ITEMTYPE_BOTH is the first of the item type names, read at ITEMTYPE_BOTH + item type.
	/// </summary>
	public enum SYSTEMSTRING : uint {
		ITEMTYPE_BOTH					= 16,
		UI_VIRTUAL_ITEMMALL				= 3112,
		SHOP_MALL_DISCOUNT_TITLE		= 3801,
		SHOP_MALL_DISCOUNT_CONTENT		= 3802,
		UI_PATCH_TOTITLE				= 3803,
		SYSTEM_PUBLIC_COLSE				= 3804,
		UI_PATCH_TIMEOUT_TIP			= 3805,
		UI_ANNOUNCEMENT_POINTNOTENOUGH	= 3806,
		UI_ANNOUNCEMENT_CURRENTPOINT	= 3807,
		UI_ANNOUNCEMENT_COSTPOINT		= 3808,
		UI_ANNOUNCEMENT_CONFIRM			= 3809,
	}
}
