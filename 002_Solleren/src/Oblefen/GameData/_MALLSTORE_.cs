namespace Oblefen.GameData {
	// Data _MALLSTORE_ (mallstore.xml, read by the server roles): item mall listings. The client
	// uses its category, discount and status constants for the listings the server sends.
	public class _MALLSTORE_ : _GAMEDATA_<_MALLSTORE_> {
		public uint uItemID = GetUInt("item");				// the item sold
		public short wSort = GetShort("sort");				// order within its category
		public byte cType = GetByte("type");				// its category (TYPEDEFINE)
		public short wNum = GetShort("num");				// items a unit holds
		public uint[] uPrices = GetUIntArray("price");		// points of the 1st to 3rd unit and after (DISCOUNTTYPE)

		/// <summary>
		/// Mall categories, the cType of a listing. UNKONW (0) is "none chosen yet"; DEFAULT marks a
		/// page button that has no category.
		/// </summary>
		public enum TYPEDEFINE : byte {
			UNKONW = 0,
			MAINHAND,
			ARMOR,
			EQUIPMENT,
			MAGIC,
			OTHER,
			PET,
			CHARACTER,
			DEFAULT,
		}

		/// <summary>
		/// Slots of a discounted listing's price list: wPrices[0..2] are the prices of the 1st to
		/// 3rd unit sold, wPrices[3] (DISCOUNT_MIN, also MAX) the undiscounted price paid from the
		/// 4th unit (DISCOUNT_MAX) on.
		/// </summary>
		public enum DISCOUNTTYPE : byte {
			DISCOUNT_MIN = 3,
			DISCOUNT_MAX = 4,
			MAX = DISCOUNT_MIN,
		}

		/// <summary>
		/// Bits of a listing's uFlag.
		/// </summary>
		public enum ITEMSTATUSFLAG : uint {
			DISCOUNT = _ITEMMALL_._TYPEDEFINE_.ITEMMALL_FLAG_DISCOUNT,
		}

		/// <summary>
		/// Empties the table before it is read again.
		/// </summary>
		public static void ClearBrforeReload() {
			Clear();
		}
	}

	// Item mall listing flags (ITEMMALL_SHOPDATA.uFlag).
	public class _ITEMMALL_ {
		public enum _TYPEDEFINE_ : uint {
			ITEMMALL_FLAG_DISCOUNT = 0x00000001,	// price steps down with wPrices
			ITEMMALL_FLAG_INFINITE = 0x00000002,	// sold out once cCurrentNum reaches cAmountLimit
		}
	}
}
