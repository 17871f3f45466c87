/*
 * Coroutines that stage the visuals and sounds of skills 40007 to 40010. Each method builds its
 * effect objects under the SkillShell's transform through Script_Functions and paces them with
 * WaitForSeconds, so their timing depends on being run as coroutines. The Magic methods for 40008
 * and 40009 animate the attacker and stack effects over about 1.4 and 1.55 seconds, then return
 * the attacker to a looping idle. The Hit methods place a jittered effect at the defender's hurt
 * tag and flash the defender. Blin40010 repeatedly spawns an effect at the attacker's tag point on
 * a fixed interval.
 */
using System.Collections;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;
using UnityEngine;
using Effect;
namespace Effect.Function
{
	public partial class SkillScript
	{
        //40007
        protected IEnumerator SkillHit40007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // The hit effect is jittered by up to 0.3 units on x and y, so repeated hits do not
            // stack exactly on one spot.
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;

            // Avatars and other NPCs look up the hurt tag through different tag enums, so the
            // defender's type picks which one is used.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 15.0f);


            // The flash runs on the SkillShell, because this coroutine ends straight away with
            // yield break and cannot time the flash itself.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }

        //40008
        protected IEnumerator SkillCast40008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield break;
        }

        protected IEnumerator SkillMagic40008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
            {
                angleEx = angleEx * 1;
            }
            else
            {
                angleEx = angleEx * -1;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.PingPong, 0.2f);

          
            GameObject Obj20 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701311, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objSetAnimaSpeed(Obj20, 100);
            Script_Functions.objSetScale(Obj20, new Vector3(2f, 2f, 2f));
            // Effect 701311 scales from 2 uniformly to (2.5, 4, 5); the last two arguments, 10 and
            // 25, are passed through as given.
            Script_Functions.objSetScaleFade(objMehaviour, Obj20, new Vector3(2.0f, 2.0f, 2.0f), new Vector3(2.5f, 4f, 5f), 10, 25);

            // The waits add up to the timeline: the side effect at 0.2 s, the swing and slash at
            // 0.5 s, the two 704003 effects at 0.6 s, and cleanup at 1.4 s.
            yield return new WaitForSeconds(0.2f);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701310, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.7f, -1.5f, -1f), false);
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 50.0f);

    
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.PingPong, 0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025", 1, false);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790035");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1f, 1f, 0.8f, true, 0, useMaterial, Vector3.forward);
        
            yield return new WaitForSeconds(0.1f);
            // Two copies of effect 704003 are made at the same offset. They differ only in the
            // camera-relative push (forward 5 or back 4) and the animation speed (30 or 50), and
            // only the second plays a sound.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704003, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0.5f, -1.3f), false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 3, 3));
  
            Script_Functions.objSetAnimaSpeed(Obj1, 30);
          
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704003, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0.5f, -1.3f), false);
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
            Script_Functions.objSetScale(Obj11, new Vector3(2.5f, 3, 3));
            Script_Functions.objSetAnimaSpeed(Obj11, 50);
            Script_Functions.objPlaySoundEffect(Obj11, "fire005", 1, false);
           

       
            // After the last wait the slash trail is detached and Obj's life is set to 0. The idle
            // loop is restored so the attacker does not stay on the last frame of the clip.
            yield return new WaitForSeconds(0.8f);
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetLife(Obj, 0);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            yield break;
        }

        /// <summary>
        /// Same steps and values as SkillHit40007: effect 700310, sound hit001 and one white flash
        /// on the defender.
        /// </summary>
        protected IEnumerator SkillHit40008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 15.0f);


            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }

        //40009
        protected IEnumerator SkillCast40009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The cast phase returns at once, so all of 40009's presentation happens in
            // SkillMagic40009.
            yield break;
        }
        protected IEnumerator SkillMagic40009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
            {
                angleEx = angleEx * 1;
            }
            else
            {
                angleEx = angleEx * -1;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // at003_3 holds only frames 0 to 1 of at003, which keeps the attacker nearly still
            // while effect 701314 fades in through the mixer call.
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_3", 0, 1, false);
            Script_Functions.objSetAnimation(Attacker, "at003_3", WrapMode.PingPong, 0.2f);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701314, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 40, 20);

            yield return new WaitForSeconds(0.2f);

            // As in 40008, angleEx mirrors this effect's x offset and x scale to the attacker's
            // facing.
            GameObject ObjBY = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701315, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.7f, -1.5f, -1f), false);
            Script_Functions.objSetScale(ObjBY, new Vector3(angleEx * 2f, 2f, 2f));
            Script_Functions.objTranslateTo(ObjBY, Camera.mainCamera.gameObject, Vector3.back * 50.0f);

            yield return new WaitForSeconds(0.3f);

            // at003 is set first, then frames 2 to 16 are cut as at003_2 and played at animation
            // speed 20 along with the swing sound.
            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.PingPong, 0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 2, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.PingPong, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025", 1, false);

            Material useMaterial =  GData.dataLoadManager.LoadSlashMaterial(790030, "790038");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1f, 1f, 0.8f, true, 0, useMaterial, Vector3.forward);
          
            // This shorter 0.05 s wait starts the 701313 effects sooner after the slash than
            // 40008's 0.1 s wait does.
            yield return new WaitForSeconds(0.05f);
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701313, Attacker.NPCObjectView.gameObject, new Vector3(0.2f, -0.2f, -2.3f), false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetScale(Obj1, new Vector3(5f, 7, 7));
            Script_Functions.objSetAnimaSpeed(Obj1, 39);
            Script_Functions.objPlaySoundEffect(Obj1, "th002", 1, false);

            yield return new WaitForSeconds(0.2f);
            
            // The second 701313 effect is 0.2 s behind the first, lower and smaller (3, 5, 5
            // against 5, 7, 7), and pushed back toward the camera instead of forward.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701313, Attacker.NPCObjectView.gameObject, new Vector3(0.2f, -1f, -1f), false);
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
            Script_Functions.objSetScale(Obj11, new Vector3(3f, 5, 5));
            Script_Functions.objSetAnimaSpeed(Obj11, 40);
      


            // Cleanup comes at about 1.55 s after the start: the 0.2, 0.3, 0.05, 0.2 and 0.8
            // second waits added together.
            yield return new WaitForSeconds(0.8f);
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetLife(Obj, 0);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            yield break;
        }

        protected IEnumerator SkillHit40009(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }


            // Unlike the 40007 and 40008 hits, this effect is enlarged to 1.5, gets a life of 50
            // and is pushed back 4 toward the camera instead of 15.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objSetLife(Obj1, 50);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4.0f);

            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);

            // Six flashes follow, 0.1 s apart, for about 0.5 s in all. They run in the pattern
            // white at -0.5, white at 3, cyan at 3, and that pattern plays twice, so this
            // coroutine stays alive after the hit is applied.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);





     

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.1f, 0);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3, 1, 0.1f, 0);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.1f, 0);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3, 1, 0.1f, 0);
            yield break;
        }




        //40010 双枪连弹
        //不停出枪火
        protected IEnumerator Blin40010(SkillShell objMehaviour, NPCCharacter Attacker, float time, float deltatime)
        {
            // The start time is captured once, so the loop ends when GData.gameMainTotalTime
            // passes now + time. For example, time 1 and deltatime 0.1 give about ten spawns, with
            // the first one at now + 0.1.
            float now = GData.gameMainTotalTime;
            float lasttime = now;
            while (GData.gameMainTotalTime < (now + time))
            {
                // Before the next interval is due, the loop yields one frame and checks again.
                if (GData.gameMainTotalTime < (lasttime + deltatime))
                {
                    yield return null;
                    continue;
                }
                else
                {
                    // lasttime moves forward by exactly deltatime instead of jumping to the
                    // current time. After a long frame the loop goes round again without yielding
                    // and spawns the missed effects in a burst. deltatime must be positive, or
                    // lasttime never moves ahead and this branch repeats without yielding.
                    lasttime = lasttime + deltatime;
                    Vector3 Position = Vector3.zero;

                    if (Attacker.type == NPC_TYPE.AVATAR)
                    {
                        Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);
                    }
                    else
                    {
                        Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);

                    }
                    // This lookup writes into the same Position, so the effect is always created
                    // at TAGPOINT02 whichever branch ran above.
                    Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT02);
                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701310, Position);
                    // Each spawned copy of 701310 gets a life of 10 and is scaled to 1.5. The loop
                    // itself keeps no reference to these objects.
                    Script_Functions.objSetLife(Obj1, 10);
                    Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
                    Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back* 5.0f);
                }
            }
            yield break ;
        }
        //40010
        protected IEnumerator SkillCast40010(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The cast phase of 40010 returns at once; nothing shown here starts Blin40010.
            yield break;
        }

    }
}
