/*
 * Skill 50142: SkillMagic50142 plays ranges 0–7 and then 8–11 of at002 on the attacker, setting
 * objSetAnimaSpeed to 10 after each and waiting 0.2 s and then 0.1 s. It then loops IDLE and calls
 * objSetLife on its helper object, while SkillHit50142 marks the hit. The first range passes 0.2
 * and the second 0.1 as the last objSetAnimation argument, and the IDLE call passes none. Two
 * IsDead checks bracket the animation: the cast stops before changing anything if the attacker is
 * dead at the start, and before IDLE if the attacker dies within the 0.3 s of waits.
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
		//技能ID：50142  技能名称：カーマ・エス・アルマ 
		protected IEnumerator SkillMagic50142(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
			// Made before the death check, so it exists even when the coroutine leaves early.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [设置Animation] 动画Name:at002  
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
			
			//    [播放Animation] 动画Name:at002_1  
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            //    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);

			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 11, false);
			//    [播放Animation] 动画Name:at002_2 
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            
            //    [Delay]    0.10  秒
			yield return new WaitForSeconds(0.1f);
            
			if(Attacker.IsDead())
			{
				yield break;
			}

			//    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			//	[标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50142(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Must be assigned before the ref calls below; the zero vector holds until
			// objGetTagPosition writes it.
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
			// The hit finishes in a single step, spawning effect 700017 with no delay.
			yield break;
		}
	}
}
