/*
 * Skill 1006 has visuals only in its magic phase. SkillMagic1006 freezes the attacker's pose and
 * shows a purple-tinted, mirrored charge effect for 0.6 s. It then resumes the animation and
 * returns to idle 0.8 s later. SkillCast1006 and SkillHit1006 each yield once and do nothing else.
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
        protected IEnumerator SkillCast1006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // A single yield keeps this a valid coroutine that finishes one frame after it starts.
            yield return null;
        }

        protected IEnumerator SkillMagic1006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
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
            // Obj gets a fixed life of 240 at creation and is not cleared by this coroutine.
            Script_Functions.objSetLife(Obj, 240);

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever);
            // Speed 0 holds the clamped attack clip until the reset 0.6 s later. The whole run
            // lasts 1.4 s before idle.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701339, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0f, 0, 0));     
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.8f, 2.8f, 2.8f));        
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 40);
            Script_Functions.objSetColor(Obj1, new Color(0.501f, 0, 0.501f));
            Script_Functions.objSetAnimaSpeed(Obj1, 20);

            yield return new WaitForSeconds(0.6f);
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            yield return new WaitForSeconds(0.8f);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            yield return null;
        }

        protected IEnumerator SkillHit1006(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Produces no hit effect; it yields once and ends.
            yield return null;
        }
	}
}
