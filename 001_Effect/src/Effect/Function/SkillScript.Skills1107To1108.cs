/*
 * Plays the effect timelines of skills 1107 and 1108 as coroutines, split into cast, magic and hit
 * phases that each receive the SkillShell host, the attacker, the defender and the magic data.
 * Each step spawns effect objects through Script_Functions under the host's transform, places them
 * against a character or a point, and pushes them along the camera's view axis. It then tunes
 * their scale, speed, fade and sound, with WaitForSeconds yields spacing the steps. Most phases
 * first make an empty holder object and give it a life value. Skill 1108's magic phase launches
 * five projectile pairs and starts Blin1108 on each, which keeps dropping trail effects until its
 * projectile is gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

// stone skill 1
namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Waits of 0.5 s, 0.2 s and 0.8 s give a cast of about 1.5 s in scaled time, ending with
        /// the attacker back on the looping idle animation.
        /// </summary>
        protected IEnumerator SkillCast1107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.Once);
            // The attack clip is started and then given speed 0, and it keeps that speed until
            // objResetAnimationSpeed runs 0.7 s later, after the second effect has appeared.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            // a1
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701339, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 1);
            Script_Functions.objSetScale(Obj1, new Vector3(3, 1.5f, 1.5f));
            Script_Functions.objSetColor(Obj1, new Color(1, 1, 0));
            Script_Functions.objSetAnimaSpeed(Obj1, 30);
            // The 255-to-0 fade is queued on the host as soon as this effect is made, while the
            // next effect, created 0.5 s later, gets the reverse 0-to-255 fade.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 60);

            yield return new WaitForSeconds(0.5f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700511, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetMixerFade(objMehaviour, Obj2, 0, 255, 20, 0);
            Script_Functions.objSetScale(Obj2, new Vector3(1, 1, 1));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 1);
            Script_Functions.objSetAnimaSpeed(Obj2, 60);

            yield return new WaitForSeconds(0.2f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);

            yield return new WaitForSeconds(0.8f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }

        /// <summary>
        /// Waits 0.4 s, places one effect at hitPosition with a fade-in, and 0.5 s later starts its
        /// fade-out, passing a value derived from the final hit time.
        /// </summary>
        protected IEnumerator SkillMagic1107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 1332);
            // Scales the last entry of nHitTime by 60/1000, so 1500 gives 90. The uint cast drops
            // any fraction, and the array needs at least one entry or the index throws
            // IndexOutOfRangeException.
            uint lasthit = (uint)(pMagicData.nHitTime[pMagicData.nHitTime.Length - 1] * 60 / 1000);

            yield return new WaitForSeconds(0.4f);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701113, hitPosition);
            Script_Functions.objSetMixerFade(objMehaviour, Obj1, 0, 255, 20, 0);
            Script_Functions.objSetScale(Obj1, new Vector3(4.5f, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5);

            yield return new WaitForSeconds(0.5f);

            // lasthit from the top of the method goes in as the last fade argument, so the fade
            // timing follows the magic data's final hit.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, lasthit);
            yield return null;
        }

        /// <summary>
        /// Builds a burst and a ring at the defender at once, then after 0.2 s a second ring and a
        /// spark at the defender's hurt tag, with a white flash.
        /// </summary>
        protected IEnumerator SkillHit1107(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 1332);

            // The jitter of up to 0.3 units on x and y is drawn fresh on each call, so sparks from
            // repeated hits land at slightly different points around the hurt tag.
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            // Avatars index their hurt tag from the PC enum and every other type from the NPC
            // enum, so the lookup branches on Defender.type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // The -2.8 y offset sets this burst below the defender's origin. It and Obj12 are both
            // made in the first frame of the hit.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701328, Defender.NPCObjectView.gameObject, new Vector3(0, -2.8f, 0), false);
            Script_Functions.objSetScale(Obj4, new Vector3(1.4f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objSetAnimaSpeed(Obj4, 25);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700518, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj12, new Vector3(0.5f, 0.65f, 0.65f));
            Script_Functions.objSetAnimaSpeed(Obj12, 25);

            Script_Functions.objPlaySoundEffect(Obj4, "sht006");
            Script_Functions.objPlaySoundEffect(Obj4, "cg011");

            yield return new WaitForSeconds(0.2f);

            // Made only after the 0.2 s wait, offset 1.5 toward negative z from the defender, and
            // fading out as soon as it appears.
            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701329, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -1.5f), false);
            Script_Functions.objSetScale(Obj6, new Vector3(2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 7);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 30, 40);
            // a2
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 8);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            yield return null;
        }

        /// <summary>
        /// Spawns effect 701109 at the projectile's current position each time
        /// GData.gameMainTotalTime passes the last mark by deltatime. It returns once Obj compares
        /// equal to null, which for a Unity object also covers a destroyed one.
        /// </summary>
        protected IEnumerator Blin1108(SkillShell objMehaviour, GameObject Obj, float deltatime)
        {
            float lasttime = GData.gameMainTotalTime;
            while (Obj != null)
            {
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                }
                else
                {
                    // The mark moves by exactly deltatime, not to the current time, and this
                    // branch does not yield. After a 0.5 s gap with deltatime 0.2, the branch runs
                    // twice in the same frame, moving the mark to +0.4, before the next check
                    // yields.
                    lasttime = lasttime + deltatime;
                    // a2
                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701109, Obj.transform.position);
                    Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 2.5f, 2.5f));
                    Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
                    Script_Functions.objSetAnimaSpeed(Obj1, 20);
                }
            }
        }

        /// <summary>
        /// The cast phase of 1108 yields one frame and ends without spawning anything.
        /// </summary>
        protected IEnumerator SkillCast1108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// The waits of 0.2, 0.1, 0.1, 0.1, 0.2 and 0.7 s make a phase of about 1.4 s, after which
        /// the attacker idles and the holder's life is set to 0.
        /// </summary>
        protected IEnumerator SkillMagic1108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // angleEx is +1 only when objGetAngleEx returns exactly 90, and -1 for every other
            // value. It multiplies the x offsets and x scales below, which mirrors the layout on
            // x.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;
            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // toushen
            Script_Functions.objSetAnimation(Attacker, "w06at00006", WrapMode.Once);
            // A clip named w06at00006_1 is built from w06at00006 with arguments 0 and 4, then
            // played at speed 40.
            Script_Functions.objAddClipAnim(Attacker, "w06at00006", "w06at00006_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w06at00006_1", WrapMode.Once);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);
            // sound
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new Vector3(-0.1f, -0.5f, 0), false);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            Script_Functions.objPlaySoundEffect(Obj3, "th009");

            yield return new WaitForSeconds(0.2f);

            // huca
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701107, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.3f, -4.6f, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx, 1, 1));
            Script_Functions.objSetScale(Obj2, new Vector3(5.5f, 4.5f, 5));

            yield return new WaitForSeconds(0.1f);

            // baozha
            GameObject Obj7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701106, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.4f, -1.7f, 0), false);
            Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetLife(Obj7, 90);
            Script_Functions.objSetScale(Obj7, new Vector3(6.7f, 6.7f, 6.7f));
            Script_Functions.objPlaySoundEffect(Obj7, "cg006");
            // This speed change targets Obj2, the effect made 0.1 s earlier, not Obj7.
            Script_Functions.objSetAnimaSpeed(Obj2, 20);

            GameObject Obj8 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700501, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.4f, -1.7f, 0), false);
            Script_Functions.objTranslateTo(Obj8, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Obj8, 90);
            Script_Functions.objSetScale(Obj8, new Vector3(1.7f, 1.7f, 1.7f));

            yield return new WaitForSeconds(0.1f);

            // wincast
            Script_Functions.objAddClipAnim(Attacker, "w06at00006", "w06at00006_2", 0, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w06at00006_2", WrapMode.Once, 0.1f);

            yield return new WaitForSeconds(0.1f);

            // worlswind
            GameObject Obj9 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701105, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.4f, -1.2f, 0), false);
            Script_Functions.objTranslateTo(Obj9, Camera.mainCamera.gameObject, Vector3.back * 6);
            Script_Functions.objSetScale(Obj9, new Vector3(angleEx * 2.5f, 2, 2));
            Script_Functions.objSetAnimaSpeed(Obj9, 20);

            GameObject Obj91 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701114, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * (-0.1f), -2.5f, 0), false);
            Script_Functions.objTranslateTo(Obj91, Camera.mainCamera.gameObject, Vector3.back * 8);
            Script_Functions.objSetScale(Obj91, new Vector3(angleEx * 6.5f, 4.5f, 4.5f));
            Script_Functions.objSetMixerFade(objMehaviour, Obj91, 0, 255, 30, 0);// add
            Script_Functions.objSetAnimaSpeed(Obj91, 24);

            yield return new WaitForSeconds(0.2f);

            // end
            GameObject Obj10 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700518, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.8f, -0.5f, 0), false);
            Script_Functions.objTranslateTo(Obj10, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objSetScale(Obj10, new Vector3(angleEx * 1, 1.5f, 1.5f));
            // a1
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704008, Obj10, new Vector3(angleEx * 0, -1, 0), false);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 5.5f, 5.5f, 5.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 3);

            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701115, Obj10, new Vector3(angleEx * 0, -0.8f, 0), false);
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 9);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 30, 10);
            Script_Functions.objSetAnimaSpeed(Obj4, 20);

            // Five pairs, with i from -2 to 2, fan out at angle i·π/7, so the spread runs from
            // about -51.4° to +51.4° in steps of about 25.7°.
            for (int i = -2; i <= 2; ++i)
            {
                GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701108, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * (-1), -2.5f, 0), false);
                Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4);
                Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 4, 4, 4));
                GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701110, Obj11, new Vector3(angleEx * (0), 2.5f, 0), false);
                Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.forward * 4);
                Script_Functions.objSetScale(Obj12, new Vector3(angleEx * 2, 2, 2));
                float angle = Mathf.PI / 7.0f * i;
                // A horizontal vector of length 6.9, flipped by angleEx. For i = 1 and angleEx 1
                // it is about (6.22, 0, 2.99), and the attacker's rotated forward vector is added
                // to it before the move call.
                Vector3 dir = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * angleEx * 6.9f;

                // Obj11 and Obj12, which is placed 2.5 above Obj11, get the same direction and
                // 0.45 value, so they travel side by side.
                Script_Functions.objSetMoveDir(Attacker, Defender, Obj11, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + dir, 0.45f);
                Script_Functions.objSetMoveDir(Attacker, Defender, Obj12, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + dir, 0.45f);
                // Each Obj12 gets its own Blin1108 coroutine on the host, dropping a trail effect
                // every 0.2 until that Obj12 is gone. This method does not wait for those
                // coroutines.
                objMehaviour.StartCoroutine(Blin1108(objMehaviour, Obj12, 0.2f));
            }

            yield return new WaitForSeconds(0.7f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Spawns one effect 0.5 above the defender, passing true as the last argument where every
        /// other relative spawn in this file passes false, and adds a white flash and a sound, all
        /// in one frame.
        /// </summary>
        protected IEnumerator SkillHit1108(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700538, Defender.NPCObjectView.gameObject, new Vector3(0, 0.5f, 0), true);
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj4, "hit013");

            yield return null;
        }
    }
}
