/*
 * Effect scripts for skill 40010, held in the partial SkillScript class as two coroutines.
 * SkillMagic40010 plays the attacker's side: it spawns effect objects positioned relative to the
 * attacker, mirrors them to the attacker's facing, switches the attacker between sub-clips of one
 * animation and waits between stages, then returns the attacker to idle. SkillHit40010 plays the
 * defender's side: one hit effect at the defender's hurt tag with a small random jitter, a white
 * flash on the defender and a sound. Both methods yield, so their pauses only take effect when
 * they run as coroutines on a MonoBehaviour such as objMehaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Runs the cast sequence in timed stages; the WaitForSeconds pauses add up to 0.05 + 0.3 +
        /// 0.1 + 0.2 + 0.1 + 0.1 + 0.3 = 1.15 seconds of scaled time. Every effect is created under
        /// objMehaviour.transform and placed from Attacker.NPCObjectView, so the attacker and its
        /// view must exist for the whole run. The stages build outward: first an opening effect,
        /// then two pairs of effects near the attacker, then three waves of prefab 704002 spawned
        /// farther out each time, then the attacker is set back to idle.
        /// </summary>
        protected IEnumerator SkillMagic40010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Angle comes from the attacker's view object and only decides which way the effects
            // are mirrored.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // angleEx ends as +1 when Angle is exactly 90 and -1 for any other value, since the
            // test is exact float equality. It multiplies every x offset and x scale below; for
            // example, Obj2 spawns at x = +0.8 with x scale +2 when Angle is 90, and at x = -0.8
            // with x scale -2 otherwise, flipping the effect horizontally.
            float angleEx = 1.0f;
            if (Angle == 90)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            // Opening effect 704011, placed just below the attacker at (0, -0.1, 0) without
            // angleEx, so it looks the same for either facing. It is doubled in size, offset 5
            // units forward relative to the main camera, faded from 255 to 0 with the arguments 30
            // and 50, and given a life of 60.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704011, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, -0.1f, 0.0f));
            Script_Functions.objSetScale(Obj1, new Vector3(2.0f, 2.0f, 2.0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 50);
            Script_Functions.objSetLife(Obj1, 60);

            // Obj is an empty object made here and touched again only at the end of the sequence,
            // where its life is set to 0.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // Sets at002 first so objAddClipAnim can cut the sub-clip at002_1 from it using the
            // range 0 to 6; that sub-clip is then played, clamped on its last frame, with the
            // extra 0.2 argument.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            // Short pause so the first part of the animation starts before the next effects
            // appear.
            yield return new WaitForSeconds(0.05f);

            // Obj2 and Obj211 use the same prefab and spawn point (x = 0.8 on the facing side, 1
            // unit down). Only Obj211 is scaled up to 3 and offset 5 units forward relative to the
            // camera, so two copies of one effect show at different sizes and camera depths.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701310, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, -1.0f, 0.0f));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 2.0f, 2.0f, 2.0f));
            GameObject Obj211 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701310, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, -1.0f, 0.0f));
            Script_Functions.objSetScale(Obj211, new Vector3(angleEx * 3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj211, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            // The longest early pause (0.3 s) holds the first animation segment before the second
            // one starts.
            yield return new WaitForSeconds(0.3f);

            // at002 is set again so the second range, 7 to 12, can be added as at002_2 and played
            // next, with the extra 0.15 argument. The speed of 10 set on the attacker's view
            // object applies to this segment.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 12);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            // Blin40010 is started as a separate coroutine and not awaited, so it runs alongside
            // the rest of this sequence with the arguments 0.3 and 0.01.
            objMehaviour.StartCoroutine(Blin40010(objMehaviour, Attacker, 0.3f, 0.01f));
            yield return new WaitForSeconds(0.1f);

            // Obj3 and Obj4 are a pair with the same prefab, spawn point (x = -0.8, on the side
            // opposite Obj2), x scale mirrored by angleEx, scale fade from (1,1,1) to (2,6,6) over
            // 18, fade-out and animation speed of 17. They differ only in their camera offsets, 7
            // units back for Obj3 and 8 units forward for Obj4, so one copy is drawn on each side
            // of the attacker in depth. Only Obj3 plays the sound cg021.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.8f, -1.0f, 0.0f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx * 1.0f, 1.0f, 1.0f));
            Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(2.0f, 6.0f, 6.0f), 18);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 30, 50);
            Script_Functions.objSetAnimaSpeed(Obj3, 17);
            Script_Functions.objPlaySoundEffect(Obj3, "cg021");

            // Second copy of the Obj3 effect. The only differences are the 8-unit forward camera
            // offset and the lack of a sound.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.8f, -1.0f, 0.0f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 8.0f);
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * 1.0f, 1.0f, 1.0f));
            Script_Functions.objSetScaleFade(objMehaviour, Obj4, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(2.0f, 6.0f, 6.0f), 18);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 30, 50);
            Script_Functions.objSetAnimaSpeed(Obj4, 17);
            // Pause before the three 704002 waves, which start right after this.
            yield return new WaitForSeconds(0.2f);

            // First wave: nine copies of 704002 (Obj6 to Obj14) spawned at x = -1.0 on the
            // mirrored side. They are told apart by animation speeds 10, 15, 20, 25, 30, 35, 20,
            // 25, 30 and scales alternating 3.5 and 4.0. All copies use the 30, 30 fade-out
            // arguments. Obj6 alone is offset 5 units back from the camera and plays swd025; the
            // others are offset 6 units back.
            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj6, 10);
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetScale(Obj6, new Vector3(angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 30, 30);
            Script_Functions.objPlaySoundEffect(Obj6, "swd025");
            // Each block below repeats the same five calls as Obj6 and changes only the animation
            // speed and scale, so a new layer can be added by copying one block.
            GameObject Obj7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj7, 15);
            Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj7, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj7, 255, 0, 30, 30);

            GameObject Obj8 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj8, 20);
            Script_Functions.objTranslateTo(Obj8, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj8, new Vector3(angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj8, 255, 0, 30, 30);

            GameObject Obj9 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj9, 25);
            Script_Functions.objTranslateTo(Obj9, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj9, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj9, 255, 0, 30, 30);

            GameObject Obj10 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj10, 30);
            Script_Functions.objTranslateTo(Obj10, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj10, new Vector3(angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj10, 255, 0, 30, 30);

            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj11, 35);
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 30, 30);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj12, 20);
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj12, new Vector3(angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 30, 30);

            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj13, 25);
            Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj13, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj13, 255, 0, 30, 30);

            GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj14, 30);
            Script_Functions.objTranslateTo(Obj14, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj14, new Vector3(angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj14, 255, 0, 30, 30);
            // Pause between waves, so the next wave appears 0.1 s later and farther out.
            yield return new WaitForSeconds(0.1f);

            // Second wave: Obj21 to Obj29 follow the first wave's pattern of speeds 10 to 35, then
            // 20 to 30. They spawn at x = -1.5 and are slightly larger, with scales alternating
            // 4.0 and 4.5. Obj21 again takes the 5-unit back camera offset and the others take 6.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj21, 10);
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetScale(Obj21, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 255, 0, 30, 30);
            Script_Functions.objPlaySoundEffect(Obj12, "cg020");

            GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj22, 15);
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj22, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj22, 255, 0, 30, 30);

            GameObject Obj23 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj23, 20);
            Script_Functions.objTranslateTo(Obj23, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj23, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj23, 255, 0, 30, 30);

            GameObject Obj24 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj24, 25);
            Script_Functions.objTranslateTo(Obj24, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj24, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj24, 255, 0, 30, 30);

            GameObject Obj25 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj25, 30);
            Script_Functions.objTranslateTo(Obj25, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj25, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj25, 255, 0, 30, 30);

            GameObject Obj26 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj26, 35);
            Script_Functions.objTranslateTo(Obj26, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj26, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj26, 255, 0, 30, 30);

            GameObject Obj27 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj27, 20);
            Script_Functions.objTranslateTo(Obj27, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj27, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj27, 255, 0, 30, 30);

            GameObject Obj28 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj28, 25);
            Script_Functions.objTranslateTo(Obj28, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj28, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj28, 255, 0, 30, 30);

            GameObject Obj29 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.5f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj29, 30);
            Script_Functions.objTranslateTo(Obj29, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj29, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj29, 255, 0, 30, 30);
            // Another 0.1 s step outward before the last wave.
            yield return new WaitForSeconds(0.1f);

            // Obj31 opens the last wave with prefab 704013 at x = -1.8 and scale 3.3. Its fade-out
            // arguments are 60, 30 rather than the 30, 30 the 704002 copies use, and it is offset
            // 7 units back from the camera.
            GameObject Obj31 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704013, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.8f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj31, 10);
            Script_Functions.objTranslateTo(Obj31, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
            Script_Functions.objSetScale(Obj31, new Vector3(angleEx * 3.3f, 3.3f, 3.3f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj31, 255, 0, 60, 30);

            // Third wave: eight copies of 704002 (Obj32 to Obj39) at x = -2.0, the farthest spawn
            // point, with speeds 15 to 35, then 20 to 30, and the largest scales, alternating 5.0
            // and 4.5.
            GameObject Obj32 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj32, 15);
            Script_Functions.objTranslateTo(Obj32, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj32, new Vector3(angleEx * 5.0f, 5.0f, 5.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj32, 255, 0, 30, 30);

            GameObject Obj33 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj33, 20);
            Script_Functions.objTranslateTo(Obj33, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj33, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj33, 255, 0, 30, 30);

            GameObject Obj34 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj34, 25);
            Script_Functions.objTranslateTo(Obj34, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj34, new Vector3(angleEx * 5.0f, 5.0f, 5.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj34, 255, 0, 30, 30);

            GameObject Obj35 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj35, 30);
            Script_Functions.objTranslateTo(Obj35, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj35, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj35, 255, 0, 30, 30);

            GameObject Obj36 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj36, 35);
            Script_Functions.objTranslateTo(Obj36, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj36, new Vector3(angleEx * 5.0f, 5.0f, 5.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj36, 255, 0, 30, 30);

            GameObject Obj37 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj37, 20);
            Script_Functions.objTranslateTo(Obj37, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj37, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj37, 255, 0, 30, 30);

            GameObject Obj38 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj38, 25);
            Script_Functions.objTranslateTo(Obj38, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj38, new Vector3(angleEx * 5.0f, 5.0f, 5.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj38, 255, 0, 30, 30);

            GameObject Obj39 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.0f, -1.0f, 0.0f));
            Script_Functions.objSetAnimaSpeed(Obj39, 30);
            Script_Functions.objTranslateTo(Obj39, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
            Script_Functions.objSetScale(Obj39, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj39, 255, 0, 30, 30);
            // Final 0.3 s hold so the last wave plays before the attacker is reset.
            yield return new WaitForSeconds(0.3f);

            // Ends the empty object's life.
            Script_Functions.objSetLife(Obj, 0);
            // The attacker goes back to the looping idle animation with the 0.2 argument. Because
            // this is the last step, the attacker holds the clamped last frame of at002_2 until
            // the whole sequence has run.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            yield break;
        }


        /// <summary>
        /// Plays one hit on the defender and finishes within the same frame, with no waits. Each
        /// call spawns its own effect, so when the method is called once per hit, several hits show
        /// as separate sparks scattered by the random jitter.
        /// </summary>
        protected IEnumerator SkillHit40010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Random.Range with float bounds returns a value from -0.3 to 0.3 inclusive,
            // independently for x and y, so hits land around the hurt point instead of stacking on
            // it.
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;

            // Avatars and other NPCs read their hurt tag from different index tables, so the type
            // decides which TAGHURT constant is passed. The position is written back into Position
            // through the ref argument.
            if(Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            // The effect is created at the tag position plus the jitter; for example, a tag at (1,
            // 2, 0) with jitter (0.1, -0.2) spawns at (1.1, 1.8, 0). z is never jittered.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0.0f));

            // Flashes the defender white with the arguments 3.0, 1 and 0.2, while the hit sound
            // plays from the new effect object.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            // Attaches the effect to the defender's view object with the argument 3, after the
            // camera offset has already been applied.
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }
    }
}
