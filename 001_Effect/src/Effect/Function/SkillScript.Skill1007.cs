/*
 * Skill 1007 is an area effect centred on hitPosition. SkillCast1007 freezes the attacker in its
 * attack pose and shows a charge effect on the attacker plus two large effects at the target
 * point; it clears its holder object after 2.5 s. SkillMagic1007 resumes the attacker's animation,
 * stacks three more effects at hitPosition over 0.8 s, starts Blin40030 and returns to idle 0.9 s
 * later. Blin1007 scatters 30 rising effects over an ellipse around hitPosition. SkillHit1007 ends
 * immediately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;


namespace Effect.Function
{
	public partial class SkillScript
	{
        protected IEnumerator Blin1007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, _MAGICDATA_ pMagicData)
        {
            // The loop runs 30 times, 0.02 s apart, so it spawns effects over roughly 0.6 s.
            for (int i = 0; i < 30; i++)
            {
                float theta = Random.Range(0.0F, 6.2831855F);
                float r = Random.Range(0f, 1);

                // Picks a point inside an ellipse on the XZ plane whose semi-axes are TargetCircle
                // X and Y. Because r is uniform, points gather toward the centre. For example,
                // theta = 0, r = 0.5 and X = 4 give an offset of (2, 0, 0).
                Vector3 pos = new Vector3(pMagicData.GetRange_TargetCircle_X() * Mathf.Cos(theta) * r, 0, pMagicData.GetRange_TargetCircle_Y() * Mathf.Sin(theta) * r);

                GameObject Empty = Script_Functions.objCreateObject(objMehaviour.transform, 0, hitPosition + pos);
                GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701360, hitPosition + pos);    
                // The effect is attached to the empty object, and it is the empty object that is
                // moved 10 units up, so the effect rises with it while fading.
                Script_Functions.objAddChild(ObjAttachTo, Empty);
                Script_Functions.objSetMoveTo(Attacker, Defender, Empty, Empty.transform.position + Vector3.up * 10, 5.0f, 0.3f, true);
                Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 255, 0, 30, 20);
                Script_Functions.objSetScale(ObjAttachTo, new Vector3(2f, 2f, 2f));

                yield return new WaitForSeconds(0.02f);
            }
        }


        protected IEnumerator SkillCast1007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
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

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever);
            // Speed 0 freezes the attacker's pose; SkillMagic1007 is the method that resets it.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, (uint)701339, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));    
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objSetColor(Obj1, new Color(0.5f, 0, 0.5f));
            Script_Functions.objSetAnimaSpeed(Obj1, 30);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 60);
            Script_Functions.objPlaySoundEffect(Obj1, "cg047");

            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701355, hitPosition + new Vector3(0, 0, 0));    
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetScale(Obj2, new Vector3(10.5f, 10.5f, 10.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f);

            GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701359, hitPosition + new Vector3(0, 0, 0));     
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetScale(Obj3, new Vector3(8.5f, 8.5f, 8.5f));
            Script_Functions.objSetAnimaSpeed(Obj3, 50);

            // Obj is cleared only after the 2.5 s wait, once the cast visuals have run.
            yield return new WaitForSeconds(2.5f);
            Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillMagic1007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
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

            // Resumes the attacker animation that SkillCast1007 froze at speed 0.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
          
            yield return new WaitForSeconds(0.5f);

            GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701357, hitPosition + new Vector3(0, 0, 0));       
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 2);
            Script_Functions.objSetScale(Obj4, new Vector3(3.0f, 3.0f, 3.0f));
            Script_Functions.objSetAnimaSpeed(Obj4, 65);

            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701358, hitPosition + new Vector3(0, 0, 0));       
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 6f);
            Script_Functions.objSetScale(Obj5, new Vector3(7.7f, 7.7f, 7.7f));
            Script_Functions.objPlaySoundEffect(Obj5, "sht024");
            yield return new WaitForSeconds(0.3f);

            // This second sound on Obj5 comes 0.3 s after the first and fires together with Obj6's
            // creation.
            Script_Functions.objPlaySoundEffect(Obj5, "cg053");
            GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform, (uint)701356, hitPosition + new Vector3(0, 0, 0));     
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.forward * 3f);
            Script_Functions.objSetScale(Obj6, new Vector3(8.9f, 8.9f, 8.9f));


            // Blin40030 runs as a separate coroutine on the shell and is not awaited here.
            objMehaviour.StartCoroutine(Blin40030(objMehaviour, Attacker, Defender, hitPosition, pMagicData));

            yield return new WaitForSeconds(0.9f);
            // Idle is restored 1.7 s after this coroutine starts.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        protected IEnumerator SkillHit1007(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Ends at once with no hit visuals.
            yield break;
        }
	}
}
