using System.Collections.Generic;

namespace Oblefen.GameData {
	// Data _EXCHANGEDATA_ (exchange.xml): one trade of an exchange NPC group.
	public class _EXCHANGEDATA_ : _GAMEDATA_<_EXCHANGEDATA_> {
		public const int uGetItems_length = 4;

		public ushort wGroupID = GetUShort("group");								// exchange group of the NPC
		public uint uGetItem = GetUInt("get_item");								// item given
		public uint uGetNum = GetUInt("get_num");
		public uint[] uNeedItem = GetUIntToArray("need_item", uGetItems_length);	// items taken, 0 = unused slot
		public uint[] uNeedNum = GetUIntToArray("need_num", uGetItems_length);
		public uint uMoney = GetUInt("money");										// gold taken

		/// <summary>
		/// The trades of one group in id order, or null when the group has none.
		/// </summary>
		public static _EXCHANGEDATA_[] GetGroupDatas(ushort wGroup) {
			List<_EXCHANGEDATA_> list = new List<_EXCHANGEDATA_>();
			if (m_datas != null) {
				foreach (_EXCHANGEDATA_ data in m_datas.Values) {
					if (data.wGroupID == wGroup)
						list.Add(data);
				}
			}
			return list.Count > 0 ? list.ToArray() : null;
		}
	}
}
