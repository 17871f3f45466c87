/*
 * Scripts the visuals of skills 1807 to 1810 as Unity coroutines, grouped by skill number into
 * Cast, Magic and Hit phases. Effects are created through Script_Functions with the SkillShell's
 * transform as the first argument. They are positioned relative to a character's view object or
 * tag, offset against the main camera, scaled and given sounds. Facing from objGetAngleEx becomes
 * a sign that mirrors x offsets and x scales. The 1808 and 1809 Magic coroutines branch on the
 * attacker's m_cSex, and every Magic path ends in the looping IDLE animation. Hit coroutines act
 * at the defender's hurt tag, and WaitForSeconds calls between steps set all timing.
 */
namespace Effect.Function
{
    using Solleren.Characters;
    using UnityEngine;

    public partial class SkillScript
    {

        /// <summary>
        /// Yields one frame and ends, so the cast phase of skill 1807 adds no effect.
        /// </summary>
        protected System.Collections.IEnumerator SkillCast1807(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }
        /// <summary>
        /// Plays the attacker's attack clip with two effects, flashes the defender white and
        /// returns to IDLE; the two half-second waits put the flash at 0.5 s and the IDLE switch at
        /// 1.0 s.
        /// </summary>
        protected System.Collections.IEnumerator SkillMagic1807(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            // Each Magic path in this class starts by creating an empty object under the shell's
            // transform with objSetLife 180, before any animation or effect call.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // ClampForever keeps the clip on its last frame once it ends, and that pose holds
            // until the IDLE call at the end of this coroutine.
            Script_Functions.objSetAnimation(Attacker, "w19at00007", WrapMode.ClampForever, 0.2f);
            // Both effects are placed relative to the attacker's view object, and Obj2 sits 0.7
            // units lower than cOrigin.
            GameObject cOrigin = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701815, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701816, Attacker.NPCObjectView.gameObject, new Vector3(0, -0.7f, 0), false);
            // The two effects get opposite camera offsets, back * 5 for Obj2 and forward * 5 for
            // cOrigin. They then get the same 2x scale and the same fade-out arguments.
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objTranslateTo(cOrigin, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(cOrigin, new Vector3(2, 2, 2));
            Script_Functions.objSetScale(Obj2, new Vector3(2, 2, 2));
            Script_Functions.objSetMixerFadeOut(objMehaviour, cOrigin, 255, 0, 20, 50);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 50);
            // The sound is attached to cOrigin rather than to the attacker.
            Script_Functions.objPlaySoundEffect(cOrigin, "cg010", 1f, false);

            yield return new WaitForSeconds(0.5f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            yield return new WaitForSeconds(0.5f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }

        /// <summary>
        /// Skill 1807 has no hit visuals; this yields one frame and ends.
        /// </summary>
        protected System.Collections.IEnumerator SkillHit1807(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }
        /// <summary>
        /// Yields one frame and ends, so the cast phase of skill 1808 adds no effect.
        /// </summary>
        protected System.Collections.IEnumerator SkillCast1808(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        /// <summary>
        /// Both branches hold the same attack clip at speed 0 for 0.2 s, then play it and spawn a
        /// facing-mirrored effect. Three 'act009' sounds follow, 0.075 s, 0.075 s and 0.15 s apart.
        /// Both end in IDLE at 0.95 s (0.2 + 0.075 + 0.075 + 0.15 + 0.45). They differ in effect
        /// id, offset and scale. Only the m_cSex == 0 branch spawns a second effect, JianQi01; the
        /// other plays its 'act012' on the attacker instead.
        /// </summary>
        protected System.Collections.IEnumerator SkillMagic1808(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            if (Attacker.AvatarRoot.m_cSex == 0)
            {
                GameObject Temp = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objSetLife(Temp, 180);
                // The clip is started with no blend at speed 0 and held through the 0.2 s wait. It
                // is then set again and given speed 40.
                Script_Functions.objSetAnimation(Attacker, "w19at00008", WrapMode.ClampForever, 0);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
                yield return new WaitForSeconds(0.2f);
                Script_Functions.objSetAnimation(Attacker, "w19at00008", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);
                // angleEx becomes a facing sign. It starts at -1, stays -1 when objGetAngleEx
                // returns exactly 90, and becomes +1 for any other value, so only the 90 case is
                // told apart.
                var Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
                float angleEx = -1;
                if (Angle == 90)
                {
                    angleEx *= 1;
                }
                else
                {
                    angleEx *= -1;
                }
                // The x offset carries the sign: with Angle 90, angleEx is -1 and the offset is
                // (-0.5, 0, -0.4); otherwise it is (0.5, 0, -0.4).
                GameObject cOrigin = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
                                                                                (uint)701817,
                                                                                Attacker.NPCObjectView.gameObject,
                                                                                new Vector3(angleEx * 0.5f, 0, -0.4f),
                                                                                false);
                Script_Functions.objTranslateTo(cOrigin, Camera.mainCamera.gameObject, Vector3.back * 5);
                // The x scale uses -angleEx, the opposite sign to the offset. Angle 90 gives (1.2,
                // 1.2, 1.2) and any other angle gives (-1.2, 1.2, 1.2), which mirrors the effect
                // horizontally.
                Script_Functions.objSetScale(cOrigin,
                                             new Vector3(-angleEx * 1.2f,
                                             1.2f,
                                             1.2f)
                                             );
                // The three 'act009' sounds play on the attacker's view object rather than on the
                // effect.
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);
                yield return new WaitForSeconds(0.075f);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);
                yield return new WaitForSeconds(0.075f);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);
                yield return new WaitForSeconds(0.15f);

                // JianQi01 appears 0.5 s after the attack starts, centred on the attacker with no
                // facing offset, but mirrored by the same -angleEx rule at scale 2.5.
                GameObject JianQi01 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701818, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
                Script_Functions.objTranslateTo(JianQi01, Camera.mainCamera.gameObject, Vector3.back * 5);
                Script_Functions.objSetScale(JianQi01,
                                              new Vector3(-angleEx * 2.5f,
                                              2.5f,
                                              2.5f)
                                              );
                Script_Functions.objPlaySoundEffect(JianQi01, "act012", 1f, false);
                // IDLE begins 0.45 s after JianQi01 appears, at 0.95 s overall.
                yield return new WaitForSeconds(0.45f);
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            }
            else
            {
                // This branch repeats the frame hold and speed change but spawns only one effect,
                // 701838, placed lower and sized 2.
                GameObject Temp = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objSetLife(Temp, 180);
                Script_Functions.objSetAnimation(Attacker, "w19at00008", WrapMode.ClampForever, 0);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
                yield return new WaitForSeconds(0.2f);
                Script_Functions.objSetAnimation(Attacker, "w19at00008", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);
                var Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
                float angleEx = -1;
                if (Angle == 90)
                {
                    angleEx *= 1;
                }
                else
                {
                    angleEx *= -1;
                }
                GameObject cOrigin = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
                                                                                (uint)701838,
                                                                                Attacker.NPCObjectView.gameObject,
                                                                                new Vector3(angleEx * 0.6f, -1.3f, 0),
                                                                                false);
                Script_Functions.objTranslateTo(cOrigin, Camera.mainCamera.gameObject, Vector3.back * 5);
                // Unlike the other branch, the x scale uses +angleEx, so Angle 90 gives (-2, 2, 2)
                // and any other angle (2, 2, 2). The x offset uses the same sign, giving -0.6 or
                // 0.6.
                Script_Functions.objSetScale(cOrigin,
                                             new Vector3(angleEx * 2,
                                             2,
                                             2)
                                             );
                Script_Functions.objSetAnimaSpeed(cOrigin, 30);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);
                yield return new WaitForSeconds(0.075f);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);
                yield return new WaitForSeconds(0.075f);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act009", 1f, false);
                yield return new WaitForSeconds(0.15f);
                // Here 'act012' plays on the attacker at the 0.5 s mark, where the other branch
                // plays it on JianQi01.
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012", 1f, false);
                yield return new WaitForSeconds(0.45f);
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            }

        }
        /// <summary>
        /// Spawns impact effect 700017 at the defender's hurt tag, shifted at random on x and y. It
        /// adds a sound, a white flash and a link to the defender's view object, then finishes
        /// after one frame.
        /// </summary>
        protected System.Collections.IEnumerator SkillHit1808(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // Random.Range with float bounds returns a value from -0.3 to 0.3 inclusive, so
            // repeated hits land at different points around the tag.
            var ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            var ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
            Vector3 Position = Vector3.zero;
            // Avatars and other NPCs use different tag index tables, so the hurt-tag constant is
            // chosen by Defender.type. Position starts at zero before it is passed by ref.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject JianQi02 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objPlaySoundEffect(JianQi02, "hit002", 1f, false);
            Script_Functions.objTranslateTo(JianQi02, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            // The effect is created at a world position first and only then attached to the
            // defender's view object with 3 as the last argument.
            Script_Functions.objAddChild(JianQi02, Defender.NPCObjectView.gameObject, 3);

            yield return null;
        }



        /// <summary>
        /// Yields one frame and ends, so the cast phase of skill 1809 adds no effect.
        /// </summary>
        protected System.Collections.IEnumerator SkillCast1809(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        /// <summary>
        /// Both branches lift the attacker 2 units with objSetMoveToSHM and play an effect placed
        /// at the right hand. This is bracketed by objModifyAttrib(8u, 0u) and objModifyAttrib(0u,
        /// 8u). The m_cSex == 0 branch plays frames 0-3 and then 4-9 of 'w19at00014'. The other
        /// branch plays 2-7, 7-8, 9-13 and 13-14.
        /// </summary>
        protected System.Collections.IEnumerator SkillMagic1809(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            if (Attacker.AvatarRoot.m_cSex == 0)
            {
                GameObject Temp = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objSetLife(Temp, 180);

                // Facing is read before any animation here, using the same -1 or +1 rule as
                // SkillMagic1808.
                var Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
                float angleEx = -1;
                if (Angle == 90)
                {
                    angleEx *= 1;
                }
                else
                {
                    angleEx *= -1;
                }
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f);
                // objAddClipAnim builds 'w19at00014_1' from frames 0 to 3 of the base clip, which
                // then plays at speed 12. Later calls rebuild the same name from other frame
                // ranges before each replay.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 0, 3, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);
                yield return new WaitForSeconds(0.1f);
                // The effect is placed relative to the object returned for the attacker's
                // right-hand tag, then attached to it with 1. Both branches take that tag from
                // MODELTAGINDEX_PC.
                GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND);
                GameObject cOrigin = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701821, Empty, new Vector3(-angleEx * 0.1f, 0, 0), false);
                Script_Functions.objAddChild(cOrigin, Empty, 1);
                Script_Functions.objTranslateTo(cOrigin, Camera.mainCamera.gameObject, Vector3.back * 5);
                // Here the x offset uses -angleEx and the x scale +angleEx, so Angle 90 gives
                // offset 0.1 and scale (-2.5, 2.5, 2.5).
                Script_Functions.objSetScale(cOrigin, new Vector3(2.5f * angleEx, 2.5f, 2.5f));
                Script_Functions.objSetAnimaSpeed(cOrigin, 35);
                Script_Functions.objPlaySoundEffect(cOrigin, "cg012", 1f, false);
                yield return new WaitForSeconds(0.1f);
                // t and s set the lift. s = 2 is the height added to the attacker's current
                // position, and 4 * t = 1.2 and 2 * t = 0.6 are passed with 0.6 as the timing
                // arguments. The two waits of t below add up to the same 0.6 s before the move is
                // cleared.
                float t = 0.3f;
                float s = 2f;
                // The attribute change 8u, 0u made before the lift is reversed with 0u, 8u at the
                // end of the branch, so any new exit path between the two must keep that pair
                // balanced.
                Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8u, 0u);
                Script_Functions.objSetMoveToSHM(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition() + new Vector3(0, s, 0), 4 * t, 0.6f, 2 * t);
                // The frame range switches to 4-9 just after the lift starts, played at speed 20.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 4, 9, false);

                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
                yield return new WaitForSeconds(1f * t);
                yield return new WaitForSeconds(1f * t);
                // After 0.6 s the movement is cleared and the attacker is put back at its current
                // x and z with y = 0. It is then set to 'w07at00004' at speed 0 for 0.3 s, before
                // the attribute is restored and IDLE starts.
                Script_Functions.objClearBeHaviour(Attacker.NPCObjectView.gameObject);
                Script_Functions.objSetPos(Attacker.NPCObjectView.gameObject, new Vector3(Attacker.GetPosition().x, 0, Attacker.GetPosition().z), true);
                Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
                yield return new WaitForSeconds(0.3f);
                Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0u, 8u);
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            }
            else
            {
                GameObject Temp = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objSetLife(Temp, 180);
                var Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
                float angleEx = -1;
                if (Angle == 90)
                {
                    angleEx *= 1;
                }
                else
                {
                    angleEx *= -1;
                }
                // This branch opens on 'w07at00004' at speed 0 with an 'act012' sound, 0.1 s
                // before the attack clip starts.
                Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012", 1f, false);
                yield return new WaitForSeconds(0.1f);
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f);
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 2, 7, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);
                yield return new WaitForSeconds(0.05f);
                GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND);
                GameObject cOrigin = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701839, Empty, new Vector3(angleEx * 0.2f, 1, 0), false);
                Script_Functions.objAddChild(cOrigin, Empty, 1);
                Script_Functions.objTranslateTo(cOrigin, Camera.mainCamera.gameObject, Vector3.back * 5);

                // The effect scales from 3.5 to 5.5 with x sign -angleEx, so Angle 90 gives
                // positive x. It is faded in by objSetMixerFade from 0 to 255 and out by
                // objSetMixerFadeOut from 255 to 0.
                Script_Functions.objSetScaleFade(objMehaviour, cOrigin, new Vector3(3.5f * -angleEx, 3.5f, 3.5f), new Vector3(5.5f * -angleEx, 5.5f, 5.5f), 15, 0);
                Script_Functions.objSetMixerFade(objMehaviour, cOrigin, 0, 255, 5, 5);
                Script_Functions.objSetMixerFadeOut(objMehaviour, cOrigin, 255, 0, 15, 10);
                Script_Functions.objSetAnimaSpeed(cOrigin, 10);
                float t = 0.3f;
                float s = 2f;
                Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8u, 0u);
                // The lift uses the same t = 0.3 and s = 2 as the other branch, so it gets the
                // same 1.2 and 0.6 arguments.
                Script_Functions.objSetMoveToSHM(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition() + new Vector3(0, s, 0), 4 * t, 0.6f, 2 * t);
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever);
                // Each step sets the base clip, rebuilds the clip from new frames and plays it:
                // 7-8 at speed 18 for 0.2 s, then 9-13 for t - 0.2 = 0.1 s. Last comes 13-14 as
                // 'w19at00014_2' for t = 0.3 s, for 0.6 s in all, matching 2 * t. t must stay at
                // least 0.2 to keep the middle wait non-negative.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 7, 8, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 18);
                yield return new WaitForSeconds(0.2f);
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever);
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 9, 13, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                yield return new WaitForSeconds(1f * t - 0.2f);
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever);
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_2", 13, 14, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_2", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 18);
                yield return new WaitForSeconds(1f * t);
                Script_Functions.objClearBeHaviour(Attacker.NPCObjectView.gameObject);
                Script_Functions.objSetPos(Attacker.NPCObjectView.gameObject, new Vector3(Attacker.GetPosition().x, 0, Attacker.GetPosition().z), true);
                Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
                // The landing hold here is 0.4 s, against 0.3 s in the other branch.
                yield return new WaitForSeconds(0.4f);
                Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0u, 8u);
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            }
        }

        /// <summary>
        /// Spawns effect 700310 at the shifted hurt-tag position as SkillHit1808 does, then bounces
        /// the defender. A 3.5-unit lift runs over two 0.4 s waits, then a burst of two effects
        /// with 'bomb007'. A 0.1-unit lift follows over two 0.08 s waits, then a reset, 0.96 s in
        /// all. Lifts and reset are skipped when MoveAcc is non-zero, and lifts and burst are
        /// skipped when Attr.Get(5u) is above zero.
        /// </summary>
        protected System.Collections.IEnumerator SkillHit1809(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // Temp is kept in a local so its life can be set to 0 when the coroutine finishes,
            // whereas the Magic paths give their empty object a life of 180.
            GameObject Temp = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            var ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            var ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));

            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            float t = 0.4f;
            float s = 3.5f;

            EffectAttributes attribute = Defender.NPCObjectView.GetComponent<EffectAttributes>();
            // With no EffectAttributes component MoveAcc is zero, which turns on the lifts and the
            // reset below.
            Vector3 MoveAcc = attribute == null ? Vector3.zero : attribute.m_ActionDatas.m_MoveAcc;//受击动作优先于受击效果


            if (MoveAcc == Vector3.zero)
            {
                // The || chain short-circuits, so Attr and Get(5u) are read only when the parts
                // before them are non-null, and a defender with no MonsterData always passes. The
                // same check repeats before the burst and the second lift, so it is evaluated
                // again after each wait.
                if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5u) <= 0)
                {
                    // With t = 0.4 the call gets 4 * t = 1.6 and 2 * t = 0.8, and the target is
                    // 3.5 units above the defender's current position; the two waits below total
                    // 0.8 s.
                    Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0, s, 0), 4 * t, 0.6f, 2 * t);
                }
            }

            yield return new WaitForSeconds(1f * t);
            yield return new WaitForSeconds(1f * t);

            if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5u) <= 0)
            {
                // The burst is two effects at the defender, both at scale 3: 701803 at its origin
                // with a forward camera offset, and 701303 one unit higher with a back offset. The
                // sound goes on the second.
                GameObject Obj21 = Script_Functions.objCreateObjectRelative(
                    objMehaviour.transform, (uint)701803, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
                Script_Functions.objSetScale(Obj21, new Vector3(3, 3, 3));
                Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.forward * 5);

                GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701303, Defender.NPCObjectView.gameObject, new Vector3(0, 1f, 0), false);
                Script_Functions.objSetScale(Obj22, new Vector3(3, 3, 3));
                Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 5);

                Script_Functions.objPlaySoundEffect(Obj22, "bomb007", 1f, false);
            }


            // t and s are reused for a smaller second lift: 0.1 units up with 4 * t = 0.32 and 2 *
            // t = 0.16, followed by two 0.08 s waits.
            t = 0.08f;
            s = 0.1f;
            if (MoveAcc == Vector3.zero)
            {
                if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5u) <= 0)
                {
                    Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0, s, 0), 4 * t, 0.6f, 2 * t);
                }
            }
            yield return new WaitForSeconds(1f * t);
            yield return new WaitForSeconds(1f * t);

            // The reset depends only on MoveAcc. A defender that fails the monster check above
            // still has its movement cleared and y set to 0 when MoveAcc is zero.
            if (MoveAcc == Vector3.zero)
            {
                Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
                Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x, 0, Defender.GetPosition().z), true);
            }
            // Temp's life is set to 0 only after all four waits, 0.96 s after it was created.
            Script_Functions.objSetLife(Temp, 0);
            yield return null;
        }

        /// <summary>
        /// Yields one frame and ends, so the cast phase of skill 1810 adds no effect.
        /// </summary>
        protected System.Collections.IEnumerator SkillCast1810(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield return null;
        }
    }
}
