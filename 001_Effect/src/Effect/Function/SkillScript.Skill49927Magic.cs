/*
 * Plays one timed skill sequence for the attacker as a Unity coroutine, so the caller must drive
 * the returned IEnumerator and each yield spaces the steps in time. The method first works out a
 * facing sign and creates an empty parent object. It then plays two cut sub-clips of the
 * attacker's "at002" animation, attaches a sword slash, spawns layered effect objects at offsets
 * from the attacker, and adds sounds and a screen shake. At the end it detaches the slash, returns
 * the attacker to the idle loop and gives the parent a life of 0. The attacker is checked for
 * death twice: once before anything plays and once before that cleanup.
 */
using Solleren.Characters;
using Solleren;
using Oblefen.Defines;
using Oblefen.GameData;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// スキルのマジック [ 雷鳴閃(らいめいせん/紫雷の剣士スキル) ] 
		/// </summary>
		/// <param name='objMehaviour'>
		/// コルーチンを動かすのに必要なインスタンス
		/// </param>
		/// <param name='Attacker'>
		/// 攻撃者
		/// </param>
		/// <param name='Defender'>
		/// 防御側
		/// </param>
		/// <param name='hitPosition'>
		/// 喰らった位置
		/// </param>
		/// <param name='fAnimRate'>
		/// アニメーションの再生速度
		/// </param>
		/// <param name='pMagicData'>
		/// スキルのパラメータ (FXData.bytearyからロードしたやつ)
		/// </param>
		protected System.Collections.IEnumerator SkillMagic49927 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			/// 左右判定
			float Angle	= Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx is a mirror sign that starts at 1 and ends as +1 only when Angle is exactly
			// 90f; any other value, such as 270f or 89.9f, gives -1. Every later X offset and X
			// scale is multiplied by it. For example, angleEx*-2 places an effect at X -2 when the
			// angle is 90 and at X +2 otherwise, and angleEx*4.5f becomes -4.5, which flips that
			// effect horizontally.
			var angleEx	= 1f;
			
			// This is an exact float comparison, so only a value of exactly 90f selects the +1
			// branch.
			if(Angle == 90f)
			{
				angleEx	*= 1;
			}
			else
			{
				angleEx	*= -1f;
			}

			/// 親オブジェクトの生成
			var Obj	= Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			/// 自分が死んでいたら終了する
			if(Attacker.IsDead())
			{
				// This first death check runs after Obj has been created but before any animation,
				// sound or effect. Leaving here also skips the objSetLife(Obj, 0) call at the end.
				yield break;
			}

			// The full "at002" clip is started first. A sub-clip "at002_1" is then cut from range
			// 0–10 and played by name, so it is added before it is played. Both calls pass the
			// same 0.2f value.
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever, 0.2f);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 10, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			// The waits add up to 0.05 + 0.35 + 0.10 + 0.2 + 0.15 + 0.25 = 1.1 s between the first
			// animation call and the cleanup. Unity's WaitForSeconds counts scaled time, so
			// changing the time scale stretches or shrinks the whole sequence.
			yield return new WaitForSeconds(0.05f);

			/// エフェクト6
			var objEffect0 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0, 0, 0));
			// objEffect0's offset is angleEx*0, which is 0 for either facing, so it sits on the
			// attacker. Its X scale still carries the sign. Both sounds below are started on this
			// object in the same frame.
			Script_Functions.objTranslateTo(objEffect0, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetScale(objEffect0, new Vector3(angleEx*3.5f, 3.5f, 3.5f));
			// This is the only effect call that also receives objMehaviour, the coroutine host.
			// The values run from 255 down to 0.
			Script_Functions.objSetMixerFadeOut(objMehaviour, objEffect0, 255, 0, 30, 20);
			Script_Functions.objPlaySoundEffect(objEffect0, "act007", 1f, false);
			Script_Functions.objPlaySoundEffect(objEffect0, "cg031", 1f, false);
			// This wait separates the "act007"/"cg031" pair from "act008", which is played on the
			// same objEffect0 afterwards.
			yield return new WaitForSeconds(0.35f);

			/// SE6
			Script_Functions.objPlaySoundEffect(objEffect0, "act008", 1f, false);
			yield return new WaitForSeconds(0.10f);

			/// アニメーション2
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 11, 18, false);
			// "at002_2" takes range 11–18 of "at002", which follows directly after the 0–10 range
			// used for "at002_1". It is played with a 0.1f value, half of the 0.2f used earlier.
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
			// The speed is applied to the attacker's view object after the switch to "at002_2", so
			// it affects this second sub-clip.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			// The slash material is loaded here, just before the slash is created, and is passed
			// in as useMaterial.
			var useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");
			// The slash is attached at MODELTAGINDEX_NPC.TAGPOINT01. The returned TempObj01 is
			// held until the end of the method, where it is detached. If the attacker dies during
			// the last wait, that detach does not happen.
			var TempObj01	= Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.2f, 0.15f, true, 0, useMaterial, Vector3.forward);
			// After this wait, every effect down to the 0.15 s wait further on is spawned within a
			// single frame.
			yield return new WaitForSeconds(0.2f);

			/// エフェクトここから
			/// エフェクト1
			var objEffect1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700418, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2, 0, 0));
			// objEffect1 and objEffect3 use the same prefab 700418, the same mirrored offset of
			// -2, scale 4.5, forward*5 and speed 15. Only objEffect3 is given a different shader.
			Script_Functions.objSetScale(objEffect1, new Vector3(angleEx*4.5f, 4.5f, 4.5f));
			Script_Functions.objTranslateTo(objEffect1, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetAnimaSpeed(objEffect1, 15);

			/// エフェクト3
			var objEffect3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700418, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2, 0, 0));
			Script_Functions.objSetScale(objEffect3, new Vector3(angleEx*4.5f, 4.5f, 4.5f));
			Script_Functions.objTranslateTo(objEffect3, Camera.mainCamera.gameObject, Vector3.forward * 5);
			Script_Functions.objSetAnimaSpeed(objEffect3, 15);
			// The shader is swapped first and _Scale is set afterwards. Going through
			// renderer.material gives this renderer its own material instance, so the 0.005 value
			// reaches objEffect3 only.
			Script_Functions.objSetShader(objEffect3, "FY/Water");
			var _Scale = 0.005f;
			objEffect3.renderer.material.SetFloat("_Scale", _Scale);
		
			/// エフェクト4
			var objEffect4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705008, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2, -0.6f, 0));
			// objEffect4 uses prefab 705008 at (-2, -0.6). Its uniform 0.3 scale is not multiplied
			// by angleEx. It is moved with Vector3.back * 5, the opposite direction from the
			// forward * 5 used for objEffect1 and objEffect3.
			Script_Functions.objSetScale(objEffect4, new Vector3(0.3f, 0.3f, 0.3f));
			Script_Functions.objTranslateTo(objEffect4, Camera.mainCamera.gameObject, Vector3.back * 5);
			
			Script_Functions.objPlaySoundEffect(objEffect4, "bomb002", 1f, false);
			Script_Functions.objPlaySoundEffect(objEffect4, "bomb007", 1f, false);

			// The first vector stays (0, 0.07). The second vector's Y is 1000/60 × 2 × π, which is
			// about 16.667 × 6.283 ≈ 104.72. Its X is 0.
			Script_Functions.objEarthQuake(0.03f, new Vector2(0f, 0.07f), new Vector2(0f, 1000f/60f) * 2f * Mathf.PI);

			/// エフェクト5
			var objEffect5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.1f, -0.6f, 0));
			// objEffect5 to objEffect12 fill a grid of eight cells with prefab 700417 at scale
			// 2.5. X takes the values -2.1, -1.8 and -1.5, and Y takes -1.4, -0.6 and 0.2. Every
			// cell of the 3×3 grid is used except (-1.8, -1.4).
			Script_Functions.objTranslateTo(objEffect5, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect5, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.1f, 0.2f, 0));
			Script_Functions.objTranslateTo(objEffect6, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect6, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.5f, -0.6f, 0));
			Script_Functions.objTranslateTo(objEffect7, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect7, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect8 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.5f, 0.2f, 0));
			Script_Functions.objTranslateTo(objEffect8, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect8, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect9 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.1f, -1.4f, 0));
			Script_Functions.objTranslateTo(objEffect9, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect9, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect10 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.5f, -1.4f, 0));
			Script_Functions.objTranslateTo(objEffect10, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect10, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, -0.6f, 0));
			Script_Functions.objTranslateTo(objEffect11, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect11, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			var objEffect12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, 0.2f, 0));
			Script_Functions.objTranslateTo(objEffect12, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect12, new Vector3(angleEx*2.5f, 2.5f, 2.5f));
			
			// Five of the eight get a second objTranslateTo call with forward * 4, issued after
			// their back * 5 call: the cells at Y -0.6 and -1.4. objEffect6, objEffect8 and
			// objEffect12, at Y 0.2, keep only back * 5.
			Script_Functions.objTranslateTo(objEffect5, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect7, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect9, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect10, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect11, Camera.mainCamera.gameObject, Vector3.forward * 4);
		
			/// エフェクト6
			var objEffect34 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.1f, -0.6f, 0));
			// objEffect34 to objEffect41 repeat the eight offsets of objEffect5 to objEffect12, in
			// the same order. They use prefab 700319, an unmirrored size of 1 on Y and Z, and
			// speed 25.
			Script_Functions.objTranslateTo(objEffect34, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect34, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect34, 25);
			
			var objEffect35 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.1f, 0.2f, 0));
			Script_Functions.objTranslateTo(objEffect35, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect35, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect35, 25);
			
			var objEffect36 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.5f, -0.6f, 0));
			Script_Functions.objTranslateTo(objEffect36, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect36, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect36, 25);
			
			var objEffect37 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.5f, 0.2f, 0));
			Script_Functions.objTranslateTo(objEffect37, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect37, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect37, 25);
			
			var objEffect38 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.1f, -1.4f, 0));
			Script_Functions.objTranslateTo(objEffect38, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect38, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect38, 25);
			
			var objEffect39 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.5f, -1.4f, 0));
			Script_Functions.objTranslateTo(objEffect39, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect39, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect39, 25);
			
			var objEffect40 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, -0.6f, 0));
			Script_Functions.objTranslateTo(objEffect40, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect40, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect40, 25);
			
			var objEffect41 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, 0.2f, 0));
			Script_Functions.objTranslateTo(objEffect41, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect41, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect41, 25);
			
			// These are the same five positions that were given forward * 4 in the 700417 layer,
			// so the two layers line up.
			Script_Functions.objTranslateTo(objEffect34, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect36, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect38, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect39, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect40, Camera.mainCamera.gameObject, Vector3.forward * 4);
		
			// This wait splits the inner grid from the outer ring spawned next.
			yield return new WaitForSeconds(0.15f);

			/// エフェクト13
			var objEffect13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.7f, -1.4f, 0));
			// objEffect13 to objEffect20 form a ring of eight around (-1.8, -0.2) at scale 1.5.
			// The corners lie ±0.9 in X and ±1.2 in Y from that centre. The sides lie ±1.2 in X at
			// Y -0.2, and ±1.6 in Y at X -1.8.
			Script_Functions.objTranslateTo(objEffect13, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect13, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.7f, 1, 0));
			Script_Functions.objTranslateTo(objEffect14, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect14, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect15 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.9f, -1.4f, 0));
			Script_Functions.objTranslateTo(objEffect15, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect15, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect16 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.9f, +1, 0));
			Script_Functions.objTranslateTo(objEffect16, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect16, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect17 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-3, -0.2f, 0));
			Script_Functions.objTranslateTo(objEffect17, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect17, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect18 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.6f, -0.2f, 0));
			Script_Functions.objTranslateTo(objEffect18, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect18, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect19 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, -1.8f, 0));
			Script_Functions.objTranslateTo(objEffect19, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect19, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			var objEffect20 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700417, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, 1.4f, 0));
			Script_Functions.objTranslateTo(objEffect20, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect20, new Vector3(angleEx*1.5f, 1.5f, 1.5f));
			
			// Forward * 4 is added for the ring points with Y at or below -0.2, which are
			// objEffect13, 15, 17, 18 and 19. objEffect14, 16 and 20 keep only back * 5.
			Script_Functions.objTranslateTo(objEffect13, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect15, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect17, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect18, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect19, Camera.mainCamera.gameObject, Vector3.forward * 4);
			
			/// エフェクト6
			var objEffect61 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.7f, -1.4f, 0));
			// objEffect61 to objEffect68 repeat the ring's eight offsets with prefab 700319 at
			// speed 25. Some lines write the Y/Z scale as the integer 1 and others as 1f, which is
			// the same value.
			Script_Functions.objTranslateTo(objEffect61, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect61, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect61, 25);
			
			var objEffect62 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.7f, 1, 0));
			Script_Functions.objTranslateTo(objEffect62, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect62, new Vector3(angleEx*1f, 1, 1));
			Script_Functions.objSetAnimaSpeed(objEffect62, 25);
			
			var objEffect63 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.9f, -1.4f, 0));
			Script_Functions.objTranslateTo(objEffect63, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect63, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect63, 25);
			
			var objEffect64 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.9f, +1, 0));
			Script_Functions.objTranslateTo(objEffect64, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect64, new Vector3(angleEx*1f, 1, 1));
			Script_Functions.objSetAnimaSpeed(objEffect64, 25);
			
			var objEffect65 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-3, -0.2f, 0));
			Script_Functions.objTranslateTo(objEffect65, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect65, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect65, 25);
			
			var objEffect66 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.6f, -0.2f, 0));
			Script_Functions.objTranslateTo(objEffect66, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect66, new Vector3(angleEx*1f, 1f, 1f));
			Script_Functions.objSetAnimaSpeed(objEffect66, 25);
			
			var objEffect67 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, -1.8f, 0));
			Script_Functions.objTranslateTo(objEffect67, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect67, new Vector3(angleEx*1, 1, 1));
			Script_Functions.objSetAnimaSpeed(objEffect67, 25);
			
			var objEffect68 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700319, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, 1.4f, 0));
			Script_Functions.objTranslateTo(objEffect68, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objSetScale(objEffect68, new Vector3(angleEx*1, 1, 1));
			Script_Functions.objSetAnimaSpeed(objEffect68, 25);
			
			// These are the same five ring positions that were given forward * 4 in the 700417
			// ring layer.
			Script_Functions.objTranslateTo(objEffect61, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect63, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect65, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect66, Camera.mainCamera.gameObject, Vector3.forward * 4);
			Script_Functions.objTranslateTo(objEffect67, Camera.mainCamera.gameObject, Vector3.forward * 4);
			
			/// スキルエフェクトここまで

			Script_Functions.objPlaySoundEffect(objEffect13, "bomb003", 1f, false);

			/// 少し待機
			yield return new WaitForSeconds(0.25f);

			/// 自分が死んでいたら終了する
			if(Attacker.IsDead())
			{
				// This second death check follows the final 0.25 s wait. Leaving here means
				// TempObj01 stays attached, the attacker is not set back to the IDLE loop, and Obj
				// is not given a life of 0.
				yield break;
			}

			/// 乗っかり剣導片のアタッチメントを消す
			Script_Functions.objDetach(TempObj01);
			
			/// アニメーションを消して
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			
			/// 親オブジェクトの削除
			Script_Functions.objSetLife(Obj, 0);
		}
	}
}
