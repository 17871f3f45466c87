/*
 * Plays skill 51005 as a projectile. SkillMagic51005 takes a facing sign from the attacker's
 * angle, plays "mf", and spawns a projectile beside the attacker, mirrored to that side. It then
 * sends the projectile to the defender's hurt tag and returns to idle after 0.6 seconds.
 * SkillHit51005 is what produces the impact effect, flash and sound at the defender's hurt point.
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
        protected IEnumerator SkillMagic51005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            // Because the float is compared exactly, an angle of exactly 90 is the only case that
            // keeps +1.
            if (Angle == 90)
            {
                angleEx *= (1);
            }
            else
            {
                angleEx *= (-1);
            }
            // Helper object for the length of the sequence; its life is set to 0 at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);
            // Spawn offset (angleEx * 0.5, 0.8, 0): (0.5, 0.8, 0) when facing 90 and (-0.5, 0.8,
            // 0) otherwise.
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705032, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0));
            // A scale of (angleEx, 1, 1) mirrors the projectile horizontally when the sign is -1.
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, 1));
            yield return new WaitForSeconds(0.1f);
            // The magic data speed is divided by 60; 30 becomes 0.5.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // Released after 0.2 + 0.1 = 0.3 seconds, once the attacker's animation is under way.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Runs 0.6 seconds after the start, in the same frame as the return to idle.
            Script_Functions.objSetLife(Obj,0);
        }
        protected IEnumerator SkillHit51005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // The defender type selects between the PC and NPC tag enums for the hurt point.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Impact effect created directly on the hurt point.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            // Finishes at once, so the effect, flash and sound start in one frame.
            yield break;
        }
    }
}
