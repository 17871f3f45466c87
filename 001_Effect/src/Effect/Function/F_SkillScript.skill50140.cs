/*
 * Skill 50140 as two SkillScript coroutines: SkillMagic50140 animates the attacker in three ranges
 * of at002 (0–4, 5–10, 11–18) and SkillHit50140 plays the impact on the defender. Each range is
 * played with 0.1 as the last objSetAnimation value and followed by objSetAnimaSpeed on the
 * attacker's view object, rising 4, 6, 8. The waits are 0.25, 0.35 and 0.2 s, 0.8 s in total.
 * After a second IsDead check the attacker loops IDLE and the helper object gets objSetLife 0. The
 * impact matches skill 50134: effect 700017 at the hurt tag, white flash, hit002, then a move
 * toward the camera.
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
		//技能ID：50140  技能名称：バタカラ 
		protected IEnumerator SkillMagic50140(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) 											
		{
			// Helper object under the shell's transform; its only later use is the objSetLife call
			// at the very end.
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
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 4);
			
			//    [Delay]    0.25  秒
			yield return new WaitForSeconds(0.25f);
			
			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 10, false);
			//    [播放Animation] 动画Name:at002_2 
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
			
			//    [Delay] 0.35
			yield return new WaitForSeconds(0.35f);
			
			//    [追加Animation] 动画Name:at002  
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 11, 18, false);
			//    [播放Animation] 动画Name:at002_3 
			Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever, 0.1f);
			//设置动画播放速度
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
			
			//    [Delay]    0.20  秒
			yield return new WaitForSeconds(0.2f);
			
			// Rechecked after the 0.8 s of waits; a death in that time ends the coroutine before
			// IDLE and objSetLife.
			if(Attacker.IsDead())
			{
				yield break;
			}
			
			//    [播放Animation] IDLE  
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		
			//    [标签Setting] 标记Name(1):  
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50140(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Only NPC_TYPE.AVATAR uses the PC tag table; every other type falls through to the
			// NPC table.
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
			// The coroutine reaches this line in one step, since no wait is yielded.
			yield break;
		}
	}
}
