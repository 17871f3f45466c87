/*
 * Defines the visual and sound sequences for skills 40011 to 40016 as coroutine iterators on the
 * partial SkillScript class. Every Cast method here ends immediately. Each Magic method plays the
 * attacker's attack clip in frame-range stages, spawns effects and sounds between timed waits, and
 * finally sets the attacker back to looping IDLE. Each Hit method finds the defender's hurt tag,
 * spawns an effect there, plays a sound and flashes the defender white. The only value shared
 * inside a method is angleEx, a ±1 facing sign taken from the attacker's angle that mirrors X
 * offsets and X scales.
 */
namespace Effect.Function
{
    using System.Collections;
    using Solleren.Characters;
    using Oblefen.Defines;
    using Oblefen.GameData;
    using UnityEngine;

    public partial class SkillScript
    {
        /// <summary>
        /// Plays "at001" in three consecutive frame ranges: 0–6, 7–13 and 14–20. The waits add up
        /// to 0.15 + 0.3 + 0.3 = 0.75 s before the attacker returns to idle.
        /// </summary>
        protected IEnumerator SkillMagic40011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Obj is an empty object under objMehaviour.transform, used here only as the sound
            // source. It is created before the death check, so an early exit skips the
            // objSetLife(Obj, 0) call made at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if (Attacker.IsDead())
            {
                yield break;
            }

            // Each sub-clip is registered with objAddClipAnim before objSetAnimation plays it by
            // name. Later stages use the same pattern.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            yield return new WaitForSeconds(0.15f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 13, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            Script_Functions.objPlaySoundEffect(Obj, "act005");
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_3", 14, 20, false);
            Script_Functions.objSetAnimation(Attacker, "at001_3", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 15);
            yield return new WaitForSeconds(0.3f);
            // Checked again because the attacker can die during the 0.75 s of waits. Returning
            // here leaves the attacker on at001_3 and skips both the idle call and the objSetLife
            // call.
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Spawns effect 700017 at the defender's hurt point, flashes the defender white and plays
        /// "hit002". The method does no waiting, so the iterator finishes on its first step.
        /// </summary>
        protected IEnumerator SkillHit40011(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            // Avatars and other NPC types use different tag index tables, so the hurt tag is
            // looked up with MODELTAGINDEX_PC for AVATAR and MODELTAGINDEX_NPC otherwise.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002");
            // Hit effects across this class use Vector3.back * 5 with the main camera, while Magic
            // effects use 2 to 4.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        /// <summary>
        /// The body is only yield break, so the iterator yields nothing and a caller stepping
        /// through it is done on the first MoveNext.
        /// </summary>
        protected IEnumerator SkillCast40012(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// This is a two-stage version of the 40011 pattern on "at002", with frames 0–5 and then
        /// 6–16, both at speed 10. The waits total 0.17 + 0.35 = 0.52 s, and the death checks sit
        /// at the start and end.
        /// </summary>
        protected IEnumerator SkillMagic40012(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.17f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Script_Functions.objPlaySoundEffect(Obj, "act004");
            yield return new WaitForSeconds(0.35f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.3f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// The body is identical to SkillHit40011, with the same effect id, flash arguments, sound
        /// and camera offset. Editing one does not change the other.
        /// </summary>
        protected IEnumerator SkillHit40012(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit002");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        /// <summary>
        /// This Cast step is empty, as with the other Cast methods here.
        /// </summary>
        protected IEnumerator SkillCast40013(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// This is the longest sequence in the class, with waits totalling about 1.27 s. It has no
        /// IsDead checks, so it runs to the end even if the attacker dies. Obj is given life 180 at
        /// the start instead of 0 at the end.
        /// </summary>
        protected IEnumerator SkillMagic40013(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // angleEx stays -1 when Angle is exactly 90 and becomes +1 for any other value. The
            // float comparison is exact, so 89.99 also gives +1. For example, Angle 90 turns the
            // offset angleEx * 2 into -2 and the scale X 4.5 * angleEx into -4.5.
            float angleEx = -1;

            if (Angle == 90)
            {
                angleEx = angleEx * 1;
            }
            else
            {
                angleEx = angleEx * -1;
            }

            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 0, 10, false);
            Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.15f);
            // Empty is attached at the attacker's hurt tag with life 90. Obj63 is positioned
            // relative to it and then added as its child. Its offset angleEx * -0.2 points
            // opposite to every later offset in this method.
            GameObject Empty = Script_Functions.objAttachToTagEx(Attacker, 0, MODELTAGINDEX_NPC.TAGHURT);
            Script_Functions.objSetLife(Empty, 90);
            GameObject Obj63 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Empty, new Vector3(angleEx * -0.2f, 0, 0));
            Script_Functions.objAddChild(Obj63, Empty, 1);
            // Obj63 scales from 0.5 to 1 and fades its mixer from 255 to 0 while sound "sht006"
            // plays from it.
            Script_Functions.objSetScaleFade(objMehaviour, Obj63, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1, 1, 1), 10, 1);
            Script_Functions.objTranslateTo(Obj63, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj63, 255, 0, 15, 20);
            Script_Functions.objPlaySoundEffect(Obj63, "sht006");
            yield return new WaitForSeconds(0.45f);
            // The speed is reset before the clip switches to at003_2 (frames 11–15), which then
            // gets its own speed of 5.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 11, 15, false);
            Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            yield return new WaitForSeconds(0.01f);

            // Three 701801 bursts use rows y = -1, -1.5 and -0.5, with X offsets 0.5, 0.7 and 0.7
            // times angleEx. Their mixer fades differ only in the last argument: 20, 30 and 40.
            GameObject Obj64 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, -1, 0));
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj64, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1, 1, 1), 30, 1);
            Script_Functions.objTranslateTo(Obj64, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj64, 255, 0, 20, 20);
            GameObject Obj74 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.7f, -1.5f, 0));
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj74, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1, 1, 1), 30, 1);
            Script_Functions.objTranslateTo(Obj74, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj74, 255, 0, 20, 30);
            GameObject Obj84 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.7f, -0.5f, 0));
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj84, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1, 1, 1), 30, 1);
            Script_Functions.objTranslateTo(Obj84, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj84, 255, 0, 20, 40);

            // Three 701830 effects spawn 0.1 s apart on the same three rows, at X 2, 2.2 and 2.2
            // times angleEx. Scale X is 4.5 * angleEx, so angleEx -1 gives (-4.5, 4.5, 4.5) and
            // mirrors the sprite to match the facing.
            GameObject Obj61 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701830, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2, -1f, 0));
            Script_Functions.objSetScale(Obj61, new Vector3(4.5f * angleEx, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj61, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetAnimaSpeed(Obj61, 10);
            Script_Functions.objPlaySoundEffect(Obj61, "sht011");
            yield return new WaitForSeconds(0.1f);
            GameObject Obj71 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701830, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.2f, -1.5f, 0));
            Script_Functions.objSetScale(Obj71, new Vector3(4.5f * angleEx, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj71, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetAnimaSpeed(Obj71, 10);
            Script_Functions.objPlaySoundEffect(Obj71, "sht011");
            yield return new WaitForSeconds(0.1f);
            GameObject Obj81 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701830, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.2f, -0.5f, 0));
            Script_Functions.objSetScale(Obj81, new Vector3(4.5f * angleEx, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj81, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetAnimaSpeed(Obj81, 10);
            Script_Functions.objPlaySoundEffect(Obj81, "sht011");
            yield return new WaitForSeconds(0.25f);
            // The 701831 series spawns further out, at X 2.3, 2.5 and 2.5, with scale (4 *
            // angleEx, 6, 4.8). It runs at animation speed 25 instead of 10 and plays no sound.
            GameObject Obj62 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701831, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.3f, -1, 0));
            Script_Functions.objSetScale(Obj62, new Vector3(4f * angleEx, 6f, 4.8f));
            Script_Functions.objTranslateTo(Obj62, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetAnimaSpeed(Obj62, 25);
            yield return new WaitForSeconds(0.1f);
            GameObject Obj72 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701831, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.5f, -1.5f, 0));
            Script_Functions.objSetScale(Obj72, new Vector3(4f * angleEx, 6f, 4.8f));
            Script_Functions.objTranslateTo(Obj72, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetAnimaSpeed(Obj72, 25);
            yield return new WaitForSeconds(0.1f);
            GameObject Obj82 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701831, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.5f, -0.5f, 0));
            Script_Functions.objSetScale(Obj82, new Vector3(4f * angleEx, 6f, 4.8f));
            Script_Functions.objTranslateTo(Obj82, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetAnimaSpeed(Obj82, 25);
            yield return new WaitForSeconds(0.01f);
            // The only IDLE transition in this method happens here, after about 1.27 s.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f);
            yield break;
        }

        /// <summary>
        /// Unlike the other Hit methods, this one jitters the spawn point and also calls
        /// objAddChild with the defender's game object.
        /// </summary>
        protected IEnumerator SkillHit40013(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Unity's float Random.Range includes both ends, so X and Y each fall in [-0.3, 0.3]
            // and Z is untouched. A roll of (0.12, -0.25) moves the spawn point by exactly that
            // much from the hurt tag, so repeated hits do not land on the same point.
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            // The fourth flash argument is 3 here and in SkillHit40015, and 2 in SkillHit40011,
            // SkillHit40012 and SkillHit40014.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }

        protected IEnumerator SkillCast40014(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Two sword-slash trails are added on successive attacker tag points during an "at002"
        /// swing cut into frames 0–4 and 5–13. The waits total 0.6 s.
        /// </summary>
        protected IEnumerator SkillMagic40014(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1;

            if (Angle == 90)
            {
                angleEx = angleEx * 1;
            }
            else
            {
                angleEx = angleEx * -1;
            }

            // The facing sign is computed and Obj is created before this check, so an early return
            // skips the Obj cleanup at the end.
            if (Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            yield return new WaitForSeconds(0.2f);

            // The slash material is loaded once and passed to both trails.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");

            // Attacker tags use MODELTAGINDEX_NPC here whatever the attacker's type, unlike the
            // Hit methods, which branch on the defender's type.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 13, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);

            yield return new WaitForSeconds(0.2f);

            // The second trail starts 0.2 s after the first. TempObj01 is detached right after
            // TempObj02 is created, and TempObj02 after a further 0.2 s, so the two exist together
            // only at the handover.
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.6f, 0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            Script_Functions.objDetach(TempObj01);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objDetach(TempObj02);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// This follows the same pattern as SkillHit40011 but uses effect 700020 and sound
        /// "hit000".
        /// </summary>
        protected IEnumerator SkillHit40014(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        protected IEnumerator SkillCast40015(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// This is a single-stage swing: "at001_1" over frames 0–12 at speed 12, with both slash
        /// trails added at once. Water-shaded effects follow, and the waits total 0.22 + 0.6 = 0.82
        /// s.
        /// </summary>
        protected IEnumerator SkillMagic40015(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1;

            if (Angle == 90)
            {
                angleEx = angleEx * 1;
            }
            else
            {
                angleEx = angleEx * -1;
            }

            if (Attacker.IsDead())
            {
                yield break;
            }
            // SkillMagic40011 also registers the name at001_1, but with frames 0–6. Here it covers
            // 0–12.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);

            // This material pair differs from the one SkillMagic40014 loads (790020 / "790026").
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790039");

            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0f, 0.6f, true, 0, useMaterial, Vector3.forward);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.6f, 0f, 0.6f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(Obj, "swd027");
            yield return new WaitForSeconds(0.22f);
            // Both trails are detached together after 0.22 s, just before the water effects spawn.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);

            // Obj21 and Obj11 share prefab 704014 and the same offset. Obj21 alone gets the
            // "FY/Water" shader with _Scale 0.005 and a camera offset of 3 instead of 2. Unity's
            // Renderer.material returns a per-renderer instance, so SetFloat affects only Obj21.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704014, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, -0.8f, 0));
            Script_Functions.objSetScale(Obj21, new Vector3(angleEx * 4, 4, 4));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetShader(Obj21, "FY/Water");
            Obj21.renderer.material.SetFloat("_Scale", 0.005f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 255, 0, 12, 12);
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704014, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, -0.8f, 0));
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 4, 4, 4));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 12, 12);

            // The 704015 pair spawns at X 4.5 * angleEx with scale X angleEx * -8, mirrored
            // against Obj21's angleEx * 4. With angleEx 1, Obj21 gets X scale 4 and Obj22 gets -8.
            // Both objects get life 36 and animation speed 25.
            GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704015, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 4.5f, -0.8f, 0));
            Script_Functions.objSetScale(Obj22, new Vector3(angleEx * -8, 8, 8));
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objSetAnimaSpeed(Obj22, 25);
            Script_Functions.objSetShader(Obj22, "FY/Water");
            // This _Scale is 0.002, against 0.005 on Obj21. Only Obj22 of this pair is switched to
            // the water shader.
            Obj22.renderer.material.SetFloat("_Scale", 0.002f);
            Script_Functions.objSetLife(Obj22, 36);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704015, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 4.5f, -0.8f, 0));
            Script_Functions.objSetScale(Obj12, new Vector3(angleEx * -8, 8, 8));
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetAnimaSpeed(Obj12, 25);
            Script_Functions.objPlaySoundEffect(Obj12, "swd036");
            Script_Functions.objSetLife(Obj12, 36);

            // The attacker can die during this 0.6 s wait, so its state is checked again before it
            // is sent to idle.
            yield return new WaitForSeconds(0.6f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// This follows the same pattern as SkillHit40011 but uses effect 700310, sound "hit001"
        /// and a flash argument of 3.
        /// </summary>
        protected IEnumerator SkillHit40015(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        /// <summary>
        /// This Cast step is also empty and finishes on its first MoveNext.
        /// </summary>
        protected IEnumerator SkillCast40016(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }
    }
}
