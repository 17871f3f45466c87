/*
 * Plays water skill 1201's timeline as coroutines. Only the magic phase does work, while cast and
 * hit yield once and end. The magic phase reads the defender's hurt-tag position, plays the
 * attacker's "mf" animation, and flashes the defender white after 0.1 s. After another 0.1 s it
 * stacks two copies of one effect at that point, the larger drawn with the FY/Substract shader. It
 * returns the attacker to idle 0.5 s later and sets the holder's life to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

// water skill 1
namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast1201(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillMagic1201(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Vector3 Position = Vector3.zero;
            // Avatars take their hurt point from the PC tag enum and every other type from the NPC
            // enum, and the result sets where both copies appear.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.Once, 0.15f);

            yield return new WaitForSeconds(0.1f);

            // hit2
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.3f);

            yield return new WaitForSeconds(0.1f);

            // zzc1
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701201, Position);
            Script_Functions.objSetScale(Obj1, new Vector3(4, 4, 4));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 4);
            Script_Functions.objSetAnimaSpeed(Obj1, 30);

            // zzc2
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 701201, Position);
            Script_Functions.objSetScale(Obj2,new Vector3(5,5,5));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 4);
            Script_Functions.objSetShader(Obj2, "FY/Substract");
            Script_Functions.objSetAnimaSpeed(Obj2, 30);

            yield return new WaitForSeconds(0.5f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield return null;
        }

        protected IEnumerator SkillHit1201(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }
    }
}
