/*
 * Fades every renderer under this object down to minTransparency and back to opaque after
 * EnableTransparent is called. Each material switches between a transparent and an opaque diffuse
 * shader depending on whether alpha is below 1. LateUpdate does the work each frame while
 * isChanging is set. Alpha falls, holds at the floor for checkOnOffTime seconds, then rises and
 * holds at 1 for the same time before the object stops changing.
 */
using UnityEngine;

public class MapObjectTransparent : MonoBehaviour 
{
	private bool isChanging;
	private bool isTransparent;
	
	public float minTransparency = 0.1f;
	public float onTransparencyPerSec = 3.0f;
	public float offTransparencyPerSec = 0.5f;
	private float checkOnOffCounter = 1.0f;

	private float currentTransparency = 1.0f;
	private float checkOnOffTime = 1.0f;

	public void EnableTransparent()
	{
		isChanging = true;
		isTransparent = true;
		// Calling this again mid-fade restarts the fall from the current alpha and resets the hold
		// timer.
		checkOnOffCounter = checkOnOffTime;
	}

	void LateUpdate()
	{
		if(!isChanging)
			return;

		// The list includes inactive children and this transform itself. If none of them has a
		// renderer, no step ever runs and isChanging stays set.
		Transform[] children = transform.GetComponentsInChildren<Transform>(true);
		bool stepped = false;
		foreach(var v in children)
		{
			var r = v.renderer;
			if(r != null)
			{
				foreach(var m in r.materials)
				{
					if(currentTransparency < 1.0f)
					{
						var color = m.color;
						m.shader = Shader.Find( "Transparent/Diffuse" );
						m.color = new Color( color.r, color.g, color.b, currentTransparency );
					}
					else
					{
						var color = m.color;
						m.shader = Shader.Find( "Diffuse" );
						m.color = new Color( color.r, color.g, color.b, 1.0f );
					}
				}
			
				// This step runs once per frame, on the first child renderer found.
				if(stepped)
					continue;
				stepped = true;
				if(isTransparent)
				{
					// Alpha drops by 1/offTransparencyPerSec per second. With 0.5 that is 2 per
					// second, so going from 1.0 to 0.1 takes about 0.45 s.
					currentTransparency -= (1.0f / offTransparencyPerSec * Time.deltaTime);
					if( currentTransparency < minTransparency )
					{
						currentTransparency = minTransparency;
						checkOnOffCounter -= Time.deltaTime;
						if(checkOnOffCounter < 0.0f)
						{
							isTransparent = false;
							checkOnOffCounter = checkOnOffTime;
						}
					}
				}
				else
				{
					// Alpha rises by 1/onTransparencyPerSec per second. With 3.0, going from 0.1
					// back to 1.0 takes about 2.7 s.
					currentTransparency += (1.0f / onTransparencyPerSec * Time.deltaTime);
					if(currentTransparency > 1.0f)
					{
						currentTransparency = 1.0f;
						checkOnOffCounter -= Time.deltaTime;
						if(checkOnOffCounter < 0.0f)
						{
							isChanging = false;
							checkOnOffCounter = checkOnOffTime;
						}
					}
				}
			}
		}
	}
}
