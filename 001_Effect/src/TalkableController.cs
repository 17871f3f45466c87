using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TalkableController : MonoBehaviour {

	private	SpriteText		m_TextTitle = null;
	public enum TitleType{
		None = 0,
		Name = 1,
		Job = 2,
		Guild = 3
	};
	private	TitleType			m_TitleVaue = TitleType.None ;
	/// <summary>
	/// Setting None removes the label. Setting a different type rebuilds it. Setting the current
	/// type does nothing.
	/// </summary>
	public TitleType	m_Title{
		get{return m_TitleVaue;}
		set{
			if(value == TitleType.None){
				DestroyTitle();
			}else if(value != m_TitleVaue){
				if(!CreateTitle(value)){	DestroyTitle();}
				m_TitleVaue = value;
			}
		}
	}
	private void DestroyTitle(){
		if(m_TextTitle != null){
			Destroy(m_TextTitle.gameObject);
		}
		m_TitleVaue = TitleType.None;
	}
	/// <summary>
	/// Only Name, Job and Guild create a label. The label text is the GameObject's name, drawn in
	/// light blue and positioned above and in front of the character.
	/// </summary>
	private bool CreateTitle(TitleType type){
		uint	utype = 0;
		DestroyTitle();
		switch(type){
		case TitleType.Name:
		case TitleType.Job:
		case TitleType.Guild:
			utype = (uint)type;
			break;
		default:	break;
		}
		if(utype == 0){	return false;}
		GameObject textobj = GData.dataLoadManager.LoadObjectWithCopy("TextTitle","Data/GUI/SystemWnd/");
		
		textobj.name = name+"_Title";
		m_TextTitle = textobj.GetComponent<SpriteText>();
		m_TextTitle.Text = name;
		m_TextTitle.SetColor(new Color(0.5f,0.5f,1f));
		m_TextTitle.transform.position = transform.position + new Vector3(0,5.3f,-6.5f);
		m_TextTitle.transform.localScale = new Vector3(0.015f,0.015f,0.015f);
		Effect.Function.Script_Functions.objAddChild(textobj.gameObject ,gameObject ,1);
		
		return true;
	}

	private EffectBillBoard	m_QuestStateIcon;
	private bool		m_bInnerQuestState;
	public byte			m_cQuestState;
	public void CreateStateObj(byte cState){
		// already exist.
		if(m_QuestStateIcon != null && m_cQuestState >= cState){
			return;
		}

		DestoryQuestStateIcon();
		
		uint		utype = 0;
		// Only states 4 and 5 load an object. For 1 or any other value, the icon has already been
		// removed above, so none is shown.
		switch(cState){
		case 1:		utype = 0;		break;
		case 4:
			utype = 706008;
			break;
		case 5:
			utype = 706009;
			break;
		default:
			utype = 0;	break;
		}
		
		if(utype == 0){
			return;
		}
		
		GameObject objsign = GData.dataLoadManager.LoadObjectWithCopy(utype);
		m_QuestStateIcon = objsign.GetComponent<EffectBillBoard>();
		if(m_QuestStateIcon != null){
			objsign.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			m_QuestStateIcon._loop = true;
			m_QuestStateIcon.transform.position = transform.position + new Vector3(0,5.8f,-7);
			m_QuestStateIcon.name = name+"_QuestState";
			// The state is recorded only when the loaded object has an EffectBillBoard.
			m_cQuestState = cState;
			m_bQuestState = true;
		}
	}
	public void DestoryQuestStateIcon(){
		if(m_QuestStateIcon != null){
			Destroy(m_QuestStateIcon.gameObject);
		}
		m_bQuestState = false;
		m_cQuestState = 0;
	}
	/// <summary>
	/// 任务判定相关
	/// </summary>
	/// <value><c>true</c> if m_bquest state; otherwise, <c>false</c>.</value>
	public bool	m_bQuestState{
		get{return m_bInnerQuestState;}
		set{
			// The assignment happens inside the condition. A true value is kept only when an icon
			// exists and is inactive, and then the icon is activated. Otherwise the flag falls
			// back to false. Setting false hides any icon.
			if((m_bInnerQuestState=value)){
				if(m_QuestStateIcon != null && !m_QuestStateIcon.gameObject.activeInHierarchy){
					m_QuestStateIcon.gameObject.SetActive(true);
				}else{
					m_bInnerQuestState = false;
				}
			}else if(m_QuestStateIcon != null){
				m_QuestStateIcon.gameObject.SetActive(false);
			}
		}
	}
	private bool		m_bSimplified;
	private GameObject	m_SimplifyObject;
	public bool	Simplified{
		get{return m_bSimplified;}
		set{
			if(value && m_SimplifyObject == null){
				m_bSimplified = false;
				if(m_SimplifyData.m_RT[0] == null){	return;}
				m_SimplifyObject = GData.dataLoadManager.LoadObjectWithCopy(80010);
				if(m_SimplifyObject == null){	return;}
				m_SimplifyObject.SetActive(false);
				m_SimplifyObject.name = name+"_Simplified";
				m_SimplifyObject.renderer.material.shader = Shader.Find("FY/ColorCutout");
				m_SimplifyObject.renderer.material.SetTexture("_MainTex",m_SimplifyData.m_RT[0]);
				m_SimplifyObject.transform.position = transform.position+new Vector3(0,0.6f,0);
			}
			m_bSimplified = value;
			if(m_SimplifyObject != null && m_bSimplified != m_SimplifyObject.activeInHierarchy){
				m_SimplifyObject.SetActive(m_bSimplified);
				//Switch Model and SimpObject; DeActivate it.
				foreach(SkinnedMeshRenderer renderer in GetComponentsInChildren<SkinnedMeshRenderer>(true)){
					renderer.enabled = !m_bSimplified;
				}
				if(animation != null){	animation.enabled = !m_bSimplified;}
			}
			
		}
	}
	//Simplify Material
	private	SimplifyData	m_SimplifyData = new SimplifyData();
	void Awake(){
		// All render texture slots start empty, which the Simplified setter and OnDestroy both
		// check.
		for(int i = 0; i < m_SimplifyData.m_RT.Length; ++i){
			m_SimplifyData.m_RT[i] = null;
		}
		m_SimplifyData.gameObject = gameObject;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void OnDestroy(){
		foreach(RenderTexture render in m_SimplifyData.m_RT){
			if(render != null){	Destroy(render);}
		}
		if(m_SimplifyObject != null){	Destroy(m_SimplifyObject);}
		if(m_QuestStateIcon != null){	Destroy(m_QuestStateIcon.gameObject);}
		DestroyTitle();
	}
	
	public void SimplifyIdle(string animName,MonoBehaviour simpcam){
		// The as cast gives null if simpcam is not a SimplifyCamera. The coroutine ends at once.
		StartCoroutine(_SimplifyIdle(animName, simpcam as SimplifyCamera));
	}
	private IEnumerator	_SimplifyIdle(string animName,SimplifyCamera simpcam){
		yield break;
	}
}
