/*
 * Plays one skill's visual sequence as two Unity coroutines on the partial SkillScript class.
 * SkillMagic49931 drives the attacker's cast animation and spawns a charge effect at one of the
 * attacker's tag points. It then builds a cluster of effect objects beside the attacker, mirrored
 * by facing, and sets them pulsing. After starting Blin49931 alongside, it sends every object in
 * the cluster tracing toward the defender's hurt tag and returns the attacker to idle.
 * SkillHit49931 spawns two impact effects at the defender's hurt tag, flashes the defender and
 * plays a hit sound. Both coroutines use objMehaviour as the parent transform for what they
 * create, and SkillMagic49931 also uses it to run Blin49931.
 */
using UnityEngine;
using System.Collections;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Gets its result through a chain of timed steps: each WaitForSeconds suspends the
        /// coroutine, so the sequence spans 0.05 + 0.2 + 0.2 + 0.1 + 0.2 = 0.75 seconds of scaled
        /// game time before the attacker goes idle.
        /// </summary>
        protected IEnumerator SkillMagic49931(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Obj is created under objMehaviour's transform before the death check; besides that,
            // its only other use is the objSetLife(Obj, 0) call at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // angleEx becomes +1 only when Angle is exactly 90.0f; any other value, including one
            // a rounding step away such as 89.9999f, gives -1.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;
            if (Angle == 90.0f)
            {
                // Multiplying by 1.0f leaves angleEx at 1, so after this branch angleEx is always
                // either +1 or -1 and can be used as a sign on x offsets and x scale.
                angleEx *= 1.0f;
            }
            else {
                angleEx *= -1.0f;
            }

            // A dead attacker ends the coroutine here, before any animation, effect object, sound
            // or trace is started.
            if (Attacker.IsDead())
            {
                yield break;
            }
            else {
                // The attacker is put on at002 first, because the next call cuts its sub-clip out
                // of at002 by name.
                Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
                // Builds at002_1 from at002 using the 0 and 4 arguments; the following call plays
                // this clip by name, so it has to exist first.
                Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
                Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
                // The short wait lets the new animation start before the TAGPOINT02 position is
                // read for the charge effect.
                yield return new WaitForSeconds(0.05f);
                GameObject Empty = Script_Functions.objAttachToTagEx(Attacker, 0, MODELTAGINDEX_NPC.TAGPOINT02);
                // Obj63 is placed on Empty with a zero offset and the last argument false, unlike
                // the later cluster objects, which pass true.
                var Obj63 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705088, Empty, new Vector3(0, 0, 0), false);
           
    // Parenting Obj63 to Empty keeps the charge effect on the tag point while the attacker
    // animates.
    Script_Functions.objAddChild(Obj63, Empty, 1);
          // Over the same object, the mixer value goes from 255 to 0 with the 10 and 14 arguments
          // while the scale grows from 0.8 to 2.4, three times its start size.
          Script_Functions.objSetMixerFadeOut(objMehaviour, Obj63, 255, 0, 10, 14);
          Script_Functions.objSetScaleFade(objMehaviour, Obj63, new Vector3(0.8f, 0.8f, 0.8f), new Vector3(2.4f, 2.4f, 2.4f), 50, 0);
          // Vector3.back * 5 is (0, 0, -5), applied relative to the main camera's object.
          Script_Functions.objTranslateTo(Obj63, Camera.mainCamera.gameObject, Vector3.back*5);

                yield return new WaitForSeconds(0.2f);
                // The second sub-clip uses frames 5 to 10 of at002, after the 0 to 4 range used
                // for at002_1, and speed 20 is applied to the attacker's view object.
                Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 10, false);
                Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
                yield return new WaitForSeconds(0.2f);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act000", 1.0f, false);

                // With angleEx = 1 this object sits at (0.9, 0.8, 0) from the attacker; with
                // angleEx = -1 at (-0.9, 0.8, 0), so the cluster starts on the side the attacker
                // faces.
                GameObject ObjAttachTo0 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705088, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.9f ,0.8f, 0), true);
                // Sixteen calls with 5 as the fifth argument and 0, 5, 10 … 75 as the last
                // alternate the scale between 2.0 and 1.3, so every segment starts where the
                // previous one ended.
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 35);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 40);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 45);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 50);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 55);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 60);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 65);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(1.3f, 1.3f, 1.3f), 5, 70);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo0, new Vector3(1.3f, 1.3f, 1.3f), new Vector3(2.0f, 2.0f, 2.0f), 5, 75);

                // ObjAttachTo00 uses the same prefab and offset as ObjAttachTo0 but gets no fades;
                // it is the anchor that the seven smaller objects below are placed from.
                GameObject ObjAttachTo00 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705088, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.9f ,0.8f, 0), true);
                // Negative x scale mirrors the object when angleEx is -1, giving (-1.2, 1.2, 1.2);
                // with angleEx = 1 it is a uniform 1.2.
                Script_Functions.objSetScale(ObjAttachTo00, new Vector3(angleEx*1.2f, 1.2f, 1.2f));

                // Each small object's x offset is angleEx times a negative number, so it lands on
                // the opposite x side from ObjAttachTo00's own offset; with angleEx = 1,
                // ObjAttachTo00 is at +0.9 and this one at -0.6 from it.
                GameObject ObjAttachTo1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.6f ,0.1f, 0), true);
                // Eight calls with 10 as the fifth argument and the last stepping 0 to 35 by 5
                // alternate between (0.4, 0.8, 0.8) and (0.3, 0.6, 0.6); the x component is about
                // half of y and z in both.
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.4f, 0.8f, 0.8f), new Vector3(0.3f, 0.6f, 0.6f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.3f, 0.6f, 0.6f), new Vector3(0.4f, 0.8f, 0.8f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.4f, 0.8f, 0.8f), new Vector3(0.3f, 0.6f, 0.6f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.3f, 0.6f, 0.6f), new Vector3(0.4f, 0.8f, 0.8f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.4f, 0.8f, 0.8f), new Vector3(0.3f, 0.6f, 0.6f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.3f, 0.6f, 0.6f), new Vector3(0.4f, 0.8f, 0.8f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.4f, 0.8f, 0.8f), new Vector3(0.3f, 0.6f, 0.6f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo1, new Vector3(0.3f, 0.6f, 0.6f), new Vector3(0.4f, 0.8f, 0.8f), 10, 35);

                // ObjAttachTo11 and ObjAttachTo12 share offset x -0.4 and sit above and below at y
                // 0.5 and -0.3, with the same eight-call pattern.
                GameObject ObjAttachTo11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.4f ,0.5f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo11, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 35);

                GameObject ObjAttachTo12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.4f ,-0.3f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.5f, 1.0f, 1.0f), new Vector3(0.4f, 0.8f, 0.8f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo12, new Vector3(0.4f, 1.0f, 1.0f), new Vector3(0.5f, 1.0f, 1.0f), 10, 35);

                // ObjAttachTo13 to ObjAttachTo16 sit at x -0.5 or -0.7 and y 0.4 or -0.2, the four
                // corners of a rectangle, and pulse between (0.4, 0.6, 0.6) and (0.5, 0.7, 0.7).
                GameObject ObjAttachTo13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.5f ,0.4f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo13, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 35);

                GameObject ObjAttachTo14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.5f ,-0.2f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo14, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 35);

                GameObject ObjAttachTo15 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.7f ,0.4f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo15, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 35);

                GameObject ObjAttachTo16 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.7f ,-0.2f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.4f, 0.6f, 0.6f), new Vector3(0.5f, 0.7f, 0.7f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo16, new Vector3(0.5f, 0.7f, 0.7f), new Vector3(0.4f, 0.6f, 0.6f), 10, 35);

                // ObjAttachTo17 is the farthest back at x -0.8 and is the only small object scaled
                // uniformly, 0.6 to 0.7.
                GameObject ObjAttachTo17 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705087, ObjAttachTo00, new Vector3(angleEx*-0.8f ,0.1f, 0), true);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.7f, 0.7f, 0.7f), 10, 0);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.6f, 0.6f, 0.6f), 10, 5);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.7f, 0.7f, 0.7f), 10, 10);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.6f, 0.6f, 0.6f), 10, 15);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.7f, 0.7f, 0.7f), 10, 20);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.6f, 0.6f, 0.6f), 10, 25);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.7f, 0.7f, 0.7f), 10, 30);
                Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo17, new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.6f, 0.6f, 0.6f), 10, 35);

                // Blin49931 is started on objMehaviour and not yielded, so this coroutine carries
                // on without waiting for it; it receives ObjAttachTo0, 0.3f and the same sign
                // angleEx.
                objMehaviour.StartCoroutine(Blin49931(objMehaviour, ObjAttachTo0, 0.3f, angleEx));

                yield return new WaitForSeconds(0.1f);
                // The shoot speed from the magic data is divided by 60; a parameter of 300 gives a
                // speed of 5.0f, and every object below uses that one value.
                var speed = pMagicData.GetParam_SingleShoot_Speed() / 60.0f;
                // All nine cluster objects are traced to the TAGHURT point on
                // Defender.prefabobject. The value after speed is 0.5 for the two large objects
                // and 1.1 to 1.4 for the small ones, rising with their distance back along x.
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo0, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.5f,false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo00, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.5f, false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo1, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.1f, false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo11, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.1f, false,true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo12, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.1f ,false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo13, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.2f , false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo14, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.2f, false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo15, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.3f, false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo16, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.3f, false, true);
                Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo17, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 1.4f, false, true);

                // The final wait brings the total since the first animation call to 0.75 seconds.
                yield return new WaitForSeconds(0.2f);

                // The attacker goes back to a looping idle with 0.3f as the last argument, after
                // the traces have been started.
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.3f);

                // Life 0 is set on the holder created at the start of the method.
                Script_Functions.objSetLife(Obj, 0);
            }

            yield break;
            }
        //创建子弹打击效果
        protected IEnumerator SkillHit49931(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
           

            // Random here is UnityEngine.Random, since System is not imported; its float Range
            // includes both ends, so each jitter lies in [-0.4, 0.4].
            float ranfireX = Random.Range(-0.4f, 0.4f);
   float ranfireY = Random.Range(-0.4f, 0.4f);
                    // Position starts at Vector3.zero and is passed by ref so the tag lookup can
                    // fill it.
                    Vector3 Position = Vector3.zero;
                    // Avatars take their hurt tag from MODELTAGINDEX_PC and every other NPC type
                    // from MODELTAGINDEX_NPC.
                    if (Defender.type == NPC_TYPE.AVATAR)
                    {
                    Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
                }
                else
                {
                    Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
                }

                // Only this first impact is jittered; with Position (1, 2, 0) and jitter (0.3,
                // -0.1) it spawns at (1.3, 1.9, 0).
                var Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 705091, Position + new Vector3(ranfireX, ranfireY, 0));
                Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
  // The defender is flashed white with the arguments 3, 1, 0.2 and 0, at the same moment the first
  // impact appears.
  Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2F, 0);
                // The hit sound is played from Obj1, not from the defender.
                Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f, false);
                        // Same camera-relative (0, 0, -5) translation as the charge effect in
                        // SkillMagic49931.
                        Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

                // Obj1 is parented to the defender's view only after it has been positioned,
                // scaled and translated, with 3 as the last argument.
                Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

                // The second impact sits exactly on the hurt tag, without jitter, and is scaled to
                // 2.0 instead of 1.5.
                var Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 705089, Position + new Vector3(0, 0, 0));
                Script_Functions.objSetScale(Obj2, new Vector3(2.0f, 2.0f, 2.0f));
                        Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);

                Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);

                // The method has no yield before this point, so all of its work runs in the first
                // step of the coroutine as soon as it is started.
                yield break;
        }
        }
}
