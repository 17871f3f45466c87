/*
 * Plays skill 53. SkillCast53 and SkillHit53 end without yielding a value. SkillMagic53 freezes
 * the attacker in a "cp" pose and spawns a scaled effect in front of the defender. In the same
 * frame it flashes the defender and plays a sound, then returns the attacker to idle after 0.9
 * seconds.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast53(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // yield break ends the coroutine on its first MoveNext, without waiting a frame.
            yield break;
        }

        protected IEnumerator SkillMagic53(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
            {
                angleEx *= (1);
            }
            else
            {
                angleEx *= (-1);
            }
            // Blends into "cp" over 0.1 seconds; ClampForever holds its last frame.
            Script_Functions.objSetAnimation(Attacker, "cp", WrapMode.ClampForever, 0.1f);
            // A speed of 0 holds the attacker still; this coroutine makes no matching reset call.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.1f);
            // Offset only along z, by -0.6 from the defender view, with x and y unchanged.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700112 , Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            // Flash and sound are issued in the same frame that the effect appears, 0.1 seconds
            // in.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "smk001", 1f, false);
            // The effect plays for 0.8 seconds before the attacker returns to idle, 0.9 seconds
            // after the start.
            yield return new WaitForSeconds(0.8f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            // Gives the helper object a life of 0 once the sequence is done.
            Script_Functions.objSetLife(Obj,0);
        }

        protected IEnumerator SkillHit53(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Ends at once; no hit effect is produced for this skill.
            yield break;
        }

    }
}
