/*
 * Coroutines that stage the effects of several skills, each run on a SkillShell that parents every
 * spawned effect object and hosts any helper coroutines. The Cast coroutines only yield once. The
 * Magic coroutines run the main timed sequence through WaitForSeconds or WaitForFixedUpdate steps.
 * The Hit coroutines spawn impact effects at the defender's hurt tag. SkillMagic1502 creates two
 * moving objects, ObjL and ObjR, and one deactivated template, ObjTarget, then starts two
 * TornadoCreater coroutines that share these objects. Each TornadoCreater stops on its own once
 * its object or the template compares equal to null.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Characters;
using Oblefen.Defines;
namespace Effect.Function
{
    public partial class SkillScript
    {
        //================================================        
        protected IEnumerator SkillHit1315(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {

            // Random jitter of up to 0.3 units on x and y spreads successive hit effects around
            // the hurt point. z is left at the tag's depth.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;

            // Avatars and other NPC types look up the hurt tag through different tag index enums.
            // Position starts at Vector3.zero and is filled through the ref argument.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }


            // The effect is created under the shell's transform at the jittered hurt position. It
            // is later parented to the defender's view object by objAddChild.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 0xab584, Position + new Vector3(ranfireX, ranfireY, 0));
            // Grows the effect from scale 3 to 3.5 over the given count while the defender flashes
            // white.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(3, 3, 3), new Vector3(3.5f, 3.5f, 3.5f), 5, 0);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            

            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);

            // Shifts Obj1 relative to the main camera by Vector3.back * 5 before it is attached to
            // the defender.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield return null;
        }   
       

        //=========================================
        protected IEnumerator SkillCast1316(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The cast phase spawns nothing. It yields one frame and ends.
            yield return null;
        }
        //====================================
        protected IEnumerator SkillMagic1316(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            // The shell is placed at hitPosition first, because the later objSetMoveDir call moves
            // this same shell object.
            Script_Functions.objSetPos(objMehaviour.gameObject, hitPosition, true);

            // An empty child given a life value of 300. The other Magic and Hit coroutines here
            // use 180 in the same pattern.
            GameObject CreateFakeObj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(CreateFakeObj, 300);


            GameObject Obj = Script_Functions.objCreateObject(objMehaviour.transform, 0xac22b, hitPosition + new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj, new Vector3(3, 3, 3));
            Script_Functions.objSetAnimaSpeed(Obj, 30);

            // The waits before the pulsing loop add up to 0.2 + 0.2 + 0.333 = 0.733 s. The loop
            // then adds about 3 s.
            yield return new WaitForSeconds(0.2f);

            GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 0xac22e, hitPosition + new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj4, new Vector3(2, 2, 2));
            Script_Functions.objSetAnimaSpeed(Obj4, 60);


            GameObject ObjSword = Script_Functions.objCreateObject(objMehaviour.transform, 0xac22d, hitPosition + new Vector3(0, 0, 0));
            Script_Functions.objSetScale(ObjSword, new Vector3(2, 2, 2));

            yield return new WaitForSeconds(0.2f);

            // Obj6 sits 0.8 units above the hit point. Its two sounds are played now and again
            // after the 0.333 s wait.
            GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform, 0xac230, hitPosition + new Vector3(0, 0.8f, 0));
            Script_Functions.objSetScale(Obj6, new Vector3(2.5f, 4.0f, 4.0f));
           
            Script_Functions.objPlaySoundEffect(Obj6, "mos046", 1.0f, false);
            Script_Functions.objPlaySoundEffect(Obj6, "cg034", 1.0f, false);
            // Obj5 and Obj8 are raised about 3 units. They are then offset in opposite directions
            // relative to the camera, forward by 1 and back by 1.
            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 0xac22f, hitPosition + new Vector3(0, 3.3f, 0));
            Script_Functions.objSetScale(Obj5, new Vector3(2, 8, 8));
            Script_Functions.objSetAnimaSpeed(Obj5, 30);
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.forward * 1.0f);

            GameObject Obj8 = Script_Functions.objCreateObject(objMehaviour.transform, 0xac232, hitPosition + new Vector3(0, 3.0f, 0));
            Script_Functions.objSetScale(Obj8, new Vector3(2.6f, 3.4f, 3.4f));
            Script_Functions.objTranslateTo(Obj8, Camera.mainCamera.gameObject, Vector3.back * 1.0f);

            Script_Functions.objSetAnimaSpeed(Obj8, 45);

            // Obj2 starts wide and flat at (8,3,3). It then fades from (8,6,6) to (8,24,24) while
            // moving upward by 0.4 on y, and objSetMoveDir is given no attacker or defender for
            // this move.
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 0xac22c, hitPosition + new Vector3(0, 0, 0));
            Script_Functions.objSetScale(Obj2, new Vector3(8, 3, 3));

            Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(8, 6, 6), new Vector3(8, 24, 24), 10, 0);

            Script_Functions.objSetMoveDir(null, null, Obj2, new Vector3(0, 0.4f, 0), 10.0f, false);
            yield return new WaitForSeconds(0.333f);
            Script_Functions.objPlaySoundEffect(Obj6, "mos046", 1.0f, false);
            Script_Functions.objPlaySoundEffect(Obj6, "cg034", 1.0f, false);
            // Obj2 is cleared after the 0.333 s wait. After that, the loop below sets its scale
            // directly.
            Script_Functions.objClearBeHaviour(Obj2);



            // The shell moves along the unit vector from hitPosition toward the attacker. For
            // example, attacker (0,0,0) and hitPosition (3,0,4) give direction (-0.6,0,-0.8). The
            // speed parameter is divided by 60, so a value of 120 becomes 2. If both positions are
            // equal, Unity's normalized returns a zero vector.
            Script_Functions.objSetMoveDir(Attacker, Defender, objMehaviour.gameObject, (Attacker.GetPosition() - (hitPosition)).normalized, pMagicData.GetParam_SpecialRuleOfDeath01_Speed() / 60f, false);


            // Each pass waits 0.025 + 0.025 + 0.05 + 0.05 = 0.15 s, so 20 passes take about 3 s.
            // Obj2's x alternates 7 and 8, and Obj8's x alternates 2.3 and 2.6. Both end on 8 and
            // 2.6.
            for (int i = 0; i < 20; i++)
            {
                Script_Functions.objSetScale(Obj2, new Vector3(7, 24, 24));
                yield return new WaitForSeconds(0.025f);
                Script_Functions.objSetScale(Obj2, new Vector3(8, 24, 24));
                yield return new WaitForSeconds(0.025f);
                Script_Functions.objSetScale(Obj8, new Vector3(2.3f, 3.4f, 3.4f));
                yield return new WaitForSeconds(0.05f);
                Script_Functions.objSetScale(Obj8, new Vector3(2.6f, 3.4f, 3.4f));
                yield return new WaitForSeconds(0.05f);
            }

            // Collapses Obj2 only along x, from 8 to 0, keeping y and z at 24 so the beam narrows
            // to nothing.
            Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(8, 24, 24), new Vector3(0, 24, 24), 30, 0);

            // All five effects fade their mixer from 255 to 0. Obj5 and Obj8 use different values
            // in the last two arguments than the others.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255, 0, 20, 30);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 30);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 20, 30);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj5, 255, 0, 30, 20);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj8, 255, 0, 20, 10);
            yield return null;

        }

        //==================================================
        protected IEnumerator SkillHit1316(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {

            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }


            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 0xab584, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(3, 3, 3), new Vector3(3.5f, 3.5f, 3.5f), 5, 0);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            

            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield return null;
        }

        //========================================================
        protected IEnumerator SkillCast1501(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        //====================================
        protected IEnumerator SkillMagic1501(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject CreateFakeObj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(CreateFakeObj, 180);

            // Spawned one unit below the attacker's view object. The final argument is false here,
            // while the relative spawns in SkillMagic1502 pass true.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0xab43d, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0), false);

			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);

			// The "mu" pose is held with ClampForever. It is replaced by the looping idle
			// animation after 0.3 + 0.2 = 0.5 s, and the defender flashes at the 0.3 s mark.
			Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "arm004", 1.0f, false);

            yield return new WaitForSeconds(0.3f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            yield return new WaitForSeconds(0.2f);


            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            


            yield return null;
        }

        //=========================================
        protected IEnumerator SkillHit1501(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // No impact effect is spawned for this skill. The coroutine yields once and ends.
            yield return null;
        }

        /// <summary>
        /// Spawns a trail of clones of ObjTarget at ObjSelf's current position, two per pass, one
        /// each fixed-update step. The first clone plays "cr" once at speed 20, and the second
        /// holds "ds" at speed 35.
        /// </summary>
        protected IEnumerator TornadoCreater(Transform ObjTransform, GameObject ObjTarget, GameObject ObjSelf)
        {
            // Unity's overloaded null comparison also treats destroyed objects as null. This lets
            // the loop end when SkillMagic1502's cleanup gives ObjL, ObjR or the template a life
            // of 0 and they are removed.
            while (ObjSelf != null && ObjTarget != null)
            {
                if (ObjSelf == null && ObjTarget == null)
                    break;
                GameObject Temp = Script_Functions.CloneObject(ObjTransform, ObjTarget, ObjSelf.transform.position);

                Script_Functions.objSetAnimation(Temp, "cr", WrapMode.Once);
                Script_Functions.objSetAnimaSpeed(Temp, 20);
                yield return new WaitForFixedUpdate();
                // Checked again after the yield, because ObjSelf or ObjTarget can be destroyed
                // during the wait. Reading transform on a destroyed object would throw a
                // MissingReferenceException.
                if (ObjSelf == null || ObjTarget == null)
                    break;
                GameObject Temp1 = Script_Functions.CloneObject(ObjTransform, ObjTarget, ObjSelf.transform.position);
                Script_Functions.objSetAnimation(Temp1, "ds", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Temp1, 35);
                yield return new WaitForFixedUpdate();
            }
            yield break;
        }

        protected IEnumerator SkillCast1502(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        //====================================
        protected IEnumerator SkillMagic1502(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject CreateFakeObj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(CreateFakeObj, 180);

            // angleEx ends up -1 when the attacker's angle is exactly 90 and +1 otherwise. The
            // code below uses -angleEx, which is +1 for facing 90 and -1 for any other angle.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = -1;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            Vector3 TagHurt = Vector3.zero;

            // The hurt point is read through the NPC tag index for every defender type. The Hit
            // coroutines instead branch on AVATAR.
            Script_Functions.objGetTagPosition(ref TagHurt, Defender, MODELTAGINDEX_NPC.TAGHURT);

            // MiddelPosition is an offset, not a point: half the vector from attacker to hurt tag.
            // Attacker.GetPosition() + MiddelPosition is the midpoint, and Distance equals its
            // length. Example: attacker (0,0,0) and TagHurt (4,0,0) give (2,0,0) and Distance 2.
            Vector3 MiddelPosition = (TagHurt - Attacker.GetPosition()) / 2.0f;

            float Distance = Vector3.Distance(Attacker.GetPosition(), Attacker.GetPosition() + MiddelPosition);

            // The attack pose starts with animation speed 0, so it is frozen for 0.25 s and then
            // released by objResetAnimationSpeed.
            Script_Functions.objSetAnimation(Attacker, "w16at00005", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht013", 1.0f, false);
            yield return new WaitForSeconds(0.25f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);

            // With -angleEx = 1, the effect sits 0.5 to the right with scale (1,1,1). With -1, it
            // sits 0.5 to the left with scale (-1,1,1), mirrored.
            GameObject Obj = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0xab43e, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx * 0.5f, 0.8f, 0), true);
            Script_Functions.objSetScale(Obj, new Vector3(-angleEx, 1, 1));

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht016", 1.0f, false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht025", 1.0f, false);

            // ObjL and ObjR start at the same point. They separate only through the opposite side
            // offsets in the first loop.
            GameObject ObjL = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0x95e76, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0.8f, 0), true);
            GameObject ObjR = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0x95e76, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0.8f, 0), true);

            // ObjTarget is a deactivated template that TornadoCreater copies each step. It never
            // moves and is only cleaned up at the end.
            GameObject ObjTarget = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0xAFC80, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0.8f, 0), true);
            Script_Functions.objSetScale(ObjTarget, new Vector3(1.0f, 1.0f, 1.0f));
            ObjTarget.SetActive(false);


            // Both projectiles share the same CollideEvent handler, with this attacker and
            // defender.
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjL, CollideEvent);
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjR, CollideEvent);

            Script_Functions.objAddTrailTrack(objMehaviour, ObjL, 0.15f, 0, 0.2f, true,0xff00f0ff, GData.dataLoadManager.LoadSlashMaterial((uint)0xC0DFA, "790010"));
            Script_Functions.objAddTrailTrack(objMehaviour, ObjR, 0.15f, 0, 0.2f, true,0xff00f0ff, GData.dataLoadManager.LoadSlashMaterial((uint)0xC0DFA, "790010"));


            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht016", 1.0f, false);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht025", 1.0f, false);

            // These coroutines run on the shell in parallel with this one, and this method never
            // waits for them. The tornado ones end by themselves once their objects are gone.
            objMehaviour.StartCoroutine(TornadoCreater(objMehaviour.transform, ObjTarget, ObjL));
            objMehaviour.StartCoroutine(TornadoCreater(objMehaviour.transform, ObjTarget, ObjR));
            objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 2, 0x95e73,new Vector3(-0.2f, 0, 0),"gsht007"));


            Vector3 Center = TagHurt;
            // Each of the two flight phases lasts at most Max fixed-update steps, so at most 30
            // steps in all.
            int Max = 15;

            // The first phase works in coordinates relative to TagHurt. Each step, it slerps from
            // the side target toward the current offset, and objSetMoveTo is sent the result. The
            // moves are measured around the hurt point, so the projectiles curve around it.
            for (int i = 0; i < Max; i++)
            {
                Vector3 PosMoveTo = Vector3.zero;
                if (ObjL != null)
                {
                    Vector3 ObjLPos = ObjL.transform.position - Center;
                    Vector3 FinalPos2 = Attacker.GetPosition() + MiddelPosition;
                    // Q turns the attack direction onto forward. A y angle near 90 or 270 means
                    // the attack runs mostly along x. Example: along +x, the y angle is 270 and
                    // the x and z angles are 0, so ObjL shifts by -Distance on z and ObjR by
                    // +Distance. Along +z, the else branch applies, and they shift by ∓Distance/2
                    // on x.
                    Quaternion Q = Quaternion.FromToRotation(MiddelPosition.normalized, Vector3.forward);
                    if ((Q.eulerAngles.y >= 60 && Q.eulerAngles.y <= 120) || (Q.eulerAngles.y >= 240 && Q.eulerAngles.y <= 300))
                    {
                        FinalPos2.x -= Distance * Mathf.Sin(Q.eulerAngles.x / 180f * 3.1415927f);
                        FinalPos2.z -= Distance * Mathf.Cos(Q.eulerAngles.z / 180f * 3.1415927f);
                    }
                    else
                    {
                        FinalPos2.x -= Distance / 2 * Mathf.Cos(Q.eulerAngles.x / 180f * 3.1415927f);
                        FinalPos2.z -= Distance / 2 * Mathf.Sin(Q.eulerAngles.z / 180f * 3.1415927f);
                    }
                    FinalPos2 -= Center;
                    // t = (Max - i) / Max runs from 1 to 1/15. At i = 0 the target is the current
                    // offset, and at i = 14 it is about 93% of the way to FinalPos2.
                    PosMoveTo = Vector3.Slerp(FinalPos2, ObjLPos, (float)(Max - i) / (Max));
                    Script_Functions.objSetMoveTo(Attacker, Defender, ObjL, PosMoveTo + Center, 15, 0, true);


                }
                // This mirrors the ObjL step with the side offsets added instead of subtracted, so
                // ObjR flies out on the opposite side.
                if (ObjR != null)
                {
                    Vector3 ObjRPos = ObjR.transform.position - Center;
                    Vector3 FinalPos3 = Attacker.GetPosition() + (MiddelPosition);
                    Quaternion Q = Quaternion.FromToRotation(MiddelPosition.normalized, Vector3.forward);
                    if ((Q.eulerAngles.y >= 60 && Q.eulerAngles.y <= 120) || (Q.eulerAngles.y >= 240 && Q.eulerAngles.y <= 300))
                    {
                        FinalPos3.x += Distance * Mathf.Sin(Q.eulerAngles.x / 180f * 3.1415927f);
                        FinalPos3.z += Distance * Mathf.Cos(Q.eulerAngles.z / 180f * 3.1415927f);
                    }
                    else
                    {
                        FinalPos3.x += (Distance / 2) * Mathf.Cos(Q.eulerAngles.x / 180f * 3.1415927f);
                        FinalPos3.z += (Distance / 2) * Mathf.Sin(Q.eulerAngles.z / 180f * 3.1415927f);
                    }

                    FinalPos3 -= Center;

                    PosMoveTo = Vector3.Slerp(FinalPos3, ObjRPos, (float)(Max - i) / (Max));
                    Script_Functions.objSetMoveTo(Attacker, Defender, ObjR, PosMoveTo + Center, 15, 0, true);
                }
                yield return new WaitForFixedUpdate();
                // Once both projectiles are gone, for example through their collide handling,
                // there is nothing left to steer.
                if (ObjL == null && ObjR == null)
                {
                    break;
                }
            }



            // The second phase slerps around the attacker instead, pulling each projectile's
            // offset toward TagHurt over up to 15 steps with 24 passed to objSetMoveTo.
            Center = Attacker.GetPosition();

            for (int i = 0; i < Max; i++)
            {
                Vector3 PosMoveTo = Vector3.zero;
                if (ObjL != null)
                {
                    Vector3 ObjLPos = ObjL.transform.position - Center;
                    PosMoveTo = Vector3.Slerp(TagHurt - Center, ObjLPos, (float)(Max - i) / (Max));
                    Script_Functions.objSetMoveTo(Attacker, Defender, ObjL, PosMoveTo + Center, 24, 0, true);


                }
                if (ObjR != null)
                {
                    Vector3 ObjRPos = ObjR.transform.position - Center;
                    PosMoveTo = Vector3.Slerp(TagHurt - Center, ObjRPos, (float)(Max - i) / (Max));
                    Script_Functions.objSetMoveTo(Attacker, Defender, ObjR, PosMoveTo + Center, 24, 0, true);
                }
                yield return new WaitForFixedUpdate();
                if (ObjL == null && ObjR == null)
                {
                    break;
                }
            }

            // Projectiles that survived both phases, and the template, are given a life of 0. This
            // also ends the TornadoCreater loops that depend on them.
            if (ObjL != null)
                Script_Functions.objSetLife(ObjL, 0);
            if (ObjR != null)
                Script_Functions.objSetLife(ObjR, 0);
            Script_Functions.objSetLife(ObjTarget, 0);




            // Returns the attacker to the looping idle animation with a 0.13 blend, releasing the
            // pose that was held with ClampForever.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);

            yield return null;
        }

        //=========================================
        protected IEnumerator SkillHit1502(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {

            GameObject CreateFakeObj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(CreateFakeObj, 180);
            // The jitter here is at most 0.2 units. Obj1 and Obj5 use the same jittered point.
            float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
            float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);

            Vector3 Position = Vector3.zero;

            // Same avatar and NPC tag branch as in the other Hit coroutines.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }


            // Obj1 is offset by Vector3.back * 5 relative to the camera and given a life of 60.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 0xaae70, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

            Script_Functions.objSetLife(Obj1, 60);

            Script_Functions.objPlaySoundEffect(Obj1, "hit004", 1.0f, false);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);

            // Obj5 shares Obj1's spawn point but is offset by Vector3.back * 7 instead of 5. Its
            // life of 30 is half of Obj1's.
            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 0xaae6f, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objSetLife(Obj5, 30);

            // Obj5's scale is 2.5, set again to 2.5 after 0.1 s, and drops to 2.2 after another
            // 0.1 s. The coroutine ends 0.3 s after it starts.
            yield return new WaitForSeconds(0.1f);

            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));

            yield return new WaitForSeconds(0.1f);

            Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));


            yield return new WaitForSeconds(0.1f);
        }

        //========================================================
        protected IEnumerator SkillCast1503(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        


    }
}
