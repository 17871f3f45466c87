using UnityEngine;

public class MemoryUsageDisplay : MonoBehaviour {
	private float elapsedTime; //経過時間 [sec]
	private uint usedMemory;
	private uint availMemory;
	
	public bool Visible {
		get;
		set;
	}
	
	// - initialize --------------------------
	void Start ()
	{
		// Starts disabled. Show and Hide only toggle enabled and leave Visible unchanged.
		enabled = false;
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void Show()
	{
		enabled = true;
	}
	
	public void Hide()
	{
		enabled = false;
	}
}
