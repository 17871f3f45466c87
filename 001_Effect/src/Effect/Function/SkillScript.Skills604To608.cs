/*
 * Coroutines that play the attacker animation, sounds, weapon swap and particle effects for skills
 * 604 to 608, all run on the SkillShell passed in as objMehaviour. Every skill has a magic step on
 * the attacker and a hit step on the defender, and 605 to 608 also have a cast step. Most magic
 * steps follow one pattern: read the attacker's angle through objGetAngleEx and turn it into a
 * sign that mirrors x offsets and scales, hide the normal weapon while an attached copy is shown,
 * play numbered pieces of one clip between timed waits, then restore the weapon and return to a
 * looping idle. Hit steps look up the defender's hurt tag, spawn effects at or relative to the
 * defender, and in 604 and 605 flash its colour. Skills 606 and 607 instead spawn an effect and a
 * tinted clone of the attacker every 0.04 seconds of game time while the attacker moves
 * automatically. Because these are coroutines, the restore steps at the end of a magic method run
 * only if the coroutine is allowed to finish.
 */
using Solleren;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;
using System;
using System.Collections;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{
        //剑客 亢金龙
        protected IEnumerator SkillMagic604(SkillShell objMehaviour, 
            NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, 
            float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Attacker side of skill 604, spread over 1.4 seconds of waits (0.15 + 0.05 + 0.4 +
            // 0.1 + 0.1 + 0.1 + 0.2 + 0.3); spellObject is created under the shell transform and
            // given a life value of 180.
            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(spellObject, 180);

            // The weapon display is turned off and the const display on here, and the same two
            // calls are reversed near the end; if the coroutine is stopped before then, the
            // attacker keeps the swapped look.
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);

            // The avatar's weapon ids are attached to the right hand tag as a separate object,
            // given zero rotation and a quarter scale; it is destroyed at the end, after the
            // display flags are restored.
            GameObject constaObject = Script_Functions.objAttachToTag(Attacker, Attacker.AvatarRoot.GetWaponIds(), MODELTAGINDEX_PC.TAGRHAND);
            constaObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
            Script_Functions.objSetScale(constaObject, new Vector3(0.25f, 0.25f, 0.25f));

            // Setting the clip and then its speed to 0 holds the attacker on the clip's start for
            // the first 0.2 seconds; objResetAnimationSpeed below releases it just before the
            // numbered pieces of the clip start.
            Script_Functions.objSetAnimation(Attacker, "w07at00006", WrapMode.ClampForever, 0.02f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            yield return new WaitForSeconds(0.15f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd037", 1f, false);
            yield return new WaitForSeconds(0.05f);
            // The slash material is loaded with 790030 and "790033" and handed to objAddSwordSlash
            // on the right hand tag, pointing Vector3.down; the returned object is detached 0.9
            // seconds later (0.4 + 0.1 + 0.1 + 0.1 + 0.2).
            Material slashMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790033");
            GameObject SlashObject = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0.0f, 0.5f, true, 0, slashMaterial, Vector3.down);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // Each objAddClipAnim call names a piece of w07at00006 by two numbers and the next
            // line plays it; the pieces are 0 to 4, 5 to 6, 6 to 9 and 9 to 12, so the last three
            // share their edge numbers, and with ClampForever each holds its end until the next
            // replaces it.
            Script_Functions.objAddClipAnim(Attacker, "w07at00006", "w07at00006_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00006_1", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.4f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg014", 1f, false);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "w07at00006", "w07at00006_2", 5, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00006_2", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "w07at00006", "w07at00006_3", 6, 9, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00006_3", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.1f);	
            Script_Functions.objAddClipAnim(Attacker, "w07at00006", "w07at00006_4", 9, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00006_4", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);

            // The slash is detached first and the weapon swapped back only after a further 0.3
            // seconds.
            Script_Functions.objDetach(SlashObject);
            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);
            UnityEngine.Object.Destroy(constaObject);
            // Returns to the looping idle with no blend value, while the other magic methods here
            // pass 0.2 or 0.13.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }

        protected IEnumerator SkillHit604(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            _MAGICDATA_ pMagicData, int hitIndex)
        {
            // The angle is compared to exactly 90 with float equality, so any other value, even
            // one close to 90, takes the else branch; angleEx ends as 1 for 90 and -1 otherwise.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }
            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(spellObject, 180);

            Vector3 Position = Vector3.zero;
            // Avatars and other NPC types index model tags with different enums, so the hurt tag
            // lookup picks MODELTAGINDEX_PC or MODELTAGINDEX_NPC by the defender's type; Position
            // starts at Vector3.zero and is passed by ref.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // The first effect is created relative to the defender object at (0, 0, -0.3) and its
            // scale fades from 0.5 to 1 with the values 5 and 0.
            GameObject slashObject1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700310, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.3f), false);
            Script_Functions.objSetScaleFade(objMehaviour, slashObject1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5u, 0u);
            Script_Functions.objTranslateTo(slashObject1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(slashObject1, "hit001", 1f, false);

            // The second effect sits at x = angleEx * -0.7, giving -0.7 when the angle is 90 and
            // 0.7 otherwise, and its x scale -angleEx * 1.5 gives -1.5 and 1.5 in the same two
            // cases, mirroring it with the attacker's angle.
            GameObject slashObject2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700606, Defender.NPCObjectView.gameObject, new Vector3(angleEx * -0.7f, 0f, -0.3f), false);
            Script_Functions.objPlaySoundEffect(slashObject2, "cg033", 1f, false);
            Script_Functions.objTranslateTo(slashObject2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetScale(slashObject2, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
            

            //受击闪白4帧
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0f);

            // All hit effects are spawned in the first frame; this single yield ends the coroutine
            // one frame later.
            yield return null;
        }

        //战士 火蛟出洞
        protected IEnumerator SkillCast605(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The cast step yields once and ends with no other effect, and 606, 607 and 608 have
            // the same empty cast step.
            yield return null;
        }

        protected IEnumerator SkillMagic605(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Attacker side of skill 605, over 0.7 seconds of waits (0.075 + 0.125 + 0.2 + 0.1 +
            // 0.2), with the same hide, attach and restore pairing as 604.
            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(spellObject, 180);

            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);

            //卸掉武器，替换常驻武器
            GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, Attacker.AvatarRoot.GetWaponIds(), MODELTAGINDEX_PC.TAGRHAND);
            // The attached copy is turned 45 degrees on x and y, where 604 leaves it at zero
            // rotation.
            ObjAttachTo.transform.localRotation = Quaternion.Euler(new Vector3(45f, 45f, 0f));
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(0.25f, 0.25f, 0.25f));

            // The full w07at00007 clip is set before objAddClipAnim names its 0 to 4 piece, which
            // is then played with a 0.1 second blend.
            Script_Functions.objSetAnimation(Attacker, "w07at00007", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w07at00007", "w07at00007_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00007_1", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.075f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg051", 1f, false);
            yield return new WaitForSeconds(0.125f);

            //火刀漫天特效
            Material slashMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790033");
            // The slash direction is Vector3.right plus (0, -2, 0), that is (1, -2, 0); it stays
            // attached for 0.5 seconds (0.2 + 0.1 + 0.2) until objDetach.
            GameObject SlashObject = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0.5f, 1f, true, 0, slashMaterial, Vector3.right + new Vector3(0, -2f, 0));
            Script_Functions.objAddClipAnim(Attacker, "w07at00007", "w07at00007_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00007_2", WrapMode.ClampForever, 0.1f);
            yield return new WaitForSeconds(0.2f);
            

            //冲击波动画特效
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // With a base of -0.8, angleEx becomes -0.8 at exactly 90 degrees and 0.8 otherwise,
            // and it is the x offset of both the particle object and the sound object below.
            float angleEx = -0.8f;
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            // The particle and sound objects share that x offset but the particle sits at -1.2 on
            // z and scale 3.7, while the sound object sits at 0 on z and scale 3, and their
            // objTranslateTo vectors point opposite ways, Vector3.back * 5 and Vector3.forward *
            // 5.
            GameObject particleObject = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700601, Attacker.NPCObjectView.gameObject, new Vector3(angleEx, 0f, -1.2f), false);
            Script_Functions.objSetScale(particleObject, new Vector3(3.7f, 3.7f, 3.7f));
            Script_Functions.objTranslateTo(particleObject, Camera.mainCamera.gameObject, Vector3.back * 5f);

            //音效
            GameObject objSound = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700602, Attacker.NPCObjectView.gameObject, new Vector3(angleEx, 0f, 0f), false);
            Script_Functions.objSetScale(objSound, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objTranslateTo(objSound, Camera.mainCamera.gameObject, Vector3.forward * 5f);

            yield return new WaitForSeconds(0.1f);
            // Both sounds are played on objSound after a 0.1 second wait, so they start after the
            // objects are placed, not with them.
            Script_Functions.objPlaySoundEffect(objSound, "th005", 1f, false);
            Script_Functions.objPlaySoundEffect(objSound, "cg006", 1f, false);
            yield return new WaitForSeconds(0.2f);

            // Restore order: slash detached, display flags swapped back, then the attached copy
            // destroyed and idle started with a 0.2 blend.
            Script_Functions.objDetach(SlashObject);
            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);

            UnityEngine.Object.Destroy(ObjAttachTo);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }

        protected IEnumerator SkillHit605(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Hit step for 605: two effects at the defender's hurt point, then seven objFlashCos
            // calls, the first two in the same frame and the rest 0.1 seconds apart, so the
            // flashing spans 0.5 seconds.
            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(spellObject, 180);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            //大招受击
            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objTranslateTo(Obj, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(Obj, "hit000", 1f, false);

            GameObject hitObject = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position);
            Script_Functions.objSetScale(hitObject, new Vector3(1.5f, 1.5f, 1.5f));
            // hitObject gets its own life value of 30, against 180 for spellObject, and
            // objTranslateTo uses Vector3.back * 4 instead of 5.
            Script_Functions.objSetLife(hitObject, 30);
            Script_Functions.objTranslateTo(hitObject, Camera.mainCamera.gameObject, Vector3.back * 4f);
            // After the first white flash with 2, the flashes run white -0.5, white 3, cyan 3, and
            // then the same three again, each group member 0.1 seconds after the last.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0f);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0f);
            yield return null;
        }

        //弓手 雷坠无尽
        protected IEnumerator SkillCast606(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
           Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Empty cast step: one yield, then the coroutine ends.
            yield return null;
        }

        protected IEnumerator SkillMagic606(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

            // Attacker side of 606: spellObject gets no life value when created, only 0 at the end
            // after the movement loop.
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);

            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The first clip is frozen at speed 0 for 0.2 seconds while sht028 plays; then
            // w07at00001 is set, frozen again and put at normalized time 0.5, so the attacker
            // holds that point of the clip through the loop below.
            Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            Script_Functions.objPlaySoundEffect(spellObject, "sht028", 1f, false);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetAnimation(Attacker, "w07at00001", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "w07at00001", 0.5f);
            // objModifyAttrib gets 8 and 0 here and 0 and 8 after the loop, so whatever it changes
            // is set only for the span of the loops.
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8u, 0u);

            // time is read before the first wait and only ever advanced by 0.04; the first loop
            // waits up to 0.2 seconds for auto-move to begin, and if it never does the second loop
            // is skipped and the restore steps run at once.
            float time = GData.gameMainTotalTime;
            while (!Attacker.IsAutoMove() && GData.gameMainTotalTime < time + 0.2f)
            {
                yield return null;
            }
            // Only the else branch yields, so when game time has run more than 0.04 ahead of time
            // the if branch repeats in the same frame: if auto-move starts at time + 0.15, spawns
            // happen at time + 0.04, + 0.08 and + 0.12 before the yield, three at once. The loop
            // ends when auto-move stops or m_nAnim is 0.
            while (Attacker.IsAutoMove() && Attacker.m_nAnim != 0)
            {
                if (GData.gameMainTotalTime >= time + 0.04f)
                {
                    time += 0.04f;
                    Vector3 pos;
                    // The effect goes 0.4 up and 0.6 left when localScale.x is negative, right
                    // otherwise; an x scale of exactly 0 takes the right side here but the -2
                    // scale below, since the tests are < 0 and > 0.
                    if (Attacker.NPCObjectView.gameObject.transform.localScale.x < 0f)
                    {
                        pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.left * 0.6f;
                    }
                    else
                    {
                        pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.right * 0.6f;
                    }
                    GameObject originObject = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);

                    if (Attacker.NPCObjectView.gameObject.transform.localScale.x > 0f)
                    {
                        Script_Functions.objSetScale(originObject, new Vector3(2f, 2f, 2f));
                    }
                    else
                    {
                        Script_Functions.objSetScale(originObject, new Vector3(-2f, 2f, 2f));
                    }
                    // The effect is animated at speed 30 and moved by Vector3.back * 15 relative
                    // to the main camera.
                    Script_Functions.objSetAnimaSpeed(originObject, 30);
                    Script_Functions.objTranslateTo(originObject, Camera.mainCamera.gameObject, Vector3.back * 15f);

                    // Each pass clones the attacker, gives the clone the FY/DiffuseAlphaBlend
                    // shader and the tint (2, 2, 6), and starts a mixer fade from 128, the level
                    // just set, to 0 with 20 and 15 as the last values.
                    GameObject ObjAtk = Script_Functions.CloneObject(objMehaviour.transform, Attacker);
                    Script_Functions.objSetShader(ObjAtk, "FY/DiffuseAlphaBlend");
                    Script_Functions.objSetMixerLevel(ObjAtk, 128f);
                    Script_Functions.objSetColor(ObjAtk, new Color(2f, 2f, 6f));
                    Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAtk, 128, 0, 20, 15);
                }
                else
                {
                    yield return null;
                }
            }

            // Right after the loop the attrib pair is undone, the display flags swapped back, idle
            // started with a 0.13 blend and spellObject's life set to 0.
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0u, 8u);
            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
            Script_Functions.objSetLife(spellObject, 0);
        }

        protected IEnumerator SkillHit606(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            _MAGICDATA_ pMagicData, int hitIndex)
        {

            yield return null;
        }

        //术士 小范雷
        protected IEnumerator SkillCast607(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        protected IEnumerator SkillMagic607(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // angleEx is -1 at exactly 90 degrees and 1 otherwise, and is used only for the x
            // offsets of the two attached objects.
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

            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The clip w07at00001 is played as its 0 to 2 and 3 to 6 pieces 0.1 seconds apart; the
            // second is put at normalized time 0.5 as in 606, but its speed is not set to 0 here.
            Script_Functions.objSetAnimation(Attacker, "w07at00001", WrapMode.ClampForever, 0.02f);
            Script_Functions.objAddClipAnim(Attacker, "w07at00001", "w07at00001_1", 0, 2, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00001_1", WrapMode.ClampForever, 0.1f);

            Script_Functions.objPlaySoundEffect(spellObject, "sht029", 1f, false);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "w07at00001", "w07at00001_2", 3, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "w07at00001_2", 0.5f);
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8u, 0u);


            // Two copies of 700609 go on the right hand tag: the first scaled 0.6 and moved
            // (angleEx * 0.5, 0, 0.3), the second scaled 0.3 and moved (angleEx * 0.1, 0, -0.3),
            // so at 90 degrees their x shifts are -0.5 and -0.1.
            GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 700609u, MODELTAGINDEX_PC.TAGRHAND);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(0.6f, 0.6f, 0.6f));
            Script_Functions.objTranslateTo(ObjAttachTo, Camera.mainCamera.gameObject, new Vector3(angleEx * 0.5f, 0f, 0.3f));
            GameObject ObjTemp1 = Script_Functions.objAttachToTag(Attacker, 700609u, MODELTAGINDEX_PC.TAGRHAND);
            Script_Functions.objSetScale(ObjTemp1, new Vector3(0.3f, 0.3f, 0.3f));
            Script_Functions.objTranslateTo(ObjTemp1, Camera.mainCamera.gameObject, new Vector3(angleEx * 0.1f, 0f, -0.3f));

            // These wait and spawn loops match 606 step for step, including several spawns in one
            // frame when game time runs more than 0.04 ahead.
            float time = GData.gameMainTotalTime;
            while (!Attacker.IsAutoMove() && GData.gameMainTotalTime < time + 0.2f)
            {
                yield return null;
            }
            while (Attacker.IsAutoMove() && Attacker.m_nAnim != 0)
            {
                if (GData.gameMainTotalTime >= time + 0.04f)
                {
                    time += 0.04f;
                    Vector3 pos;
                    if (Attacker.NPCObjectView.gameObject.transform.localScale.x < 0f)
                    {
                        pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.left * 0.6f;
                    }
                    else
                    {
                        pos = Attacker.GetPosition() + Vector3.up * 0.4f + Vector3.right * 0.6f;
                    }
                    GameObject originObject = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);

                    if (Attacker.NPCObjectView.gameObject.transform.localScale.x > 0f)
                    {
                        Script_Functions.objSetScale(originObject, new Vector3(2f, 2f, 2f));
                    }
                    else
                    {
                        Script_Functions.objSetScale(originObject, new Vector3(-2f, 2f, 2f));
                    }
                    Script_Functions.objSetAnimaSpeed(originObject, 30);
                    Script_Functions.objTranslateTo(originObject, Camera.mainCamera.gameObject, Vector3.back * 15f);

                    GameObject ObjAtk = Script_Functions.CloneObject(objMehaviour.transform, Attacker);
                    Script_Functions.objSetShader(ObjAtk, "FY/DiffuseAlphaBlend");
                    Script_Functions.objSetMixerLevel(ObjAtk, 128f);
                    Script_Functions.objSetColor(ObjAtk, new Color(2f, 2f, 6f));
                    Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAtk, 128, 0, 20u, 15u);
                }
                else
                {
                    yield return null;
                }
            }

            // Unlike 606, a 0.2 second wait follows the attrib restore before idle, and no weapon
            // display flag is changed in this method.
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0u, 8u);
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
            Script_Functions.objSetLife(spellObject, 0);
        }

        protected IEnumerator SkillHit607(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Hit step for 607: the same first effect as 604's hit, with spellObject given 300
            // instead of 180 and no second effect or flash.
            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(spellObject, 300);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject slashObject1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700310, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, -0.3f), false);
            Script_Functions.objSetScaleFade(objMehaviour, slashObject1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.0f, 1.0f, 1.0f), 5u, 0u);
            Script_Functions.objTranslateTo(slashObject1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(slashObject1, "hit001", 1f, false);
            yield return null;
        }

        //术士 地雷链破
        protected IEnumerator SkillCast608(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Empty cast step: one yield, then the coroutine ends.
            yield return null;
        }

        protected IEnumerator SkillMagic608(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // angleEx is -1 at exactly 90 degrees and 1 otherwise.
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

            GameObject spellObject = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(spellObject, 180);

            Script_Functions.objSetAnimation(Attacker, "w07at00008", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w07at00008", "w07at00008_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00008_1", WrapMode.ClampForever, 0.1f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht013", 1f, false);

            // placementObject is created at Vector3.zero and serves as the source for CloneObject
            // below; the clone, not this object, gets the movement, life, sound and trail.
            GameObject placementObject = Script_Functions.objCreateObject(objMehaviour.transform, 614006, Vector3.zero);

            yield return new WaitForSeconds(0.3f);
            Script_Functions.objAddClipAnim(Attacker, "w07at00008", "w07at00008_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "w07at00008_2", WrapMode.ClampForever, 0.1f);

            //magic-1
            GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, placementObject, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(-angleEx * 1.1f, 0.8f, 0f));
            Script_Functions.objSetForwardTo(ObjTemp2, null, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward);
            // The move direction adds 0.08 on z to that forward vector and passes 12 and true as
            // the last values; the clone's life value is 10.
            Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp2, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0f, 0f, 0.08f), 12f, true);
            Script_Functions.objSetLife(ObjTemp2, 10);
            Script_Functions.objPlaySoundEffect(ObjTemp2, "gsht016", 1f, false);

            // A trail with a material loaded from 790010 follows the clone, and SkillMagic30201 is
            // started as its own coroutine on the shell, so this method does not wait for it and
            // goes on at once.
            Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0.0f, 0.25f, true, 0xFF0000FF, GData.dataLoadManager.LoadSlashMaterial(790010u, "790010"));
            objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 1, 614003, new Vector3(-0.2f, 0f, 0f), "gsht003"));

            // The particle is placed at (angleEx * 0.5, -1.4, 0) from the attacker and mirrored by
            // its x scale angleEx * 2, which is -2 at 90 degrees and 2 otherwise.
            GameObject particleObject = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700604, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, -1.4f, 0f), false);
            Script_Functions.objSetScale(particleObject, new Vector3(angleEx * 2f, 2f, 2f));


            // After 0.5 seconds the attacker returns to idle with a 0.2 blend; the method ends
            // without waiting for the moving clone or the coroutine it started.
            yield return new WaitForSeconds(0.5f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            
        }
    }
}
