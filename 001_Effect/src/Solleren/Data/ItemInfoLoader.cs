using System;
using UnityEngine;
using Solleren.DataTsvParsers;
using Oblefen;

namespace Solleren.Data
{
	public class ItemInfoLoader
	{
	public ItemInfoLoader()
	{
	}
	
		/// <summary>
		/// Returns false only when the database or the asset is missing. A non-numeric or
		/// out-of-range column makes the Parse calls throw.
		/// </summary>
		public bool LoadData( Database database, string filename )
		{
			if (database == null) {
				string msg = "not database";
				UnityEngine.Debug.LogWarning(msg);
				return false;
			}
			
	        DataTsvParser data = new DataTsvParser();
			TextAsset dataAsset = data.LoadDataTsv(filename);

			if (dataAsset == null) {
				string msg = "not itemInfodata";
				UnityEngine.Debug.LogWarning(msg);
				return false;
			}

			int lineCnt = 0;
			ushort ver = 0;
			
			// データバージョンはタグバージョンから取得
			string tagver = data.GetTsvLine(dataAsset, 0);
			if(tagver != null)
			{
				ver = UInt16.Parse(data.GetTsvCount(tagver, 0));
		    }
			
			lineCnt = 1;
			
			string buf = null;
			// The null line that ends the loop still passes through the body once and fails the
			// guard.
			do{
				// ファイルを１行ずつ読み取る。 	
				buf = data.GetTsvLine(dataAsset, lineCnt);
				
				ItemInfo item = new ItemInfo();

				// The guard requires all four columns that are read, so a shorter row is skipped.
				if( ( buf != null ) && ( 4 <= data.GetTsvCountMax(buf) ) ) {
					item.ver = ver;
                    item.id = UInt32.Parse(data.GetTsvCount(buf, 0));
					item.name_id = UInt32.Parse(data.GetTsvCount(buf, 1));
					item.help_id = UInt32.Parse(data.GetTsvCount(buf, 2));
					item.iconId = UInt32.Parse(data.GetTsvCount(buf, 3));
		
					//  アイテム検索する為の情報をセットする
					database.SetObject(DatabaseTab.itemTab + item.id, item);
				}
        		lineCnt++;
			}while(buf != null);

	        dataAsset = null;
	        data = null;
			return true;
		}
	}
}
