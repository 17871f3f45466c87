/*
 * Skill 50141. SkillMagic50141 sets at001, then plays range 0–6 with objSetAnimaSpeed 6 for 0.15 s
 * and range 7–11 with objSetAnimaSpeed 5 for 0.3 s. It then loops IDLE and calls objSetLife on a
 * helper object. Each IsDead check ends the coroutine early: before any animation at the start,
 * and before IDLE after the 0.45 s of waits. SkillHit50141 spawns effect 700017 at the defender's
 * hurt tag, flashes the defender white, plays hit002 and moves the effect toward the main camera.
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
		//技能ID：50141  技能名称：シン 
		protected IEnumerator SkillMagic50141(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
			// Created under the shell's transform; objSetLife(Obj, 0) at the end is its only later
			// use.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [设置Animation] 动画Name:at001  
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			//    [追加Animation] 动画Name:at001  
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 6, false);
			//    [播放Animation] 动画Name:at001_1  
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
			
			//    [Delay]    0.15  秒
			yield return new WaitForSeconds(0.15f);
			
			//    [追加Animation] 动画Name:at001  
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 11, false);
			//    [播放Animation] 动画Name:at001_2  
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
			
			//    [Delay]    0.30  秒
			yield return new WaitForSeconds(0.3f);
			
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		
			//    [标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50141(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Set to zero first, as C# requires for a ref argument; the tag lookup then writes it.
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
			GameObject Obj_k1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
			
			//    [闪烁目标] 的第 0 个模型    [持续] 0.20  秒  设为：白色
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.00f, 1, 0.2f, 0);
			//    [播放音效] 音效Name:hit002  
			Script_Functions.objPlaySoundEffect(Obj_k1, "hit002");
			
			//	[移动粒子效果相机] 起点 Obj_k1，终点是 主摄像机
			Script_Functions.objTranslateTo(Obj_k1, Camera.main.gameObject, Vector3.back * 5.0f);
			// Every step above runs at once; this just ends the iterator.
			yield break;
		}
	}
}
