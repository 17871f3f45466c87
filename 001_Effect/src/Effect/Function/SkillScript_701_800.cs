/*
 * Coroutine bodies for skills numbered 705 to 714, in Cast, Magic and Hit forms that share the
 * same attacker, defender and magic-data parameters. Each is an IEnumerator that drives
 * Script_Functions calls on the attacker, on spawned objects and against the main camera, pausing
 * with WaitForSeconds or single-frame yields between stages. Several Magic bodies call
 * objSetWeaponDisplay(false) and objSetConstDisplay(true) at the start and reverse both at the
 * end, so a coroutine stopped midway leaves the swapped pair in place. Skill 714 spans two steps:
 * SkillCast714 sets the attacker's animation speed to 0, and SkillMagic714 opens with
 * objResetAnimationSpeed on the same object.
 */
using System.Collections;
using System.Collections.Generic;

using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using UnityEngine;

namespace Effect.Function {
  public partial class SkillScript {
    /// <summary>
    /// Runs for 0.15 + 0.5 + 0.1 = 0.75 seconds of waits in total; skills 706, 707 and 708 repeat
    /// this body exactly and differ only in the id passed to objCreateObjectRelative, so a timing
    /// change here must be copied to all four to keep them alike.
    /// </summary>
    protected IEnumerator SkillMagic705(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData) //爪狱 暴狱 Y 
    #region  爪狱 暴狱 Y
    {
      // Display state is flipped here and flipped back on the last two lines in reverse order, so
      // any early exit added between them must restore both calls.
      Script_Functions.objSetWeaponDisplay(Attacker, false);
      Script_Functions.objSetConstDisplay(Attacker, true);

      // The empty object is created under the shell's transform and given 180 through objSetLife;
      // nothing later in this method refers to it again.
      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        Script_Functions.objSetLife(Obj, 180);

      // The 0.15f passed here matches the 0.15-second wait after it, so the spawn on the next step
      // happens once that span has elapsed.
      Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
      yield return new WaitForSeconds(0.15f);

      // Placed relative to the attacker's view object with a -2.7 offset on y, then moved with
      // objTranslateTo by Vector3.back * 5 relative to the main camera, and only after that handed
      // to objAddChild with the defender's view object and 3.
      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700705, Attacker.NPCObjectView.gameObject, new Vector3(0f, -2.7f, 0f), false);
      Script_Functions.objSetAnimaSpeed(Obj1, 40);
      Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
      Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); //起葬

      // The half-second pause leaves the spawned object playing before the attacker is switched
      // back to the looping idle animation.
      yield return new WaitForSeconds(0.5f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
      yield return new WaitForSeconds(0.1f);

      // Undoes the two display calls at the top in reverse order; the 0.1-second wait before it
      // gives the idle blend of 0.2f a head start.
      Script_Functions.objSetConstDisplay(Attacker, false);
      Script_Functions.objSetWeaponDisplay(Attacker, true);
    }
    #endregion

    /// <summary>
    /// Yields null once and returns, so a caller running it as a coroutine sees it finish on the
    /// following frame; every other Hit body here and every Cast body except 714 does the same.
    /// </summary>
    protected IEnumerator SkillHit705(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }
    #region 폿힢랧

    protected IEnumerator SkillCast706(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Identical to SkillMagic705 except that 700706 is passed to objCreateObjectRelative.
    /// </summary>
    protected IEnumerator SkillMagic706(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      Script_Functions.objSetWeaponDisplay(Attacker, false);
      Script_Functions.objSetConstDisplay(Attacker, true);

      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
      Script_Functions.objSetLife(Obj, 180);

      Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
      yield return new WaitForSeconds(0.15f);

      // Same offset, animation speed of 40, camera translation and defender attachment as in
      // SkillMagic705.
      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700706, Attacker.NPCObjectView.gameObject, new Vector3(0f, -2.7f, 0f), false);
      Script_Functions.objSetAnimaSpeed(Obj1, 40);
      Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
      Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); //起葬

      yield return new WaitForSeconds(0.5f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
      yield return new WaitForSeconds(0.1f);

      Script_Functions.objSetConstDisplay(Attacker, false);
      Script_Functions.objSetWeaponDisplay(Attacker, true);
    }

    protected IEnumerator SkillHit706(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }
    #endregion
    #region 梍잤

    protected IEnumerator SkillCast707(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Identical to SkillMagic705 except that 700707 is passed to objCreateObjectRelative.
    /// </summary>
    protected IEnumerator SkillMagic707(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      Script_Functions.objSetWeaponDisplay(Attacker, false);
      Script_Functions.objSetConstDisplay(Attacker, true);

      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
      Script_Functions.objSetLife(Obj, 180);

      Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
      yield return new WaitForSeconds(0.15f);

      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700707, Attacker.NPCObjectView.gameObject, new Vector3(0f, -2.7f, 0f), false);
      Script_Functions.objSetAnimaSpeed(Obj1, 40);
      Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
      Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); //起葬

      yield return new WaitForSeconds(0.5f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
      yield return new WaitForSeconds(0.1f);

      Script_Functions.objSetConstDisplay(Attacker, false);
      Script_Functions.objSetWeaponDisplay(Attacker, true);
    }

    protected IEnumerator SkillHit707(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }
    #endregion
    #region 廚자

    protected IEnumerator SkillCast708(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Identical to SkillMagic705 except that 700708 is passed to objCreateObjectRelative.
    /// </summary>
    protected IEnumerator SkillMagic708(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      Script_Functions.objSetWeaponDisplay(Attacker, false);
      Script_Functions.objSetConstDisplay(Attacker, true);

      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
      Script_Functions.objSetLife(Obj, 180);

      Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
      yield return new WaitForSeconds(0.15f);

      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700708, Attacker.NPCObjectView.gameObject, new Vector3(0f, -2.7f, 0f), false);
      Script_Functions.objSetAnimaSpeed(Obj1, 40);
      Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
      Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); //起葬

      yield return new WaitForSeconds(0.5f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
      yield return new WaitForSeconds(0.1f);

      Script_Functions.objSetConstDisplay(Attacker, false);
      Script_Functions.objSetWeaponDisplay(Attacker, true);
    }

    protected IEnumerator SkillHit708(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }
    #endregion
    #region 梍삶

    protected IEnumerator SkillCast709(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Skills 709 and 710 have Magic bodies that only yield once, like their Cast and Hit bodies.
    /// </summary>
    protected IEnumerator SkillMagic709(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    protected IEnumerator SkillHit709(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }
    #endregion
    protected IEnumerator SkillCast710(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    protected IEnumerator SkillMagic710(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    protected IEnumerator SkillHit710(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }
    protected IEnumerator SkillCast711(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Unlike 705 to 708, this body leaves weapon and Const display untouched and ends right after
    /// starting the idle animation, with 0.1 + 0.4 + 0.1 = 0.6 seconds of waits in total.
    /// </summary>
    protected IEnumerator SkillMagic711(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData) //매列죱오 Y
    #region 폫梍죱오 Y

    {

      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
      Script_Functions.objSetLife(Obj, 180);

      // The base animation is started first and a second clip named with a _1 suffix is then built
      // from it through objAddClipAnim with 0, 4 and false, and played at once with the 0.15f
      // argument, so the clip must be added before this second objSetAnimation call names it.
      Script_Functions.objSetAnimation(Attacker, "w03at00001", WrapMode.ClampForever);
      Script_Functions.objAddClipAnim(Attacker, "w03at00001", "w03at00001_1", 0, 4, false);
      Script_Functions.objSetAnimation(Attacker, "w03at00001_1", WrapMode.ClampForever, 0.15f);

      yield return new WaitForSeconds(0.1f);
      // The id 700713 does not match the skill number; the second spawn below uses 700712.
      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700713, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.6f), false);
      Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 1.8f, 1.8f));
      Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
      Script_Functions.objSetAnimaSpeed(Obj1, 30);
      // Scale starts at 1.8 on all axes, as set two lines above, and objSetScaleFade is given the
      // same 1.8 start and a 1.0 end, so the object shrinks back to unit size over the 10 and 20
      // arguments.
      Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(1.8f, 1.8f, 1.8f), new Vector3(1f, 1f, 1f), 10, 20);

      yield return new WaitForSeconds(0.4f);

      // The second object uses an x scale of 1.3 against 1.8 on the other axes, sits 0.1 further
      // back on z than the first, and is translated by 4 rather than 5 toward the camera.
      GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700712, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.7f), false);
      Script_Functions.objSetScale(Obj2, new Vector3(1.3f, 1.8f, 1.8f));
      Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 4f);
      // objSetMixerFadeOut is given 255 to 0 with 20 and 20; only this second object is attached
      // to the defender on the next line.
      Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 20);
      Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3); //起葬

      yield return new WaitForSeconds(0.1f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

    }
    #endregion

    protected IEnumerator SkillHit711(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }

    protected IEnumerator SkillCast712(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Mirrors its spawns by the attacker's facing and runs 0.1 + 0.2 + 0.5 + 0.1 = 0.9 seconds of
    /// waits.
    /// </summary>
    protected IEnumerator SkillMagic712(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData) //뷝턷풟 Y
    #region 뷝턷풟 Y
    {
      // angleEx is +1 only when objGetAngleEx returns exactly 90 and -1 for any other value, since
      // the == test on a float admits no tolerance; the multiply-by-one branch leaves it at 1.
      float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
      float angleEx = 1f;
      if (Angle == 90f)
        angleEx *= 1f;
      else
        angleEx *= -1f;

      Script_Functions.objSetWeaponDisplay(Attacker, false);
      Script_Functions.objSetConstDisplay(Attacker, true);

      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
      Script_Functions.objSetLife(Obj, 180);

      Script_Functions.objSetAnimation(Attacker, "w02at00010", WrapMode.ClampForever, 0.15f);
      yield return new WaitForSeconds(0.1f);

      // With Angle 90 this spawns at (0.15, -3, 0) with scale (1, 1, 1); otherwise at (-0.15, -3,
      // 0) with scale (-1, 1, 1), mirroring the object on x.
      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700711, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.15f, -3f, 0f), false);
      Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 1f, 1f, 1f));
      Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 20);

      yield return new WaitForSeconds(0.2f);

      // Positioned relative to Obj1 instead of the attacker, so it inherits Obj1's placement; its
      // x offset of angleEx * -0.4 puts it on the opposite side from Obj1's own offset.
      GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700213, Obj1, new Vector3(angleEx * -0.4f, -0.55f, 0f), false);
      Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 1f, 1f, 1f));
      Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);

      yield return new WaitForSeconds(0.5f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
      yield return new WaitForSeconds(0.1f);

      Script_Functions.objSetConstDisplay(Attacker, false);
      Script_Functions.objSetWeaponDisplay(Attacker, true);
    }
    #endregion

    protected IEnumerator SkillHit712(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }

    protected IEnumerator SkillCast713(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
      yield return null;
    }

    /// <summary>
    /// Plays the attacker animation named "mf", spawns one object on the defender after 0.2
    /// seconds, and returns to idle 0.5 seconds later; weapon display is not changed.
    /// </summary>
    protected IEnumerator SkillMagic713(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData) //偰캘 Y
    #region  偰캘 Y
    {
      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
      Script_Functions.objSetLife(Obj, 180);

      Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever, 0.15f);
      yield return new WaitForSeconds(0.2f);

      // The returned object is discarded, so no scale, fade or camera translation is applied to it
      // afterwards.
      Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700108, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -1.2f), false);

      yield return new WaitForSeconds(0.5f);

      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
    }
    #endregion

    protected IEnumerator SkillHit713(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
      yield return null;
    }

    /// <summary>
    /// Unlike the other Cast bodies, this one does work: it freezes the attacker, spawns two
    /// mirrored objects and removes its empty object after 0.3 seconds.
    /// </summary>
    protected IEnumerator SkillCast714(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData) //苞 Y
    #region 苞 Y

    {
      // Same facing rule as SkillMagic712: angleEx is +1 only for an angle of exactly 90, else -1.
      float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
      float angleEx = 1f;
      if (Angle == 90f)
        angleEx *= 1f;
      else
        angleEx *= -1f;

      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

      // Setting the animation and then an animation speed of 0 on the attacker's view object holds
      // the pose; the speed stays at 0 until SkillMagic714 calls objResetAnimationSpeed.
      Script_Functions.objSetAnimation(Attacker, "w03at00007", WrapMode.ClampForever, 0.02f);
      Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

      // For angleEx = 1 this sits at (0.6, -0.8, 0) scaled (2.5, 2.5, 2.5); for -1 both the x
      // offset and the x scale flip sign. Obj3 below uses 0.7 on x and is translated by 5 rather
      // than 6.
      GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701833, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.6f, -0.8f, 0f), false);
      Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));

      Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 6f);
      Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 50);
      // The int 2 converts to the float 2f, giving a red channel above 1 with green and blue at 0.
      Script_Functions.objSetColor(Obj1, new Color(2, 0f, 0f));

      GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700714, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.7f, -0.8f, 0f), false);
      Script_Functions.objSetScale(Obj3, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
      Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5f);

      yield return new WaitForSeconds(0.3f);

      // Passing 0 to objSetLife closes out the empty object created at the start, once the
      // 0.3-second wait has passed.
      Script_Functions.objSetLife(Obj, 0);
    }
    #endregion

    /// <summary>
    /// Spawns trailing effects and attacker clones every 0.04 seconds of game time for as long as
    /// the attacker is auto-moving with a nonzero m_nAnim, then restores attributes, detaches the
    /// slash and returns to idle.
    /// </summary>
    protected IEnumerator SkillMagic714(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData) //초유 Y
    #region 초유 Y

    {
      GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

      // Reverses the zero animation speed left by SkillCast714; without it the attacker stays
      // frozen through the dash.
      Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);


      // The material is loaded with 790030 given both as a number and as a string, and handed to
      // objAddSwordSlash on the right-hand tag with Vector3.down.
      Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790030");
      GameObject TempObj01 = Script_Functions.objAddSwordSlash(
          Attacker, MODELTAGINDEX_PC.TAGRHAND,
          1.0f, 1.0f, 1.0f, true, 0, useMaterial, Vector3.down);

      // Called with 8 and 0 here and again with 0 and 8 after the loop, so the two calls bracket
      // the whole dash.
      Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0); //埼蛉

      // The first loop waits up to 0.2 seconds of gameMainTotalTime for auto-move to begin; if it
      // never begins, the second loop's condition fails at once and no trail is spawned.
      float time = GData.gameMainTotalTime;
      while (!Attacker.IsAutoMove() && GData.gameMainTotalTime < time + 0.2f)
        yield return null;
      // time is not reset between loops, so the 0.04 ticks count from the start of the first wait.
      // Example: if auto-move starts 0.1 seconds after time was read, the check spawns at the
      // T+0.04 mark, advances time, spawns again at T+0.08 in the same frame, then yields because
      // T+0.12 has not been reached.
      while (Attacker.IsAutoMove() && Attacker.m_nAnim != 0)
      {
        if (GData.gameMainTotalTime < time + 0.04f)
          yield return null;
        else
        {
          // Advancing time by a fixed 0.04 instead of resetting it to the current time means a
          // long frame yields a burst of catch-up spawns without any yield between them.
          time += 0.04f;

          Vector3 pos;
          // A negative x scale on the attacker's view puts the spawn 0.6 to the left, and any
          // other value, zero included, puts it 0.6 to the right; both add 0.4 upward.
          if (Attacker.NPCObjectView.gameObject.transform.localScale.x < 0f)
            pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.left * 0.6f;
          else
            pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.right * 0.6f;

          GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);
          GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700715, pos);
          // Obj1's x scale is 2 only for a strictly positive attacker scale, so a scale of exactly
          // 0 gives the right-hand position above but the -2 mirrored scale here. Obj3 keeps its
          // default scale.
          if (Attacker.NPCObjectView.gameObject.transform.localScale.x > 0f)
            Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
          else
            Script_Functions.objSetScale(Obj1, new Vector3(-2f, 2f, 2f));
          Script_Functions.objSetAnimaSpeed(Obj1, 30);
          Script_Functions.objSetAnimaSpeed(Obj3, 30);
          Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
          // Obj3 is translated by 8 toward the camera against 5 for Obj1, and both get an
          // animation speed of 30.
          Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 8f);


          // A fresh clone of the attacker is made on every tick, so the number of clones equals
          // the number of 0.04-second ticks during the dash.
          GameObject Obj2 = Script_Functions.CloneObject(objMehaviour.transform, Attacker);

          //랭썩줕읭鮫
          Script_Functions.objSetShader(Obj2, "FY/DiffuseAlphaBlend");
          // Level 128 matches the start value given to objSetMixerFadeOut below, so the fade runs
          // from the level just set down to 0.
          Script_Functions.objSetMixerLevel(Obj2, 128);
          Script_Functions.objSetColor(Obj2, new Color(2f, 2f, 6f));
          Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 128, 0, 20, 15);
        }
      }

      //샧檎줨鮫
      Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);
      // The slash stays attached for 0.3 seconds after the dash loop ends before objDetach is
      // called on it.
      yield return new WaitForSeconds(0.3f);
      Script_Functions.objDetach(TempObj01);

      // The empty object created at the start is passed 0 through objSetLife only after the idle
      // animation is set, as the final step.
      Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
      Script_Functions.objSetLife(Obj, 0);

    }

    #endregion
  }
}
