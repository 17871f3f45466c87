/*
 * Adds the staged visuals and motion for skills 40005, 40006 and 40007 as Unity coroutines on the
 * partial SkillScript class. Each SkillMagic method plays the attacker's attack clip in two cut
 * sections and spawns effect objects relative to the attacker on a fixed timeline of
 * WaitForSeconds yields. Each SkillHit method spawns a jittered effect at the defender's hurt tag,
 * and 40006's also bounces the defender. The WaitForSeconds yields only pause when the methods are
 * iterated as coroutines. The methods share no fields; each reads the attacker's facing itself and
 * uses a ±1 sign to mirror x offsets and x scales.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;
using Random = UnityEngine.Random;



namespace Effect.Function
{

    ///<summary>
    ///技能affec使用的脚本。
    ///</summary>
    ///
    public partial class SkillScript
    {




        /// <summary>
        /// Runs the full 40005 sequence in 1.25 s of waits (0.1+0.1+0.2+0.05+5×0.02+4×0.05+0.5):
        /// wind-up clip, build-up effects, a mirrored ground pair, the second clip with a rapid
        /// burst, then a growing chain of effects before returning to idle.
        /// </summary>
        protected System.Collections.IEnumerator SkillMagic40005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The sign is chosen by exact float equality, so only an angle of exactly 90 gives +1;
            // any other value, even 89.9, gives -1.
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
            Script_Functions.objSetLife(Obj, 180);

            // Cuts frames 1 to 6 of "at001" into "at001_1" and plays it with ClampForever, so the
            // attacker holds the last wind-up frame until "at001_2" replaces it.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 1, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.1f);
            // Obj1 and Obj11 use the same asset id but different heights (-1.4 and -0.9) and
            // scales (4.5 and 2.5). Every effect here is placed by an offset from the attacker's
            // view object.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704008, Attacker.NPCObjectView.gameObject, new Vector3(0, -1.4f, 0), false);
            Script_Functions.objSetScale(Obj1, new Vector3(4.5f, 4.5f, 4.5f));

            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704008, Attacker.NPCObjectView.gameObject, new Vector3(0, -0.9f, 0), false);
            Script_Functions.objSetScale(Obj11, new Vector3(2.5f, 2.5f, 2.5f));
            // Each translate call gets the main camera's object and a signed multiple of
            // Vector3.back or Vector3.forward, and the size and sign differ per effect (back 2
            // here, forward 5 for Obj2).
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 2.0f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704005, Attacker.NPCObjectView.gameObject, new Vector3(0, -0.1f, 0), false);
            Script_Functions.objSetScale(Obj2, new Vector3(3, 3, 3));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704007, Attacker.NPCObjectView.gameObject, new Vector3(0, -1.4f, 0), false);
            Script_Functions.objSetScale(Obj3, new Vector3(4.5f, 4.5f, 4.5f));

            yield return new WaitForSeconds(0.1f);
            // The x offset follows the facing sign. With an angle of 90, Obj4 sits at x +0.9 and
            // its x scale becomes +1. With any other angle it sits at -0.9 with x scale -1, so the
            // effect is mirrored.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701317, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.9f, -3.5f, -1), false);
            // The scale fade is set up first, and the next line then sets x scale to the facing
            // sign, with the fade's start vector left unsigned.
            Script_Functions.objSetScaleFade(objMehaviour, Obj4, new Vector3(1.0f, 1, 1), new Vector3(1.2f, 1.2f, 1.2f), 5, 0);
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * 1.0f, 1, 1));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            // Same asset and offset as Obj4, but it fades to 3.6 instead of 1.2 and is translated
            // forward instead of back.
            GameObject Obj41 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701317, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.9f, -3.5f, -1), false);
            Script_Functions.objSetScaleFade(objMehaviour, Obj41, new Vector3(1.0f, 1, 1), new Vector3(3.6f, 3.6f, 3.6f), 5, 0);
            Script_Functions.objSetScale(Obj41, new Vector3(angleEx * 1.0f, 1, 1));
            Script_Functions.objTranslateTo(Obj41, Camera.mainCamera.gameObject, Vector3.forward * 5);

            yield return new WaitForSeconds(0.2f);

            // Re-adds the base "at001" clip before cutting frames 7 to 15 into "at001_2", which
            // the attacker then plays at animation speed 10.
            Script_Functions.objAddClipAnim(Attacker, "at001");
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 15, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,10);
            yield return new WaitForSeconds(0.05f);
            // The burst uses -angleEx, the opposite sign from Obj4. Facing 90 gives x offset -0.5
            // and x scale -5; otherwise +0.5 and +5.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704004, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*0.5f, -1.8f, 0), false);
            Script_Functions.objSetScale(Obj5, new Vector3(-angleEx * 5, 5, 5));
           
            yield return new WaitForSeconds(0.02f);
            // The sound plays from Obj5 0.02 s after it spawns, at the same moment Obj51 is
            // created.
            Script_Functions.objPlaySoundEffect(Obj5, "cg021");


            // Obj51 to Obj54 repeat Obj5's asset, offset and scale 0.02 s apart. Obj5 spawns at t,
            // then Obj51 at t+0.02, Obj52 at t+0.04, Obj53 at t+0.06 and Obj54 at t+0.08.
            GameObject Obj51 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704004, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.5f, -1.8f, 0), false);
            Script_Functions.objSetScale(Obj51, new Vector3(-angleEx * 5, 5, 5));
                        yield return new WaitForSeconds(0.02f);
            GameObject Obj52 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704004, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.5f, -1.8f, 0), false);
            Script_Functions.objSetScale(Obj52, new Vector3(-angleEx * 5, 5, 5));
            
              yield return new WaitForSeconds(0.02f);
            GameObject Obj53 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704004, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.5f, -1.8f, 0), false);
            Script_Functions.objSetScale(Obj53, new Vector3(-angleEx * 5, 5, 5));
            yield return new WaitForSeconds(0.02f);
         
            GameObject Obj54 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704004, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.5f, -1.8f, 0), false);
            Script_Functions.objSetScale(Obj54, new Vector3(-angleEx * 5, 5, 5));
            yield return new WaitForSeconds(0.02f);
         

            // Obj6 and Obj16 share asset and offset and differ only in scale (4 and 8). Both spawn
            // at the same frame, 0.1 s after Obj5.
            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704006, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 1.7f, -0.1f, 0), false);
            Script_Functions.objSetScale(Obj6, new Vector3(-angleEx * 4, 4, 4));
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 2.0f);
            Script_Functions.objPlaySoundEffect(Obj6, "swd028");

            GameObject Obj16 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704006, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 1.7f, -0.1f, 0), false);
            Script_Functions.objSetScale(Obj16, new Vector3(-angleEx * 8, 8, 8));
            Script_Functions.objTranslateTo(Obj16, Camera.mainCamera.gameObject, Vector3.back * 2.0f);


            // Starts a chain of 704009 effects: Obj7, Obj70, Obj81, Obj71, Obj72, Obj73. Their
            // offsets move further out on the -angleEx side and lower, and their scales grow from
            // 2.3 to 7.1, with Obj81 smaller at 2.3.
            GameObject Obj7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704009, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 1.9f, -0.9f, 0), false);
            Script_Functions.objSetScale(Obj7, new Vector3(-angleEx * 2.3f, 2.3f, 2.3f));
            Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
            Script_Functions.objSetAnimaSpeed(Obj7, 20);


            yield return new WaitForSeconds(0.05f);

            GameObject Obj70 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704009, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.1f, -1.3f, 0), false);
            Script_Functions.objSetScale(Obj70, new Vector3(-angleEx * 3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj70, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
            Script_Functions.objSetAnimaSpeed(Obj70, 20);



            // Obj80 is the one 704012 effect in the chain and runs at animation speed 40, like
            // Obj81; the other chain members use 20.
            GameObject Obj80 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704012, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.4f, -1.3f, 0), false);
            Script_Functions.objSetScale(Obj80, new Vector3(-angleEx*4.5f, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj80, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
            Script_Functions.objSetAnimaSpeed(Obj80, 40);


            GameObject Obj81 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704009, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.6f, -0.7f, 0), false);
            Script_Functions.objSetScale(Obj81, new Vector3(-angleEx * 2.3f, 2.3f, 2.3f));
            Script_Functions.objTranslateTo(Obj81, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj81, 40);

            yield return new WaitForSeconds(0.05f);

            GameObject Obj71 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704009, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.3f, -1.7f, 0), false);
            Script_Functions.objSetScale(Obj71, new Vector3(-angleEx * 4.7f, 4.7f, 4.7f));
            Script_Functions.objTranslateTo(Obj71, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
            Script_Functions.objSetAnimaSpeed(Obj71, 20);

            yield return new WaitForSeconds(0.05f);


            GameObject Obj72 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704009, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.4f, -2.1f, 0), false);
            Script_Functions.objSetScale(Obj72, new Vector3(-angleEx * 5.9f, 5.9f, 5.9f));
            Script_Functions.objTranslateTo(Obj72, Camera.mainCamera.gameObject, Vector3.back * 3.0f);
            Script_Functions.objSetAnimaSpeed(Obj72, 20);

            yield return new WaitForSeconds(0.05f);

            // Obj73 is the last and largest of the chain and, unlike the rest, is translated
            // forward rather than back.
            GameObject Obj73 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704009, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 2.5f, -2.5f, 0), false);
            Script_Functions.objSetScale(Obj73, new Vector3(-angleEx * 7.1f, 7.1f, 7.1f));
            Script_Functions.objTranslateTo(Obj73, Camera.mainCamera.gameObject, Vector3.forward * 3.0f);
            Script_Functions.objSetAnimaSpeed(Obj73, 20);
            // The "cg022" sound is played from Obj7, the first chain member, at the time Obj73
            // spawns.
            Script_Functions.objPlaySoundEffect(Obj7, "cg022");

            yield return new WaitForSeconds(0.5f);

            // Returns the attacker to the looping idle animation 0.5 s after the last effect,
            // ending the held "at001_2" pose.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.25f);




        }

        /// <summary>
        /// Creates one hit effect at the defender's hurt tag with a random ±0.3 offset in x and y,
        /// flashes the defender white and plays "hit003". All of it runs on the first step of
        /// iteration.
        /// </summary>
        protected System.Collections.IEnumerator SkillHit40005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {

            // UnityEngine.Random.Range with float bounds can return any value in [-0.3, 0.3], so
            // the effect lands within a 0.6 by 0.6 square around the tag.
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);


            Vector3 Position = Vector3.zero;
            // Avatars and other NPC types use different tag index enums, so the hurt tag is looked
            // up with the one matching Defender.type. Position starts at zero and is filled by
            // reference.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // The effect is created at an absolute position rather than relative to the defender,
            // and is only handed to objAddChild after it has been translated.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701828, Position + new Vector3(ranfireX, ranfireY, 0.0f));
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(3, 3, 3), new Vector3(3.5f, 3.5f, 3.5f), 5, 0);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);

            Script_Functions.objPlaySoundEffect(Obj1, "hit003");

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject);

            yield break;
        }




        /// <summary>
        /// Skill 40006 has no cast stage; the coroutine ends on its first step.
        /// </summary>
        protected System.Collections.IEnumerator SkillCast40006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Mirrors 40007's structure over 1.75 s of waits (0.1+0.1+0.3+0.05+4×0.1+0.8): wind-up, a
        /// fading aura, a mirrored ground effect, a sword slash on the right hand, then four paired
        /// effects stepping outward.
        /// </summary>
        protected System.Collections.IEnumerator SkillMagic40006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx1 = 1.0f;
            if (Angle == 90.0f)
            {
                angleEx1 *= 1.0f;
            }

            else
            {
                angleEx1 *= -1.0f;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // The wind-up here uses frames 1 to 4, and the second clip frames 5 to 12.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 1, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.1f);
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701301, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetScale(Obj4, new Vector3(2.0f, 2.0f, 2.0f));
            // Obj4 is centred on the attacker with zero offset and handed to objSetMixerFadeOut
            // with 255 and 0 as the first two values.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 40, 10);
            yield return new WaitForSeconds(0.1f);
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701302, Attacker.NPCObjectView.gameObject, new Vector3(angleEx1 * 0.9f, -3.5f, -1), false);
            Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(1.0f, 1, 1), new Vector3(1.3f, 1.3f, 1.3f), 5, 0);
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx1 * 1.0f, 1, 1));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5.0f);



            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at001");
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,10);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025");

            // The slash material is loaded with 790030 and "790036"; skill 40007 differs here only
            // in its string argument.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790036");
            // The slash is attached at the right-hand tag using the PC tag index, whatever the
            // attacker's type. It gets a life of 30 and is detached after the loop and a further
            // 0.8 s.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.3f, 1.3f, 1.2f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objSetLife(TempObj01, 30);


            yield return new WaitForSeconds(0.05f);


            // This sign is the negative of angleEx1. Facing 90 gives angleEx = -1 and addmin = 1;
            // any other angle gives angleEx = +1 and addmin = -1.
            float angleEx = -1.0f;
            float addmin = 0;
            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
                addmin = 1;
            }

            else
            {
                angleEx *= -1.0f;
                addmin = -1;
            }

            // The float counter takes the exact values 0, 1, 2 and 3, so the loop runs four times
            // and its waits add up to 0.4 s.
            for (float i = 0; i < 4.0f; i += 1.0f)
            {




                // The x offset is angleEx - i*addmin. Facing 90 gives -1, -2, -3, -4, and any
                // other facing gives 1, 2, 3, 4, so each pair steps one unit further out on the
                // same side.
                GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx - i * addmin, 0, -0.2f), false);
                // Obj2 shares Obj1's x but sits 1.3 higher and further toward negative z (-0.6
                // against -0.2).
                GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701304, Attacker.NPCObjectView.gameObject, new Vector3(angleEx - i * addmin, 1.3f, -0.6f), false);

                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
                Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

                Script_Functions.objSetScale(Obj1, new Vector3(2, 2, 2));
                // Neither scale uses the facing sign, so these effects are not mirrored; only
                // their positions are. Obj2 is stretched to 3.3 in y and z.
                Script_Functions.objSetScale(Obj2, new Vector3(2, 3.3f, 3.3f));

                
                Script_Functions.objSetAnimaSpeed(Obj1, 30);
                Script_Functions.objSetAnimaSpeed(Obj2, 30);



                Script_Functions.objPlaySoundEffect(Obj1, "bomb001");
                yield return new WaitForSeconds(0.1f);
            }


            // Waits 0.8 s after the last pair before detaching the slash and returning to idle.
            yield return new WaitForSeconds(0.8f);

            Script_Functions.objDetach(TempObj01);
           
            
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
           





        }




        /// <summary>
        /// Spawns a jittered hit effect at the hurt tag, then bounces the defender twice: first
        /// toward 3 units above its position, then 0.3 above, over 0.96 s of waits. At the end it
        /// clears behaviours and sets y to 0.
        /// </summary>
        protected System.Collections.IEnumerator SkillHit40006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Obj is created here only so its life can be set to 0 at the end, after the bounce.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0.0f));

            Script_Functions.objPlaySoundEffect(Obj1, "hit001");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject);
            
            
            // t sets the bounce timing and s its height. The arguments are derived from them as
            // 4t, the fixed 0.6 and 2t, so the first bounce passes 1.6, 0.6 and 0.8.
            float t = 0.4f;
            float s = 3f;
            // With no EffectAttributes component, acc is zero and the bounce is allowed. Vector3
            // is a struct, so acc is read once, and later changes to m_MoveAcc do not affect
            // either stage.
            EffectAttributes attribute = Defender.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            Vector3 acc= attribute == null ? Vector3.zero : attribute.m_ActionDatas.m_MoveAcc;
            if (acc == Vector3.zero)
            {
                // The null checks short-circuit before Attr.Get(5) is called. The check is
                // repeated at each stage, so a change in that value between stages can skip the
                // second bounce or the reset.
                if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0)
                {
                    Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0, s, 0), 4f * t,0.6f , 2.0f * t);
                }
            }

            // The wait equals the third timing argument, 2t = 0.8 s, before the second stage
            // starts.
            yield return new WaitForSeconds(2.0f * t);
            // The second, smaller bounce uses t = 0.08 and s = 0.3, giving 0.32, 0.6 and 0.16 as
            // arguments and a 0.16 s wait.
            t = 0.08f;
            s = 0.3f;
            if (acc == Vector3.zero)
            {
                if (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0)
                {
                    // GetPosition is read again here, so the target is 0.3 above wherever the
                    // first stage left the defender, not above its starting point.
                    Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0, s, 0), 4f * t, 0.6f, 2.0f * t);
                }
            }

            yield return new WaitForSeconds(2.0f * t);

            // The reset runs only for defenders that took the bounce. It clears the move
            // behaviours and drops y to 0 so no bounce offset is left behind.
            if (acc == Vector3.zero && (Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0))
            {
                Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
                // Keeps the current x and z from GetPosition and sets y to 0.
                Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x, 0, Defender.GetPosition().z), true);
            }

            // Reached whether or not the bounce ran, so Obj is always given life 0 after the 0.96
            // s of waits.
            Script_Functions.objSetLife(Obj, 0);



        }




        /// <summary>
        /// Skill 40007 has no cast stage; the coroutine ends on its first step.
        /// </summary>
        protected System.Collections.IEnumerator SkillCast40007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        /// <summary>
        /// Follows 40006's sequence with other asset ids and the "790031" slash material. The loop
        /// makes one effect per step over three steps, for 1.65 s of waits in total
        /// (0.1+0.1+0.3+0.05+3×0.1+0.8).
        /// </summary>
        protected System.Collections.IEnumerator SkillMagic40007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx1 = 1.0f;
            if (Angle == 90.0f)
            {
                angleEx1 *= 1.0f;
            }

            else
            {
                angleEx1 *= -1.0f;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 1, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.1f);
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701318, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetScale(Obj4, new Vector3(2.0f, 2.0f, 2.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 40, 10);
            yield return new WaitForSeconds(0.1f);
            // Uses the same asset, offset and sign handling as Obj4 and Obj41 in skill 40005.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701317, Attacker.NPCObjectView.gameObject, new Vector3(angleEx1 * 0.9f, -3.5f, -1), false);
            Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(1.0f, 1, 1), new Vector3(1.3f, 1.3f, 1.3f), 5, 0);
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx1 * 1.0f, 1, 1));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5.0f);



            yield return new WaitForSeconds(0.3f);

            Script_Functions.objAddClipAnim(Attacker, "at001");
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,10);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025");


            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790031");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.3f, 1.3f, 1.2f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objSetLife(TempObj01, 30);


            yield return new WaitForSeconds(0.05f);


            float angleEx = -1.0f;
            float addmin = 0;
            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
                addmin = 1;
            }

            else
            {
                angleEx *= -1.0f;
                addmin = -1;
            }

            // Three steps, with waits adding up to 0.3 s.
            for (float i = 0; i < 3.0f; i += 1.0f)
            {




                // The offset x is angleEx - i*addmin. Facing 90 gives -1, -2, -3, and any other
                // facing gives 1, 2, 3.
                GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701316, Attacker.NPCObjectView.gameObject, new Vector3(angleEx - i * addmin, 0, -0.6f), false);

                // Unlike 40006's loop, the x scale takes the facing sign. Facing 90 gives -3.2, so
                // the effect is mirrored along with its position.
                Script_Functions.objSetScale(Obj1, new Vector3(3.2f * angleEx, 3.2f, 3.2f));

                Script_Functions.objSetAnimaSpeed(Obj1, 40);


                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

                // "sht008" plays at spawn and "ice001" from the same object after the 0.1 s wait.
                // The last step's "ice001" therefore comes right before the final 0.8 s wait.
                Script_Functions.objPlaySoundEffect(Obj1, "sht008");
                yield return new WaitForSeconds(0.1f);
                Script_Functions.objPlaySoundEffect(Obj1, "ice001");

            }




            yield return new WaitForSeconds(0.8f);

            // Detaches the slash 0.8 s after the last step; its life of 30 was set when it was
            // created.
            Script_Functions.objDetach(TempObj01);


            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);





        }

	}	



}
