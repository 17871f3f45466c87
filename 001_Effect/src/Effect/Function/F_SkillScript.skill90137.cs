/*
 * Skill 50137. SkillMagic50137 plays range 0–2 of at001, then after 0.2 s loads slash material
 * "790036" and attaches two trails at the attacker's TAGPOINT02. It plays range 3–7 and waits 0.5
 * s before detaching both trails and looping IDLE. SkillHit50137 spawns effect 700020 at the
 * defender's hurt tag, plays hit000, moves the effect toward the main camera and flashes the
 * defender white.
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
		//技能ID：50137  技能名称：サーベル・ラウンド 
		protected IEnumerator SkillMagic50137(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
			// Created before the death check; only the final objSetLife touches it again.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [设置Animation] 动画Name:at001  
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			//    [追加Animation] 动画Name:at001  
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 2, false);
			//    [播放Animation] 动画Name:at001_1  
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			
			//    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);

            Material useMaterial = dataLoadManager.LoadSlashMaterial(790030, "790036");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.8f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward);
            // Same settings as the first trail except the direction: Vector3.forward plus (0, 0.5,
            // 0) gives (0, 0.5, 1) instead of (0, 0, 1).
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.8f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward + new Vector3(0.0f, 0.5f, 0.0f));
            // The sound is attached to the first trail only.
            Script_Functions.objPlaySoundEffect(TempObj01, "swd018");
            
            //    [追加Animation] 动画Name:at001  
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 3, 7, false);
			//    [播放Animation] 动画Name:at001_2  
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);

            //    [Delay]    0.50  秒
			yield return new WaitForSeconds(0.5f);
			
			// If the attacker died during the 0.5 s wait, the coroutine ends before the two
			// detaches, IDLE and objSetLife.
			if(Attacker.IsDead())
			{
				yield break;
			}

			// Both trails are detached together, after the death check and before IDLE.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);

            //    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		
			//    [标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50137(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Set to zero first for the ref call; the branch below picks PC tags only for avatars.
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
			GameObject Obj_k1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
			
			//    [播放音效] 音效Name:hit000  
			Script_Functions.objPlaySoundEffect(Obj_k1, "hit000");
			
			//	[移动粒子效果相机] 起点 Obj_k1，终点是 主摄像机
			Script_Functions.objTranslateTo(Obj_k1, Camera.main.gameObject, Vector3.back * 5.0f);

            //    [闪烁目标] 的第 0 个模型    [持续] 0.20  秒  设为：白色
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.00f, 1, 0.2f, 0);
			// The hit ends in its first step; no wait is yielded.
			yield break;
		}
	}
}
