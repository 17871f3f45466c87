/*
 * Reads a string-table TSV into the Database. Row 0 carries a version that must be 1. Each later
 * row with exactly two columns becomes a StringItemInfo stored under "ST" plus its id. Reading
 * stops at the first row index where the parser returns null. The result counts every non-null row
 * after the version row, including rows skipped for the wrong column count; a missing database, a
 * missing file or a wrong version returns 0.
 */
using UnityEngine;
using Solleren.DataTsvParsers;
using Solleren.Data;

namespace Solleren.Data
{
/**
 * stringデータ構造体.
 */
public class StringItemInfo
{
	public uint			id;									// id.
	public string val;
};

/**
 * stringの読み込み
 */
public class StringTblLoader
{
	public int LoadData( Database database, string filename )
	{
		if( database == null ){
			//database読み込みエラー.
			string ErrorString = "not database";
			UnityEngine.Debug.LogWarning( ErrorString );
			return 0;
		}
		//パース.
		DataTsvParser parser = new DataTsvParser();
		TextAsset datatsv = parser.LoadDataTsv( filename );

		if( datatsv == null ){
			//CStringTbl.tsv読み込みエラー.
			string ErrorString = "not stringtbl";
			UnityEngine.Debug.LogWarning( ErrorString );
	
			return 0;
		}
		int line = 0;
		int cnt = 0;
		int ver = 0;
		string lineString = null;
		// バージョン確認
		lineString = parser.GetTsvLine(datatsv , line);
		// If row 0 is null the version check is skipped; a non-numeric version makes int.Parse
		// throw.
		if( lineString != null ){
			ver = int.Parse(parser.GetTsvCount(lineString, 0));
			if(ver != 1){
				UnityEngine.Debug.LogWarning("CStringTbl.tsv ver error" );
				
				return 0;			// これ以上処理しても無駄
			}
		}

		line = 1;
		do {
			//１行取得.
			lineString = parser.GetTsvLine(datatsv , line);
			//情報変数.
			StringItemInfo itemInfo = new StringItemInfo();

			if( lineString != null){ 
				//データが埋まっているかチェック.
				if( parser.GetTsvCountMax(lineString) == 2 ){
					//パース.
					int count  = 0;
					// uint.Parse throws on a non-numeric or negative id; an id of 42 gives the key
					// "ST42".
					itemInfo.id   				= uint.Parse( parser.GetTsvCount(lineString, count++) );
					itemInfo.val     = parser.GetTsvCount(lineString, count++);
					
					//キー生成.
					string key = "ST" + itemInfo.id;
					//一気に追加.
					database.SetObject( key , itemInfo ); 
				}
				// Counted even when the column check fails.
				cnt++;
			}
			++line;
			//終わるまで.
		} while( lineString != null );
		
		datatsv = null;
		parser = null;
		return cnt;
	}
}
}
