/*
 * Coroutine sequences for skills 8 to 14 in the SkillScript partial class, split into Cast, Magic
 * and Hit routines. Each routine takes the shell behaviour, the attacker, the defender and a
 * _MAGICDATA_ record. Timing is scaled by fAnimRate and by the record's millisecond fields
 * (uStunAttacker, nHitTime[0]), which are divided by 1000. Magic routines make an empty holder
 * under the shell's transform, drive the attacker's clips, slashes and sounds, hand the holder to
 * objSetLife at the end, and set idle (in skills 8 and 9 only if the cut clip is still playing).
 * Skill 11 fires a traced projectile whose collision callback is ArrowFadeOut, and skill 13 moves
 * an enlarged weapon copy frame by frame against GData.gameMainTotalTime.
 */
using System.Collections.Generic;
using System.Collections;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren;
using Solleren.Characters;
using UnityEngine;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /********阿尔弗雷德********/

        // 物理技能则不需要抛射物预处理过程.
        // 因为物理攻击不会产生延迟效果.
        protected IEnumerator SkillMagic8(
                SkillShell objMehaviour,
                Solleren.Characters.NPCCharacter Attacker,
                Solleren.Characters.NPCCharacter Defender,
                Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Obj is an empty holder under the shell's transform; it is passed to objSetLife with
            // 0 only after the wait, once the slash has been detached.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objAddClipAnim(Attacker, "w14at00001");
            // Frames 9 to 16 of the base clip become a new clip named w14at00001_2, and the base
            // clip is added before the cut is taken from it.
            Script_Functions.objAddClipAnim(Attacker, "w14at00001", "w14at00001_2", 9, 16, false);

            Script_Functions.objSetAnimation(Attacker, "w14at00001_2", WrapMode.ClampForever, 0.0f);
            // The speed is cast to int, so it truncates: at fAnimRate 0.7, 16 * 0.7 = 11.2 becomes
            // 11.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(16 * fAnimRate));

            // 刀Effect.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The slash follows the right-hand tag with a 0.5 * fAnimRate duration argument, and
            // the returned object is kept so it can be detached after the wait.
            GameObject SlashObj = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND,
                0.8f, 0.8f, 0.5f * fAnimRate, true, 0, useMaterial, Vector3.down);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd017", 1);

            // uStunAttacker is in milliseconds: 800 at fAnimRate 1 waits 0.8 + 0.2 = 1.0 s. The
            // extra 0.2 s is not scaled, so at rate 0.5 the same record waits 0.6 s.
            yield return new WaitForSeconds((pMagicData.uStunAttacker) / 1000f * fAnimRate + 0.2f);

            Script_Functions.objDetach(SlashObj);
            Script_Functions.objSetLife(Obj, 0);

            // Idle is set only if the cut clip is still the current animation, so a clip started
            // elsewhere during the wait is not replaced.
            if (Script_Functions.objGetAnimationName(Attacker) == "w14at00001_2")
            {
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f * fAnimRate);
            }

            yield break;
        }

        /// <summary>
        /// Hit routines for skills 8 to 13 share one pattern: find the defender's hurt tag, spawn a
        /// hit effect there, flash the defender white, play a hit sound and move the effect
        /// relative to the main camera, all in a single step.
        /// </summary>
        protected IEnumerator SkillHit8(
                    SkillShell objMehaviour,
                    Solleren.Characters.NPCCharacter Attacker,
                    Solleren.Characters.NPCCharacter Defender,
                    _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position starts at the origin and is filled by ref; avatars use the PC tag enum and
            // every other NPC_TYPE uses the NPC tag enum.
            Vector3 Position = new Vector3(0f, 0f, 0f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // The effect is parented to the shell's transform, and then objTranslateTo is given
            // the main camera's object with Vector3.back * 5.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            // Skills 8 and 9 pass 3.0 as the fourth flash argument, while skills 10 to 13 pass
            // 2.0.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        /********蒂姆********/

        // 物理技能则不需要抛射物预处理过程.
        // 因为物理攻击不会产生延迟效果.
        protected IEnumerator SkillCast9(
                                  SkillShell objMehaviour,
                                  Solleren.Characters.NPCCharacter Attacker,
                                  Solleren.Characters.NPCCharacter Defender,
                                  Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Returns on its first step, so skill 9 has no cast-phase presentation.
            yield break;
        }

        protected IEnumerator SkillMagic9(
                            SkillShell objMehaviour,
                            Solleren.Characters.NPCCharacter Attacker,
                            Solleren.Characters.NPCCharacter Defender,
                            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objAddClipAnim(Attacker, "w14at00001");
            // Same sequence as SkillMagic8, but it cuts frames 17 to 26, runs at speed 20 *
            // fAnimRate and plays swd043; the idle check below compares against the _3 clip name.
            Script_Functions.objAddClipAnim(Attacker, "w14at00001", "w14at00001_3", 17, 26, false);

            Script_Functions.objSetAnimation(Attacker, "w14at00001_3", WrapMode.ClampForever, 0.0f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(20 * fAnimRate));

            // 刀Effect.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            GameObject SlashObj = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND,
                0.8f, 0.8f, 0.5f * fAnimRate, true, 0, useMaterial, Vector3.down);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd043", 1);

            // Same wait formula as SkillMagic8, so a longer uStunAttacker keeps the slash attached
            // longer.
            yield return new WaitForSeconds((pMagicData.uStunAttacker) / 1000f * fAnimRate + 0.2f);

            Script_Functions.objDetach(SlashObj);
            Script_Functions.objSetLife(Obj, 0);

            if (Script_Functions.objGetAnimationName(Attacker) == "w14at00001_3")
            {
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f * fAnimRate);
            }

            yield break;
        }

        /// <summary>
        /// Matches SkillHit8 in effect, flash strength and sound.
        /// </summary>
        protected IEnumerator SkillHit9(
                    SkillShell objMehaviour,
                    Solleren.Characters.NPCCharacter Attacker,
                    Solleren.Characters.NPCCharacter Defender,
                    _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = new Vector3(0f, 0f, 0f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        /********克洛*********/
        protected IEnumerator SkillCast10(
                                   SkillShell objMehaviour,
                                   Solleren.Characters.NPCCharacter Attacker,
                                   Solleren.Characters.NPCCharacter Defender,
                                   Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Returns at once; all of skill 10's motion is in SkillMagic10.
            yield break;
        }

        protected IEnumerator SkillMagic10(
                            SkillShell objMehaviour,
                            Solleren.Characters.NPCCharacter Attacker,
                            Solleren.Characters.NPCCharacter Defender,
                            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // The base clip is started before the cut of frames 0 to 4 is added and played with a
            // 0.2 s blend, which is not scaled by fAnimRate.
            Script_Functions.objSetAnimation(Attacker, "w17at00001", WrapMode.ClampForever);

            Script_Functions.objAddClipAnim(Attacker, "w17at00001", "w17at00001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w17at00001_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(9 * fAnimRate));
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd005", 1);

            // Each stage waits a fixed 0.22 s scaled by fAnimRate, so the whole swing takes 0.44 s
            // at rate 1 whatever uStunAttacker holds.
            yield return new WaitForSeconds(0.22f * fAnimRate);

            Script_Functions.objSetAnimation(Attacker, "w17at00001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w17at00001", "w17at00001_2", 5, 12, false);
            // The second stage plays frames 5 to 12 with no blend, at speed 12 * fAnimRate, cut
            // from the base clip that was restarted just above.
            Script_Functions.objSetAnimation(Attacker, "w17at00001_2", WrapMode.ClampForever, 0.0f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(12 * fAnimRate));

            yield return new WaitForSeconds(0.22f * fAnimRate);

            Script_Functions.objSetLife(Obj, 0);

            // Unlike skills 8 and 9, idle is set without checking the current clip name.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f * fAnimRate);

            yield break;
        }

        /// <summary>
        /// Uses effect 700017, sound hit002 and flash 2.0, the same combination as SkillHit12 and
        /// SkillHit13.
        /// </summary>
        protected IEnumerator SkillHit10(
                    SkillShell objMehaviour,
                    Solleren.Characters.NPCCharacter Attacker,
                    Solleren.Characters.NPCCharacter Defender,
                    _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = new Vector3(0f, 0f, 0f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        /********露西********/
        protected IEnumerator SkillCast11(
                                   SkillShell objMehaviour,
                                   Solleren.Characters.NPCCharacter Attacker,
                                   Solleren.Characters.NPCCharacter Defender,
                                   Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        protected IEnumerator SkillMagic11(
                            SkillShell objMehaviour,
                            Solleren.Characters.NPCCharacter Attacker,
                            Solleren.Characters.NPCCharacter Defender,
                            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // A copy of object 614009 on the right-hand tag serves as the projectile and is freed
            // from the hand later by reparenting.
            GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614009, MODELTAGINDEX_PC.TAGRHAND);

            Script_Functions.objSetAnimation(Attacker, "w04at00001", WrapMode.ClampForever, 0.1f * fAnimRate);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht000", 1);

            // nHitTime[0] is in milliseconds: 400 at fAnimRate 1 gives HitTime 0.4 s. The speed
            // then becomes (int)(0.4 * 60) = 24, so a shorter release time gives a smaller speed
            // value.
            float HitTime = pMagicData.nHitTime[0] / 1000f * fAnimRate;
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(HitTime * 60));
            yield return new WaitForSeconds(HitTime);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht002", 1);

            // Reparenting to the shell's transform detaches the projectile from the hand, so it
            // stops following the attacker's animation before tracing starts.
            ObjAttachTo.transform.parent = objMehaviour.transform;

            // The speed falls as fAnimRate rises: a speed parameter of 600 gives 10 at rate 1 and
            // 20 at rate 0.5.
            float fSpeed = pMagicData.GetParam_SingleShoot_Speed() / 60f / fAnimRate;

            // bone->hit.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, fSpeed, 0.01f, true, false);

            // 碰撞回调. 
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, ArrowFadeOut);

            // The trail is added after ArrowFadeOut has been registered as the collision callback,
            // with slash material 790010.
            Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo, 0.08f, 0.00f, 0.3f, true, 0xbf0002ff,
                GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

            // CastTime is the stun left after release. With uStunAttacker 1000, nHitTime[0] 400
            // and rate 1: CastTime is 0.6, HitTime 0.4 is not larger, so HitTime becomes 0.4 * 1 +
            // 0.6 * 0 = 0.4. At rate 0.5: HitTime 0.2 and CastTime 0.3 give 0.2 * 0.5 + 0.3 * 0.5
            // = 0.25.
            float CastTime = (pMagicData.uStunAttacker) / 1000f * fAnimRate - HitTime;
            if (HitTime > CastTime)
            {
                HitTime = CastTime;
            }
            else
            {
                HitTime = HitTime * fAnimRate + CastTime * (1 - fAnimRate);
            }

            // When the stun is shorter than the release, CastTime is negative and is copied into
            // HitTime. For example, stun 300 and hit 400 at rate 1 give -0.1, which is clamped
            // here to 0 before it reaches the idle call.
            if (HitTime < 0)
            {
                HitTime = 0;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, HitTime);

            // The holder gets life 300 rather than 0, and the routine ends without waiting for the
            // projectile to land.
            Script_Functions.objSetLife(Obj, 300);
            yield break;
        }

        /// <summary>
        /// Collision callback for skill 11, registered through objSetCollideEvent; ObjTransform is
        /// the object that collided.
        /// </summary>
        protected IEnumerator ArrowFadeOut(
                        SkillShell objMehaviour,
                        Transform ObjTransform,
                        Solleren.Characters.NPCCharacter Attacker,
                        Solleren.Characters.NPCCharacter Defender)
        {
            // Attaches an empty (id 0) to the defender's hurt tag. On a null result the projectile
            // only fades out in place, driven by the shell behaviour.
            GameObject Empty = Script_Functions.objAttachToTag(Defender, 0, MODELTAGINDEX_PC.TAGHURT);
            if (Empty == null)
            {
                Script_Functions.objSetMixerFadeOut(objMehaviour, ObjTransform.gameObject, 255, 0, 30, 30);
            }
            else
            {
                // Otherwise the projectile's behaviours and children are cleared before it becomes
                // a child of the empty, so no earlier tracing behaviour keeps moving it.
                Script_Functions.objClearBeHaviour(ObjTransform.gameObject);

                Script_Functions.objRemoveChilds(ObjTransform.gameObject);

                // Moves the projectile 0.3 units along the line toward the empty; normalizing
                // keeps the step at 0.3 whatever the distance.
                ObjTransform.position += (Empty.transform.position - ObjTransform.position).normalized * 0.3f;
                Script_Functions.objAddChild(ObjTransform.gameObject, Empty, 9);

                // The fade runs on an InterruptShell on the projectile itself, which is added only
                // when none exists, so repeated hits do not stack components.
                InterruptShell mehaviour = ObjTransform.gameObject.GetComponent<InterruptShell>();
                if (mehaviour == null)
                {
                    mehaviour = ObjTransform.gameObject.AddComponent<InterruptShell>();
                }
                Script_Functions.objSetMixerFadeOut(mehaviour, ObjTransform.gameObject, 255, 0, 30, 30);
                // The empty that now carries the projectile gets life 60.
                Script_Functions.objSetLife(Empty, 60);
            }
            yield break;
        }

        /// <summary>
        /// Uses effect 700020 and sound hit000, the only Hit routine in this part with that pair.
        /// </summary>
        protected IEnumerator SkillHit11(
                    SkillShell objMehaviour,
                    Solleren.Characters.NPCCharacter Attacker,
                    Solleren.Characters.NPCCharacter Defender,
                    _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = new Vector3(0f, 0f, 0f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        /********凯希********/
        protected IEnumerator SkillCast12(
                                   SkillShell objMehaviour,
                                   Solleren.Characters.NPCCharacter Attacker,
                                   Solleren.Characters.NPCCharacter Defender,
                                   Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        protected IEnumerator SkillMagic12(
                            SkillShell objMehaviour,
                            Solleren.Characters.NPCCharacter Attacker,
                            Solleren.Characters.NPCCharacter Defender,
                            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "w05at00001", WrapMode.ClampForever);

            // This is the first of two stages, like SkillMagic10. Frames 0 to 4 play at speed 9 *
            // fAnimRate with a 0.2 * fAnimRate blend and a 0.25 s wait, then frames 5 to 12 play
            // at 12 * fAnimRate with a 0.2 s wait.
            Script_Functions.objAddClipAnim(Attacker, "w05at00001", "w05at00001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00001_1", WrapMode.ClampForever, 0.2f * fAnimRate);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(9 * fAnimRate));

            yield return new WaitForSeconds(0.25f * fAnimRate);

            Script_Functions.objSetAnimation(Attacker, "w05at00001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w05at00001", "w05at00001_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00001_2", WrapMode.ClampForever, 0.0f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(12 * fAnimRate));

            // The sound starts with the second stage, whereas SkillMagic10 plays its sound in the
            // first.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd011", 1);

            yield return new WaitForSeconds(0.2f * fAnimRate);

            // The total scaled wait is 0.45 s, and idle is set here before the holder's life, the
            // reverse of SkillMagic10.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f * fAnimRate);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        protected IEnumerator SkillHit12(
                    SkillShell objMehaviour,
                    Solleren.Characters.NPCCharacter Attacker,
                    Solleren.Characters.NPCCharacter Defender,
                    _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = new Vector3(0f, 0f, 0f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield break;
        }

        /********约得尔********/
        // 物理技能则不需要抛射物预处理过程.
        // 因为物理攻击不会产生延迟效果.
        protected IEnumerator SkillCast13(
                                  SkillShell objMehaviour,
                                  Solleren.Characters.NPCCharacter Attacker,
                                  Solleren.Characters.NPCCharacter Defender,
                                  Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        protected IEnumerator SkillMagic13(
                            SkillShell objMehaviour,
                            Solleren.Characters.NPCCharacter Attacker,
                            Solleren.Characters.NPCCharacter Defender,
                            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // The equipped weapon is hidden and the const display turned on. Const display is
            // turned off between the two motion loops, and the weapon display is restored only
            // after both.
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);

            // Obj1 is a copy of the attacker's weapon, attached to the right-hand tag.
            GameObject Obj1 = Script_Functions.objAttachToTag(Attacker, Attacker.AvatarRoot.GetWaponIds(), MODELTAGINDEX_PC.TAGRHAND);
            // Tag is created under Obj1's first parent before Obj1 moves to the shell. Tag
            // therefore keeps following that parent, and its position is re-read each frame as the
            // anchor of the motion.
            GameObject Tag = Script_Functions.objCreateEmptyObject(Obj1.transform.parent);
            Script_Functions.objSetPos(Tag, Vector3.zero, false);
            Obj1.transform.parent = objMehaviour.transform;
            // Once it leaves the hand, the copy is scaled 4x on each axis.
            Obj1.transform.localScale = new Vector3(4f, 4f, 4f);

            float HitTime = pMagicData.nHitTime[0] / 1000f * fAnimRate;

            Script_Functions.objSetAnimation(Attacker, "w06at00001", WrapMode.ClampForever, 0.1f * fAnimRate);
            // Same truncation as above: HitTime 0.25 gives (int)15.0 = 15.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(HitTime * 60));

            // Time is measured against GData.gameMainTotalTime rather than with WaitForSeconds, so
            // the routine steps every frame and works out its own phase.
            float CurTime = GData.gameMainTotalTime;
            Vector3 vOffset;
            Vector3 translate;

            // The sign of the view's x scale picks mirrored offsets. A positive sign gives vOffset
            // x -0.1 and a target 0.4 back along x; otherwise both point the other way. translate
            // is fixed from Tag's starting position.
            if (Attacker.NPCObjectView.gameObject.transform.localScale.x > 0)
            {
                vOffset = new Vector3(-0.1F, 0.05F, 0.05F);
                translate = Tag.transform.position + new Vector3(-0.4F, -0.05F, 0F);
            }
            else
            {
                vOffset = new Vector3(0.1F, 0.05F, 0.05F);
                translate = Tag.transform.position + new Vector3(0.4F, -0.05F, 0F);
            }

            // The rotation is set once, to the attacker's rotation turned -90 degrees about x, and
            // neither loop changes it.
            Quaternion dstq = Attacker.NPCObjectView.gameObject.transform.rotation * Quaternion.Euler(-90, 0f, 0f);
            Obj1.transform.rotation = dstq;

            // The first phase lasts HitTime. If nHitTime[0] is 0, the condition is false at once
            // and the loop, including its division by HitTime, never runs. If Tag has been
            // destroyed, the loop ends early.
            while (GData.gameMainTotalTime < (CurTime + HitTime))
            {
                if (Tag == null)
                {
                    break;
                }
                // fTheta is negative for the first 70% of HitTime, so the copy stays on Tag. Over
                // the last 30% it rises from 0 to pi/2, and sin carries the copy to translate.
                // With HitTime 1 s, at 0.85 s theta = pi/2 * 0.15 / 0.3 = pi/4, which puts the
                // copy about 0.707 of the way.
                float fTheta = (float)(Mathf.PI / 2.0 * (GData.gameMainTotalTime - CurTime - 0.7 * HitTime) / HitTime / 0.3);
                Vector3 lerp;
                if (fTheta >= 0)
                {
                    lerp = Vector3.Lerp(Tag.transform.position, translate, Mathf.Sin(fTheta));
                }
                else
                {
                    lerp = Tag.transform.position;
                }

                Script_Functions.objSetPos(Obj1, vOffset + lerp, true);
                yield return null;
            }

            // Both sounds play when the first phase ends, at the point where the copy has reached
            // translate.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg064", 1);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg009", 1);

            // The second phase is timed from the planned end of the first, not from the current
            // time, so any overshoot of the last frame comes out of it.
            CurTime += HitTime;

            Script_Functions.objSetConstDisplay(Attacker, false);

            // Same CastTime blend as SkillMagic11, but HitTime is not clamped here; if it ends up
            // 0 or below, the second loop does not run.
            float CastTime = (pMagicData.uStunAttacker) / 1000f * fAnimRate - HitTime;
            if (HitTime > CastTime)
            {
                HitTime = CastTime;
            }
            else
            {
                HitTime = HitTime * fAnimRate + CastTime * (1 - fAnimRate);
            }

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, HitTime);

            while (GData.gameMainTotalTime < (CurTime + HitTime))
            {
                // fTheta runs from pi/2 to pi, so sin falls from 1 to 0 and the copy returns from
                // translate to the moving Tag. With HitTime 0.4, at 0.2 s in theta = 3pi/4 and sin
                // is about 0.707.
                float fTheta = (float)(Mathf.PI / 2.0 + Mathf.PI / 2.0 * (GData.gameMainTotalTime - CurTime) / HitTime);
                Vector3 lerp = Vector3.Lerp(Tag.transform.position, translate, Mathf.Sin(fTheta));
                Script_Functions.objSetPos(Obj1, vOffset + lerp, true);
                yield return null;
            }

            // Cleanup turns the weapon display back on, then gives Tag, the holder and the weapon
            // copy life 0 each.
            Script_Functions.objSetWeaponDisplay(Attacker, true);

            Script_Functions.objSetLife(Tag, 0);
            Script_Functions.objSetLife(Obj, 0);
            Script_Functions.objSetLife(Obj1, 0);

            yield break;
        }

        /// <summary>
        /// Same effect, sound and flash as SkillHit10 and SkillHit12, except that the flash comes
        /// after the sound and move calls.
        /// </summary>
        protected IEnumerator SkillHit13(
                    SkillShell objMehaviour,
                    Solleren.Characters.NPCCharacter Attacker,
                    Solleren.Characters.NPCCharacter Defender,
                    _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = new Vector3(0f, 0f, 0f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);

            yield break;
        }

        /********特雷*********/
        // 物理技能则不需要抛射物预处理过程.
        // 因为物理攻击不会产生延迟效果.
        protected IEnumerator SkillCast14(
                                  SkillShell objMehaviour,
                                  Solleren.Characters.NPCCharacter Attacker,
                                  Solleren.Characters.NPCCharacter Defender,
                                  Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Returns on its first step without producing anything.
            yield break;
        }
    }
}
