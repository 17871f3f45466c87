/*
 * Skill 50143. SkillMagic50143 sets at001 and plays ranges 0–3 and then 4–7, each with
 * objSetAnimaSpeed 10 and a 0.2 s wait. It then loops IDLE with no trailing objSetAnimation value
 * and calls objSetLife on its helper object. SkillHit50143 spawns effect 700020 at the defender's
 * hurt tag, flashes the defender white, plays hit000 and moves the effect toward the main camera.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Data;
using Solleren.Characters;

namespace Effect.Function
{
	// 技能 Script 主文件
	public partial class SkillScript
	{
		//技能ID：50143  技能名称：クロイツ 
		protected IEnumerator SkillMagic50143(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
			// Made before the death check; objSetLife at the end is its only later use.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			// If the attacker is already dead, the cast stops before any animation is set.
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [设置Animation] 动画Name:at001  
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			//    [追加Animation] 动画Name:at001  
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
			//    [播放Animation] 动画Name:at001_1  
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			//    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);
			
			//    [追加Animation] 动画Name:at001  
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 4, 7, false);
			//    [播放Animation] 动画Name:at001_2  
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			//    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);
			
			// After the 0.4 s of waits, a dead attacker ends the coroutine, skipping IDLE and
			// objSetLife.
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			//	[标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50143(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Set to zero first so it is assigned before the ref call; the branch picks the PC tag
			// table only for avatars.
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
			
			//    [闪烁目标] 的第 0 个模型    [持续] 0.20  秒  设为：白色
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.00f, 1, 0.2f, 0);
			//    [播放音效] 音效Name:hit000  
			Script_Functions.objPlaySoundEffect(Obj_k1, "hit000");
			
			//	[移动粒子效果相机] 起点 Obj_k1，终点是 主摄像机
			Script_Functions.objTranslateTo(Obj_k1, Camera.main.gameObject, Vector3.back * 5.0f);
			// The hit ends in its first step; no wait is yielded.
			yield break;
		}
	}
}
