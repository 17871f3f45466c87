using System;
using UnityEngine;
using Solleren.DataTsvParsers;
using Oblefen;

namespace Solleren.Data
{
	public class SoundInfoLoader
	{
		public SoundInfoLoader()
		{
		}
			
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
				string msg = "not soundInfodata";
				UnityEngine.Debug.LogWarning(msg);
				return false;
			}

			int lineCnt = 0;
			ushort ver = 0;
			
			// データバージョンはラベルから取得
			string buf = data.GetTsvLine(dataAsset, 0);
			if(buf != null)
			{
				ver = UInt16.Parse(data.GetTsvCount(buf, 0));
		    }
			
			lineCnt = 1;
			
			do{
				// ファイルを１行ずつ読み取る。 	
				buf = data.GetTsvLine(dataAsset, lineCnt);
				
				SoundInfo info = new SoundInfo();

				// The guard requires the three columns that are read, so a shorter row
				// is skipped.
				if( ( buf != null ) && ( 3 <= data.GetTsvCountMax(buf) ) ) {
					// point advances after each read, so columns 0, 1 and 2 go to the id, the type
					// and the resource id in that order.
					int point = 0;
					
					info.ver = ver;
                    // The id is parsed as UInt16 and the type as Byte, so values above 65535 or
                    // 255 respectively throw OverflowException.
                    info.id = UInt16.Parse(data.GetTsvCount(buf, point++));
					info.type = Byte.Parse(data.GetTsvCount(buf, point++));
					info.resourceId = UInt32.Parse(data.GetTsvCount(buf, point++));

		
					//  アイテム検索する為の情報をセットする
					database.SetObject(DatabaseTab.soundTab + info.id, info);
				}
        		lineCnt++;
			}while(buf != null);

	        dataAsset = null;
	        data = null;
			return true;
		}
	}
}
