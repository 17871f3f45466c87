/*
 * Runs a skill that charges for 3 s while Blin40028 repeats a sound on Obj2. It then releases: the
 * attacker plays the second half of its animation, a central effect appears, and three rings of
 * clones copied from a hidden template Obj1 spread out 0.3 s apart. The cast stage does nothing.
 * SkillMagic40028 lasts 3 + 0.2 + 0.3 + 0.3 + 0.3 = 4.1 s, and SkillHit40028 alternates white and
 * cyan flashes on the defender every 0.1 s. Blin40028 runs alongside the charge because it is
 * started, not awaited.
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
		/// Plays "cg054" four times, at 0, 1, 2 and 3 s after starting. The last sound falls at the
		/// end of the 3 s charge wait in SkillMagic40028.
		/// </summary>
		protected IEnumerator Blin40028(GameObject Obj2)
		{
			Script_Functions.objPlaySoundEffect (Obj2, "cg054", 1.0f, false);
			yield return new WaitForSeconds (1f);
			Script_Functions.objPlaySoundEffect (Obj2, "cg054", 1.0f, false);
			yield return new WaitForSeconds (1f);
			Script_Functions.objPlaySoundEffect (Obj2, "cg054", 1.0f, false);
			yield return new WaitForSeconds (1f);
			Script_Functions.objPlaySoundEffect (Obj2, "cg054", 1.0f, false);
			yield break;
		}
		protected IEnumerator SkillCast40028(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}
		protected IEnumerator SkillMagic40028(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife (Obj, 300);
			
			// Each entry is filled and used as a clone position within the same iteration. The
			// array sizes match the three rings: 6, 8 and 12.
			Vector3[] light6 = new Vector3[6];
			Vector3[] light8 = new Vector3[8];
			Vector3[] light12 = new Vector3[12];
			
			// Frames 0–7 of "at002" play now as "at002_1" and hold on their last frame until the
			// release clip after the 3 s charge.
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);				
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 7, false);	
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever);		
			
			GameObject Obj12 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3 (0, 0, 0), false);
			Script_Functions.objTranslateTo (Obj12, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetScale (Obj12, new Vector3 (4.0f, 4.0f, 4.0f));
			Script_Functions.objSetAnimaSpeed (Obj12, 10);
			Script_Functions.objSetLife (Obj12, 180);
			Script_Functions.objPlaySoundEffect (Obj12, "cg056", 1.0f, false);	
			
			
			GameObject Obj2 = Script_Functions.objCreateObject (objMehaviour.transform, 700442, hitPosition + new Vector3 (0, 0, -0.3f));
			Script_Functions.objSetScale (Obj2, new Vector3 (5.0f, 5.0f, 5.0f));
			Script_Functions.objSetLife (Obj2, 240);
			Script_Functions.objTranslateTo (Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
			// Started on objMehaviour and not awaited, so the repeating sound runs while this
			// method waits out the charge.
			objMehaviour.StartCoroutine(Blin40028(Obj2));
			
			// Obj1 is switched off at once and serves only as the source for CloneObject in the
			// three ring loops.
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 700443, hitPosition + new Vector3 (0, 1, 0));
			Obj1.SetActive(false);
			
			yield return new WaitForSeconds(3);			
			
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);		
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 8, 18, false);
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 40);
			// "cg054" is played here and again 0.2 s later, continuing the rhythm of Blin40028
			// into the release.
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "cg054", 1.0f, false);
			
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "cg054", 1.0f, false);			
			
			
			GameObject Obj3 = Script_Functions.objCreateObject (objMehaviour.transform, 700425, hitPosition + new Vector3 (0, 1, 0));
			Script_Functions.objTranslateTo (Obj3, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			Script_Functions.objSetScale (Obj3, new Vector3 (8.0f, 8.0f, 8.0f));
			Script_Functions.objPlaySoundEffect (Obj3, "th003", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Obj3, "th006", 1.0f, false);				
			Script_Functions.objPlaySoundEffect (Obj3, "th000", 1.0f, false);						
			

			for(int i = 0; i < 6; ++i)
			{
				// Angles step by 60°, 45° and 30° for the 6, 8 and 12 clones, so each ring covers
				// 0° up to one step short of 360°. The second argument grows from 1 to 1.8 to 2.6
				// from ring to ring.
				light6[i] = Script_Functions.objGetQuaternionVector3(Obj1, 1, i * 60);
				GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj1, light6[i]);
				// Uses the clone itself as the reference to shift it by -0.6 along up, then pushes
				// it 0.1 back toward the camera.
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * -0.6f);
				Script_Functions.objTranslateTo (Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			}
			
			yield return new WaitForSeconds(0.3f);
			
			for(int i = 0; i < 8; ++i)
			{
				light8[i] = Script_Functions.objGetQuaternionVector3(Obj1, 1.8f, i * 45);
				GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj1, light8[i]);	
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * -0.6f);
				Script_Functions.objTranslateTo (Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			}
			
			yield return new WaitForSeconds(0.3f);
			
			for(int i = 0; i < 12; ++i)
			{
				light12[i] = Script_Functions.objGetQuaternionVector3(Obj1, 2.6f, i * 30);
				GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj1, light12[i]);
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * -0.6f);
				Script_Functions.objTranslateTo (Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			}
			
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE);
			// Obj1's life is set to 0 only after the last of the 26 clones has been made from it.
			Script_Functions.objSetLife (Obj1, 0);
			
			
			yield break;
		}	
		/// <summary>
		/// Timeline: the effect appears at 0 s, and from 0.1 s a flash runs every 0.1 s. The
		/// colours and values go white -0.5, white 3.0, cyan 3.0, and then the same three again,
		/// ending at 0.6 s.
		/// </summary>
		protected IEnumerator SkillHit40028(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 700431, Position);
			Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));			
			// The effect's life of 20 is short compared with the 180 to 300 used for objects in
			// the magic stages.
			Script_Functions.objSetLife (Obj1, 20);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.back * 4);
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objPlaySoundEffect (Obj1, "th000", 1.0f, false);
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);
			
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f, 0);
			
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f, 0);
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);
			
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f, 0);
			
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f, 0);
			
			yield break;
		}	
		
	}
}
