using UnityEngine;
using Oblefen.GameData;

public class HelpOption : MonoBehaviour {
	public UIButton m_Selection;
	private uint m_uStringNumber = 0;//도움말 string data 번호

	/// <summary>
	/// Event data for each help entry is looked up at this base plus the entry's string number.
	/// </summary>
	private uint m_uEventBaseNumber = 6997190;//event data에 들어있는 도움말 관련설정
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns false, and leaves m_uStringNumber at 0, when the string is missing or empty.
	/// </summary>
	public bool SetOption( uint uStringNumber )
	{
		m_Selection.Text = string.Empty;
		m_uStringNumber = 0;

		if( _GAMEDATA_<uint,_STRINGDATA_>.GetData( uStringNumber )!=null )
		{
			string uiString =  _GAMEDATA_<uint,_STRINGDATA_>.GetData( uStringNumber ).pString;
			m_Selection.Text = uiString;
			if( uiString == string.Empty )
			{
				return false;
			}
		}
		else
		{
			return false;
		}

		m_uStringNumber = uStringNumber;//not null일 경우만 지정된다
		return true;
	}

	/// <summary>
	/// Does nothing unless SetOption succeeded and matching event data exists. When both hold, the
	/// event parameters are passed to a new FilmWnd.
	/// </summary>
	void StartPlayingCG(){

		//도움말 string번호 범위가 벗어나면 실패
		if(m_uStringNumber==0)
		{
			return;
		}

		//해당하는 event data가 없어도 실패
		if(_GAMEDATA_<uint,_EVENTDATA_>.GetData(m_uStringNumber+m_uEventBaseNumber)==null)
		{
			return;
		}
		int[] eventData = _GAMEDATA_<uint,_EVENTDATA_>.GetData(m_uStringNumber+m_uEventBaseNumber).nParam;
		GameObject FilmWnd = GData.dataLoadManager.LoadObjectWithCopy( "FilmWnd", "Data/GUI/FilmWnd/" );
		FilmWnd.transform.parent = gameObject.transform.parent;
		FilmWnd.GetComponent<FilmWnd>().Play( eventData );
	}
}
