/*
 * Holds one item's ids and reads category fields from decimal digit positions of the item id. For
 * example, id 123456789 gives type 12, quality 3 and equip level 56.
 */
using UnityEngine;

namespace Solleren.Data
{
	public class ItemInfo
	{
		public ushort ver;				// アイテムバージョン
        public uint id;					// アイテムのＩＤ
		public uint name_id;			// アイテム名
		public uint help_id;			// アイテムヘルプ名
		public uint iconId;				// アイテムアイコン
		
		public ItemInfo()
		{
		}
		
		/* アイテムIDからの各種情報の取得 */
		public static byte ParseType( uint id ) { return (byte)(id / 10000000); }
		public byte ParseType() { return ParseType( this.id ); }
		
		public static byte ParseQuality( uint id ) { return (byte)((id / 1000000)  % 10); }
		public byte ParseQuality() { return ParseQuality( this.id ); }
    
		public static short ParseEquipLevel( uint id ) { return (short)((id / 1000) % 100); }
		public short ParseEquipLevel() { return ParseEquipLevel(this.id ); }
	}
}
