/*
 * This file handles skill 301. The cast coroutine only yields one frame. The magic coroutine
 * spawns two fading effects on the attacker, then fires 30 projectiles upward from the right-hand
 * tag. After a pause it drops 30 more from above onto random points of an ellipse around
 * hitPosition. Every projectile gets a trail and a collide handler: DestroyAfterMoveTo removes the
 * upward ones, while FadeOutAfterMoveTo leaves an impact effect and fades the falling ones.
 * SkillHit301 is the per-hit reaction at the defender's hurt point.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen;
using Oblefen.Defines;
using GameData = Oblefen.GameData;
using SharpUnit;

/***
 *	@date   : 2014-06-26
 *	@desc   : 魔法 - 神圣光辉
 */
namespace Effect.Function
{
	public partial class SkillScript
	{
		/***
		 *	@desc  : 神圣光辉_吟唱
		 */
		protected IEnumerator SkillCast301(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			yield return null;
		}
		/***
 *	@desc  : 神圣光辉_发动
 */
		protected IEnumerator SkillMagic301(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			// Obj is an empty holder that is ended by objSetLife(Obj, 0) as the final step.
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			
			Script_Functions.objSetAnimation (Attacker, "w04at00004",  WrapMode.ClampForever);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (	objMehaviour.transform,
			                                                            700301,
			                                                            Attacker.NPCObjectView.gameObject,
			                                                            new Vector3 (0.0f, -1.8f, 0.0f));
			
			Script_Functions.objTranslateTo (Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objSetLife (Obj2, 120);
			Script_Functions.objSetScale (Obj2, new Vector3 (1.0f, 1.0f, 1.0f));
			// Obj2 and Obj3 share life 120 and the same fade arguments (255 to 0, with 40 and 80).
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj2, 255, 0, 40, 80);
			
			
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 
			                                                            700312, 
			                                                            Attacker.NPCObjectView.gameObject, 
			                                                            new Vector3 (-0.1f, -0.1f, 0.0f));
			
			Script_Functions.objSetScale (Obj3, new Vector3 (1.4f, 1.4f, 1.4f));
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj3, 255, 0, 40, 80);
			Script_Functions.objTranslateTo (Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
			Script_Functions.objSetLife (Obj3, 120);
			
			Script_Functions.objPlaySoundEffect (Obj3, "cg014", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Obj3, "cg008", 1.0f, false);
			
			yield return new WaitForSeconds (0.2f);
			
			// This is the first volley: 30 iterations with a 0.01 s wait each. WaitForSeconds
			// resumes no earlier than the next frame, so at 60 fps each iteration costs one frame
			// and the volley takes about 0.5 s.
			for (int  i = 0; i < 30; ++ i)
			{
				GameObject ObjAttachTo = Script_Functions.objAttachToTag (Attacker, 614009, MODELTAGINDEX_PC.TAGRHAND);	
				// The projectile is reparented under objMehaviour, like the other effects here,
				// and lifted 0.2 above where the hand tag placed it.
				ObjAttachTo.transform.parent = objMehaviour.transform;		
				ObjAttachTo.transform.position += new Vector3 (0.0f, 0.2f, 0.0f);
				
				// The target is 10 units up with a random X in [-1, 1]. For example, a start of
				// (2,1,0) with -0.4 gives a target of (1.6,11,0).
				Script_Functions.objSetMoveTo (Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + new Vector3 (
					UnityEngine.Random.Range (-1f, 1f),
					10.0f,
					0.0f), 20.0f, 0.3f, true);
				
				// When it collides, DestroyAfterMoveTo removes the upward projectile outright.
				Script_Functions.objSetCollideEvent (objMehaviour, Attacker, Defender, ObjAttachTo, new DoEvent (this.DestroyAfterMoveTo));
				Script_Functions.objAddTrailTrack (objMehaviour, ObjAttachTo, 0.08f, 0.0f, 0.3f, true, 3204382975, GData.dataLoadManager.LoadSlashMaterial (790010, "790010"));
				
				// The sound plays only on even i, which gives 15 plays per volley of 30.
				if (i % 2 == 0)
				{
					Script_Functions.objPlaySoundEffect (ObjAttachTo, "sht003", 1.0f, false);
				}
				
				yield return new WaitForSeconds (0.01f);
			}
			
			// 0.6 s after the first volley the attacker goes idle, and 0.2 s later a sound cue
			// starts the falling volley.
			yield return new WaitForSeconds (0.6f);
			
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			
			yield return new WaitForSeconds (0.2f);
			
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "th013", 1.0f, false);
			
			for (int i = 0; i < 30; ++ i)
			{
				// This picks a random point in an ellipse whose radii come from pMagicData. Theta
				// is in [0, 2π] and r is in [0, 1]; x = X·cos θ·r, z = Y·sin θ·r, and y is fixed
				// at 10. Because r is uniform, points cluster toward the centre. Example: X=3,
				// Y=2, θ=0, r=0.5 gives (1.5, 10, 0).
				float theta = UnityEngine.Random.Range (0.0f, 2*Mathf.PI);
				float r = UnityEngine.Random.Range (0.0f, 1.0f);
				
				Vector3 pos = new Vector3 ( pMagicData.GetRange_TargetCircle_X() * Mathf.Cos(theta) * r, 10.0f, pMagicData.GetRange_TargetCircle_Y() * Mathf.Sin(theta) * r);
				GameObject ObjAttachTo = Script_Functions.objCreateObject (objMehaviour.transform, 614009, hitPosition + pos);	
				Script_Functions.objSetScale (ObjAttachTo, new Vector3 (4.0f, 4.0f, 4.0f));
				// Each projectile falls 10.2 units, so it ends 0.2 below the height of
				// hitPosition.
				Script_Functions.objSetMoveTo (Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position - Vector3.up * 10.2f, 20.0f, 0.3f, true);
				Script_Functions.objSetCollideEvent (objMehaviour, Attacker, Defender, ObjAttachTo, new DoEvent (this.FadeOutAfterMoveTo));
				Script_Functions.objAddTrailTrack (objMehaviour, ObjAttachTo, 0.08f, 0.0f, 0.3f, true, 3204382975, GData.dataLoadManager.LoadSlashMaterial (790010, "790010"));
				
				if (i % 2 == 0)
				{
					Script_Functions.objPlaySoundEffect (ObjAttachTo, "sht003", 1.0f, false);
				}
				
				// The 0.02 s wait also lasts at least one frame per drop.
				yield return new WaitForSeconds (0.02f);
			}
			
			Script_Functions.objSetLife (Obj, 0);
		}
		/// <summary>
		/// This is passed as a DoEvent and destroys the GameObject of the given transform at once.
		/// The yield break only makes the method an iterator.
		/// </summary>
		protected IEnumerator DestroyAfterMoveTo (SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender)
		{
			UnityEngine.GameObject.Destroy (ObjTransform.gameObject);
			
			yield break;
		}
		/// <summary>
		/// This spawns effect 700302 at zero offset from the projectile, with scale 1.5 and life
		/// 50. It then fades the projectile itself (255 to 0, with 30 and 30) instead of destroying
		/// it.
		/// </summary>
		protected IEnumerator FadeOutAfterMoveTo (SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender)
		{
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 
			                                                            700302, 
			                                                            ObjTransform.gameObject, 
			                                                            new Vector3 (0.0f, 0.0f, 0.0f));
			
			Script_Functions.objSetScale (Obj3, new Vector3 (1.5f, 1.5f, 1.5f));
			Script_Functions.objSetLife (Obj3, 50);
			
			Script_Functions.objSetMixerFadeOut (objMehaviour, ObjTransform.gameObject, 255, 0, 30, 30);
			
			yield break;
		}
		/***
		 *	@desc  : 神圣光辉_受击
		 */
		protected IEnumerator SkillHit301(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			// The jitter is in [-0.2, 0.2] on X and Y, narrower than the 0.3 used by
			// SkillHit30003.
			float ranfireX = UnityEngine.Random.Range (-0.2f, 0.2f);
			float ranfireY = UnityEngine.Random.Range (-0.2f, 0.2f);
			
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition (ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition (ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 
			                                                    700020, 
			                                                    Position + new Vector3 (ranfireX, ranfireY, 0.0f));
			
			// The flash passes 2.0 here, where the other hit coroutines pass 3.0.
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect (Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			
			yield return null;
		}
	}

}
