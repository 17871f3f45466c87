using Oblefen.GameData;

/// <summary>
/// Constants of the refine window.
/// </summary>
public static class GameDefine
{
	/// <summary>
	/// The item whose count in the bag is the player's gold (256).
	/// </summary>
	public enum CurrencyID : uint
	{
		CURRENCY_ID = 256,
	}

	/// <summary>
	/// Item qualities (_ITEMDATA_.cQuality) from the lowest grade to the highest.
	/// </summary>
	public enum ItemGrade
	{
		COMMON		= _ITEMDATA_.ITEMQUALITY_D,
		FREEMIUM	= _ITEMDATA_.ITEMQUALITY_C,
		PREMIUM		= _ITEMDATA_.ITEMQUALITY_B,
		RARE		= _ITEMDATA_.ITEMQUALITY_A,
		EQLC		= _ITEMDATA_.ITEMQUALITY_AA,
		SSRR		= _ITEMDATA_.ITEMQUALITY_S,
		MYTH		= _ITEMDATA_.ITEMQUALITY_SS,
	}

	/// <summary>
	/// Actions of the refine window; the button label is string 301 + the action, so refine and
	/// embed read rows 305 and 306 as the item window's buttons do.
	/// </summary>
	public enum InputStructType
	{
		REFINE		= 4,
		EMBED		= 5,
		REMOVE_GEM	= 6,
	}
}
