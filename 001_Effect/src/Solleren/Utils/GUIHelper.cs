/*
 * Static helpers for GUI objects: showing and hiding transforms, tinting materials, switching
 * layers, enabling buttons, and mapping positions from the main camera to a GUI camera.
 */
using UnityEngine;

namespace Solleren.Utils {
public class GUIHelper {
	
	public const int STATUS_BATTLE_ACTIVE = 0;
	public const int STATUS_BATTLE_INACTIVE = 1;
	public const int STATUS_BATTLE_DEAD = 2;
	public const int STATUS_OFFLINE = 3;
	
    /// <summary>
    /// Bit flags that combine with |, for example Align_TopLeft is 1|2 = 3.
    /// </summary>
    public enum Align2D {
        Align_Top		= 1,
        Align_Left		= 2,
        Align_Bottom	= 4,
        Align_Right		= 8,
		
        Align_TopLeft		= Align_Top | Align_Left,
        Align_BottomRight	= Align_Bottom | Align_Right,
	}
	
	private static Color inactivateColor = new Color32(150, 150, 150, 100);
	private static Color activateColor = Color.white;
		
	public static void SetVisible(Transform trans, bool visible)
	{
		if(trans != null)
		{
			trans.gameObject.SetActive(visible);
		}
	}
	
	/// <summary>
	/// GetComponentsInChildren includes root itself, so only transforms with no parent stay active.
	/// A listed transform under a deactivated parent is still hidden in the hierarchy.
	/// </summary>
	public static void DisableExcept(Transform root, System.Collections.ArrayList trans)
	{
		//全部リセット
		Transform[] Alltrans = root.GetComponentsInChildren<Transform>(true);
		foreach(Transform eachTrans in Alltrans)
		{
			if(eachTrans.parent!= null) eachTrans.gameObject.SetActive(false);
		}
		
		foreach(Transform cTrans in trans)
		{
			cTrans.gameObject.SetActive(true);
		}
	}
	
	public static void EnableAll(Transform root)
	{
		//全部オン
		root.gameObject.SetActive(true);
	}
	
	public static void SwitchToActivateColor(Transform trans)
	{
		SwitchToColor(trans, activateColor);
	}
	public static void SwitchToInactivateColor(Transform trans)
	{
		SwitchToColor(trans, inactivateColor);
	}
	
	public static void SwitchToColor(Transform trans, Color color)
	{
		//1画面内のLinkButton、全部処理する
		Transform[] Alltrans = trans.GetComponentsInChildren<Transform>(true);
		foreach(Transform eachTrans in Alltrans)
		{
			// Reading renderer.material gives that renderer its own material instance, so tinting
			// one object does not change others sharing the material.
			if(eachTrans.renderer == null) continue;
			Material mat = eachTrans.renderer.material;
			if(mat != null) eachTrans.renderer.material.color = color;
		}
	}
	
	public static void SetLayerVisible(Transform trans, bool visible)
	{
		//1画面内のLinkButton、全部処理する
		Transform[] Alltrans = trans.GetComponentsInChildren<Transform>(true);
		// Inactive children are included, so the whole subtree switches layer.
		foreach(Transform eachTrans in Alltrans)
		{
			if(visible == true)
			{
				eachTrans.gameObject.layer = (int)Solleren.Roots.LAYER.COMMON_NPC;
			}
			else
			{
				eachTrans.gameObject.layer = (int)Solleren.Roots.LAYER.NONE;
			}
		}
	}
	
	public static void SetProgressBarVisible(UIProgressBar bar, bool enable)
	{
		bar.renderer.enabled = enable;
		bar.enabled = enable;
		bar.renderer.enabled = enable;
	}
	
	public static void SetButtonEnabled(GameObject button, bool enable, string childname)
	{
		button.renderer.enabled = enable;
		BoxCollider collider = button.gameObject.GetComponent<BoxCollider>();
		if(collider!=null)
		{
			collider.enabled = enable;
		}
		
		// The child named by childname has its sprite and text renderers shown or hidden along
		// with the button.
		Transform menumask = button.transform.FindChild(childname);
		if(menumask!=null)
		{
			SimpleSprite simple = menumask.GetComponent<SimpleSprite>();
			if(simple != null) simple.renderer.enabled = enable;
			SpriteText stext = menumask.GetComponent<SpriteText>();
			if(stext != null) stext.renderer.enabled = enable;
		}
	}
	
	public static Vector3 CharacterHitPosition(Transform model)
	{
		Transform tempBone = null;
		tempBone = model.FindChild("Root");
		//Rayが飛ぶ座標
		Vector3 tempPos = (tempBone == null) ? model.position : tempBone.position;
		// Keeps only the height of the "Root" bone, or of the model if that bone is missing; x and
		// z are always zero.
		return new Vector3(0f, tempPos.y, 0f);
	}
	
	//worldPositionから GUICameraに基づいた座標に変換する
	public static Vector3 ChangeWorldCameraToGUICamera(Camera guiCamera, Vector3 position)
	{
		// The main camera projects the world point to the screen and the GUI camera maps that
		// screen point back into its own world space; the screen depth from the main camera
		// becomes the depth passed back.
		return guiCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(position));
	}
}

}
