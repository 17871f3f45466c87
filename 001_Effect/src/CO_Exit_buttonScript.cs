using UnityEngine;

/// <summary>
/// Empty placeholder behaviour with no logic.
/// </summary>
public class CO_Exit_buttonScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
