/*
 * Coroutines that play the visuals and sounds for skill numbers 510–513 and 601–604, with up to
 * three steps per skill: Cast, Magic and Hit. Every step takes the shell (objMehaviour), the
 * attacker and the defender. Spawned effects are parented under the shell's transform, and the
 * shell also hosts any nested coroutine. Magic steps drive the attacker's animation through timed
 * WaitForSeconds pauses and then return it to looping idle. Hit steps place effects on or near the
 * defender, sometimes at its hurt tag, and flash it; several Cast and Hit steps only yield one
 * frame.
 */
using System;
using System.Collections;
using UnityEngine;

using Oblefen.GameData;

using Solleren.Characters;

namespace Effect.Function
{
		public partial class SkillScript
		{
				//──────────────────
				protected IEnumerator SkillMagic510(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						// Empty child of the shell with life 180. Skills 511, 512 and 601 open the
						// same way; 602 uses 300.
						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						Script_Functions.objSetLife(Obj, 180);

						// Effects alternate between Vector3.back * 5 and Vector3.forward * 5 when
						// moved relative to the camera. Keep the sign of each call when copying
						// these blocks.
						GameObject Obj00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700532, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f));
						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.back * 5f);
						Script_Functions.objSetAnimaSpeed(Obj00, 25);

						Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.1f);
						Script_Functions.objPlaySoundEffect(Obj00, "cg014");

						GameObject Obj01 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700533, Defender.NPCObjectView.gameObject, new Vector3(-0.2f, 0f, 0f));
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.forward * 5f);
						Script_Functions.objAddChild(Obj01, Defender.NPCObjectView.gameObject, 3);

						GameObject Obj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700534, Defender.NPCObjectView.gameObject, new Vector3(0f, -1.5f, 0f));
						Script_Functions.objTranslateTo(Obj02, Camera.mainCamera.gameObject, Vector3.back * 5f);

						// Obj00 was placed relative to the attacker, but it is attached to the
						// defender's view here with the same third argument, 3, as Obj01. This
						// happens only after both defender effects exist.
						Script_Functions.objAddChild(Obj00, Defender.NPCObjectView.gameObject, 3);
						Script_Functions.objSetAnimaSpeed(Obj02, 30);

						// The last flash argument is 0f here and 0.5f in 511 and 512. The 0.5s
						// wait that follows is all the time the "mf" clip plays before idle.
						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.5f, 0f);//白闪
						yield return new WaitForSeconds(0.5f);

						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
						yield return null;
				}
				/// <summary>
				/// The Hit step for 510 yields one frame and ends. The Magic step above already
				/// spawns every defender-side effect.
				/// </summary>
				protected IEnumerator SkillHit510(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast511(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						// Yields a single frame with no effect.
						yield return null;
				}
				protected IEnumerator SkillMagic511(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						Script_Functions.objSetLife(Obj, 180);

						// Obj00 gets life 60, shorter than the empty object's 180.
						GameObject Obj00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700535, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f));
						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.forward * 5f);
						Script_Functions.objSetLife(Obj00, 60);
						// The sound and the attack clip start 0.1s after the effect. Idle follows
						// 0.4s later, so the attacker is busy about 0.5s.
						yield return new WaitForSeconds(0.1f);
						Script_Functions.objPlaySoundEffect(Obj00, "cg062");
						Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.ClampForever, 0.1f);

						yield return new WaitForSeconds(0.4f);

						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
						yield return null;
				}
				protected IEnumerator SkillHit511(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						// Defender effect at offset (0.08, -1.2, 0) from the defender's view, then
						// attached to it with argument 3 like the other defender effects.
						GameObject Obj01 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700536, Defender.NPCObjectView.gameObject, new Vector3(0.08f, -1.2f, 0f));
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5f);
						Script_Functions.objAddChild(Obj01, Defender.NPCObjectView.gameObject, 3);

						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.5f, 0.5f);//白闪

						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast512(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						yield return null;
				}
				protected IEnumerator SkillMagic512(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						Script_Functions.objSetLife(Obj, 180);

						// The full clip "w06at00004" is set first, then sub-clips are cut from it.
						// The int pairs 0,1 and 2,16 select the parts that become "_1" and "_2".
						// "_1" must play before "_2" is added.
						Script_Functions.objSetAnimation(Attacker, "w06at00004", WrapMode.ClampForever);
						Script_Functions.objAddClipAnim(Attacker, "w06at00004", "w06at00004_1", 0, 1, false);
						Script_Functions.objSetAnimation(Attacker, "w06at00004_1", WrapMode.ClampForever, 0.15f);

						// Timeline: a 0.2s windup on "_1", then "_2" and Obj00. The sound comes
						// 0.1s later, the defender effect and flash 0.2s after that, and the hit
						// sound plus idle a final 0.2s on, about 0.7s in all.
						yield return new WaitForSeconds(0.2f);

						Script_Functions.objAddClipAnim(Attacker, "w06at00004", "w06at00004_2", 2, 16, false);
						Script_Functions.objSetAnimation(Attacker, "w06at00004_2", WrapMode.ClampForever, 0.15f);

						GameObject Obj00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700530, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f));
						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.forward * 5f);

						yield return new WaitForSeconds(0.1f);
						Script_Functions.objPlaySoundEffect(Obj00, "cg064");

						yield return new WaitForSeconds(0.2f);

						GameObject Obj01 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700537, Defender.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f));
						// Scaled to 1.25 before it is moved and attached.
						Script_Functions.objSetScale(Obj01, new Vector3(1.25f, 1.25f, 1.25f));
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5f);
						Script_Functions.objAddChild(Obj01, Defender.NPCObjectView.gameObject, 3);

						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.5f, 0.5f);//白闪

						yield return new WaitForSeconds(0.2f);
						Script_Functions.objPlaySoundEffect(Obj01, "cg009");

						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
						yield return null;
				}
				/// <summary>
				/// Yields one frame only. The defender effect and flash for 512 come from the Magic
				/// step.
				/// </summary>
				protected IEnumerator SkillHit512(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast513(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						yield return null;
				}
				protected IEnumerator SkillMagic513(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						// angleEx is +1 only when the facing angle equals exactly 90 under float
						// comparison; any other value, including 89.999, gives -1.
						float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
						float angleEx = 1f;
						if (Angle == 90f)
								angleEx *= 1;
						else
								angleEx *= -1;

						// The weapon is hidden and the const display shown until the end of the
						// method restores both. The two pairs must stay matched.
						Script_Functions.objSetWeaponDisplay(Attacker, false);
						Script_Functions.objSetConstDisplay(Attacker, true);

						// With angleEx = 1 the x offset is -0.1 and, in the next lines, the x
						// scale is -1.5. With angleEx = -1 they become 0.1 and 1.5, mirroring all
						// three effects. Each of the three passes true as the last argument.
						GameObject Obj01 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700003, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.1f, 0f, 0f), true);
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.forward * 20f);
						Script_Functions.objSetScale(Obj01, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
						// Each of the three effects has its own fade arguments after 255, 0: 50/80
						// here, 40/60 for Obj00 and 40/50 for Obj02.
						Script_Functions.objSetMixerFadeOut(objMehaviour, Obj01, 255, 0, 50, 80);

						Script_Functions.objSetAnimation(Attacker, "w06at00002", WrapMode.ClampForever);
						Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_1", 0, 6, false);
						Script_Functions.objSetAnimation(Attacker, "w06at00002_1", WrapMode.ClampForever);

						// OpenBook206 runs as its own coroutine on the shell with the same
						// angleEx. This method does not wait for it, so both continue side by
						// side.
						objMehaviour.StartCoroutine(OpenBook206(objMehaviour, Attacker, Defender, angleEx));

						Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg047");
						yield return new WaitForSeconds(0.1f);

						GameObject Obj00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700004, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.1f, 2.3f, 0f), true);
						Script_Functions.objSetScale(Obj00, new Vector3(-angleEx * 2.4f, 2.4f, 2.4f));
						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.back * 1f);
						Script_Functions.objSetMixerFadeOut(objMehaviour, Obj00, 255, 0, 40, 60);

						yield return new WaitForSeconds(0.2f);

						GameObject Obj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700005, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.1f, 1.5f, 0f), true);
						Script_Functions.objSetScale(Obj02, new Vector3(-angleEx * 1.4f, 1.4f, 1.4f));
						Script_Functions.objSetMixerFadeOut(objMehaviour, Obj02, 255, 0, 40, 50);
						Script_Functions.objTranslateTo(Obj02, Camera.mainCamera.gameObject, Vector3.back * 1f);

						// After this 1s hold, the weapon and const display are restored 1.3s after
						// the method began (0.1 + 0.2 + 1.0).
						yield return new WaitForSeconds(1f);

						Script_Functions.objSetConstDisplay(Attacker, false);
						Script_Functions.objSetWeaponDisplay(Attacker, true);

						// No trailing yield; the idle call with a 0.2 blend is the method's last
						// action.
						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
				}
				protected IEnumerator SkillHit513(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						// UnityEngine.Random.Range on floats includes both ends, so each hit lands
						// within ±0.3 of the hurt tag. For example, a tag at (1, 2, 0) with rolls
						// 0.1 and -0.2 gives (1.1, 1.8, 0).
						float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
						float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

						//确定位置
						Vector3 Position = Vector3.zero;
						// Avatars and other NPC types read the hurt tag from different index
						// tables, MODELTAGINDEX_PC and MODELTAGINDEX_NPC.
						if (Defender.type == NPC_TYPE.AVATAR)
								Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
						else
								Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);

						GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0f));
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5f);
						// Life 60 on the hit effect.
						Script_Functions.objSetLife(Obj01, 60);

						Script_Functions.objPlaySoundEffect(Obj01, "hit003");

						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);//白闪

						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast601(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						yield return null;
				}
				protected IEnumerator SkillMagic601(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						Script_Functions.objSetLife(Obj, 180);

						// The attack clip starts with a 0.2 blend. The effect created next grows
						// from (0.3, 0.5, 0.5) to (2, 2.5, 2.5) through objSetScaleFade with
						// arguments 10, 0.
						Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.2f);

						GameObject Obj00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700607, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0f));
						Script_Functions.objSetScaleFade(objMehaviour, Obj00, new Vector3(0.3f, 0.5f, 0.5f), new Vector3(2f, 2.5f, 2.5f), 10, 0);
						Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012");

						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.back * 5f);

						// The defender flashes during the Magic step itself, since Hit601 only
						// yields a frame.
						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);//白闪

						yield return new WaitForSeconds(0.5f);

						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
				}
				protected IEnumerator SkillHit601(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast602(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						yield return null;
				}
				protected IEnumerator SkillMagic602(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						// Life 300 here. The waits below add up to 0.1 + 0.1 + 0.2 + 0.2 + 2.3 =
						// 2.9s.
						Script_Functions.objSetLife(Obj, 300);

						yield return new WaitForSeconds(0.1f);

						// Same effect id, offset and scale fade as 601, but moved with
						// Vector3.forward * 5 instead of back. Unlike 601, its sound plays on the
						// effect, not on the attacker.
						GameObject Obj00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700607, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0f));
						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.forward * 5f);
						Script_Functions.objSetScaleFade(objMehaviour, Obj00, new Vector3(0.3f, 0.5f, 0.5f), new Vector3(2f, 2.5f, 2.5f), 10, 0);
						Script_Functions.objPlaySoundEffect(Obj00, "act012");

						yield return new WaitForSeconds(0.1f);

						Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever);
						Script_Functions.objAddClipAnim(Attacker, "w07at00004", "w07at00004_1", 0, 5, false);
						Script_Functions.objSetAnimation(Attacker, "w07at00004_1", WrapMode.ClampForever, 0.1f);

						// Attribute change (8, 0) is reversed by (0, 8) about 2.7s later. The two
						// calls are a pair, and the coroutine must run to its end for the second
						// one to happen.
						Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0);//显示红

						// These two consecutive 0.2s waits put the "cg048" sound 0.4s after the
						// attribute change.
						yield return new WaitForSeconds(0.2f);

						yield return new WaitForSeconds(0.2f);
						Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg048");

						yield return new WaitForSeconds(2.3f);

						Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);//取消红

						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
				}
				protected IEnumerator SkillHit602(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						// Scatter of ±0.4, wider than the ±0.3 in Hit513.
						float ranfireX = UnityEngine.Random.Range(-0.4f, 0.4f);
						float ranfireY = UnityEngine.Random.Range(-0.4f, 0.4f);

						//确定位置
						Vector3 Position = Vector3.zero;
						if (Defender.type == NPC_TYPE.AVATAR)
								Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
						else
								Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);

						GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0f));

						// Two sounds play on the same effect object, with the flash between them.
						Script_Functions.objPlaySoundEffect(Obj01, "cg049");

						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);//白闪
						Script_Functions.objPlaySoundEffect(Obj01, "hit001");

						// Here the effect is moved relative to the camera after its sounds and the
						// flash, not right after creation.
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5f);

						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast603(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						yield return null;
				}
				protected IEnumerator SkillMagic603(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						// The weapon and const display are swapped for the whole move and restored
						// about 0.7s later, before idle.
						Script_Functions.objSetWeaponDisplay(Attacker, false);
						Script_Functions.objSetConstDisplay(Attacker, true);

						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						Script_Functions.objSetLife(Obj, 180);

						Script_Functions.objSetAnimation(Attacker, "w07at00005", WrapMode.ClampForever, 0.1f);
						// Speed 0 holds "w07at00005" still for 0.2s; the reset call below restores
						// the clip speed.
						Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

						yield return new WaitForSeconds(0.2f);
						Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);

						// One material is loaded and shared by all three slashes.
						Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790028");
						//此处的缩放是scale,但参数名是fw,fh
						GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0.5f, 0.5f, true, 0, useMaterial, Vector3.right);
						GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0.5f, 0.5f, true, 0, useMaterial, Vector3.right + new Vector3(0f, 0.5f, 0f));
						GameObject TempObj03 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0.5f, 0.5f, true, 0, useMaterial, Vector3.right + new Vector3(0f, -0.5f, 0f));

						Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd041");

						// The slashes stay attached for 0.5s and are then detached one by one.
						yield return new WaitForSeconds(0.5f);

						Script_Functions.objDetach(TempObj01);
						Script_Functions.objDetach(TempObj02);
						Script_Functions.objDetach(TempObj03);

						Script_Functions.objSetConstDisplay(Attacker, false);
						Script_Functions.objSetWeaponDisplay(Attacker, true);

						Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
				}
				protected IEnumerator SkillHit603(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
				{
						// The Hit step opens with its own empty object of life 300.
						GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
						Script_Functions.objSetLife(Obj, 300);

						//确定位置
						Vector3 Position = Vector3.zero;
						if (Defender.type == NPC_TYPE.AVATAR)
								Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
						else
								Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);

						// Two effects share the same hurt position. Each is followed by its own
						// flash with identical arguments (2f, 1, 0.2f, 0f), so the defender
						// flashes twice in the same frame.
						GameObject Obj00 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
						Script_Functions.objTranslateTo(Obj00, Camera.mainCamera.gameObject, Vector3.back * 5f);
						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0f);//白闪
						Script_Functions.objPlaySoundEffect(Obj00, "hit000");

						// Obj01 has no sound, and it is moved relative to the camera after its
						// flash, not before.
						GameObject Obj01 = Script_Functions.objCreateObject(objMehaviour.transform, 700603, Position);
						Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0f);//白闪
						Script_Functions.objTranslateTo(Obj01, Camera.mainCamera.gameObject, Vector3.back * 5f);

						yield return null;
				}

				//──────────────────
				protected IEnumerator SkillCast604(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
				{
						// Yields a single frame with no effect.
						yield return null;
				}
		}
}
