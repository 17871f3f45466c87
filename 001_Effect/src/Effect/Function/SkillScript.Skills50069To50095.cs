/*
 * Coroutines that script the visuals of several skills: each SkillMagic method plays the
 * attacker's cast or swing and spawns its effects, and the SkillHit method with the same number
 * places the impact effect on the defender. Every SkillMagic method first creates an empty object
 * under the shell's transform and sets its life to 0 as its last step. It checks Attacker.IsDead()
 * before starting and again after its final wait, and stops early without returning the attacker
 * to idle if either check finds the attacker dead. Effects are spawned, scaled, faded and timed
 * through Script_Functions. WaitForSeconds steps set the order in which clips switch and effects
 * appear. Each SkillHit method finds the defender's hurt tag with the PC tag enum for avatars and
 * the NPC tag enum otherwise.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.Network;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillMagic50069(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The empty object is created before the death check and is given life 0 only at the
            // very end, so its life spans the whole sequence.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // If the attacker is already dead when the coroutine starts, no animation or effect is
            // spawned.
            if (Attacker.IsDead())
                yield break;

            // angleEx becomes +1 only when the attacker's angle is exactly 90, an exact float
            // comparison, and -1 for any other value. It mirrors the x offset and x scale of
            // ObjAttachTo below. With an angle of 270 the offset is (-0.5, 0, 0) and the scale is
            // (-2, 2, 2).
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
                angleEx *= 1;
            else
                angleEx *= -1;

            // The "mu" clip runs during the build-up and is replaced by "mf" after the 0.4 second
            // wait.
            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);

            // The first effect is placed at the attacker's view with no offset. It is scaled 3x,
            // given the fade and a life of 80, and moved along the main camera's forward axis by
            // 5.
            GameObject ObjARROW = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700415,
                                                                                                  Attacker.NPCObjectView.gameObject,
                                                                                                  new Vector3(0, 0, 0), false);

            Script_Functions.objTranslateTo(ObjARROW, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(ObjARROW, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjARROW, 255, 0, 20, 30);
            Script_Functions.objSetLife(ObjARROW, 80);

            // The second effect sits on the defender. It is tilted 60 about the right axis and
            // then rotated through objRotationWith using the attacker, the defender and the y
            // axis. ObjMagic is later created relative to it, so it must exist before that step.
            GameObject ObjARROW2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705025,
                                                                                                     Defender.NPCObjectView.gameObject,
                                                                                                     new Vector3(0, 0, 0), false);
            Script_Functions.objSetRotation(ObjARROW2, Vector3.right, 60, true);
            Script_Functions.objSetScale(ObjARROW2, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjARROW2, 255, 0, 20, 30);
            Script_Functions.objTranslateTo(ObjARROW2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetLife(ObjARROW2, 80);
            Script_Functions.objRotationWith(Attacker, Defender, ObjARROW2, new Vector3(0f, 1.0f, 0f), 0.01f, 360f);

            // 0.4 seconds of build-up, then the clip switches, then 0.1 more seconds before the
            // magic effect appears.
            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.1f);
            // Created 1.5 units below ObjARROW2 and pushed back along the camera axis by 15,
            // unlike the forward pushes used above.
            GameObject ObjMagic = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705029, ObjARROW2,
                                                                                                             new Vector3(0, -1.5f, 0), false);
            Script_Functions.objTranslateTo(ObjMagic, Camera.mainCamera.gameObject, Vector3.back * 15);
            Script_Functions.objSetScale(ObjMagic, new Vector3(4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjMagic, 255, 0, 20, 30);
            Script_Functions.objSetLife(ObjMagic, 80);
            Script_Functions.objPlaySoundEffect(ObjMagic, "cg001", 1.0f, false);

            // This is the only effect here created with the last argument true. Its x offset and x
            // scale take the sign of angleEx.
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705045,
                                                                                                        Attacker.NPCObjectView.gameObject,
                                                                                                        new Vector3(angleEx * 0.5f, 0, 0), true);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 2.0f, 2.0f, 2.0f));

            yield return new WaitForSeconds(0.1f);

            // The single-shoot speed from the magic data is divided by 60 before it is passed to
            // the trace. For example, a parameter of 300 gives a speed of 5.
            float speed = (pMagicData.GetParam_SingleShoot_Speed() / 60);
            // Sends ObjAttachTo from the attacker toward the defender's NPC hurt tag at the
            // computed speed, aiming 0.5 units below the tag.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true, new Vector3(0, -0.5f, 0));
            // After this wait the attacker is checked again, because it may have died while the
            // effects were playing.
            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead())
                yield break;

            // Returns the attacker to the looping idle clip with a 0.2 blend. This runs only if
            // the attacker is still alive.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50069(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position starts at zero and is filled through the ref argument. Avatars use the PC
            // hurt tag and all other types use the NPC hurt tag.
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The flash effect is created at the hurt position, scaled 3x and pulled back along
            // the camera axis by 5. It is then made a child of the defender's view.
            GameObject ObjFlash = Script_Functions.objCreateObject(objMehaviour.transform, 705044,
                                                                                            Position);
            Script_Functions.objSetScale(ObjFlash, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(ObjFlash, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objAddChild(ObjFlash, Defender.NPCObjectView.gameObject, 1);
            // Two sound cues play on the same object at full volume, without looping.
            Script_Functions.objPlaySoundEffect(ObjFlash, "ice003", 1.0f, false);
            Script_Functions.objPlaySoundEffect(ObjFlash, "ice002", 1.0f, false);
            // Flashes the defender white with strength 3. The coroutine then ends at once, so the
            // hit does all its work within a single step.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3);
            yield break;
        }

        protected IEnumerator SkillMagic50070(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
                yield break;

            // Starts at001, then cuts frames 0 to 4 of it into at001_1 and plays that with a 0.2
            // blend as the wind-up.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            // After the 0.2 second wind-up, two sword slashes are attached at TAGPOINT01 with the
            // same loaded material. The second slash's direction is raised by 0.5 on y.
            yield return new WaitForSeconds(0.2f);

            // Loads the slash material once so both slashes share it.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
            GameObject Slash01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.5f, 0, 0.2f, true, 0, useMaterial, Vector3.forward);
            GameObject Slash02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.5f, 0, 0.2f, true, 0, useMaterial, Vector3.forward + new Vector3(0f, 0.5f, 0f));

            // Frames 5 to 8 of at001 become at001_2, the follow-through played while the slashes
            // are attached.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);

            // The slashes stay attached for 0.3 seconds. If the attacker dies during that time,
            // the detach calls are skipped.
            yield return new WaitForSeconds(0.3f);

            if (Attacker.IsDead())
                yield break;

            // Detaches both slashes from the attacker before returning to idle.
            Script_Functions.objDetach(Slash01);
            Script_Functions.objDetach(Slash02);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50070(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The impact effect appears at the hurt position with the "hit000" sound and is pulled
            // back toward the camera by 5. It sets no scale or life here.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020,
                                                                                        Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        /// <summary>
        /// Follows the same cast pattern as SkillMagic50069 with other effect IDs. It has no angle
        /// mirroring and no traced projectile, and its animation calls pass no blend time.
        /// </summary>
        protected IEnumerator SkillMagic50071(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
                yield break;

            // "mu" runs through the 0.4 second build-up and is replaced by "mf" afterward.
            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever);

            GameObject ObjARROW = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421,
                                                                                                  Attacker.NPCObjectView.gameObject,
                                                                                                  new Vector3(0, 0, 0), false);

            Script_Functions.objTranslateTo(ObjARROW, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(ObjARROW, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjARROW, 255, 0, 20, 30);
            Script_Functions.objSetLife(ObjARROW, 80);

            // The defender-side effect is tilted 60 about the right axis and turned with
            // objRotationWith. ObjMagic is anchored to it 1.5 units lower.
            GameObject ObjARROW2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705026,
                                                                                                     Defender.NPCObjectView.gameObject,
                                                                                                     new Vector3(0, 0, 0), false);
            Script_Functions.objSetRotation(ObjARROW2, Vector3.right, 60, true);
            Script_Functions.objSetScale(ObjARROW2, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjARROW2, 255, 0, 20, 30);
            Script_Functions.objTranslateTo(ObjARROW2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetLife(ObjARROW2, 80);
            Script_Functions.objRotationWith(Attacker, Defender, ObjARROW2, new Vector3(0f, 1.0f, 0f), 0.01f, 360f);

            yield return new WaitForSeconds(0.4f);
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.1f);
            GameObject ObjMagic = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705027, ObjARROW2,
                                                                                                             new Vector3(0, -1.5f, 0), false);
            Script_Functions.objTranslateTo(ObjMagic, Camera.mainCamera.gameObject, Vector3.back * 15);
            Script_Functions.objSetScale(ObjMagic, new Vector3(4.0f, 4.0f, 4.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjMagic, 255, 0, 20, 30);
            Script_Functions.objSetLife(ObjMagic, 80);
            Script_Functions.objPlaySoundEffect(ObjMagic, "cg001", 1.0f, false);

            // The final 0.5 second wait leaves time for the effects before the second death check.
            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50071(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Random jitter of up to 0.3 on x and y moves the effect off the exact hurt tag. For
            // example, -0.2 and 0.1 place it at Position + (-0.2, 0.1, 0).
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 705046,
                                                                                        Position + new Vector3(ranfireX, ranfireY, 0.0f));
            Script_Functions.objSetScale(Obj1, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            // Flashes the defender red with strength 3 and plays "fire006" on the impact object.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3);
            Script_Functions.objPlaySoundEffect(Obj1, "fire006", 1.0f, false);

            yield break;
        }
        /// <summary>
        /// Same slash sequence as SkillMagic50070: the wind-up on at001 frames 0 to 4, two slashes
        /// with the shared material, then the follow-through on frames 5 to 8.
        /// </summary>
        protected IEnumerator SkillMagic50072(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.2f);

            // Both slashes use the same loaded material. The second slash's direction is raised by
            // 0.5 on y.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790029");
            GameObject Slash01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.5f, 0, 0.2f, true, 0, useMaterial, Vector3.forward);
            GameObject Slash02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.5f, 0, 0.2f, true, 0, useMaterial, Vector3.forward + new Vector3(0f, 0.5f, 0f));

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

            // If the attacker died during the 0.3 second swing, the slashes are not detached and
            // the idle clip is not restored.
            if (Attacker.IsDead())
                yield break;

            Script_Functions.objDetach(Slash01);
            Script_Functions.objDetach(Slash02);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50072(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The impact effect and sound are the same as SkillHit50070.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020,
                                                                                        Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        protected IEnumerator SkillMagic50073(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
                yield break;

            // The clip order is the reverse of SkillMagic50069: "mf" during the build-up, then
            // "mu" after 0.4 seconds.
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.2f);

            GameObject ObjARROW = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426,
                                                                                                  Attacker.NPCObjectView.gameObject,
                                                                                                  new Vector3(0, 0, 0), false);

            Script_Functions.objTranslateTo(ObjARROW, Camera.mainCamera.gameObject, Vector3.forward * 5);
            // Every effect in this sequence uses a 6x scale, and the hurt bursts use 7x.
            Script_Functions.objSetScale(ObjARROW, new Vector3(6.0f, 6.0f, 6.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjARROW, 255, 0, 20, 30);
            Script_Functions.objSetLife(ObjARROW, 80);

            GameObject ObjARROW2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705031,
                                                                                                     Defender.NPCObjectView.gameObject,
                                                                                                     new Vector3(0, 0, 0), false);
            Script_Functions.objSetRotation(ObjARROW2, Vector3.right, 60, true);
            Script_Functions.objSetScale(ObjARROW2, new Vector3(6.0f, 6.0f, 6.0f));
            // The defender-side effect uses 60 as its last fade argument, where the other fades
            // here use 30.
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjARROW2, 255, 0, 20, 60);
            Script_Functions.objTranslateTo(ObjARROW2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetLife(ObjARROW2, 80);
            Script_Functions.objRotationWith(Attacker, Defender, ObjARROW2, new Vector3(0f, 1.0f, 0f), 0.01f, 360f);

            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.1f);
            // The magic effect hangs 2.5 units below ObjARROW2, lower than the 1.5 offset in the
            // other casts.
            GameObject ObjMagic = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705028, ObjARROW2,
                                                                                                             new Vector3(0, -2.5f, 0), false);
            Script_Functions.objTranslateTo(ObjMagic, Camera.mainCamera.gameObject, Vector3.back * 15);
            Script_Functions.objSetScale(ObjMagic, new Vector3(6.0f, 6.0f, 6.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjMagic, 255, 0, 20, 30);
            Script_Functions.objSetLife(ObjMagic, 80);
            Script_Functions.objPlaySoundEffect(ObjMagic, "cg001", 1.0f, false);

            // Eight offsets relative to the defender's view, each drawn once per cast. Four use y
            // between about -5.5 and -7.5, and four use y between about -2.5 and -4.5. Their x
            // values lie on both sides of zero, up to 2 units out.
            Vector3[] pos = { new Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(-5.5f, -6.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(1f, 2f), UnityEngine.Random.Range(-6.5f, -7.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(0f, -1f), UnityEngine.Random.Range(-5.5f, -6.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(-1f, -2f), UnityEngine.Random.Range(-6.5f, -7.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(-3.5f, -4.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(1f, 2f), UnityEngine.Random.Range(-2.5f, -3.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(0f, -1f), UnityEngine.Random.Range(-3.5f, -4.5f), 0f),
                              new Vector3(UnityEngine.Random.Range(-1f, -2f), UnityEngine.Random.Range(-2.5f, -3.5f), 0f) };

            // Each slot i swaps with a random slot r, where the int overload of Random.Range gives
            // 0 to 6. For example, i = 0 and r = 3 swaps the first and fourth offsets. This
            // changes the order in which the bursts appear.
            for (int i = 0; i < 8; i++)
            {
                int r = UnityEngine.Random.Range(0, 7);
                Vector3 v = pos[r];
                pos[r] = pos[i];
                pos[i] = v;
            }

            // Spawns one burst per shuffled offset, each after a random delay of 0.05 to 0.1
            // seconds. The eight bursts therefore take about 0.4 to 0.8 seconds before the final
            // 0.5 second wait.
            for (int i = 0; i < 8; i++)
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

                // Each burst is placed relative to the defender's view at its offset, scaled 7x
                // and pushed forward along the camera axis by 15. Each burst plays two sounds.
                GameObject ObjHurt = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705047,
                                                                                                      Defender.NPCObjectView.gameObject,
                                                                                                      pos[i], false);
                Script_Functions.objSetScale(ObjHurt, new Vector3(7.0f, 7.0f, 7.0f));
                Script_Functions.objTranslateTo(ObjHurt, Camera.mainCamera.gameObject, Vector3.forward * 15);
                Script_Functions.objPlaySoundEffect(ObjHurt, "th002", 1.0f, false);
                Script_Functions.objPlaySoundEffect(ObjHurt, "th000", 1.0f, false);
            }

            yield return new WaitForSeconds(0.5f);

            // The death check comes only after every burst has spawned, so a dead attacker still
            // gets all eight.
            if (Attacker.IsDead())
                yield break;

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50073(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Jitter of up to 0.3 on x and y moves the effect off the hurt tag, as in
            // SkillHit50071.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The effect is scaled 1.5x with a life of 50. It is pulled back toward the camera by
            // 4 and made a child of the defender's view.
            GameObject ObjIcett = Script_Functions.objCreateObject(objMehaviour.transform, 700431,
                                                                                           Position + new Vector3(ranfireX, ranfireY, 0.0f));
            Script_Functions.objSetScale(ObjIcett, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objSetLife(ObjIcett, 50);
            Script_Functions.objTranslateTo(ObjIcett, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objAddChild(ObjIcett, Defender.NPCObjectView.gameObject, 1);
            // Three flashes spaced 0.1 seconds apart: white at -0.5, then white at 3, then cyan at
            // 3.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3);
            yield break;
        }

        protected IEnumerator SkillMagic50094(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
                yield break;

            // A short two-part swing: frames 0 to 3 of at001, then frames 4 to 7. Both parts blend
            // over 0.1, and the whole swing takes 0.3 seconds before the death check.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 4, 7, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.2f);

            if (Attacker.IsDead())
                yield break;

            // The idle blend here is 0.1, matching this skill's faster clip blends.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50094(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The impact effect uses "hit002" and is pulled back toward the camera by 5. No scale
            // or life is set here.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017,
                                                                                        Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        protected IEnumerator SkillMagic50095(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
                yield break;

            // Splits at002 into frames 0 to 5 and frames 6 to 18. The longer second part gets a
            // 0.5 second wait before the death check.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 18, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.5f);

            if (Attacker.IsDead())
                yield break;

            // Unlike the other casts, the return to idle passes no blend time.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
        }
    }
}
