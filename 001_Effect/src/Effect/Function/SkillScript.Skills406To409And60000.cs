/*
 * Plays the client-side visuals of several skills as coroutines, one method per phase (Cast,
 * Magic, Hit) and skill number. Every method takes the SkillShell, whose transform parents each
 * spawned effect, plus the attacker and defender; each effect is made and configured through
 * Script_Functions calls. Within a method, the WaitForSeconds yields set the timeline, so moving a
 * yield shifts every call after it. No fields are shared: each method reads only its arguments.
 * Cast and Magic methods that drive the attacker's animation end by playing the looped idle clip.
 */
using Solleren;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
namespace Effect.Function
{
    public partial class SkillScript
    {
        //************************************* 例子 ***************************************
        //**********************************姿势－普通攻击－雷轰 ***********************************
        protected IEnumerator SkillCast406(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);

            // ClampForever holds the clip's last frame. This method never returns to idle, so the
            // attacker stays posed until another call changes the clip; SkillMagic406 ends with
            // that idle call.
            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            //游动－凝聚	
            GameObject ObjMagic = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg054");
            // The charge effect is spawned on the attacker with zero offset, moved with the
            // camera-relative offset call, scaled by 4, faded with the mixer values 255 to 0, and
            // given a lifetime of 80.
            Script_Functions.objTranslateTo(ObjMagic, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(ObjMagic, new Vector3(4, 4, 4));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjMagic, 255, 0, 40, 40);
            Script_Functions.objSetLife(ObjMagic, 80);

            // The second effect sits on the defender, tilted 15 about the right axis and scaled by
            // 2. objRotationWith ties it to attacker and defender around the y axis.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700427, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetRotation(Obj2, Vector3.right, 15, true);
            Script_Functions.objSetScale(Obj2, new Vector3(2, 2, 2));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 40, 50);
            Script_Functions.objSetLife(Obj2, 80);
            Script_Functions.objRotationWith(Attacker, Defender, Obj2, new Vector3(0, 1, 0), 0.02f, 360, false);

            // This 1.2 s wait is the whole length of the coroutine, so anything waiting on it
            // waits 1.2 s.
            yield return new WaitForSeconds(1.2f);
        }
        //***************************************** 雷击 *****************************************
        protected IEnumerator SkillMagic406(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Obj lives only for this method: its life is set to 0 at the end, 0.6 s later.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //播入蓄力动作
            Script_Functions.objSetAnimation(Attacker, "w05at00006", WrapMode.ClampForever, 0.2f);
            // Speed 0 freezes the just-started clip for the following 0.2 s wait, giving a held
            // wind-up pose.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.2f);
            // Speed must be restored before the sub-clip is added and played, or the new clip
            // would stay frozen too.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // The source clip here is w05at00006 and the new clip is registered as w05at00006_1,
            // which the next line plays.
            Script_Functions.objAddClipAnim(Attacker, "w05at00006", "w05at00006_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00006_1", WrapMode.ClampForever, 0.2f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "th007");

            // The strike effect is offset 1.7 back along z from the defender. Its scale of 30 in y
            // against 6.5 in x and z makes it a tall column.
            GameObject ObjHit = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700425, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -1.7f), false);
            Script_Functions.objTranslateTo(ObjHit, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(ObjHit, new Vector3(6.5f, 30, 6.5f));
            yield return new WaitForSeconds(0.1f);
            // This sound comes 0.1 s after the strike spawns and is played on the strike object,
            // not on the attacker.
            Script_Functions.objPlaySoundEffect(ObjHit, "th008");
            yield return new WaitForSeconds(0.3f);
            // Timeline: 0.2 + 0.1 + 0.3 = 0.6 s from start to this point.
            Script_Functions.objSetLife(Obj, 0);
            // This switches back to the looping idle clip; without it the ClampForever sub-clip
            // would hold its last frame.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            yield return null;
        }
        //********************************************** 雷击爆炸 ************************************
        protected IEnumerator SkillHit406(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = new Vector3();
            // The hurt tag comes from a different index table for avatars (PC) than for every
            // other NPC_TYPE; Position starts at the zero vector and is filled through ref.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // The explosion spawns at the defender's hurt point, with scale 1.5 and lifetime 50.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position);
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objSetLife(Obj1, 50);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Obj1, "th000");

            // Six flashes start 0.1 s apart, at 0.1 through 0.6 s, in the pattern white -0.5,
            // white 3, cyan 3, repeated twice.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3, 1, 0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3, 1, 0.1f);

            yield return null;
        }
        //***************************************火星术****************************************
        protected IEnumerator SkillCast407(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // This method follows the SkillCast406 charge with other effect ids and no fade on the
            // first effect. It then plays the release itself and returns to idle.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);

            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            //游动－凝聚	
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg054");

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(4, 4, 4));
            Script_Functions.objSetLife(Obj1, 80);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700420, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetRotation(Obj2, Vector3.right, 15, true);
            Script_Functions.objSetScale(Obj2, new Vector3(2, 2, 2));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 40, 50);
            Script_Functions.objSetLife(Obj2, 80);
            Script_Functions.objRotationWith(Attacker, Defender, Obj2, new Vector3(0, 1, 0), 0.02f, 360, false);

            yield return new WaitForSeconds(1.2f);

            // The release starts 1.2 s in: the clip is held still 0.2 s, then the 0–6 sub-clip
            // plays with a 0.15 crossfade.
            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "w05at00007", "w05at00007_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00007_1", WrapMode.ClampForever, 0.15f);

            yield return new WaitForSeconds(0.2f);

            // The explosion sound comes 0.2 s after the sub-clip starts. The full timeline is 1.2
            // + 0.2 + 0.2 + 0.4 = 2.0 s.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "bomb007");

            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }
        //********************************************** 火爆术 ************************************
        protected IEnumerator SkillMagic407(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // This method only waits one frame and ends, since yield return null resumes on the
            // next frame.
            yield return null;
        }

        /// <summary>
        /// The hit spawns two effects at the defender's hurt point and one on the defender, flashes
        /// the defender white, then may knock it up and drop it back to y = 0.
        /// </summary>
        protected IEnumerator SkillHit407(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Vector3 Position = new Vector3();
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Obj1 and Obj2 both use Position, the hurt point read just above; Obj3 is placed
            // relative to the defender's view object instead.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700417, Position);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700418, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            Script_Functions.objSetScale(Obj3, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward * 5);

            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            // The hit sound is played on Obj2, the effect at the hurt point.
            Script_Functions.objPlaySoundEffect(Obj2, "hit003");
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);

            //击飞
            if ((Defender.MonsterData == null) || (Defender.MonsterData.Attr == null) || (Defender.MonsterData.Attr.Get(5) <= 0))
            {
                // This block runs when MonsterData is null, its Attr is null, or Attr.Get(5) <= 0.
                // The || checks go left to right, so Attr is never read through a null
                // MonsterData.
                float time = 0.15f;
                float height = 0.3f;
                // The start speed is (0.3 / 0.15) * 2 = 4 upward. A speed of 4 slowing evenly to
                // zero over 0.15 s covers 4 * 0.15 / 2 = 0.3, the rise height.
                Script_Functions.objSetMoveToAcc(Attacker, Defender,
                                                    Defender.NPCObjectView.gameObject,
                                                    Defender.GetPosition() + new Vector3(0, height, 0),
                                                    time,
                                                    Vector3.up * (height / time) * 2,
                                                    0);
                // The wait is twice the rise time: 2 * 0.15 = 0.3 s.
                yield return new WaitForSeconds(2f * time);
                // The position is read again after the rise so x and z follow the defender; only y
                // is forced to 0.
                Script_Functions.objSetMoveTo(Attacker, Defender,
                                                    Defender.NPCObjectView.gameObject,
                                                    new Vector3(Defender.GetPosition().x, 0, Defender.GetPosition().z),
                                                    1000, 0.1f);
            }
            // Obj's life is cut to 0 after the drop, or at once when the knock-up block is
            // skipped.
            Script_Functions.objSetLife(Obj, 0);

            yield return null;
        }
        //***************************************电离术****************************************
        protected IEnumerator SkillCast408(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // angleEx chooses which side of the attacker the later effects appear on, based on its
            // facing angle.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 0.8f;
            // The check is an exact float match: only exactly 90 keeps +0.8, and any other angle
            // gives -0.8. The offsets later use -angleEx, so x is -0.8 at 90 and +0.8 otherwise.
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);

            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            //游动－凝聚	
            GameObject ThisObj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            // Compared with skills 406 and 407, this charge uses a shorter lifetime (60) and a 1 s
            // wait instead of 1.2 s.
            Script_Functions.objTranslateTo(ThisObj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(ThisObj2, new Vector3(4, 4, 4));
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg052");
            Script_Functions.objSetLife(ThisObj2, 60);
            yield return new WaitForSeconds(1f);

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever, 0.2f);
            // The release clip is frozen for the 0.2 s wait while the sound starts, then the speed
            // is reset.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht013");

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // The clip is registered as w05at00007_1, which is played next.
            Script_Functions.objAddClipAnim(Attacker, "w05at00007", "w05at00007_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00007_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "fire008");

            yield return new WaitForSeconds(0.2f);

            // Two copies of 700438 appear beside the attacker on the facing side, at heights -0.1
            // and 0.3. The upper one is scaled 1.3 and tilted -85 about the right axis.
            GameObject ObjMagic = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, -0.1f, 0), false);
            Script_Functions.objTranslateTo(ObjMagic, Camera.mainCamera.gameObject, Vector3.back * 5);
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0.3f, 0), false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(1.3f, 1.3f, 1.3f));
            Script_Functions.objSetRotation(Obj1, Vector3.right, -85, true);

            // A third copy spawns at hitPosition shifted (0.1, -0.5, 0). Its negative x scale
            // mirrors it, and objSetScaleFade then runs from (1.3, 0.8, 0.8) to (2.3, 1.8, 1.8)
            // with the values 20 and 0.
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700438, hitPosition + new Vector3(0.1f, -0.5f, 0));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj2, new Vector3(-1.3f, 0.8f, 0.8f));
            Script_Functions.objSetRotation(Obj2, Vector3.right, -85, true);
            Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(1.3f, 0.8f, 0.8f), new Vector3(2.3f, 1.8f, 1.8f), 20, 0);

            yield return new WaitForSeconds(0.3f);

            // Timeline: 1 + 0.2 + 0.2 + 0.3 = 1.7 s before the return to idle.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }
        //********************************************** 电离术 ************************************
        protected IEnumerator SkillMagic408(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // This method waits one frame and ends.
            yield return null;
        }

        protected IEnumerator SkillHit408(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // This hit phase waits one frame and spawns nothing.
            yield return null;
        }
        protected IEnumerator SkillMagic60000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // yield break ends the coroutine on its first step, without waiting a frame.
            yield break;
        }
        protected IEnumerator SkillHit60000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // The hurt point is read once before any wait; Obj3 below is placed with this first
            // reading.
            Vector3 Position = new Vector3();
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The empty object gets a lifetime of 180 and is not touched again here.
            Script_Functions.objSetLife(Obj, 180);


            GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700438, Position);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objPlaySoundEffect(Obj3, "fire006");

            // 第一次爆炸
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                // The hurt point is read again before each of the three explosions. The 0.1 s
                // waits between them let the defender move, so each blast uses its current
                // position; they land at 0.1, 0.2 and 0.3 s.
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Each explosion is moved with the camera-relative offset, flashes the defender red
            // and is passed to objAddChild with the defender's view object.
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2, 1, 1.1f);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);

            yield return new WaitForSeconds(0.1f);
            // 第二次爆炸
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2, 1, 1.1f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            yield return new WaitForSeconds(0.1f);
            // 第三次爆炸
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            
            GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2, 1, 1.1f);
            // Only the third explosion gets the mixer fade, with the values 255 to 0 and 30, 30.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 30, 30);
            Script_Functions.objAddChild(Obj12, Defender.NPCObjectView.gameObject, 3);

            yield return null;
        }

        //破空火球
        protected IEnumerator SkillCast409(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // This repeats the facing check of SkillCast408: angleEx is +0.8 only when the angle
            // is exactly 90, else -0.8.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 0.8f;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);

            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            //游动－凝聚	
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700415, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0), false);
            // The charge effect 700415 is scaled by 4 with lifetime 60, and a 1 s wait follows
            // before the release.
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetScale(Obj2, new Vector3(4, 4, 4));
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg052");
            Script_Functions.objSetLife(Obj2, 60);
            yield return new WaitForSeconds(1f);

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever, 0.2f);
            // As in skill 408, the release clip is frozen for 0.2 s while a sound starts.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg003");

            yield return new WaitForSeconds(0.2f);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // Same naming as skill 408: the clip is added as w05at00007_1 and w05at00007_1 is
            // played.
            Script_Functions.objAddClipAnim(Attacker, "w05at00007", "w05at00007_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "w05at00007_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "hit006");

            yield return new WaitForSeconds(0.1f);

            // Two more sounds start together 0.1 s after the first release sound.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht006");

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "ice003");

            yield return new WaitForSeconds(0.1f);

            // The projectile effect spawns beside the attacker on the facing side at height 0.1,
            // scaled 2.5.
            GameObject ObjMagic = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700432, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0.1f, 0), false);
            Script_Functions.objSetScale(ObjMagic, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(ObjMagic, Camera.mainCamera.gameObject, Vector3.back * 5);
            // A second effect spawns at hitPosition shifted 4 along z and 0.2 up, scaled 6.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700433, hitPosition + new Vector3(0, 0.2f, 4f));
            Script_Functions.objSetScale(Obj1, new Vector3(6, 6, 6));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            yield return new WaitForSeconds(0.1f);

            // 0.1 s later a ring spawns at hitPosition, set up like the defender rings of skills
            // 406 and 407 but scaled by 3.
            GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700434, hitPosition);

            Script_Functions.objSetRotation(Obj3, Vector3.right, 15, true);
            Script_Functions.objSetScale(Obj3, new Vector3(3, 3, 3));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 40, 50);
            Script_Functions.objSetLife(Obj3, 80);
            Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.02f, 360, false);

            yield return new WaitForSeconds(0.3f);

            // Timeline: 1 + 0.2 + 0.1 + 0.1 + 0.1 + 0.3 = 1.8 s before the return to idle.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }

        protected IEnumerator SkillMagic409(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

            // This method waits one frame and ends.
            yield return null;
        }
        

    }

}
