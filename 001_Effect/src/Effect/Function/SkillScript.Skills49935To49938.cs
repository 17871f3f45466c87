/*
 * Plays the on-screen side of skills 49935 to 49938 as Unity coroutines on the partial SkillScript
 * class. Each SkillMagic method runs a timed sequence: it animates the attacker and spawns effect
 * objects under the SkillShell's transform. Each SkillHit method marks the defender's hurt point
 * with one effect, a white flash and a sound. The SkillCast methods for 49936 to 49938 end at
 * once. Both magic sequences derive a sign, angleEx, from the attacker's facing and multiply
 * horizontal offsets and X scales by it, so the effects mirror with the character. The
 * WaitForSeconds steps only pause when Unity runs these methods as coroutines, and each full
 * sequence ends by putting the attacker back on its looping idle animation.
 */
using UnityEngine;
using System.Collections;

#region Translate Specification

using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

#endregion

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Two-stage attacker animation with six timed effect spawns. The waits add up to 0.65 s
        /// (0.1 + 0.2 + 0.05 + 0.06 + 0.1 + 0.14), checked once before the first step and once
        /// after the last.
        /// </summary>
        protected IEnumerator SkillMagic49935(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Obj is an empty holder under the shell; nothing is placed in it here, and its life
            // is set to 0 only when the sequence reaches its last step.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            //角度造值
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // angleEx ends as +1 only when the facing angle compares exactly equal to 90, and -1
            // for every other value, e.g. 270 or 89.9. The multiplications by 1.0f and -1.0f only
            // set that sign.
            float angleEx = 1.0f;
            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            // Leaves before any animation or effect starts if the attacker is already dead. On
            // this path Obj, created above, never gets the objSetLife call at the end.
            if (Attacker.IsDead())
                yield break;

            // Builds clip at001_1 from at001 with the arguments 0 and 3. It then plays it clamped
            // on its last frame with a 0.1 s blend, and sets speed 3 on the attacker's view
            // object.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 3);
            yield return new WaitForSeconds(0.1f);

            // X offset and X scale both carry angleEx. With angleEx = 1 this sits at (-0.35, 0,
            // -1.45) with X scale -2.6; with angleEx = -1 it sits at (0.35, 0, -1.45) with X scale
            // 2.6, mirroring the image.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705080, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.35f, 0.0f, -1.45f));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * -2.6f, 2.6f, 2.6f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 12, 9);
            yield return new WaitForSeconds(0.2f);

            // Second stage: clip at001_2 is built with the arguments 4 and 5 and replaces at001_1,
            // again at speed 3. The swd011 sound starts in the same frame.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 4, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 3);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd011", 1.0f, false);

            // The three spawns of id 700203 (Obj21, Obj211, Obj2111) step down and inward over
            // 0.21 s. Their y offsets are -0.30, -1.00 and -1.60, their x offsets 0.99, 0.75 and
            // 0.40 times angleEx, and their scales 1.5, 3.0 and 4.5. Unlike the 7050xx spawns,
            // none of them gets a fade call.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.99f, -0.30f, 0.0f));
            Script_Functions.objSetScale(Obj21, new Vector3(angleEx * -1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
            yield return new WaitForSeconds(0.05f);

            // Obj11 and Obj3 share id 705079 and spawn in the same frame, with no wait between
            // them. The larger one (4.5, at -1.40) is passed Vector3.forward and the smaller (3.5,
            // at -1.20) Vector3.back.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705079, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.40f, 0.0f, -1.40f));
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx * -4.5f, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 12, 24);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705079, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.20f, 0.0f, -1.20f));
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx * -3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 1.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 12, 24);
            yield return new WaitForSeconds(0.06f);

            GameObject Obj211 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.75f, -1.00f, 0.0f));
            Script_Functions.objSetScale(Obj211, new Vector3(angleEx * -3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj211, Camera.mainCamera.gameObject, Vector3.back * 2.0f);
            yield return new WaitForSeconds(0.1f);

            GameObject Obj2111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.40f, -1.60f, 0.0f));
            Script_Functions.objSetScale(Obj2111, new Vector3(angleEx * -4.5f, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj2111, Camera.mainCamera.gameObject, Vector3.back * 1.0f);
            yield return new WaitForSeconds(0.14f);

            // Second death check. If it leaves here, the attacker keeps its clamped at001_2 pose
            // and Obj keeps its life, while the effects already spawned are left as they are.
            if (Attacker.IsDead())
                yield break;

            // Returns the attacker to a looping idle with a 0.1 s blend, then ends the holder's
            // life.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        /// <summary>
        /// Hit reaction for 49935. It reads the defender's hurt tag position, spawns effect 700503
        /// there, flashes the defender white and plays hit003, all in one frame.
        /// </summary>
        protected IEnumerator SkillHit49935(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position starts at zero and is filled by reference from the tag lookup below.
            Vector3 Position = Vector3.zero;

            // AVATAR defenders are looked up with the PC tag set; every other type uses the NPC
            // tag set.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            // Passes 3.0 here where the 49936 and 49937 hits pass 2.0; the other flash arguments
            // match.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Finishes on its first step with no effect.
        /// </summary>
        protected IEnumerator SkillCast49936(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Plays "mu" on the attacker for 0.6 s while effects build on it and at the defender, then
        /// switches to "mf" for three bursts at the defender. The waits total 1.0 s (0.6 + 0.1 +
        /// 0.05 + 0.25), and there is no death check in this method.
        /// </summary>
        protected IEnumerator SkillMagic49936(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            //角度造值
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

            // Position is read once here, so the anchor below is placed at the hurt point as it
            // stands when the sequence starts.
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Empty01, spawned with id 0 at that point, is the base for Obj2 and Obj4 to Obj6.
            // Their offsets are measured from the defender's hurt point rather than from the
            // attacker.
            GameObject Empty01 = Script_Functions.objCreateObject(objMehaviour.transform, 0, Position);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);

            // angleEx * -0.0f is zero for either sign, so Obj1 sits on the attacker's origin; only
            // the sign of its X scale changes with facing.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.0f, 0.0f, 0.0f));
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 24, 48);
            Script_Functions.objSetAnimaSpeed(Obj1, 10);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705002, Empty01, new Vector3(angleEx * -0.0f, 0.85f, 0.0f));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 24, 60);
            // The loop flag is set only when the spawned object carries an EffectBillBoard;
            // otherwise the object is left as created.
            EffectBillBoard cBillBoard = Obj2.GetComponent<EffectBillBoard>();
            if (cBillBoard != null)
            {
                cBillBoard._loop = true;
            }
            yield return new WaitForSeconds(0.6f);

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.1f);

            // Obj4's offset (0, -1.90, 0) does not use angleEx; only its X scale, -5.0 times
            // angleEx, flips with facing.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705100, Empty01, new Vector3(0.0f, -1.90f, 0.0f));
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * -5.0f, 5.0f, 5.0f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 6, 30);
            yield return new WaitForSeconds(0.1f);

            // Random.Range on floats includes both ends. Obj5 lands at x in [0, 0.70] and Obj6 at
            // x in [-0.70, 0], both with y in [-1.00, 0]. These x values are not multiplied by
            // angleEx, so the two bursts fall on either side of the anchor whatever the facing.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705100, Empty01, new Vector3(UnityEngine.Random.Range(0.0f, 0.70f), UnityEngine.Random.Range(-1.00f, 0.0f), 0.0f));
            Script_Functions.objSetScale(Obj5, new Vector3(angleEx * -2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 6, 30);
            yield return new WaitForSeconds(0.05f);

            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705100, Empty01, new Vector3(UnityEngine.Random.Range(-0.70f, 0.00f), UnityEngine.Random.Range(-1.00f, 0.0f), 0.0f));
            Script_Functions.objSetScale(Obj6, new Vector3(angleEx * -2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.forward * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 6, 30);
            yield return new WaitForSeconds(0.25f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // The anchor is given a life of 60 while the holder's is set to 0. Both calls run even
            // if the attacker died during the waits, since nothing here checks for that.
            Script_Functions.objSetLife(Empty01, 60);
            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Hit reaction for 49936. It spawns effect 700017 offset from the hurt point by (0.35,
        /// 0.35, 0), flashes the defender white with strength argument 2.0 and plays hit002.
        /// </summary>
        protected IEnumerator SkillHit49936(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            // Each Random.Range here has equal bounds and so returns 0.35.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position + new Vector3(UnityEngine.Random.Range(0.35f, 0.35f), UnityEngine.Random.Range(0.35f, 0.35f), 0.0f));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit002");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Finishes on its first step with no effect.
        /// </summary>
        protected IEnumerator SkillCast49937(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Same shape as SkillMagic49936, with other effect ids, colour tints set before scaling,
        /// and an extra Obj3 layer. The waits total 1.1 s (0.2 + 0.4 + 0.1 + 0.05 + 0.35). The
        /// switch to "mf" still comes at 0.6 s, and there is no death check.
        /// </summary>
        protected IEnumerator SkillMagic49937(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            //角度造值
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

            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Anchor at the hurt point, read once, as in SkillMagic49936.
            GameObject Empty01 = Script_Functions.objCreateObject(objMehaviour.transform, 0, Position);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);

            // The offset is zero for either facing; only the X scale sign follows angleEx.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700010, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.0f, 0.0f, 0.0f));
            Script_Functions.objSetColor(Obj1, new Color(1, 0, 6));
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 24, 48);
            Script_Functions.objSetAnimaSpeed(Obj1, 10);

            // Its fade is passed 84 where SkillMagic49936 passes 60 for the matching layer. The
            // billboard loop flag below is set only if the component exists.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705004, Empty01, new Vector3(angleEx * -0.0f, 0.85f, 0.0f));
            Script_Functions.objSetColor(Obj2, new Color(6, 0, 1));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 24, 84);
            EffectBillBoard cBillBoard = Obj2.GetComponent<EffectBillBoard>();
            if (cBillBoard != null)
            {
                cBillBoard._loop = true;
            }
            yield return new WaitForSeconds(0.2f);

            // Obj3 appears 0.2 s in, 1.0 below the anchor, while "mu" is still playing on the
            // attacker.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705098, Empty01, new Vector3(angleEx * -0.0f, -1.0f, 0.0f));
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx * 3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 24, 72);

            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.1f);

            // Obj4 sits on the anchor itself; its X scale, -4.0 times angleEx, is the only part
            // that flips with facing.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705099, Empty01, new Vector3(0.0f, 0.0f, 0.0f));
            Script_Functions.objSetColor(Obj4, new Color(1, 0, 1));
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * -4.0f, 4.0f, 4.0f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 12, 18);
            yield return new WaitForSeconds(0.1f);

            // Obj5 lands at x in [0, 0.60] and Obj6 at x in [-0.60, 0], both with y in [-0.40,
            // 0.40]. Neither is mirrored by angleEx, and Obj5 and Obj6 use positive X scale where
            // Obj4 uses negative.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705099, Empty01, new Vector3(UnityEngine.Random.Range(0.0f, 0.60f), UnityEngine.Random.Range(-0.40f, 0.40f), 0.0f));
            Script_Functions.objSetColor(Obj5, new Color(1, 0, 1));
            Script_Functions.objSetScale(Obj5, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward * 2.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 12, 18);
            yield return new WaitForSeconds(0.05f);

            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705099, Empty01, new Vector3(UnityEngine.Random.Range(-0.60f, 0.00f), UnityEngine.Random.Range(-0.40f, 0.40f), 0.0f));
            Script_Functions.objSetColor(Obj6, new Color(1, 0, 1));
            Script_Functions.objSetScale(Obj6, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.forward * 2.0f);
            // Obj6's fade passes 18 and 18 where Obj4 and Obj5 pass 12 and 18.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 18, 18);
            yield return new WaitForSeconds(0.35f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // As in SkillMagic49936, the anchor gets life 60 and the holder 0, with no check on
            // the attacker.
            Script_Functions.objSetLife(Empty01, 60);
            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Line for line the same as SkillHit49936: effect 700017 at the hurt point plus (0.35,
        /// 0.35, 0), a white flash with argument 2.0, and hit002.
        /// </summary>
        protected IEnumerator SkillHit49937(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position + new Vector3(UnityEngine.Random.Range(0.35f, 0.35f), UnityEngine.Random.Range(0.35f, 0.35f), 0.0f));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);

            Script_Functions.objPlaySoundEffect(Obj1, "hit002");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;
        }

        /// <summary>
        /// Finishes on its first step with no effect.
        /// </summary>
        protected IEnumerator SkillCast49938(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }
    }
}
