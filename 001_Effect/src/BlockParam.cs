/*
 * Stores a block's id, a mode and eight integer data arrays as component fields, for other code to
 * read.
 */
using UnityEngine;

public class BlockParam : MonoBehaviour {
	public int blockId = 0;
	public int blockMode = 0;
	public int[] blockData = null;
	public int[] blockData1 = null;
	public int[] blockData2 = null;
	public int[] blockData3 = null;
	public int[] blockData4 = null;
	public int[] blockData5 = null;
	public int[] blockData6 = null;
	public int[] blockData7 = null;

	// Update is called once per frame
	void Update () {
	
	}
}
