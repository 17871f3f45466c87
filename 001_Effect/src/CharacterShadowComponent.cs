/*
 * Keeps a character's shadow on the ground plane and lets its renderer be switched on or off,
 * changing it only when the state actually differs.
 */
using UnityEngine;

public class CharacterShadowComponent : MonoBehaviour {
	
	public Transform rootNode;	// depricated 되었다. rootNode는 필드에 넣으면 안된다.
	public Transform shadowBase;
	
	// Use this for initialization
	void Start () {
		rootNode				= null;
		shadowBase				= null;
		
		transform.localPosition 	= Vector3.zero;
	}
	
	public void UpdateFromField(Vector3 position)
	{
		// Height is always dropped, so (3, 2, 5) puts the shadow at (3, 0, 5).
		transform.position = new Vector3(position.x, 0f, position.z);
	}
	
	
	public void Show()
	{
		if( renderer.enabled == true) return;
		
		renderer.enabled 	=	true;
	}
	
	public void Hide()
	{
		if( renderer.enabled == false) return;
		renderer.enabled 	= false;
	}
}
