/*
 * Skill 50136. SkillMagic50136 plays range 0–6 of at002 and, after 0.2 s, adds a sword trail at
 * TAGPOINT01 using slash material "790029" with sound swd001. It then plays range 7–11 for 0.1 s
 * and switches to IDLE, and only after another 0.2 s detaches the trail and calls objSetLife.
 * SkillHit50136 spawns effect 700503 with hit003, moves it toward the camera, and flashes the
 * defender last.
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
		//技能ID：50136  技能名称：グロー・ド・レーヌ 
		protected IEnumerator SkillMagic50136(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
            // Helper object; its only later use is objSetLife at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [设置Animation] 动画Name:at002  
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
			
			//    [播放Animation] 动画Name:at002_1  
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

            //    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);

            Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790029");
            // The trail is kept in a variable so it can get the swd001 sound and be detached once
            // the final 0.2 s wait ends.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.5f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(TempObj01, "swd001");

            //    [追加Animation] 动画Name:at002  
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 11, false);
			//    [播放Animation] 动画Name:at002_2 
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);

            //    [Delay] 0.1
            yield return new WaitForSeconds(0.1f);
            
			// A death during the 0.1 s wait ends the coroutine here, before IDLE, the detach and
			// objSetLife.
			if(Attacker.IsDead())
			{
				yield break;
			}

			//    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            // The trail stays attached while IDLE starts; without this wait it would be detached
            // at the same moment.
            yield return new WaitForSeconds(0.2f);
			Script_Functions.objDetach(TempObj01);
			
			//    [标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50136(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Set to zero first for the ref call; avatars use the PC tag table, everything else
			// the NPC table.
			Vector3 Position = Vector3.zero;
			
			//	击中位置
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				//	[获取骨骼系统坐标] 获得GameObj：Defender 标记位置：TAGHURT，做位移赋值：Position
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				//	[获取骨骼系统坐标] 获得GameObj：Defender 标记位置：TAGHURT，做位移赋值：Position
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			//    [创建静态对象] 的位置  
			GameObject Obj_k1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
			
            //    [播放音效] 音效Name:hit003 
            Script_Functions.objPlaySoundEffect(Obj_k1, "hit003");
			
			//	[移动粒子效果相机] 起点 Obj_k1，终点是 主摄像机
			Script_Functions.objTranslateTo(Obj_k1, Camera.main.gameObject, Vector3.back * 5.0f);

            //    [闪烁目标] 的第 0 个模型    [持续] 0.20  秒  设为：白色
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.00f, 1, 0.2f, 0);
			// The flash comes last here, after the effect is already spawned and moving; the hit
			// still completes in one step.
			yield break;
		}
	}
}
