/*
 * Holds the labels of the experience result panel. initExpPrint finds each label by its child path
 * under ScrollItem, blanks its text, and hides the shop button and shop text, so the panel starts
 * empty before any values are written.
 */
using UnityEngine;

public class BattleResultParamGUI : MonoBehaviour
{
	const string getExpValueTag = "ScrollItem/2-3EXP_Rewards_value";
	const string getExpBonusValueTag = "ScrollItem/3-3EXP_Bonus_value";
	const string nowLvValueTag = "ScrollItem/5-2_Lv_value";
	const string nextExpValueTag = "ScrollItem/6-1Next_Value";
	
	const string shopButtonTag = "ScrollItem/8-1ShopButton";
	const string shopLogoTag = "ScrollItem/8-3Text";
	
	const string levelupClassIcon = "ScrollItem/4-5Icon";
	
	public SpriteText getExpValue;
	public SpriteText getExpBonusValue;
	public SpriteText nowLvValue;
	public SpriteText nextExpValue;
	public GameObject shopButton;
	public SpriteText shopLogo;

	// initailze Active status
	public void initExpPrint()
	{
		Debug.Log("*** SET ACTIVE STATUS UI:" + gameObject.name);
		
		// Each lookup replaces any label assigned in the Inspector. If a child path is missing,
		// FindChild returns null and the chained GetComponent call throws.
		getExpValue = gameObject.transform.FindChild(getExpValueTag).gameObject.GetComponent<SpriteText>();
		getExpValue.Text = string.Empty;
		
		getExpBonusValue = gameObject.transform.FindChild(getExpBonusValueTag).gameObject.GetComponent<SpriteText>();
		getExpBonusValue.Text = string.Empty;
		
		nowLvValue = gameObject.transform.FindChild(nowLvValueTag).gameObject.GetComponent<SpriteText>();
		nowLvValue.Text = string.Empty;
		
		nextExpValue = gameObject.transform.FindChild(nextExpValueTag).gameObject.GetComponent<SpriteText>();
		nextExpValue.Text = string.Empty;
		
		shopButton = gameObject.transform.FindChild(shopButtonTag).gameObject;
		// The shop entry is hidden rather than cleared, so it stays out of view until something
		// reactivates it.
		shopButton.SetActive(false);
		
		shopLogo = gameObject.transform.FindChild(shopLogoTag).gameObject.GetComponent<SpriteText>();
		shopLogo.gameObject.SetActive(false);
	}
	
	public void printGetExpUpdate()
	{
	}

	public void initLvUpPrint()
	{
	}
	public void printLvUpUpdate()
	{
	}
		
	public void initPartyLvUpPrint()
	{
	}
	public void printPartyLvUpUpdate()
	{
	}

}
