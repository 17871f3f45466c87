//發動 & 攻擊
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{

		protected IEnumerator SkillHit1308(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			
			float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
			//************************
			Vector3 Position = Vector3.zero;
			
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objSetScale(Obj, new Vector3(1.5f, 1.5f, 1.5f));
			Script_Functions.objSetLife(Obj, 50);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 4);
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3);
			Script_Functions.objPlaySoundEffect(Obj, "th000", 1);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0);
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0);
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0);
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0);
			
			yield return null;
		}

		protected IEnumerator SkillCast1309(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// Hides the attacker's weapon and turns on its const display, then holds the "mf" pose for
		/// 0.7 s with one effect that ends up on the defender; the teardown turns the const display
		/// off before the weapon comes back, the reverse of the setup order.
		/// </summary>
		protected IEnumerator SkillMagic1309(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			Script_Functions.objSetWeaponDisplay(Attacker, false);
			Script_Functions.objSetConstDisplay(Attacker, true);
			
			// An empty child of the shell, given a life of 180; SkillMagic1310, 1311, 1312 and
			// 1314 do the same, while SkillMagic1315 passes 300.
			GameObject Obj2 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj2, 180);
			Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.2f);
			// The speed is set right after the ClampForever clip starts, on the attacker's view
			// object rather than on the effect.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
			
			// Created at z = -0.6 relative to the attacker's view, so it starts at the caster
			// before it is moved onto the defender.
			GameObject Obj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701308, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
			Script_Functions.objSetScale(Obj, new Vector3(2f, 2f, 2f));
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objPlaySoundEffect(Obj, "cg044", 1);
			Script_Functions.objPlaySoundEffect(Obj, "cg026", 1);
			
			// Reparenting happens before the 0.7 s wait, so the effect follows the defender for
			// the whole hold instead of staying at the caster.
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3); //移動到身上
			
			// This wait is the whole hold of the "mf" pose; the display and idle restore below run
			// only after it.
			yield return new WaitForSeconds(0.7f);
			
			
			Script_Functions.objSetConstDisplay(Attacker, false);
			Script_Functions.objSetWeaponDisplay(Attacker, true);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		}

		protected IEnumerator SkillHit1309(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1310(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// Same frame as 1309, but with two effects on the caster. After 0.7 s both fade out and
		/// only Obj moves onto the defender; Obj1 stays under the shell. The ending sets idle
		/// before restoring the displays.
		/// </summary>
		protected IEnumerator SkillMagic1310(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			Script_Functions.objSetWeaponDisplay(Attacker, false);
			Script_Functions.objSetConstDisplay(Attacker, true);
			
			GameObject Obj2 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj2, 180);
			Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
			
			
			// Obj sits at z = -0.6 and Obj1 at the view's own origin; only Obj gets the camera
			// offset below, and Obj1 is scaled a little smaller (1.8 against 2).
			GameObject Obj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701322, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701321, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
			
			
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(Obj, new Vector3(2f, 2f, 2f));
			Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 1.8f, 1.8f));
			
			Script_Functions.objPlaySoundEffect(Obj, "cg064", 1);
			
			
			
			
			yield return new WaitForSeconds(0.7f);
			

			// Both effects get the same 255 → 0 fade with arguments 20 and 6, started together
			// after the hold.
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj, 255, 0, 20, 6);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 6);
			
			// Only Obj is reparented, and only after its fade has started, so the fade carries on
			// while it rides the defender.
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3); //移動到身上
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetConstDisplay(Attacker, false);
			Script_Functions.objSetWeaponDisplay(Attacker, true);
		}

		protected IEnumerator SkillHit1310(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1311(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// A two-phase cast with no weapon or const display toggling and nothing attached to the
		/// defender. Phase one holds w14at00004 with one stretched effect for 0.6 s. Phase two
		/// switches to w14at00006 at speed 3 with two effects for 1.1 s before idle. The total
		/// length is 1.7 s.
		/// </summary>
		protected IEnumerator SkillMagic1311(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			//*******************************
			GameObject Obj2 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The life value matches SkillMagic1309, 1310 and 1312.
			Script_Functions.objSetLife(Obj2, 180);
			//*******************************
			Script_Functions.objSetAnimation(Attacker, "w14at00004", WrapMode.ClampForever, 0.1f);

			
			//取消攻擊		
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701339, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
			// Two fades are queued on the same object: 0 → 255 here and 255 → 0 three calls later.
			// Both use 30; only the last argument differs (0, then 10).
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 0, 255, 30, 0);
			Script_Functions.objSetAnimaSpeed(Obj3, 50);
			// The X scale is 3.3 while Y and Z stay at 2, so this effect is stretched sideways.
			Script_Functions.objSetScale(Obj3, new Vector3(3.3f, 2f, 2f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 30, 10);
			Script_Functions.objPlaySoundEffect(Obj3, "cg044", 1);
			// It is pushed along Vector3.forward by 5 where the other effects in this group use
			// Vector3.back.
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5);
			
			// The first pose and its effect get 0.6 s before the attack pose replaces them.
			yield return new WaitForSeconds(0.6f);
			
			
			//切換攻擊姿勢
			Script_Functions.objSetAnimation(Attacker, "w14at00006", WrapMode.ClampForever, 0.1f);
			// Speed 3 here, compared with 30 in 1309 and 1310.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 3);
			
			// This pair repeats the 1310 layout: one effect at z = -0.6 with the camera offset,
			// one at the origin; here both are scaled to 2.
			GameObject Obj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701320, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701319, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
			
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(Obj, new Vector3(2f, 2f, 2f));
			Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
			Script_Functions.objPlaySoundEffect(Obj, "sht006", 1);
			
			// The second phase lasts 1.1 s, and then the attacker returns to a looping idle.
			yield return new WaitForSeconds(1.1f);
			//*******************************
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		}

		protected IEnumerator SkillHit1311(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1312(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// Cuts w14at00006 into two sub-clips and plays them one after the other, then spawns three
		/// effects on the caster and shakes the screen. The waits add up to 0.1 + 0.02 + 0.08 +
		/// 0.86 = 1.06 s before idle.
		/// </summary>
		protected IEnumerator SkillMagic1312(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			//*******************************
			GameObject Obj2 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Same life value as the other SkillMagic methods in this group except 1315.
			Script_Functions.objSetLife(Obj2, 180);


			//*******************************播放專用動作
			
			Script_Functions.objSetAnimation(Attacker, "w14at00006", WrapMode.ClampForever);
			
			// The sub-clip is registered under a new name from the range 0–1 of w14at00006; it has
			// to be added before the next line plays it by that name.
			Script_Functions.objAddClipAnim(Attacker, "w14at00006", "w14at00006_1", 0, 1, false);
			Script_Functions.objSetAnimation(Attacker, "w14at00006_1", WrapMode.ClampForever, 0.1f);
			// The speed is set again after each sub-clip starts; 213 repeats this for the second
			// clip.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 3);
				
			// The first cut plays for 0.1 s before the 2–4 range replaces it with a 0.2 crossfade.
			yield return new WaitForSeconds(0.1f);
			
			// The second cut uses the range 2–4.
			Script_Functions.objAddClipAnim(Attacker, "w14at00006", "w14at00006_2", 2, 4, false);
			Script_Functions.objSetAnimation(Attacker, "w14at00006_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 3);
							
			// Only 0.02 s pass between the second cut and the effects, so they appear almost
			// together with it.
			yield return new WaitForSeconds(0.02f);
				
				
				
				
			// The main effect is scaled to 3 and fades 255 → 0 with arguments 30 and 30.
			GameObject Obj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701323, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.5f), false);
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(Obj, new Vector3(3, 3f, 3f));
			Script_Functions.objPlaySoundEffect(Obj, "cg015", 1);
			Script_Functions.objPlaySoundEffect(Obj, "sht024", 1);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj, 255, 0, 30, 30);
			
			// This effect grows from scale 1 to 20 with the values 18 and 0 while fading out with
			// 12 and 18.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.5f), false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
			// The 18 used here also appears in the fade below.
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(1f, 1f, 1f), new Vector3(20f, 20f, 20f), 18, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 12, 18);
			
			
			// A second copy of the 701323 effect sits further back (8 against 5) and is drawn with
			// the FY/Water shader at scale 4.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701323, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.5f), false);
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 8);
			Script_Functions.objSetShader(Obj3, "FY/Water");
			float _Scale = 0.003f;
			// Set after objSetShader so the property is written on the new shader. Unity's
			// Renderer.material gives this renderer its own material instance, so other users of
			// the same material are not affected.
			Obj3.renderer.material.SetFloat("_Scale", _Scale);
			Script_Functions.objSetScale(Obj3, new Vector3(4f, 4f, 4f));
			
			// The shake starts 0.08 s after the effects.
			yield return new WaitForSeconds(0.08f);
			
			// Shakes for 0.24 s with amplitude (0, 0.2). The second vector works out to (0,
			// 1000/60 × 2 × π) ≈ (0, 104.72), so only the Y component moves.
			Script_Functions.objEarthQuake(0.24f, new Vector2(0, 0.2f), new Vector2(0, 1000f / 60) * 2 * Mathf.PI);
			
			
			
			// The longest wait, 0.86 s, comes after the shake and before idle.
			yield return new WaitForSeconds(0.86f);
			//*******************************

			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			
		}

		/// <summary>
		/// Places one hit effect on the defender, as SkillHit1308 does, but uses a scale fade and a
		/// single flash instead of a timed flash sequence, so it ends after one frame.
		/// </summary>
		protected IEnumerator SkillHit1312(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{


			
			
			// Each axis gets an offset in [-0.3, 0.3]. For example, -0.1 and 0.2 put the effect at
			// the hurt tag + (-0.1, 0.2, 0); Z is never jittered.
			float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
			//************************
			Vector3 Position = Vector3.zero;
			
			// Avatars and other NPCs index their model tags with different enums, so the branch
			// picks the matching TAGHURT.
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			// Position stays Vector3.zero until objGetTagPosition fills it through ref, and only
			// then is the jitter added.
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 701828, Position + new Vector3(ranfireX, ranfireY, 0));
			// The effect grows from 2.5 to 3 with the arguments 5 and 0.
			Script_Functions.objSetScaleFade(objMehaviour, Obj, new Vector3(2.5f, 2.5f, 2.5f), new Vector3(3f, 3f, 3f), 5, 0);
			Script_Functions.objPlaySoundEffect(Obj, "hit003", 1);

			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5);
			
			// A single flash, passing one argument fewer than the calls in SkillHit1308.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
			
						
			// It is reparented after the camera offset, so the effect keeps that placement while
			// following the defender.
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3); //移動到身上
				
			yield return null;
		}

		protected IEnumerator SkillCast1313(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// The cast, magic and hit stages for 1313 are all empty coroutines that yield one frame.
		/// </summary>
		protected IEnumerator SkillMagic1313(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 
		{

			yield return null;
		}

		protected IEnumerator SkillHit1313(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1314(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		
		//無間業火
		protected IEnumerator SkillMagic1314(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 
		{
			//***************************
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx becomes 1 only when objGetAngleEx returns exactly 90 as a float, and -1 for
			// any other value, including ones very close to 90.
			float angleEx = 1;
			if (Angle == 90)
			{
				angleEx *= 1; 
			}
			else
			{
				angleEx *= -1;
			}
			//****************************
			//*******************************
			GameObject Obj2 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Same empty-object lifetime as 1309–1312; 1315 uses 300.
			Script_Functions.objSetLife(Obj2, 180);
			//*******************************
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 704003, hitPosition + new Vector3(0, 0.5f, 0));
			// Obj and Obj1 are two copies of 704003 at the same point, 0.5 above hitPosition. One
			// is pushed forward 0.5 and the other back 0.4 against the camera, at speeds 30 and
			// 50.
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.forward * 0.5f);
			Script_Functions.objSetScale(Obj, new Vector3(2.5f, 3, 3));
			Script_Functions.objSetAnimaSpeed(Obj, 30);
			
			Script_Functions.objPlaySoundEffect(Obj, "fire008", 1);
			
			// It is placed at the same hitPosition + 0.5 as Obj; only its camera offset, back by
			// 0.4, and its speed of 50 differ.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 704003, hitPosition + new Vector3(0, 0.5f, 0));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 0.4f);
			Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 3, 3));
			Script_Functions.objSetAnimaSpeed(Obj1, 50);
			//***************************
			yield return null;
		}

		/// <summary>
		/// Uses the same jittered hurt-tag placement as SkillHit1312, but without a scale call and
		/// with a larger camera offset of 15. It ends after one frame.
		/// </summary>
		protected IEnumerator SkillHit1314(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
			//************************
			Vector3 Position = Vector3.zero;
			
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			// The jitter is again up to ±0.3 on X and Y, added to the defender's hurt tag.
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700438, Position + new Vector3(ranfireX, ranfireY, 0));
			Script_Functions.objPlaySoundEffect(Obj, "fire006", 1);
			
			// The camera offset of 15 is three times the 5 used in SkillHit1312.
			Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 15);
			
			// Same single flash as SkillHit1312.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
			
						
			Script_Functions.objAddChild(Obj, Defender.NPCObjectView.gameObject, 3); //移動到身上
				
			
			yield return null;
		}
		
		
		
		
		protected IEnumerator SkillCast1315(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		
		/// <summary>
		/// Builds a layered effect at hitPosition over time: Obj at 0 s, Obj1 and Obj7 at 0.2 s,
		/// then Obj3–Obj6 with sound at 0.4 s. The sound repeats at about 0.733 s, then a 3 s loop
		/// jitters the widths of Obj5 and Obj6 before five fades start at about 3.733 s. Obj and
		/// Obj7 get no fade.
		/// </summary>
		protected IEnumerator SkillMagic1315(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)  
		{
			//***************************
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx is 1 only when the angle is exactly 90, and -1 otherwise.
			float angleEx = 1;
			if (Angle == 90)
			{
				angleEx *= 1;
			}
			else
			{
				angleEx *= -1;
			}
			
			
			//****************************
			//*******************************
			GameObject Obj2 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// 300 is the largest life value in this group; the others use 180.
			Script_Functions.objSetLife(Obj2, 300);
			//*******************************
			GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 705067, hitPosition + new Vector3(0, 0f, 0));
			Script_Functions.objSetScale(Obj, new Vector3(3, 3, 3));
			Script_Functions.objSetAnimaSpeed(Obj, 30);
			
			// Each 0.2 s wait staggers the next group of effects.
			yield return new WaitForSeconds(0.2f);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 705070, hitPosition + new Vector3(0, 0f, 0));
			Script_Functions.objSetScale(Obj1, new Vector3(2, 2, 2));
			Script_Functions.objSetAnimaSpeed(Obj1, 60);

			GameObject Obj7 = Script_Functions.objCreateObject(objMehaviour.transform, 705069, hitPosition + new Vector3(0, 0f, 0));
			Script_Functions.objSetScale(Obj7, new Vector3(2, 2, 2));
			
			yield return new WaitForSeconds(0.2f);
			
			// Obj3 carries both sounds and plays them again at 436.
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 705072, hitPosition + new Vector3(0, 0.8f, 0));
			Script_Functions.objSetScale(Obj3, new Vector3(2.5f, 4, 4));
			Script_Functions.objPlaySoundEffect(Obj3, "mos046", 1f);
			Script_Functions.objPlaySoundEffect(Obj3, "cg034", 1f);
			
			// Obj4 is raised 3.3 and stretched to 8 on Y and Z, with the camera offset forward;
			// Obj5, at 3, gets a backward offset.
			GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 705071, hitPosition + new Vector3(0, 3.3f, 0));
			Script_Functions.objSetScale(Obj4, new Vector3(2, 8, 8));
			Script_Functions.objSetAnimaSpeed(Obj4, 30);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 1f);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 705074, hitPosition + new Vector3(0, 3f, 0));
			Script_Functions.objSetScale(Obj5, new Vector3(2.6f, 3.4f, 3.4f));
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 1f);
			Script_Functions.objSetAnimaSpeed(Obj5, 45);
			
			GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform, 705068, hitPosition + new Vector3(0, 0, 0));
			Script_Functions.objSetScale(Obj6, new Vector3(8, 3, 3));
			// It starts at 8 × 6 and grows toward 8 × 24 with the values 10 and 0. The plain scale
			// set just before it gives the object its size until the fade begins.
			Script_Functions.objSetScaleFade(objMehaviour, Obj6, new Vector3(8, 6, 6), new Vector3(8, 24, 24), 10, 0);
			// Moves Obj6 by (0, 0.4, 0) with the value 10; the two nulls are passed as they stand.
			Script_Functions.objSetMoveDir(null, null, Obj6, new Vector3(0, 0.4f, 0), 10, false);
			yield return new WaitForSeconds(0.333f);
			
			// These repeat the two sounds from 417 once 0.333 s have passed.
			Script_Functions.objPlaySoundEffect(Obj3, "mos046", 1f);
			Script_Functions.objPlaySoundEffect(Obj3, "cg034", 1f);
			
			// Runs on Obj6 after its scale fade and move were started and before the loop writes
			// its scale directly.
			Script_Functions.objClearBeHaviour(Obj6);
			//剛開始兩條交錯
			for (int i = 0; i < 20; i ++ )
			{
				// Each pass sets Obj6's X to 7 then 8, 0.025 s apart, then Obj5's X to 2.3 then
				// 2.6, 0.05 s apart. One pass takes 0.15 s and 20 passes take 3 s. Both end at
				// their widths of 8 and 2.6.
				Script_Functions.objSetScale(Obj6, new Vector3(7f, 24f, 24f));
				yield return new WaitForSeconds(0.025f);
				Script_Functions.objSetScale(Obj6, new Vector3(8f, 24f, 24f));
				yield return new WaitForSeconds(0.025f);
				Script_Functions.objSetScale(Obj5, new Vector3(2.3f, 3.4f, 3.4f));
				yield return new WaitForSeconds(0.05f);
				Script_Functions.objSetScale(Obj5, new Vector3(2.6f, 3.4f, 3.4f));
				yield return new WaitForSeconds(0.05f);
			}
			
			// Shrinks Obj6's X from 8 to 0 while Y and Z stay 24, so it collapses sideways as it
			// fades.
			Script_Functions.objSetScaleFade(objMehaviour, Obj6, new Vector3(8f, 24f, 24f), new Vector3(0f, 24f, 24f), 30, 0);

			// Obj1, Obj6 and Obj3 fade with 20 and 30, Obj4 with 30 and 20, and Obj5 with 20 and
			// 10.
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 30);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 20, 30);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 20, 30);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 30, 20);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 20, 10);
			
			// Control returns one frame after the fades are started, without waiting for them to
			// finish.
			yield return null;
		}
		
	}
	
}
