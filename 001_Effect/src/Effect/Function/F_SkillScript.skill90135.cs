/*
 * Skill 50135 with a sword trail. SkillMagic50135 plays range 0–3 of at001 and waits 0.3 s. It
 * then loads a slash material, attaches a trail at the attacker's TAGPOINT01, and plays range 4–9
 * with objSetAnimaSpeed 10 for another 0.3 s before detaching the trail. SkillHit50135 spawns
 * effect 700310 at the defender's hurt tag, flashes the defender white, plays hit001 and moves the
 * effect toward the main camera.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

using Oblefen.Defines;
using static GData;
using Oblefen.GameData;
using Solleren.Data;
using Solleren.Characters;

namespace Effect.Function
{
    // 技能 Script 主文件
    public partial class SkillScript
    {
       // 技能ID：50135
       // 技能名称：レイシング・チャージ 
       protected IEnumerator SkillMagic50135(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
       {
	        GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
	
	        if (Attacker.IsDead())
	        {
		        yield break;
	        }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
            
	        Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);

            yield return new WaitForSeconds(0.3f);

			// The material is loaded first because objAddSwordSlash takes it as an argument.
			Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790021");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.3f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward);

            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 4, 9, false);
	        Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);

	        Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

			yield return new WaitForSeconds(0.3f);

			// The detach comes before the second IsDead check, so it runs even when the attacker
			// died during the wait.
			Script_Functions.objDetach(TempObj01);

	        if (Attacker.IsDead())
	        {
		        yield break;
	        }

	        Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
	        Script_Functions.objSetLife(Obj, 0);
        }

        protected IEnumerator SkillHit50135(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {

	        // Set to zero first for the ref call; the branch picks the PC table only for avatars.
	        Vector3 Position = Vector3.zero;

	        if (Defender.type == NPC_TYPE.AVATAR)
	        {
		        Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
	        }
	        else
	        {
		        Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
	        }

	        GameObject Obj_k1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.00f, 1, 0.2f, 0);
	        Script_Functions.objPlaySoundEffect(Obj_k1, "hit001");
	
	        //	[移动粒子效果相机] 起点 Obj_k1，终点是 主摄像机
	        Script_Functions.objTranslateTo(Obj_k1, Camera.main.gameObject, Vector3.back * 5.0f);
	        // No wait is yielded, so the hit completes in one step.
	        yield break;
        }
    }
}
