/*
 * Plays skill 51003 as a projectile. SKillMagic51003 takes a facing sign from the attacker's
 * angle, plays "mf", and spawns a projectile beside the attacker, mirrored to that side. It then
 * sends the projectile to the defender's hurt tag and returns to idle after 0.6 seconds.
 * SkillHit51003 then produces the impact effect, flash and sound at the defender's hurt point.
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
        protected IEnumerator SKillMagic51003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            // Compares floats exactly, so only exactly 90 keeps +1. Any other angle, including
            // values close to 90, flips to -1.
            if (Angle == 90)
            {
                angleEx *= (1);
            }
            else
            {
                angleEx *= (-1);
            }
            // Helper object for the length of the sequence; its life is set to 0 after idle
            // resumes.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);
            // Spawn offset mirrored by the sign: (0.5, 0.8, 0) when facing 90, (-0.5, 0.8, 0)
            // otherwise.
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700125 , Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0));
            // A negative x scale flips the projectile so it faces the same side it was spawned on.
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, 1));
            yield return new WaitForSeconds(0.1f);
            // The magic data speed is divided by 60; for example, 90 gives 1.5.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // Released 0.3 seconds into the sequence, after the 0.2 and 0.1 second waits.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Runs 0.6 seconds after the coroutine starts, in the same frame that idle resumes.
            Script_Functions.objSetLife(Obj,0);
        }
        protected IEnumerator SkillHit51003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Avatar defenders use the PC tag enum and all other types the NPC enum to find the
            // same hurt point.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Impact effect placed directly on the hurt point.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700121, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            // Completes on the first step, issuing the effect, flash and sound together.
            yield break;
        }
    }
}
