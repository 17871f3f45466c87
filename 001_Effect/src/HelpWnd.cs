/*
 * Builds the help menu at start from a hidden prototype HelpOption. It counts the non-empty string
 * entries keyed 2811 to 2899 and sizes the list's scene-item array to that count. It then clones
 * the prototype for each key and keeps only the clones whose SetOption succeeds. ObjShow toggles
 * the window and keeps the prototype hidden.
 */
using UnityEngine;
using Oblefen.GameData;

public class HelpWnd : MonoBehaviour {
	public HelpOption m_OptionPrototype;
	public UIScrollList m_HelpMenu;

	private bool m_bShow;

	public void ObjShow( bool bShow )
	{
		m_bShow = bShow;
		gameObject.SetActive(m_bShow);
		if(m_OptionPrototype.gameObject.activeInHierarchy)
		{
			m_OptionPrototype.gameObject.SetActive(false);
		}
	}
	
	public void ObjShow() 
	{
		ObjShow( !m_bShow );
	}

	// Use this for initialization
	void Start () {
		ObjShow(true);
		LoadOptions();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LoadOptions()
	{
		//예시 생성을 위해 잠시 활성화
		m_OptionPrototype.gameObject.SetActive(true);

		int length = 0;//생성해야할 option 갯수

		//생성갯수 카운트하기
		for ( uint i = 2811 ; i < 2900 ; i++ )
		{
			if(_GAMEDATA_<uint,_STRINGDATA_>.GetData( i ) != null && _GAMEDATA_<uint,_STRINGDATA_>.GetData(i).pString.CompareTo(string.Empty)!=0 )
			{
				++length;
			}
		}

		if(length==0)
		{
			return;
		}

		//option menu detail 부분 초기화
		m_HelpMenu.sceneItems = new GameObject[length];

		//option 생성
		for(uint uStringNumber = 2811, j = 0; uStringNumber < 2900 ; uStringNumber++)
		{
			GameObject created = (GameObject)Instantiate(m_OptionPrototype.gameObject);
			created.SetActive(true);
			if(created==null)
			{
				break;
			}

			HelpOption newOption = created.GetComponent<HelpOption>();
			if(newOption==null)
			{
				break;
			}

			// SetOption rejects missing or empty strings, so the kept clones match the earlier
			// count and fill the array exactly.
			if(!newOption.SetOption(uStringNumber))
			{
				Destroy(created);
				continue;
			}
			m_HelpMenu.AddItem(newOption.gameObject);
			m_HelpMenu.sceneItems[j++]=newOption.gameObject;
			
		}
		//예시는 비활성화
		m_OptionPrototype.gameObject.SetActive(false);
	}
}
