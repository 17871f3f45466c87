/*
 * Scripts the timed visuals for skills 40016, 40019 and 40020 as Unity coroutines on the partial
 * SkillScript class. Each SkillMagic method plays the attacker's animation in stages, cutting one
 * clip into named pieces, spawning effect objects and sounds, and waiting with WaitForSeconds
 * between stages. It checks Attacker.IsDead before each stage, so a death ends the sequence early.
 * Each SkillHit method spawns impact effects at the defender's hurt tag. The Blin helpers are
 * started from SkillMagic40019 through objMehaviour.StartCoroutine and run beside it, spawning
 * repeated effects timed by GData.gameMainTotalTime. Every created object is parented under
 * objMehaviour.transform.
 */
namespace Effect.Function
{
    using Solleren.Characters;
    using Oblefen.Defines;
    using Oblefen.GameData;
    using System;
    using System.Collections;
    using UnityEngine;

    public partial class SkillScript
    {
        /// <summary>
        /// Two-slash attack built from the clip "at003": a first double slash, then a second pass
        /// where the two slashes are spawned 0.07 s apart. If the attacker stays alive it runs 1.25
        /// s in total (0.2 + 0.3 + 0.05 + 0.08 + 0.07 + 0.15 + 0.4).
        /// </summary>
        protected IEnumerator SkillMagic40016(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Empty anchor object that carries the sounds. It is only ended through
            // objSetLife(obj, 0) at the end of the sequence, and that call runs only if the
            // attacker is still alive then.
            GameObject obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (!Attacker.IsDead())
            {
                // "at003" is set first so that objAddClipAnim can cut "at003_1" out of it with the
                // numbers 0 and 5. The cut piece is then played with a 0.2 cross-fade argument and
                // speed 5.
                Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
                Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 5, false);
                Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.2f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
                yield return new WaitForSeconds(0.2f);
                // One slash material is loaded and shared by all four sword slashes in this
                // method.
                Material material = GData.dataLoadManager.LoadSlashMaterial(790030, "790031");
                GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0f, 0.6f, true, 0, material, Vector3.forward);
                GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.6f, 0f, 0.6f, true, 0, material, Vector3.forward);
                // "at003_2" is cut with 6 and 0x15 (21) and played at speed 0x12 (18), while the
                // first two slashes are still attached.
                Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 6, 0x15, false);
                Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0x12);
                Script_Functions.objPlaySoundEffect(obj, "swd026", 1f, false);
                yield return new WaitForSeconds(0.3f);
                // After 0.3 s both first-pass slash objects are detached together.
                Script_Functions.objDetach(TempObj01);
                Script_Functions.objDetach(TempObj02);
                yield return new WaitForSeconds(0.05f);
                // Second liveness check, 0.55 s into the skill. A death before this point skips
                // the second pass, the return to idle and the clean-up of obj.
                if (!Attacker.IsDead())
                {
                    // The name "at003_2" is cut again, this time with 7 and 0x16 (22) instead of 6
                    // and 21, and played at speed 0x10 (16).
                    Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 7, 0x16, false);
                    Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.1f);
                    Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0x10);
                    Script_Functions.objPlaySoundEffect(obj, "swd027", 1f, false);
                    yield return new WaitForSeconds(0.08f);
                    // The second-pass slashes start in the reverse tag order of the first pass:
                    // TAGPOINT01 first, then TAGPOINT02 0.07 s later. Both are detached together
                    // 0.15 s after that.
                    GameObject LocalObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0f, 0.6f, true, 0, material, Vector3.forward);
                    yield return new WaitForSeconds(0.07f);
                    GameObject LocalObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.6f, 0f, 0.6f, true, 0, material, Vector3.forward);
                    yield return new WaitForSeconds(0.15f);
                    Script_Functions.objDetach(LocalObj02);
                    Script_Functions.objDetach(LocalObj01);
                    yield return new WaitForSeconds(0.4f);
                    // Idle is restored and obj is ended only on this fully alive path.
                    if (!Attacker.IsDead())
                    {
                        Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
                        Script_Functions.objSetLife(obj, 0);
                    }
                }
            }
        }

        /// <summary>
        /// All of the work happens on the first step, which is before the yield break. It spawns
        /// effect 700310 at the defender's hurt tag, flashes the defender white and plays "hit001".
        /// </summary>
        protected IEnumerator SkillHit40016(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 zero = Vector3.zero;
            // Avatars read their tag from MODELTAGINDEX_PC and every other type reads from
            // MODELTAGINDEX_NPC. zero stays at the origin unless objGetTagPosition writes it.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref zero, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref zero, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700310, zero);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(Obj, "hit001", 1f, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            yield break;
        }

        /// <summary>
        /// Spawns effect 700438 at an attacker tag once per deltatime until time seconds have
        /// passed on GData.gameMainTotalTime. For example, with time 0.2 and deltatime 0.01, due
        /// points fall at +0.01, +0.02 and so on. The exit test runs first, so at most about 19
        /// spawns happen before +0.2, with float rounding able to shift the edge case.
        /// </summary>
        protected IEnumerator Blin40019(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            while (true)
            {
                // The end test comes before the spawn test. A frame that reaches now + time ends
                // the coroutine without spawning, even if spawns are still owed.
                if (GData.gameMainTotalTime >= (now + time))
                {
                    yield break;
                }
                // Not due yet, so the coroutine waits one frame.
                if (GData.gameMainTotalTime < (lasttime + deltatime))
                {
                    yield return null;
                }
                else
                {
                    // The else branch does not yield. If a frame arrives several intervals late,
                    // the loop spawns once for each missed interval in that same frame until
                    // lasttime catches up. A frame at +0.05 with deltatime 0.01 gives five spawns
                    // at once. Each pass raises lasttime by deltatime, so with a positive
                    // deltatime this catch-up ends.
                    lasttime += deltatime;
                    Vector3 zero = Vector3.zero;
                    // For avatars the position comes from TAGPOINT02, looked up through the NPC
                    // tag enum. Other types use the NPC hurt tag.
                    if (Attacker.type == NPC_TYPE.AVATAR)
                    {
                        Script_Functions.objGetTagPosition(ref zero, Attacker, MODELTAGINDEX_NPC.TAGPOINT02);
                    }
                    else
                    {
                        Script_Functions.objGetTagPosition(ref zero, Attacker, MODELTAGINDEX_NPC.TAGHURT);
                    }
                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700438, zero);
                    Script_Functions.objSetLife(Obj1, 12);
                    Script_Functions.objSetScale(Obj1, new Vector3(0.7f, 0.7f, 0.7f));
                    Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
                }
            }
        }

        /// <summary>
        /// Uses the same timing loop as Blin40019, but each spawn is placed at the attacker's
        /// "Bip01 R Foot" bone. The bone is looked up again on every tick, so the trail follows
        /// where the foot is at that moment.
        /// </summary>
        protected IEnumerator Blin40020(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            while (true)
            {
                if (GData.gameMainTotalTime >= (now + time))
                {
                    yield break;
                }
                if (GData.gameMainTotalTime < (lasttime + deltatime))
                {
                    yield return null;
                }
                else
                {
                    lasttime += deltatime;
                    Transform bone = Script_Functions.objSearchBone(Attacker.AvatarRoot, "Bip01 R Foot");
                    // This is a holder object created with id 0 at the bone's world position. It
                    // is given a life of 12, while the visible effect is created relative to it
                    // and then tied to it with objAddChild.
                    GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 0, bone.position + new Vector3(0f, 0f, 0f));
                    GameObject newobj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, Obj, new Vector3(0f, 0f, 0f), false);
                    Script_Functions.objAddChild(newobj, Obj, 1);
                    Script_Functions.objSetScale(newobj, new Vector3(0.7f, 0.7f, 0.7f));
                    Script_Functions.objTranslateTo(newobj, Camera.mainCamera.gameObject, Vector3.back * 2f);
                    // The fade arguments 0xff, 0, 15, 20 are applied to the visible child, not to
                    // the holder.
                    Script_Functions.objSetMixerFadeOut(objMehaviour, newobj, 0xff, 0, 15, 20);
                    Script_Functions.objSetLife(Obj, 12);
                }
            }
        }

        /// <summary>
        /// Identical to Blin40019 except that avatars use TAGPOINT01 instead of TAGPOINT02.
        /// Non-avatars still use the NPC hurt tag.
        /// </summary>
        protected IEnumerator Blin40021(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            while (true)
            {
                if (GData.gameMainTotalTime >= (now + time))
                {
                    yield break;
                }
                if (GData.gameMainTotalTime < (lasttime + deltatime))
                {
                    yield return null;
                }
                else
                {
                    lasttime += deltatime;
                    Vector3 zero = Vector3.zero;
                    if (Attacker.type == NPC_TYPE.AVATAR)
                    {
                        Script_Functions.objGetTagPosition(ref zero, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);
                    }
                    else
                    {
                        Script_Functions.objGetTagPosition(ref zero, Attacker, MODELTAGINDEX_NPC.TAGHURT);
                    }
                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700438, zero);
                    Script_Functions.objSetLife(Obj1, 12);
                    Script_Functions.objSetScale(Obj1, new Vector3(0.7f, 0.7f, 0.7f));
                    Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
                }
            }
        }

        /// <summary>
        /// Does nothing. The coroutine finishes on its first step.
        /// </summary>
        protected IEnumerator SkillCast40019(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Three-stage skill. It plays "at001" with a hand-tag burst and a mirrored ground effect,
        /// then "at002" with a foot-bone burst, then a hand-tag burst. After each burst it starts
        /// the matching Blin coroutine. If the attacker stays alive it takes 1.1 s in total: 0.3,
        /// 0.1, 0.1, 0.07, 0.23 and 0.3.
        /// </summary>
        protected IEnumerator SkillMagic40019(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Obj gets a life of 120 up front and is not referenced again. Unlike the other Magic
            // methods, nothing here ends it at the close of the sequence.
            Script_Functions.objSetLife(Obj, 120);
            // angleEx mirrors the horizontal effects. It stays at -1 only when the angle is
            // exactly 90, because this is an exact float comparison, and it becomes 1 for any
            // other value.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
                Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 6, false);
                Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
                yield return new WaitForSeconds(0.3f);
                // This call is paired with the one at the end of the method, which passes the same
                // two numbers swapped (0, 8). The restoring call runs only if the attacker is
                // still alive after the last wait. A death in between leaves the first setting in
                // place.
                Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0);
                // Holder attached at TAGPOINT02 with a life of 0x12 (18). The 700438 effect is
                // created on it, parented with objAddChild and faded with 12 and 6.
                GameObject ObjEmpty01 = Script_Functions.objAttachToTagEx(Attacker, 0, MODELTAGINDEX_NPC.TAGPOINT02);
                Script_Functions.objSetLife(ObjEmpty01, 0x12);
                GameObject newobj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, ObjEmpty01, new Vector3(0f, 0f, 0f), false);
                Script_Functions.objAddChild(newobj, ObjEmpty01, 1);
                Script_Functions.objSetScale(newobj, new Vector3(0.7f, 0.7f, 0.7f));
                Script_Functions.objTranslateTo(newobj, Camera.mainCamera.gameObject, Vector3.back * 2f);
                Script_Functions.objSetMixerFadeOut(objMehaviour, newobj, 0xff, 0, 12, 6);
                Script_Functions.objPlaySoundEffect(newobj, "act005", 1f, false);
                // Not awaited. Blin40019 runs for 0.2 s at 0.01 s intervals, alongside the
                // following animation steps and their waits.
                objMehaviour.StartCoroutine(this.Blin40019(objMehaviour, Attacker, 0.2f, 0.01f));
                Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 13, false);
                Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
                // The offset x is angleEx * -0.8, which is 0.8 when the angle is 90 and -0.8
                // otherwise. The scale x is angleEx * 3, which is -3 or 3. Together these flip the
                // effect to the side the attacker faces.
                GameObject newobj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.8f, -1f, 0f), false);
                Script_Functions.objSetScale(newobj2, new Vector3(angleEx * 3f, 3f, 3f));
                Script_Functions.objTranslateTo(newobj2, Camera.mainCamera.gameObject, Vector3.forward * 2f);
                Script_Functions.objSetMixerFadeOut(objMehaviour, newobj2, 0xff, 0, 12, 12);
                // A second copy of 700203 at the same offset, at half the scale (1.5) and pushed
                // to the other side (back instead of forward).
                GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.8f, -1f, 0f), false);
                Script_Functions.objSetScale(Obj21, new Vector3(angleEx * 1.5f, 1.5f, 1.5f));
                Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 2f);
                Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 0xff, 0, 12, 12);
                Script_Functions.objPlaySoundEffect(newobj2, "act000", 1f, false);
                yield return new WaitForSeconds(0.1f);
                // Switches to the clip "at002" and plays the piece cut with 2 and 5, then after
                // 0.1 s the piece cut with 6 and 0x10 (16) at speed 0x11 (17).
                Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
                Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 2, 5, false);
                Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
                yield return new WaitForSeconds(0.1f);
                Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 0x10, false);
                Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0x11);
                yield return new WaitForSeconds(0.07f);
                // The foot bone is read once here. Unlike Blin40020, this burst stays where the
                // foot was at this moment.
                Transform transform = Script_Functions.objSearchBone(Attacker.AvatarRoot, "Bip01 R Foot");
                GameObject Empty02 = Script_Functions.objCreateObject(objMehaviour.transform, 0, transform.position + new Vector3(0f, 0f, 0f));
                Script_Functions.objSetLife(Empty02, 90);
                GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, Empty02, new Vector3(0f, 0f, 0f), false);
                Script_Functions.objAddChild(Obj11, Empty02, 1);
                Script_Functions.objSetScale(Obj11, new Vector3(0.7f, 0.7f, 0.7f));
                Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 2f);
                Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 0xff, 0, 12, 9);
                Script_Functions.objPlaySoundEffect(Obj11, "act004", 1f, false);
                // Blin40020 is started with 0.02 s spacing over 0.2 s, so at most about 9 extra
                // foot spawns occur while the 0.23 s wait runs.
                objMehaviour.StartCoroutine(this.Blin40020(objMehaviour, Attacker, 0.2f, 0.02f));
                yield return new WaitForSeconds(0.23f);
                Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 0x10, 0x17, false);
                Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
                // Holder at TAGPOINT01 with a life of 60. Its effect's fade uses 12 and 0x18 (24),
                // longer than the earlier bursts.
                GameObject Empty03 = Script_Functions.objAttachToTagEx(Attacker, 0, MODELTAGINDEX_NPC.TAGPOINT01);
                Script_Functions.objSetLife(Empty03, 60);
                GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, Empty03, new Vector3(0f, 0f, 0f), false);
                Script_Functions.objAddChild(Obj13, Empty03, 1);
                Script_Functions.objSetScale(Obj13, new Vector3(0.7f, 0.7f, 0.7f));
                Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 2f);
                Script_Functions.objSetMixerFadeOut(objMehaviour, Obj13, 0xff, 0, 12, 0x18);
                Script_Functions.objPlaySoundEffect(Obj13, "act008", 1f, false);
                // If the spawned object carries an EffectBillBoard, it is set to loop. Without
                // that component the step is skipped.
                EffectBillBoard component = Obj13.GetComponent<EffectBillBoard>();
                if (component != null)
                {
                    component._loop = true;
                }
                // Blin40021 runs for 0.2 s of the final 0.3 s wait, using the TAGPOINT01 position
                // for avatars.
                objMehaviour.StartCoroutine(this.Blin40021(objMehaviour, Attacker, 0.2f, 0.01f));
                yield return new WaitForSeconds(0.3f);
                // Only an attacker still alive after the final wait gets the attribute restored
                // and goes back to idle.
                if (!Attacker.IsDead())
                {
                    Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);
                    Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
                }
            }
        }

        /// <summary>
        /// Spawns two effects, 700503 and 700319, at one random point within ±0.3 in x and y of the
        /// defender's hurt tag. The first flash is white; 0.3 s later a red flash follows. The red
        /// flash does not check whether the defender is dead.
        /// </summary>
        protected IEnumerator SkillHit40019(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Both offsets come from UnityEngine.Random.Range(float, float), which includes both
            // ends. They are drawn once, so the two effects share the same point.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
            Vector3 zero = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref zero, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref zero, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700503, zero + new Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(Obj, "hit003", 1f, false);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700319, zero + new Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objSetScale(Obj2, new Vector3(1.5f, 1.5f, 1.5f));
            // 700319 is pushed forward by 3 toward the camera reference and 700503 back by 5, so
            // the two sit at different depths.
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 3f);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3f, 1, 0.5f, 0f);
        }

        /// <summary>
        /// Does nothing. The coroutine finishes on its first step.
        /// </summary>
        protected IEnumerator SkillCast40020(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Slash skill. It cuts "at001" into three pieces, adds two sword slashes and grows a large
        /// 704017 effect, which is then sent along the attacker's facing. The effect's scale is
        /// pulsed with a chain of scale fades. If the attacker stays alive it takes 0.75 s: 0.25,
        /// 0.03, 0.12, 0.1, 0.05 and 0.2.
        /// </summary>
        protected IEnumerator SkillMagic40020(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Same mirroring rule as SkillMagic40019. angleEx is -1 only when the angle is exactly
            // 90, and 1 otherwise.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
                Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
                Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
                yield return new WaitForSeconds(0.25f);
                // A single material is shared by both slashes. eff01 at TAGPOINT01 is detached
                // after 0.12 s. eff02 at TAGPOINT02 is detached 0.15 s after it is created.
                Material slashMat1 = GData.dataLoadManager.LoadSlashMaterial(790030, "790034");
                GameObject eff01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0f, 0.6f, true, 0, slashMat1, Vector3.forward);
                Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 13, false);
                Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
                yield return new WaitForSeconds(0.03f);
                // The offset x is angleEx * 1, so -1 when the angle is 90 and 1 otherwise. The
                // effect sits on the side opposite to the x mirror of SkillMagic40019.
                GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704017, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1f, -0.8f, 0f), false);
                Script_Functions.objPlaySoundEffect(Obj12, "swd031", 1f, false);
                // The x scale uses -angleEx, which is 4.5 when the angle is 90 and -4.5 otherwise.
                // The same sign is carried through every later scale fade on Obj12, so the mirror
                // stays consistent.
                Script_Functions.objSetScale(Obj12, new Vector3(-angleEx * 4.5f, 4.5f, 4.5f));
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 4.5f, 4.5f, 4.5f), new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), 12, 3);
                Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 3f);
                // The mixer fade (0xff to 0 with 60 and 120) and the life of 180 are set here,
                // before Obj12 starts to move.
                Script_Functions.objSetMixerFade(objMehaviour, Obj12, 0xff, 0, 60, 120);
                Script_Functions.objSetLife(Obj12, 180);
                yield return new WaitForSeconds(0.12f);
                Script_Functions.objDetach(eff01);
                GameObject eff02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.6f, 0f, 0.6f, true, 0, slashMat1, Vector3.forward);
                Script_Functions.objAddClipAnim(Attacker, "at001", "at001_3", 14, 20, false);
                Script_Functions.objSetAnimation(Attacker, "at001_3", WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 7);
                yield return new WaitForSeconds(0.1f);
                // The direction is the attacker's world-space forward vector: its rotation applied
                // to Vector3.forward. Obj12 is moved along it with 0.25, with the attacker and
                // defender also passed in.
                Script_Functions.objSetMoveDir(Attacker, Defender, Obj12, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 0.25f, false);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg032", 1f, false);
                // First of ten scale fades queued in a row. It goes from 7.5 down to 6, and the
                // fades that follow alternate between 6 and 7.5.
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), new Vector3(-angleEx * 6f, 6f, 6f), 6, 0);
                yield return new WaitForSeconds(0.05f);
                Script_Functions.objDetach(eff02);
                // The last argument rises 6, 12, 18 through 0x36 (54) in steps equal to the third
                // argument, 6. Each segment reverses the size of the one before, so the sizes
                // swing between 6 and 7.5.
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 6f, 6f, 6f), new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), 6, 6);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), new Vector3(-angleEx * 6f, 6f, 6f), 6, 12);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 6f, 6f, 6f), new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), 6, 0x12);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), new Vector3(-angleEx * 6f, 6f, 6f), 6, 0x18);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 6f, 6f, 6f), new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), 6, 30);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), new Vector3(-angleEx * 6f, 6f, 6f), 6, 0x24);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 6f, 6f, 6f), new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), 6, 0x2a);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), new Vector3(-angleEx * 6f, 6f, 6f), 6, 0x30);
                Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx * 6f, 6f, 6f), new Vector3(-angleEx * 7.5f, 7.5f, 7.5f), 6, 0x36);
                yield return new WaitForSeconds(0.2f);
                // Idle is restored and the empty anchor Obj is ended only when the attacker is
                // still alive after the final 0.2 s wait.
                if (!Attacker.IsDead())
                {
                    Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
                    Script_Functions.objSetLife(Obj, 0);
                }
            }
        }
    }
}
