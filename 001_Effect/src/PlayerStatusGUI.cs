/*
 * Finds the HP and MP value labels by child path and clears them in init. printDataUpdate has no
 * body, so the labels stay empty.
 */
using UnityEngine;
using Solleren.Data;

public class PlayerStatusGUI : MonoBehaviour {
	public SpriteText hpValue;
	public SpriteText mpValue;
	
	private const string hpValueTag = "1_HP/Value";
	private const string mpValueTag = "2_MP/Value";
	
	public void init()
	{
		Debug.Log("*** SET ACTIVE STATUS UI:" + gameObject.name);
		hpValue = gameObject.transform.FindChild(hpValueTag).gameObject.GetComponent<SpriteText>();
		hpValue.Text = string.Empty;
		mpValue = gameObject.transform.FindChild(mpValueTag).gameObject.GetComponent<SpriteText>();
		mpValue.Text = string.Empty;
	}
	
	//ステータスの更新
	public void printDataUpdate(PlayerParams playerParams)
	{
	}
	
}
