/*
 * Coroutines that stage four skills (412, 413, 501 and 502), each split into a Cast, a Magic and a
 * Hit stage, plus helper coroutines that play sounds or spawn effects over time. Every stage works
 * the same way: it creates effect objects through Script_Functions under objMehaviour.transform,
 * offsets them toward or away from the main camera, and sets their scale, life, fades and sounds.
 * It spaces these steps with WaitForSeconds and switches the attacker's animation, and most Magic
 * stages end by putting the attacker back on the looping IDLE animation. The class declares no
 * fields, so methods share only the objects passed between them. SkillMagic412 registers
 * FadeOutAfterMoveTo412 as the collide callback of each falling object, and SkillMagic413 starts
 * Blin413 on objMehaviour.
 */
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using Random = UnityEngine.Random;
using UnityEngine;
using System;


namespace Effect.Function
{

    public partial class SkillScript
    {
        // ====================================================
        //   TMAGIC000060 - 아린 열화지옥 (魔王陛下)
        // ====================================================
        protected IEnumerator FadeOutAfterMoveTo412(SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender)
        {
            // Runs as the collide event that SkillMagic412 registers on each falling 700407
            // object, so it fires once per falling piece that collides. It spawns three effects at
            // the piece, fades the piece out, and ends on its first step.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700408, ObjTransform.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj3, new Vector3(2.5f, 2.5f, 2.5f));
            // Of the three effects made here, only Obj3 gets a life set in this method.
            Script_Functions.objSetLife(Obj3, 40);
            // Obj3 and Obj4 are pushed toward the camera (back) by 5 and 3, while Obj5 is pushed
            // forward by 5, so the three layers sit at different depths around the impact.
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
            // This fade targets the falling piece itself, not the new effects, taking its mixer
            // value from 255 down to 0.
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjTransform.gameObject, 255, 0, 20, 10);

            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700406, ObjTransform.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj4, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 3);

            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700409, ObjTransform.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj5, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward * 5);

            // Both impact sounds start on Obj3 at the same moment.
            Script_Functions.objPlaySoundEffect(Obj3, "bomb002", 1, false);
            Script_Functions.objPlaySoundEffect(Obj3, "bomb007", 1, false);

            yield break;
        }

        /// <summary>
        /// Cast stage of skill 412: plays the casting animation, shows an effect on the attacker
        /// and another at hitPosition, then plays cg054 four times, one second apart.
        /// </summary>
        protected IEnumerator SkillCast412(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // This empty object brackets the stage: it is created first and its life is set to 0
            // on the last line, after about four seconds.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5); //앞으로 빼줌.
            Script_Functions.objSetScale(Obj2, new Vector3(5, 5, 5));
            // Obj2 gets only a fade-out, from 255 to 0, with no fade-in.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 30, 100);
            Script_Functions.objPlaySoundEffect(Obj2, "cg056", 1, false);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700404, hitPosition + new Vector3(0, 0));
            // Obj1 gets two fades: a rise from 0 to 255 and a later fall from 255 to 0. The last
            // arguments are 0 for the rise and 265 for the fall, which together give a rise, hold
            // and fall on the same object.
            Script_Functions.objSetMixerFade(objMehaviour, Obj1, 0, 255, 40, 0);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 265);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5); //앞으로 빼줌.
            Script_Functions.objSetScale(Obj1, new Vector3(5, 5, 5));

            // The four one-second waits place the cg054 sounds at about 1, 2, 3 and 4 seconds
            // after the stage starts, and the stage ends right after the fourth.
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg054", 1, false);
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg054", 1, false);
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg054", 1, false);
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "cg054", 1, false);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Spawns a short-lived 700489 effect at Obj's current position every deltatime of
        /// GData.gameMainTotalTime, for as long as Obj exists.
        /// </summary>
        protected IEnumerator Blin412(SkillShell objMehaviour, GameObject Obj, float deltatime)
        {
            // Timing follows the game's own total-time counter rather than WaitForSeconds, so
            // spawns track whatever advances GData.gameMainTotalTime.
            float lasttime = GData.gameMainTotalTime;

            // Unity's overloaded null comparison makes this false once Obj has been destroyed,
            // which is what ends the loop. Obj must be set before the call.
            while (Obj != null)
            {
                if (GData.gameMainTotalTime < lasttime + deltatime)
                {
                    // The coroutine yields only on this branch, so it needs a positive deltatime
                    // to hand control back each frame.
                    yield return null;
                }
                else
                {
                    // lasttime moves forward by exactly deltatime instead of jumping to the
                    // current time, so a late frame catches up in a burst. With deltatime 0.1,
                    // lasttime 0 and a clock reading of 0.35, the loop spawns at 0.1, 0.2 and 0.3
                    // in the same frame, then yields at 0.4.
                    lasttime += deltatime;

                    // Obj's position is read on every spawn, so the trail follows Obj if it moves.
                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700489, Obj.transform.position);
                    Script_Functions.objSetScale(Obj1, new Vector3(5.5f, 5.5f, 5.5f));
                    Script_Functions.objSetLife(Obj1, 30);
                }
            }
            yield break;
        }

        /// <summary>
        /// Magic stage of skill 412: drops one falling object per hit time at a random point inside
        /// the target ellipse, with a flash effect, a sound and a screen shake for each, then
        /// returns the attacker to idle.
        /// </summary>
        protected IEnumerator SkillMagic412(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "w05at00006", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.3f);

            // The number of pieces equals the length of nHitTime. An empty array skips the loop,
            // leaving only the two 0.3 s waits before idle.
            int hit = pMagicData.nHitTime.Length;
            for (int hitCount = 0; hitCount < hit; hitCount++)
            {
                // Polar sampling: theta is any angle and r scales the radius by up to 0.7. For
                // theta = π/2 and r = 0.5, with circle ranges X = 4 and Y = 6, the offset is (0,
                // 10, 3).
                float theta = Random.Range(0, Mathf.PI * 2);
                float r = Random.Range(0, 0.7f);

                // The Y component of 10 places the piece high above hitPosition. X and Z come from
                // the ellipse, so the footprint stretches with the two target-circle ranges.
                Vector3 pos = new Vector3(pMagicData.GetRange_TargetCircle_X() * Mathf.Cos(theta) * r, 10, pMagicData.GetRange_TargetCircle_Y() * Mathf.Sin(theta) * r);

                GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 700407, hitPosition + pos);

                Script_Functions.objSetScale(ObjAttachTo, new Vector3(1.2f, 1.2f, 1.2f));
                // The target is 9.7 below the spawn point, so each piece stops 0.3 above
                // hitPosition's height. The collide event set on the next line fires
                // FadeOutAfterMoveTo412 when it lands.
                Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position - Vector3.up * 9.7f, 30, 0.1f, true);
                Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, FadeOutAfterMoveTo412);
                Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 255, 0, 10, 20);

                // Each iteration waits 0.1 s plus 0.02 s, so pieces start about 0.12 s apart. Five
                // hit times take roughly 0.3 + 0.6 + 0.3 = 1.2 s in all.
                yield return new WaitForSeconds(0.1f);

                // This flash spawns 5.5 below the piece's start, which is 4.5 above hitPosition in
                // that column.
                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700489, hitPosition + pos - Vector3.up * 5.5f);

                Script_Functions.objSetScale(Obj1, new Vector3(6.5f, 9.5f, 9.5f));
                Script_Functions.objSetAnimaSpeed(Obj1, 40);
                Script_Functions.objSetLife(Obj1, 35);
                Script_Functions.objPlaySoundEffect(Obj1, "sht030", 1, false);

                yield return new WaitForSeconds(0.02f);

                // The second vector works out to (0, 16.666668 × 2π) ≈ (0, 104.72). It shakes only
                // along Y, matching the amplitude vector (0, 0.07).
                Script_Functions.objEarthQuake(0.03f, new Vector2(0, 0.07f), new Vector2(0, 16.666668f) * 2 * Mathf.PI);
            }

            yield return new WaitForSeconds(0.3f);

            // Runs only after every piece has spawned and a further 0.3 s has passed.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Hit stage of skill 412: one 700503 effect at the defender's hurt tag, then three 700318
        /// effects 0.2 s apart, each made a child of the defender's view.
        /// </summary>
        protected IEnumerator SkillHit412(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            // Avatars and NPCs use separate tag-index enums, so the hurt point must be looked up
            // with the one that matches Defender.type.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // Both the hit003 and fire006 sounds below play on this first effect.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);

            Script_Functions.objPlaySoundEffect(Obj1, "fire006", 1, false);
            yield return new WaitForSeconds(0.1f);

            // Position is read again after each wait, so every new effect uses the defender's
            // current hurt point rather than the one from the first frame.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            // Attaching to Defender.NPCObjectView lets the effect follow the defender after it is
            // placed.
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject);

            yield return new WaitForSeconds(0.2f);


            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            Script_Functions.objAddChild(Obj12, Defender.NPCObjectView.gameObject);

            yield return new WaitForSeconds(0.2f);

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj22 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            Script_Functions.objAddChild(Obj22, Defender.NPCObjectView.gameObject);

        }

        // ====================================================
        //   TMAGIC000061 - 그리아드 남큉참격 (品行方正)
        // ====================================================

        protected IEnumerator Blin413(GameObject Obj2)
        {
            // Plays cg054 four times, one second apart, on the object passed in. SkillMagic413
            // starts it on its own empty object, so the sounds keep going for about 3 s regardless
            // of where SkillMagic413 is in its own sequence.
            Script_Functions.objPlaySoundEffect(Obj2, "cg054", 1, false);
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj2, "cg054", 1, false);
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj2, "cg054", 1, false);
            yield return new WaitForSeconds(1.0f);
            Script_Functions.objPlaySoundEffect(Obj2, "cg054", 1, false);
        }

        /// <summary>
        /// Cast stage of skill 413: plays the casting animation, puts a 700426 effect on the
        /// attacker and a fading 700442 effect just in front of hitPosition, then waits 3 s.
        /// </summary>
        protected IEnumerator SkillCast413(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // The holder gets a life of 300 here and is not set to 0 later in this stage.
            Script_Functions.objSetLife(Obj, 300);
            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f); //앞으로 빼줌.
            Script_Functions.objSetScale(Obj2, new Vector3(4.0f, 4.0f, 4.0f));
            Script_Functions.objPlaySoundEffect(Obj2, "cg056", 1, false);
            Script_Functions.objSetLife(Obj2, 180);

            // The z offset of -0.3 places this effect slightly toward the camera side of
            // hitPosition before the forward translate.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700442, hitPosition + new Vector3(0, 0, -0.3f));
            // The fade pair follows the same rise-and-fall pattern as SkillCast412, with values
            // 45/0 for the rise and 20/240 for the fall.
            Script_Functions.objSetMixerFade(objMehaviour, Obj1, 0, 255, 45, 0);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 240);
            Script_Functions.objSetScale(Obj1, new Vector3(5, 5, 5));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5); //앞으로 빼줌.

            yield return new WaitForSeconds(3.0f);
        }




        /// <summary>
        /// Magic stage of skill 413: builds three concentric rings of cloned 700443 effects (6, 8
        /// and 12 copies) around a point above hitPosition, 0.3 s apart, then returns the attacker
        /// to idle.
        /// </summary>
        protected IEnumerator SkillMagic413(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetLife(Obj, 300);

            // These arrays keep the offset of each ring slot. Their sizes must match the loop
            // bounds below, 6, 8 and 12.
            Vector3[] light6 = new Vector3[6];
            Vector3[] light8 = new Vector3[8];
            Vector3[] light12 = new Vector3[12];

            // Runs as a separate coroutine on objMehaviour, so it is not cancelled when this stage
            // finishes.
            objMehaviour.StartCoroutine(Blin413(Obj));

            // Obj1 serves only as the template for CloneObject and is turned inactive straight
            // away. Its life is set to 0 once all rings are cloned.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700443, hitPosition + new Vector3(0, 2.0f));
            Obj1.SetActive(false);

            Script_Functions.objSetAnimation(Attacker, "w05at00006", WrapMode.ClampForever);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg054", 1, false);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg054", 1, false);

            GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700425, hitPosition + new Vector3(0, 1.0f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
            Script_Functions.objSetScale(Obj3, new Vector3(8.0f, 8.0f, 8.0f));
            Script_Functions.objPlaySoundEffect(Obj3, "th003", 1, false);
            Script_Functions.objPlaySoundEffect(Obj3, "th006", 1, false);
            Script_Functions.objPlaySoundEffect(Obj3, "th000", 1, false);

            // Each ring covers a full circle: 6 × 60°, 8 × 45° and 12 × 30° all equal 360°, at
            // radii 1.0, 1.8 and 2.6.
            for (int i = 0; i < 6; i++)
            {
                // For i = 2 this requests the 120° point on the radius-1.0 ring around Obj1.
                light6[i] = Script_Functions.objGetQuaternionVector3(Obj1, 1.0f, (i * 60));

                GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj1, light6[i]);
                // Each clone is first shifted up by 1.2 relative to itself, then nudged 0.1 toward
                // the camera.
                Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * 1.2f);
                Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
            }

            yield return new WaitForSeconds(0.3f);

            for (int i = 0; i < 8; i++)
            {
                light8[i] = Script_Functions.objGetQuaternionVector3(Obj1, 1.8f, (i * 45));

                GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj1, light8[i]);
                Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * 1.2f);
                Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
            }

            yield return new WaitForSeconds(0.3f);

            for (int i = 0; i < 12; i++)
            {
                light12[i] = Script_Functions.objGetQuaternionVector3(Obj1, 2.6f, (i * 30));

                GameObject Temp = Script_Functions.CloneObject(objMehaviour.transform, Obj1, light12[i]);
                Script_Functions.objTranslateTo(Temp, Temp, Vector3.up * 1.2f);
                Script_Functions.objTranslateTo(Temp, Camera.mainCamera.gameObject, Vector3.back * 0.1f);
            }

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            // Every ring is already cloned by this point, so the template can be released.
            Script_Functions.objSetLife(Obj1, 0);

            yield return null;
        }

        /// <summary>
        /// Hit stage of skill 413: spawns a 700431 effect at the hurt tag, then runs six colour
        /// flashes on the defender, 0.1 s apart.
        /// </summary>
        protected IEnumerator SkillHit413(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            // Chooses the hurt-tag enum by defender type, as in SkillHit412.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position);
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objSetLife(Obj1, 20);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4); //앞으로 빼줌.

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objPlaySoundEffect(Obj1, "th000", 1, false);
            // The flashes run as two identical rounds: white at -0.5, white at 3.0, then cyan at
            // 3.0. With the 0.1 s waits, the last flash starts about 0.6 s after the hit.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0.0f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f, 0.0f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f, 0.0f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0.0f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.1f, 0.0f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3.0f, 1, 0.1f, 0.0f);

            yield return null;
        }




        // ====================================================
        //   TMAGIC000062 - 서리드 파동광검 (一念)
        // ====================================================

        protected IEnumerator SkillCast501(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Cast stage of skill 501: when run as a Unity coroutine it creates nothing and
            // finishes after one frame.
            yield return null;
        }


        /// <summary>
        /// Magic stage of skill 501: plays two clips cut from w06at00006, places three effects
        /// mirrored by the attacker's facing, and draws a sword slash from the right hand for about
        /// 0.8 s before returning to idle.
        /// </summary>
        protected IEnumerator SkillMagic501(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Only an angle of exactly 90 counts as one facing, since the comparison is exact. Any
            // other value takes the mirrored branch.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 0.6f;
            // angleEx becomes 0.36 when facing 90 and -0.36 otherwise. It flips the sign of the X
            // offsets, giving Obj2 an X of ±0.468 and Obj7 an X of ±0.36.
            if (Angle == 90.0f)
                angleEx *= 0.6f;
            else
                angleEx *= -0.6f;

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "w06at00006", WrapMode.ClampForever);
            // Sub-clip _1 takes range 0–4 of w06at00006 and plays at once. Sub-clip _2 takes range
            // 0–12 and is switched in later, with a 0.1 crossfade argument.
            Script_Functions.objAddClipAnim(Attacker, "w06at00006", "w06at00006_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "w06at00006_1", WrapMode.ClampForever);

            // This call targets the attacker's view object, not an effect.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);



            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new Vector3(-0.1f, -0.5f, 0));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            Script_Functions.objPlaySoundEffect(Obj3, "th009", 1, false);

            yield return new WaitForSeconds(0.2f);

            // Obj2 sits 4.6 below the attacker and shifts sideways with the facing.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700504, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1.3f, -4.6f, 0));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            Script_Functions.objSetLife(Obj2, 90);
            // Two scale calls follow each other on Obj2. The first passes -angleEx on X, which
            // changes sign with the facing.
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx, 1.0f, 1.0f));
            Script_Functions.objSetScale(Obj2, new Vector3(4.5f, 2.5f, 3.0f));

            yield return new WaitForSeconds(0.1f);

            GameObject Obj7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700501, Attacker.NPCObjectView.gameObject, new Vector3(angleEx, -1.7f, 0));
            Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            Script_Functions.objSetLife(Obj7, 90);
            Script_Functions.objSetScale(Obj7, new Vector3(1.7f, 1.7f, 1.7f));
            Script_Functions.objPlaySoundEffect(Obj7, "cg006", 1, false);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objAddClipAnim(Attacker, "w06at00006", "w06at00006_2", 0, 12);
            Script_Functions.objSetAnimation(Attacker, "w06at00006_2", WrapMode.ClampForever, 0.1f);



            //스크래치를 그린다.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");
            // The slash follows MODELTAGINDEX_PC.TAGRHAND and passes 0.6 × fAnimRate as one of its
            // durations, so it scales with the animation rate. For example, fAnimRate 1.5 gives
            // 0.9.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.6f, 0, 0.6f * fAnimRate, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht029", 1, false);

            // The slash stays attached for 0.1 + 0.7 = 0.8 s before objDetach. The whole stage
            // runs about 1.2 s.
            yield return new WaitForSeconds(0.7f);
            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Hit stage of skill 501: places one 700538 effect 0.5 above the defender's view, flashes
        /// the defender white, plays hit013 and ends after one frame.
        /// </summary>
        protected IEnumerator SkillHit501(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700538, Defender.NPCObjectView.gameObject, new Vector3(0, 0.5f, 0), true);
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);

            Script_Functions.objPlaySoundEffect(Obj4, "hit013", 1, false);

            yield return null;
        }

        // ====================================================
        //   TMAGIC000063 - 호프 광륜이도 (无极)
        // ====================================================

        protected IEnumerator SkillCast502(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Cast stage of skill 502: when run as a Unity coroutine it creates nothing and
            // finishes after one frame.
            yield return null;
        }

        /// <summary>
        /// Magic stage of skill 502: plays the attacker's mf clip, then after 0.2 s places a 700506
        /// effect on the defender with a flash and sound, and returns the attacker to idle after a
        /// further 0.3 s.
        /// </summary>
        protected IEnumerator SkillMagic502(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The holder gets a life of 180 and, unlike in SkillMagic412, is not set to 0 at the
            // end.
            Script_Functions.objSetLife(Obj, 180);
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.2f);

            // The effect sits 1.2 below the defender's view origin and is attached to that view on
            // a later line, so it follows the defender.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700506, Defender.NPCObjectView.gameObject, new Vector3(0, -1.2f, 0));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5); //앞으로 빼줌.
            Script_Functions.objSetAnimaSpeed(Obj2, 20);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.3f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj2, "cg027", 1, false);
            Script_Functions.objSetLife(Obj2, 40);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            yield return null;
        }


        protected IEnumerator SkillHit502(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Hit stage of skill 502: it creates nothing and finishes after one frame. All of this
            // skill's visible hit feedback comes from SkillMagic502.
            yield return null;
        }
    }


}
