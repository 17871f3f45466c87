/*
 * Skill 50134 as two coroutines of SkillScript: SkillMagic50134 plays the attacker's swing and
 * SkillHit50134 shows the impact on the defender. The swing adds ranges 0–4 and 5–16 of at002 as
 * two animations, waits 0.2 s and then 0.3 s, loops IDLE and calls objSetLife on a helper object.
 * The impact spawns effect 700017 at the defender's hurt tag, flashes the defender white, plays
 * hit002 and sends the effect toward the main camera.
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
		//技能ID：50134  技能名称：アムール・ダーガ  
		protected IEnumerator SkillMagic50134(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [设置Animation] 动画Name:at002  
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
			//    [播放Animation] 动画Name:at002_1  
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			
			//    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);
			
			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 16, false);
			//    [播放Animation] 动画Name:at002_2  
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			
			//    [Delay]    0.30  秒
			yield return new WaitForSeconds(0.3f);
			
			// The attacker may die during the 0.5 s of waits (0.2 + 0.3); stopping here skips both
			// the IDLE switch and objSetLife.
			if(Attacker.IsDead())
			{
				yield break;
			}

			//    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		
			//    [标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50134(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Set to zero first, since C# needs a definitely assigned value to pass by ref; the
			// tag lookup below then writes into it.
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
			// Nothing above waits, so the whole hit runs in one step; this only ends the iterator.
			yield break;
		}
	}
}
