/*
 * Plays the attacker-side and hit-side visuals for skills 1 to 8. Each skill has up to three
 * coroutines: Cast, Magic and Hit. The Cast coroutines end at once. The Magic coroutines drive the
 * attacker's animation, its speed, sword-slash trails and sounds, with timings taken from
 * pMagicData millisecond fields divided by 1000 and scaled by fAnimRate. The Hit coroutines spawn
 * an effect at the defender's hurt tag and flash the defender. The only state shared between calls
 * is the attacker's current animation name: skills 2 to 4 and skills 5 and 6 read it to decide how
 * to blend in and whether they may still return the attacker to idle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Characters;
using Oblefen.Defines;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Does no work and finishes on its first step, so a caller that runs the Cast stage
        /// completes immediately for this skill.
        /// </summary>
        protected IEnumerator SkillCast1( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }
        
        /// <summary>
        /// Swings once, keeps the trail attached until just after the first hit time, then blends
        /// to idle with a blend value that is fitted to the stun window.
        /// </summary>
        protected IEnumerator SkillMagic1( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            // nHitTime[0] is in milliseconds, for example 500 ms at fAnimRate 1 gives t = 0.5 s,
            // and at fAnimRate 0.5 gives 0.25 s.
            float t = pMagicData.nHitTime[0]/(1000.0f)*fAnimRate;
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "w07at00001", WrapMode.ClampForever, 0.1f*fAnimRate);
            // The speed argument is an int, so t*60 is truncated: 0.5 s gives 30, and 0.258 s
            // gives 15 rather than 15.48.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(t*60));
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.2f, 0f, (0.5f)*fAnimRate, true, 0, GData.dataLoadManager.LoadSlashMaterial(790020, "790027"), Vector3.right);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd020", 1f, false);
            // Waits for the hit time plus a margin that is also scaled by fAnimRate, so the trail
            // stays on through the hit.
            yield return new WaitForSeconds(t+0.1f*fAnimRate);
            Script_Functions.objDetach(TempObj01);
            // t2 is the part of the attacker's stun left after the wait above: uStunAttacker 1000,
            // t 0.5, fAnimRate 1 gives 1.0 - 0.5 - 0.1 = 0.4.
            float t2 = pMagicData.uStunAttacker/(1000.0f)*fAnimRate - t - 0.1f*fAnimRate;
            //t * skilltime :  stun 시간안에 모션이 파괴되도록
            if (t > t2)
            {
                t = t2;
            }
            else
            {
                // Otherwise t is blended toward t2 by fAnimRate: t 0.25, t2 0.7, fAnimRate 0.5
                // gives 0.125 + 0.35 = 0.475, and at fAnimRate 1 the result is simply t.
                t = t * fAnimRate + t2 * ( 1f - fAnimRate );
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, t);
            Script_Functions.objSetLife(Obj, 0);
        }
        
        /// <summary>
        /// Same hit sequence as skills 2 to 4, plus a holder object under objMehaviour.
        /// </summary>
        protected IEnumerator SkillHit1( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The holder is given life 300 rather than 0, unlike the holders in the Magic
            // coroutines, and nothing else in this method touches it.
            Script_Functions.objSetLife(Obj, 300);
            Vector3 Position = Vector3.zero;
            // Avatars and other NPCs index their hurt tag through different enums, so the defender
            // type picks which enum is passed. Position stays Vector3.zero unless the call fills
            // it.
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            // Moves the spawned effect relative to the main camera by Vector3.back*5 after the
            // effect is placed at the hurt position.
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            yield break;
        }
        
        
        
        protected IEnumerator SkillCast2( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }

        protected IEnumerator SkillMagic2( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            // First step of a three-clip combo cut from the one source w02at00001. This step
            // builds clip _1, SkillMagic3 builds _2 and SkillMagic4 builds _3. The holder Obj also
            // carries this skill's opening sound.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objAddClipAnim( Attacker, "w02at00001" );
            // When the attacker is still playing _3 from the end of a previous combo, clip _1 is
            // cut from range 2..8 instead of 0..8. The last objSetAnimation argument then becomes
            // 0.5 instead of 0.1 (times fAnimRate).
            bool beginlastmagic = Script_Functions.objGetAnimationName(Attacker)=="w02at00001_3";
            if( beginlastmagic )
                Script_Functions.objAddClipAnim( Attacker, "w02at00001", "w02at00001_1", 2, 8,  false);
            else
                Script_Functions.objAddClipAnim( Attacker, "w02at00001", "w02at00001_1", 0, 8,  false);
            // Unlike skill 1, the whole timing here comes from uStunAttacker. For example, 800 ms
            // at fAnimRate 1 gives t = 0.8 s.
            float t = pMagicData.uStunAttacker/(1000.0f)*fAnimRate;
            if( beginlastmagic )
                Script_Functions.objSetAnimation(Attacker, "w02at00001_1", WrapMode.ClampForever, 0.5f*fAnimRate);
            else
                Script_Functions.objSetAnimation(Attacker, "w02at00001_1", WrapMode.ClampForever, 0.1f*fAnimRate);
            // The clip speed is set from 90% of t. With t 0.8 this is 0.8*0.9*60 = 43.2, truncated
            // to 43.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(t*0.9f*60));
            Script_Functions.objPlaySoundEffect(Obj, "hit001", 1f, false);
            // The three waits are 0.3t, 0.6t and 0.1t + 0.1, which total t + 0.1. With t 0.8 they
            // are 0.24, 0.48 and 0.18 s, and the trail starts after the first wait.
            yield return new WaitForSeconds(t*0.3f);
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0.8f, (0.5f)*fAnimRate, true, 0, GData.dataLoadManager.LoadSlashMaterial(790020, "790028"), Vector3.down);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd011", 1f, false);
            yield return new WaitForSeconds(t*0.6f);
            // The clip is frozen, and later sent to idle, only if _1 is still the current
            // animation. A skill that replaced the clip in the meantime is therefore left alone.
            if( Script_Functions.objGetAnimationName(Attacker)=="w02at00001_1")
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(t*0.1f+0.1f);

            if( Script_Functions.objGetAnimationName(Attacker)=="w02at00001_1")
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, t);
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetLife(Obj, 0);
        }
        
        protected IEnumerator SkillHit2( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            Vector3 Position = Vector3.zero;
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        
        
        protected IEnumerator SkillCast3( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }

        protected IEnumerator SkillMagic3( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // Clip _2 continues the source from range 8..12, right where _1 ends.
            Script_Functions.objAddClipAnim( Attacker, "w02at00001", "w02at00001_2", 8, 12,  false);
            // Coming straight from _1, the last objSetAnimation argument is 0 so the two clips
            // join without a blend. Otherwise 0.1*fAnimRate is used.
            if( Script_Functions.objGetAnimationName(Attacker)=="w02at00001_1")
                Script_Functions.objSetAnimation(Attacker, "w02at00001_2", WrapMode.ClampForever, 0f);
            else
                Script_Functions.objSetAnimation(Attacker, "w02at00001_2", WrapMode.ClampForever, 0.1f*fAnimRate);
            
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790028");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0.8f, (0.5f)*fAnimRate, true, 0, useMaterial, Vector3.down);
            // Speed and wait both come from t = uStunAttacker/1000*fAnimRate. The extra 0.1 s wait
            // is not scaled by fAnimRate here.
            float t = pMagicData.uStunAttacker/(1000.0f)*fAnimRate;
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(t*60));
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd012", 1f, false);
            yield return new WaitForSeconds(t+0.1f);
            // Returns to idle only if _2 was not replaced during the wait. The trail is detached
            // in either case.
            if( Script_Functions.objGetAnimationName(Attacker)=="w02at00001_2" )
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, t);
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetLife(Obj, 0);
        }
        
        protected IEnumerator SkillHit3( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            Vector3 Position = Vector3.zero;
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        
        
        protected IEnumerator SkillCast4( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }
        
        protected IEnumerator SkillMagic4( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // Last combo step: clip _3 covers range 12..20 and joins with no blend when _2 is
            // current. SkillMagic2 checks for _3 so that a following combo can start from range 2.
            Script_Functions.objAddClipAnim( Attacker, "w02at00001", "w02at00001_3", 12, 20,  false);
            if( Script_Functions.objGetAnimationName(Attacker)=="w02at00001_2")
                Script_Functions.objSetAnimation(Attacker, "w02at00001_3", WrapMode.ClampForever, 0f);
            else
                Script_Functions.objSetAnimation(Attacker, "w02at00001_3", WrapMode.ClampForever, 0.1f*fAnimRate);
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790028");
            // The trail uses larger size arguments (1.2) and a longer scaled time (1f*fAnimRate)
            // than steps 2 and 3, on the same material.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.2f, 1.2f, (1f)*fAnimRate, true, 0, useMaterial, Vector3.down);
            float t = pMagicData.uStunAttacker/(1000.0f)*fAnimRate;
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(t*60));
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd021", 1f, false);
            yield return new WaitForSeconds(t+0.1f );
            if( Script_Functions.objGetAnimationName(Attacker)=="w02at00001_3" )
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, t);
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetLife(Obj, 0);
        }
        
        protected IEnumerator SkillHit4( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            Vector3 Position = Vector3.zero;
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        
        
        protected IEnumerator SkillCast5( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }

        protected IEnumerator SkillMagic5( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Records the start on the game clock. Every later speed and wait in this coroutine is
            // computed against this value rather than against elapsed waits.
            float time = GData.gameMainTotalTime;
            float t0 = pMagicData.nHitTime[0]/(1000.0f)*fAnimRate;
            float t1 = pMagicData.nHitTime[1]/(1000.0f)*fAnimRate;
            // Restarts w03at00001 from normalized time 0 with ClampForever, so the polls below can
            // rely on the clip not looping.
            Script_Functions.objSetAnimation(Attacker, "w03at00001", WrapMode.ClampForever, t0*0.3f);
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "w03at00001", 0);           //앞으로 달라붙여서 공격하는 동작
            // Speed for the approach part. For example, t0 0.5 gives 0.5*0.3/4*26*60 = 58.5, which
            // is truncated to 58.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(t0*0.3f/4*26*60));
            // Polls each frame until the clip reaches 1/6.5 (= 4/26) of its length, then starts
            // both hand trails.
            while( Script_Functions.objGetAnimationNormalizedTime(Attacker)<(1.0f/6.5f) )
                yield return null;
            
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790023");
            Material useMaterial1 = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0f, 0.5f, true, 0, useMaterial, Vector3.down);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 0.5f, 0f, 0.5f, true, 0, useMaterial1, Vector3.down);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd011", 1f, false);
            // Re-derives the speed from the time still left until the first hit, time + t0 - now.
            // If the approach ran late, the remaining part plays faster.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)((time+t0-GData.gameMainTotalTime)/5f*26*60));
            while( Script_Functions.objGetAnimationNormalizedTime(Attacker)<(6.0f/13.0f) )
                yield return null;
            Script_Functions.objDetach(TempObj01);
            // After the right-hand trail is removed at 12/26, the speed is re-derived again from
            // the time left until the second hit t1.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)((time+t1-GData.gameMainTotalTime)/2f*26*60));
            
            // Absolute game-clock deadline at which the attacker's stun ends.
            float stun = time+pMagicData.uStunAttacker/(1000.0f)*fAnimRate;
            // Stops at 17/26 of the clip or at the stun deadline, whichever comes first.
            // SkillMagic6 resumes this same clip from 17.1/26.
            while( Script_Functions.objGetAnimationNormalizedTime(Attacker)<(17.0f/26.0f) && GData.gameMainTotalTime<stun )
                yield return null;
            Script_Functions.objDetach(TempObj02);
            // The clip is frozen only when the deadline has not yet passed. The idle check below
            // relies on that speed of 0.
            if( GData.gameMainTotalTime<stun )
                Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            // Waits until 0.15 s past the stun deadline, measured on the game clock from the
            // current moment.
            yield return new WaitForSeconds(stun-GData.gameMainTotalTime+0.15f);
            // Returns to idle only if w03at00001 is still current and still frozen. If another
            // skill took over or changed its speed, the attacker is left as is.
            if( Script_Functions.objGetAnimationName(Attacker)=="w03at00001" && Attacker.Animation["w03at00001"].speed==0 )
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f*fAnimRate);
            Script_Functions.objSetLife(Obj, 0);
            
        }
        
        protected IEnumerator SkillHit5( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            Vector3 Position = Vector3.zero;
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // Random.Range with float bounds includes both ends, so each hit effect is offset by
            // up to ±0.1 in x and y from the hurt tag.
            float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
            float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position+new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            yield break;
        }
        
        
        protected IEnumerator SkillCast6( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }
        
        protected IEnumerator SkillMagic6( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            float time = GData.gameMainTotalTime;
            // Finisher for the w03at00001 clip. It is timed by nHitTime[0] for the swing and by
            // uStunAttacker for the hold.
            float t = pMagicData.nHitTime[0]/(1000.0f)*fAnimRate;
            // If SkillMagic5 left w03at00001 running, the clip is not restarted; only its position
            // is moved.
            if( Script_Functions.objGetAnimationName(Attacker)!="w03at00001" )
                Script_Functions.objSetAnimation(Attacker, "w03at00001", WrapMode.ClampForever, 0.1f*fAnimRate);
            // Jumps just past 17/26, the point where SkillMagic5 stops.
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "w03at00001", (17.1f/26f));
            // For example, t 0.59 gives 0.59/5.8999996*26*60 ≈ 156 after truncation.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(t/5.8999996f*26*60));
            
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790023");
            Material useMaterial1 = GData.dataLoadManager.LoadSlashMaterial(790020, "790026");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.5f, 0f, 0.5f, true, 0, useMaterial, Vector3.down);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd012", 1f, false);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 0.5f, 0f, 0.5f, true, 0, useMaterial1, Vector3.down);
            // Waits each frame until the clip reaches its end. This relies on ClampForever so that
            // normalized time can reach 1.
            while( Script_Functions.objGetAnimationNormalizedTime(Attacker)<1 )
                yield return null;
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);
            // The speed is reset before the one-unit clip _1 (range 25..26) is built, placed at
            // its end and frozen at speed 0. This holds the final pose.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            
            Script_Functions.objAddClipAnim( Attacker, "w03at00001", "w03at00001_1", 25, 26,  false);
            Script_Functions.objSetAnimation(Attacker, "w03at00001_1", WrapMode.ClampForever, 0f);
            Script_Functions.objSetAnimationNormalizedTime(Attacker, "w03at00001_1", 1);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            float stun = time+pMagicData.uStunAttacker/(1000.0f)*fAnimRate;
            // Holds until 0.15 s past the stun deadline that was measured from the start of the
            // coroutine.
            yield return new WaitForSeconds(stun-GData.gameMainTotalTime+0.15f);
            // Goes to idle only if the held clip _1 is still current.
            if( Script_Functions.objGetAnimationName(Attacker)=="w03at00001_1" )
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f*fAnimRate);
            Script_Functions.objSetLife(Obj, 0);
        }
        
        protected IEnumerator SkillHit6( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            Vector3 Position = Vector3.zero;
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        
        protected IEnumerator SkillCast7( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }

        protected IEnumerator SkillMagic7( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objAddClipAnim( Attacker, "w14at00001" );
            Script_Functions.objAddClipAnim( Attacker, "w14at00001", "w14at00001_1", 0, 8,  false);
            Script_Functions.objSetAnimation(Attacker, "w14at00001_1", WrapMode.ClampForever, 0.1f*fAnimRate);
            // Unlike the other Magic coroutines, the speed here is a fixed 18 scaled by fAnimRate,
            // not derived from pMagicData. At fAnimRate 0.5 it is 9.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, (int)(18*fAnimRate));
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            GameObject SlashObj = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0.8f, (0.5f)*fAnimRate, true, 0, useMaterial, Vector3.down);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd001", 1f, false);
            // The trail and holder are released after the stun time plus 0.2 s. Idle is then set
            // only if _1 is still playing.
            yield return new WaitForSeconds(pMagicData.uStunAttacker/(1000.0f)*fAnimRate + 0.2f);
            Script_Functions.objDetach(SlashObj);
            Script_Functions.objSetLife(Obj, 0);
            if( Script_Functions.objGetAnimationName(Attacker)=="w14at00001_1" )
                Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f*fAnimRate);
        }
        
        protected IEnumerator SkillHit7( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )
        {
            Vector3 Position = Vector3.zero;
            if ( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // Same placement as the other Hit coroutines, but with a different effect id, a
            // stronger flash argument (3.0) and the hit001 sound.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f, false);
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            yield break;
        }
        
        protected IEnumerator SkillCast8( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
        {
            yield break;
        }
    }
}
