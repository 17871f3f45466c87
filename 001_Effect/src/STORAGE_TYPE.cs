using Solleren.Network.Protocols.Structure;

/// <summary>
/// Storages (DB_ITEM_DATA.cStorageType) that trade moves money between.
/// </summary>
public enum STORAGE_TYPE : byte
{
	INVENTORY	= (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE,
	GUILD		= (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_GUILDSTORAGE,
}
