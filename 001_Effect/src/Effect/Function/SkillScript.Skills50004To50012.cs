/*
 * Coroutines that stage skills 50004 to 50012. Each SkillMagic coroutine drives the attacker's
 * animation clips, spawns and times effect objects and usually returns the attacker to the idle
 * loop. Each SkillHit coroutine spawns an impact effect, plays a sound and, for most skills,
 * flashes the defender. Every created object is parented under the SkillShell's transform, and
 * every hit effect is placed with an offset relative to the main camera. Waits use WaitForSeconds,
 * so timing follows scaled game time, and several of the longer coroutines check Attacker.IsDead()
 * to stop early.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	public partial class SkillScript 
	{
		/// <summary>
		/// Hit reaction for skill 50004. It runs entirely in the first step of the coroutine
		/// because it never waits, so every effect, sound and flash below starts in the same frame.
		/// </summary>
		protected IEnumerator SkillHit50004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
			// Position is filled through the ref argument by whichever tag lookup the defender's
			// type selects below.
			Vector3 Position = Vector3.zero;
            // Avatars and NPCs use separate tag index enums, so the hurt point must be looked up
            // with the enum that matches the defender's type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                 Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            // The effect is given a start scale of 0.5 and an end scale of 2.5 on every axis, with
            // 5 as the final argument. Skills 50006, 50007, 50010 and 50011 pass an end scale of
            // 1.0 instead.
            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(2.5f, 2.5f, 2.5f), 5);
            // Every SkillHit in this group uses the same offset of Vector3.back * 5 relative to
            // the main camera's object.
            Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            // The defender flashes white with 3.0 as the fourth argument. Skill 50012 is the only
            // hit here that passes 2.0 instead.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);

            // Both sounds are attached to the hit effect and started back to back, so they overlap
            // rather than play in sequence.
            Script_Functions.objPlaySoundEffect(Obj01, "sht004", 1.0f, false);
            Script_Functions.objPlaySoundEffect(Obj01, "stp001", 1.0f, false);
			
			yield break;
		}

		/// <summary>
		/// Splits clip at005 into three frame ranges (0–14, 15–27, 28–32) and plays them in order
		/// with 0.2 crossfades. The sword slash runs during the middle range. Timeline: segment one
		/// at 0 s, segment two and the slash at 0.2 s, detach at 0.5 s, segment three at 0.7 s, and
		/// idle at 1.2 s unless the attacker has died.
		/// </summary>
		protected IEnumerator SkillMagic50005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			// The empty holder gets a life of 120 and is not ended anywhere in this coroutine.
			GameObject Obj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj01, 120);
			// Each sub-clip is registered from at005 with objAddClipAnim just before
			// objSetAnimation plays it by its new name.
			Script_Functions.objSetAnimation(Attacker, "at005", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at005", "at005_1", 0, 14);
            Script_Functions.objSetAnimation(Attacker, "at005_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.2f);

            
            Script_Functions.objAddClipAnim(Attacker, "at005", "at005_2", 15, 27);
            Script_Functions.objSetAnimation(Attacker, "at005_2", WrapMode.ClampForever, 0.2f);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790020");

            // The slash is emitted from the attacker's TAGPOINT03 tag along Vector3.forward, using
            // the material loaded just above.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT03, 5.0f, 5.0f, 1.5f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.3f);
            // After 0.3 s of the slash, which is 0.5 s into the skill, the slash object is
            // detached from the attacker.
            Script_Functions.objDetach(TempObj01);
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at005", "at005_3", 28, 32);
            Script_Functions.objSetAnimation(Attacker, "at005_3", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.5f);
            // This is the only death check in this coroutine. It comes after all waits, so a dead
            // attacker is not put back into the idle loop.
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

			
			yield break;
		}

		protected IEnumerator SkillHit50005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(2.5f, 2.5f, 2.5f), 5);
            Script_Functions.objPlaySoundEffect(Obj01, "hit003", 1.0f, false);

            Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			
			yield break;
		}

		/// <summary>
		/// Builds three expanding rings of light clones around hitPosition. The ring angles always
		/// complete a full turn: 6 × 60°, 8 × 45° and 12 × 30° each equal 360°. Timeline: first
		/// effects at 0.3 s, template at 0.7 s, small ring and Obj03 at 0.9 s, middle ring at 1.2
		/// s, big ring at 1.5 s, and idle with the template removed at 4.0 s.
		/// </summary>
		protected IEnumerator SkillMagic50006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject Obj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The holder gets a life of 300 and is not ended later in this coroutine.
			Script_Functions.objSetLife(Obj01, 300);
			
			// The array lengths match the loop bounds below (6, 8, 12), so each loop writes one
			// entry per index without running past the end.
			Vector3[] SmallLight = new Vector3[6];
			Vector3[] MiddleLight = new Vector3[8];
			Vector3[] BigLighte = new Vector3[12];
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 60);
            yield return new WaitForSeconds(0.3f);			

            // Obj02 is created relative to the attacker's view object with a zero offset, moved 1
            // unit along Vector3.forward relative to the camera and scaled by 5.
            GameObject Obj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, 0.0f, 0.0f), false);
			Script_Functions.objTranslateTo(Obj02, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);
			Script_Functions.objSetScale(Obj02, new Vector3(5.0f, 5.0f, 5.0f));
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			// Obj02 gets a mixer fade from 255 to 0 with arguments 20 and 70, and a life of 80.
			// Obj05 below uses 20 and 50 with a life of 180.
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj02, 255, 0, 20, 70);
			Script_Functions.objSetLife(Obj02, 80);
			
            // The -0.3 z offset places Obj05 slightly off hitPosition along z before it is also
            // moved relative to the camera.
            GameObject Obj05 = Script_Functions.objCreateObject(objMehaviour.transform, 705002, hitPosition + new Vector3(0.0f, 0.0f, -0.3f));
			Script_Functions.objSetScale(Obj05, new Vector3(6.0f, 6.0f, 6.0f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj05, 255, 0, 20, 50);
			Script_Functions.objTranslateTo(Obj05, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 60);
			Script_Functions.objSetLife(Obj05, 180);

            yield return new WaitForSeconds(0.4f);

            // Obj01a is a template: it is deactivated straight away and only its clones are
            // positioned around the rings. It is given zero life after the final 2.5 s wait.
            GameObject Obj01a = Script_Functions.objCreateObject(objMehaviour.transform, 700443, hitPosition + new Vector3(0, 1, 0));
			Obj01a.SetActive(false);
			
            yield return new WaitForSeconds(0.2f);



            GameObject Obj03 = Script_Functions.objCreateObject(objMehaviour.transform, 700425, hitPosition + new Vector3(0, 1.8f, 0));
			Script_Functions.objTranslateTo(Obj03, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			Script_Functions.objSetScale(Obj03, new Vector3(6.0f, 6.0f, 6.0f));
			
			for(int i = 0; i < 6; i++)
			{
				// The second argument of objGetQuaternionVector3 grows per ring (1.0, 1.8, 2.6),
				// while the angle is i times the ring's step. For example, i = 3 in this loop
				// gives 180°.
				SmallLight[i] = Script_Functions.objGetQuaternionVector3(Obj01a, 1.0f, i * 60);
                GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj01a, SmallLight[i]);
				// Each clone is first moved 1.2 units up relative to itself, then 0.1 along
				// Vector3.back relative to the camera, the same offset Obj03 uses.
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up *  1.2f);
				Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);

			}
			
            yield return new WaitForSeconds(0.3f);
			
			for(int i = 0; i < 8; i++)
			{
				MiddleLight[i] = Script_Functions.objGetQuaternionVector3(Obj01a, 1.8f, i * 45);
                GameObject Temp =  Script_Functions.CloneObject(objMehaviour.transform, Obj01a, MiddleLight[i]);
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up *  1.2f);
				Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			}
			
            yield return new WaitForSeconds(0.3f);

			for(int i = 0; i < 12; i++)
			{
				BigLighte[i] = Script_Functions.objGetQuaternionVector3(Obj01a, 2.6f, i * 30);
                GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj01a, BigLighte[i]);
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up *  1.2f);
				Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
			}
			
			// The 2.5 s wait lets the last ring play before the attacker goes idle. No death check
			// is made before that.
			yield return new WaitForSeconds(2.5f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj01a, 0);
			yield break;
		}

		protected IEnumerator SkillHit50006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5);
            Script_Functions.objPlaySoundEffect(Obj01, "hit001", 1.0f, false);

            Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			
			yield break;
		}

		/// <summary>
		/// Plays at002 once at animation speed 60, then sets the idle loop after 0.6 s plus 0.1 s,
		/// which is 0.7 s in total.
		/// </summary>
		protected IEnumerator SkillMagic50007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.7f;
            // The comparison is exact: only an angle of exactly 90 keeps angleEx at 1.7, and any
            // other value, such as 89.9 or 270, makes it -1.7.
            if (Angle == 90f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }
            GameObject Obj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The holder gets a life of 120 and is not ended in this coroutine.
            Script_Functions.objSetLife(Obj01, 120);
			
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 60);

            yield return new WaitForSeconds(0.6f);

            yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			yield break;
		}

		protected IEnumerator SkillHit50007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
			Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5);
            Script_Functions.objPlaySoundEffect(Obj01, "hit001", 1.0f, false);

			Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			
			yield break;
		}

		/// <summary>
		/// Only starts at001, clamped on its last frame. Nothing in this coroutine returns the
		/// attacker to idle.
		/// </summary>
		protected IEnumerator SkillMagic50008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			
			yield break;
		}

		/// <summary>
		/// The hit effect is placed relative to the attacker's view object, 1 unit down, rather
		/// than at the defender's hurt tag. Defender is not used here.
		/// </summary>
		protected IEnumerator SkillHit50008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700305, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
			Script_Functions.objTranslateTo(Obj02, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			yield break;
		}

		/// <summary>
		/// Same pattern as skill 50008: the cast only starts at001, clamped, with no return to idle
		/// here.
		/// </summary>
		protected IEnumerator SkillMagic50009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			yield break;
		}

		/// <summary>
		/// Mirrors SkillHit50008 with a different effect argument: spawned 1 unit below the
		/// attacker's view object and offset relative to the camera.
		/// </summary>
		protected IEnumerator SkillHit50009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700307, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
			Script_Functions.objTranslateTo(Obj02, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			yield break;
		}

		/// <summary>
		/// Fires a tracking projectile from the attacker's weapon bone at the defender. at001 is
		/// split into frames 0–4 (wind-up, 0.3 s) and 5–6 (release), the projectile and trail are
		/// spawned on release, and idle is set 0.6 s after start unless the attacker has died.
		/// </summary>
		protected IEnumerator SkillMagic50010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject Obj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;
            // The sign of angleEx picks the side for the spawn offset. Facing exactly 90 gives +1,
            // so the projectile starts 0.5 units toward +x of the weapon bone; any other angle
            // gives -0.5.
            if (Angle == 90f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            // This check comes before the bone lookup and any animation, so a dead attacker gets
            // no projectile at all.
            if (Attacker.IsDead())
            {
                yield break;
            }

            Transform SearchTransform = Script_Functions.objSearchBone(Attacker.AvatarRoot, "weapon");
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 6);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 614009, SearchTransform.position + new Vector3(angleEx * 0.5f, 0.05f, 0f));
			Script_Functions.objSetScale(ObjAttachTo, new Vector3(4.0f, 4.0f, 4.0f));

            // The configured single-shot speed is divided by 60 before being handed to the tracer.
            // For example, a configured 120 becomes 2.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // The projectile traces toward the defender's prefab object at the NPC hurt tag, with
            // 0.3 as the final argument.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f);
            // ArrowFadeOut is registered as the handler for when the projectile collides with the
            // defender.
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, ArrowFadeOut);
            Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo, 0.08f, 0f, 0.3f, true, 0xFF9696FFu, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
            yield return new WaitForSeconds(0.3f);

            if (Attacker.IsDead())
            {
                yield break;
            }

            // Blends back to idle over 0.2, then ends the holder object by setting its life to
            // zero.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj01, 0);
			yield break;
		}

		protected IEnumerator SkillHit50010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5);
            Script_Functions.objPlaySoundEffect(Obj01, "hit003", 1.0f, false);

            Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			
			yield break;
		}

		/// <summary>
		/// Same projectile flow as skill 50010 with at002: frames 0–5 for the wind-up, then frames
		/// 6–10 for the release. The spawn offset is ±0.2 instead of ±0.5, the animation speed is
		/// 5, two shot sounds play from the attacker, and the final wait is 0.5 s, so idle comes at
		/// 0.8 s.
		/// </summary>
		protected IEnumerator SkillMagic50011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject Obj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;
            if (Angle == 90f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            if (Attacker.IsDead())
            {
                yield break;
            }

            Transform SearchTransform = Script_Functions.objSearchBone(Attacker.AvatarRoot, "weapon");
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 10);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);

			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht001", 1.0f, false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht003", 1.0f, false);
            
            GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 614009, SearchTransform.position + new Vector3(angleEx * 0.2f, 0.05f, 0f));
			Script_Functions.objSetScale(ObjAttachTo, new Vector3(4.0f, 4.0f, 4.0f));

            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f);
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, ArrowFadeOut);
            // This trail is slightly wider and longer-lived than in skill 50010 (0.09 and 0.4
            // versus 0.08 and 0.3) and uses its own colour value.
            Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo, 0.09f, 0f, 0.4f, true, 0x35E8D6FFu, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj01, 0);
			yield break;
		}

		protected IEnumerator SkillHit50011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5);
            Script_Functions.objPlaySoundEffect(Obj01, "hit001", 1.0f, false);

            Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			
			yield break;
		}

		/// <summary>
		/// Melee slash on frames 0–7 of at001 from TAGPOINT01, at animation speed 15. After 0.4 s
		/// the slash is detached, the attacker blends to idle and the holder ends, all only if the
		/// attacker is still alive.
		/// </summary>
		protected IEnumerator SkillMagic50012(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
			GameObject Obj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 7);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 15);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");

            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.4f);

            // If the attacker dies during the 0.4 s wait, the coroutine stops before the detach,
            // idle and holder cleanup steps.
            if (Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj01, 0);
			yield break;
		}

		/// <summary>
		/// Unlike the other hits here, this one applies no scale fade and flashes the defender with
		/// 2.0 instead of 3.0, before the sound starts.
		/// </summary>
		protected IEnumerator SkillHit50012(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj01, "hit000", 1.0f, false);

            Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			
			yield break;
		}
	}
}
