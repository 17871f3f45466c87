/*
 * Skill effects for skill numbers 201 to 205, plus an empty cast step for 206, written as
 * Unity-style iterator coroutines that do nothing until something steps them. Each skill has up to
 * three steps. The Cast step only yields once. The Magic step plays the attacker's animation
 * clips, sword trails, sounds and effect objects on a fixed timeline paced by WaitForSeconds. The
 * Hit step spawns an impact effect at the defender's hurt tag. Every spawned object is parented
 * under objMehaviour.transform, placed with Script_Functions helpers and mirrored by the
 * attacker's facing. The methods share GData timing and loaders and Camera.mainCamera.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Oblefen;
using Oblefen.Defines;
using Solleren;
using Solleren.Characters;
using Solleren.Utils;
using GameData = Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{

		/// <summary>
		/// Uses one swing animation, split into sub-clips by frame range (0-5, 6-11, 12-20), with
		/// two hand trails and two effect objects. The waits add up to 0.95 seconds before the
		/// attacker returns to idle.
		/// </summary>
		protected IEnumerator SkillMagic201(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 300);

			// Facing is tested with an exact float compare, so only a returned angle of exactly 90
			// gives angleEx = 0.9. Any other angle gives -0.9, which mirrors every offset and
			// scale derived from it.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;
			if (Angle == 90) { angleEx *= 0.9f; }
			else { angleEx *= -0.9f; }
			// The full clip is set first so objAddClipAnim has a source clip to cut the sub-clip
			// from; the sub-clip then replaces it with a 0.1 blend.
			Script_Functions.objSetAnimation(Attacker, "w03at00010", WrapMode.Loop);
			Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_1", 0, 5);
			Script_Functions.objSetAnimation(Attacker, "w03at00010_1", WrapMode.Loop, 0.1f);
			// The sub-clip is sped up to 30 for the 0.15 s wind-up, then dropped to 10 for the
			// following strikes.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
			
			yield return new WaitForSeconds(0.15f);
			Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_2", 6, 11);
			Script_Functions.objSetAnimation(Attacker, "w03at00010_2", WrapMode.Loop, 0.05f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			// This material is used only by the left-hand trail; the right-hand trail below asks
			// the loader for the same ids again.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790030");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 0.8f, 0.0f, 0.8f, true, 0, useMaterial, Vector3.down);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd037", 1.0f, false);
			yield return new WaitForSeconds(0.2f);
			// With angleEx = 0.9 the offset is x = -1.08 and the scale x is also -1.08; with -0.9
			// both become +1.08, so position and flip stay on the same side.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700201, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 1.2f, 0.7f, -0.4f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(-angleEx * 1.2f, 1.2f, 1.2f));
			Script_Functions.objSetLife(Obj1, 55);
			Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_3", 12, 20);
			Script_Functions.objSetAnimation(Attacker, "w03at00010_3", WrapMode.Loop, 0.001f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			// The trail returned here is kept in TempObj02 so both hand trails can be detached
			// together at the end.
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0.0f, 0.8f, true, 0, GData.dataLoadManager.LoadSlashMaterial(790030, "790030"), Vector3.down);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht025", 1.0f, false);

			yield return new WaitForSeconds(0.05f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg039", 1.0f, false);
			yield return new WaitForSeconds(0.05f);
			// Unlike Obj1, the scale x here uses +angleEx while the offset uses -angleEx: at 90
			// degrees the offset is x = -2.07 and the scale x is +5.4.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700202, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.3f, 0.7f, -2.6f), false);
			Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 6.0f, 6.0f, 6.0f));
			// This second objSetLife call on the holder replaces the 300 set at the start.
			Script_Functions.objSetLife(Obj, 168);
			yield return new WaitForSeconds(0.5f);
			// Trails are detached only after the 0.5 s wait, so they keep drawing through the last
			// strike.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Default, 0.13f);



		}
		/// <summary>
		/// Runs once per hit and finishes in a single step: it jitters the spawn point by up to 0.2
		/// in x and y, flashes the defender and plays the hit sound.
		/// </summary>
		protected IEnumerator SkillHit201(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			// The jitter is drawn again on each call, so repeated hits on one target do not land
			// on the same spot.
			float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
			float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs use separate tag index sets, so the hurt tag must come from
			// the enum that matches Defender.type.
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
			// Pushes the effect toward the camera, likely to keep it drawn in front of the
			// defender.
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield return null;



		}
		/// <summary>
		/// Skill 202 needs no cast-time effect; the single yield only lets the caller step the
		/// iterator.
		/// </summary>
		protected IEnumerator SkillCast202(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// A dash attack: while the attacker is auto-moving, an afterimage and a trail effect are
		/// spawned every 0.04 s of game time. Attack attribute 8 is switched off for the length of
		/// the dash.
		/// </summary>
		protected IEnumerator SkillMagic202(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			Script_Functions.objSetAnimation(Attacker, "w03at00007", WrapMode.Loop, 0.02f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 15);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790030");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.5f, 1.5f, 1.5f, true, 0, useMaterial, Vector3.down);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd038", 1.0f, false);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht032", 1.0f, false);
			

			// This call and the restoring call after the loop must stay paired; a return or yield
			// break added inside the loops would skip the restore.
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0); // 공격권 차단
			// The single baseline is shared by both loops below and is never reset between them.
			float time = GData.gameMainTotalTime;
			// Waits at most 0.2 s for the movement to begin and exits early once it does. If it
			// never starts, the second loop is skipped entirely.
			while (!Attacker.IsAutoMove() && GData.gameMainTotalTime < time + 0.2f)
				yield return null;
			// The loop ends when the movement stops or m_nAnim becomes 0.
			while (Attacker.IsAutoMove() && Attacker.m_nAnim != 0)
			{
				if (GData.gameMainTotalTime < time + 0.04f)
				{
					yield return null;
					continue;
				}
				// Advancing the baseline by a fixed step, instead of resetting it to the current
				// time, keeps the spawn rate steady. A slow frame therefore spawns several copies
				// without yielding. For example, if movement starts 0.1 s after the baseline, the
				// checks against 0.04 and 0.08 both pass in the first frame, giving two copies,
				// and then 0.1 < 0.12 yields.
				time += 0.04f;
				Vector3 pos;
				// A negative localScale.x is read as facing left, so the effect is offset 0.6 to
				// that side and raised by 0.4.
				if (Attacker.NPCObjectView.gameObject.transform.localScale.x < 0)
				{
					pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.left * 0.6f;
				}
				else
				{
					pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.right * 0.6f;
				}
				GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);

				// The effect's x scale is flipped to match the attacker's facing.
				if (Attacker.NPCObjectView.gameObject.transform.localScale.x > 0)
				{
					Script_Functions.objSetScale(Obj1, new Vector3(2.0f, 2.0f, 2.0f));
				}
				else
				{
					Script_Functions.objSetScale(Obj1, new Vector3(-2.0f, 2.0f, 2.0f));
				}

				Script_Functions.objSetAnimaSpeed(Obj1, 30);
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 15);
				// Each pass clones the attacker and turns the clone into a fading, blue-tinted
				// ghost. Color values above 1 are passed through as given.
				GameObject Obj2 = Script_Functions.CloneObject(objMehaviour.transform, Attacker);
				Script_Functions.objSetShader(Obj2, "FY/DiffuseAlphaBlend");
				Script_Functions.objSetMixerLevel(Obj2, 128);
				Script_Functions.objSetColor(Obj2, new Color(2f, 2f, 6f));
				// The fade starts from the same 128 set as the mixer level just above, so the
				// ghost does not jump in brightness.
				Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 128, 0, 20, 15);
			}
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8); // 공격권 복귀
			

			yield return new WaitForSeconds(0.2f);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Default, 0.13f);

			// The holder has no life set earlier in this method, so it is released here with a
			// life of 0 after the trail is detached.
			Script_Functions.objSetLife(Obj, 0);
		}
		/// <summary>
		/// Same as SkillHit201, but with a smaller jitter range of ±0.1.
		/// </summary>
		protected IEnumerator SkillHit202(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
			float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0.0f));
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield return null;
		}
		/// <summary>
		/// Skill 203 has no cast-time effect.
		/// </summary>
		protected IEnumerator SkillCast203(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// Runs in four phases: a charge effect, then a slash that launches a growing and shrinking
		/// projectile along the attacker's forward direction, then three pairs of 701303 effects
		/// stepping outward behind the attacker 0.1 s apart. The waits total 0.95 s.
		/// </summary>
		protected IEnumerator SkillMagic203(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			float angleEx1 = 1.0f;
			float angleEx2 = 1.0f;
			// angleEx2 is -1 in both branches, so the charge effect's y offset is always -1.2.
			// Only angleEx (±1) and angleEx1 (±0.2) follow facing.
			if (Angle == 90) { angleEx *= 1f; angleEx1 *= 0.2f; angleEx2 *= -1f; }
			else { angleEx *= -1f; angleEx1 *= -0.2f; angleEx2 *= -1f; }
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 70);
			Script_Functions.objSetAnimation(Attacker, "w03at00011", WrapMode.Loop);
			Script_Functions.objAddClipAnim(Attacker, "w03at00011", "w03at00011_1", 0, 8);
			Script_Functions.objSetAnimation(Attacker, "w03at00011_1", WrapMode.Loop, 0.02f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 15);

			yield return new WaitForSeconds(0.2f);
			// TempObj203 is not touched again, so its lifetime depends on whatever
			// objCreateObjectRelative and its effect id set up.
			GameObject TempObj203 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700207, Attacker.NPCObjectView.gameObject, new Vector3(angleEx1, angleEx2 * 1.2f, -0.6f), false);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg014", 1.0f, false);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objAddClipAnim(Attacker, "w03at00011", "w03at00011_2", 9, 16);
			Script_Functions.objSetAnimation(Attacker, "w03at00011_2", WrapMode.Loop, 0.03f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790030");
			// The trail exists for only 0.1 s before it is detached at the projectile launch.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1f, 1f, 1f, true, 0, useMaterial, Vector3.down);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht022", 1.0f, false);
			// Offset x is -0.4 × angleEx, so the projectile starts on the side the attacker faces
			// away from and then moves along its own direction.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700206, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.4f, -0.5f, 0f), false);
			// These two scale fades run in sequence: 1.5 up to 10, then 10 down to 0. Both keep
			// the angleEx sign on x so the sprite stays mirrored while it grows and shrinks.
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx * 1.5f, 1.5f, 1.5f), new Vector3(angleEx * 10f, 10f, 10f), 15, 0);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx * 10f, 10f, 10f), new Vector3(angleEx * 0f, 0f, 0f), 15, 25);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4);
			// The direction is the attacker's rotation applied to Vector3.forward; the added zero
			// vector leaves it unchanged.
			Script_Functions.objSetMoveDir(Attacker, Defender, Obj1, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0f, 0f, 0f), 10, false);
			Script_Functions.objSetAnimaSpeed(Obj1, 50);
			Script_Functions.objDetach(TempObj01);

			yield return new WaitForSeconds(0.15f);
			// Each pair puts one object at y = 1.0 pushed toward the back and one at y = 2.0
			// pushed forward relative to the camera. Later pairs move further out along x:
			// -1.0/-1.2, then -2.2/-2.4, then -3.4/-3.6, all times angleEx.
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, 1.0f, 0), false);
			Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(Obj11, 20);
			GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.2f, 2.0f, 0), false);
			Script_Functions.objSetScale(Obj111, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj111, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetAnimaSpeed(Obj111, 20);
			
			yield return new WaitForSeconds(0.1f);
			GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.2f, 1.0f, 0), false);
			Script_Functions.objSetScale(Obj12, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(Obj12, 20);
			GameObject Obj112 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.4f, 2.0f, 0), false);
			Script_Functions.objSetScale(Obj112, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj112, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetAnimaSpeed(Obj112, 20);
			
			yield return new WaitForSeconds(0.1f);
			GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -3.4f, 1.0f, 0), false);
			Script_Functions.objSetScale(Obj13, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(Obj13, 20);
			GameObject Obj113 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -3.6f, 2.0f, 0), false);
			Script_Functions.objSetScale(Obj113, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(Obj113, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetAnimaSpeed(Obj113, 20);
			Script_Functions.objDetach(TempObj01);
			// The idle blend starts right after the last pair spawns; the 701303 effects are left
			// to finish on their own.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Default, 0.13f);



		}
		/// <summary>
		/// Same structure as SkillHit202, but with effect 700310, a flash count of 3 instead of 2,
		/// and the hit001 sound.
		/// </summary>
		protected IEnumerator SkillHit203(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
			float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0.0f));



			// The flash uses count 3 here, against 2 in the 201, 202 and 204 hit steps, with the
			// other arguments unchanged.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield return null;
		}

		/// <summary>
		/// Skill 204 has no cast-time effect.
		/// </summary>
		protected IEnumerator SkillCast204(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// A two-handed spin: two wind-up sub-clips, then the w03at00006 animation held with
		/// ClampForever for 1.1 s while both hand trails and two effects play, then a loop of
		/// frames 0-6 for 0.5 s before idle. Total time is 1.85 s.
		/// </summary>
		protected IEnumerator SkillMagic204(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 300);

			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// The full clip is set first so it is available as the source for the sub-clips cut
			// from frames 0-4 and 5-8.
			Script_Functions.objSetAnimation(Attacker, "w03at00005", WrapMode.Loop, 0.1f);
			Script_Functions.objAddClipAnim(Attacker, "w03at00005", "w03at00005_1", 0, 4);
			Script_Functions.objSetAnimation(Attacker, "w03at00005_1", WrapMode.Loop);
			yield return new WaitForSeconds(0.15f);
			Script_Functions.objAddClipAnim(Attacker, "w03at00005", "w03at00005_2", 5, 8);
			Script_Functions.objSetAnimation(Attacker, "w03at00005_2", WrapMode.Loop);
			yield return new WaitForSeconds(0.1f);
			// ClampForever holds the last frame, so the pose stays put for the whole 1.1 s wait.
			Script_Functions.objSetAnimation(Attacker, "w03at00006", WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd040", 1.0f, false);
			// Unlike the other skills in this file, the string argument here differs from the
			// numeric id; both hand trails share this one material.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790031");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1f, 1f, 0.2f, true, 0, useMaterial, Vector3.down);
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 1f, 1f, 0.2f, true, 0, useMaterial, Vector3.down);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700208, Attacker.NPCObjectView.gameObject, new Vector3(0f, -0.2f, 0f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(1f, 1.2f, 1f));
			Script_Functions.objSetLife(Obj1, 90);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 60);
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700209, Attacker.NPCObjectView.gameObject, new Vector3(0f, -0.3f, -0.2f), false);
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetScale(Obj2, new Vector3(2f, 2.4f, 2f));
			// Both trails are detached at the same moment the animation switches to its looping
			// sub-clip.
			yield return new WaitForSeconds(1.1f);
			Script_Functions.objSetAnimation(Attacker, "w03at00006", WrapMode.Loop);
			Script_Functions.objAddClipAnim(Attacker, "w03at00006", "w03at00006_1", 0, 6);
			Script_Functions.objSetAnimation(Attacker, "w03at00006_1", WrapMode.Loop, 0.1f);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			yield return new WaitForSeconds(0.5f);

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Default, 0.13f);



		}
		/// <summary>
		/// Identical to SkillHit201: ±0.2 jitter, effect 700020, flash count 2 and sound hit000.
		/// </summary>
		protected IEnumerator SkillHit204(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
			float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0.0f));




			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield return null;
		}
		/// <summary>
		/// Skill 205 has no cast-time effect.
		/// </summary>
		protected IEnumerator SkillCast205(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// Runs entirely in its first step: the sound, a holder with life 180, the scaled 700210
		/// effect behind the attacker and the defender flash all happen before the single yield.
		/// </summary>
		protected IEnumerator SkillMagic205(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg041", 1.0f, false);
			Script_Functions.objSetLife(Obj, 180);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700210, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.6f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 2.5f, 1.8f));
			// The defender is flashed here in the Magic step, while SkillHit205 does nothing.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0f);
			yield return null;
		}
		/// <summary>
		/// Skill 205 produces no per-hit effect.
		/// </summary>
		protected IEnumerator SkillHit205(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}
		/// <summary>
		/// Skill 206 has no cast-time effect.
		/// </summary>
		protected IEnumerator SkillCast206(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}
	}
}
