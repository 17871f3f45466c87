/*
 * Plays skill 51004 as a projectile. SkillMagic51004 takes a facing sign from the attacker's angle
 * and plays "mf". It spawns a projectile beside the attacker, mirrored to that side, then sends it
 * toward the defender's hurt tag and goes back to idle after 0.6 seconds. SkillHit51004 then
 * produces the impact effect, flash and sound at the defender's hurt point.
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
        protected IEnumerator SkillMagic51004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            // Only an angle of exactly 90 gives +1, since the float is compared for equality;
            // every other angle gives -1.
            if (Angle == 90)
            {
                angleEx *= (1);
            }
            else
            {
                angleEx *= (-1);
            }
            // Helper object that lasts the length of the sequence and gets a life of 0 at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);
            // The x offset follows the sign: 0.5 when facing 90 and -0.5 otherwise, always 0.8 up.
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700122 , Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.8f, 0));
            // The x scale takes the same sign, mirroring the projectile when angleEx is -1.
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1f, 1f, 1));
            yield return new WaitForSeconds(0.1f);
            // The magic data speed is divided by 60; a value of 60 gives 1.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            // Starts tracing 0.3 seconds after the animation begins.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed);
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Called at the 0.6 second mark, together with the return to idle.
            Script_Functions.objSetLife(Obj,0);
        }
        protected IEnumerator SkillHit51004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // The hurt point is read through the PC tag enum for avatars and through the NPC enum
            // for every other type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Impact effect placed at the hurt point with no offset.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700410, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
            // Ends on the first MoveNext, so all three effects begin in the same frame.
            yield break;
        }
    }
}
