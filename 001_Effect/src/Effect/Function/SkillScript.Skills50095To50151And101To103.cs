/*
 * Coroutines that script the animation, sound and effect sequences for skills 50095, 50112, 50113,
 * 50150, 50151, 101, 102 and 103. Most skills pair a SkillMagic method with a SkillHit method. The
 * SkillMagic method drives the attacker's animation and spawns effects around the attacker. The
 * SkillHit method places effects at the defender's hurt tag or relative to a character. Timing
 * comes only from yielded WaitForSeconds, so each step runs when whoever iterates the IEnumerator
 * resumes it. All spawned objects are parented under objMehaviour.transform, and every effect,
 * sound and animation change goes through Script_Functions.
 */
using System;
using System.Collections;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Finds the defender's hurt position, then spawns a single effect there with a hit sound;
		/// it finishes on the first step without waiting.
		/// </summary>
		protected IEnumerator SkillHit50095(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Starts at zero and is filled through the ref argument of objGetTagPosition.
			Vector3 Position = Vector3.zero;
			// Avatars and other NPC types index their model tags with different enums, so the hurt
			// tag is chosen from the defender's type.
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503u, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
			// Offsets the effect by Vector3.back * 5 relative to the main camera object.
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			yield break;
		}

		/// <summary>
		/// Splits at002 into a wind-up and a release clip, then shows a charge effect on the
		/// attacker and fires three traced projectiles at the defender; the waits add up to 0.9 s
		/// before the attacker returns to idle.
		/// </summary>
		protected IEnumerator SkillMagic50112(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// angleEx is +1 only when the attacker's angle is exactly 90, otherwise -1; it mirrors
			// x offsets and x scales so effects sit on the facing side, e.g. Obj11's offset x is
			// 0.4 at angle 90 and -0.4 at any other angle.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if (Angle == 90f)
			{
				// Multiplying by 1 leaves angleEx at 1.
				angleEx *= 1f;
			}
			else
			{
				angleEx *= -1f;
			}
			// Empty anchor object whose life is set to zero at the very end of the sequence.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			// The 0u/5u and 6u/10u arguments cut at002 into two non-overlapping parts, so the
			// wind-up pose can hold for the 0.5 s wait before the second part plays.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0u, 5u, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			// Charge effect attached at the attacker's origin; it is scaled up threefold, faded
			// out and given a life of 60.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700415u, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetScale(Obj2, new Vector3(3f, 3f, 3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20u, 30u);
			Script_Functions.objSetLife(Obj2, 60u);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6u, 10u, false);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mos034", 1f, false);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg003", 1f, false);
			yield return new WaitForSeconds(0.1f);
			// The last argument is true here and false for the charge effect above.
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705033u, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.4f, 0.6f, 0f), true);
			Script_Functions.objSetScale(Obj11, new Vector3(0.3f, 0.6f, 0.6f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 20u, 20u);
			// Three copies of the same effect at slightly different offsets; each later gets a
			// trace toward the defender.
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705032u, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0f), true);
			// x scale uses angleEx to mirror with facing; this first copy also has z scale -1, the
			// other two +1.
			Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, -1f));
			GameObject ObjAttachTo2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705032u, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.6f, 0.7f, 0f), true);
			Script_Functions.objSetScale(ObjAttachTo2, new Vector3(angleEx * 1f, 1f, 1f));
			GameObject ObjAttachTo3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705032u, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.6f, 0f), true);
			Script_Functions.objSetScale(ObjAttachTo3, new Vector3(angleEx * 1f, 1f, 1f));
			yield return new WaitForSeconds(0.1f);
			// The cast to float avoids integer division: a speed parameter of 90 gives 1.5, not 1.
			float speed = (float)pMagicData.GetParam_SingleShoot_Speed() / 60f;
			// Each projectile is traced to the hurt tag on the defender's prefab object at the
			// same speed and with the same 0.2 argument.
			Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true);
			Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo2, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true);
			Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo3, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true);
			// Gives the projectiles time to leave before the attacker goes back to idle and the
			// anchor is cleared.
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0u);
			yield break;
		}

		/// <summary>
		/// Spawns two effects at once at the defender's hurt position, then a third 0.1 s later.
		/// </summary>
		protected IEnumerator SkillHit50112(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			// The first effect carries the hit sound; the second is scaled to 2 and faded.
			GameObject Obj21 = Script_Functions.objCreateObject(objMehaviour.transform, 700017u, Position);
			Script_Functions.objPlaySoundEffect(Obj21, "hit002", 1f, false);
			Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 5f);
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 705034u, Position);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20u, 20u);
			yield return new WaitForSeconds(0.1f);
			GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 705033u, Position);
			Script_Functions.objSetScale(Obj11, new Vector3(1.9f, 1.9f, 1.9f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 20u, 20u);
			// Uses Vector3.forward * 5, the opposite direction to the two earlier effects in this
			// method.
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			yield break;
		}

		/// <summary>
		/// Freezes the attacker on at001 for 0.5 s, resumes it, then drops three randomly placed
		/// effects behind the attacker 0.1 s apart; the attacker is checked for death at the start
		/// and again after spawning.
		/// </summary>
		protected IEnumerator SkillMagic50113(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject _gameObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if (Angle == 90f)
			{
				angleEx *= 1f;
			}
			else
			{
				angleEx *= -1f;
			}
			// A dead attacker gets no animation or effects; the method returns right after
			// creating the anchor.
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// Speed 0 holds the at001 pose until objResetAnimationSpeed runs after the 0.5 s wait.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			GameObject Obj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426u, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetScale(Obj, new Vector3(3f, 3f, 3f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj, 255, 0, 20u, 30u);
			Script_Functions.objSetLife(Obj, 60u);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act000", 1f, false);
			// -angleEx puts the effect on the side opposite the facing; with angleEx 1 the x
			// offset falls between -1.3 and -1.8.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705306u, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * UnityEngine.Random.Range(1.3f, 1.8f), UnityEngine.Random.Range(-0.5f, -1.5f), 0f), false);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 3f);
			Script_Functions.objSetScale(Obj2, new Vector3(2f, 2f, 2f));
			// Same fade and life of 180 for all three copies; only the offsets differ.
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20u, 150u);
			Script_Functions.objSetLife(Obj2, 180u);
			yield return new WaitForSeconds(0.1f);
			// Each copy draws x from a different band (1.3–1.8, 1–1.5, 1.5–2) so the three rarely
			// overlap.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705306u, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * UnityEngine.Random.Range(1f, 1.5f), UnityEngine.Random.Range(-0.5f, -1.5f), 0f), false);
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 3f);
			Script_Functions.objSetScale(Obj3, new Vector3(2f, 2f, 2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20u, 150u);
			Script_Functions.objSetLife(Obj3, 180u);
			yield return new WaitForSeconds(0.1f);
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705306u, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * UnityEngine.Random.Range(1.5f, 2f), UnityEngine.Random.Range(-0.5f, -1.5f), 0f), false);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 3f);
			Script_Functions.objSetScale(Obj4, new Vector3(2f, 2f, 2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20u, 150u);
			Script_Functions.objSetLife(Obj4, 180u);
			// If the attacker died while effects were spawning, the idle animation and anchor
			// cleanup are skipped; the spawned effects keep their own life values.
			if (Attacker.IsDead())
			{
				yield break;
			}
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(_gameObject, 0u);
			yield break;
		}

		/// <summary>
		/// Skill 50113 has no hit effect; the coroutine ends on its first step.
		/// </summary>
		protected IEnumerator SkillHit50113(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield break;
		}

		/// <summary>
		/// Animation and sound only: at002 is split into two parts 0.2 s apart, and idle follows
		/// 0.5 s later if the attacker is still alive.
		/// </summary>
		protected IEnumerator SkillMagic50150(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject _gameObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Returns before any animation if the attacker is already dead.
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0u, 5u, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6u, 10u, false);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act007", 1f, false);
			yield return new WaitForSeconds(0.5f);
			// A death during the wait leaves the attacker's animation and the anchor as they are.
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(_gameObject, 0u);
			yield break;
		}

		/// <summary>
		/// Same effect id and hit sound as skill 50095's hit, placed at the defender's hurt tag.
		/// </summary>
		protected IEnumerator SkillHit50150(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503u, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			yield break;
		}

		/// <summary>
		/// Splits at001 into frame ranges 0–4 and 5–6; the second part runs at animation speed 10
		/// with a sound, and idle follows 0.3 s later.
		/// </summary>
		protected IEnumerator SkillMagic50151(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject _gameObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0u, 4u, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5u, 6u, false);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			// Unlike the freezing skills, this raises the speed instead of zeroing it, and this
			// method makes no objResetAnimationSpeed call afterwards.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd024", 1f, false);
			yield return new WaitForSeconds(0.3f);
			// A death during the wait skips the idle animation and the anchor cleanup.
			if (Attacker.IsDead())
			{
				yield break;
			}
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(_gameObject, 0u);
			yield break;
		}

		/// <summary>
		/// Spawns one effect with a hit sound at the defender's hurt position, using the tag enum
		/// that matches the defender's type.
		/// </summary>
		protected IEnumerator SkillHit50151(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020u, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			yield break;
		}

		/// <summary>
		/// The Cast coroutines for 101, 102 and 103 do nothing and finish on the first step.
		/// </summary>
		protected IEnumerator SkillCast101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Hides the weapon and shows the const display, holds w02at00005 frozen for 0.3 s, then
		/// plays two parts of w02at0005 with a sound each; after 0.4 s more the displays are
		/// swapped back and idle resumes, 0.9 s in all.
		/// </summary>
		protected IEnumerator SkillMagic101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The anchor gets a life of 180 and, unlike the 50xxx skills, is not set to zero at
			// the end.
			Script_Functions.objSetLife(Obj, 180u);
			Script_Functions.objSetWeaponDisplay(Attacker, false);
			Script_Functions.objSetConstDisplay(Attacker, true);
			Script_Functions.objSetAnimation(Attacker, "w02at00005", WrapMode.ClampForever, 0.3f);
			// Speed 0 holds the first pose until objResetAnimationSpeed runs after the 0.3 s wait.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objAddClipAnim(Attacker, "w02at0005", "w02at0005_1", 0u, 6u, false);
			Script_Functions.objSetAnimation(Attacker, "w02at0005_1", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act004", 1f, false);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			// The second part covers the range 7–12, continuing right after the first part's 0–6.
			Script_Functions.objAddClipAnim(Attacker, "w02at0005", "w02at0005_2", 7u, 12u, false);
			Script_Functions.objSetAnimation(Attacker, "w02at0005_2", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act004", 1f, false);
			yield return new WaitForSeconds(0.4f);
			// Reverses the two display calls from the start, so the weapon is visible again before
			// idle.
			Script_Functions.objSetConstDisplay(Attacker, false);
			Script_Functions.objSetWeaponDisplay(Attacker, true);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			yield break;
		}

		/// <summary>
		/// Places two copies of the same effect just below the defender, offset by angleEx; both
		/// grow from scale 1 to 1.8, and the second is drawn with an additive shader.
		/// </summary>
		protected IEnumerator SkillHit101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if (Angle == 90f)
			{
				angleEx *= 1f;
			}
			else
			{
				angleEx *= -1f;
			}
			// x offset is angleEx * -0.2, so with angleEx 1 the effect sits 0.2 to the left of the
			// defender and 1.5 below.
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700101u, Defender.NPCObjectView.gameObject, new Vector3(angleEx * -0.2f, -1.5f, 0f), false);
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetLife(Obj11, 60u);
			Script_Functions.objSetScaleFade(objMehaviour, Obj11, new Vector3(1f, 1f, 1f), new Vector3(1.8f, 1.8f, 1.8f), 5u, 0u);
			Script_Functions.objPlaySoundEffect(Obj11, "ctm000", 1f, false);
			GameObject Obj11_ = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700101u, Defender.NPCObjectView.gameObject, new Vector3(angleEx * -0.2f, -1.5f, 0f), false);
			Script_Functions.objTranslateTo(Obj11_, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetLife(Obj11_, 60u);
			Script_Functions.objSetScaleFade(objMehaviour, Obj11_, new Vector3(1f, 1f, 1f), new Vector3(1.8f, 1.8f, 1.8f), 5u, 0u);
			Script_Functions.objPlaySoundEffect(Obj11, "ctm000", 1f, false);
			Script_Functions.objSetShader(Obj11_, "Particles/Additive");
			// After 0.2 s the defender flashes red and both effects are set back to scale 1.
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2f, 1, 0.5f, 0f);
			Script_Functions.objSetScale(Obj11, new Vector3(1f, 1f, 1f));
			Script_Functions.objSetScale(Obj11_, new Vector3(1f, 1f, 1f));
			// Applies the additive shader again to the second copy after its rescale.
			Script_Functions.objSetShader(Obj11_, "Particles/Additive");
			yield break;
		}

		protected IEnumerator SkillCast102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Plays the mu animation for 0.5 s and then returns to idle; the anchor keeps its life of
		/// 180.
		/// </summary>
		protected IEnumerator SkillMagic102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180u);
			Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.1f);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			yield break;
		}

		/// <summary>
		/// The effect is placed one unit below the attacker, not the defender, while the flash is
		/// applied to the defender.
		/// </summary>
		protected IEnumerator SkillHit102(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700102u, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj1, "cg035", 1f, false);
			yield break;
		}

		protected IEnumerator SkillCast103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

		/// <summary>
		/// Same pattern as skill 101's magic: the weapon is hidden, w02at00006 is frozen for 0.2 s,
		/// then frames 0–4 of w02at0006 play with a zero crossfade, and after 0.5 s the displays
		/// are restored and idle resumes.
		/// </summary>
		protected IEnumerator SkillMagic103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The displays are toggled before the anchor is created, the reverse of skill 101's
			// order.
			Script_Functions.objSetWeaponDisplay(Attacker, false);
			Script_Functions.objSetConstDisplay(Attacker, true);
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180u);
			Script_Functions.objSetAnimation(Attacker, "w02at00006", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objAddClipAnim(Attacker, "w02at0006", "w02at0006_2", 0u, 4u, false);
			Script_Functions.objSetAnimation(Attacker, "w02at0006_2", WrapMode.ClampForever, 0f);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetConstDisplay(Attacker, false);
			Script_Functions.objSetWeaponDisplay(Attacker, true);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			yield break;
		}

		/// <summary>
		/// Matches skill 102's hit apart from the effect id, the sound and a non-uniform scale that
		/// stretches the effect taller (y 2.5 against 1.8).
		/// </summary>
		protected IEnumerator SkillHit103(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700103u, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 2.5f, 1.8f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj1, "cg009", 1f, false);
			yield break;
		}
	}
}
