/*
 * Plays the caster side and the target side of skill 1208 as two Unity coroutines on the partial
 * SkillScript class. SkillMagic1208 hides the attacker's weapon and shows a prop. It plays two cut
 * parts of one animation, spawns layered objects next to the attacker in 0.2-second steps, and
 * then restores the weapon and the idle pose. SkillHit1208 spawns four waves at the defender's
 * TAGHURT tag position, attaches each wave to the defender and flashes it red between short waits.
 * Both methods pass objMehaviour.transform into each create call and use Script_Functions for
 * placing, scaling and tinting.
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
        /// <summary>
        /// This runs for about 1.6 seconds of coroutine time: eight 0.2-second waits separate its
        /// stages. The calls that restore the weapon and the idle pose sit at the very end, so if
        /// the coroutine is stopped early they do not run.
        /// </summary>
        protected IEnumerator SkillMagic1208( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )                        //圣骑士 无我之境 
        {
            float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );          //获得角度
            float angleEx = 1f;                                                                         //设置方向
            // angleEx becomes 1 only when the returned angle compares exactly equal to 90. Any
            // other value, such as 270 or 89.9, gives -1. It is multiplied into the X offsets and
            // into some of the X scales below. With an angle of 90, the first wave object sits at
            // X -1.5; otherwise it sits at X +1.5.
            if ( Angle == 90 )
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            // The weapon stays hidden and the prop stays shown for the whole sequence. Only the
            // matching pair of calls at the end reverses them, so a return added before the end
            // would leave them swapped.
            Script_Functions.objSetWeaponDisplay( Attacker, false );                                     //隐藏武器
            Script_Functions.objSetConstDisplay( Attacker, true );                                      //显示道具


            GameObject objVeil = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

            Script_Functions.objSetLife( objVeil, ( uint )180 );                                        //设置持续时间

            Script_Functions.objSetAnimation( Attacker, "w04at00007", UnityEngine.WrapMode.PingPong );            //将武器频繁动作设置为动作一
            // Registers w04at00007_1 from the range 0 to 4 of w04at00007 so that the next call can
            // play it by name. The second part later uses 5 to 8, so the two ranges do not
            // overlap.
            Script_Functions.objAddClipAnim( Attacker, "w04at00007", "w04at00007_1", 0, 4, false );             //动作一帧数截取
            Script_Functions.objSetAnimation( Attacker, "w04at00007_1", UnityEngine.WrapMode.PingPong, 0.15f ); //将武器频繁动作设置为动作一
            // Like the other objects in this method, objCover is spawned relative to the
            // attacker's view object at a fixed offset. Only its X scale takes angleEx, so with
            // angleEx at -1 the scale becomes (-2.5, 2.5, 2.5).
            GameObject objCover = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                ( uint )705084, Attacker.NPCObjectView.gameObject, new Vector3( 0, -1f, 0 ), false );
            // The offset passed with the main camera differs per layer: objCover and
            // objObscuration get back*2, while objObscuration1 gets forward*2.
            Script_Functions.objTranslateTo( objCover, Camera.mainCamera.gameObject, Vector3.back * 2 );
            Script_Functions.objSetScale( objCover,
                                          new Vector3( 2.5f * angleEx, 2.5f, 2.5f ) );                       //缩放法阵

            yield return new WaitForSeconds( 0.2f );

            // objObscuration and objObscuration1 use the same number, offset and scale. They
            // differ only in the direction of the camera offset and in the FY/Substract shader
            // applied to the second one.
            GameObject objObscuration = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                ( uint )701310, Attacker.NPCObjectView.gameObject, new Vector3( 0, -1, 0 ), false );        //遮屏光墙

            Script_Functions.objTranslateTo( objObscuration, Camera.mainCamera.gameObject, Vector3.back * 2 );

            Script_Functions.objSetScale( objObscuration, new Vector3( 2 * angleEx, 2, 2 ) );              //设置遮屏光墙缩放

            GameObject objObscuration1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,
                (uint)701310, Attacker.NPCObjectView.gameObject, new Vector3(0, -1, 0), false);           //遮屏光墙

            Script_Functions.objTranslateTo(objObscuration1, Camera.mainCamera.gameObject, Vector3.forward * 2);

            Script_Functions.objSetScale(objObscuration1, new Vector3(2 * angleEx, 2, 2));                 //设置遮屏光墙缩放

            Script_Functions.objSetShader(objObscuration1, "FY/Substract");                                //设置材质


            yield return new WaitForSeconds( 0.2f );                                                        //播延时

            // The second part is cut from the same source clip and played with 0.1 as the last
            // argument, instead of the 0.15 used for the first part.
            Script_Functions.objAddClipAnim( Attacker, "w04at00007", "w04at00007_2", 5, 8, false );             //动作二
            Script_Functions.objSetAnimation( Attacker, "w04at00007_2", UnityEngine.WrapMode.PingPong, 0.1f );  //将武器频繁动作设置为动作二

            // The vortex gets no angleEx factor in either its offset or its scale, so it looks the
            // same on both facings. It receives the fade call 0.2 seconds after it is created.
            GameObject objVortex = Script_Functions.objCreateObjectRelative( objMehaviour.transform,            //涡流
                ( uint )701225, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ), false );

            Script_Functions.objTranslateTo( objVortex, Camera.mainCamera.gameObject, Vector3.forward * 2 );

            Script_Functions.objSetScale( objVortex, new Vector3( 3.5f, 3.5f, 3.5f ) );                    //缩放法阵

            yield return new WaitForSeconds( 0.2f );                                                        //播延时

            // This fade call uses 255 down to 0 with 30 and 30. SkillMagic1209 passes the same
            // values for its own vortex.
            Script_Functions.objSetMixerFadeOut( objMehaviour,                                             //渐变消失
                                                 objVortex,
                                                 255, 0, 30, 30 );

            // Two pairs of objects are spawned 0.2 seconds apart. The first pair sits at X -1.5
            // and -1.15 and the second at -3.3 and -2.95, each multiplied by angleEx, so the
            // pattern steps further out along X.
            GameObject objMagic11 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,       //波动
                ( uint )701209, Attacker.NPCObjectView.gameObject, new Vector3( -1.5f * angleEx, 0, 0 ), false );

            Script_Functions.objTranslateTo( objMagic11, Camera.mainCamera.gameObject, Vector3.back * 5 );

            Script_Functions.objSetScale( objMagic11, new Vector3( 5.5f, 5.5f, 5.5f ) );                   //缩放法阵

            // In both pairs, the 701209 objects get speed 30 and the 701210 objects get speed 20.
            // Change them together to keep the pairs matched.
            Script_Functions.objSetAnimaSpeed( objMagic11, 30 );

            GameObject objMagic13 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,  //波动
                                                                              701210,  Attacker.NPCObjectView.gameObject, new Vector3( -1.15f * angleEx, 0, 0 ), false );

            Script_Functions.objTranslateTo( objMagic13, Camera.mainCamera.gameObject, Vector3.forward * 5 );

            Script_Functions.objSetScale( objMagic13, new Vector3( 5.5f, 5.5f, 5.5f ) );                  //缩放法阵

            Script_Functions.objSetAnimaSpeed( objMagic13, 20 );

            yield return new WaitForSeconds( 0.2f );                                                        //播延时

            // Each pair is followed 0.2 seconds later by a 701208 object. It sits at the same X as
            // the pair's first member but at Y -2, with the larger scale of 8.5.
            GameObject objMagic12 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,       //放射
                ( uint )701208, Attacker.NPCObjectView.gameObject, new Vector3( -1.5f * angleEx, -2f, 0 ), false );

            Script_Functions.objTranslateTo( objMagic12, Camera.mainCamera.gameObject, Vector3.back * 5 );

            Script_Functions.objSetScale( objMagic12, new Vector3( 8.5f, 8.5f, 8.5f ) );                   //缩放法阵

            yield return new WaitForSeconds( 0.2f );                                                        //播延时

            // The second pair repeats the first with X offsets moved about 1.8 units further: -1.5
            // becomes -3.3 and -1.15 becomes -2.95.
            GameObject objMagic111 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,         //波动
                ( uint )701209, Attacker.NPCObjectView.gameObject, new Vector3( -3.3f * angleEx, 0, 0 ), false );
            Script_Functions.objTranslateTo( objMagic111, Camera.mainCamera.gameObject, Vector3.back * 5 );

            Script_Functions.objSetScale( objMagic111, new Vector3( 5.5f, 5.5f, 5.5f ) );                    //缩放法阵

            Script_Functions.objSetAnimaSpeed( objMagic111, 30 );

            GameObject objMagic113 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,    //波动
                                                                               701210,  Attacker.NPCObjectView.gameObject, new Vector3( -2.95f * angleEx, 0, 0 ), false );

            Script_Functions.objTranslateTo( objMagic113, Camera.mainCamera.gameObject, Vector3.forward * 5 );

            Script_Functions.objSetScale( objMagic113, new Vector3( 5.5f, 5.5f, 5.5f ) );                   //缩放法阵

            Script_Functions.objSetAnimaSpeed( objMagic113, 20 );

            yield return new WaitForSeconds( 0.2f );                                                         //播延时

            GameObject objMagic112 = Script_Functions.objCreateObjectRelative( objMehaviour.transform,       //放射
                ( uint )701208, Attacker.NPCObjectView.gameObject, new Vector3( -3.3f * angleEx, -2f, 0 ), false );

            Script_Functions.objTranslateTo( objMagic112, Camera.mainCamera.gameObject, Vector3.back * 5 );

            Script_Functions.objSetScale( objMagic112, new Vector3( 8.5f, 8.5f, 8.5f ) );                   //缩放法阵

            // These two 0.2-second waits in a row hold for 0.4 seconds after the last object
            // before the attacker is restored.
            yield return new WaitForSeconds( 0.2f );                                                         //播延时

            yield return new WaitForSeconds( 0.2f );                                                         //播延时

            Script_Functions.objSetConstDisplay( Attacker, false );                                          //隐藏道具

            Script_Functions.objSetWeaponDisplay( Attacker, true );                                          //显示武器

            // Switches to PLAY_ANIME.IDLE with ClampForever, which replaces the PingPong mode set
            // for w04at00007_2.
            Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE, UnityEngine.WrapMode.ClampForever, //恢复到待机动作
                                              0.15f );
        }

        /// <summary>
        /// This lasts 0.5 seconds (waits of 0.1, 0.2 and 0.2) and produces four waves. The fourth
        /// wave and its flash fire after the last wait, and nothing follows them.
        /// </summary>
        protected IEnumerator SkillHit1208( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 _MAGICDATA_ pMagicData, int hitIndex )                        //圣骑士 无我之境 
        {
            // Position is reused by ref across all four lookups. Each wave overwrites it with a
            // fresh read of the defender's TAGHURT position.
            Vector3 Position = Vector3.zero;


            GameObject objEffect = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

            Script_Functions.objSetLife( objEffect, ( uint )180 );                                             //设置生命值

            // AVATAR defenders use the PC tag index set and all other types use the NPC set. The
            // same branch is repeated after each wait, so each wave reads the position again
            // instead of reusing the first one.
            if ( Defender.type == NPC_TYPE.AVATAR )                                                            //设置位置
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
            }

            // Only the first wave uses 700438 with scale 2 and a camera offset of back*4. The
            // three later waves use 700318 with no scale call and back*5.
            GameObject objMagic1 = Script_Functions.objCreateObject( objMehaviour.transform,                   //创建一波效果
                ( uint )700438, Position );

            Script_Functions.objSetScale( objMagic1, new Vector3( 2, 2, 2 ) );                                  //缩放法阵

            Script_Functions.objTranslateTo( objMagic1, Camera.mainCamera.gameObject, Vector3.back * 4 );       //设置该特效离摄像机方向

            // Every wave is attached to the defender's view object with 3 as the last argument,
            // after its scale and camera offset are set.
            Script_Functions.objAddChild( objMagic1, Defender.NPCObjectView.gameObject, 3 );                       //绑定



            // All four waves end with the same red flash call, using the arguments 3, 1, 0.3 and
            // 0.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3, 1, 0.3f, 0);                  //设置受击变色

            // The first gap is 0.1 seconds and the two later gaps are 0.2 seconds.
            yield return new WaitForSeconds( 0.1f );

            if ( Defender.type == NPC_TYPE.AVATAR )                                                            //设置位置
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
            }
            GameObject objMagic2 = Script_Functions.objCreateObject( objMehaviour.transform,                   //创建二波效果
                ( uint )700318, Position );

            Script_Functions.objTranslateTo( objMagic2, Camera.mainCamera.gameObject, Vector3.back * 5 );       //设置该特效离摄像机方向

            Script_Functions.objAddChild( objMagic2, Defender.NPCObjectView.gameObject, 3 );                       //绑定

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3, 1, 0.3f, 0);                  //设置受击变色

            yield return new WaitForSeconds( 0.2f );

            if ( Defender.type == NPC_TYPE.AVATAR )                                                            //设置位置
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
            }
            GameObject objMagic3 = Script_Functions.objCreateObject( objMehaviour.transform,                   //创建三波效果
                ( uint )700318, Position );

            Script_Functions.objTranslateTo( objMagic3, Camera.mainCamera.gameObject, Vector3.back * 5 );       //设置该特效离摄像机方向

            Script_Functions.objAddChild( objMagic3, Defender.NPCObjectView.gameObject, 3 );                       //绑定

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3, 1, 0.3f, 0);                  //设置受击变色

            yield return new WaitForSeconds( 0.2f );                                                        //播延时

            if ( Defender.type == NPC_TYPE.AVATAR )                                                            //设置位置
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
            }
            GameObject objMagic4 = Script_Functions.objCreateObject( objMehaviour.transform,                   //创建四波效果
                ( uint )700318, Position );

            Script_Functions.objTranslateTo( objMagic4, Camera.mainCamera.gameObject, Vector3.back * 5 );       //设置该特效离摄像机方向

            Script_Functions.objAddChild( objMagic4, Defender.NPCObjectView.gameObject, 3 );                       //绑定

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3, 1, 0.3f, 0);                  //设置受击变色
        }
    }
}
