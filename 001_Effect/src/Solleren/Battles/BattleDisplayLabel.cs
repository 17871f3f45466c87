/*
 * Fades and lifts a floating battle label. FadeOut and UpdatePosition each ease one value toward
 * zero by a fraction of Time.deltaTime, and that value then drives the alpha or the upward step.
 */
using Solleren.Filament.Util;
using UnityEngine;

namespace Solleren.Battles
{
	public class BattleDisplayLabel 
	{		
		public GameObject label;
		
		public TimePerser timer;
		
		public bool moving;
		
		public float currentTransparency = 1.0f;
		public float currentMovement = 2.0f;
		
		private const float fadeSpeed = 10f;
		private const float moveSpeed = 8f;
		
		public BattleDisplayLabel(GameObject gameObject, float lastingTime, bool moving)
		{
			label = gameObject;
			this.moving = moving;
			timer = new TimePerser();
			timer.SetTime(GData.gameMainTotalTime,lastingTime);
		}
	
		public void FadeOut()
		{
			// Lerp toward 0 multiplies alpha by 1 - deltaTime*10. At 60 fps, 1.0 becomes about
			// 0.83 in one call, and a frame of 0.1 s or longer takes it straight to 0 because the
			// fraction is clamped.
			currentTransparency = Mathf.Lerp(currentTransparency, 0, Time.deltaTime * fadeSpeed);


			UpdateTransparency();
		}

		public void UpdateTransparency()
		{
			// Includes inactive children, and every material with a _Color property keeps its RGB
			// but takes the new alpha.
			Transform[] noneImages = label.GetComponentsInChildren<Transform>(true);
						
			foreach (Transform image in noneImages) 
			{
				if (image.GetComponent<Renderer>() != null)
				{
					Renderer textRender = image.renderer;
					
					foreach( Material material in textRender.materials )
					{
						if( material.HasProperty("_Color") )
						{
							Color materialColor = material.color;
							material.color = new Color(
							materialColor.r, materialColor.g, materialColor.b,currentTransparency);
						}
					}
				}

			}
		}

		public void UpdatePosition()
		{
			if (moving)
			{
				currentMovement = Mathf.Lerp(currentMovement, 0, Time.deltaTime * moveSpeed);

				Vector3 pos = label.transform.position;

				// The step shrinks the same way, so the rise slows to a stop, and z is set to -100
				// on every call.
				label.transform.position = new Vector3(pos.x, pos.y + currentMovement,-100);
			}
			
		}
	}
}
