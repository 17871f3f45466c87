/*
 * Binds the main menu's bars and labels to fixed child names and refreshes them from
 * GData.PlayerParams. init must run first, because reprint and UpdateDisplay use the fields it
 * fills. If a named child is missing, the chained FindChild call throws.
 */
using UnityEngine;


public class MainMenuGUI : MonoBehaviour {
	
	public UIProgressBar hpBar;
	public UIProgressBar mpBar;
	public UIProgressBar expBar; 
	public SpriteText lvPoint;
	public SpriteText charaName;
	
	private GameObject number;
	private GameObject damegeLogo;
	private GameObject actionLogo;
	private GameObject exception;
	private GameObject log;
	private GameObject logTarget;
	private GameObject status;

	/// <summary>
	/// Each constant is a child name under this object, passed to Transform.FindChild in init.
	/// </summary>
	private const string hpBarTag = "6-HPbar";
	private const string mpBarTag = "7-MPbar";
	private const string lvPointTag = "3-2text";
	private const string charaNameTag = "5-CharacterName";
	private const string expBarTag = "9-EXPbar";
	private const string numberTag = "2-number";
	private const string damegeTag = "14-text";
	private const string actionTag = "16-action";
	private const string logTag = "12-1act_log";
	private const string exceptionTag = "15-Ballon";
	private const string logTargetTag = "12-2Combinations";
	private const string statusTag = "13-StateSlot";
	
	public void init(Camera guiCamera)
	{
		// init also resets every bar to full and clears the level and name text, so nothing stale
		// shows before the first update.
		Debug.Log("TOP NAME:" + gameObject.name);
		hpBar = gameObject.transform.FindChild(hpBarTag).gameObject.GetComponent<UIProgressBar>();
		hpBar.SetCamera(guiCamera);
		hpBar.Value = 1f;
		mpBar = gameObject.transform.FindChild(mpBarTag).gameObject.GetComponent<UIProgressBar>();
		mpBar.SetCamera(guiCamera);
		mpBar.Value = 1f;
		expBar = gameObject.transform.FindChild(expBarTag).gameObject.GetComponent<UIProgressBar>();
		expBar.SetCamera(guiCamera);
		expBar.Value = 1f;
		lvPoint = gameObject.transform.FindChild(lvPointTag).gameObject.GetComponent<SpriteText>();
		lvPoint.Text = string.Empty;
		charaName = gameObject.transform.FindChild(charaNameTag).gameObject.GetComponent<SpriteText>();
		charaName.Text = string.Empty;
		number = gameObject.transform.FindChild(numberTag).gameObject;
		damegeLogo = gameObject.transform.FindChild(damegeTag).gameObject; 
		exception = gameObject.transform.FindChild(exceptionTag).gameObject;
		log = gameObject.transform.FindChild(logTag).gameObject;
		logTarget = gameObject.transform.FindChild(logTargetTag).gameObject;
		status = gameObject.transform.FindChild(statusTag).gameObject;
	}

	/// <summary>
	/// reprint hides the number, damage, balloon, log, combination and state-slot children. init
	/// must have filled these references first.
	/// </summary>
	public void reprint(){
		number.SetActive(false);
		damegeLogo.SetActive(false);
		exception.SetActive(false);
		log.SetActive(false);
		logTarget.SetActive(false);
		status.SetActive(false);
	}
	//ステータスの更新
	public void UpdateDisplay()
	{
		// The bars are forced to full on every call, whatever the player's real values are.
		hpBar.Value = 1f;
		mpBar.Value = 1f;
		expBar.Value = 1f; 
		
		// The name and level are rewritten only when IsUpdata is set. Clearing the flag afterwards
		// means one change causes one rewrite, not one per frame.
		if( GData.PlayerParams.IsUpdata ){
			charaName.Text = string.Empty + GData.PlayerParams.DisplayName;
			// Pads the level to three digits: 7 becomes "007", 42 becomes "042" and 123 stays
			// "123".
			if( GData.PlayerParams.Level <= 9 )
			{
				lvPoint.Text = "00" +GData.PlayerParams.Level;
			}else if( GData.PlayerParams.Level <= 99 ){
				lvPoint.Text = "0" + GData.PlayerParams.Level;
			}else{
				lvPoint.Text = string.Empty + GData.PlayerParams.Level;
			}
			
			GData.PlayerParams.IsUpdata = false;
		}
	}
	
}
