/*
 * Holds inspector references for a party member's labels and HP bar. EnableGUI is the only method
 * with a body.
 */
using UnityEngine;


public class PartyParamsGUI : MonoBehaviour {
	public SpriteText charaname;
	public SpriteText level;
	public SpriteText lp;
	public SimpleSprite job;
	
	public UIProgressBar hpBar;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ReSet(Camera guiCamera)
	{
	}
	
	//ステータスの更新
	public void UpdateDisplay()
	{
	}
	
	public void EnableGUI(bool flag){
		// Passing true includes inactive children and this object's own transform, so the root is
		// toggled along with every descendant.
		Transform[] childs = gameObject.GetComponentsInChildren<Transform>(true);
		
		foreach( Transform ct in childs ){
			ct.gameObject.SetActive( flag );
		}
	}
	
}
