/*
 * Holds two coroutines for skill 1005. SkillCast1005 yields one frame. Blin1005 spawns a scaled
 * effect at a followed object's position every deltatime seconds of game-main time. It keeps
 * running for as long as that object exists.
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
		protected IEnumerator SkillCast1005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		
		protected IEnumerator Blin1005 (SkillShell objMehaviour, GameObject Obj , float deltatime)
		{
			// The first spawn comes one full deltatime after the call, not right away.
			float lasttime=GData.gameMainTotalTime;
			// Unity's overloaded null check also turns true once the GameObject is destroyed,
			// which ends the loop.
			while (Obj!=null)
			{
				if (GData.gameMainTotalTime < lasttime + deltatime)
				{
					yield return null;
				}
				else
				{
					// Moving forward by exactly deltatime, rather than jumping to the current
					// time, keeps spawns on a fixed grid. With deltatime 0.1 and a 0.35 second
					// frame, three spawns happen in that frame before the loop yields.
					lasttime+=deltatime;
					// Reads the followed object's position at the moment of each spawn, so the
					// trail follows its movement.
					GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 701303 , Obj.transform.position);
					Script_Functions.objSetScale(Obj5, new Vector3(2.3f, 2.3f, 2.3f));
					Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back*5);
				}
			}
		}
	}
}
