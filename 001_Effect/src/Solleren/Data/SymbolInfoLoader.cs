/*
 * Loads symbol rows from a TSV into the Database under "SY" plus the row id, and turns a symbol id
 * into a model path. There is no version row: parsing starts at row 0 and runs until the parser
 * returns null. Every row with at least two columns is stored, and extra columns are ignored.
 * LoadData returns false only when the database or the file is missing.
 */
using Solleren.Data;
using Solleren.DataTsvParsers;
using UnityEngine;

namespace Solleren.Data
{
	/**
	 * シンボル情報.
	 */
	public class SymbolInfo
	{
		public uint id;
		public uint symbolId;

		public string MakeModelPath()
		{
			return MakeModelPath( symbolId );
		}

		public static string MakeModelPath( uint symbolID )
		{
			// Uses the millions digits, two and zero-padded, and the thousands digits, three and
			// zero-padded, and drops the last three: 12345678 gives "12/345" and 1002003 gives
			// "01/002".
			return ( symbolID / 1000000u % 100u ).ToString( "D2" ) + "/" + ( symbolID / 1000u % 1000u ).ToString( "D3" );
		}
	}

	/**
	 * データ読み込みクラス.
	 */
	public class SymbolInfoLoader
	{
		/**
		 * データTSV読み込み
		 */
		public bool LoadData( Database database , string filename )
		{
			if( database == null ){
				//database読み込みエラー.
				string ErrorString = "not database";
				UnityEngine.Debug.LogWarning( ErrorString );
				return false;
			}
			//パース.
			DataTsvParser parser = new DataTsvParser();
			TextAsset datatsv = parser.LoadDataTsv( filename );
			//カウンタ.
			int line = 0;
			//行データ.
			if( datatsv == null ){
				//読み込みエラー.
				string ErrorString = "not SymbolInfodata";
				UnityEngine.Debug.LogWarning( ErrorString );
	
				return false;
			}
			
			string lineString = null;
			do {
				//１行取得.
				lineString = parser.GetTsvLine(datatsv , line);
				//情報変数.
				SymbolInfo itemInfo = new SymbolInfo();
	
				
				if( lineString != null){ 
					//データが埋まっているかチェック.
					if( parser.GetTsvCountMax(lineString) >= 2 ){
						//パース.
                        itemInfo.id   				 = uint.Parse( parser.GetTsvCount(lineString, 0) );
                        itemInfo.symbolId    = uint.Parse( parser.GetTsvCount(lineString, 1) );
						//キー生成.
						string key = "SY" + itemInfo.id ;
						//一気に追加.
						database.SetObject( key , itemInfo ); 
					}
				}
				++line;
				//終わるまで.
			} while( lineString != null );
			datatsv = null;
			parser = null;
			return true;
		}
	}
}
