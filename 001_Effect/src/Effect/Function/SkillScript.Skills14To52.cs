/*
 * Coroutines that stage skill visuals for one group of skills, each run on the SkillShell passed
 * in as objMehaviour. Magic coroutines play or cut the attacker's animation clips, spawn effect
 * objects under the shell's transform through Script_Functions, and wait on timings from
 * pMagicData scaled by fAnimRate before returning the attacker to idle. Hit coroutines place an
 * impact effect at the defender's hurt tag with a small random offset and flash the defender.
 * Every effect object is given a lifetime with objSetLife so it ends without further calls.
 * OpenBook206 moves a weapon model, rotates two of its parts outward, then fades it out.
 */
namespace Effect.Function
{
	using System.Collections;
	using Solleren.Characters;
	using Oblefen;
	using Oblefen.Defines;
	using UnityEngine;
	using Random = UnityEngine.Random;
	using GameData = Oblefen.GameData;

	public partial class SkillScript
	{
		#region Skill back
		//寒冰箭 
		protected IEnumerator SkillMagic14(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			// Empty holder whose lifetime is cut to zero at the very end, so it spans the whole
			// coroutine.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx becomes -1 when the attacker's angle is exactly 90 and +1 otherwise; it
			// mirrors spawn offsets and the x scale of the flash effect for the facing side.
			float angleEx = -1.0f;
			if(Angle == 90.0f)
			{
				angleEx = angleEx * 1.0f;
			}
			else
			{
				angleEx = angleEx * -1.0f;
			}

			// Two templates are created inactive and cloned once per shot; they are freed with a
			// lifetime at the end, after both shots have been cloned.
			GameObject ObjAttach = Script_Functions.objCreateObject(objMehaviour.transform, 701608u, Vector3.zero);
			GameObject ObjAttach2 = Script_Functions.objCreateObject(objMehaviour.transform, 614006u, Vector3.zero);
			ObjAttach.SetActive(false);
			ObjAttach2.SetActive(false);
			Script_Functions.objSetAnimation(Attacker, "w16at00001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "w16at00001", "w16at00001_1", 0, 1, false);
			Script_Functions.objSetAnimation(Attacker, "w16at00001_1", WrapMode.ClampForever, 0.05f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht000", 1.0f, false);
			// Hit times are stored in milliseconds; with nHitTime of 300 and 600 and fAnimRate 1,
			// time0 is 0.3 s and time1 is 0.6 s, the first and second shot.
			float time0 = (pMagicData.nHitTime[0] / 1000.0f) * fAnimRate;
			float time1 = (pMagicData.nHitTime[1] / 1000.0f) * fAnimRate;
			// The configured speed is divided by 60 and by fAnimRate, so a value of 600 gives 10
			// at rate 1 and 20 at rate 0.5, keeping flight time in step with the faster animation.
			float nHitSpeed = pMagicData.GetParam_SingleShoot_Speed() / 60.0f / fAnimRate;

			yield return new WaitForSeconds(time0);
			Script_Functions.objAddClipAnim(Attacker, "w16at00001", "w16at00001_2", 0, 16, false);
			Script_Functions.objSetAnimation(Attacker, "w16at00001_2", WrapMode.ClampForever, 0.3f * fAnimRate);
			// Passes the gap between shots as a count of 60ths of a second, truncated toward zero;
			// 0.3 s gives 18.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)((time1 * 60.0f) - (time0 * 60.0f)));
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht002", 1.0f, false);
			// The first shot's flash sits 0.6 to the facing side and 0.7 up; the projectile clone
			// below starts a full unit out at the same height.
			GameObject ObjTemp = Script_Functions.CloneObject(objMehaviour.transform, ObjAttach, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(-angleEx * 0.6f, 0.7f, 0.0f));
			Script_Functions.objSetScale(ObjTemp, new Vector3(angleEx, 1.0f, 1.0f));
			// Shifted five units back along the camera so the effect draws in front of the
			// characters.
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetLife(ObjTemp, 40);
			GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, ObjAttach2, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(-angleEx, 0.7f, 0.0f));
			// Aimed at and sent to a point 0.6 along z from the defender, with CollideEvent
			// attached so contact with the defender triggers the hit handling.
			Script_Functions.objSetForwardTo(ObjTemp2, null, Defender.GetPosition() + new Vector3(0.0f, 0.0f, 0.6f));
			Script_Functions.objSetMoveTo(Attacker, Defender, ObjTemp2, Defender.GetPosition() + new Vector3(0.0f, 0.0f, 0.6f), nHitSpeed);
			Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjTemp2, CollideEvent);
			Script_Functions.objSetLife(ObjTemp2, 40);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0, 0.2f, true, 0xFF00F0FFu, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

			// The second shot repeats the first, 0.1 higher, after another time1 - time0 seconds.
			yield return new WaitForSeconds(time1 - time0);
			Script_Functions.objAddClipAnim(Attacker, "w16at00001", "w16at00001_3", 16, 24, false);
			Script_Functions.objSetAnimation(Attacker, "w16at00001_3", WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)((time1 * 60.0f) - (time0 * 60.0f)));
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht001", 1.0f, false);
			ObjTemp = Script_Functions.CloneObject(objMehaviour.transform, ObjAttach, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(-angleEx * 0.6f, 0.8f, 0.0f));
			Script_Functions.objSetScale(ObjTemp, new Vector3(angleEx, 1.0f, 1.0f));
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetLife(ObjTemp, 40);
			ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, ObjAttach2, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(-angleEx, 0.8f, 0.0f));
			Script_Functions.objSetForwardTo(ObjTemp2, null, Defender.GetPosition() + new Vector3(0.0f, 0.0f, 0.6f));
			Script_Functions.objSetMoveTo(Attacker, Defender, ObjTemp2, Defender.GetPosition() + new Vector3(0.0f, 0.0f, 0.6f), nHitSpeed);
			Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjTemp2, CollideEvent);
			Script_Functions.objSetLife(ObjTemp2, 40);
			Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0, 0.2f, true, 0xFF00F0FFu, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

			// Started as its own coroutine on the shell, so it runs alongside this one instead of
			// delaying the recovery below.
			objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 2, 614003, new Vector3(-0.2f, 0.0f, 0.0f), "gsht003"));

			// By this point the coroutine has waited time0 + 2 × (time1 - time0), which equals 2 ×
			// time1 - time0.
			yield return new WaitForSeconds(time1 - time0);
			// Leftover of the attacker's stun after those waits; with stun 1500 ms, rate 1, time0
			// 0.3 and time1 0.6 it is 1.5 - 0.9 = 0.6 s.
			float time2 = (pMagicData.uStunAttacker / 1000.0f) * fAnimRate - (2.0f * time1 - time0);
			float time3 = time2;
			// When the leftover is longer than one shot gap it is blended toward the gap by
			// fAnimRate; at rate 1 it becomes the gap (0.3), at rate 0.5 with time0 0.15, time1
			// 0.3 and leftover 0.3 it becomes 0.075 + 0.15 = 0.225. time3 keeps the unblended
			// leftover for the wait.
			if((time1 - time0) < time2)
			{
				time2 = (((time1 - time0) * fAnimRate) + (time2 * (1.0f - fAnimRate)));
			}
			Script_Functions.objSetAnimation(Attacker, "w16at00001_1", WrapMode.ClampForever, time2);
			// Templates are released only now, after the last clone.
			Script_Functions.objSetLife(ObjAttach, 36);
			Script_Functions.objSetLife(ObjAttach2, 36);
			// Waits for whichever is longer, the leftover stun or the current clip length, plus
			// 0.2 s margin.
			yield return new WaitForSeconds(Mathf.Max(time3, Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject)) + 0.2f);

			// Returns to idle only if the recovery clip is still playing and has finished, so an
			// animation started by something else in the meantime is left alone.
			if(Attacker != null && Script_Functions.objGetAnimationName(Attacker) == "w16at00001_1" && Attacker.Animation["w16at00001_1"].normalizedTime >= 1.0f)
			{
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f * fAnimRate);
			}

			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}

		//寒冰箭命中
		protected IEnumerator SkillHit14(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// Holder lifetime is fixed at 180 up front; this coroutine never shortens it.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			// One random offset in ±0.2 is shared by both impact effects so they land on the same
			// point.
			float ranfireX = Random.Range(-0.2f, 0.2f);
			float ranfireY = Random.Range(-0.2f, 0.2f);
			Vector3 Position = Vector3.zero;
			// Avatars and other characters use different tag index enums for the hurt point.
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else 
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016u, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetLife(Obj1, 60);
			Script_Functions.objPlaySoundEffect(Obj1, "hit004");
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);

			// Pushed seven units toward the camera, two more than the first impact effect, so it
			// draws in front of it.
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015u, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(Obj5, 30);
			// Scale steps 2.5, 2.5, 2.2 at 0.1 s intervals; the coroutine ends after 0.3 s while
			// the effect lives on by its own lifetime.
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));
			yield return new WaitForSeconds(0.1f);

			yield break;
		}

		//治疗术（第五场景法术）
		protected IEnumerator SkillCast15(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{

			// Nothing is shown in the cast phase; the coroutine finishes immediately.
			yield break;
		}
		/// <summary>
		/// Plays frames 0–6 of the w19at00001 clip as its own sub-clip, then holds for the
		/// attacker's stun time before going back to idle.
		/// </summary>
		protected IEnumerator SkillMagic15(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The full clip is registered first so the sub-clip below can be cut from it.
			Script_Functions.objAddClipAnim(Attacker, "w19at00001");
			Script_Functions.objAddClipAnim(Attacker, "w19at00001", "w19at00001_1", 0, 6, false);
			Script_Functions.objSetAnimation(Attacker, "w19at00001_1", WrapMode.ClampForever, 0.1f * fAnimRate);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act002", 1.0f, false);
			// Clip time is read from prefabobject after the new clip is set, scaled by fAnimRate,
			// and passed as 60ths of a second; 0.5 s gives 30.
			float fAttackTime = Script_Functions.objGetAnimaTime(Attacker.prefabobject) * fAnimRate;
			Script_Functions.objSetAnimaSpeed(Attacker.prefabobject, (int)(fAttackTime * 60));
			// Stun is in milliseconds; 800 ms at rate 1 waits 0.9 s including the 0.1 s margin.
			yield return new WaitForSeconds((float)pMagicData.uStunAttacker * fAnimRate/ 1000.0f + 0.1f);
			// Idle is restored only if the sub-clip is still current, so a newer animation is not
			// overridden.
			if(Script_Functions.objGetAnimationName(Attacker) == "w19at00001_1")
			{
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f * fAnimRate);
			}
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}

		//治疗术命中
		protected IEnumerator SkillHit15(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// Random jitter of ±0.3 on x and y around the hurt point.
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else 
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017u, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			
			// The impact effect is attached to the defender's view object so it follows the
			// defender.
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			yield break;
		}

		//力劈华山（第六场景法术）
		protected IEnumerator SkillCast16(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}
		/// <summary>
		/// Same flow as SkillMagic15, using frames 7–14 and a zero-length transition into the
		/// sub-clip.
		/// </summary>
		protected IEnumerator SkillMagic16(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objAddClipAnim(Attacker, "w19at00001");
			Script_Functions.objAddClipAnim(Attacker, "w19at00001", "w19at00001_2", 7, 14, false);
			Script_Functions.objSetAnimation(Attacker, "w19at00001_2", WrapMode.ClampForever, 0.0f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act003", 1.0f, false);
			float fAttackTime = Script_Functions.objGetAnimaTime(Attacker.prefabobject) * fAnimRate;
			Script_Functions.objSetAnimaSpeed(Attacker.prefabobject, (int)(fAttackTime * 60));
			yield return new WaitForSeconds((float)pMagicData.uStunAttacker * fAnimRate / 1000.0f + 0.1f);
			if(Script_Functions.objGetAnimationName(Attacker) == "w19at00001_2")
			{
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f * fAnimRate);
			}
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}

		//力劈华山命中
		protected IEnumerator SkillHit16(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// Impact handling matches SkillHit15: jittered hurt point, flash, and effect attached
			// to the defender.
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else 
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017u, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			yield break;
		}

		//后发制人（第七场景法术）
		protected IEnumerator SkillCast17(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Same flow as SkillMagic16, using frames 15–21; the sound is started before the clip is
		/// set.
		/// </summary>
		protected IEnumerator SkillMagic17(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objAddClipAnim(Attacker, "w19at00001");
			Script_Functions.objAddClipAnim(Attacker, "w19at00001", "w19at00001_3", 15, 21, false);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act004", 1.0f, false);
			Script_Functions.objSetAnimation(Attacker, "w19at00001_3", WrapMode.ClampForever, 0.0f);
			float fAttackTime = Script_Functions.objGetAnimaTime(Attacker.prefabobject) * fAnimRate;
			// The extra 1.2 factor raises the passed value; a 0.5 s clip gives 36 instead of 30.
			Script_Functions.objSetAnimaSpeed(Attacker.prefabobject, (int)(fAttackTime * 60 * 1.2f));
			yield return new WaitForSeconds((float)pMagicData.uStunAttacker * fAnimRate / 1000.0f + 0.1f);
			if(Script_Functions.objGetAnimationName(Attacker) == "w19at00001_3")
			{
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f * fAnimRate);
			}
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}

		//后发制人命中
		protected IEnumerator SkillHit17(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// Impact handling matches SkillHit15 and SkillHit16.
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else 
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
				
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017u, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objPlaySoundEffect(Obj1, "hit002");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			yield break;
		}

		//蜜蜂骚扰（第八场景法术）
		protected IEnumerator SkillCast50(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}
		/// <summary>
		/// Places a tinted effect on the defender instead of animating the attacker; the attacker
		/// is set back to idle after 0.3 s without checking the current clip.
		/// </summary>
		protected IEnumerator SkillMagic50(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			// Effect spawned 1.5 below the defender's view object, then parented to it further
			// down so it stays with the defender.
			GameObject eff = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 706007u, Defender.NPCObjectView.gameObject, new Vector3(0.0f, -1.5f, 0.0f), false);
			Script_Functions.objTranslateTo(eff, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(eff, 30);
			// Green tint; SkillMagic51 and SkillMagic52 use the same effect with other colors.
			Script_Functions.objSetColor(eff, new Color(0.0f, 1.0f, 0.0f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.3f);
			Script_Functions.objPlaySoundEffect(eff, "cg027");
			Script_Functions.objSetLife(eff, 40);
			Script_Functions.objAddChild(eff, Defender.NPCObjectView.gameObject, 3);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			yield break;
		}

		/// <summary>
		/// No hit visuals; all feedback for this skill comes from SkillMagic50.
		/// </summary>
		protected IEnumerator SkillHit50(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			yield break;
		}

		//毒  （第九场景法术）
		protected IEnumerator SkillCast51(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}
		/// <summary>
		/// Identical to SkillMagic50 apart from a blue-leaning tint of (0, 0.5, 1).
		/// </summary>
		protected IEnumerator SkillMagic51(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			GameObject eff = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 706007u, Defender.NPCObjectView.gameObject, new Vector3(0.0f, -1.5f, 0.0f), false);
			Script_Functions.objTranslateTo(eff, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(eff, 30);
			Script_Functions.objSetColor(eff, new Color(0.0f, 0.5f, 1.0f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.3f);
			Script_Functions.objPlaySoundEffect(eff, "cg027");
			Script_Functions.objSetLife(eff, 40);
			Script_Functions.objAddChild(eff, Defender.NPCObjectView.gameObject, 3);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			yield break;
		}

		//毒 命中
		protected IEnumerator SkillHit51(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// No hit visuals; the effect is shown in SkillMagic51.
			yield break;
		}

		//疾  （第九场景法术）
		protected IEnumerator SkillCast52(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield break;
		}
		/// <summary>
		/// Identical to SkillMagic50 apart from a yellow tint.
		/// </summary>
		protected IEnumerator SkillMagic52(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			GameObject eff = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 706007u, Defender.NPCObjectView.gameObject, new Vector3(0.0f, -1.5f, 0.0f), false);
			Script_Functions.objTranslateTo(eff, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(eff, 30);
			Script_Functions.objSetColor(eff, new Color(1.0f, 1.0f, 0.0f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.3f);
			Script_Functions.objPlaySoundEffect(eff, "cg027");
			Script_Functions.objSetLife(eff, 40);
			Script_Functions.objAddChild(eff, Defender.NPCObjectView.gameObject, 3);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			yield break;
		}

		//疾 命中
		protected IEnumerator SkillHit52(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// No hit visuals; the effect is shown in SkillMagic52.
			yield break;
		}

		#endregion

		#region Floating Book

		//绯红羽翼
		protected IEnumerator OpenBook206(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, float angle)
		{
			// Avatars spawn the weapon at the right-hand tag; other characters fall back to the
			// hurt tag.
			Vector3 Position = Vector3.zero;
			if(Attacker.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_PC.TAGRHAND);
			else 
				Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGHURT);
			float time = 0.3f;
			// The model comes from the attacker's weapon ids; the code below expects child 1 to
			// exist and child 0 to have at least two children, or GetChild fails.
			GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, Attacker.AvatarRoot.GetWaponIds(), Position);
			// Swings the object toward a point shifted along x by angle × 0.3, with 4 × time (1.2)
			// and time (0.3) passed as the motion's timing arguments.
			Script_Functions.objSetMoveToSHM(Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + Vector3.right * angle * 0.3f, 4.0f * time, 1, time);
			ObjAttachTo.transform.rotation = Quaternion.Euler(0, 90, 90);
			yield return new WaitForSeconds(time);
			// After the 0.3 s move, child 1 is removed before the two halves under child 0 are
			// opened.
			Object.Destroy(ObjAttachTo.transform.GetChild(1).gameObject);
			Transform child0 = ObjAttachTo.transform.GetChild(0).GetChild(0);
			Transform child1 = ObjAttachTo.transform.GetChild(0).GetChild(1);
			float ft = Time.time;
			time = 0.3f;
			// Over 0.3 s the halves turn in opposite directions about y in proportion to elapsed
			// time; halfway (0.15 s) each is at 40.5 degrees, heading to 81.
			while(Time.time < ft + time)
			{
				child0.localEulerAngles = ((Time.time - ft) / time) * 81.0f * Vector3.down;
				child1.localEulerAngles = ((Time.time - ft) / time) * 81.0f * Vector3.up;
				// Yielding null updates the angles once per frame.
				yield return null;
			}
			yield return new WaitForSeconds(0.5f);
			// The shader is swapped to an alpha-blend one before the fade from 255 to 0 starts, so
			// the fade has a blended material to act on.
			Script_Functions.objSetShader(ObjAttachTo, "FY/DiffuseAlphaBlend");
			Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 255, 0, 30u, 0u);
			yield break;
		}
		#endregion
	}
}
