/*
 * Converts screen pixels into world units of an orthographic camera and fits a size to the 1.5
 * standard aspect ratio.
 */
using UnityEngine;

namespace Solleren.Utils {
public class GUIScreenSizer {
	
    public static float stdAspectRatio = 1.5f;

	public static float GetGUIFullScreenWidth(float orthographicSize)
	{
		return GetAdjustedLengthByOrthographicSize(orthographicSize, Screen.width);
	}
	
	public static float GetGUIFullScreenHeight(float orthographicSize)
	{
		return GetAdjustedLengthByOrthographicSize(orthographicSize, Screen.height);
	}
	
	public static float GetAdjustedLengthByOrthographicSize(float orthographicSize, float length)
	{
		// Orthographic size is half the view height, so world units per pixel are
		// 2*size/Screen.height. For example, size 5 with length 640 on a 640-pixel-high screen
		// gives 10.
		return 2f*orthographicSize*length/Screen.height; 
	}
	
	public static Vector2 GetAdjustedSizeByAspectRatio(Vector2 origin)
	{
		if(origin.x == 0 || origin.y == 0)
		{
			return origin;
		}
		
		Vector2 adjustedSize;
		// origin supplies only the ratio; the result comes from the screen. Wider than 1.5 keeps
		// the full width, so 1920 gives ceil(1920/1.5) = 1280.
		if(origin.x/origin.y > stdAspectRatio)
		{
			adjustedSize = new Vector2(Screen.width, Mathf.CeilToInt(Screen.width/stdAspectRatio));
		}
		else
		{
			adjustedSize = new Vector2(Mathf.CeilToInt(Screen.height*stdAspectRatio), Screen.height);
		}
		return adjustedSize;
	}
}

}
