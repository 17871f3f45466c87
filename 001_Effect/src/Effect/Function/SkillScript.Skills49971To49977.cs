/*
 * Plays the animations, effects and sounds for skills 49971 to 49977 as coroutines in the partial
 * SkillScript class. Each id has a SkillMagic method and a SkillHit method. The SkillMagic method
 * drives the attacker through animation clips, spawns effects parented under
 * objMehaviour.transform and waits with WaitForSeconds. The SkillHit method spawns an impact
 * effect and a sound at the defender's hurt tag. Most SkillMagic methods create an empty object
 * first, check Attacker.IsDead() after the waits, and on the normal exit return the attacker to
 * IDLE and give that object a life of 0. SkillMagic49976 also starts the Trace49976 helper, which
 * leaves trails behind its projectiles.
 */
using Solleren.Characters;
using Oblefen;
using System.Collections;
using System.Collections.Generic;
using System;
using Defines = Oblefen.Defines;
using GameData = Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Charge-up in three timed stages of at002 sub-clips, with 0.2 + 0.3 + 0.5 = 1.0 second of
        /// waits, before the attacker returns to idle.
        /// </summary>
        protected IEnumerator SkillMagic49971( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            // Placeholder object for the whole cast; it is given a life of 0 only on the final
            // exit path below.
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
            UnityEngine.GameObject Obj12;
            UnityEngine.GameObject Obj2;
            UnityEngine.GameObject Obj22;

            // Stops before any animation or effect is created if the attacker is already dead when
            // the coroutine starts.
            if( Attacker.IsDead() )
            {
                yield break;
            }

            // The full at002 clip is set first; the sub-clips below are cut from it.
            Script_Functions.objSetAnimation( Attacker , "at002" , UnityEngine.WrapMode.Loop );

            // The three sub-clips take the consecutive ranges 0–4, 5–28 and 29–36 of at002 and are
            // played in that order across the stages.
            Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_1" , 0u , 4u , false );
            Script_Functions.objSetAnimation( Attacker , "at002_1" , UnityEngine.WrapMode.Loop , 0.2f );
            //播放准备聚气特效
            Obj12 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705020u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( 0 , 0 , 0 ) , false );
            // Scaled uniformly by 6, so no facing mirroring applies to this effect.
            Script_Functions.objSetScale( Obj12 , new UnityEngine.Vector3( 6 , 6 , 6 ) );
            // The fade-in arguments (30, 0) and fade-out arguments (30, 30) add up to 60, the same
            // value later passed to objSetLife for this object.
            Script_Functions.objSetMixerFade( objMehaviour , Obj12 , 0 , 255 , 30 , 0 );//透明波动
            Script_Functions.objSetMixerFadeOut( objMehaviour , Obj12 , 255 , 0 , 30 , 30 );//透明波动
            Script_Functions.objSetLife( Obj12 , 60u );
            // The second stage starts 0.2 seconds after the first effect is spawned.
            yield return new UnityEngine.WaitForSeconds( 0.2f );

            //开始聚气
            Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705019u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( 0 , -3.5f , 0 ) , false );
            Script_Functions.objSetScale( Obj2 , new UnityEngine.Vector3( 5 , 5 , 5 ) );
            Script_Functions.objSetMixerFade( objMehaviour , Obj2 , 0 , 255 , 30 , 0 );//透明波动
            Script_Functions.objSetMixerFadeOut( objMehaviour , Obj2 , 255 , 0 , 20 , 30 );//透明波动

            // Obj2 gets a camera-relative offset of forward * 5, and Obj22 below gets back * 5, so
            // the two copies of effect 705019 are pushed in opposite directions along the camera
            // axis.
            Script_Functions.objTranslateTo( Obj2 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5  );

            
            // Fade-out arguments (20, 30) add up to 50, the life given here and to Obj22.
            Script_Functions.objSetLife( Obj2 , 50u );
            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "swd000" , 1 , false );


            //播放准备聚气特效
            Obj22 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705019u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( 0 , -3.5f , 0 ) , false );
            Script_Functions.objSetScale( Obj22 , new UnityEngine.Vector3( 5 , 5 , 5 ) );
            Script_Functions.objSetMixerFade( objMehaviour , Obj22 , 0 , 90 , 30 , 0 );//透明波动
            Script_Functions.objTranslateTo( Obj22 , UnityEngine.Camera.mainCamera.gameObject, UnityEngine.Vector3.back * 5  );
            Script_Functions.objSetMixerFadeOut( objMehaviour , Obj22 , 90 , 0 , 20 , 30 );//透明波动
            Script_Functions.objSetLife( Obj22 , 50u );

            //约定动作ID为动作   动作，循环，播放时间，重跑
            Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_2" , 5u , 28u , false );
            Script_Functions.objSetAnimation( Attacker , "at002_2" , UnityEngine.WrapMode.Loop );
            // Animation speed 20 applies to at002_2; stage three raises it to 40.
            Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 20 );
            
            // The wind sound is attached to Obj22 rather than to the attacker, so it plays from
            // that effect's object.
            Script_Functions.objPlaySoundEffect( Obj22 , "wind000" , 1 , false );

            yield return new UnityEngine.WaitForSeconds( 0.3f );

            //聚气完成 攻击姿势
            Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_3" , 29u , 36u , false );
            Script_Functions.objSetAnimation( Attacker , "at002_3" , UnityEngine.WrapMode.Loop );
            Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 40 );

            // This is the last of the waits, which total 1.0 second.
            yield return new UnityEngine.WaitForSeconds( 0.5f );


            // Rechecked because the attacker can die during the waits; on that path the idle reset
            // and the placeholder's life of 0 are both skipped.
            if( Attacker.IsDead() )
            {
                yield break;
            }
            //还原动作
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default , 0.2f );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }




        /// <summary>
        /// Impact for 49971: effect 700310 and sound hit001 at the defender's hurt tag, with a
        /// small random offset.
        /// </summary>
        protected IEnumerator SkillHit49971( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            // Each axis gets a random offset in −0.3..0.3, so each hit lands at a slightly
            // different point around the tag.
            float ranfireX = UnityEngine.Random.Range( -0.3f , 0.3f );
            float ranfireY = UnityEngine.Random.Range( -0.3f , 0.3f );

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            // Avatars use the PC tag index table and every other type uses the NPC table; Position
            // starts at zero and is filled through ref.
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            // The jitter changes only x and y; z stays at the tag's depth.
            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700310u , Position + new UnityEngine.Vector3( ranfireX , ranfireY , 0 ) );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit001" , 1 , false );
            // Same camera-relative back * 5 offset as the other hit effects in this class.
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );

            yield break;
        }




        /// <summary>
        /// Reach attack on at003: a wind-up sub-clip with effect 705015, then a reach sub-clip with
        /// effect 705016, then idle after 1.0 second of waits.
        /// </summary>
        protected IEnumerator SkillMagic49972( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            // angleEx is +1 only when objGetAngleEx returns exactly 90 and −1 for any other value,
            // including 89.9; it mirrors the x offsets and x scales below.
            float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
            float angleEx = 1f;
            if( Angle == 90f )
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }
            // Created after the facing is read and before the death check, as in the other
            // SkillMagic methods.
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
            if( Attacker.IsDead() )
            {
                yield break;
            }


            Script_Functions.objSetAnimation( Attacker , "at003" , UnityEngine.WrapMode.Loop );

            Script_Functions.objAddClipAnim( Attacker , "at003" , "at003_1" , 0u , 7u , false );
            Script_Functions.objSetAnimation( Attacker , "at003_1" , UnityEngine.WrapMode.Loop );
            // Speed 20 applies to at003_1; the next sub-clip is started without a speed call.
            Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 20 );
            // The x offset is −angleEx * 0, which is 0 for either facing, so only the x scale
            // mirrors: facing 90 gives a scale x of −2, any other facing gives 2.
            UnityEngine.GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705015u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( -angleEx * 0f , -0.8f , 0 ) , false );
            Script_Functions.objSetScale( Obj2 , new UnityEngine.Vector3( -angleEx * 2 , 2 , 2 ) );
            // Fades from 255 to 0; no objSetLife is called for this object.
            Script_Functions.objSetMixerFadeOut( objMehaviour , Obj2 , 255 , 0 , 20 , 20 );				//逐渐隐藏
            Script_Functions.objTranslateTo( Obj2 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );

            // The reach clip at003_2 (frames 8–15) starts after 0.4 seconds.
            yield return new UnityEngine.WaitForSeconds( 0.4f );
            //伸手
            Script_Functions.objAddClipAnim( Attacker , "at003" , "at003_2" , 8u , 15u , false );
            Script_Functions.objSetAnimation( Attacker , "at003_2" , UnityEngine.WrapMode.Loop , 0.1f );


            //播放前半段伸手过程的特效
            UnityEngine.GameObject Obj12 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705016u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( -angleEx * 4 , -0.9f , 0 ) , false );
            Script_Functions.objSetScale( Obj12 , new UnityEngine.Vector3( -angleEx * 10 , 10 , 10 ) );
            Script_Functions.objSetMixerFadeOut( objMehaviour , Obj12 , 255 , 0 , 20 , 40 );
            Script_Functions.objTranslateTo( Obj12 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );


            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "sht001" , 1 , false );
            // The total wait is 0.4 + 0.6 = 1.0 second before idle.
            yield return new UnityEngine.WaitForSeconds( 0.6f );


            // Only the path that survives this check resets to idle and sets the placeholder's
            // life to 0.
            if( Attacker.IsDead() )
            {
                yield break;
            }
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }








        /// <summary>
        /// Impact for 49972: effect 700503 and sound hit003 exactly at the hurt tag, with no random
        /// offset.
        /// </summary>
        protected IEnumerator SkillHit49972( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700503u , Position );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit003" , 1 , false );
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );


            yield break;
        }







        /// <summary>
        /// Plays at002 once through by waiting for the reported animation time, then returns to
        /// idle.
        /// </summary>
        protected IEnumerator SkillMagic49973( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
            if( Attacker.IsDead() )
            {
                yield break;
            }

            Script_Functions.objSetAnimation( Attacker , "at002" , UnityEngine.WrapMode.Loop );

            // objGetAnimaTime is read right after at002 is set, so the wait uses the length of the
            // animation current at that moment.
            yield return new UnityEngine.WaitForSeconds( Script_Functions.objGetAnimaTime( Attacker.NPCObjectView.gameObject ) );

            //还原动作
            if( Attacker.IsDead() )
            {
                yield break;
            }
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }

        /// <summary>
        /// Impact for 49973: effect 700020 and sound hit000 at the hurt tag.
        /// </summary>
        protected IEnumerator SkillHit49973( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700020u , Position );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit000" , 1 , false );
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );

            yield break;
        }








        /// <summary>
        /// Holds the at002 pose at speed 0 while effect 705005 plays, releases it after 0.3
        /// seconds, then idles after another 0.3 seconds.
        /// </summary>
        protected IEnumerator SkillMagic49974( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
            if( Attacker.IsDead() )
            {
                yield break;
            }
            //约定动作ID为动作   动作，循环，播放时间，重跑
            Script_Functions.objSetAnimation( Attacker , "at002" , UnityEngine.WrapMode.Loop );
            // Speed 0 keeps at002 held until objResetAnimationSpeed runs after the first wait.
            Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 0 );




            // Offset only on z (−0.3), with uniform scale 2, so this effect does not depend on
            // facing.
            UnityEngine.GameObject Obj11 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705005u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( 0 , 0 , -0.3f ) , false );
            Script_Functions.objSetScale( Obj11 , new UnityEngine.Vector3( 2 , 2 , 2 ) );
            Script_Functions.objTranslateTo( Obj11 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );

            // Life of 20; no fade is set for this object.
            Script_Functions.objSetLife( Obj11 , 20u );


            // The sound plays from the effect object, while stp011 below plays from the attacker.
            Script_Functions.objPlaySoundEffect( Obj11 , "cg000" , 1 , false );


            yield return new UnityEngine.WaitForSeconds( 0.3f );

            // Restores the speed that was set to 0 above.
            Script_Functions.objResetAnimationSpeed( Attacker.NPCObjectView.gameObject );
            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "stp011" , 1 , false );


            // The death check sits between the two 0.3-second waits; a death during the second
            // wait does not stop the idle reset.
            if( Attacker.IsDead() )
            {
                yield break;
            }
            yield return new UnityEngine.WaitForSeconds( 0.3f );

            //还原动作
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default , 0.2f );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }







        /// <summary>
        /// Same impact as SkillHit49972 (700503 and hit003), plus a white flash on the defender.
        /// </summary>
        protected IEnumerator SkillHit49974( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700503u , Position );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit003" , 1 , false );
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );

            // White flash on the defender with arguments 3, 1, 0.2 and 0; the same call is used in
            // SkillHit49975, 49976 and 49977.
            Script_Functions.objFlashCos( objMehaviour , Defender , UnityEngine.Color.white , 3f , 1 , 0.2f , 0f );
            yield break;
        }







        /// <summary>
        /// Single sword slash on at002 using a loaded slash material, detached after 0.5 seconds.
        /// </summary>
        protected IEnumerator SkillMagic49975( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
            if( Attacker.IsDead() )
            {
                yield break;
            }

            Script_Functions.objSetAnimation( Attacker , "at002" , UnityEngine.WrapMode.Loop );

            // The material is loaded on every cast with id 790020 and name "790029".
            UnityEngine.Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020u , "790029" );
            // Slash trail from tag TAGPOINT02 along Vector3.forward, with arguments 1.0, 1.0 and
            // 0.3; the returned object is kept so it can be detached later.
            UnityEngine.GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker , Defines.MODELTAGINDEX_NPC.TAGPOINT02 , 1.0f , 1.0f , 0.3f , true , 0 , useMaterial , UnityEngine.Vector3.forward );
            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "swd014" , 1 , false );
            yield return new UnityEngine.WaitForSeconds( 0.5f );

            //还原动作
            if( Attacker.IsDead() )
            {
                yield break;
            }
            // The detach runs only on the surviving path, before the idle reset.
            Script_Functions.objDetach( TempObj01 );
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }


        /// <summary>
        /// Impact for 49975: effect 700310 and hit001 at the hurt tag without jitter, plus the
        /// white flash.
        /// </summary>
        protected IEnumerator SkillHit49975( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700310u , Position );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit001" , 1 , false );
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );

            Script_Functions.objFlashCos( objMehaviour , Defender , UnityEngine.Color.white , 3f , 1 , 0.2f , 0f );
            yield break;
        }






        /// <summary>
        /// Leaves a trail of effect 705011 copies behind obj, using GData.gameMainTotalTime as the
        /// clock, until obj becomes null.
        /// </summary>
        protected IEnumerator Trace49976( SkillShell objMehaviour , UnityEngine.GameObject obj , UnityEngine.Vector3 translate )
        {
            // The timer starts at the game time when the coroutine begins, not when the first copy
            // is spawned.
            float time = GData.gameMainTotalTime;
            // UnityEngine.Object overloads ==, so the loop also ends once the traced object has
            // been destroyed.
            while( obj != null )
            {
                // Until 0.06 seconds have passed since the last step, this frame only yields.
                if( GData.gameMainTotalTime < time + 0.06f )
                {
                    yield return null;
                    continue;
                }
                // The step advances by a fixed 0.06 rather than jumping to the current time.
                // Starting at 10.00, a frame at 10.07 spawns a copy and sets time to 10.06; a
                // frame at 10.13 spawns one and sets 10.12; a frame at 10.14 spawns none.
                time += 0.06f;
                UnityEngine.Vector3 pos = obj.transform.position;
                // Each copy is created at obj's position at that moment and parented under
                // objMehaviour, not under obj, so it stays where it was spawned.
                UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 705011u , pos );
                Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , translate );
                // Every spawn yields, so at most one copy is made per frame even if the game time
                // jumps by several steps.
                yield return null;
            }
            yield break;
        }


        /// <summary>
        /// Double projectile on at004: two pairs of effects at heights 1.4 and 1.7; the 705010 pair
        /// is traced to the defender and leaves trails through Trace49976.
        /// </summary>
        protected IEnumerator SkillMagic49976( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
            float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
            float angleEx = 1f;
            if( Angle == 90f )
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            if( Attacker.IsDead() )
            {
                yield break;
            }


            // Sub-clips 0–4 and then 5–7 of at004, each started with the extra 0.2 argument, 0.3
            // seconds apart.
            Script_Functions.objAddClipAnim( Attacker , "at004" , "at004_1" , 0u , 4u , false );
            Script_Functions.objSetAnimation( Attacker , "at004_1" , UnityEngine.WrapMode.Loop , 0.2f );

            yield return new UnityEngine.WaitForSeconds( 0.3f );
            Script_Functions.objAddClipAnim( Attacker , "at004" , "at004_2" , 5u , 7u , false );
            Script_Functions.objSetAnimation( Attacker , "at004_2" , UnityEngine.WrapMode.Loop , 0.2f );



            //播放前半段伸手过程的特效
            UnityEngine.GameObject ObjAttachTo5 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705012u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( angleEx * 0.5f , 1.4f , 0 ) , true );
            UnityEngine.GameObject ObjAttachTo6 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705012u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( angleEx * 0.5f , 1.7f , 0 ) , true );
            Script_Functions.objSetScale( ObjAttachTo5 , new UnityEngine.Vector3( -angleEx * 2 , 2 , 2 ) );
            Script_Functions.objSetScale( ObjAttachTo6 , new UnityEngine.Vector3( -angleEx * 2 , 2 , 2 ) );
            Script_Functions.objTranslateTo( ObjAttachTo5 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5  );
            // In each pair, the lower object (1.4) gets the back * 5 camera offset and the upper
            // one (1.7) gets forward * 5.
            Script_Functions.objTranslateTo( ObjAttachTo6 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5  );

            //播放特效
            UnityEngine.GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705010u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( 0 , 1.4f , 0 ) , true );
            UnityEngine.GameObject ObjAttachTo1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705010u , Attacker.NPCObjectView.gameObject , new UnityEngine.Vector3( 0 , 1.7f , 0 ) , true );
            Script_Functions.objTranslateTo( ObjAttachTo , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5  );
            Script_Functions.objTranslateTo( ObjAttachTo1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5  );
            Script_Functions.objSetScale( ObjAttachTo , new UnityEngine.Vector3( angleEx * 2 , 2 , 2 ) );
            Script_Functions.objSetScale( ObjAttachTo1 , new UnityEngine.Vector3( angleEx * 2 , 2 , 2 ) );
            // Both sounds start 0.1 seconds after the projectiles appear, from the lower
            // projectile.
            yield return new UnityEngine.WaitForSeconds( 0.1f );
            Script_Functions.objPlaySoundEffect( ObjAttachTo , "sht010" , 1 , false );
            Script_Functions.objPlaySoundEffect( ObjAttachTo , "hit010" , 1 , false );


            //第二个攻击
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // Both projectiles are traced to the defender's NPC hurt tag with the same speed, the
            // same 0.5 argument and a zero offset.
            Script_Functions.objSetTraceTo( Attacker , Defender , ObjAttachTo , Defender.prefabobject , Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT , speed , 0.5f , false , true , new UnityEngine.Vector3( 0 , 0 , 0  ) );
            Script_Functions.objSetTraceTo( Attacker , Defender , ObjAttachTo1 , Defender.prefabobject , Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT , speed , 0.5f , false , true , new UnityEngine.Vector3( 0 , 0 , 0  ) );
            // The trails are started on objMehaviour, so they run separately from this coroutine
            // and keep going after it ends, until each projectile is gone. Each trail keeps the
            // camera offset of the projectile it follows.
            objMehaviour.StartCoroutine( Trace49976( objMehaviour , ObjAttachTo , UnityEngine.Vector3.back * 5) );
            objMehaviour.StartCoroutine( Trace49976( objMehaviour , ObjAttachTo1 , UnityEngine.Vector3.forward * 5 ) );

            // The waits total 0.3 + 0.1 + 0.5 = 0.9 seconds before the idle reset.
            yield return new UnityEngine.WaitForSeconds( 0.5f );


            if( Attacker.IsDead() )
            {
                yield break;
            }
            //还原动作
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default , 0.2f );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }








        /// <summary>
        /// Impact for 49976: effect 700503 and hit003 with the same ±0.3 x/y jitter as
        /// SkillHit49971, plus the white flash.
        /// </summary>
        protected IEnumerator SkillHit49976( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            float ranfireX = UnityEngine.Random.Range( -0.3f , 0.3f );
            float ranfireY = UnityEngine.Random.Range( -0.3f , 0.3f );

            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700503u , Position + new UnityEngine.Vector3( ranfireX , ranfireY , 0 ) );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit003" , 1 , false );
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );
            
            Script_Functions.objFlashCos( objMehaviour , Defender , UnityEngine.Color.white , 3f , 1 , 0.2f , 0f );

            yield break;
        }









        /// <summary>
        /// Fast double slash on at001 at speed 20, with trails from two tags, detached after 0.45
        /// seconds of waits in total.
        /// </summary>
        protected IEnumerator SkillMagic49977( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , UnityEngine.Vector3 hitPosition , float fAnimRate , GameData._MAGICDATA_ pMagicData )
        {
            UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

            if( Attacker.IsDead() )
            {
                yield break;
            }
            //动作1
            Script_Functions.objSetAnimation( Attacker , "at001" , UnityEngine.WrapMode.Loop , 0.2f );
            Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 20 );
            // The slashes are added 0.05 seconds after at001 starts.
            yield return new UnityEngine.WaitForSeconds( 0.05f );

            //播放斩击动作
            UnityEngine.Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020u , "790029" );
            // Both slashes share the loaded material and use arguments 0.5, 0.5 and 0.3.
            // TAGPOINT02 points along forward, and the next slash, from TAGPOINT01, points along
            // up.
            UnityEngine.GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker , Defines.MODELTAGINDEX_NPC.TAGPOINT02 , 0.5f , 0.5f , 0.3f , true , 0 , useMaterial , UnityEngine.Vector3.forward );
            UnityEngine.GameObject TempObj02 = Script_Functions.objAddSwordSlash( Attacker , Defines.MODELTAGINDEX_NPC.TAGPOINT01 , 0.5f , 0.5f , 0.3f , true , 0 , useMaterial , UnityEngine.Vector3.up );
            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "swd015" , 1 , false );

            // Nothing has yielded since the last check, so this check repeats the earlier state.
            // After the 0.4-second wait, objSetAnimation refuses idle for a dead attacker.
            if( Attacker.IsDead() )
            {
                yield break;
            }

            // The trails stay attached for 0.4 seconds.
            yield return new UnityEngine.WaitForSeconds( 0.4f );

            //还原动作
            Script_Functions.objDetach( TempObj01 );
            Script_Functions.objDetach( TempObj02 );
            Script_Functions.objSetAnimation( Attacker , Solleren.Characters.PLAY_ANIME.IDLE , UnityEngine.WrapMode.Default );
            Script_Functions.objSetLife( Obj , 0u );

            yield break;
        }


        /// <summary>
        /// Impact for 49977: effect 700310 at the hurt tag without jitter; the flash is started
        /// before the sound and the camera offset are applied.
        /// </summary>
        protected IEnumerator SkillHit49977( SkillShell objMehaviour , NPCCharacter Attacker , NPCCharacter Defender , GameData._MAGICDATA_ pMagicData , int hitIndex )
        {
            UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
            if( Defender.type == NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position , Defender , Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700310u , Position );
            Script_Functions.objFlashCos( objMehaviour , Defender , UnityEngine.Color.white , 3f , 1 , 0.2f , 0f );
            Script_Functions.objPlaySoundEffect( Obj1 , "hit001" , 1 , false );
            Script_Functions.objTranslateTo( Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5 );




            yield break;
        }



    }
}
