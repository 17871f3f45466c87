/*
 * Drives the attack and hit presentation for skills 50013 to 50021, one pair of coroutines per
 * skill. Each SkillMagic method checks that the attacker is alive, then works through timed
 * phases. In each phase it switches the attacker's animation, may change its speed, and may attach
 * sword-slash objects, separated by WaitForSeconds, before it returns the attacker to the looping
 * IDLE animation. Each SkillHit method finds the defender's TAGHURT point and spawns an effect
 * object there under the SkillShell's transform, adding sound, a colour flash on the defender and
 * a move relative to the main camera. The methods keep no fields, so nothing is shared between
 * calls, and the WaitForSeconds yields only take effect when Unity runs the enumerator as a
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using Oblefen;
using Oblefen.GameData;
using Solleren.Characters;
using Oblefen.Defines;
using Random = UnityEngine.Random;
namespace Effect.Function
{
    /// <summary>
    /// 魔术拆分后的技能脚本
    /// </summary>
    public partial class SkillScript
    {
        #region 50013
        /// <summary>
        /// Runs two phases. The first plays sub-clip at002_1 (range 0–5) for 0.2 s. The second
        /// plays at002_2 (range 6–10) at speed 18 with a forward slash for 0.4 s. Traced through,
        /// the attacker reaches IDLE about 0.2 + 0.4 = 0.6 s after the first step.
        /// </summary>
        protected IEnumerator SkillMagic50013(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The empty object is made before the death check, and it reaches objSetLife only when
            // the method runs to its last step.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Checked before any animation call, so a dead attacker starts no clip, slash or wait.
            if (Attacker.IsDead())
            {
                yield break;
            }
            // The whole at002 clip is started first, then at002_1 is registered from it and played
            // with the trailing 0.2f argument.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.2f);
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 10, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.2f);
            // Set after at002_2 starts, so the value 18 is in force during the slash phase. This
            // method never calls objResetAnimationSpeed, unlike 50014.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 18);
            // The pair 790020u/"790021" is passed as given; 50016 and 50017 pass "790026" as the
            // second id instead.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790021");
            // The slash hangs from TAGPOINT01 and points along Vector3.forward. It is kept in
            // TempObj01 so the same object can be detached after the wait.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.4f);
            // If the attacker died during the 0.4 s wait, the method leaves here, so the slash is
            // not detached and IDLE is not set.
            if (Attacker.IsDead())
            {
                yield break;
            }
            // Detaching comes before the switch to IDLE; both run only for a living attacker.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            // Runs only when neither IsDead check exits early, passing 0 for the object made at
            // the start.
            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Contains no yield return, so the whole body runs on the first MoveNext of the returned
        /// enumerator and then finishes. Merely calling the method does nothing until the
        /// enumerator is advanced.
        /// </summary>
        protected IEnumerator SkillHit50013(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Starts at Vector3.zero and is passed by ref so objGetTagPosition can write the hurt
            // point into it.
            Vector3 Position = Vector3.zero;
            // Avatars look up TAGHURT through MODELTAGINDEX_PC. Every other NPC_TYPE uses
            // MODELTAGINDEX_NPC.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }            
            // The effect with id 700310u is created under objMehaviour.transform at the position
            // found above.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310u, Position);
            // Flashes the defender white with 3f as the third value; the hits of 50014, 50015,
            // 50016, 50018 and 50020 pass 2f there.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0.0f);            
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f, false);
            // Vector3.back*5 is (0, 0, -5), passed together with the main camera's GameObject.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        #endregion
        #region 50014
        /// <summary>
        /// Holds an early pose of at001 for 0.1 s at speed 0, then plays at001_1 (range 2–8) at
        /// speed 10 with three slashes for 0.4 s. Traced through, IDLE is reached about 0.5 s after
        /// the start.
        /// </summary>
        protected IEnumerator SkillMagic50014(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once);
            // 1.0f/12 is about 0.083, a normalized time one twelfth into at001. The next line sets
            // speed 0 while the 0.1 s wait runs.
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "at001", 1.0f/12);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.1f);
            
            // The zero speed is reset before the sub-clip is registered and played; speed is then
            // set explicitly to 10 below.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 2, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.1f);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790021");
            // All three slashes share TAGPOINT02, the material and the float arguments. Their
            // directions are Vector3.back (0, 0, -1), (0, 0.5, -1) and (0, -0.5, -1), so they fan
            // up and down around the back axis.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.5f, 0.0f, 0.3f, true, 0, useMaterial,Vector3.back);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.5f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.back+new Vector3(0.0f,0.5f,0.0f));
            GameObject TempObj03 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.5f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.back+new Vector3(0.0f,-0.5f,0.0f));
            // The swing sound is tied only to the first of the three slash objects.
            Script_Functions.objPlaySoundEffect(TempObj01, "swd002", 1.0f, false);
            yield return new WaitForSeconds(0.4f);
            // An early exit here leaves all three slashes undetached, as in the other skills.
            if (Attacker.IsDead())
            {
                yield break;
            }
            // Each of the three slash objects is detached separately, in creation order.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);
            Script_Functions.objDetach(TempObj03);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Same shape as SkillHit50013, but it spawns effect 700020u, flashes with 2f and plays
        /// hit000.
        /// </summary>
        protected IEnumerator SkillHit50014(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020u, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0.0f);            
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        #endregion
        #region 50015
        /// <summary>
        /// Plays one sub-clip, at002_1 (range 0–20), at speed 30 with two sounds on the attacker's
        /// view object and no slash. After 0.5 s it switches to IDLE. There is no IsDead check
        /// after the wait, so IDLE is set even if the attacker died meanwhile.
        /// </summary>
        protected IEnumerator SkillMagic50015(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 20, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
            // Both sounds are started in the same frame on the attacker's view object, not on a
            // spawned effect.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act005", 1f, false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd019", 1f, false);
            
            yield return new WaitForSeconds(0.5f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Because there is no second death check, this line is reached whenever the first
            // check passed.
            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Runs in one step like the other hit methods, but scatters each hit effect randomly
        /// around the hurt point.
        /// </summary>
        protected IEnumerator SkillHit50015(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Float Random.Range returns a value between -0.3 and 0.3 inclusive, drawn before the
            // type check. For example, draws of 0.1 and -0.25 place the effect at Position + (0.1,
            // -0.25, 0); z is never offset.
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // The random offset is added only to the spawn position; the flash on the defender is
            // not offset.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020u, Position + new Vector3(ranfireX, ranfireY, 0.0f));
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            // The flash comes after the sound and the camera move here, unlike 50013 and 50014,
            // where it directly follows the spawn.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0.0f);

            yield break;
        }
        #endregion
        #region 50016
        /// <summary>
        /// Plays the whole at001 clip with a 0.1f argument at speed 5 and a forward slash for 0.3
        /// s, then detaches it and goes to IDLE.
        /// </summary>
        protected IEnumerator SkillMagic50016(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once, 0.1f);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            // Uses "790026" as the second material id, shared with 50017.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790026");
            // Differs from the 50013 slash by passing 0.50f instead of 0.0f as the second float.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.50f, 0.6f, true, 0, useMaterial, Vector3.forward);

            yield return new WaitForSeconds(0.3f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Spawns effect 700017 at the hurt point with sound "hit00", a 2f flash and the (0, 0, -5)
        /// camera move.
        /// </summary>
        protected IEnumerator SkillHit50016(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            Script_Functions.objPlaySoundEffect(Obj1, "hit00", 1f, false);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0.0f);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        #endregion
        #region 50017
        /// <summary>
        /// Plays the whole at002 clip at speed 30 with a forward slash of first float 1.50f. Its
        /// 0.7 s wait is the longest single wait in these skills.
        /// </summary>
        protected IEnumerator SkillMagic50017(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790026");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.50f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);
            yield return new WaitForSeconds(0.7f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            // Reached only if the attacker is still alive after the 0.7 s wait.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Spawns effect 700503 with sound hit003 and the stronger 3f flash.
        /// </summary>
        protected IEnumerator SkillHit50017(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0.0f);            
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        #endregion
        #region 50018
        /// <summary>
        /// Two 0.3 s phases: at001_1 (range 0–5) at speed 10 with a slash, then at001_2 (range 6–8)
        /// at speed 30. Traced through, IDLE comes about 0.6 s after the start.
        /// </summary>
        protected IEnumerator SkillMagic50018(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once, 0.1f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790021");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.50f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward);
            yield return new WaitForSeconds(0.3f);
            // The slash is detached after the first wait with no IsDead check before it; only the
            // switch to IDLE below is guarded.
            Script_Functions.objDetach(TempObj01);
            // The second sub-clip is registered only when needed, after the first phase has run.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once);

            // Raises the speed from 10 to 30 for the short second range.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);
            
            yield return new WaitForSeconds(0.3f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Like SkillHit50014, but it scales the spawned effect before the sound and the camera
        /// move.
        /// </summary>
        protected IEnumerator SkillHit50018(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020u, Position);
            // Scales Obj1 from (0.5, 0.5, 0.5) to (1, 1, 1) with the arguments 5 and 0; 50019 and
            // 50021 pass the same values.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0.0f);
            yield break;
        }
        #endregion
        #region 50019
        /// <summary>
        /// Plays at002_1 (range 0–11) for 0.3 s at the current speed, then at002_2 (range 12–24) at
        /// speed 10 with a slash for 0.5 s. IDLE comes about 0.8 s after the start.
        /// </summary>
        protected IEnumerator SkillMagic50019(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 11, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.2f);
            
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 12, 24, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.2f);
            // Only the second phase gets an explicit speed; the first runs at whatever speed the
            // view object already had.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790021");
            // Its 0.4f third float lies between the 0.3f and 0.6f used by the other slashes.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.50f, 0.0f, 0.4f, true, 0, useMaterial, Vector3.forward);
            yield return new WaitForSeconds(0.5f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Same effect, sound and 3f flash as SkillHit50013, plus the scale from 0.5 to 1.
        /// </summary>
        protected IEnumerator SkillHit50019(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310u, Position);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0.0f);            
            yield break;
        }
        #endregion
        #region 50020
        /// <summary>
        /// Three steps on at001: ranges 0–2, 3–8 and 9–12, with waits of 0.2, 0.2 and 0.1 s. Traced
        /// through, IDLE is reached about 0.5 s after the start.
        /// </summary>
        protected IEnumerator SkillMagic50020(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 2, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.2f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 3, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once, 0.1f);
            // Speed 8 is set once and is not changed for the final range.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020u, "790021");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.80f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);
            // Detached in the same frame the slash is added, with no wait in between, unlike the
            // other skills.
            Script_Functions.objDetach(TempObj01);
            yield return new WaitForSeconds(0.2f);
            // Registers at001_2 a second time, now with range 9–12, then plays it under that same
            // name.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 9, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once, 0.2f);
            
            yield return new WaitForSeconds(0.1f);
            // The only death check after the start comes after all three steps; the steps before
            // it run regardless.
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Same effect id, sound and 2f flash as SkillHit50014.
        /// </summary>
        protected IEnumerator SkillHit50020(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020u, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0.0f);            
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        #endregion
        #region 50021
        /// <summary>
        /// Plays at002_1 (range 0–5) for 0.2 s, then at002_2 (range 6–16) at speed 8 for 0.4 s,
        /// with no slash and no sound. IDLE is reached about 0.6 s after the start.
        /// </summary>
        protected IEnumerator SkillMagic50021(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.2f);

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.1f);
            // Set after at002_2 starts, so speed 8 covers only the second range.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
            yield return new WaitForSeconds(0.4f);
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Obj, 0);

            yield break;
        }

        /// <summary>
        /// Same effect, sound and 3f flash as SkillHit50019, with the scale call made after the
        /// flash instead of before the sound.
        /// </summary>
        protected IEnumerator SkillHit50021(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310u, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0.0f);
            // Scales the effect from half size to full size with the arguments 5 and 0, as in
            // 50018 and 50019.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        #endregion
    }
}
