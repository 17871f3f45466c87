/*
 * Holds the coroutines for skill 1210. SkillMagic1210 places two copies of object 701226 on the
 * attacker with the same offset, a scale of 3.5 and the same camera offset, gives the second copy
 * the FY/Substract shader, and then waits 1 second. SkillCast1210 and SkillHit1210 each yield only
 * once.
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
        protected IEnumerator SkillCast1210( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )                        //游侠 隐秘之袭 
        {
            yield return null;
        }

        protected IEnumerator SkillMagic1210( SkillShell objMehaviour,
                 NPCCharacter Attacker,
                 NPCCharacter Defender,
                 Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )                        //游侠 隐秘之袭 
        {
            // No angleEx is computed here, so neither copy flips with the attacker's facing,
            // unlike the objects in 1208 and 1209.
            GameObject objHitObj = Script_Functions.objCreateObjectRelative( objMehaviour.transform,            //刺杀
                ( uint )701226, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ), false );
            Script_Functions.objSetScale( objHitObj, new Vector3( 3.5f, 3.5f, 3.5f ) );                         //缩放法阵
            Script_Functions.objTranslateTo( objHitObj, Camera.mainCamera.gameObject, Vector3.back * 5 );       //设置该特效离摄像机方向

            GameObject objHitShade = Script_Functions.objCreateObjectRelative( objMehaviour.transform,            //刺杀暗效果
                                                                              ( uint ) 701226, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ), false );
            Script_Functions.objSetScale( objHitShade, new Vector3( 3.5f, 3.5f, 3.5f ) );                         //缩放法阵
            Script_Functions.objTranslateTo( objHitShade, Camera.mainCamera.gameObject, Vector3.back * 5 );       //设置该特效离摄像机方向
            // The shader is the only difference between the two copies. Without it, two identical
            // objects would sit at the same spot.
            Script_Functions.objSetShader( objHitShade, "FY/Substract" );                                           //设置材质


            // This wait only sets how long the coroutine runs; nothing follows it.
            yield return new WaitForSeconds( 1f );                                                                //播延时

        }

		protected IEnumerator SkillHit1210( SkillShell objMehaviour,
         NPCCharacter Attacker,
		 NPCCharacter Defender,
         _MAGICDATA_ pMagicData, int hitIndex )                        //游侠 隐秘之袭 
        {
            yield return null;
        }
    }
}
