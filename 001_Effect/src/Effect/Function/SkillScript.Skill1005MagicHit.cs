/*
 * Plays the visuals for skill 1005. SkillMagic1005 holds the attacker in a frozen pose and layers
 * a charge effect on the attacker. It also attaches a spinning effect to the defender. After 0.8 s
 * it launches two effects that trace toward the defender's hurt tag, then returns the attacker to
 * idle. SkillHit1005 spawns impact effects on the defender, flashes it white and attaches the
 * effects to it. Both methods derive a facing sign from the attacker's angle to mirror X offsets
 * and X scales, and both create their objects under the SkillShell's transform.
 */
using UnityEngine;
using System.Collections;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;
using System.Collections.Generic;

namespace Effect.Function
{
	public partial class SkillScript
	{
        protected IEnumerator SkillMagic1005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // angleEx is +1 only when the attacker's angle is exactly 90 and -1 for any other
            // value. Multiplying X offsets and X scales by it flips the effects to match facing;
            // for example, angleEx = -1 turns a scale of (2.8, 2.8, 2.8) into (-2.8, 2.8, 2.8).
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever);
            // Speed 0 holds the attacker on the current frame of the clamped clip until
            // objResetAnimationSpeed runs 0.6 s later.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701339, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0f, 0, 0));    
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.8f, 2.8f, 2.8f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 40);
            Script_Functions.objSetColor(Obj1, new Color(0.501f, 0, 0.501f));
            Script_Functions.objSetAnimaSpeed(Obj1, 20);
            Script_Functions.objPlaySoundEffect(Obj1, "cg044");

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701338, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(1.5f, 1.5f, 1.5f), 15, 0);
            Script_Functions.objRotationWith(Attacker, Defender, Obj2, new Vector3(0, 1, 0), 0.02f, 360f, false);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 10, 40);
            Script_Functions.objSetAnimaSpeed(Obj2, 10);
            // Attaching the spinning effect to the defender keeps it on the defender while it
            // scales, rotates and fades.
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
            yield return new WaitForSeconds(0.6f);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            yield return new WaitForSeconds(0.2f);

            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0f, 0, 0));
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * -2.3f, 2.3f, 2.3f));
            // Blin40022 runs as its own coroutine on the shell, so it continues regardless of the
            // waits and the early exit below.
            objMehaviour.StartCoroutine(Blin40022(objMehaviour, Obj4, 0.1f));

            GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701330, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0f, -1.5f, 0));   
            Script_Functions.objSetScale(Obj14, new Vector3(angleEx * 2.1f, 2.1f, 2.1f));
            Script_Functions.objSetAnimaSpeed(Obj14, 60);
            Script_Functions.objPlaySoundEffect(Obj4, "bomb006");
            Script_Functions.objPlaySoundEffect(Obj4, "swd029");

            // The single-shoot speed parameter is divided by 60 before use, so a stored value of
            // 600 becomes 10. Both traced effects share this speed, and Obj14 also gets a 0.25
            // upward offset on its target.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            Script_Functions.objSetTraceTo(Attacker, Defender, Obj4, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f);
            Script_Functions.objSetTraceTo(Attacker, Defender, Obj14, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true, new Vector3(0, 0.25f, 0));
            yield return new WaitForSeconds(0.5f);
            // If the attacker died during the wait, the coroutine ends here and skips both the
            // return to idle and the objSetLife call on Obj.
            if (Attacker.IsDead())
                yield break;
            
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        protected IEnumerator SkillHit1005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;

            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)700310, Defender.NPCObjectView.gameObject, new Vector3(0, -0.7f, 0));     
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1, 1, 1), 5, 0);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            // The X offset is angleEx * -0.7 while the X scale is -angleEx * 1.5. For angleEx = 1
            // the effect sits 0.7 to the left and is mirrored, and both values flip together when
            // the attacker faces the other way.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)700606, Defender.NPCObjectView.gameObject, new Vector3(angleEx * -0.7f, -0.9f, 0));      
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 1.5f, 1.5f, 1.5f));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 30, 0);

            // Both impact effects are attached to the defender only after their scale, camera
            // offset and fade are set.
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
            // The coroutine ends after one frame; the spawned effects carry on under their own
            // settings.
            yield return null;
        }
	}
}
