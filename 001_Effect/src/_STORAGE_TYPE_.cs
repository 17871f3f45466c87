using Solleren.Network.Protocols.Structure;

/// <summary>
/// Storages of the bank window (DB_ITEM_DATA.cStorageType): the character's pack and the bank,
/// which holds the account's items.
/// </summary>
public enum _STORAGE_TYPE_ : byte
{
	ST_PACK		= (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE,
	ST_BANK		= (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE,
}
