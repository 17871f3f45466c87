/*
 * Coroutines for three skills, all in one part of the SkillScript class: hit routines for 49927,
 * 49928 and 49929, cast routines for 49928 and 49929, and a collision callback used by 49929.
 * Every effect object is created under objMehaviour.transform, and timing comes from yielding
 * WaitForSeconds or null, so the methods only work when driven as Unity coroutines. The hit
 * routines find the defender's hurt tag, spawn one impact effect there with a sound and a white
 * flash, and then end. The cast routines animate the attacker, place effects mirrored by its
 * facing, and release their empty holder object with objSetLife(Obj, 0) as the last step.
 * SkillMagic49929 hands each falling object to FadeOutAfterMoveTo49929 through objSetCollideEvent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Effect.Function;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using Oblefen;


namespace Effect.Function
{

    public partial class SkillScript
    {

        /// <summary>
        /// Impact effect for skill 49927. It runs to completion in one step with no waits. The
        /// empty holder is created and released within the same call.
        /// </summary>
        protected IEnumerator SkillHit49927(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Vector3 Position = new Vector3();
            // Player avatars and NPCs index their model tags with different enums, so the hurt
            // position has to be looked up with the matching enum. Position stays at the origin
            // until objGetTagPosition fills it through the ref argument.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objPlaySoundEffect(Obj2, "hit003");

            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objFlashCos(objMehaviour, Defender, new Color(1f, 1f, 1f), 3f, 1, 0.2f, 0f);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Cast routine for skill 49928. It runs a charge clip, then a sword slash. While the
        /// attacker auto-moves, it leaves a trail of effects and tinted clones of the attacker
        /// every 0.18 s. It then holds the final frames and detaches the slash.
        /// </summary>
        protected IEnumerator SkillMagic49928(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            // angleEx is 1 only when the attacker's angle is exactly 90. Any other value,
            // including one close to 90, gives -1. The sign mirrors x offsets and x scales below.
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }
            #region Anim

            // This check comes after Obj is created, so a dead attacker makes the routine return
            // before Obj reaches objSetLife.
            if (Attacker.IsDead())
            {
                yield break;
            }
            // Frames 0 to 8 of at002 are registered as at002_2 and played once, then held with
            // ClampForever. Frames 9 to 13 are used later under the same clip name.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 0, 8);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);

            yield return new WaitForSeconds(0.085f);

            GameObject Empty01 = Script_Functions.objAttachToTagEx(Attacker, 0, MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705082, Empty01, new Vector3(angleEx * 0f, 0f, 0f));
            // The x scale is -angleEx times 3.2, so the effect mirrors opposite to the facing
            // sign. For example, angleEx 1 gives (-3.2, 3.2, 3.2).
            Script_Functions.objSetScale(Obj11, new Vector3(-angleEx, 1f, 1f) * 3.2f);
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 1f);
            // The same four-argument fade pattern (255 to 0, then two timing values) appears on
            // most effects in this file. Only the timing pair changes.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 12, 15);
            Script_Functions.objPlaySoundEffect(Obj11, "cg002");


            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 13);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Loop);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790035");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1f, 1f, 0.2f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(TempObj01, "swd008");
            // time is taken from the game clock, not from Time.time. Both wait loops below measure
            // from this single snapshot.
            float time = GData.gameMainTotalTime;


            // This waits until the attacker starts auto-moving, for at most about 0.2 s. If
            // movement never starts, the next loop is skipped and the routine goes straight to the
            // end pose.
            while (Attacker.IsAutoMove() == false && GData.gameMainTotalTime < time + 0.2f)
            {
                yield return null;
            }


            // The trail repeats while the attacker is auto-moving and not idle. A spawn happens
            // only once the clock has passed time plus 0.18.
            while (Attacker.IsAutoMove() == true && Attacker.m_nAnim != (int)PLAY_ANIME.IDLE)
            {
                if (GData.gameMainTotalTime < time + 0.18f)
                {
                    yield return null;
                }
                else
                {
                    // time advances by 0.18 instead of being reset to the current clock, so spawns
                    // stay on a fixed grid. For example, with time 10.00 and a frame at 10.19, one
                    // set spawns and time becomes 10.18, so the next set is due at 10.36. If the
                    // first loop used up its full 0.2 s, the first set spawns at once.
                    time += 0.18f;
                    Vector3 pos;
                    // A negative x scale on the attacker's view is treated as facing left. The
                    // effect is placed 0.6 to that side and 0.4 up from the attacker's position.
                    if (Attacker.NPCObjectView.gameObject.transform.localScale.x < 0f)
                    {
                        pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.left * 0.6f;
                    }
                    else
                    {
                        pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.right * 0.6f;
                    }

                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);
                    Script_Functions.objPlaySoundEffect(Obj1, "mach011");

                    if (Attacker.NPCObjectView.gameObject.transform.localScale.x > 0f)
                    {
                        Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
                    }
                    else
                    {
                        Script_Functions.objSetScale(Obj1, new Vector3(-2f, 2f, 2f));
                    }

                    Script_Functions.objSetAnimaSpeed(Obj1, 30);

                    Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 15f);

                    // Each step adds a clone of the attacker as an afterimage. It uses an
                    // alpha-blend shader, a colour above 1 on every channel, and a mixer level of
                    // 128. The fade-out starts from that same 128, so the clone does not jump in
                    // brightness when fading begins.
                    GameObject Obj2 = Script_Functions.CloneObject(objMehaviour.transform, Attacker);                                                            // Clone
                    Script_Functions.objSetShader(Obj2, "FY/DiffuseAlphaBlend");
                    Script_Functions.objSetMixerLevel(Obj2, 128);
                    Script_Functions.objSetColor(Obj2, new Color(2f, 2f, 6f));
                    Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 128, 0, 20, 15);

                }
            }

            // Once the movement ends, frames 9 to 13 are played again but held with ClampForever
            // instead of looping. The routine then waits 0.4 s before detaching the slash object.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 13);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);

            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);
            yield return new WaitForSeconds(0.4f);

            Script_Functions.objDetach(TempObj01);
            #endregion
            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Hit routine for skill 49928. The impact is offset by a random amount in x and y, each
        /// between -0.1 and 0.1. Repeated hits on the same defender therefore do not all land on
        /// one point.
        /// </summary>
        protected IEnumerator SkillHit49928(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
            float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
            Vector3 Position = new Vector3();
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, new Color(1f, 1f, 1f), 3f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Cast routine for skill 49929. It first places effects around the attacker and one
        /// attached to the defender. After 0.5 s it returns the attacker to idle and drops ten
        /// falling objects, each with a trail, around hitPosition. The routine lasts about 2.3 s in
        /// total.
        /// </summary>
        protected IEnumerator SkillMagic49929(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg010");
            // The x offset and x scale both take angleEx, so with angleEx -1 the effect sits at
            // +0.1 x and is mirrored.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700312, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.1f, -0.1f, 0f));
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 1f, 1f, 1f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 50);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705309, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.13f, -0.8f, 0f));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 20);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj2, 15);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705314, Defender.NPCObjectView.gameObject, new Vector3(angleEx * 0f, 0f, 0f));
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx * 3.2f, 3.2f, 3.2f));
            // Obj3 gets a fade-in from 0 to 255 and a fade-out from 255 to 0. Both are set at
            // once, so the timing arguments decide when each one applies.
            Script_Functions.objSetMixerFade(objMehaviour, Obj3, 0, 255, 10, 0);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 30, 36);
            // objRotationWith is passed the attacker, the defender and a y axis. It is called
            // before objSetRotation, which then adds a 90-degree turn about x.
            Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.02f, 360f, false);
            Script_Functions.objSetRotation(Obj3, Vector3.right, 90f, true);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 6f);
            Script_Functions.objSetAnimaSpeed(Obj3, 15);


            yield return new WaitForSeconds(0.5f);

            // The attacker blends back to idle over 0.2 s while the falling objects are still
            // being spawned.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            for (int i = 0; i < 10; i++)
            {
                // This picks a point inside an ellipse whose radii come from the magic data's
                // target circle. r is uniform rather than a square root, so points gather nearer
                // the centre than an even spread would. For example, radii 3 and 2 with theta 0
                // and r 0.5 give an offset of (1.5, 10, 0).
                float theta = UnityEngine.Random.Range(0, 2f * Mathf.PI);
                float r = UnityEngine.Random.Range(0, 1f);

                Vector3 pos = new Vector3(pMagicData.GetRange_TargetCircle_X() * Mathf.Cos(theta) * r, 10f, pMagicData.GetRange_TargetCircle_Y() * Mathf.Sin(theta) * r);
                // Each lead object starts 10 units above its ground point. It is sent 10.2 down,
                // so it ends 0.2 below the height of hitPosition.
                GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 705308, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo, new Vector3(1, 1, 1));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + Vector3.down * 10.2f, 20f
                    , 0.3f
                    , true);
                // A collision on the lead object runs FadeOutAfterMoveTo49929, which places the
                // landing effects at its transform.
                Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, FadeOutAfterMoveTo49929);
                Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 255, 0, 35, 15);

                yield return new WaitForSeconds(0.07f);
                // Five or six trailing copies follow behind the lead, spaced 0.07 s and then 0.02
                // s apart. They spawn at the original start point but read the lead's position as
                // it is at their own creation time, plus 0.5 up. Their mixer levels fall from 200
                // to 150, 100, 50 and 25, and each has a life of 30.
                GameObject ObjAttachTo1 = Script_Functions.objCreateObject(objMehaviour.transform, 705310, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo1, new Vector3(1.5f, 2f, 2f));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo1, ObjAttachTo.transform.position + Vector3.down * 10.2f + new Vector3(0, 0.5f, 0), 20f
                    , 0.3f
                    , true);
                Script_Functions.objSetAnimaSpeed(ObjAttachTo1, 1);
                Script_Functions.objSetLife(ObjAttachTo1, 30);

                yield return new WaitForSeconds(0.02f);
                GameObject ObjAttachTo2 = Script_Functions.objCreateObject(objMehaviour.transform, 705310, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo2, new Vector3(1.5f, 2f, 2f));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo2, ObjAttachTo.transform.position + Vector3.down * 10.2f + new Vector3(0, 0.5f, 0), 20f
                    , 0.3f
                    , true);
                Script_Functions.objSetAnimaSpeed(ObjAttachTo2, 2);
                Script_Functions.objSetLife(ObjAttachTo2, 30);
                Script_Functions.objSetMixerLevel(ObjAttachTo2, 200);
                Script_Functions.objTranslateTo(ObjAttachTo2, Camera.mainCamera.gameObject, Vector3.forward * 5f);

                yield return new WaitForSeconds(0.02f);
                GameObject ObjAttachTo3 = Script_Functions.objCreateObject(objMehaviour.transform, 705310, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo3, new Vector3(1.5f, 2f, 2f));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo3, ObjAttachTo.transform.position + Vector3.down * 10.2f + new Vector3(0, 0.5f, 0), 20f
                    , 0.3f
                    , true);
                Script_Functions.objSetAnimaSpeed(ObjAttachTo3, 3);
                Script_Functions.objSetLife(ObjAttachTo3, 30);
                Script_Functions.objSetMixerLevel(ObjAttachTo3, 150);
                Script_Functions.objTranslateTo(ObjAttachTo3, Camera.mainCamera.gameObject, Vector3.forward * 5f);

                yield return new WaitForSeconds(0.02f);
                GameObject ObjAttachTo4 = Script_Functions.objCreateObject(objMehaviour.transform, 705310, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo4, new Vector3(1.5f, 2f, 2f));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo4, ObjAttachTo.transform.position + Vector3.down * 10.2f + new Vector3(0, 0.5f, 0), 20f
                    , 0.3f
                    , true);
                Script_Functions.objSetAnimaSpeed(ObjAttachTo4, 2);
                Script_Functions.objSetLife(ObjAttachTo4, 30);
                Script_Functions.objSetMixerLevel(ObjAttachTo4, 100);
                Script_Functions.objTranslateTo(ObjAttachTo4, Camera.mainCamera.gameObject, Vector3.forward * 5f);

                yield return new WaitForSeconds(0.02f);
                // The falling sound is tied to the lead object and starts about 0.15 s after it
                // spawns.
                Script_Functions.objPlaySoundEffect(ObjAttachTo, "swd029");

                GameObject ObjAttachTo5 = Script_Functions.objCreateObject(objMehaviour.transform, 705310, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo5, new Vector3(1.5f, 2f, 2f));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo5, ObjAttachTo.transform.position + Vector3.down * 10.2f + new Vector3(0, 0.5f, 0), 20f
                    , 0.3f
                    , true);
                Script_Functions.objSetAnimaSpeed(ObjAttachTo5, 1);
                Script_Functions.objSetLife(ObjAttachTo5, 30);
                Script_Functions.objSetMixerLevel(ObjAttachTo5, 50);
                Script_Functions.objTranslateTo(ObjAttachTo5, Camera.mainCamera.gameObject, Vector3.forward * 5f);

                yield return new WaitForSeconds(0.02f);
                GameObject ObjAttachTo6 = Script_Functions.objCreateObject(objMehaviour.transform, 705310, hitPosition + pos);
                Script_Functions.objSetScale(ObjAttachTo6, new Vector3(1.5f, 2f, 2f));
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo6, ObjAttachTo.transform.position + Vector3.down * 10.2f + new Vector3(0, 0.5f, 0), 20f
                    , 0.3f
                    , true);
                Script_Functions.objSetAnimaSpeed(ObjAttachTo6, 2);
                Script_Functions.objSetLife(ObjAttachTo6, 30);
                Script_Functions.objSetMixerLevel(ObjAttachTo6, 25);
                Script_Functions.objTranslateTo(ObjAttachTo6, Camera.mainCamera.gameObject, Vector3.forward * 5f);

                // Each iteration waits 0.17 s. Even-numbered iterations add another 0.02 s, so the
                // ten drops take 1.7 + 0.1 = 1.8 s after the first 0.5 s wait.
                if (i % 2 == 0)
                {
                    yield return new WaitForSeconds(0.02f);
                }
            }

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Collision handler for the lead objects of skill 49929. It stacks landing effects at the
        /// colliding transform in three waves 0.1 s apart. The last wave adds a water-shaded layer
        /// and a screen shake.
        /// </summary>
        protected IEnumerator FadeOutAfterMoveTo49929(SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender)
        {
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705311, ObjTransform.gameObject, new Vector3(0f, 0.5f, 0f));
            Script_Functions.objSetScale(Obj3, new Vector3(3f, 3f, 3f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 40, 30);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5f);

            yield return new WaitForSeconds(0.1f);

            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705312, ObjTransform.gameObject, new Vector3(0f, 0f, 0f));
            Script_Functions.objSetScale(Obj4, new Vector3(1.5f, 1.5f, 1.5f) * 1f);
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj4, 10);

            yield return new WaitForSeconds(0.1f);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705313, ObjTransform.gameObject, new Vector3(-0.15f, 0f, 0f));
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 30);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 6f);

            // Obj1 and Obj2 use the same resource and offset but are pushed opposite ways relative
            // to the camera. Only Obj2 gets the shader change and the faster animation.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705313, ObjTransform.gameObject, new Vector3(-0.15f, 0f, 0f));
            Script_Functions.objSetScale(Obj2, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f);
            Script_Functions.objSetAnimaSpeed(Obj2, 20);
            Script_Functions.objSetShader(Obj2, "FY/Water");
            // _Scale is 0.005. It is set after objSetShader so the property is written to the
            // material once it uses the new shader.
            float _Scale = 1f / 200f;
            Obj2.renderer.material.SetFloat("_Scale", _Scale);
            // The third argument evaluates to (0, 50/3 times 2π), which is about (0, 104.72).
            Script_Functions.objEarthQuake(0.03f, new Vector2(0f, 0.07f), new Vector2(0f, 50f / 3f) * 2f * Mathf.PI);


            yield break;
        }

        /// <summary>
        /// Hit routine for skill 49929. It works like the 49928 hit, with twice the random spread
        /// (±0.2), a different impact resource and a different sound.
        /// </summary>
        protected IEnumerator SkillHit49929(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
            float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);
            Vector3 Position = new Vector3();
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, new Color(1f, 1f, 1f), 3f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit023");

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

    }
}
