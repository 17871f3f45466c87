/// <summary>
/// Icon ids for items: UKNOWITEM is the blank icon (16) shown for an item without icons.
/// </summary>
public enum ITEM_ICON : uint
{
	UKNOWITEM = 16,
}
