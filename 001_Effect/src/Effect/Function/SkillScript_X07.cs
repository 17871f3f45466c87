/*
 * This file plays skill 307 after an empty cast coroutine. The magic coroutine plays attack clip
 * w04at00003 through a sub-clip name registered with frames 0 to 12 and later 13 to 14. It fades
 * one effect in and out, then spawns further effects whose X offsets and X scale are mirrored by
 * the attacker's facing. The sequence reaches idle after waits totalling 1.3 s. SkillHit307 spawns
 * a growing effect at the defender's hurt tag, with a sound and a white flash.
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
 *	@desc   : 专有技 - 我不是来看风景的
 */
namespace Effect.Function
{
	
	public partial class SkillScript
	{
		
		/***
		 *	@desc  : 我不是来看风景的_吟唱
		 */
		protected IEnumerator SkillCast307(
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
 *	@desc  : 我不是来看风景的_发动
 */
		protected IEnumerator SkillMagic307(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			// The holder is given life 180 up front and is not ended later in this coroutine.
			Script_Functions.objSetLife (Obj, 180);
			
			float Angle = Script_Functions.objGetAngleEx (Attacker.NPCObjectView.gameObject);
			
			// The three facing signs flip together when the angle is not exactly 90. At 90 they
			// are (-0.5, 0.05, -1); otherwise they are (0.5, -0.05, 1).
			float angleEx = -0.5f;
			float angleEx1 = 0.05f;
			float angleEx2 = -1f;
			
			if (Angle == 90.0f)
			{
				angleEx *= 1.0f;
				angleEx1 *= 1.0f;
				angleEx2 *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
				angleEx1 *= -1.0f;
				angleEx2 *= -1.0f;
			}
			
			// The full clip starts first. Then w04at00003_1 is registered from it with 0 and 12 as
			// the range arguments, and that sub-clip is blended in over 0.1.
			Script_Functions.objSetAnimation (Attacker, "w04at00003", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w04at00003", "w04at00003_1", 0, 12);
			Script_Functions.objSetAnimation (Attacker, "w04at00003_1", WrapMode.ClampForever, 0.1f);
			
			GameObject Obj12 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
			                                                             700208, 
			                                                             Attacker.NPCObjectView.gameObject, 
			                                                             new Vector3 (angleEx1, -0.1f, 0.0f));
			
			// Obj12 fades from 0 to 255 at once, and 0.3 s later fades back out from 255 to 0.
			Script_Functions.objSetMixerFade (objMehaviour, Obj12, 0, 255, 20, 0);
			Script_Functions.objTranslateTo (Obj12, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
			Script_Functions.objPlaySoundEffect (Obj12, "sht006", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Obj12, "cg060", 1.0f, false);
			
			yield return new WaitForSeconds (0.3f);
			
			Script_Functions.objSetMixerFadeOut (objMehaviour,Obj12, 255, 0, 30, 30);
			
			// Obj2's X offset is angleEx, so it is -0.5 when facing 90 and 0.5 otherwise.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (	objMehaviour.transform,
			                                                             700309,
			                                                             Attacker.NPCObjectView.gameObject,
			                                                             new Vector3 (angleEx, -1.0f, 0.0f));
			
			Script_Functions.objTranslateTo (Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objSetScale (Obj2, new Vector3 (1.8f, 1.8f, 1.8f));
			
			yield return new WaitForSeconds (0.5f);
			
			// At 0.8 s the same sub-clip name is registered again with 13 and 14 and replayed. The
			// second pose therefore comes from later frames of the same source clip.
			Script_Functions.objAddClipAnim (	Attacker, "w04at00003", "w04at00003_1", 13, 14);
			
			Script_Functions.objSetAnimation (Attacker,"w04at00003_1", WrapMode.ClampForever, 0.1f);			
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "sht024", 1.0f, false);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "sht022", 1.0f, false);
			
			GameObject Obj7 = Script_Functions.objCreateObjectRelative (	objMehaviour.transform,
			                                                             700311,
			                                                             Attacker.NPCObjectView.gameObject, 
			                                                             new Vector3 (-angleEx2 * -3.0f, -1.0f, 0.0f));
			
			Script_Functions.objTranslateTo (Obj7, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objSetScale (Obj7, new Vector3 (angleEx2 * 2.0f, 2.3f, 2.3f));
			
			yield return new WaitForSeconds (0.1f);
			
			// Obj17 is a second copy of 700311 at the same offset, spawned 0.1 s later. It is
			// shifted 4 instead of 5 and is shorter (1.7 against 2.3).
			GameObject Obj17 = Script_Functions.objCreateObjectRelative (	objMehaviour.transform,
			                                                             700311, 
			                                                             Attacker.NPCObjectView.gameObject,
			                                                             new Vector3 (-angleEx2 * -3.0f, -1.0f, 0.0f));
			
			Script_Functions.objTranslateTo (Obj17, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
			Script_Functions.objSetScale (Obj17, new Vector3 (angleEx2 * 2.0f, 1.7f, 1.7f));
			
			yield return new WaitForSeconds (0.4f);
			
			// At 1.3 s idle starts looping, without the blend argument passed in the other skills.
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			
			yield return null;
		}
		/***
 *	@desc  : 我不是来看风景的_受击
 */
		protected IEnumerator SkillHit307(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			// The hurt tag enum is chosen by whether the defender is an avatar.
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition (ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition (ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			// There is no jitter here: the effect sits exactly at the hurt point and scales from
			// 0.5 to 1.0.
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 700310, Position);
			Script_Functions.objSetScaleFade (objMehaviour,Obj1, 
			                                  new Vector3 (0.5f, 0.5f, 0.5f), new Vector3 (1.0f, 1.0f, 1.0f),
			                                  5, 0);
			
			Script_Functions.objPlaySoundEffect (Obj1, "hit001", 1.0f, false);
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0);
			
			yield return null;
		}
	}
}
