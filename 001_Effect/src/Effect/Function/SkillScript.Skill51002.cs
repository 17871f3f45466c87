/*
 * Plays skill 51002 as a projectile. SkillMagic51002 picks a facing sign from the attacker's
 * angle, plays "mf", and spawns a projectile beside the attacker, mirrored to that side. It then
 * sends the projectile toward the defender's hurt tag and returns to idle after 0.6 seconds.
 * SkillHit51002 is what produces the impact effect, flash and sound at the defender's hurt point.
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
        protected IEnumerator SkillMagic51002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            // Exact float equality: only an angle of exactly 90 gives +1. Every other value, such
            // as 270 or 89.9, gives -1.
            if (Angle == 90)
            {
                angleEx *= (1);
            }
            else
            {
                angleEx *= (-1);
            }
            // Empty helper object that exists only for the length of the sequence; its life is set
            // to 0 at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);
            // The sign flips the x offset. Facing 90 gives (0.5, 0.8, 0); any other angle gives
            // (-0.5, 0.8, 0).
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700128 , Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0));
            // A negative x scale mirrors the projectile to match the side it was spawned on, for
            // example (-1, 1, 1) when the angle is not 90.
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, 1));
            yield return new WaitForSeconds(0.1f);
            // Divides the magic data speed by 60; a value of 120 becomes 2.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // Waits 0.2 + 0.1 = 0.3 seconds after the animation starts before the projectile is
            // released.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Called 0.6 seconds after the start, once the attacker has gone back to idle.
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit51002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // The PC tag enum applies to avatar defenders; every other type uses the NPC enum.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Impact effect placed on the hurt point with no offset.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            // Finishes on the first step, so the effect, flash and sound start in one frame.
            yield break;
        }
    }
}
