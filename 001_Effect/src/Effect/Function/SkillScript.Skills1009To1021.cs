/*
 * Plays timed visual and sound sequences for several skill IDs: the Magic methods drive the
 * attacker's side of a skill, and the Hit methods draw impact effects on the defender. Each one is
 * a Unity coroutine that creates effect objects by numeric ID under objMehaviour.transform, tunes
 * their scale, speed, offset and shader through Script_Functions, then waits with WaitForSeconds
 * before the next stage. No state is shared between the methods; each works only on the objects it
 * creates and on the Attacker and Defender passed in. CycleRotationWith is a separate helper that
 * moves an object around a character every frame until that object is destroyed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	public partial class SkillScript
	{
		// --------------------------------------------------
		// 성광 B - [사이클 폭발]
		protected IEnumerator SkillMagic1009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			if (Angle == 90)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}

			GameObject Main = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Main, 300);

			// The attack clip is started with ClampForever and its speed is set to 0 right away,
			// so the attacker holds that pose until the speed is reset after the 2.5 second wait.
			Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever);

			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			GameObject objEffSound = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, Vector3.zero);
			Script_Functions.objTranslateTo(objEffSound, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetScale(objEffSound, new Vector3(4, 4, 4));
			Script_Functions.objSetAnimaSpeed(objEffSound, 10);
			Script_Functions.objSetMixerFadeOut(objMehaviour, objEffSound, 255, 0, 20, 60);
			Script_Functions.objPlaySoundEffect(objEffSound, "cg044");

			// Balls and Defenders are filled by index in one loop, so Balls[i] and Defenders[i]
			// always share the same ring position.
			GameObject[] Defenders = new GameObject[6];
			GameObject[] Balls = new GameObject[6];
			for(int i = 0; i < 6; ++i)
			{
				// Six points are spaced 60 degrees apart on a circle of radius 2 in the XZ plane
				// around hitPosition: i=0 gives theta 0 and offset (2,0,0), and i=1 gives theta
				// π/3 and offset (1,0,1.732).
				float theta = i * 2 * Mathf.PI / (6);
				Vector3 pos = new Vector3(2 * Mathf.Cos(theta), 0, 2 * Mathf.Sin(theta));

				Defenders[i] = Script_Functions.objCreateObject(objMehaviour.transform, 701337, hitPosition + pos);
				Script_Functions.objSetScale(Defenders[i], new Vector3(5, 5, 5));
				Script_Functions.objSetAnimaSpeed(Defenders[i], 50);
				Script_Functions.objTranslateTo(Defenders[i], Camera.mainCamera.gameObject, Vector3.back * 6);

				Balls[i] = Script_Functions.objCreateObject(objMehaviour.transform, 701334, hitPosition + pos);
				Script_Functions.objSetScale(Balls[i], new Vector3(1.2f, 1.2f, 1.2f));
				Script_Functions.objTranslateTo(Balls[i], Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetAnimaSpeed(Balls[i], 35);
				// Each ball gets an upward direction (0,1,0) with a value of 3, so the ring of
				// balls rises during the following wait.
				Script_Functions.objSetMoveDir(Attacker, Defender, Balls[i], new Vector3(0, 1, 0), 3, false);
			}

			// The stages below add up to about 4.04 seconds in total: 2.5 + 0.2 + 0.14 + 0.30 +
			// 0.10 + 0.80.
			yield return new WaitForSeconds (2.5f);

			for(int i = 0; i < 6; ++i)
			{
				// The upward movement set on each ball is cleared here, before the downward move
				// further down is issued to the same ball.
				Script_Functions.objClearBeHaviour(Balls[i]);
			}

			// This ends the pose freeze set at the start, and it happens at the same moment as the
			// three explosion sounds.
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht014");
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht029");
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "bomb002");
			
			yield return new WaitForSeconds(0.2f);
			for(int i = 0; i < 6; ++i)
			{
				// Every ball is sent to a single point 2 units below hitPosition with the values
				// 20 and 0, so the ring collapses inward and downward.
				Script_Functions.objSetMoveTo(Attacker, Defender, Balls[i], hitPosition + Vector3.down * 2 , 20, 0, false);


			}

			yield return new WaitForSeconds(0.14f);

			// Slots 0 to 5 hold one trail effect per ball. Slots 6 to 11 are filled later with the
			// midpoints between neighbours, giving twelve effects that are shown together.
			GameObject[] MoveEffs = new GameObject[12];
			for(int i = 0; i < 6; ++i)
			{
				// Mesh, P and Light take their position from Balls[i] at the moment they are
				// created, so they appear wherever each ball has travelled during the 0.14 second
				// move.
				GameObject Mesh = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701332, Balls[i], Vector3.zero);
				Script_Functions.objTranslateTo(Mesh, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetScale(Mesh, new Vector3(4, 3, 3));
				Script_Functions.objSetAnimaSpeed(Mesh, 30);

				
				GameObject P = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701333, Balls[i], new Vector3(0, 1, 0));
				Script_Functions.objTranslateTo(P, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetScale(P, new Vector3(6, 6, 6));
				Script_Functions.objSetAnimaSpeed(P, 20);

				GameObject Light = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Balls[i], new Vector3(0, 1, 0));
				Script_Functions.objSetScale(Light, new Vector3(4, 2, 2));
				Script_Functions.objTranslateTo(Light, Camera.mainCamera.gameObject, Vector3.back * 20);

				// MoveEffs[i] is attached relative to Mesh rather than to the ball, is shifted
				// down by 0.2, and is then deactivated so it stays hidden until the activation
				// loop.
				MoveEffs[i] = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701336, Mesh, Vector3.zero);
				Script_Functions.objTranslateTo(MoveEffs[i], Camera.mainCamera.gameObject, Vector3.back * 8);
				Script_Functions.objTranslateTo(MoveEffs[i], Vector3.down * 0.2f, true);
				Script_Functions.objSetScale(MoveEffs[i], new Vector3(4, 4, 4));
				Script_Functions.objSetAnimaSpeed(MoveEffs[i], 50);
				MoveEffs[i].SetActive(false);

				// Balls[i] gets a life of 0 only after it has served as the anchor for the three
				// effects above.
				Script_Functions.objSetLife(Balls[i], 0);
			}


			// Two copies of the same flash effect are created at hitPosition raised by 1. Only the
			// second copy gets the FY/Water shader with a _Scale float of 0.005 on its material.
			GameObject Flash = Script_Functions.objCreateObject(objMehaviour.transform, 701335, hitPosition + new Vector3(0, 1, 0));
			Script_Functions.objSetScale(Flash, new Vector3(8.5f, 8.5f, 8.5f));
			Script_Functions.objSetAnimaSpeed(Flash, 40);
			Script_Functions.objTranslateTo(Flash, Camera.mainCamera.gameObject, Vector3.back * 25);
			GameObject Flash2 = Script_Functions.objCreateObject(objMehaviour.transform, 701335, hitPosition + new Vector3(0, 1, 0));
			Script_Functions.objSetScale(Flash2, new Vector3(8.5f, 8.5f, 8.5f));
			Script_Functions.objSetAnimaSpeed(Flash2, 40);
			Script_Functions.objTranslateTo(Flash2, Camera.mainCamera.gameObject, Vector3.back * 25);
			Script_Functions.objSetShader(Flash2, "FY/Water");
			float _Scale = 0.005f;
			Flash2.renderer.material.SetFloat("_Scale", _Scale);

			yield return new WaitForSeconds(0.30f);
			
			for(int i = 0; i < 6; ++i)
			{
				// Each new effect is created relative to MoveEffs[i], but objSetPos then overrides
				// its position with the midpoint computed on the next line.
				MoveEffs[i + 6] = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701336, MoveEffs[i], Vector3.zero);
				// (i + 1) % 6 wraps the last slot back to the first: i=5 pairs MoveEffs[5] with
				// MoveEffs[0], so the six midpoints close the ring. Inactive objects still report
				// their transform position, so this works while they are hidden.
				Script_Functions.objSetPos(MoveEffs[i + 6], (MoveEffs[i].transform.position + MoveEffs[(i + 1) % 6].transform.position) / 2);
				Script_Functions.objSetScale(MoveEffs[i + 6], new Vector3(3, 3, 3));
				MoveEffs[i + 6].SetActive(false);
			}

			yield return new WaitForSeconds(0.10f);
			// All twelve trail effects are switched on in the same frame, after a 0.10 second gap.
			for(int i = 0; i < 12; ++i)
			{
				MoveEffs[i].SetActive(true);
			}

			// The attacker returns to the looping idle animation only after the final 0.80 second
			// wait.
			yield return new WaitForSeconds(0.80f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		}

		protected IEnumerator SkillHit1009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{

			Vector3 Position = Vector3.zero;
			
			// Avatars and other NPCs use different tag index enums, so the hurt-point lookup has
			// to branch on Defender.type before Position is filled.
			if (Defender.type == NPC_TYPE.AVATAR) 
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}


			GameObject E = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
			Script_Functions.objPlaySoundEffect(E, "hit003");
			Script_Functions.objTranslateTo(E, Camera.mainCamera.gameObject, Vector3.back * 5);

			// The defender flashes white with the values 3, 1 and 0.2, and two sounds are played
			// on the impact effect E.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
			Script_Functions.objPlaySoundEffect(E, "bomb007");
			yield break;
		}
		// luna - [체력부스터]
		protected IEnumerator SkillCast1010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Ends at once, so the cast stage of 1010 produces no effect.
			yield break;
		}

		protected IEnumerator SkillMagic1010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// angleEx is 1 only when the angle equals 90 exactly and -1 for anything else. Each X
			// scale below uses -angleEx, so an angle of 90 gives scale (-4,4,4) and mirrors the
			// effect, while any other angle gives (4,4,4).
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			if (Angle == 90)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			GameObject Main = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Main, 600);

			Script_Functions.objSetAnimation(Attacker, "w05at00003", WrapMode.ClampForever);
			// The attack pose is frozen for 0.3 seconds, then played at normal speed for 0.2
			// seconds before the first effect spawns.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

			

			yield return new WaitForSeconds(0.3f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			yield return new WaitForSeconds(0.2f);
			GameObject Mesh = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701008, Defender.NPCObjectView.gameObject, new Vector3(0, -1, 0));
			// The two scale calls chain together: the first grows from 4 to 2.8 with the values 15
			// and 0, and the second starts at that same 2.8 and shrinks to 0.5 with the values 20
			// and 150.
			Script_Functions.objSetScaleFade(objMehaviour, Mesh, new Vector3(-angleEx * 4, 4, 4), new Vector3(-angleEx * 2.8f, 2.8f, 2.8f), 15, 0);
			Script_Functions.objSetScaleFadeOut(objMehaviour, Mesh, new Vector3(-angleEx * 2.8f, 2.8f, 2.8f), new Vector3(-angleEx * 0.5f, 0.5f, 0.5f), 20, 150);
			Script_Functions.objTranslateTo(Mesh, Camera.mainCamera.gameObject, Vector3.back * 5);
			// The axis works out to (0, angleEx, 0) on Y, because -angleEx * -1 equals angleEx.
			// The spin direction therefore follows the same facing test as the mirrored scale.
			Script_Functions.objRotationWith(Attacker, Defender, Mesh, new Vector3(-angleEx * -0f, -angleEx * -1, -angleEx * -0f), 0.01f, 360, false);


			// P sits 3.5 below the defender's view and grows from 1.8 to 3.5 while fading out.
			GameObject P = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701009, Defender.NPCObjectView.gameObject, new Vector3(0, -3.5f, 0));
			Script_Functions.objSetScale(P, new Vector3(-angleEx * 1.8f, 1.8f, 1.8f));
			Script_Functions.objTranslateTo(P, Camera.mainCamera.gameObject, Vector3.back * 9);
			Script_Functions.objSetScaleFadeOut(objMehaviour, P, new Vector3(-angleEx * 1.8f, 1.8f, 1.8f), new Vector3(-angleEx * 3.5f, 3.5f, 3.5f), 25, 130);
			Script_Functions.objSetAnimaSpeed(P, 30);
			
			// 플러스된 형태
			GameObject F = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705062, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.5f));
			// F is placed 0.5 toward negative Z from the defender and uses the FY/Water shader
			// with _Scale 0.005. G and E below are created relative to F, so they spawn at F's
			// position.
			Script_Functions.objSetScale(F, new Vector3(-angleEx * 0.6f, 0.6f, 0.6f));
			Script_Functions.objSetShader(F, "FY/Water");
			float _Scale = 0.005f;
			F.renderer.material.SetFloat("_Scale", _Scale);
			Script_Functions.objSetScaleFade(objMehaviour, F, new Vector3(-angleEx * 0.6f, 0.6f, 0.6f), new Vector3(-angleEx * 2.0f, 2.0f, 2.0f), 18, 18);
			Script_Functions.objSetScaleFadeOut(objMehaviour, F, new Vector3(-angleEx * 2.0f, 2.0f, 2.0f), new Vector3(-angleEx * 0.1f, 0.1f, 0.1f), 25, 140);
			Script_Functions.objTranslateTo(F, Camera.mainCamera.gameObject, Vector3.back * 8);
			Script_Functions.objRotationWith(Attacker, Defender, F, new Vector3(-angleEx * -0f, -angleEx * -1, -angleEx * -0f), 0.01f, 360, false);


			yield return new WaitForSeconds(0.05f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act000");

			// G uses the same effect ID as F but at a larger scale, with a forward camera offset
			// and a faster rotation step of 0.02 against F's 0.01.
			GameObject G =  Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705062, F, new Vector3(0, 0, 0));
			Script_Functions.objSetScale(G, new Vector3(-angleEx * 0.8f, 0.8f, 0.8f));
			Script_Functions.objSetScaleFade(objMehaviour, G, new Vector3(-angleEx * 0.8f, 0.8f, 0.8f), new Vector3(-angleEx * 3.0f, 3.0f, 3.0f), 18, 18);
			Script_Functions.objSetScaleFadeOut(objMehaviour, G, new Vector3(-angleEx * 3.0f, 3.0f, 3.0f), new Vector3(-angleEx * 0.5f, 0.5f, 0.5f), 25, 140);
			Script_Functions.objTranslateTo(G, Camera.mainCamera.gameObject, Vector3.forward * 9);
			Script_Functions.objSetMixerFade(objMehaviour, G, 8, 255, 60, 0);
			Script_Functions.objRotationWith(Attacker, Defender, G, new Vector3(-angleEx * -0f, -angleEx * -1, -angleEx * -0f), 0.02f, 360, false);

			yield return new WaitForSeconds(0.2f);
			
			// (701007:+야수갑)
			GameObject E = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701007, F, new Vector3(0, 0, 0));
			// E grows from 0.5 to 1.5 and then shrinks to 0.1, turning with the fastest step in
			// this method, 0.025.
			Script_Functions.objSetScale(E, new Vector3(-angleEx * 0.5f, 0.5f, 0.5f));
			Script_Functions.objSetScaleFade(objMehaviour, E, new Vector3(-angleEx * 0.5f, 0.5f, 0.5f), new Vector3(-angleEx * 1.5f, 1.5f, 1.5f), 30, 18);
			Script_Functions.objSetScaleFadeOut(objMehaviour, E, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f), new Vector3(-angleEx * 0.1f, 0.1f, 0.1f), 25, 140);
			Script_Functions.objTranslateTo(E, Camera.mainCamera.gameObject, Vector3.forward * 3);
			Script_Functions.objSetMixerFade(objMehaviour, E, 8, 255, 72, 0);
			Script_Functions.objRotationWith(Attacker, Defender, E, new Vector3(-angleEx * -0f, -angleEx * -1, -angleEx * -0f), 0.025f, 360, false);
			// The red channel 1.59 is above 1.0; Unity's Color constructor does not clamp it.
			Script_Functions.objSetColor(E, new Color(1.59f, 0, 0));
			yield return new WaitForSeconds(0.5f);
			// The idle animation is set with an extra value of 0.2 here, unlike the idle call at
			// the end of 1009.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.2f);
		}

		protected IEnumerator SkillHit1010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// SkillHit1010 repeats the facing test, so the mirroring of its effects matches the
			// Magic stage.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.0f;
			if (Angle == 90)
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			GameObject Main = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Main, 180);

			
			// Each hit lands at a random offset of up to ±0.8 on X and Y from the defender, with Z
			// unchanged, so repeated hits do not stack exactly.
			Vector3 randpos = new Vector3(UnityEngine.Random.Range(-0.8f, 0.8f), UnityEngine.Random.Range(-0.8f, 0.8f), 0);
			GameObject E = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701010, Defender.NPCObjectView.gameObject, randpos);
			Script_Functions.objSetScale(E, new Vector3(-angleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(E, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetAnimaSpeed(E, 20);
			// Every hit flashes the defender with 2, 1 and 0.1; the last hit adds a second flash
			// with the same values.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.1f);
			
			// 마지막 타격일때  좌,우 베이는 이팩트 추가
			if(hitIndex == pMagicData.nHitTime.Length - 1)
			{
				// This branch runs only when hitIndex equals nHitTime.Length - 1, so hitIndex is
				// treated as a zero-based index into nHitTime. With a length of 3, only hitIndex 2
				// gets this larger effect at scale 6.5.
				GameObject P = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701011, Defender.NPCObjectView.gameObject, new Vector3(angleEx * 0, 0, 0));
				Script_Functions.objSetScale(P, new Vector3(-angleEx * 6.5f, 6.5f, 6.5f));
				Script_Functions.objTranslateTo(P, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetAnimaSpeed(P, 20);
				Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.1f);
			}



			yield break;
		}
		// luna - Unique NPC Effect
		protected IEnumerator SkillMagic1011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Ends at once, so the Magic stage of 1011 produces no effect.
			yield break;
		}


		protected IEnumerator SkillHit1011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
			GameObject Main = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Main, 180);

			
			// Four copies of the same effect are spawned 1 below the defender, each 0.1 seconds
			// apart. The first copy gets no flash and no objAddChild call.
			GameObject E = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701004, Defender.NPCObjectView.gameObject, new Vector3(0, -1, 0));
			Script_Functions.objSetScale(E, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(E, Camera.mainCamera.gameObject, Vector3.back * 5);

			yield return new WaitForSeconds(0.1f);

			if (Defender.type == NPC_TYPE.AVATAR) 
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject E2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701004, Defender.NPCObjectView.gameObject, new Vector3(0, -1, 0));
			Script_Functions.objSetScale(E2, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(E2, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.4f);
			// E2, E3 and E4 are each passed to objAddChild with the defender's view and the value
			// 3, right after their flash.
			Script_Functions.objAddChild(E2, Defender.NPCObjectView.gameObject, 3);


			yield return new WaitForSeconds(0.1f);

			if (Defender.type == NPC_TYPE.AVATAR) 
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject E3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701004, Defender.NPCObjectView.gameObject, new Vector3(0, -1, 0));
			Script_Functions.objSetScale(E3, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(E3, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.4f);
			Script_Functions.objAddChild(E3, Defender.NPCObjectView.gameObject, 3);

			yield return new WaitForSeconds(0.1f);

			if (Defender.type == NPC_TYPE.AVATAR) 
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject E4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701004, Defender.NPCObjectView.gameObject, new Vector3(0, -1, 0));
			Script_Functions.objSetScale(E4, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(E4, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.4f);
			//마지막히트
			Script_Functions.objSetMixerFadeOut(objMehaviour, E4, 255, 0, 30, 30);
			// Only the fourth copy gets the mixer fade-out, going from 255 to 0 with the values 30
			// and 30.
			Script_Functions.objAddChild(E4, Defender.NPCObjectView.gameObject, 3);

			yield break;
		}

		//detachable circle around CENTERPC 
		protected IEnumerator CycleRotationWith(GameObject RotationObject, NPCCharacter CenterPC, float Distance, float fDelay, float fAngle, bool inverse)
		{
			// A delay of exactly 0 skips the wait, so the first placement happens in the same
			// frame the coroutine starts.
			if(!fDelay.Equals(0.0f))
				yield return new WaitForSeconds(fDelay);
			
			Vector3 Position = Vector3.zero;
			
			// The center is read once, from the hurt tag, before the loop begins, so the orbit
			// keeps that point even if CenterPC moves afterward.
			if (CenterPC.type == NPC_TYPE.AVATAR) 
			{
				Script_Functions.objGetTagPosition(ref Position, CenterPC, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, CenterPC, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			float fCurrentAngle = 0;

			// Unity reports a destroyed object as equal to null, so the loop ends once
			// RotationObject is destroyed. Nothing else stops it.
			while (RotationObject != null)
			{
				// Setting the world position first resets the object to the center. The next line
				// then adds the orbit offset to the local position this produces, so the offset is
				// applied in the parent's space.
				RotationObject.transform.position = Position;
				// With Distance 2 and angle 0, the offset is (2,1,-2) from the center; at angle
				// π/2 it is (0,3,-2). When inverse is true, the X term is subtracted instead, so
				// the circle runs the opposite way.
				if(inverse)
					RotationObject.transform.localPosition = new Vector3(RotationObject.transform.localPosition.x - (Mathf.Cos(fCurrentAngle) * Distance), (Mathf.Sin(fCurrentAngle) * Distance + (Distance / 2)) + RotationObject.transform.localPosition.y, RotationObject.transform.localPosition.z - Distance);
				else
					RotationObject.transform.localPosition = new Vector3 ((Mathf.Cos(fCurrentAngle) * Distance) + RotationObject.transform.localPosition.x, (Mathf.Sin(fCurrentAngle) * Distance + (Distance / 2)) + RotationObject.transform.localPosition.y, RotationObject.transform.localPosition.z - Distance);

				yield return new WaitForEndOfFrame();
				// fAngle is added after each frame in radians, because Mathf.Cos and Mathf.Sin
				// take radians. A value of 0.1 completes a full circle in about 63 frames.
				fCurrentAngle += fAngle;
			}
			yield break;
		}
		// (m_3019) 데드 스파이크
		protected IEnumerator SkillCast1021(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Ends at once, so the cast stage of 1021 produces no effect.
			yield break;
		}
	}
}
