/*
 * Plays a staged attack in which six effect pairs form a ring around the defender, rise, and are
 * sent to a point below hitPosition, where they leave bursts and a hidden twelve-point ring that
 * is switched on at once. SkillCast40029 finishes without doing anything, and SkillMagic40029 runs
 * the whole sequence as one coroutine. Each yield of WaitForSeconds splits the steps across time:
 * 0.5 + 0.2 + 0.14 + 0.3 + 0.1 + 0.8 gives about 2.04 s before the attacker returns to idle. Every
 * object is spawned under objMehaviour's transform, and the Obj3 entries act as anchors for later
 * spawns before their life is set to 0.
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
		/// <summary>
		/// Ends on the first step without yielding a frame, so the cast stage adds no visuals for
		/// this skill.
		/// </summary>
		protected IEnumerator SkillCast40029(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{			
			yield break;
		}
		protected IEnumerator SkillMagic40029(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{			
			
			// angleEx becomes 1 only when the angle is exactly 90.0; any other value, even 89.99,
			// gives -1.
			float Angle = Script_Functions.objGetAngleEx (Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			if (Angle == 90.0f) {
				
				angleEx *= 1.0f;
				
			} else {
				
				angleEx *= -1.0f;
				
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife (Obj, 300);
			
			
			
			// The attacker's "at002" clip is split: frames 0–7 become "at002_1" and play now, and
			// frames 8–18 become "at002_2" for the release. With ClampForever the clip holds its
			// last frame, so the wind-up pose stays in place through the 0.5 s wait.
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);		
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 7, false);
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever);			
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3 (0, 0, 0), false);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetScale (Obj1, new Vector3 (4.0f, 4.0f, 4.0f));
			Script_Functions.objSetAnimaSpeed (Obj1, 10);			
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 60);
			Script_Functions.objPlaySoundEffect (Obj1, "cg044", 1.0f, false);
			
			GameObject[] Obj2 = new GameObject[6];
			GameObject[] Obj3 = new GameObject[6];
			
			for(int i = 0; i < 6; ++i)
			{
				
				// theta advances by 2π/6 (60°) per index, which places pos on a radius-2 circle in
				// the XZ plane around the defender. For example, i = 0 gives (2, 0, 0) and i = 1
				// gives (1, 0, 1.732).
				float theta =  i * 2.0f * Mathf.PI / 6;
				Vector3 pos = new Vector3 (2.0f * Mathf.Cos(theta), 0, 2.0f * Mathf.Sin(theta));				
				
				// Obj2[i] and Obj3[i] share the same offset pos, so each ring point has two
				// stacked effects at different scales and speeds.
				Obj2[i] = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701337, Defender.NPCObjectView.gameObject, pos, false);
				Script_Functions.objSetScale (Obj2[i], new Vector3 (5.0f, 5.0f, 5.0f));			
				Script_Functions.objSetAnimaSpeed (Obj2[i], 50);
				Script_Functions.objTranslateTo (Obj2[i], Camera.mainCamera.gameObject, Vector3.back * 6);					
				
				Obj3[i] = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701334, Defender.NPCObjectView.gameObject, pos, false);
				Script_Functions.objSetScale (Obj3[i], new Vector3 (1.2f, 1.2f, 1.2f));	
				Script_Functions.objTranslateTo (Obj3[i], Camera.mainCamera.gameObject, Vector3.back * 5);			
				Script_Functions.objSetAnimaSpeed (Obj3[i], 35);
				// Gives each Obj3 an upward (0, 1, 0) movement with value 3, which lasts until its
				// behaviour is cleared after the 0.5 s wait.
				Script_Functions.objSetMoveDir (Attacker, Defender, Obj3[i ], new Vector3 (0, 1 , 0), 3, false);
				
			}
			yield return new WaitForSeconds (0.5f);
			
			for(int i = 0; i < 6; ++i)
			{
				
				// Removes the rising behaviour from each Obj3 before objSetMoveTo gives it a new
				// target, so the two movements are not both attached.
				Script_Functions.objClearBeHaviour(Obj3[i]);
				
			}
			
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);					
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 8, 18, false);	
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 40);	
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "sht014", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "sht029", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "bomb002", 1.0f, false);
			yield return new WaitForSeconds (0.2f);
			
			for(int i = 0; i < 6; ++i)
			{
				
				// Sends each of the six Obj3 objects toward the same point, two units below
				// hitPosition, with value 20.
				Script_Functions.objSetMoveTo(Attacker, Defender, Obj3[i], hitPosition + Vector3.down * 2, 20, 0, false);
			}
			
			
			yield return new WaitForSeconds (0.14f);
			// Obj6 holds twelve objects: slots 0–5 are filled in the loop below, and slots 6–11 at
			// the ring midpoints later. The reveal loop switches on all twelve, so every slot has
			// to be filled before it runs.
			GameObject[] Obj6 = new GameObject[12];
			for(int i = 0; i < 6; ++i)
			{
				// Obj4, Obj5 and Obj9 are placed relative to Obj3[i] after its 0.14 s of travel,
				// so they appear where that projectile has reached.
				GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701332, Obj3[i], Vector3.zero, false);
				Script_Functions.objTranslateTo (Obj4, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetScale (Obj4, new Vector3 (4.0f, 3.0f, 3.0f));			
				Script_Functions.objSetAnimaSpeed (Obj4, 30);

				GameObject Obj5 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701333, Obj3[i], new Vector3(0, 1, 0), false);
				Script_Functions.objTranslateTo (Obj5, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetScale (Obj5, new Vector3 (6.0f, 6.0f, 6.0f));			
				Script_Functions.objSetAnimaSpeed (Obj5, 20);

				GameObject Obj9 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700417, Obj3[i], new Vector3 (0, 1, 0), false);
				Script_Functions.objSetScale (Obj9, new Vector3 (4.0f, 2.0f, 2.0f));
				Script_Functions.objTranslateTo (Obj9, Camera.mainCamera.gameObject, Vector3.back * 20);


				Obj6[i] = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701336, Obj4, Vector3.zero, false);
				
				
				Script_Functions.objTranslateTo (Obj6[i], Camera.mainCamera.gameObject, Vector3.back * 8);	
				// A second translate with the true flag adds a 0.2 downward shift after the
				// camera-relative push.
				Script_Functions.objTranslateTo (Obj6[i], Vector3.down * 0.2f, true);
				Script_Functions.objSetScale (Obj6[i], new Vector3 (4.0f, 4.0f, 4.0f));				
				Script_Functions.objSetAnimaSpeed (Obj6[i], 50);			
				// Kept hidden until every ring slot exists, then shown together with the
				// midpoints.
				Obj6[i].SetActive(false);
				// Obj3[i]'s life is set to 0 only after Obj4, Obj5 and Obj9 have been placed from
				// it in this pass.
				Script_Functions.objSetLife (Obj3[i], 0);					
			}
			
			// Obj8 and Obj81 are the same effect at the same spot and scale, and only Obj81 gets
			// the "FY/Water" shader.
			GameObject Obj8 = Script_Functions.objCreateObject (objMehaviour.transform, 701335, hitPosition + new Vector3(0, 1, 0));
			Script_Functions.objSetScale (Obj8, new Vector3 (8.5f, 8.5f, 8.5f));			
			Script_Functions.objSetAnimaSpeed (Obj8, 40);
			Script_Functions.objTranslateTo (Obj8, Camera.mainCamera.gameObject, Vector3.back * 25);
			
			GameObject Obj81 = Script_Functions.objCreateObject (objMehaviour.transform, 701335, hitPosition + new Vector3(0, 1, 0));
			Script_Functions.objSetScale (Obj81, new Vector3 (8.5f, 8.5f, 8.5f));			
			Script_Functions.objSetAnimaSpeed (Obj81, 40);
			Script_Functions.objTranslateTo (Obj81, Camera.mainCamera.gameObject, Vector3.back * 25);
			
			Script_Functions.objSetShader(Obj81, "FY/Water");
			
			float _Scale = 0.005f;
			// In Unity, renderer.material gives this renderer its own material instance, so the
			// "_Scale" value of 0.005 affects Obj81 alone.
			Obj81.renderer.material.SetFloat("_Scale", _Scale);
			
			yield return new WaitForSeconds (0.3f);
			
			
			for(int i = 0; i < 6; ++i)
			{
				// Each new slot sits halfway between ring points i and (i + 1) % 6. For i = 5 the
				// index wraps to slot 0, which closes the ring. objSetPos overrides the position
				// taken from Obj6[i] at creation.
				Obj6[i + 6] = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701336, Obj6[i], Vector3.zero, false);
				Script_Functions.objSetPos(Obj6[i + 6], (Obj6[i].transform.position + Obj6[(i + 1) % 6].transform.position) / 2 , true);
				Script_Functions.objSetScale (Obj6[i + 6], new Vector3 (3.0f, 3.0f, 3.0f));			
				Obj6[i + 6].SetActive(false);
			}
			
			yield return new WaitForSeconds (0.1f);
			
			// Switches all twelve ring objects on in the same frame, so the outer and midpoint
			// effects appear together.
			for(int i = 0; i < 12; ++i)
			{

				Obj6[i].SetActive(true);	
			}
			
			yield return new WaitForSeconds(0.8f);
			
			// Returns the attacker to idle 0.8 s after the ring appears. This is the end of the
			// sequence.
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE);
			yield break;
		}		
	}
}
