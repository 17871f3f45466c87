/*
 * Stages the battle visuals for skills 503 to 510 as Unity coroutines. Each skill has up to three
 * methods with matching parameters: Cast, Magic and Hit. The Cast methods here only yield once.
 * Each Magic method poses the attacker, spawns numbered effect objects relative to the attacker or
 * to hitPosition, plays sounds, and paces itself with WaitForSeconds before returning the attacker
 * to the looping idle animation. Hit methods that have bodies spawn effects on the defender and
 * flash it. The methods keep no shared fields; everything is reached through the passed objects
 * and the static Script_Functions helpers.
 */
using UnityEngine;
using System.Collections;

using Oblefen.GameData;

using Solleren.Characters;


namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Yields null once and ends, so a coroutine driving it finishes after a single frame with
        /// no visible effect; every other Cast method in this class has this same one-line body.
        /// </summary>
        protected IEnumerator SkillCast503(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) { yield return null; }

        /// <summary>
        /// Timeline: the effects and the defender flash start at 0 s, the sound plays at 0.1 s, and
        /// idle resumes at 1.0 s (0.1 + 0.9), followed by one more frame.
        /// </summary>
        protected IEnumerator SkillMagic503(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 240);
            // This effect is placed at the world hitPosition, while the one below is positioned
            // relative to the attacker's view object.
            GameObject bgEffect = Script_Functions.objCreateObject(objMehaviour.transform, 700507, hitPosition);
            Script_Functions.objTranslateTo(bgEffect, Vector3.up * -1);
            Script_Functions.objTranslateTo(bgEffect, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(bgEffect, 60);
            GameObject effect = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700508, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(effect, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(effect, 60);

            // Runs before the first wait, so the defender's flash starts in the same frame as the
            // effect spawns rather than at the sound cue.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.4f, 0.5F);

            // The 0.1 s blend matches the first wait, so the sound below starts once this pose has
            // blended in.
            Script_Functions.objSetAnimation(Attacker, "w06at00004", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(effect, "cg046", 1F);
            yield return new WaitForSeconds(0.9f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            // The trailing yield keeps the coroutine alive one frame after idle is set; the caller
            // only sees it finish after that frame.
            yield return null;
        }

        protected IEnumerator SkillHit503(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex) { yield return null; }

		#region 토네이도 스킬
        protected IEnumerator SkillCast504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) { yield return null; }

        protected IEnumerator SkillMagic504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 180);
            // Idle is forced with a zero blend because the real character is hidden a few lines
            // down, and the clone made next copies it in that state.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0);

            // Scale stands in for the attacker during the rise; its starting world position is
            // saved next as the reference for measuring how far it travels.
            GameObject Scale = Script_Functions.CloneObject(objMehaviour.transform, Attacker);

            Vector3 PositionOffset = Scale.transform.position;

            Script_Functions.objPlaySoundEffect(Scale, "cg040", 1F);

            Script_Functions.objSetScaleFade(objMehaviour, Scale, Vector3.one, new Vector3(0, 8, 0), 10, 0);
            Attacker.prefabobject.SetActive(false);

            yield return new WaitForSeconds(0.16667f);
            // The rise begins only after the 0.16667 s wait, so the scale change has already
            // started when movement starts.
            Script_Functions.objSetMoveDir(null, null, Scale, Vector3.up, 20);
            Script_Functions.objEarthQuake(0.03f, new Vector2(0.0f, 0.03f), new Vector2(0.0f, 16.666668f) * 2.0f * (float)System.Math.PI);

            GameObject Effect0 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700517, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Effect0, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Effect0, 30);
            GameObject Effect1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700518, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Effect1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Effect1, 30);

            foreach(Renderer r in Scale.GetComponentsInChildren<Renderer>(true)){
                r.enabled = false;
            }

            // Waits frame by frame while the attacker's position equals the clone's saved start.
            // Vector3.Equals compares components exactly, with no tolerance, so any change ends
            // the loop, and the coroutine stays here for as long as the values match exactly.
            while(Attacker.GetPosition().Equals(PositionOffset)){
                yield return new WaitForEndOfFrame();
            }
            // Turns the saved start into the clone's displacement. For example, a start of (1, 0,
            // 2) and a current position of (1, 3.5, 2) give (0, 3.5, 0).
            PositionOffset = Scale.transform.position - PositionOffset;

            // x and z are offset from the attacker's current position, but y uses the displacement
            // alone. With the attacker at (4, 0, 5) and a displacement of (0, 3.5, 0), the piece
            // spawns at (4, 3.5, 5).
            GameObject TopTopPiece = Script_Functions.CloneObject(objMehaviour.transform, Attacker, new Vector3(Attacker.GetPosition().x +  PositionOffset.x, PositionOffset.y,  Attacker.GetPosition().z + PositionOffset.z ));
            Script_Functions.objSetScaleFade(objMehaviour, TopTopPiece, new Vector3(0, 8, 0), Vector3.one, 40, 0);
            Script_Functions.objSetMoveDir(null, null, TopTopPiece, Vector3.down, 35);
            Script_Functions.objEarthQuake(0.03f, new Vector2(0.0f, 0.03f), new Vector2(0.0f, 16.666668f) * 2.0f * (float)System.Math.PI);

            Script_Functions.objSetLife(Scale, 0);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(TopTopPiece, "cg041", 1F);

            // Checks once per frame and stops when the falling piece reaches y ≤ 0, or earlier if
            // its local y scale has gone negative. Either condition ends the wait, so a piece that
            // never descends still leaves through the scale check.
            while(TopTopPiece.transform.position.y > 0f){
                if(TopTopPiece.transform.localScale.y < 0){
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            Script_Functions.objSetLife(TopTopPiece, 0);

            // The character becomes visible again only after the falling piece's life has been set
            // to 0, so the original and the copy never show together.
            Attacker.prefabobject.SetActive(true);

            // These landing effects are pushed along Vector3.forward, the opposite direction from
            // the back offsets used for the earlier effects.
            GameObject Effect3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700520, Attacker.NPCObjectView.gameObject, new Vector3(-0.1f, -1.10f, 0f), false);
            Script_Functions.objTranslateTo(Effect3, Camera.mainCamera.gameObject, Vector3.forward * 5);
            GameObject Effect4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700519, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(Effect4, Camera.mainCamera.gameObject, Vector3.forward * 5);


            yield return new WaitForSeconds(0.3f);

            // Unlike the other Magic methods, this one returns to idle with a 0.2 s blend and ends
            // without a trailing yield.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }

        protected IEnumerator SkillHit504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex) { yield return null; }
		#endregion

		#region 콰지모도 스킬
        protected IEnumerator SkillCast505(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) { yield return null; }

        protected IEnumerator SkillMagic505(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 180);
            GameObject bgEffect = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700509, Attacker.NPCObjectView.gameObject, new Vector3(0, -1, 0), false);
            Script_Functions.objTranslateTo(bgEffect, Camera.mainCamera.gameObject, Vector3.back * 5);

            // The flash uses 0.3 and 0.4 here, compared with 0.4 and 0.5 in skill 503; all other
            // arguments are the same.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.3f, 0.4F);

            Script_Functions.objPlaySoundEffect(bgEffect, "cg063", 1F);

            // Blends in over 0.3 s and holds for a full second before idle, which gives a total of
            // 1 s for this skill.
            Script_Functions.objSetAnimation(Attacker, "w06at00003", WrapMode.ClampForever, 0.3f);
            yield return new WaitForSeconds(1);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            yield return null;
        }

        protected IEnumerator SkillHit505(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex) { yield return null; }
		#endregion

		#region Magic Touch

        protected IEnumerator SkillCast506(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) { yield return null; }

        protected IEnumerator SkillMagic506(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 240);

            // The first pose, followed by the same sound twice: at 0 s and at 0.6 s.
            Script_Functions.objSetAnimation(Attacker, "w02at00008", WrapMode.ClampForever);

            GameObject bgEffect1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700510, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(bgEffect1, Camera.mainCamera.gameObject, Vector3.forward * 5);

            Script_Functions.objPlaySoundEffect(bgEffect1, "cg044", 1F);

            yield return new WaitForSeconds(0.6f);
            Script_Functions.objPlaySoundEffect(bgEffect1, "cg044", 1F);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetAnimation(Attacker, "w06at00002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_1", 0, 6);
            Script_Functions.objSetAnimation(Attacker, "w06at00002_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // The second slice starts at 1.3 s (0.6 + 0.1 + 0.6), and the impact effects below
            // spawn in the same frame.
            yield return new WaitForSeconds(0.6f);

            Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_2", 7, 10);
            Script_Functions.objSetAnimation(Attacker, "w06at00002_2", WrapMode.ClampForever, 0.2f);

            GameObject bgEffect3 = Script_Functions.objCreateObject(objMehaviour.transform, 700512, hitPosition);
            Script_Functions.objTranslateTo(bgEffect3, Camera.mainCamera.gameObject, Vector3.forward * 5);
            // Fades with the values 255 to 0 over 30 and 200; skill 507 uses the same call with 20
            // and 40, and skill 508 with 20 and 30.
            Script_Functions.objSetMixerFadeOut(objMehaviour, bgEffect3, 255, 0, 30, 200);
            Script_Functions.objPlaySoundEffect(bgEffect3, "cg005", 1F);

            GameObject bgEffect4 = Script_Functions.objCreateObject(objMehaviour.transform, 700513, hitPosition);
            // Moved by Vector3.up × -1 before the camera-relative move, in the same order as the
            // background effect of skill 503.
            Script_Functions.objTranslateTo(bgEffect4, Vector3.up * -1);
            Script_Functions.objTranslateTo(bgEffect4, Camera.mainCamera.gameObject, Vector3.back * 5);
            GameObject bgEffect2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700511, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objTranslateTo(bgEffect2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            // Sets the speed on this effect object only, not on the attacker.
            Script_Functions.objSetAnimaSpeed(bgEffect2, 15);

            // Idle resumes at 2.2 s (1.3 + 0.9).
            yield return new WaitForSeconds(0.9f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            yield return null;
        }

        /// <summary>
        /// Both impact effects are anchored 1 unit below the defender's view object, and the flash
        /// is triggered in the same frame without any wait.
        /// </summary>
        protected IEnumerator SkillHit506(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject bgEffect3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700514, Defender.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
            Script_Functions.objTranslateTo(bgEffect3, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objPlaySoundEffect(bgEffect3, "cg027", 1F);

            GameObject bgEffect2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700515, Defender.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f), false);
            Script_Functions.objTranslateTo(bgEffect2, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);

            yield return null;
        }
		#endregion

		#region Bomb In The Hand

        protected IEnumerator SkillCast507(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {yield return null;}

        protected IEnumerator SkillMagic507(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 180);

            // The three effects share hitPosition, nudged by (0, 0.4, 0), (0, 0, 0) and (-0.05, 0,
            // 0), and receive identical fade arguments, so they fade together.
            GameObject bgEffect0 = Script_Functions.objCreateObject(objMehaviour.transform, 700521, hitPosition + new Vector3(0, 0.4f, 0));
            Script_Functions.objTranslateTo(bgEffect0, Camera.mainCamera.gameObject, Vector3.back * 5);
            // Here the camera-relative move comes before the vertical one, the reverse of the
            // order used in skills 503 and 506.
            Script_Functions.objTranslateTo(bgEffect0, Vector3.up * -0.5f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, bgEffect0, 255, 0, 20, 40);
            GameObject bgEffect1 = Script_Functions.objCreateObject(objMehaviour.transform, 700522, hitPosition);
            Script_Functions.objTranslateTo(bgEffect1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objTranslateTo(bgEffect1, Vector3.up * -1);
            Script_Functions.objSetMixerFadeOut(objMehaviour, bgEffect1, 255, 0, 20, 40);
            GameObject bgEffect2 = Script_Functions.objCreateObject(objMehaviour.transform, 700523, hitPosition + new Vector3(-0.05f, 0, 0));
            Script_Functions.objTranslateTo(bgEffect2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objTranslateTo(bgEffect2, Vector3.up * -1);
            Script_Functions.objSetMixerFadeOut(objMehaviour, bgEffect2, 255, 0, 20, 40);

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.1f);

            // Two sounds are played on the attacker in the same frame, so they overlap rather than
            // play in sequence.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000", 1F);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg024", 1F);

            // The whole skill lasts 0.5 s before idle.
            yield return new WaitForSeconds(0.5f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            yield return null;
        }

        protected IEnumerator SkillHit507(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Placed 1.2 units below the defender's view object, with the flash in the same frame.
            GameObject bgEffect1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700524, Defender.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0f), false);
            Script_Functions.objTranslateTo(bgEffect1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objAddChild(bgEffect1, Attacker.NPCObjectView.gameObject, 3);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);

            yield return null;
        }
		#endregion
		#region 매지컬 큐어

        protected IEnumerator SkillCast508(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {yield return null;}

        protected IEnumerator SkillMagic508(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 240);

            // Starts the base clip and slices range 0 to 6 from it, using the same pattern as
            // skill 506 but with a 0.15 s blend.
            Script_Functions.objSetAnimation(Attacker, "w06at00002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_1", 0, 6);
            Script_Functions.objSetAnimation(Attacker, "w06at00002_1", WrapMode.ClampForever, 0.15f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg044", 1f);

            // Both effects fade with the arguments 255, 0, 20, 30, and both have a life value of
            // 60.
            GameObject Effect1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700528, Attacker.NPCObjectView.gameObject, new Vector3(0, -0.8f, 0), false);
            Script_Functions.objTranslateTo(Effect1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Effect1, 60);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Effect1, 255, 0, 20, 30);
            GameObject Effect2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700529, Attacker.NPCObjectView.gameObject, new Vector3(-0.10f, -1.80f, 0), false);
            Script_Functions.objTranslateTo(Effect2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Effect2, 60);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Effect2, 255, 0, 20, 30);

            // The second slice begins at 0.4 s.
            yield return new WaitForSeconds(0.4f);

            // The base clip is restarted before slicing range 7 to 10; skill 506 adds its second
            // slice without this restart.
            Script_Functions.objSetAnimation(Attacker, "w06at00002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w06at00002", "w06at00002_2", 7, 10);
            Script_Functions.objSetAnimation(Attacker, "w06at00002_2", WrapMode.ClampForever, 0.10f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg024", 1F);

            // Idle comes at 1.4 s (0.4 + 1).
            yield return new WaitForSeconds(1);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            yield return null;
        }

        /// <summary>
        /// Each of the three effects is spawned at a different height under the defender and passed
        /// to objAddChild with the defender's view object and 3.
        /// </summary>
        protected IEnumerator SkillHit508(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Effect3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700525, Defender.NPCObjectView.gameObject, new Vector3(-0.1f, -0.5f, 0f),false);
            Script_Functions.objTranslateTo(Effect3, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetLife(Effect3, 60);
            Script_Functions.objAddChild(Effect3, Defender.NPCObjectView.gameObject, 3);
            GameObject Effect4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700526, Defender.NPCObjectView.gameObject, new Vector3(0f, -1.5f, 0f), false);
            Script_Functions.objTranslateTo(Effect4, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Effect4, 60);
            Script_Functions.objAddChild(Effect4, Defender.NPCObjectView.gameObject, 3);

            GameObject Effect5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700527, Defender.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0f), false);
            // Offset by back × 2 instead of the × 5 used for the other effects in this method.
            Script_Functions.objTranslateTo(Effect5, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetLife(Effect5, 60);
            Script_Functions.objAddChild(Effect5, Defender.NPCObjectView.gameObject, 3);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);

            yield return null;
        }
		#endregion

		#region Hypno Bubble

        protected IEnumerator SkillCast509(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) { yield return null; }

        /// <summary>
        /// Timeline: the pose, effect and flash start at 0 s, the sound plays at 0.1 s, and idle
        /// resumes at 0.5 s.
        /// </summary>
        protected IEnumerator SkillMagic509(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Delter = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Delter, 180);

            Script_Functions.objSetAnimation(Attacker, "w06at00005", WrapMode.ClampForever, 0.1f);
            
            GameObject Effect1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700530, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objTranslateTo(Effect1, Camera.mainCamera.gameObject, Vector3.forward * 5);

            // The flash uses the extra pair 0.5 and 0.3, while the Hit methods pass only 0.2 after
            // the shared leading arguments.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.5f, 0.3f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg026", 1F);
            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            yield return null;
        }

        /// <summary>
        /// A single effect is offset (0.2, -1, 0) from the defender and registered with objAddChild
        /// on the defender, followed by the usual flash.
        /// </summary>
        protected IEnumerator SkillHit509(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Effect2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700531, Defender.NPCObjectView.gameObject, new Vector3(0.2f, -1f, 0f), false);
            Script_Functions.objTranslateTo(Effect2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objAddChild(Effect2, Defender.NPCObjectView.gameObject, 3);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
            yield return null;
        }
		#endregion
		#region 캐네인 스킬
        /// <summary>
        /// Only the Cast method exists for skill 510, and it yields once like the others.
        /// </summary>
        protected IEnumerator SkillCast510(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) { yield return null; }
		#endregion
    }
}
