/*
 * SkillMagic30003 runs the 30003 attack as a coroutine on the SkillShell. The attacker's weapon is
 * hidden and it plays two animations, while a chain of effect objects is spawned beside it at
 * timed stages, each mirrored on X by a facing sign. Everything then fades and the attacker
 * returns to idle. SkillHit30003 is the separate per-hit reaction: a jittered effect at the
 * defender's hurt tag, a sound and a white flash, with the effect then attached to the defender's
 * view. Neither coroutine waits for the other; they share only the objMehaviour transform that
 * every effect is created under.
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
 *	@desc   : 魔法 - 天使光环
 */
namespace Effect.Function
{
	public partial class SkillScript
	{

		/// <summary>
		/// The stages are separated by waits of 1.2, 0.2, 0.3, 0.3, 0.3, 0.2, 1.0, 0.1 and 1.3
		/// seconds, so the fade-out and return to idle happen about 4.9 s after the start.
		/// </summary>
		protected IEnumerator SkillMagic30003(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			

			// angleEx is the mirror sign used for every X offset and X scale below: -1 when the
			// attacker's angle is exactly 90, otherwise 1. The test is an exact float compare, so
			// an angle of 89.9 takes the else branch.
			float Angle = Script_Functions.objGetAngleEx (Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			
			if (Angle == 90.0f)
			{
				angleEx *= -1.0f;
			}
			else
			{
				angleEx *= 1.0f;
			}
			
			// The weapon is hidden and the other display is shown for the whole sequence; the
			// lines near the end restore both in reverse order, so a change here must be matched
			// there.
			Script_Functions.objSetWeaponDisplay (Attacker, false);
			Script_Functions.objSetConstDisplay  (Attacker, true);
			
			// Obj is an empty holder whose life is set to 0 as the very last step of this
			// coroutine.
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			
			Script_Functions.objSetAnimation (Attacker, "W02at00008", WrapMode.ClampForever, 0.2f);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
			                                                            700510,
			                                                            Attacker.NPCObjectView.gameObject, 
			                                                            new Vector3 (0.0f, 0.0f, 0.0f));
			
			
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
			
			Script_Functions.objSetScale (Obj1, new Vector3 (1.0f, 1.0f, 1.0f));
			Script_Functions.objSetAnimaSpeed (Obj1, 20);
			
			// Cutin30003 is started as its own coroutine only when the attacker is GData.Self. It
			// is not awaited, so it runs alongside the rest of this sequence.
			if (Attacker == GData.Self)
			{
				objMehaviour.StartCoroutine (Cutin30003 (objMehaviour, Attacker, Defender, angleEx));
			}
			
			// At 1.2 s the attacker switches to the second animation with the same 0.2 blend and a
			// sound.
			yield return new WaitForSeconds (1.2f);
			
			Script_Functions.objSetAnimation (Attacker, "W02at00006", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "cg010", 1.0f, false);
			
			yield return new WaitForSeconds (0.2f);
			
			// ObjAttachTo is spawned at 1.4 s. Its move target is 0.3 units sideways, signed by
			// angleEx. Since Vector3.left is (-1,0,0), angleEx = -1 gives position + (0.3,0,0),
			// and angleEx = 1 gives position - (0.3,0,0).
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 
			                                                                   50070,
			                                                                   Attacker.NPCObjectView.gameObject,
			                                                                   Vector3.zero);
			
			Script_Functions.objSetAnimaSpeed (ObjAttachTo, 20);
			
			Script_Functions.objSetMoveToSHM (Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + Vector3.left * angleEx * 0.3f, 1.2f, 1.0f, 0.3f);
			
			// The rotation is copied from the attacker after the move has been set up, so the
			// effect faces the same way as the attacker.
			ObjAttachTo.transform.rotation = Attacker.NPCObjectView.gameObject.transform.rotation;
			
			// The two 0.15 s waits add up to 0.3 s, so the layered effects start at 1.7 s.
			yield return new WaitForSeconds (0.15f);
			
			yield return new WaitForSeconds (0.15f);
			
			// From here on, each effect is offset from the attacker by (angleEx * 1, -1, 0), and
			// its X scale is multiplied by angleEx. Facing 90 puts Obj2 at (-1,-1,0) with scale
			// (-4.5,4.5,4.5), which mirrors the sprite rather than only moving it.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707000, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.0f, -1.0f, 0.0f));
			
			Script_Functions.objSetScale (Obj2, new Vector3 (angleEx * 4.5f, 4.5f, 4.5f));
			Script_Functions.objTranslateTo (Obj2, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
			
			yield return new WaitForSeconds (0.3f);
			
			Script_Functions.objPlaySoundEffect (Obj2, "cg044", 1.0f, false);
			
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707002, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.0f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj3, new Vector3 (angleEx * 3.0f, 3.0f, 3.0f));
			Script_Functions.objTranslateTo (Obj3, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
			Script_Functions.objSetAnimaSpeed (Obj3, 10);
			
			GameObject Obj11 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 
			                                                             707008, 
			                                                             Attacker.NPCObjectView.gameObject, 
			                                                             new Vector3 (angleEx * 1.0f, -0.8f, 0.0f));
			
			// Obj11 is scaled from (3.75,6,6) to (6,9.75,9.75), with both X values signed by
			// angleEx. Its offset is -0.8 on Y rather than the -1 used by the others.
			Script_Functions.objSetScaleFade (objMehaviour,Obj11, new Vector3 (angleEx * 3.75f, 6.0f,  6.0f),
			                                 new Vector3 (angleEx * 6.0f, 9.75f, 9.75f), 40, 0);
			
			Script_Functions.objTranslateTo (Obj11, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
			Script_Functions.objSetAnimaSpeed (Obj11, 20);
			
			yield return new WaitForSeconds (0.3f);
			
			GameObject Obj12 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707001, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.0f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj12, new Vector3 (angleEx * 4.5f, 4.5f, 4.5f));
			Script_Functions.objTranslateTo (Obj12, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
			
			yield return new WaitForSeconds (0.2f);
			
			GameObject Obj13 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707003, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.0f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj13, new Vector3 (angleEx * 3.0f, 3.0f, 3.0f));
			Script_Functions.objTranslateTo (Obj13, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
			
			
			GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707004, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.0f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj4, new Vector3 (angleEx * 4.5f, 4.5f, 4.5f));
			Script_Functions.objTranslateTo (Obj4, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			
			// At 3.5 s, three sounds are fired on Obj4 together. They are followed by the widest
			// effects, with X offsets up to 4.1 and scale 9.
			yield return new WaitForSeconds (1.0f);
			
			Script_Functions.objPlaySoundEffect (Obj4, "cg004", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Obj4, "cg053", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Obj4, "sht024", 1.0f, false);
			
			GameObject Obj5 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.5f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj5, new Vector3 (angleEx * 4.5f, 4.5f, 4.5f));
			Script_Functions.objTranslateTo (Obj5, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
			
			// Obj15 reuses asset 707005 at the same offset as Obj5, but it is taller (5.25 against
			// 4.5), shifted 5 instead of 6, and uses a different shader. The two copies of the
			// same effect therefore overlap.
			GameObject Obj15 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 1.5f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj15, new Vector3 (angleEx * 4.5f, 5.25f, 5.25f));
			Script_Functions.objTranslateTo (Obj15, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objSetShader (Obj15, "FY/Substract");
			
			GameObject Obj6 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707006, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 4.1f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj6, new Vector3 (angleEx * 9.0f, 9.0f, 9.0f));
			Script_Functions.objTranslateTo (Obj6, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
			
			yield return new WaitForSeconds (0.1f);
			
			GameObject Obj7 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 707007, Attacker.NPCObjectView.gameObject, new Vector3 (angleEx * 4.0f, -1.0f, 0.0f));
			Script_Functions.objSetScale (Obj7, new Vector3 (angleEx * 9.0f, 9.0f, 9.0f));
			Script_Functions.objTranslateTo (Obj7, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
			
			// After this 1.3 s hold, at 4.9 s, six effects fade their mixer from 255 to 0. Obj7
			// passes 10 where the others pass 20.
			yield return new WaitForSeconds (1.3f);
			
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj11, 255, 0, 20, 0);
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj5, 255, 0, 20, 0);
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj7, 255, 0, 10, 0);
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj12, 255, 0, 20, 0);
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj13, 255, 0, 20, 0);
			Script_Functions.objSetMixerFadeOut (objMehaviour, Obj15, 255, 0, 20, 0);
			
			
			// ObjAttachTo has its shader switched before its fade starts, and it passes 30 where
			// the others pass 20.
			Script_Functions.objSetShader (ObjAttachTo, "FY/DiffuseAlphaBlend");
			Script_Functions.objSetMixerFadeOut (objMehaviour, ObjAttachTo, 255, 0, 30, 0);
			
			// These calls restore the two displays changed at the start, in reverse order, then
			// put the attacker back into looping idle.
			Script_Functions.objSetConstDisplay  (Attacker, false);
			Script_Functions.objSetWeaponDisplay (Attacker, true);
			
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
			Script_Functions.objSetLife (Obj, 0);
		}
		/***
		 *	@desc  : 消灭者受击特效
		 */
		protected IEnumerator SkillHit30003(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{		
			// Each axis gets a random offset in [-0.3, 0.3], so repeated hits land at slightly
			// different points around the hurt tag; for example, (0.12, -0.25) moves the effect
			// right and down.
			float ranfireX = UnityEngine.Random.Range (-0.3f, 0.3f);
			float ranfireY = UnityEngine.Random.Range (-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero;
			// Avatars and other NPC types look up the hurt point through different tag index
			// enums.
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition (ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition (ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 
			                                                    701828, 
			                                                    Position + new Vector3(ranfireX, ranfireY, 0.0f));
			
			
			// The hit effect grows from scale 2.5 to 3.0 and plays its sound at the moment it is
			// spawned.
			Script_Functions.objSetScaleFade (objMehaviour, Obj1, new Vector3 (2.5f, 2.5f, 2.5f), new Vector3 (3.0f, 3.0f, 3.0f), 5, 0);
			Script_Functions.objPlaySoundEffect (Obj1, "hit003", 1.0f, false);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			// The white flash is applied to the defender itself, independently of the effect
			// object.
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0);
			
			// The effect is made a child of the defender's view only after its world position and
			// scale have been set, passing 3 as the last argument.
			Script_Functions.objAddChild (Obj1, Defender.NPCObjectView.gameObject, 3);
			
			// There is a single yield, so all of the hit work happens on the first step of the
			// coroutine.
			yield return null;
		}
	}

}
