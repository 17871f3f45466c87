using System;
using UnityEngine;
using Solleren.DataTsvParsers;
using Oblefen;

namespace Solleren.Data
{
	public class PrimeInfoLoader
	{
		public PrimeInfoLoader()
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
				string msg = "not EquipInfodata";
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
				
				PrimeInfo pi = new PrimeInfo();

				// Only the two columns that are read are required; extra columns are ignored.
				if( ( buf != null ) && ( 2 <= data.GetTsvCountMax(buf) ) ) {
					pi.ver = ver;
                    // Non-numeric or out-of-range values make UInt32.Parse throw, which stops the
                    // load.
                    pi.id = UInt32.Parse(data.GetTsvCount(buf, 0));
                    pi.modelId = UInt32.Parse(data.GetTsvCount(buf, 1));
				
					//  アイテム検索する為の情報をセットする
					database.SetObject(DatabaseTab.primeTab + pi.id, pi);
				}
        		lineCnt++;
			}while(buf != null);
	        
	
	        dataAsset = null;
	        data = null;
			return true;
		}
	}
}
