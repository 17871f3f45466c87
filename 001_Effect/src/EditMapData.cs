using UnityEngine;

/// <summary>
/// Marker component for map editing: what kind of point this is, plus its id, direction and number.
/// </summary>
public class EditMapData : MonoBehaviour
{
	public enum EDIT_DATA_TYPE
	{
		EDIT_QE=0,  //クィックエフェクト
		EDIT_NPC,	//NPCスポーンポイント
		EDIT_POTAL, //ポータルスポーンポイント
		EDIT_MON,	//モンスター
	};
	public EDIT_DATA_TYPE EditType;
	public int Id;
	public float Dir;
	public int No;
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}
}
