namespace Oblefen.GameData {
	// Data _SHOPDATA_ (shop.xml): an NPC shop, its currency item and the items it sells.
	public class _SHOPDATA_ : _GAMEDATA_<_SHOPDATA_> {
		public uint uCurrency = GetUInt("currency");			// item id paid with; 256 is gold
		public uint[] uSellItem = GetUIntArray("sell_item");	// item ids in display order
	}
}
