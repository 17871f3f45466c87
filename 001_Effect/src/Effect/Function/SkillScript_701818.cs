/*
 * Coroutines for three numbered skills play effects, sounds, animations and small vertical arcs
 * through Script_Functions helpers, using SkillShell's transform as the parent for everything made
 * with the objCreate helpers. Each SkillHit method finds the defender's hurt tag point, choosing
 * the PC or NPC tag table by whether the defender is an AVATAR. It adds a random offset of up to
 * 0.3 units on x and y, spawns a hit effect there and flashes the defender white. The SkillMagic
 * methods drive the attacker: they turn its facing angle into a sign that mirrors effect X scale
 * and offsets, then step through timed waits between animation and effect calls. SkillHit1818 also
 * bounces the defender in two arcs and snaps it back to the ground, unless the defender has a
 * non-zero m_MoveAcc or a positive Attr.Get(5); the SkillCast methods only yield one frame.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Spawns one hit effect at the defender's hurt tag, grows it from scale 2.5 to 3 and plays
        /// a sound. It then flashes the defender white and passes the defender's view object to
        /// objAddChild, and the coroutine ends after a single frame.
        /// </summary>
        protected IEnumerator SkillHit1817(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // Each call draws fresh offsets, so successive hits land up to 0.3 units from the tag
            // on x and on y, while z stays at the tag's depth.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            // Only AVATAR defenders read the PC tag table; every other NPC_TYPE reads the NPC
            // table, and both fill Position through the ref argument.
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701828, Position + new Vector3(ranfireX, ranfireY, 0f));
            // Scales from 2.5 to 3 on all axes; SkillHit1818 uses the same call with 5.5 to 6 for
            // a larger impact.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(2.5f, 2.5f, 2.5f), new Vector3(3f, 3f, 3f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            // Most spawned objects in this file get this Vector3.back * 5 offset relative to the
            // main camera, while the few given Vector3.forward * 5 are offset the opposite way.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            yield return null;
        }

        /// <summary>
        /// Does no work: it yields null once, so the iterator finishes after one frame.
        /// </summary>
        protected IEnumerator SkillCast1818(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// Runs the attacker's side of skill 1818 as two variants chosen by m_cSex. Both play the
        /// same opening sounds and effect 701827, lift the attacker 2.6 units with objSetMoveToSHM,
        /// clear its behaviours, put it back at y 0 and return to IDLE. The branch for a non-zero
        /// m_cSex spawns more mirrored effects and replays the clip more times.
        /// </summary>
        protected IEnumerator SkillMagic1818(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            if( Attacker.AvatarRoot.m_cSex == 0 )
            {
                GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                // The empty object is given life 180; unlike SkillHit1818, nothing here sets it
                // back to 0.
                Script_Functions.objSetLife(Obj, 180);

                // angleEx starts at -1: an angle of exactly 90 leaves it at -1, and any other
                // value turns it into +1. The test is exact float equality, so 89.9 counts as not
                // 90.
                float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
                float angleEx = -1f;
                if( Angle == 90f )
                {
                    angleEx *= 1f;
                }
                else
                {
                    angleEx *= -1f;
                }

                // Starts the base clip with a 0.2 blend, then sets the sub-clip bounds to 0 and 3
                // and plays that at speed 12 during the 0.1 s wind-up that follows.
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f );
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 0, 3, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);

                yield return new WaitForSeconds( 0.1f );

                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012");
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg012");

                // Positioned relative to the attacker's view object, one unit below it, and scaled
                // up to 13.5.
                GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701827, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f));
                Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.forward * 5);
                Script_Functions.objSetScale(Obj11, new Vector3(13.5f, 13.5f, 13.5f));
                Script_Functions.objPlaySoundEffect(Obj11, "cg049");

                GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701829, Attacker.NPCObjectView.gameObject, new Vector3(0f, -4f, 0f));
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
                // Only X is multiplied by angleEx, so the effect is mirrored horizontally for the
                // two facings and keeps its height and depth.
                Script_Functions.objSetScale(Obj1, new Vector3(6f * angleEx, 6f, 6f));
                Script_Functions.objSetAnimaSpeed(Obj1, 30);

                yield return new WaitForSeconds( 0.1f );

                Script_Functions.objPlaySoundEffect(Obj1, "swd029");

                // t and s set the jump. The target is the current position raised by s = 2.6, and
                // with t = 0.4 the helper receives 4 * t = 1.6 and 2 * t = 0.8.
                float t = 0.4f;
                float s = 2.6f;
                Script_Functions.objSetMoveToSHM(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition() + new Vector3(0f, s, 0f), 4f * t, 0.3f, 2f * t);
                // Plays the sub-clip again with bounds 4 to 9 at speed 20 while the arc runs.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 4, 9, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

                yield return new WaitForSeconds( 0.1f );
                yield return new WaitForSeconds( 0.1f );

                // A third replay of the sub-clip, now over bounds 0 to 9 at the same speed 20.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 0, 9, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

                yield return new WaitForSeconds( 0.1f );
                yield return new WaitForSeconds( 0.1f );
                // t also drives these two waits. Counting from the jump start, the waits total 0.1
                // + 0.1 + 0.1 + 0.1 + (0.4 - 0.2) + 0.4 = 1.0 s, so changing t moves both the arc
                // arguments and the landing time.
                yield return new WaitForSeconds( 1f * t - 0.2f );
                yield return new WaitForSeconds( 1f * t );

                // The attacker's view object has its behaviours cleared and is then set to y 0. x
                // and z come from GetPosition at this moment, so the attacker lands directly below
                // where the arc left it.
                Script_Functions.objClearBeHaviour(Attacker.NPCObjectView.gameObject);
                Script_Functions.objSetPos(Attacker.NPCObjectView.gameObject, new Vector3(Attacker.GetPosition().x, 0f, Attacker.GetPosition().z), true);
                // Holds a pose at animation speed 0 for the 0.2 s wait before blending back to
                // IDLE.
                Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f );
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

                yield return new WaitForSeconds( 0.2f );

                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            }
            else
            {
                // Same setup as the other branch: an empty object with life 180 and the same
                // angleEx rule.
                GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objSetLife(Obj, 180);

                float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
                float angleEx = -1f;
                if( Angle == 90f )
                {
                    angleEx *= 1f;
                }
                else
                {
                    angleEx *= -1f;
                }

                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f );
                // The opening sub-clip uses bounds 2 to 7 here instead of 0 to 3.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 2, 7, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 12);

                yield return new WaitForSeconds( 0.1f );

                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012");
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg012");

                GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701827, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1f, 0f));
                Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.forward * 5);
                Script_Functions.objSetScale(Obj11, new Vector3(13.5f, 13.5f, 13.5f));
                Script_Functions.objPlaySoundEffect(Obj11, "cg049");

                // Obj1 and Obj21 spawn at the same point 3.8 units below the attacker, but Obj21
                // uses -angleEx, so the two are mirror images of each other on X.
                GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701837, Attacker.NPCObjectView.gameObject, new Vector3(0f, -3.8f, 0f));
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
                Script_Functions.objSetScale(Obj1, new Vector3(6f * angleEx, 6f, 6f));
                Script_Functions.objSetAnimaSpeed(Obj1, 20);

                GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701836, Attacker.NPCObjectView.gameObject, new Vector3(0f, -3.8f, 0f));
                Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 5);
                Script_Functions.objSetScale(Obj21, new Vector3(6f * -angleEx, 6f, 6f));
                Script_Functions.objSetAnimaSpeed(Obj21, 20);

                yield return new WaitForSeconds( 0.1f );

                // The sound is attached to Obj21 here, whereas the other branch attaches it to its
                // single effect.
                Script_Functions.objPlaySoundEffect(Obj21, "swd029");

                float t = 0.4f;
                float s = 2.6f;
                // Uses the same jump arguments as the other branch: +2.6 in height, 1.6 and 0.8.
                Script_Functions.objSetMoveToSHM(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition() + new Vector3(0f, s, 0f), 4f * t, 0.3f, 2f * t);
                // Restarts the base clip and replays bounds 4 to 12 at speed 18, repeating the
                // opening sounds together with the jump.
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f );
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 4, 12, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 18);
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012");
                Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg012");

                yield return new WaitForSeconds( 0.2f );

                // A second identical replay after 0.2 s, at the same moment Obj31 appears.
                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f );
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_1", 4, 12, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_1", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 18);

                GameObject Obj31 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701835, Attacker.NPCObjectView.gameObject, new Vector3(0f, -0.5f, 0f));
                Script_Functions.objTranslateTo(Obj31, Camera.mainCamera.gameObject, Vector3.back * 5);
                // Like Obj21, Obj31 uses -angleEx, so it faces opposite to Obj1.
                Script_Functions.objSetScale(Obj31, new Vector3(6f * -angleEx, 6f, 6f));
                Script_Functions.objSetAnimaSpeed(Obj31, 20);

                // Counted from the jump start, this branch waits 0.2 + (0.4 - 0.2) + 0.4 = 0.8 s
                // before clearing, compared with 1.0 s in the other branch.
                yield return new WaitForSeconds( 1f * t - 0.2f );

                Script_Functions.objSetAnimation(Attacker, "w19at00014", WrapMode.ClampForever, 0.2f );
                // Builds a separately named sub-clip from bounds 13 to 16 and plays it at speed 30
                // for the final 0.4 s of the arc.
                Script_Functions.objAddClipAnim(Attacker, "w19at00014", "w19at00014_2", 13, 16, false);
                Script_Functions.objSetAnimation(Attacker, "w19at00014_2", WrapMode.ClampForever);
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 30);

                yield return new WaitForSeconds( 1f * t );

                // Lands the same way as the other branch, but there is no frozen pose: IDLE
                // follows after 0.2 s.
                Script_Functions.objClearBeHaviour(Attacker.NPCObjectView.gameObject);
                Script_Functions.objSetPos(Attacker.NPCObjectView.gameObject, new Vector3(Attacker.GetPosition().x, 0f, Attacker.GetPosition().z), true);

                yield return new WaitForSeconds( 0.2f );

                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            }
        }

        /// <summary>
        /// Applies a larger hit (scale 5.5 to 6) that can also knock the defender up. The defender
        /// arcs 3.85 units upward, then after 1.2 s makes a small 0.1-unit arc, and after 0.16 s
        /// more has its behaviours cleared and its y set to 0.
        /// </summary>
        protected IEnumerator SkillHit1818(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // Jitter works as in SkillHit1817: a fresh value in [-0.3, 0.3] on x and y for each
            // call.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701828, Position + new Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(5.5f, 5.5f, 5.5f), new Vector3(6f, 6f, 6f), 5, 0);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            float t = 0.6f;
            float s = 3.85f;
            // a is read only once. A missing EffectAttributes component and a zero m_MoveAcc both
            // give Vector3.zero, and that is the only case in which the bounce may run.
            EffectAttributes attribute = Defender.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            Vector3 a = attribute == null ? Vector3.zero : attribute.m_ActionDatas.m_MoveAcc;
            if( a == Vector3.zero )
            {
                // The null checks run left to right, so Attr.Get(5) is called only when
                // MonsterData and Attr both exist. A missing MonsterData, a missing Attr, or a
                // value of 0 or below lets the bounce run. This test is evaluated again at each
                // step rather than stored.
                if( Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0 )
                {
                    // With t = 0.6 the helper receives a target 3.85 above the defender, 4 * t =
                    // 2.4 and 2 * t = 1.2, and 0.6 where the attacker's own jump passes 0.3.
                    Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0f, s, 0f), 4f * t, 0.6f, 2f * t);
                }
            }

            // Waits 0.6 + 0.6 = 1.2 s before the second arc.
            yield return new WaitForSeconds( 1f * t );
            yield return new WaitForSeconds( 1f * t );

            // Reassigning t and s gives the second arc a target 0.1 above wherever the defender is
            // at this moment, with 4 * t = 0.32 and 2 * t = 0.16.
            t = 0.08f;
            s = 0.1f;
            if( a == Vector3.zero )
            {
                if( Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0 )
                {
                    Script_Functions.objSetMoveToSHM(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition() + new Vector3(0f, s, 0f), 4f * t, 0.6f, 2f * t);
                }
            }

            yield return new WaitForSeconds( 1f * t );
            yield return new WaitForSeconds( 1f * t );

            // The ground snap runs only for a target that took the bounce.
            if( a == Vector3.zero && ( Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get(5) <= 0 ) )
            {
                // Behaviours are cleared and then only the height is reset: x and z are taken from
                // GetPosition at this point.
                Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
                Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x, 0f, Defender.GetPosition().z), true);
            }

            // The empty object lives through the whole 0.6 + 0.6 + 0.08 + 0.08 = 1.36 s sequence
            // and is given life 0 only after the snap check.
            Script_Functions.objSetLife(Obj, 0);

            yield return null;
        }

        /// <summary>
        /// Does no work: it yields null once, so the iterator finishes after one frame.
        /// </summary>
        protected IEnumerator SkillCast1819(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// Runs the attacker's side of skill 1819 with no movement. The attacker holds a pose while
        /// a pulsing effect attached to its right-hand tag plays. The clip then resumes at a slow
        /// speed and four effects spawn at offsets mirrored by angleEx, and the attacker returns to
        /// IDLE after 0.05 + 0.1 + 0.01 + 0.05 + 0.15 + 0.01 = 0.37 s of waits.
        /// </summary>
        protected IEnumerator SkillMagic1819(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // Same facing rule as SkillMagic1818: -1 for an angle of exactly 90, +1 otherwise.
            float angleEx = -1f;
            if( Angle == 90f )
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            Script_Functions.objSetAnimation(Attacker, "w19at00012", WrapMode.ClampForever, 0.1f );
            // Speed 0 holds the first pose through the 0.05 s and 0.1 s waits, until
            // objResetAnimationSpeed below.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            yield return new WaitForSeconds( 0.05f );

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht006");
            // Gets an object at the attacker's right-hand tag; Obj1 is created relative to it and
            // then passed to objAddChild with it.
            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Empty, Vector3.zero);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj1, new Vector3(0.5f * angleEx, 0.5f, 0.5f));
            Script_Functions.objSetLife(Obj1, 30);
            // The eight calls alternate between 0.3 to 0.5 and 0.5 to 0.3, each with 5 as the
            // fourth argument and the last argument rising by 5 from 0 to 35, so the size
            // repeatedly swings between the two values.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(0.5f, 0.5f, 0.5f), 5, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.3f, 0.3f, 0.3f), 5, 5);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(0.5f, 0.5f, 0.5f), 5, 10);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.3f, 0.3f, 0.3f), 5, 15);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(0.5f, 0.5f, 0.5f), 5, 20);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.3f, 0.3f, 0.3f), 5, 25);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(0.5f, 0.5f, 0.5f), 5, 30);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.3f, 0.3f, 0.3f), 5, 35);
            Script_Functions.objSetAnimaSpeed(Obj1, 24);

            yield return new WaitForSeconds( 0.1f );

            // Resets the held speed, then plays the sub-clip over bounds 0 to 8 at speed 5.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "w19at00012", "w19at00012_1", 0, 8, false);
            Script_Functions.objSetAnimation(Attacker, "w19at00012_1", WrapMode.ClampForever, 0.1f );
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);

            yield return new WaitForSeconds( 0.01f );

            // The X offsets are multiplied by angleEx, so every effect from here on is placed on
            // the side the attacker faces.
            GameObject Obj63 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701801, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, -1f, 0f));
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj63, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1, 1f, 1f), 30, 1);
            Script_Functions.objTranslateTo(Obj63, Camera.mainCamera.gameObject, Vector3.forward * 5);
            // Obj63 and Obj111 both call objSetMixerFadeOut from 255 to 0 and differ only in the
            // last argument, 20 versus 30.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj63, 255, 0, 20, 20);

            yield return new WaitForSeconds( 0.05f );

            GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701833, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.4f, -1.2f, 0f));
            // Speed 0 here keeps Obj111's animation still while it grows from 0.3 to 1.5.
            Script_Functions.objSetAnimaSpeed(Obj111, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj111, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1.5f, 1.5f, 1.5f), 10, 0);
            Script_Functions.objTranslateTo(Obj111, Camera.mainCamera.gameObject, Vector3.forward * 5);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj111, 255, 0, 20, 30);


            // Obj61 sits 2 units out along the facing side and Obj62 appears 0.15 s later at 2.3
            // units.
            GameObject Obj61 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701830, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2f, -1f, 0f));
            Script_Functions.objSetScale(Obj61, new Vector3(4.5f * angleEx, 4.5f, 4.5f));
            Script_Functions.objTranslateTo(Obj61, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj61, 10);

            yield return new WaitForSeconds( 0.15f );

            GameObject Obj62 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701831, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.3f, -1f, 0f));
            // Unlike the other effects, this scale is not uniform: 4, 6 and 4.8, with only X
            // mirrored.
            Script_Functions.objSetScale(Obj62, new Vector3(4f * angleEx, 6f, 4.8f));
            Script_Functions.objTranslateTo(Obj62, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj62, 25);

            yield return new WaitForSeconds( 0.01f );

            // The attacker returns to IDLE while the effects spawned above are still playing.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f);
        }

        /// <summary>
        /// Spawns hit effect 700503 at the jittered hurt tag with a sound and a white flash. Unlike
        /// SkillHit1817, it has no scale fade, so the effect keeps its spawn scale.
        /// </summary>
        protected IEnumerator SkillHit1819(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }


            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position + new Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            yield return null;
        }
    }
}
