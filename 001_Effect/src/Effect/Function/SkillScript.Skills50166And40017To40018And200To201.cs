/*
 * Skill coroutines for skills 50166, 40017, 40018, 200 and 201 in the shared SkillScript class.
 * Each SkillMagic method plays the attacker's animation clips and creates numbered effect objects
 * under objMehaviour.transform, spacing the steps with WaitForSeconds. Each SkillHit method marks
 * the impact on the defender with an effect, a sound and, in three of the four, a white flash.
 * SkillCast200 and SkillCast201 only yield once. SkillMagic50166, 40017 and 200 create an empty
 * Dummy object first and call objSetLife(Dummy, 0) as their last step, and most effects are offset
 * in depth from the main camera with objTranslateTo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Effect.Function;
using Oblefen.GameData;

namespace Effect.Function 
{
    public partial class SkillScript
    {
        /// <summary>
        /// Full run, counting only the waits: three 0.17 s bursts (0.51 s), a 0.1 s rise, ten loop
        /// passes of 0.1 + 0.07 s (1.7 s), a 0.1 s drop and a final 0.3 s, about 2.71 s in all.
        /// </summary>
        protected IEnumerator SkillMagic50166( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            UnityEngine.GameObject Dummy = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // A dead attacker stops the coroutine here, before any animation, effect or movement
            // starts.
            if (Attacker.IsDead())
                yield break;
            Script_Functions.objSetAnimation(Attacker, "at003", UnityEngine.WrapMode.ClampForever, 0.1f);


            // With speed 0 the at003 clip just set stays in place while the four 700502 bursts
            // play. The loop below raises the speed to 10 again.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            // First of four identical 700502 bursts, 0.4 below the attacker, each growing from 0.5
            // to 1.5 scale. They are spaced 0.17 s apart, so they overlap as a rising trail.
            UnityEngine.GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -0.4f, 0f), false);
           
            Script_Functions.objTranslateTo(Obj13, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj13, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), new UnityEngine.Vector3(1.5f, 1.5f, 1.5f), 30, 0);
            yield return new UnityEngine.WaitForSeconds(0.17f);
            UnityEngine.GameObject Obj23 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -0.4f, 0f), false);
          
            Script_Functions.objTranslateTo(Obj23, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj23, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), new UnityEngine.Vector3(1.5f, 1.5f, 1.5f), 30, 0);
            yield return new UnityEngine.WaitForSeconds(0.17f);
            UnityEngine.GameObject Obj33 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -0.4f, 0f), false);
           
            Script_Functions.objTranslateTo(Obj33, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj33, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), new UnityEngine.Vector3(1.5f, 1.5f, 1.5f), 30, 0);
            // Only the third of the four bursts plays the wind000 sound.
            Script_Functions.objPlaySoundEffect(Obj33, "wind000",1f,false);
            yield return new UnityEngine.WaitForSeconds(0.17f);
            UnityEngine.GameObject Obj43 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -0.4f, 0f), false);
          
            Script_Functions.objTranslateTo(Obj43, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj43, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), new UnityEngine.Vector3(1.5f, 1.5f, 1.5f), 30, 0);
            float fTime = 0.1f;
            float fHigh = 0.3f;
            // Rise of fHigh = 0.3 over fTime = 0.1 s. The speed argument works out to 0.3 / 0.1 *
            // 2 = 6 upward. That is the start speed that covers 0.3 in 0.1 s when the speed falls
            // evenly to zero.
            Script_Functions.objSetMoveToAcc(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition() + new UnityEngine.Vector3(0f, fHigh, 0f), fTime, UnityEngine.Vector3.up * (fHigh / fTime * 2f), 0f, false);

            yield return new UnityEngine.WaitForSeconds(fTime);
            // Runs after the rise wait and targets the attacker's position at this point.
            Script_Functions.objSetMoveTo(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition(), 1000f, 0.1f, false);
            // Obj34 and Obj44 are two 704020 copies at the same spot, 5 units apart in depth on
            // either side of the camera offset. Both stay alive through the whole loop and are
            // only faded after it ends.
            UnityEngine.GameObject Obj34 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704020, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -0.8f, 0f), false);
            Script_Functions.objTranslateTo(Obj34, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetScale(Obj34, new UnityEngine.Vector3(2.8f, 2f, 2f));
            UnityEngine.GameObject Obj44 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704020, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -0.8f, 0f), false);
            Script_Functions.objTranslateTo(Obj44, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.forward * 5f);
            Script_Functions.objSetScale(Obj44, new UnityEngine.Vector3(2.8f, 2f, 2f));
            // Only the front copy gets the FY/Water shader with its _Scale float set to 0.005.
            // This line needs a renderer on Obj44.
            Script_Functions.objSetShader(Obj44, "FY/Water");
            Obj44.renderer.material.SetFloat("_Scale",0.005f);
            // Ten strikes, each waiting 0.1 s and then 0.07 s, so the loop lasts 1.7 s.
            for (int i = 0; i < 10; i++)
            {
                // The at003_1 clip (frames 3 to 12 of at003) is added again on every pass before
                // it is restarted, so each strike replays it from the start at speed 10.
                Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 3, 12, false);
                Script_Functions.objSetAnimation(Attacker, "at003_1", UnityEngine.WrapMode.ClampForever, 0.1f);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"swd025",1f,false);
                yield return new UnityEngine.WaitForSeconds(0.1f);

                // A 701507 slash at the attacker with the final flag set to true, unlike the
                // bursts. It fades from 255 to 0 with arguments 30 and 10 and is scaled to 0.8.
                UnityEngine.GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701507, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, 0f, 0f), true);
                Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 30, 10);
                Script_Functions.objTranslateTo(Obj3, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.forward * 5f);
                Script_Functions.objSetScale(Obj3, new UnityEngine.Vector3(0.8f, 0.8f, 0.8f));
                yield return new UnityEngine.WaitForSeconds(0.07f);
               

                // A 700502 burst sits 0.1 above the attacker inside the loop, where the opening
                // bursts sat at -0.4.
                UnityEngine.GameObject Obj53 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, 0.1f, 0f), false);

                Script_Functions.objTranslateTo(Obj53, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
                Script_Functions.objSetScaleFadeOut(objMehaviour, Obj53, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), new UnityEngine.Vector3(1.5f, 1.5f, 1.5f), 30, 0);
               
            }
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj34, 255, 0, 20, 0);
            // The water copy starts its fade at 128, not 255, so it ends the loop half as strong
            // as Obj34.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj44, 128, 0, 20, 0);
            
            // fHigh is reused to hold the attacker's current height, not the fixed 0.3. For
            // example, at y = 0.3 the downward speed is 0.3 / 0.1 * 2 = 6, the same as the rise. A
            // higher start gives a faster drop, so the move still takes fTime.
            fHigh = Attacker.GetPosition().y;
            // The target keeps x and z and sets y to 0, so the attacker lands on the ground plane
            // wherever it drifted.
            Script_Functions.objSetMoveToAcc(Attacker, Defender, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(Attacker.GetPosition().x, 0f, Attacker.GetPosition().z), fTime, UnityEngine.Vector3.down * (fHigh / fTime * 2f), 0f, false);
            yield return new UnityEngine.WaitForSeconds(fTime);
            // The landing pose at003_2 uses frames 13 to 16 of at003, the frames right after the
            // loop clip.
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 13, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at003_2", UnityEngine.WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            Script_Functions.objSetMoveTo(Attacker, Defender, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(Attacker.GetPosition().x, 0f, Attacker.GetPosition().z), 1000f, 0.1f, false);
            

            yield return new UnityEngine.WaitForSeconds(0.3f);
            Script_Functions.objResetRotation(Attacker);
            // The attacker can die during the roughly 2.7 s sequence. When it has, the coroutine
            // ends here without the idle animation or the Dummy lifetime call.
            if (Attacker.IsDead()) { yield break; }
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.2f);

            Script_Functions.objSetLife(Dummy, 0);
            yield break;
        }

        /// <summary>
        /// Impact for 50166. The effect lands at the defender's hurt tag plus a random shift of up
        /// to 0.3 in x and y, so repeated hits do not stack exactly.
        /// </summary>
        protected IEnumerator SkillHit50166(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            // Avatars and other NPCs index their model tags with different tables, so the hurt tag
            // index is chosen by Defender.type.
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);


            UnityEngine.GameObject Dummy = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new UnityEngine.Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objPlaySoundEffect(Dummy, "hit003", 1f, false);
            Script_Functions.objTranslateTo(Dummy, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 3f, 1, 0.2f, 0f);
            // The spark is parented to the defender with argument 3, so it follows the defender's
            // moves.
            Script_Functions.objAddChild(Dummy, Defender.NPCObjectView.gameObject, 3);
            yield return null;
        }

        /// <summary>
        /// About 0.9 s long (0.2 + 0.1 + 0.1 + 0.5). The ground and strike effects are placed to
        /// one side of the attacker, with the side chosen by its facing angle.
        /// </summary>
        protected IEnumerator SkillMagic40017(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 0.6f;
            // An exact float compare: only an angle of exactly 90 gives +0.36 (0.6 * 0.6). Any
            // other value, such as 270 or 89.9, gives -0.36.
            if (Angle == 90f)
            {
                angleEx *= 0.6f;
            }
            else
            {
                angleEx *= -0.6f;
            }
            UnityEngine.GameObject Dummy = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "at001", UnityEngine.WrapMode.ClampForever);
            // at001 is split into at001_1 (frames 0 to 5) for the windup and at001_2 (frames 6 to
            // 12) for the swing.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", UnityEngine.WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            UnityEngine.GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(-0.1f, -0.5f, 0f), false);
            Script_Functions.objTranslateTo(Obj3, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetScale(Obj3, new UnityEngine.Vector3(1.1f, 1.1f, 1.1f));
            
            yield return new UnityEngine.WaitForSeconds(0.2f);

            // The x offset is angleEx * 1.3, so ±0.468. The effect sits 4.6 below, is stretched to
            // 4.5 by 2.5 and has its life set to 90.
            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700504, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(angleEx * 1.3f, -4.6f, 0f), false);
            Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetLife(Obj1, 90);
            Script_Functions.objSetScale(Obj1, new UnityEngine.Vector3(4.5f, 2.5f, 3f));
            Script_Functions.objPlaySoundEffect(Obj1, "th000", 1f, false);


            yield return new UnityEngine.WaitForSeconds(0.1f);
            // Placed at ±0.36 in x and 1.7 below, with its life set to 90 like Obj1. Obj3 gets no
            // life call here.
            UnityEngine.GameObject Obj3111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700501, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(angleEx, -1.7f, 0f), false);
            Script_Functions.objTranslateTo(Obj3111, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetLife(Obj3111, 90);
            Script_Functions.objSetScale(Obj3111, new UnityEngine.Vector3(1.7f, 1.7f, 1.7f));
            Script_Functions.objPlaySoundEffect(Obj3111, "cg007", 1f, false);

            yield return new UnityEngine.WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", UnityEngine.WrapMode.ClampForever, 0.1f);
            // The swing plays at speed 5, half the windup's 10.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd032", 1f, false);

            yield return new UnityEngine.WaitForSeconds(0.5f);

            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);

            Script_Functions.objSetLife(Dummy, 0);
            
        }
        /// <summary>
        /// Impact for 40017, shown 0.5 above the defender with the final flag true. Unlike the
        /// other hits it adds no random shift.
        /// </summary>
        protected IEnumerator SkillHit40017(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            UnityEngine.GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700538, Defender.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, 0.5f, 0f), true);
            Script_Functions.objTranslateTo(Obj4, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(Obj4, "hit003", 1f, false);
            Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 3f, 1, 0.2f, 0f);
            yield return null;
        }

        /// <summary>
        /// About 1.4 s long. No Dummy object is created. Every effect is mirrored toward the
        /// attacker's facing through angleEx.
        /// </summary>
        protected IEnumerator SkillMagic40018(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            // angleEx is +1 when the angle is exactly 90 and -1 otherwise. At 90 the effects sit
            // at x -0.1 with x scale -1.5, a mirrored image. Otherwise they sit at +0.1 with scale
            // +1.5.
            if (Angle == 90f)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            UnityEngine.GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700003, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(angleEx * -0.1f, 0f, 0f), true);
            // Obj3 is the only one of the three effects pushed forward; the later two go 1 unit
            // back.
            Script_Functions.objTranslateTo(Obj3, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.forward * 1f);
            Script_Functions.objSetScale(Obj3, new UnityEngine.Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
            // Fade arguments differ per effect (50/80, 40/60, 40/50), so the three layers
            // disappear at different times.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 50, 80);
            Script_Functions.objSetAnimation(Attacker, "mu", UnityEngine.WrapMode.ClampForever, 0.1f);
            yield return new UnityEngine.WaitForSeconds(0.2f);

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700004, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(angleEx * -0.1f, 2.3f, 0f), true);
            Script_Functions.objSetScale(Obj1, new UnityEngine.Vector3(-angleEx * 2.4f, 2.4f, 2.4f));
            Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 1f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 40, 60);
            yield return new UnityEngine.WaitForSeconds(0.2f);

            UnityEngine.GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700005, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(angleEx * -0.1f, 1.5f, 0f), true);
            Script_Functions.objSetScale(Obj2, new UnityEngine.Vector3(-angleEx * 1.4f, 1.4f, 1.4f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 40, 50);
            Script_Functions.objTranslateTo(Obj2, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 1f);
            yield return new UnityEngine.WaitForSeconds(1f);

            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.2f);
            
        }
        /// <summary>
        /// Same hurt-tag impact as SkillHit50166 with life 60. It is not parented to the defender,
        /// so it stays at the world point where it spawned.
        /// </summary>
        protected IEnumerator SkillHit40018(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);


            UnityEngine.GameObject Dummy = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new UnityEngine.Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objTranslateTo(Dummy, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objSetLife(Dummy, 60);
            Script_Functions.objPlaySoundEffect(Dummy, "hit003", 1f, false);
            Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 3f, 1, 0.2f, 0f);
            yield return null;
        }

        protected IEnumerator SkillCast200(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
           // Yields one frame and ends, doing nothing else.
           yield return  null;
        }
       

        /// <summary>
        /// Runs on the defender. Five 0.5 s waits make 2.5 s in all, and the attacker returns to
        /// idle after the first one.
        /// </summary>
        protected IEnumerator SkillMagic200(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            
            UnityEngine.GameObject Dummy = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            
            Script_Functions.objSetAnimation(Attacker, "W02at00006", UnityEngine.WrapMode.ClampForever, 0.2f);
            UnityEngine.GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 770001, Defender.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -1f, 0f), false);
            // The scale fade from 6 to 3 is set first and the scale is then fixed at 6. Obj2 is
            // faded again later (3 to 1) before the final burst.
            Script_Functions.objSetScaleFade(objMehaviour, Obj2, new UnityEngine.Vector3(6f, 6f, 6f), new UnityEngine.Vector3(3f, 3f, 3f), 30, 0);
            Script_Functions.objSetScale(Obj2, new UnityEngine.Vector3(6f, 6f, 6f));
            Script_Functions.objTranslateTo(Obj2, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 2f);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
            Script_Functions.objPlaySoundEffect(Obj2, "cg010", 1f, false);

            yield return new UnityEngine.WaitForSeconds(0.5f);
            UnityEngine.GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 770000, Defender.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, 0f, 0f), false);
            Script_Functions.objSetScaleFade(objMehaviour, Obj3, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), new UnityEngine.Vector3(2.5f, 2.5f, 2.5f), 30, 0);
            Script_Functions.objTranslateTo(Obj3, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.forward * 5f);
            Script_Functions.objAddChild(Obj3, Defender.NPCObjectView.gameObject, 3);
            
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.2f);
            yield return new UnityEngine.WaitForSeconds(0.5f);
            
            UnityEngine.GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 770004, Defender.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -1f, 0f), false);
            Script_Functions.objSetScale(Obj4, new UnityEngine.Vector3(2.8f, 2.8f, 2.8f));
            // Obj4 and Obj14 fade in from 0 to 255 with argument 10 and are parented to the
            // defender, so both follow it.
            Script_Functions.objSetMixerFade(objMehaviour, Obj4, 0, 255, 10, 0);
            Script_Functions.objTranslateTo(Obj4, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 3f);
            Script_Functions.objAddChild(Obj4, Defender.NPCObjectView.gameObject, 3);
            Script_Functions.objPlaySoundEffect(Obj4, "cg024", 1f, false);
            UnityEngine.GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 770002, Defender.NPCObjectView.gameObject, new UnityEngine.Vector3(0f, -1f, 0f), false);
            Script_Functions.objSetScale(Obj14, new UnityEngine.Vector3(3f, 3f, 3f));
            Script_Functions.objSetMixerFade(objMehaviour, Obj14, 0, 255, 10, 0);
            Script_Functions.objTranslateTo(Obj14, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 2f);
            Script_Functions.objAddChild(Obj14, Defender.NPCObjectView.gameObject, 3);

            // Taken before the last waits as a fallback spot for the final burst if the defender
            // dies meanwhile.
            UnityEngine.Vector3 pos = Defender.GetPosition();
            yield return new UnityEngine.WaitForSeconds(0.5f);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj2, new UnityEngine.Vector3(3f, 3f, 3f), new UnityEngine.Vector3(1f, 1f, 1f), 30, 0);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj3, new UnityEngine.Vector3(2.5f, 2.5f, 2.5f), new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), 30, 0);
            yield return new UnityEngine.WaitForSeconds(0.5f);
            // The position is refreshed only when the defender is non-null and alive. Otherwise
            // the burst appears at the earlier position.
            if (Defender != null && !Defender.IsDead())
                pos = Defender.GetPosition();
            // Spawned at a world position 0.5 above pos, scaled to 6, with two sounds.
            UnityEngine.GameObject Obj3111 = Script_Functions.objCreateObject(objMehaviour.transform, 770003, pos + new UnityEngine.Vector3(0f, 0.5f, 0f));
            Script_Functions.objSetScale(Obj3111, new UnityEngine.Vector3(6f, 6f, 6f));
            Script_Functions.objTranslateTo(Obj3111, UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(Obj3111, "cg021", 1f, false);
            Script_Functions.objPlaySoundEffect(Obj3111, "cg055", 1f, false);
            // The burst is attached to the defender only while it is alive, so if the defender has
            // died it stays where it was spawned.
            if (Defender != null && !Defender.IsDead())
                Script_Functions.objAddChild(Obj3111, Defender.NPCObjectView.gameObject, 3);
            yield return new UnityEngine.WaitForSeconds(0.5f);
            Script_Functions.objSetLife(Dummy, 0);
        }


        /// <summary>
        /// Makes a copy of the defender and shrinks it from scale 1 to 0 with argument 30.
        /// </summary>
        protected IEnumerator SkillHit200(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            UnityEngine.GameObject Obj11 = Script_Functions.CloneObject(objMehaviour.transform, Defender);
            Script_Functions.objSetScaleFade(objMehaviour, Obj11, new UnityEngine.Vector3(1f, 1f, 1f), new UnityEngine.Vector3(0f, 0f, 0f), 30, 0);
            yield return null;
        }

        protected IEnumerator SkillCast201(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Like SkillCast200, this yields one frame and does nothing else.
            yield return null;
        }
          
    }
}
