/*
 * Plays skill 1505 as a channel. SkillMagic1505 holds an object in the attacker's left hand, plays
 * a timed wind-up, and attaches three effects to the attacker, mirrored by its facing. It then
 * starts a SkillMagic30201 shot every 0.2 s while the attacker has the transfer skill's buff, and
 * fades the effects and the held object when the channel ends. Time is measured with Time.time
 * from the moment the method starts. SkillCast1505 yields one frame and does nothing else.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
	public partial class SkillScript{
        protected IEnumerator SkillCast1505(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
		
		protected IEnumerator SkillMagic1505(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			float NowTime = Time.time;
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 620); 

			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;
			float angleEx1 = 4;
			// A facing of 90 keeps the signs positive, and any other angle flips them. The x
			// offsets of 0.8 and 3.2 and the x scale of the effects then mirror to the other side.
			if(Angle == 90)
			{
				angleEx *= 1;
				angleEx1 *= 1;
			}
			else
			{
				angleEx *= -1;
				angleEx1 *= -1;
			}
			
			GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614002, MODELTAGINDEX_PC.TAGLHAND);
			
			Script_Functions.objSetAnimation(Attacker, "w16at00010", WrapMode.PingPong, 0.3f);
            // Speed 0 freezes the pose until the reset 0.6 s later, after the two sounds.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			Script_Functions.objSetWeaponDisplay(Attacker, false);
			Script_Functions.objSetConstDisplay(Attacker, true);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach006");
			
            yield return new WaitForSeconds(0.275f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach001");

            yield return new WaitForSeconds(0.325f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach000");
			
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			yield return new WaitForSeconds(0.5f);


			Attacker.ReplayAnim(0);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701512, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, 0.4f, 0));
            // A negative x scale mirrors the effect when the attacker does not face 90.
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx, 1, 1));
            Script_Functions.objAddChild(Obj1, Attacker.NPCObjectView.gameObject, 3);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objPlaySoundEffect(Obj1, "mach002");

            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701512, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.8f, 0.4f, 0));
            // Obj11 is a half-size copy of Obj1 with its own shader, blend rate and mixer level,
            // placed further along the camera axis.
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 0.5f, 0.5f, 0.5f));
            Script_Functions.objAddChild(Obj11, Attacker.NPCObjectView.gameObject, 3);
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 7);
			Script_Functions.objSetShader(Obj11, "FY/SubAdd");
			Obj11.renderer.material.SetFloat("_SubRate", 0.7f);
			Script_Functions.objSetMixerLevel(Obj11, 200);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701510, Attacker.NPCObjectView.gameObject, new Vector3(angleEx1 * 0.8f, 0.55f, 0));
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx, 1, 1));
            Script_Functions.objAddChild(Obj2, Attacker.NPCObjectView.gameObject, 3);

			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 2);
			
			// The transfer skill's data supplies the buff id checked on each step. A missing
			// record ends the loop once time is past 0.5 s.
			_MAGICDATA_ transferdata = _GAMEDATA_<uint, _MAGICDATA_>.GetData(pMagicData.uTransferMagic);
			float time = Time.time - NowTime;
			float timeLastShoot = time;
			// qTransferTime is divided by 1000, and the channel stops 0.8 s before that end. With
			// qTransferTime 3000 the loop runs until 2.2 s. The wind-up has already taken 1.1 s
			// and timeLastShoot starts at the entry time, so shots fall at about 1.3, 1.5, 1.7,
			// 1.9 and 2.1 s.
			while(time < pMagicData.qTransferTime / 1000f - 0.8f)
			{
				float timePerBullet = 0.2f;
				if(time < 0.5f) { }
				else if (transferdata==null || Attacker.GetBuff(transferdata.uHighPower) == null)
				{
					break;
				}
				else
				{
					if (time >= timeLastShoot + timePerBullet)
					{
						// Each shot runs as its own coroutine, so firing does not pause the loop.
						// timeLastShoot is reset to the current time, so a late frame pushes back
						// later shots instead of firing an extra one to catch up.
						objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 1, 614005, new Vector3(-0.2f, 0, 0), "gsht007"));
						timeLastShoot = time;
					}
				}
				if (time >= 0.5f && time < pMagicData.qTransferTime / 1000f - 1.2f)
				{
				}
				// Waiting for the fixed update paces the checks to the physics step, and time is
				// read again afterwards.
				yield return new WaitForFixedUpdate();
				time = Time.time - NowTime;
			}
			// The three effects fade first. The held object fades 0.5 s later, when the attacker's
			// weapon display is restored.
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 30, 0);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 30, 0);
            yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 255, 0, 30, 0);
            Attacker.ReplayAnim(0);
			Script_Functions.objSetConstDisplay(Attacker, false);
			Script_Functions.objSetWeaponDisplay(Attacker, true);

            yield return new WaitForSeconds(0.3f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach006");
		}
	}
}
