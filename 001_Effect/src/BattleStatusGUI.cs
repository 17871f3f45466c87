using UnityEngine;

/// <summary>
/// Status panel. init looks up the HP and MP labels from their child paths and clears them.
/// </summary>
public class BattleStatusGUI : MonoBehaviour  {

	const string hpValueTag = "1_HP/Value";
	const string mpValueTag = "2_MP/Value";

	public SpriteText hpValue;
	public SpriteText mpValue;

	public UIProgressBar atbBar;
	public UIProgressBar magicBar;
	
	// initailze Active status
	public void init()
	{
		Debug.Log("*** SET ACTIVE STATUS UI:" + gameObject.name);

		// The HP label comes from the child path, and init clears its text.
		hpValue = gameObject.transform.FindChild(hpValueTag).gameObject.GetComponent<SpriteText>();
		hpValue.Text = string.Empty;
		mpValue = gameObject.transform.FindChild(mpValueTag).gameObject.GetComponent<SpriteText>();
		mpValue.Text = string.Empty;
	}
}
