/*
 * Plays skill 1209 as Unity coroutines on the partial SkillScript class. SkillMagic1209 swaps the
 * weapon for a prop and holds the attacker's animation speed at 0 for two 0.2-second steps. It
 * then builds cover, vortex and lightning layers whose X offsets and scales follow angleEx. Next
 * it starts Elect1209 and Elect1209_2 on objMehaviour, which run alongside it and each scatter 30
 * randomly placed objects, while it carries on and finally restores the weapon and the idle pose.
 * SkillHit1209 places one object at the defender's TAGHURT position, plays a sound and flashes the
 * defender white and then cyan. SkillCast1209 only yields once.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast1209( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )                        //游侠 瞬步电击 蓄力开始 
        {
            yield return null;
        }

        /// <summary>
        /// Spawns 30 objects of 701221 at random spots next to the attacker, on an easing schedule
        /// that totals about 0.5 seconds. angleEx comes from SkillMagic1209 and flips the sign of
        /// both the X offset and the X scale.
        /// </summary>
        protected IEnumerator Elect1209( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender ,float angleEx)
        {
            float[] t = new float[30];                                                                   //给定的时间集
            for ( uint i = 0; i < t.Length; i++ )
            {
                // t[i] = 0.5*cos(PI*(30-i)/60), which equals 0.5*sin(PI*i/60). So t[0] is about 0,
                // t[1] is about 0.0262 and t[29] is about 0.4993. Because the waits are the
                // differences, the gaps shrink from about 0.026 s to about 0.002 s and the spawns
                // speed up toward the end. The int minus uint expression is evaluated as long
                // before the multiplication by the float PI.
                t[i] = 0.5f * Mathf.Cos( Mathf.PI * ( t.Length - i ) / 2 / t.Length );
            }
            for ( uint i = 0; i < t.Length; i++ )
            {
                // The float overload of Random.Range is used here (the int 2 converts to float). X
                // falls between -4 and -0.5 and Y between -3.5 and 2. Before angleEx is applied,
                // each object therefore sits 0.5 to 4 units to one side of the attacker.
                float ranfireX = Random.Range( -0.5f, -4 );
                float ranfireY = Random.Range( 2, -3.5f );

                GameObject objEffect = Script_Functions.objCreateObjectRelative( objMehaviour.transform,                   //特效
                ( uint )701221, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * ranfireX, ranfireY , 0 ), false );

                Script_Functions.objTranslateTo( objEffect, Camera.mainCamera.gameObject, Vector3.back * 7 );              //设置该特效离摄像机方向

                Script_Functions.objSetScale(objEffect, new Vector3(angleEx * 4.5f, 4.5f, 4.5f));                                //缩放法阵
                
                // The uint argument grows with the index, from 2 for the first object up to 60 for
                // the thirtieth, so later objects get larger life values.
                Script_Functions.objSetLife (objEffect,(i+1)*2);

                // The first object waits t[0] and each later one waits t[i] - t[i-1], so the waits
                // add up to t[29]. Unity's WaitForSeconds never resumes before the next frame, so
                // at real frame rates the tiny late gaps are paced by frames.
                if ( i == 0 )
                    yield return new WaitForSeconds( t[i] );
                else
                    yield return new WaitForSeconds( t[i] - t[i - 1] );
            }
        }

        /// <summary>
        /// Uses the same schedule shape with an amplitude of 1. The waits total about 0.9986
        /// seconds, with a first gap of about 0.052 s and a last gap of about 0.004 s. It spawns
        /// 700431 objects with no scale call and life values from 1 to 30.
        /// </summary>
        protected IEnumerator Elect1209_2( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, float angleEx )
        {
            float[] t = new float[30];                                                                   //给定的时间集
            for ( uint i = 0; i < t.Length; i++ )
            {
                t[i] = 1 * Mathf.Cos( Mathf.PI * ( t.Length - i ) / 2 / t.Length );
            }
            for ( uint i = 0; i < t.Length; i++ )
            {
                float ranfireX = Random.Range( -0.5f, -4 );
                float ranfireY = Random.Range( 2, -3.5f );

                GameObject objEffect = Script_Functions.objCreateObjectRelative( objMehaviour.transform,                   //特效
                ( uint )700431, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * ranfireX, ranfireY, 0 ), false );

                Script_Functions.objTranslateTo( objEffect, Camera.mainCamera.gameObject, Vector3.back * 7 );              //设置该特效离摄像机方向

                Script_Functions.objSetLife( objEffect, ( i + 1 ) * 1 );

                if ( i == 0 )
                    yield return new WaitForSeconds( t[i] );
                else
                    yield return new WaitForSeconds( t[i] - t[i - 1] );
            }
        }

        /// <summary>
        /// Its own waits (0.2, 0.2, 0.1, 0.1, 0.1 and 1) add up to 1.7 seconds before the restore
        /// calls. The two Elect coroutines start 0.6 seconds in and are not awaited. Elect1209_2
        /// needs about 1 second, and only 1.1 seconds of this coroutine remain when it starts.
        /// </summary>
        protected IEnumerator SkillMagic1209( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )                        //游侠 瞬步电击 
        {

            float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );          //获得角度
            float angleEx = 1f;                                                                         //设置方向
            // The same rule as in SkillMagic1208: exactly 90 gives 1 and anything else gives -1.
            // The result is also handed to both Elect coroutines.
            if ( Angle == 90 )
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            Script_Functions.objSetWeaponDisplay( Attacker, false );                                     //隐藏武器
            Script_Functions.objSetConstDisplay( Attacker, true );                                      //显示道具


            GameObject objVeil = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

            Script_Functions.objSetLife( objVeil, ( uint )180 );                                        //设置持续时间

            Script_Functions.objSetAnimation( Attacker, "w05at00008", UnityEngine.WrapMode.PingPong );             //将武器频繁动作设置为动作一

            // Speed 0 holds the attacker on w05at00008 across the next two 0.2-second waits.
            // objResetAnimationSpeed undoes it 0.4 seconds later, so keep both calls on the same
            // path through the coroutine.
            Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 0 );                      //暂停角色动作

            GameObject objCover = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                ( uint )705084, Attacker.NPCObjectView.gameObject, new Vector3( 0, -1f, 0 ), false );

            Script_Functions.objTranslateTo( objCover, Camera.mainCamera.gameObject, Vector3.back * 2 );

            Script_Functions.objSetScale( objCover,                 //缩放法阵
                                          new Vector3( 2.5f * angleEx, 2.5f, 2.5f ) );

            yield return new WaitForSeconds( 0.2f );  

            GameObject objObscuration = Script_Functions.objCreateObjectRelative( objMehaviour.transform,       //遮屏光墙
                ( uint )701310, Attacker.NPCObjectView.gameObject, new Vector3( 0, -1, 0 ), false );

            Script_Functions.objTranslateTo( objObscuration, Camera.mainCamera.gameObject, Vector3.back * 2 );

            Script_Functions.objSetScale( objObscuration, new Vector3( 2 * angleEx, 2, 2 ) );                    //设置遮屏光墙缩放

            // This is the same pair as in SkillMagic1208: one number, offset and scale, with
            // opposite camera offsets and FY/Substract on the second copy only.
            GameObject objObscuration1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                (uint)701310, Attacker.NPCObjectView.gameObject, new Vector3(0, -1, 0), false);                //遮屏光墙

            Script_Functions.objTranslateTo(objObscuration1, Camera.mainCamera.gameObject, Vector3.forward * 2);

            Script_Functions.objSetScale(objObscuration1, new Vector3(2 * angleEx, 2, 2));                      //设置遮屏光墙缩放

            Script_Functions.objSetShader(objObscuration1, "FY/Substract");                                //设置材质

            yield return new WaitForSeconds( 0.2f );                                                                  //播延时

            Script_Functions.objResetAnimationSpeed( Attacker.NPCObjectView.gameObject );                   //恢复动作

            // 0 * angleEx is 0 on either facing, so only the X scale of the vortex flips.
            GameObject objVortex = Script_Functions.objCreateObjectRelative( objMehaviour.transform,             //漩涡
                ( uint )701225, Attacker.NPCObjectView.gameObject, new Vector3( 0 * angleEx, 0, 0 ), false );
            Script_Functions.objTranslateTo( objVortex, Camera.mainCamera.gameObject, Vector3.forward * 2 );

            Script_Functions.objSetScale( objVortex, new Vector3( 3.5f * angleEx, 3.5f, 3.5f ) );                  //缩放法阵

            yield return new WaitForSeconds( 0.1f );                                                                 //播延时

            // Most lightning objects share X -2.1 times angleEx and Y -1.2. The exceptions are
            // objLightning5 at (-2, -1.5) and objLightning1 at (-0.8, -1.5). Their camera offsets
            // range from forward*4 to back*8.
            GameObject objLightning3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,           //闪电3
                    ( uint )701218, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * -2.1f, -1.2f, 0 ), false );
            Script_Functions.objTranslateTo( objLightning3, Camera.mainCamera.gameObject, Vector3.forward * 4 );

            Script_Functions.objSetScale( objLightning3, new Vector3( 4.5f * angleEx, 4.5f, 4.5f ) );              //缩放法阵

            GameObject objLightning5 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,                   //闪电5
                ( uint )701216, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * -2, -1.5f, 0 ), false );
            Script_Functions.objTranslateTo( objLightning5, Camera.mainCamera.gameObject, Vector3.back * 8 );

            Script_Functions.objSetScale( objLightning5, new Vector3( 4.5f * angleEx, 4.5f, 4.5f ) );                   //缩放法阵

            yield return new WaitForSeconds( 0.1f );                                                                 //播延时

            GameObject objLightning1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,           //闪电1
                    ( uint )701215, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * -0.8f, -1.5f, 0 ), false );
            Script_Functions.objTranslateTo( objLightning1, Camera.mainCamera.gameObject, Vector3.back * 3 );

            Script_Functions.objSetScale( objLightning1, new Vector3( 2 * angleEx, 2, 2 ) );              //缩放法阵

            // Runs objLightning1 from scale 2 to 5.5, with 5 and 0 as the remaining arguments. The
            // mixer fade further on then takes it down from 255 to 0.
            Script_Functions.objSetScaleFade( objMehaviour, objLightning1, new Vector3( 2, 2, 2 ),    //闪电缩放
                                              new Vector3( 5.5f, 5.5f, 5.5f ), 5,
                                             0 );

            GameObject objLightning2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,           //闪电2
                    ( uint )701219, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * -2.1f, -1.2f, 0 ), false );
            Script_Functions.objTranslateTo( objLightning2, Camera.mainCamera.gameObject, Vector3.back * 6 );

            Script_Functions.objSetScale( objLightning2, new Vector3( 4.5f * angleEx, 4.5f, 4.5f ) );              //缩放法阵

            // StartCoroutine on objMehaviour runs both scatters alongside this method without
            // waiting for them. They start together and receive the same angleEx.
            objMehaviour.StartCoroutine( Elect1209( objMehaviour, Attacker, Defender,angleEx) ); //启动协同程序
            objMehaviour.StartCoroutine( Elect1209_2( objMehaviour, Attacker, Defender, angleEx ) ); //启动协同程序

            yield return new WaitForSeconds( 0.1f );                                                                 //播延时

            GameObject objLightning4 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,           //闪电4
                    ( uint )701220, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * -2.1f, -1.2f, 0 ), false );
            Script_Functions.objTranslateTo( objLightning4, Camera.mainCamera.gameObject, Vector3.forward * 4 );

            Script_Functions.objSetScale( objLightning4,  new Vector3( 4.5f * angleEx, 4.5f, 4.5f ) );             //缩放法阵

            // objLightning6 reuses 701219, the number used by objLightning2, at the same offset
            // but with a scale of 5 instead of 4.5.
            GameObject objLightning6 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,           //闪电6
                ( uint )701219, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * -2.1f, -1.2f, 0 ), false );
            Script_Functions.objTranslateTo( objLightning6, Camera.mainCamera.gameObject, Vector3.back * 6 );

            Script_Functions.objSetScale( objLightning6, new Vector3( 5 * angleEx, 5, 5 ) );              //缩放法阵


            // The vortex and objLightning1 fade with the same 255-to-0 and 30 arguments. They
            // differ only in the last value, 30 versus 40.
            Script_Functions.objSetMixerFadeOut( objMehaviour,                                             //渐变消失
                                                 objVortex,
                                                 255, 0, 30, 30 );

            Script_Functions.objSetMixerFadeOut( objMehaviour,                                             //渐变消失
                                                 objLightning1,
                                                 255, 0, 30, 40 );

            // This 1-second hold is the last wait before the prop is hidden and the weapon is
            // shown again.
            yield return new WaitForSeconds( 1f ); 

            Script_Functions.objSetConstDisplay( Attacker, false );                                          //隐藏道具

            Script_Functions.objSetWeaponDisplay( Attacker, true );                                          //显示武器

            // Returns to idle with 0.2 as the last argument, compared with 0.15 in SkillMagic1208.
            Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE, UnityEngine.WrapMode.ClampForever,  //恢复到待机动作
                                              0.2f );
        }

        /// <summary>
        /// This lasts three 0.1-second waits plus a final frame. It creates one 700431 object at
        /// the defender's TAGHURT position and plays th000 on that object after 0.1 seconds. It
        /// then issues three flash calls 0.1 seconds apart: white with -0.5, white with 3, and cyan
        /// with 3.
        /// </summary>
        protected IEnumerator SkillHit1209( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 _MAGICDATA_ pMagicData, int hitIndex )                        //游侠 瞬步电击 
        {
            Vector3 Position = Vector3.zero;

            // The position is read only once here, because the single object is placed at creation
            // and is not attached to the defender.
            if ( Defender.type == NPC_TYPE.AVATAR )                                                            //设置位置
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
            }

            GameObject objEffect = Script_Functions.objCreateObject( objMehaviour.transform,                   //创建保护效果
                                                                     ( uint ) 700431, Position );

            Script_Functions.objSetScale( objEffect, new Vector3( 1.5f, 1.5f, 1.5f ) );                                    //缩放法阵

            Script_Functions.objSetLife( objEffect, ( uint )20);                                              //设置特效时间
            
            Script_Functions.objTranslateTo( objEffect, Camera.mainCamera.gameObject, Vector3.back * 4 );      //设置该特效离摄像机方向

            yield return new WaitForSeconds( 0.1f );                                                         //播延时

            // The sound goes through objEffect with the arguments 1.0 and false, 0.1 seconds after
            // that object is created.
            Script_Functions.objPlaySoundEffect( objEffect, "th000", 1.0f, false );

            Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, -0.5f, 1, 0.1f, 0 );         //设置受击变色

            yield return new WaitForSeconds( 0.1f );

            Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3, 1, 0.1f, 0 );         //设置受击变色

            yield return new WaitForSeconds( 0.1f );

            Script_Functions.objFlashCos( objMehaviour, Defender, Color.cyan, 3, 1, 0.1f, 0 );         //设置受击变色

            // After the cyan flash, the coroutine resumes for one more frame and then ends.
            yield return null;
        }
    }
}
