/*
 * Skill 1008 plays a cast, a magic phase and a per-target hit. SkillCast1008 freezes the
 * attacker's pose and shows a cyan-tinted charge effect plus mirrored effects at the attacker and
 * at hitPosition. After 0.5 s it adds a fading effect with a sound, and it finishes 3 s after
 * starting. SkillMagic1008 resumes the attacker's animation, spawns three staggered effects at
 * hitPosition, starts Blin40027 and returns to idle. SkillHit1008 places two effects at the
 * defender's hurt tag, flashes the defender and plays a sound.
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
        protected IEnumerator SkillCast1008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Facing sign: +1 when the angle is exactly 90 and -1 otherwise. It mirrors the X
            // offsets and X scales below.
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
            // Obj's life of 300 is set up front, and this coroutine never changes it afterwards.
            Script_Functions.objSetLife(Obj, 300);

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever);
            // Speed 0 holds the attack clip's frame until SkillMagic1008 calls
            // objResetAnimationSpeed.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701339, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));  
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 2f);
            Script_Functions.objSetColor(Obj1, new Color(0.5f, 1f, 1f));
            Script_Functions.objSetScale(Obj1, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objSetAnimaSpeed(Obj1, 25);
            Script_Functions.objPlaySoundEffect(Obj1, "cg005");

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701353, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.6f, -1.2f, 0));   
            // With angleEx = 1 this gives an X scale of -2 and an X offset of -0.6, so this effect
            // and Obj3 are mirrored relative to Obj4, whose X scale is +5.
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx * -2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 2f);

            GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701352, hitPosition + new Vector3(angleEx * 0f, 0.5f, 0));     
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx * -10f, 10f, 10f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 2f);

            GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701354, hitPosition + new Vector3(angleEx * 0f, 0, 0));       
            Script_Functions.objSetScale(Obj4, new Vector3(angleEx * 5.0f, 5.0f, 5.0f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 5f);
            Script_Functions.objSetAnimaSpeed(Obj4, 25);

            yield return new WaitForSeconds(0.5f);

            GameObject Obj41 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701349, hitPosition + new Vector3(angleEx * 0f, 0, 0));     
            // Obj41 appears 0.5 s into the cast, scaled 8 and mirrored by facing, and fades out
            // under the mixer settings below.
            Script_Functions.objSetScale(Obj41, new Vector3(angleEx * 8.0f, 8.0f, 8.0f));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj41, 255, 0, 30, 100);
            Script_Functions.objTranslateTo(Obj41, Camera.mainCamera.gameObject, Vector3.forward * 5f);

            Script_Functions.objPlaySoundEffect(Obj41, "ice003");

            // The coroutine lasts 3 s in total; nothing runs after this final wait.
            yield return new WaitForSeconds(2.5f);

            yield break;
        }

        protected IEnumerator SkillMagic1008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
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
            // This phase's holder object gets a life of 180.
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // Obj6 is offset from hitPosition by angleEx * -3.3 in X and 4 in Y, so for angleEx =
            // 1 the offset is (-3.3, 4, 0), and the X offset flips sign when angleEx is -1.
            GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701351, hitPosition + new Vector3(angleEx * -3.3f, 4f, 0));  
            Script_Functions.objSetScale(Obj6, new Vector3(angleEx * 4.0f, 4.0f, 4.0f));
            Script_Functions.objSetAnimaSpeed(Obj6, 50);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0, 30, 30);
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 15f);
            // Obj6, Obj5 and Obj7 appear in sequence: Obj5 0.2 s after Obj6, and Obj7 0.1 s after
            // Obj5.
            yield return new WaitForSeconds(0.2f);

            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701348, hitPosition + new Vector3(angleEx * 0f, 2f, 0));       
            Script_Functions.objSetScale(Obj5, new Vector3(angleEx * 8.0f, 8.0f, 8.0f));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 15f);
            Script_Functions.objSetAnimaSpeed(Obj5, 90);
            Script_Functions.objPlaySoundEffect(Obj5, "cg004");
            Script_Functions.objPlaySoundEffect(Obj5, "wind000");
            yield return new WaitForSeconds(0.1f);

            GameObject Obj7 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701346, hitPosition + new Vector3(angleEx * 0f, 0, 0));       
            Script_Functions.objSetScale(Obj7, new Vector3(angleEx * 9.0f, 9.0f, 9.0f));
            Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.forward * 5f);
            Script_Functions.objSetAnimaSpeed(Obj7, 50);

            // Blin40027 runs as a separate coroutine on the shell and continues after this one
            // returns to idle.
            objMehaviour.StartCoroutine(Blin40027(objMehaviour, Attacker, Defender, hitPosition, pMagicData));

            yield return new WaitForSeconds(0.9f);
            // Idle is restored 1.2 s after this phase starts.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);

            yield break;
        }

        protected IEnumerator SkillHit1008(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            // Avatars and other NPC types use different tag index enums for the hurt point, so
            // this type check picks which one fills Position. Both effects below are placed at
            // that position.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)700020, Position);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            // Flashes the defender white with arguments 3, 1 and 0.5 while the impact effects
            // play.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.5f);

            GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)700414, Position + new Vector3(0, 0, 0));       
            Script_Functions.objSetScale(Obj11, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objPlaySoundEffect(Obj11, "ice008");

            // Ends at once; the spawned effects stay under the shell's transform.
            yield break;
        }
	}
}
