/*
 * Coroutines that play four skills, each as a pair: a SkillMagic method that drives the attacker's
 * cast and a SkillHit method that shows the impact on the defender. The cast side follows one
 * pattern. It sets or cuts animation clips on the attacker, spawns effect objects by numeric id
 * under objMehaviour.transform through Script_Functions, and waits between steps with
 * WaitForSeconds. It then returns the attacker to the looping idle animation. The hit side reads
 * the defender's hurt tag position, choosing the PC or NPC tag index from Defender.type, and
 * spawns an impact effect there that it parents to the defender's view. The yields only pause if
 * the enumerators are run with StartCoroutine on a MonoBehaviour such as the SkillShell passed in.
 */
using System;
using System.Collections;
using Solleren.Characters;
using Effect.Function;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{
		protected IEnumerator SkillMagic49967(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The empty holder is created before the death check, so it is made even when the
			// method exits at once.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// If the attacker is already dead, the method stops before any animation or effect
			// starts.
			if(Attacker.IsDead())
				yield break;
			Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever);
			// The attacker position is read once here, so all three bursts use where the attacker
			// stood at the start, even if it moves later.
			Vector3  attackerpos = Attacker.GetPosition();
			// This is one quarter of the configured attacker move, pointed at the target; bursts
			// are placed at 1, 2 and 3 steps. For example, with the attacker at (0,0,0),
			// hitPosition at (8,0,0) and a move of 4, dir is (1,0,0) and the bursts land at x = 1,
			// 2 and 3. If hitPosition equals the attacker position, normalized gives a zero vector
			// and all three bursts spawn on the attacker.
			Vector3  dir = (hitPosition - attackerpos).normalized * pMagicData.GetParam_Bump_Attacker_Move() / 4;
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);
			yield return new WaitForSeconds(0.2f);
			// Blin49966 runs as its own coroutine on the shell, and this method goes on without
			// waiting for it.
			objMehaviour.StartCoroutine(Blin49966(objMehaviour, Attacker));
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 705025, attackerpos + dir);
			Script_Functions.objSetRotation(Obj3, Vector3.right, 60, true); 
			Script_Functions.objSetScale(Obj3, new Vector3(1.5f, 1.5f,1.5f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 30); 
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5); 
			Script_Functions.objSetLife(Obj3, 80); 
			// The burst is turned to face along the attacker-to-defender line, about the Y axis.
			Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.01f, 360, false); 
			yield return new WaitForSeconds(0.1f);
			// The second and third layers are placed relative to the burst just made, 0.9 and 1.3
			// below it. That is why they are created after the short wait and not in the same
			// frame as Obj3.
			GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705049, Obj3, new Vector3(0, -0.9f, 0), false); 
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 15); 
			Script_Functions.objSetScale(Obj12, new Vector3(2.5f, 2.5f,2.5f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 30); 
			Script_Functions.objSetLife(Obj12, 80); 
			Script_Functions.objPlaySoundEffect(Obj12, "ice004", 1, false); 
			GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705050, Obj3, new Vector3(0, -1.3f, 0), false); 
			Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 15); 
			Script_Functions.objSetScale(Obj22, new Vector3(2.5f, 2.5f,2.5f));
			yield return new WaitForSeconds(0.1f);
			// This is the same burst block again, one dir step further. Obj3, Obj12 and Obj22 are
			// reused as names, and the earlier objects keep their own life settings.
			Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 705025, attackerpos + dir * 2);
			Script_Functions.objSetRotation(Obj3, Vector3.right, 60, true); 
			Script_Functions.objSetScale(Obj3, new Vector3(1.5f, 1.5f,1.5f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 30); 
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5); 
			Script_Functions.objSetLife(Obj3, 80); 
			Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.01f, 360, false); 
			yield return new WaitForSeconds(0.1f);
			Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705049, Obj3, new Vector3(0, -0.9f, 0), false); 
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 15); 
			Script_Functions.objSetScale(Obj12, new Vector3(2.5f, 2.5f,2.5f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 30); 
			Script_Functions.objSetLife(Obj12, 80); 
			Script_Functions.objPlaySoundEffect(Obj12, "ice004", 1, false); 
			Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705050, Obj3, new Vector3(0, -1.3f, 0), false); 
			Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 15); 
			Script_Functions.objSetScale(Obj22, new Vector3(2.5f, 2.5f,2.5f));
			yield return new WaitForSeconds(0.1f);
			// This is the third and last step, at three times dir from the start position.
			Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 705025, attackerpos + dir * 3);
			Script_Functions.objSetRotation(Obj3, Vector3.right, 60, true); 
			Script_Functions.objSetScale(Obj3, new Vector3(1.5f, 1.5f,1.5f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 30); 
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5); 
			Script_Functions.objSetLife(Obj3, 80); 
			Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.01f, 360, false); 
			yield return new WaitForSeconds(0.1f);
			Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705049, Obj3, new Vector3(0, -0.9f, 0), false); 
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 15); 
			Script_Functions.objSetScale(Obj12, new Vector3(2.5f, 2.5f,2.5f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 30); 
			Script_Functions.objSetLife(Obj12, 80); 
			Script_Functions.objPlaySoundEffect(Obj12, "ice004", 1, false); 
			Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705050, Obj3, new Vector3(0, -1.3f, 0), false); 
			Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 15); 
			Script_Functions.objSetScale(Obj22, new Vector3(2.5f, 2.5f,2.5f));
			// The waits in this method add up to 1.7 seconds: 0.5 + 0.2 + five of 0.1 + 0.5.
			yield return new WaitForSeconds(0.5f);
			// The attacker can die during the sequence, so it is checked again; a dead attacker is
			// not put back to idle, and the holder's life is then left alone.
			if(Attacker.IsDead())
				yield break;
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			// Setting the holder's life to 0 is the last step of a normal run.
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}

		protected IEnumerator SkillHit49967(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position starts at zero and is filled in through ref by the tag lookup.
			Vector3 Position = Vector3.zero;
			// Avatars and NPCs use different tag index enums, so the hurt tag has to be chosen by
			// type.
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);	
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position); 
			Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1, false); 
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5); 
			// The impact is parented to the defender's view object so it follows the defender.
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			yield break;
		}

		protected IEnumerator SkillMagic49968(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// angleEx is +1 only when the angle is exactly 90, and -1 for any other value.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;
			if (Angle == 90)
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			// The eight slots hold the ring offsets and are rewritten by the second ring loop.
			Vector3[] light8 = new Vector3[8];
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if(Attacker.IsDead())
				yield break;
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever); 
			// at002 is cut into two parts, the first with bounds 0 and 9 and the second (below)
			// with 10 and 15, so the two do not overlap.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 9, false); 
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever); 
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 50); 
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd010", 1, false); 
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false); 
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 5); 
			Script_Functions.objSetScale(Obj4, new Vector3(5, 5,5)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 50); 
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10); 
			Script_Functions.objSetLife(Obj4, 100); 
			// The cast phase lasts 0.4 seconds before the swing half of the clip plays.
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 10, 15, false); 
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f); 
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "stp008", 1, false); 
			yield return new WaitForSeconds(0.2f);
			// The two center effects are raised 1 and 0.5 above hitPosition and also serve as
			// templates for the rings.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700417, hitPosition + new Vector3(0, 1, 0)); 
			Script_Functions.objSetScale(Obj1, new Vector3(5, 5,5)); 
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 701803, hitPosition + new Vector3(0, 0.5f, 0)); 
			Script_Functions.objSetScale(Obj2, new Vector3(5, 5,5)); 
			// Eight clones at i * 45 degrees give an even ring at 0, 45 and so on up to 315, with
			// 3.8 passed as the radius. The first ring is pushed 3 toward the camera and the
			// second 4, so the second draws in front.
			for (int i=0;i<8;i++)
			{
				light8[i] = Script_Functions.objGetQuaternionVector3(Obj1, 3.8f, i * 45);
				GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform,Obj1, light8[i]);
				// The first translate uses the clone itself as the reference, lifting it 1.2 along
				// Vector3.up.
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * 1.2f);
				Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.forward * 3);
			}
			for (int i=0;i<8;i++)
			{
				light8[i] = Script_Functions.objGetQuaternionVector3(Obj2, 3.8f, i * 45);
				GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform,Obj2, light8[i]);
				Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * 1.2f);
				Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.forward * 4);
			}
			// Total time from start to idle is 0.4 + 0.2 + 0.6 = 1.2 seconds.
			yield return new WaitForSeconds(0.6f);
			if(Attacker.IsDead())
				yield break;
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}

		protected IEnumerator SkillHit49968(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);	
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position); 
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5); 
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
			yield break;
		}

		protected IEnumerator SkillMagic49969(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Unlike the first two skills, this one gives the holder a life of 300 at the start
			// and never checks IsDead, so the attacker is set to idle even if it died during the
			// cast.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,300);
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever); 
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false); 
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever,0.2f); 
			// The cast effect is placed relative to the attacker's view, with no offset.
			GameObject magictrigger = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false); 
			Script_Functions.objTranslateTo(magictrigger, Camera.mainCamera.gameObject, Vector3.forward * 1); 
			Script_Functions.objSetScale(magictrigger, new Vector3(4, 4,4)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, magictrigger, 255, 0, 20, 60); 
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10); 
			Script_Functions.objSetLife(magictrigger, 100); 
			Script_Functions.objPlaySoundEffect(magictrigger, "cg054", 1, false); 
			yield return new WaitForSeconds(0.7f);
			// After the 0.7 second cast, the hit effect spawns on the defender's view and is
			// turned along the attacker-to-defender line, like the bursts of SkillMagic49967.
			GameObject hittrigger = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705021, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false); 
			Script_Functions.objSetRotation(hittrigger, Vector3.right, 60, true); 
			Script_Functions.objSetScale(hittrigger, new Vector3(5, 5,5)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, hittrigger, 255, 0, 20, 40); 
			Script_Functions.objTranslateTo(hittrigger, Camera.mainCamera.gameObject, Vector3.forward * 5); 
			Script_Functions.objSetLife(hittrigger, 60); 
			Script_Functions.objRotationWith(Attacker, Defender, hittrigger, new Vector3(0, 1, 0), 0.01f, 360, false); 
			yield return new WaitForSeconds(0.4f);
			// The second clip part uses bounds 7 and 23, following the first part's 0 and 6.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 23, false); 
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			// Two copies of effect 705023 hang below the hit effect, at 2.5 and 1.5. One is moved
			// 10 toward the camera and the other 10 away, which layers them in front of and behind
			// it.
			GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705023, hittrigger, new Vector3(0, -2.5f, 0), false);
			Script_Functions.objSetScale(Obj21, new Vector3(5, 5,5)); 
			Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.forward * 10); 
			Script_Functions.objPlaySoundEffect(Obj21, "fire005", 1, false); 

			GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705023, hittrigger, new Vector3(0, -1.5f, 0), false); 
			Script_Functions.objSetScale(Obj22, new Vector3(3, 3,3)); 
			Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 10);	
			// Total time to idle is 0.7 + 0.4 + 0.5 = 1.6 seconds.
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			yield break;
		}

		protected IEnumerator SkillHit49969(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);	
			
			// The holder is only given a life of 180 and is not otherwise used here.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position); 
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5); 
			// The defender flashes red at the same moment the impact effect appears.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2, 1, 1.1f, 0); 
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); 
			Script_Functions.objPlaySoundEffect(Obj1, "fire006", 1, false);
			yield break;
		}

		protected IEnumerator SkillMagic49970(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The holder gets a life of 300 and is also used later as the sound source for th000.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,300);
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever); 
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 7, false); 
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f); 
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false); 
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 1); 
			Script_Functions.objSetScale(Obj4, new Vector3(2, 2,2)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 40); 
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10); 
			Script_Functions.objSetLife(Obj4, 60);
			// The ground effect at hitPosition comes 0.1 seconds after the cast effect, and the
			// animation speed is raised from 10 to 40 at that point.
			yield return new WaitForSeconds(0.1f);
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 705002, hitPosition + new Vector3(0, 0.1f, -0)); 
			Script_Functions.objSetScale(Obj2, new Vector3(1.2f, 1.2f,1.2f)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 30); 
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 1); 
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40); 
			Script_Functions.objSetLife(Obj2, 40);
			yield return new WaitForSeconds(0.2f);
			// The second part of at001 uses bounds 8 and 12, after the first part's 0 and 7.
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 8, 12, false); 
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			// Each projectile gets a random offset below Obj2. The first takes x from -0.3 to 0,
			// and the second, 0.2 seconds later, takes x from 0 to 0.3. This puts them on opposite
			// sides of center, and they are pushed 4 toward and 4 away from the camera.
			GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700443, Obj2, new Vector3(UnityEngine.Random.Range(-0.3f, 0f), UnityEngine.Random.Range(-0.8f, -1f), 0), false); 
			Script_Functions.objSetScale(Obj21, new Vector3(0.6f, 0.6f,0.6f)); 
			Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.forward * 4); 
			Script_Functions.objPlaySoundEffect(Obj21, "th008", 1, false); 
			yield return new WaitForSeconds(0.2f);

			GameObject Obj31 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700443, Obj2, new Vector3(UnityEngine.Random.Range(-0f, 0.3f), UnityEngine.Random.Range(-1f, -1.2f), 0), false);
			Script_Functions.objSetScale(Obj31, new Vector3(0.6f, 0.6f,0.6f));
			Script_Functions.objTranslateTo(Obj31, Camera.mainCamera.gameObject, Vector3.back * 4);
			// This sound is played on the holder object, not on Obj31, so it follows the holder's
			// life of 300.
			Script_Functions.objPlaySoundEffect(Obj, "th000", 1, false);
			// Total time to idle is 0.1 + 0.2 + 0.2 + 0.2 + 0.3 = 1.0 second.
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			yield break;
		}

		protected IEnumerator SkillHit49970(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// The holder is created before the tag lookup and given a life of 180; nothing else
			// here refers to it.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);	
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position); 
			Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f,1.5f)); 
			Script_Functions.objSetLife(Obj1, 50); 
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4); 
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); 
			// The defender flashes in two identical cycles of white at -0.5, white at 3 and cyan
			// at 3, spaced 0.1 seconds apart. The six calls span 0.5 seconds of waits.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0); 
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.1f, 0); 
			yield return new WaitForSeconds (0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3, 1, 0.1f, 0); 
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0); 
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.1f, 0); 
			yield return new WaitForSeconds (0.1f);
			// The last flash is started without a wait after it, so the coroutine ends while that
			// flash is still running.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3, 1, 0.1f, 0);
			yield break;
		}
	}
}
