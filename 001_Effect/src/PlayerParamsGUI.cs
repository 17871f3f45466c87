/*
 * Finds the player profile labels by child path and fills them from a PlayerParams.
 */
using UnityEngine;
using Solleren.Data;

public class PlayerParamsGUI : MonoBehaviour {

	public SpriteText charaName;
	public SpriteText lpPoint;
	public SpriteText lvPoint;
	public SpriteText className;
	public SpriteText gildName;
	
	/// <summary>
	/// A path containing a slash reaches a grandchild, for example the CharaName object under
	/// 1_Name.
	/// </summary>
	private const string charaNameTag = "1_Name/CharaName";
	private const string lpPointTag = "2_LV/LPvalue";
	private const string lvPointTag = "2_LV/LVvalue";
	private const string classNameTag = "3_CL/Class";
	private const string classIconTag = "3_CL/CLicon";
	private const string gildNameTag = "4_GL/GildName";
	
	/// <summary>
	/// init must run before printDataUpdate, because it assigns the SpriteText fields and clears
	/// their text.
	/// </summary>
	public void init()
	{
		Debug.Log("*** SET ACTIVE UI:" + gameObject.name);
		charaName = gameObject.transform.FindChild(charaNameTag).gameObject.GetComponent<SpriteText>();
		charaName.Text = string.Empty;
		lpPoint = gameObject.transform.FindChild(lpPointTag).gameObject.GetComponent<SpriteText>();
		lpPoint.Text = string.Empty;
		lvPoint = gameObject.transform.FindChild(lvPointTag).gameObject.GetComponent<SpriteText>();
		lvPoint.Text = string.Empty;
		gildName = gameObject.transform.FindChild(gildNameTag).gameObject.GetComponent<SpriteText>();
		gildName.Text = string.Empty;
	}
	
	/// <summary>
	/// The LP label is always "1/1" and the guild label is always blank. The level is written
	/// without padding, so 7 shows as "7".
	/// </summary>
	public void printDataUpdate(PlayerParams playerParams){
		charaName.Text = playerParams.DisplayName;
		lpPoint.Text = "1/1";
		lvPoint.Text = string.Empty + playerParams.Level;
		gildName.Text = string.Empty;
		
	}
	
}
