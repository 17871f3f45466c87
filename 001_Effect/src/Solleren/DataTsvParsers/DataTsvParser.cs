/*
 * Loads TSV tables as TextAssets and pulls lines and tab-separated fields out of them. The table
 * loaders go through GData.dataLoadManager when it exists; otherwise they load from Resources
 * under the table or GUI folder. GetTsvLine and GetTsvCount split the whole text on every call, so
 * reading each cell this way re-splits the text once per cell.
 */
using UnityEngine;

namespace Solleren.DataTsvParsers {

public class DataTsvParser {
	
	public DataTsvParser(){}
	
	public TextAsset LoadDataTsv(string dataname)
	{		
		TextAsset textAsset;
		
		if(GData.dataLoadManager==null)textAsset = Resources.Load("Data/system/table/"+dataname) as TextAsset;
		else textAsset = GData.dataLoadManager.LoadSystemTable (dataname);
		
		if(textAsset!=null) return textAsset;
		
		return null;
	}
	
	public TextAsset LoadDataGUITsv(string dataname)
	{
		TextAsset textAsset;
		
		if(GData.dataLoadManager==null)textAsset = Resources.Load("Data/system/gui/"+dataname) as TextAsset;
		else textAsset = GData.dataLoadManager.LoadSystemTableGUI (dataname);
		
		if(textAsset!=null) return textAsset;
		
		return null;
	}
	
	
	/**
	* Load data tsv from Resources folder directly
	*/	
	public TextAsset LoadDataTsvDirect(string param)
	{		
		// Takes a full Resources path and returns null when nothing loads as a TextAsset.
		TextAsset textAsset = GetDataDirect(param);
					
		if(textAsset!=null) return textAsset;
		
		return null;
	}
	
	/**
	* Load data tsv from Resources folder directly
	*/	
	private TextAsset GetDataDirect(string dataname)
	{		
			string path = dataname;
			return (Resources.Load(path) as TextAsset);
	}
		
	public void LoadDataTsvPrint(TextAsset textAsset)
	{
		//１行ごとに分割
		string[] lines = textAsset.text.Split("\n"[0]);
		for ( int i = 0; i < lines.Length; ++i) {
			UnityEngine.Debug.Log("Load tsv:"+i+": "+lines[i]);
		}
	}
	
	public string GetTsvLine(TextAsset textAsset, int line)
	{
		//１行ごとに分割
		string[] lines = textAsset.text.Split("\n"[0]);
		for ( int i = 0; i < lines.Length; ++i) {
			if(i == line) {
				// Strips carriage returns so CRLF files give clean lines. A line index past the
				// end returns null.
				return lines[i].Replace("\r", string.Empty).Replace("\n", string.Empty); 
			}
		}
		return null;
	}
	
	/// <summary>
	/// Fields are not trimmed, so pass a line from GetTsvLine to avoid a trailing carriage return
	/// in the last field. An index past the last field returns null.
	/// </summary>
	public string GetTsvCount(string str,  int count)
	{
		//TSV　1つのデータ単位ごとに分割
		string[] datas = str.Split("\t"[0]);
		for ( int i = 0; i < datas.Length; ++i) {
			if(i == count) {
				return datas[i];
			}
		}
		return null;
	}
	
	public int GetTsvCountMax(string str)
	{
		// An empty string counts as one field, and "a\tb\t" counts three.
		string[] datas = str.Split("\t"[0]);
		if(datas != null) {
			return datas.Length;
		}
		return 0;
	}
}

}
