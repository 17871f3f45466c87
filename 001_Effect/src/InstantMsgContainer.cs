/*
 * Component that only holds a SpriteText reference; Start and Update are empty.
 */
using UnityEngine;

public class InstantMsgContainer : MonoBehaviour {
	public SpriteText m_TextMsg;
	
	void Start()
	{
	
	}

	void Update()
	{

	}
}
