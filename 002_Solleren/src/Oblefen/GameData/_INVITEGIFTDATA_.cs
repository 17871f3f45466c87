using System.Collections.Generic;

namespace Oblefen.GameData {
	// Data _INVITEGIFTDATA_ (invite_gift.xml): the gift for reaching a number of invited players.
	public class _INVITEGIFTDATA_ : _GAMEDATA_<_INVITEGIFTDATA_> {
		public const int GIFT_NUM = 2;

		/// <summary>
		/// Invite count -> gift id, in count order.
		/// </summary>
		public static SortedList<uint, uint> g_NumberList = new SortedList<uint, uint>();

		public uint uNumber = GetUInt("number");
		public uint[] uGiftItem = GetUIntToArray("gift_item", GIFT_NUM);
		public uint[] uGiftNum = GetUIntToArray("gift_num", GIFT_NUM);

		public _INVITEGIFTDATA_() {
			g_NumberList[uNumber] = id;
		}
	}
}
