using Oblefen.GameData;

/// <summary>
/// Item types (_ITEMDATA_.cType) the mall treats apart: a mount is the ride outlook.
/// </summary>
public enum CLIENT_ITEM_TYPE : byte
{
	MOUNT = _ITEMDATA_.ITEMTYPE_OUTLOOKRIDE,
}
