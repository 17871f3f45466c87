/*
 * Coroutines that stage the effects and sounds of skills 1305 to 1308, each moving forward through
 * WaitForSeconds pauses. The Magic coroutines read the attacker's facing once. An angle of exactly
 * 90 gives a sign of +1 and any other value gives -1, and that sign mirrors x offsets and x
 * scales. They then play attacker clips, spawn effect objects under objMehaviour's transform
 * relative to the attacker, and attach a sword slash built from a loaded material. Each ends by
 * detaching the slash and looping the idle animation. The Hit coroutines place effects at the
 * defender's hurt tag with up to 0.3 of random jitter and flash the defender, and only
 * SkillHit1305 also bobs the defender over time; the Cast coroutines for 1306 to 1308 yield once
 * and do nothing else.
 */
using UnityEngine;
using System.Collections;
using Oblefen;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;


namespace Effect.Function
{
    public	partial	class SkillScript
    {
		#region 강타(몸통)

		/// <summary>
		/// The pauses add up to about 1.93 s before idle: 0.1, 0.1, 0.1, 0.2 and 0.23 s, then four
		/// 0.1 s burst steps, then 0.8 s.
		/// </summary>
		protected IEnumerator SkillMagic1305(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The comparison with 90 is exact, so any other returned value, however close, selects
			// the mirrored branch.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float AngleEx = 1.0f;
			// AngleEx ends as +1 when Angle is exactly 90 and as -1 otherwise; multiplying by it
			// flips the x offset and x scale of the side effect below.
			if (Angle == 90)
			{
				AngleEx *= 1.0f;
			}
			else
			{
				AngleEx *= -1.0f;
			}


			GameObject TempObj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(TempObj01, 180);



			// 애니메이션 사용 웨펀마스터
			Script_Functions.objAddClipAnim(Attacker, "w14at00001");
			// The base clip is registered first, and then w14at00001_1 is cut from its 13 to 19
			// range, so this call names a clip that is already added.
			Script_Functions.objAddClipAnim(Attacker, "w14at00001", "w14at00001_1", 13, 19, false);
			// ClampForever holds the last pose of the cut clip until the next objSetAnimation, so
			// the attacker stays on it through the pauses that follow.
			Script_Functions.objSetAnimation(Attacker, "w14at00001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.1f);


			GameObject TempObj03 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701301, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
			Script_Functions.objSetScale(TempObj03, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, TempObj03, 255, 0, 40, 10);
			Script_Functions.objPlaySoundEffect(TempObj03, "cg002", 1.0f);



			yield return new WaitForSeconds(0.1f);
			// With Angle 90 this object sits at x = +0.8, and otherwise at x = -0.8, always 1
			// below the attacker and 1 toward negative z.
			GameObject TempObj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701302, Attacker.NPCObjectView.gameObject, new Vector3(0.8f * AngleEx, -1.0f, -1.0f));
			Script_Functions.objSetScaleFade(objMehaviour, TempObj02, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(1.3f, 1.3f, 1.3f), 5);
			// This runs after the 1 to 1.3 scale fade is started and sets the x scale to AngleEx,
			// so the object is mirrored when the attacker does not face 90.
			Script_Functions.objSetScale(TempObj02, new Vector3(1.0f * AngleEx, 1.0f, 1.0f));
			Script_Functions.objTranslateTo(TempObj02, Camera.mainCamera.gameObject, Vector3.back * 5.0f);



			yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025", 1.0f);

			yield return new WaitForSeconds(0.2f);

			// 애니메이션 사용
			Script_Functions.objAddClipAnim(Attacker, "w14at00001");
			// The second cut, 20 to 26, follows the first, and the speed is raised to 10 right
			// after it is set.
			Script_Functions.objAddClipAnim(Attacker, "w14at00001", "w14at00001_2", 20, 26, false);
			Script_Functions.objSetAnimation(Attacker, "w14at00001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			Material swordMt = GData.dataLoadManager.LoadSlashMaterial(790030, "790036");
			// The slash hangs from the right-hand tag with the loaded material, is given life 30,
			// and is detached explicitly once the last pause ends.
			GameObject TempObjRtSlash = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.3f, 1.3f, 1.2f, true, 0, swordMt, Vector3.forward);
			Script_Functions.objSetLife(TempObjRtSlash, 30);



			yield return new WaitForSeconds(0.23f);
			// The y entry of the last vector becomes about 104.72 (16.666667 × 2π), and both
			// vectors have x = 0, so only their y components are nonzero.
			Script_Functions.objEarthQuake(0.03f, new Vector2(0, 0.07f), new Vector2(0, 16.666667f) * 2 * Mathf.PI);


			// Num and Num1 are set opposite to AngleEx. With Angle 90, Num is -1 and Num1 is +1;
			// otherwise Num is +1 and Num1 is -1.
			float Num = -1.0f;
			float Num1;
			if (Angle == 90)
			{
				Num *= 1.0f;
				Num1 = 1.0f;
			}
			else
			{
				Num *= -1.0f;
				Num1 = -1.0f;
			}

			// The float counter runs 0, 1, 2, 3, so there are four steps. The x offset Num -
			// i*Num1 gives -1, -2, -3, -4 when facing 90 and 1, 2, 3, 4 otherwise, moving one unit
			// farther from the attacker each 0.1 s.
			for (float i = 0; i < 4; i++)
			{
				GameObject TempObj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(Num - (i * Num1), 0.0f, -0.2f));
				// Each step pairs two objects at the same x: the second sits 0.5 lower and 0.4
				// nearer in z, is pushed 5 rather than 7 against the camera, and is stretched to
				// 3.3 in y and z.
				GameObject TempObj001 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701304, Attacker.NPCObjectView.gameObject, new Vector3(Num - (i * Num1), -0.5f, -0.6f));
				Script_Functions.objTranslateTo(TempObj, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
				Script_Functions.objTranslateTo(TempObj001, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
				Script_Functions.objSetScale(TempObj, new Vector3(2.0f, 2.0f, 2.0f));
				Script_Functions.objSetScale(TempObj001, new Vector3(2.0f, 3.3f, 3.3f));
				Script_Functions.objSetAnimaSpeed(TempObj, 30);
				Script_Functions.objSetAnimaSpeed(TempObj001, 30);

				Script_Functions.objPlaySoundEffect(TempObj, "bomb001", 1.0f);
				yield return new WaitForSeconds(0.1f);
			}


			// The slash is detached and the idle loop starts 0.8 s after the last burst; the
			// ClampForever pose held until then is replaced by a 0.1 blend.
			yield return new WaitForSeconds(0.8f);
			Script_Functions.objDetach(TempObjRtSlash);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		}
        
        /// <summary>
        /// The hit runs about 0.96 s. It spawns the impact, then issues a bounce of height 1, and
        /// 0.8 s later a bounce of height 0.1. After another 0.16 s it may snap the defender to y =
        /// 0, then ends the empty object.
        /// </summary>
        protected IEnumerator SkillHit1305(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			GameObject TempObj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// UnityEngine.Random.Range with floats can return either bound, so each jitter axis
			// lies in [-0.3, 0.3].
			float RanfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float RanfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

			Vector3 Position = Vector3.zero;
			// Avatars read the hurt point through the PC tag set and every other type through the
			// NPC tag set; Position starts at zero and is filled by reference.
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}

			GameObject TempObj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(RanfireX, RanfireY, 0.0f));
			Script_Functions.objPlaySoundEffect(TempObj01, "hit003", 1.0f);
			Script_Functions.objTranslateTo(TempObj01, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			Script_Functions.objAddChild(TempObj01, Defender.NPCObjectView.gameObject, 3);


			float fTime = 0.4f;
			float fPower = 1.0f;

			// 모션을 활용해 줍니다.
			EffectAttributes pAttrib = Defender.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
			// A defender without EffectAttributes counts as zero move acceleration, which leaves
			// the bounce allowed.
			Vector3 vecMoveAcc = (pAttrib == null) ? Vector3.zero : pAttrib.m_ActionDatas.m_MoveAcc;
			// The unbraced outer if owns the inner one. A bounce needs zero move acceleration and
			// either a missing MonsterData, a missing Attr, or Attr.Get(5) at or below 0; the null
			// checks short-circuit before Get is called.
			if (vecMoveAcc == Vector3.zero)
				if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0)
				{
					// With fTime 0.4 and fPower 1.0, the target is 1 above the defender's position
					// and the timing arguments are 1.6 and 0.8, with 0.6 between them.
					Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0, fPower, 0), 4 * fTime, 0.6f, 2 * fTime);
				}
			// The two fTime waits make 0.8 s between the first and second bounce calls.
			yield return new WaitForSeconds(1 * fTime);

			yield return new WaitForSeconds(1 * fTime);

			// The second bounce reuses the same call with fTime 0.08 and fPower 0.1, giving a
			// target 0.1 up and timing arguments of 0.32 and 0.16.
			fTime = 0.08f;
			fPower = 0.1f;

			if (vecMoveAcc == Vector3.zero)
				if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0)
				{
					Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0, fPower, 0), 4 * fTime, 0.6f, 2 * fTime);
				}
			yield return new WaitForSeconds(1 * fTime);

			yield return new WaitForSeconds(1 * fTime);
			// vecMoveAcc was read once at the start, but MonsterData is read again here. If the
			// test still passes, the defender's behaviour is cleared and it is set to y = 0 while
			// keeping its current x and z.
			if (vecMoveAcc == Vector3.zero && (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0))
			{
				Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
				Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x, 0, Defender.GetPosition().z));
			}
			Script_Functions.objSetLife(TempObj, 0);
			yield return null;
		}


		#endregion


		#region 파찰(다중타격)

		/// <summary>
		/// The coroutine yields a single null and ends after one frame with no effect.
		/// </summary>
		protected IEnumerator SkillCast1306(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// The opening matches SkillMagic1305 with other effect ids. The pauses total 1.65 s: 0.1,
		/// 0.1, 0.3 and 0.05 s, three 0.1 s steps, and 0.8 s. The swd025 sound plays together with
		/// the second clip instead of 0.1 s later.
		/// </summary>
		protected IEnumerator SkillMagic1306(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float AngleEx = 1.0f;
			if (Angle == 90)
			{
				AngleEx *= 1.0f;
			}
			else
			{
				AngleEx *= -1.0f;
			}

			GameObject TempObj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(TempObj01, 180);



			// 애니메이션 사용 웨펀마스터
			Script_Functions.objAddClipAnim(Attacker, "w14at00001");
			Script_Functions.objAddClipAnim(Attacker, "w14at00001", "w14at00001_1", 13, 19, false);
			Script_Functions.objSetAnimation(Attacker, "w14at00001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.1f);


			GameObject TempObj03 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701318, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
			Script_Functions.objSetScale(TempObj03, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objSetMixerFadeOut(objMehaviour, TempObj03, 255, 0, 40, 10);
			Script_Functions.objPlaySoundEffect(TempObj03, "cg002", 1.0f);



			yield return new WaitForSeconds(0.1f);
			GameObject TempObj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701317, Attacker.NPCObjectView.gameObject, new Vector3(0.8f * AngleEx, -1.0f, -1.0f));
			Script_Functions.objSetScaleFade(objMehaviour, TempObj02, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(1.3f, 1.3f, 1.3f), 5);
			Script_Functions.objSetScale(TempObj02, new Vector3(1.0f * AngleEx, 1.0f, 1.0f));
			Script_Functions.objTranslateTo(TempObj02, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

			yield return new WaitForSeconds(0.3f);

			// 애니메이션 사용
			Script_Functions.objAddClipAnim(Attacker, "w14at00001");
			Script_Functions.objAddClipAnim(Attacker, "w14at00001", "w14at00001_2", 20, 26, false);
			Script_Functions.objSetAnimation(Attacker, "w14at00001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025", 1.0f);
			Material swordMt = GData.dataLoadManager.LoadSlashMaterial(790030, "790031");
			GameObject TempObj00 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.3f, 1.3f, 1.2f, true, 0, swordMt, Vector3.forward);
			Script_Functions.objSetLife(TempObj00, 30);



			yield return new WaitForSeconds(0.05f);

			float Num = -1.0f;
			// The initial 1.0 is overwritten in both branches, giving the same Num and Num1 pairs
			// as in SkillMagic1305.
			float Num1 = 1.0f;
			if (Angle == 90)
			{
				Num *= 1.0f;
				Num1 = 1.0f;
			}
			else
			{
				Num *= -1.0f;
				Num1 = -1.0f;
			}

			// There are three steps at x offsets -1, -2, -3 when facing 90 and 1, 2, 3 otherwise,
			// each 0.1 s apart.
			for (float i = 0; i < 3; i++)
			{
				GameObject TempObj01_1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701316, Attacker.NPCObjectView.gameObject, new Vector3(Num - (i * Num1), 0.0f, -0.6f));
				// The x scale follows Num rather than AngleEx: it is -3.2 when facing 90 and +3.2
				// otherwise, the opposite sign to the side effect spawned earlier.
				Script_Functions.objSetScale(TempObj01_1, new Vector3(3.2f * Num, 3.2f, 3.2f));
				Script_Functions.objSetAnimaSpeed(TempObj01_1, 40);
				Script_Functions.objTranslateTo(TempObj01_1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
				// Both sounds start on the same object in the same frame for every step.
				Script_Functions.objPlaySoundEffect(TempObj01_1, "sht008", 1.0f);
				Script_Functions.objPlaySoundEffect(TempObj01_1, "ice001", 1.0f);
				yield return new WaitForSeconds(0.1f);
			}


			yield return new WaitForSeconds(0.8f);
			Script_Functions.objDetach(TempObj00);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		}
        
        /// <summary>
        /// Two objects spawn in one frame. The first is jittered at the hurt point and attached to
        /// the defender, and the second sits 0.5 above the unjittered hurt point; the defender is
        /// never moved.
        /// </summary>
        protected IEnumerator SkillHit1306(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
			float RanfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float RanfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}

			GameObject TempObj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(RanfireX, RanfireY, 0.0f));
			Script_Functions.objPlaySoundEffect(TempObj01, "hit001", 1.0f);
			Script_Functions.objTranslateTo(TempObj01, Camera.mainCamera.gameObject, Vector3.back * 15.0f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			Script_Functions.objAddChild(TempObj01, Defender.NPCObjectView.gameObject, 3);


			// This object takes no jitter, so it always lands at the same height above the hurt
			// tag.
			GameObject TempObj02 = Script_Functions.objCreateObject(objMehaviour.transform, 700414, Position + new Vector3(0, 0.5f, 0));
			Script_Functions.objSetScale(TempObj02, new Vector3(2.0f, 2.0f, 2.0f));
			Script_Functions.objTranslateTo(TempObj02, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objPlaySoundEffect(TempObj02, "ice002", 1.0f);
			yield return null;
        }

		#endregion



		#region 차단

		/// <summary>
		/// The coroutine yields a single null and ends after one frame with no effect.
		/// </summary>
		protected IEnumerator SkillCast1307(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// The pauses total 1.44 s: 0.04, 0.04, 0.3, 0.16, 0.1 and 0.8 s. The attacker's pose is
		/// frozen during the first 0.38 s and released at speed 10.
		/// </summary>
		protected IEnumerator SkillMagic1307(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float AngleEx = 1.0f;
			if (Angle == 90)
			{
				AngleEx *= 1.0f;
			}
			else
			{
				AngleEx *= -1.0f;
			}

			GameObject TempObj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			// 애니메이션 사용 웨펀마스터
			Script_Functions.objSetAnimation(Attacker, "w14at00005", WrapMode.ClampForever);
			// Speed 0 holds the attacker on w14at00005 until objResetAnimationSpeed runs after the
			// 0.3 s pause.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

			Material swordMt = GData.dataLoadManager.LoadSlashMaterial(790030, "790035");
			// The slash is created while the pose is frozen; 0.08f * 10 evaluates to 0.8. It gets
			// no life value and is removed only by the detach at the end.
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.0f, 1.0f, 0.08f * 10, true, 0, swordMt, Vector3.forward);

			yield return new WaitForSeconds(0.04f);

			GameObject TempObj20 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701311, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
			Script_Functions.objSetAnimaSpeed(TempObj20, 60);
			Script_Functions.objSetScale(TempObj20, new Vector3(2.0f, 2.0f, 2.0f));

			yield return new WaitForSeconds(0.04f);
			Script_Functions.objPlaySoundEffect(TempObj20, "cg002", 1.0f);

			// The side effect sits at x = +0.9 when facing 90 and -0.9 otherwise, 1.5 below the
			// attacker, with its x scale mirrored the same way.
			GameObject TempObj02_1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701310, Attacker.NPCObjectView.gameObject, new Vector3(0.9f * AngleEx, -1.5f, 0));
			Script_Functions.objSetScale(TempObj02_1, new Vector3(2.0f * AngleEx, 2.0f, 2.0f));
			Script_Functions.objTranslateTo(TempObj02_1, Camera.mainCamera.gameObject, Vector3.back * 50.0f);


			yield return new WaitForSeconds(0.3f);
			// The speed is reset before the clip is set again with a 0.15 blend and then raised to
			// 10, so the final speed is 10.
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objSetAnimation(Attacker, "w14at00005", WrapMode.ClampForever, 0.15f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			// The same object id 701311 is spawned a second time, 0.3 lower and 0.3 nearer in z,
			// with y and z stretched to 4 and a slower speed of 20 against the earlier 60.
			GameObject TempObj03 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701311, Attacker.NPCObjectView.gameObject, new Vector3(0, -0.3f, -0.3f));
			Script_Functions.objSetAnimaSpeed(TempObj03, 20);
			Script_Functions.objSetScale(TempObj03, new Vector3(2.0f, 4.0f, 4.0f));

			yield return new WaitForSeconds(0.16f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025", 1.0f);
			yield return new WaitForSeconds(0.1f);






			// Together with the previous 0.1 s, this leaves 0.9 s between the swd025 sound and the
			// detach.
			yield return new WaitForSeconds(0.8f);
			Script_Functions.objDetach(TempObj02);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			// The empty object is ended only after the idle animation has been set.
			Script_Functions.objSetLife(TempObj01, 0);
		}
        
        /// <summary>
        /// This matches the first half of SkillHit1306, but adds fire006 on the same impact object,
        /// so both sounds start together.
        /// </summary>
        protected IEnumerator SkillHit1307(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
			float RanfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float RanfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}

			GameObject TempObj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(RanfireX, RanfireY, 0.0f));
			Script_Functions.objPlaySoundEffect(TempObj01, "hit001", 1.0f);
			Script_Functions.objTranslateTo(TempObj01, Camera.mainCamera.gameObject, Vector3.back * 15.0f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
			Script_Functions.objAddChild(TempObj01, Defender.NPCObjectView.gameObject, 3);


			Script_Functions.objPlaySoundEffect(TempObj01, "fire006", 1.0f);
			yield return null;
        }

		#endregion


		#region 베기

		/// <summary>
		/// The coroutine yields a single null and ends after one frame with no effect.
		/// </summary>
		protected IEnumerator SkillCast1308(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// The pauses total 1.55 s: 0.2, 0.3, 0.05, 0.2 and 0.8 s. Unlike SkillMagic1307, the slash
		/// is attached only after the frozen pose is released.
		/// </summary>
		protected IEnumerator SkillMagic1308(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float AngleEx = 1.0f;
			if (Angle == 90)
			{
				AngleEx *= 1.0f;
			}
			else
			{
				AngleEx *= -1.0f;
			}

			GameObject TempObj01 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		   

			// 애니메이션 사용 웨펀마스터
			Script_Functions.objSetAnimation(Attacker, "w14at00005", WrapMode.ClampForever);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);


			GameObject TempObj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701314, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
			// The last fade argument is 20 here, against 10 in the 1305 and 1306 sequences.
			Script_Functions.objSetMixerFadeOut(objMehaviour, TempObj02, 255, 0, 40, 20);

			yield return new WaitForSeconds(0.2f);
			Script_Functions.objPlaySoundEffect(TempObj02, "cg002", 1.0f);
			GameObject TempObj02_1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701315, Attacker.NPCObjectView.gameObject, new Vector3(0.9f * AngleEx, -1.5f, 0));
			// Scale and the 50-unit camera push are applied to TempObj02_1, the slash effect,
			// while the aura keeps its defaults.
			Script_Functions.objSetScale(TempObj02_1, new Vector3(2.0f * AngleEx, 2.0f, 2.0f));
			Script_Functions.objTranslateTo(TempObj02_1, Camera.mainCamera.gameObject, Vector3.back * 50.0f);


			yield return new WaitForSeconds(0.3f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objSetAnimation(Attacker, "w14at00005", WrapMode.ClampForever, 0.15f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025", 1.0f);

			Material swordMt = GData.dataLoadManager.LoadSlashMaterial(790030, "790038");
			// This slash is created after the speed is raised to 10, and, as in 1307, it has no
			// life value and is removed by the detach below.
			GameObject TempObj01_1 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.0f, 1.0f, 0.08f * 10, true, 0, swordMt, Vector3.forward);

			yield return new WaitForSeconds(0.05f);
			// This is the only push in this code along Vector3.forward. The object starts 2.3
			// toward negative z and is scaled 5, 7, 7.
			GameObject TempObj03 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701313, Attacker.NPCObjectView.gameObject, new Vector3(0.2f, -0.2f, -2.3f));
			Script_Functions.objTranslateTo(TempObj03, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
			Script_Functions.objSetScale(TempObj03, new Vector3(5.0f, 7.0f, 7.0f));
			Script_Functions.objSetAnimaSpeed(TempObj03, 39);
			Script_Functions.objPlaySoundEffect(TempObj03, "th002", 1.0f);

			yield return new WaitForSeconds(0.2f);
			// The same id 701313 is spawned again, 0.2 s later, lower and closer in. It is smaller
			// at 3, 5, 5 and is pushed back 4 instead of forward.
			GameObject TempObj03_1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701313, Attacker.NPCObjectView.gameObject, new Vector3(0.2f, -1.0f, -1.0f));
			Script_Functions.objTranslateTo(TempObj03_1, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
			Script_Functions.objSetScale(TempObj03_1, new Vector3(3, 5, 5));
			Script_Functions.objSetAnimaSpeed(TempObj03_1, 40);


			yield return new WaitForSeconds(0.8f);
			// The slash is detached and the empty object ended before the idle loop is set with a
			// 0.2 blend.
			Script_Functions.objDetach(TempObj01_1);
			Script_Functions.objSetLife(TempObj01, 0);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		}

        #endregion
    }
}
