/*
 * Plays a two-stage attack with effects at the attacker and the defender, mirrored by the
 * attacker's facing. A chain of effects is anchored to Obj41, and a separate Blin40027 coroutine
 * is started on objMehaviour. The steps are spaced by waits of 0.5, 0.5, 0.2, 0.1 and 0.6 s, about
 * 1.9 s in all, before the attacker returns to idle. Obj41 must exist before Obj6, Obj5 and Obj7,
 * because each of them is positioned relative to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Oblefen.GameData;
using Oblefen.Defines;

using Solleren.Characters;

namespace Effect.Function
{
	public partial class SkillScript
	{
		protected IEnumerator SkillMagic40027(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{			
			// angleEx is 1 only when the angle is exactly 90.0, and -1 otherwise. It multiplies
			// every X offset and X scale below so the effects mirror with the attacker's facing.
			// For example, Obj2 sits at x = -0.6 with X scale -2 when the angle is 90, and at x =
			// 0.6 with X scale 2 otherwise.
			float Angle = Script_Functions.objGetAngleEx (Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			if (Angle == 90.0f) {
				
				angleEx *= 1.0f;
				
			} else {
				
				angleEx *= -1.0f;
				
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife (Obj, 300);
			
			
			
			// Frames 0–7 of "at002" play now as "at002_1" and hold on their last frame. Frames
			// 8–18 play later as "at002_2" at the release.
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);		
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 7, false);
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever);			

			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701339, Attacker.NPCObjectView.gameObject, new Vector3 (0, 0, 0), false);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.forward * 2);
			Script_Functions.objSetColor (Obj1, new Color (0.5f, 1.0f, 1.0f));
			Script_Functions.objSetScale (Obj1, new Vector3 (3.0f, 3.0f, 3.0f));
			Script_Functions.objSetAnimaSpeed (Obj1, 25);
			Script_Functions.objPlaySoundEffect (Obj1, "cg005", 1.0f, false);

			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701353, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * -0.6f, -1.2f, 0), false);
			// A negative X scale mirrors the object in Unity, so the sign of angleEx decides which
			// way Obj2 faces.
			Script_Functions.objSetScale (Obj2, new Vector3 (angleEx * -2.0f, 2, 2));
			Script_Functions.objTranslateTo (Obj2, Camera.mainCamera.gameObject, Vector3.back * 2);
			
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701352, Defender.NPCObjectView.gameObject, new Vector3 (angleEx * 0.3f, -1, 0), false);
			Script_Functions.objSetScale (Obj3, new Vector3 (angleEx * -12.0f, 15, 15));
			Script_Functions.objTranslateTo (Obj3, Camera.mainCamera.gameObject, Vector3.back * 2);			

			GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701354, Defender.NPCObjectView.gameObject, new Vector3 (angleEx * 0, 0, 0), false);
			Script_Functions.objSetScale (Obj4, new Vector3 (angleEx * 5, 5, 5));
			Script_Functions.objTranslateTo (Obj4, Camera.mainCamera.gameObject, Vector3.forward * 5);		
			Script_Functions.objSetAnimaSpeed (Obj4, 25);
			
			yield return new WaitForSeconds (0.5f);

			// Obj41 appears at the defender after the first 0.5 s. It is the reference point for
			// Obj6, Obj5 and Obj7, which come after it.
			GameObject Obj41 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701349, Defender.NPCObjectView.gameObject, new Vector3 (angleEx * 0, 0, 0), false);
			Script_Functions.objSetScale (Obj41, new Vector3 (angleEx * 8, 8, 8));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj41, 255, 0, 30, 100);
			Script_Functions.objTranslateTo (Obj41, Camera.mainCamera.gameObject, Vector3.forward * 5);		
			Script_Functions.objPlaySoundEffect (Obj41, "ice003", 1.0f, false);			
			
			yield return new WaitForSeconds (0.5f);

			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);		
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 8, 18, false);
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 40);

			// Offset (2.8 × angleEx, -6.5, 0) from Obj41: the horizontal side follows the facing,
			// and the depth stays fixed.
			GameObject Obj6 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701351, Obj41, new Vector3 (angleEx * 2.8f, -6.5f, 0), false);
			Script_Functions.objSetScale (Obj6, new Vector3 (angleEx * 4, 4, 4));	
			Script_Functions.objSetAnimaSpeed (Obj6, 50);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 30, 30);
			Script_Functions.objTranslateTo (Obj6, Camera.mainCamera.gameObject, Vector3.back * 15);
			
			yield return new WaitForSeconds (0.2f);


			GameObject Obj5 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701348, Obj41, new Vector3 (angleEx * -0.5f, -3.0f, 0), false);
			Script_Functions.objSetScale (Obj5, new Vector3 (angleEx * 8, 8, 8));	
			Script_Functions.objTranslateTo (Obj5, Camera.mainCamera.gameObject, Vector3.back * 15);
			Script_Functions.objSetAnimaSpeed (Obj5, 90);		
			Script_Functions.objPlaySoundEffect (Obj5, "cg004", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Obj5, "wind000", 1.0f, false);					
			
			yield return new WaitForSeconds (0.1f);

			// Obj7 sits at Obj41's own position, with the X scale mirrored by angleEx like the
			// other defender-side effects.
			GameObject Obj7 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701346, Obj41, new Vector3 (angleEx * 0, 0, 0), false);
			Script_Functions.objSetScale (Obj7, new Vector3 (angleEx * 9, 9, 9));
			Script_Functions.objTranslateTo (Obj7, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetAnimaSpeed (Obj7, 50);		
			
			// StartCoroutine runs Blin40027 on objMehaviour independently, and this method does
			// not wait for it. The 0.6 s wait and the return to idle go ahead whether or not it
			// has finished.
			objMehaviour.StartCoroutine(Blin40027(objMehaviour, Attacker, Defender, hitPosition, pMagicData));
			
			yield return new WaitForSeconds(0.6f);

			// Returns the attacker to idle about 1.9 s after the method started.
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE);
			yield break;
		}		
	}
}
