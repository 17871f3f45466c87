using UnityEngine;

/// <summary>
/// Map editor parameters with eight int slots.
/// </summary>
public class EditParam : MonoBehaviour
{
	public int SelectCheck = 0;
	public byte Params = 0;
	public int No = 0;
	public int[] SetParams = new int[8];
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
}
