/*
 * Coroutines for one group of sword skills in the partial SkillScript class, each skill split into
 * a cast, a release (Magic) and a hit coroutine. Each coroutine parents the effect objects it
 * spawns under objMehaviour.transform. It drives the attacker by cutting frame ranges of a base
 * clip into named sub-clips and playing them, and it paces each step with WaitForSeconds.
 * SkillMagic1810 also polls GData.gameMainTotalTime and the attacker's auto-move state, so its
 * length follows that movement rather than a fixed timeline. Several coroutines change an object's
 * attributes or height at the start and undo the change at the end, so each step must run to
 * completion for the state to be restored.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function {
	public partial class SkillScript
    {
	
        /// <summary>
        /// 重剑-断头
        /// </summary>
        protected IEnumerator SkillMagic1810(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Reads the attacker's facing angle; only an exact 90 is treated as one side, and
            // every other value is treated as the other.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

			// Starts at -1, so facing 90 gives -1 and any other angle gives +1; this sign later
			// mirrors the X scale of the hand effect.
			float angleEx  = -1.0F;
			if(Angle==90F)
			{
				angleEx *= 1F;
			}
			else
			{
				angleEx *= -1F;				
			}

            // Container object for this skill; it gets no life value here and is only released at
            // the very end with objSetLife(Obj, 0).
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Plays the base clip, then cuts frames 0-4 into a sub-clip and plays that, so the
            // windup holds on frame 4 (ClampForever) until the next cut.
            Script_Functions.objSetAnimation(Attacker, "w19at00009", WrapMode.ClampForever, 0.02f);
            Script_Functions.objAddClipAnim(Attacker, "w19at00009", "w19at00009_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "w19at00009_1", WrapMode.ClampForever, 0.1f);
			
			// Sound lands 0.075 s into the windup, and the next frame range starts 0.1 s in.
			yield return new WaitForSeconds(0.075F);
			
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"sht029",1);
			
			yield return new WaitForSeconds(0.025F);
			
			Script_Functions.objAddClipAnim(Attacker, "w19at00009", "w19at00009_1", 5, 8);
			Script_Functions.objSetAnimation(Attacker, "w19at00009_1", WrapMode.ClampForever, 0.1f);
			
			// Attribute change made here is reversed by the (0, 8) call after the dash loop, so
			// the two calls must stay paired.
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject,8,0);
			
			// Spawns an effect at the right-hand tag, scales it with angleEx so it faces the
			// attacker's direction, parents it to the tag object, and pushes it 5 units toward the
			// camera.
			GameObject Empty = Script_Functions.objAttachToTag(Attacker,0,MODELTAGINDEX_PC.TAGRHAND);
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701811,Empty,Vector3.zero,false);
			Script_Functions.objSetScale(ObjAttachTo,new Vector3(angleEx*0.8F,1.2F,1F));
			Script_Functions.objAddChild(ObjAttachTo,Empty,1);
			Script_Functions.objTranslateTo(ObjAttachTo, Camera.mainCamera.gameObject, Vector3.back*5);
			
			// Waits until auto-move begins, or at most 0.2 s, so a dash that never starts can't
			// stall the coroutine here.
			float time = GData.gameMainTotalTime;
			while(!Attacker.IsAutoMove()&&GData.gameMainTotalTime<time+0.2F)yield return null;
			
			// Becomes true once the attacker has shown a nonzero Acc during the trail loop; it
			// decides whether the loop gets one more pass.
			bool acc = false;
			
			while(true)
			{
				// Trail loop runs while the attacker is auto-moving and m_nAnim is nonzero,
				// spawning one set of trail effects per 0.06 s of game time.
				while(Attacker.IsAutoMove()&&Attacker.m_nAnim != 0)
				{
					if(Attacker.Acc!=0F)acc = true;
					
					// Yields until 0.06 s past the last spawn time.
					if(GData.gameMainTotalTime<time+0.06F)
					{
						yield return null;
					}
					else
					{
						// Advances the spawn clock by a fixed step instead of resetting it to now,
						// so after a long frame the loop spawns again at once without yielding; a
						// 0.15 s frame gives two spawns in that frame, leaving the clock 0.03 s
						// behind.
						time+=0.06F;
						
						Vector3 pos;
						if(Attacker.NPCObjectView.gameObject.transform.localScale.x < 0)
						{
							pos = Attacker.GetPosition()+Vector3.up*0.4F+Vector3.left*0.6F;
						}
						else
						{
							pos = Attacker.GetPosition()+Vector3.up*0.4F+Vector3.right*0.6F;
						}
						
						// Hand-tag effect is mirrored by the sign of the attacker's X scale and
						// played at speed 30.
						GameObject objAttach = Script_Functions.objAttachToTag(Attacker,0,MODELTAGINDEX_PC.TAGRHAND);
						var objNext = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701810,objAttach,new Vector3(0,0,0), false);
			            // Reparents the effect to objMehaviour.transform after creation.
			            objNext.transform.parent = objMehaviour.transform;
				
						if (Attacker.NPCObjectView.transform.localScale.x > 0f)
			                Script_Functions.objSetScale(objNext,new Vector3(1,1,1));
						else
						{
							Script_Functions.objSetScale(objNext,new Vector3(-1,1,1));
						}
						Script_Functions.objSetAnimaSpeed(objNext,30);
						Script_Functions.objTranslateTo(objNext, Camera.mainCamera.gameObject, Vector3.forward*5);
						
				        // Position 0.4 up and 0.6 ahead of the attacker on the side it faces,
				        // judged by the sign of the view's X scale.
				        if(Attacker.NPCObjectView.gameObject.transform.localScale.x < 0)
				        {
				            pos = Attacker.GetPosition()+Vector3.up*0.4F+Vector3.left*0.6F;
				        }
				        else
				        {
				            pos = Attacker.GetPosition()+Vector3.up*0.4F+Vector3.right*0.6F;
				        }
				        // Ground effect at that position, doubled in size and mirrored by the same
				        // scale sign, pushed 15 units toward the camera.
				        GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform,700203,pos);
				        if(Attacker.NPCObjectView.gameObject.transform.localScale.x > 0)
				        {
				            Script_Functions.objSetScale(Obj3,new Vector3(2,2,2));
				        }
				        else
				        {
				            Script_Functions.objSetScale(Obj3,new Vector3(-2,2,2));
				        }
				        Script_Functions.objSetAnimaSpeed(Obj3,30);
						Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back*15);
				
						// Afterimage: clones the attacker, switches it to an alpha-blend shader
						// with an over-bright bluish color and fades its mixer level from 128 to
						// 0.
						GameObject ObjClone = Script_Functions.CloneObject(objMehaviour.transform,Attacker);
						
				        Script_Functions.objSetShader(ObjClone,"FY/DiffuseAlphaBlend");
				        Script_Functions.objSetMixerLevel(ObjClone, 128);
				        Script_Functions.objSetColor(ObjClone, new Color(2,2,6));
				        Script_Functions.objSetMixerFadeOut(objMehaviour, ObjClone, 128, 0, 20, 15);
					}
				}
				// If no acceleration was seen, waits up to 0.2 s past AutoMove_EndTime for Acc to
				// become nonzero, then runs the trail loop once more; the second pass always
				// reaches break, so there are at most two passes.
				if(!acc)
				{
					while(Attacker.Acc==0F&&GData.gameMainTotalTime<Attacker.AutoMove_EndTime+0.2F)yield return null;
				
					acc = true;
					continue;
				}
				break;
			}
			
			// Reverses the attribute change made before the dash and ends the hand-tag object.
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject,0,8);
			Script_Functions.objSetLife(Empty,0);
			
			// Plays the recovery clip and freezes it with anim speed 0, so the attacker holds the
			// pose for the 0.3 s wait.
			Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
			
			yield return new WaitForSeconds(0.3F);
			// Goes back to idle only when m_nAnim is nonzero after the wait.
			if(Attacker.m_nAnim != 0)
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
			Script_Functions.objSetLife(Obj,0);
        }
        /// <summary>
        /// 重剑-断头命中
        /// </summary>
        protected IEnumerator SkillHit1810(SkillShell objMehaviour,NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Container for the hit, given a life of 300.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);

			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender,MODELTAGINDEX_PC.TAGHURT);
			else
                Script_Functions.objGetTagPosition(ref Position, Defender,MODELTAGINDEX_NPC.TAGHURT);

			// Hit spark is created relative to the defender's object 0.3 back on Z, scale-fades
			// from 0.5 to 1, plays its sound and is attached to the defender.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700503,Defender.NPCObjectView.gameObject, new Vector3(0,0,-0.3F),false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(0.5F, 0.5F, 0.5F), new Vector3(1, 1, 1), 5, 0);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit003",1);
			
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);
			// Yields once, so the hit coroutine ends on the next frame.
			yield return null;
        }
		/// <summary>
		/// 重剑无双 - 施法
		/// </summary>
		/// <param name='objMehaviour'>
		/// 对象
		/// </param>
		/// <param name='Attacker'>
		/// 攻击者
		/// </param>
		/// <param name='Defender'>
		/// 防御者
		/// </param>
		/// <param name='hitPosition'>
		/// 命中位置
		/// </param>
		/// <param name='fAnimRate'>
		/// 动画频率
		/// </param>
		/// <param name='pMagicData'>
		/// Magic数据
		/// </param>
        protected IEnumerator SkillCast1811(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Yields once and ends; the cast phase of this skill spawns nothing.
            yield return null;
        }
		/// <summary>
		/// 重剑无双 - 释放
		/// </summary>
		/// <param name='objMehaviour'>
		/// 对象
		/// </param>
		/// <param name='Attacker'>
		/// 攻击
		/// </param>
		/// <param name='Defender'>
		/// 防御
		/// </param>
		/// <param name='hitPosition'>
		/// 命中
		/// </param>
		/// <param name='fAnimRate'>
		/// 动画频率
		/// </param>
		/// <param name='pMagicData'>
		/// Magic数据
		/// </param>
        protected IEnumerator SkillMagic1811(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {	
			// Container object with a life of 300.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 300);
			

            // Windup cuts frames 0-4 with no crossfade and holds them for 0.1666 s before the
            // jump.
            Script_Functions.objSetAnimation(Attacker, "w19at00010", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "w19at00010", "w19at00010_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "w19at00010_1", WrapMode.ClampForever, 0);
			
			yield return new WaitForSeconds(0.1666F);
			
			// Rise parameters: height s over time t. The start speed is 2*s/t = 0.3/0.1*2 = 6
			// upward, the speed that covers s in t when it slows evenly to zero.
			float t = 0.1f;
			float s = 0.3f;

			Script_Functions.objSetMoveToAcc(Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition() + new Vector3(0, s, 0),t, Vector3.up * (s / t * 2), 0);
			
			// Cuts frames 5-6 for the takeoff pose and restores anim speed 1 before the jump
			// sound.
			Script_Functions.objSetAnimation(Attacker, "w19at00010", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "w19at00010", "w19at00010_6", 5, 6);
            Script_Functions.objSetAnimation(Attacker, "w19at00010_6", WrapMode.ClampForever, 0);
			
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 1);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"swd042",1);
			
			
			yield return new WaitForSeconds(0.0165F);
			
            // Frames 7-22 loop at anim speed 10 while the skill is airborne.
            Script_Functions.objSetAnimation(Attacker, "w19at00010", WrapMode.ClampForever, 0);
            Script_Functions.objAddClipAnim(Attacker, "w19at00010", "w19at00010_2", 7, 22);
            Script_Functions.objSetAnimation(Attacker, "w19at00010_2", WrapMode.Loop, 0);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			// Effect spawned 1 unit below the attacker, doubled in size and faded out by the
			// mixer.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701819,Attacker.NPCObjectView.gameObject, new Vector3(0,-1,0),false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objSetScale(Obj1,new Vector3(2,2,2)); 
			Script_Functions.objSetLife(Obj1,80);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 40);

			// Waits the rest of the rise time: 0.0165 s already passed, so t - 0.0165 brings the
			// total since the move started to t = 0.1 s.
			yield return new WaitForSeconds(t - 0.0165F);
			
			// Clears the attacker's behaviours once the rise time is over, then adds two effects
			// around the attacker.
			Script_Functions.objClearBeHaviour(Attacker.NPCObjectView.gameObject);
			
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700208,Attacker.NPCObjectView.gameObject, new Vector3(0,0.3F,0),false);
            Script_Functions.objSetScale(Obj11, new Vector3(1, 1.2F, 1));
            Script_Functions.objSetLife(Obj11, 90);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 20, 50);
				
			GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700209,Attacker.NPCObjectView.gameObject, new Vector3(0,0,0),false);
			Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.forward*5);
            Script_Functions.objSetScale(Obj12, new Vector3(2, 2.4f, 2));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 50);
			
			// Seven sound plays 0.1 s apart cover 0.6 s, followed by a 0.2 s pause before the
			// descent.
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			yield return new WaitForSeconds(0.1F);
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			yield return new WaitForSeconds(0.1F);
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			yield return new WaitForSeconds(0.1F);
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			yield return new WaitForSeconds(0.1F);
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			yield return new WaitForSeconds(0.1F);
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			yield return new WaitForSeconds(0.1F);
			Script_Functions.objPlaySoundEffect(Obj1,"swd042",1);
			
			yield return new WaitForSeconds(0.2F);
			
			// Frames 7-25 play at speed 4 for the drop.
			Script_Functions.objAddClipAnim(Attacker, "w19at00010", "w19at00010_3", 7, 25);
            Script_Functions.objSetAnimation(Attacker, "w19at00010_3", WrapMode.ClampForever, 0);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 4);
			
			// Reuses s as the current height, so the drop speed 2*s/t is sized to reach y = 0 in
			// t; a height of 0.3 gives 6 downward.
			s = Attacker.GetPosition().y;
			
			// Target keeps the attacker's X and Z and sets Y to 0.
			Script_Functions.objSetMoveToAcc(Attacker, Defender, Attacker.NPCObjectView.gameObject, new Vector3(Attacker.GetPosition().x,0F,Attacker.GetPosition().z),t, Vector3.down * (s / t * 2), 0);
				
			yield return new WaitForSeconds(t);
			
			// Landing frames 26-28 at speed 1, then behaviours are cleared again so the drop
			// movement stops.
			Script_Functions.objSetAnimation(Attacker, "w19at00010", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w19at00010", "w19at00010_4", 26, 28);
            Script_Functions.objSetAnimation(Attacker, "w19at00010_4", WrapMode.ClampForever, 0);
			
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 1);
			
			Script_Functions.objClearBeHaviour(Attacker.NPCObjectView.gameObject);
			yield return new WaitForSeconds(0.2F);
			
			// Rotation is reset before idle resumes.
			Script_Functions.objResetRotation(Attacker);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }
		/// <summary>
		/// 重剑无双 - 命中
		/// </summary>
		/// <param name='objMehaviour'>
		/// 对象
		/// </param>
		/// <param name='Attacker'>
		/// 攻击者
		/// </param>
		/// <param name='Defender'>
		/// 防御者
		/// </param>
		/// <param name='pMagicData'>
		/// Magic数据
		/// </param>
		/// <param name='hitIndex'>
		/// Hit索引
		/// </param>
        protected IEnumerator SkillHit1811(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
			// Random offset of up to 0.3 on X and Y spreads repeated hits around the hurt tag.
			float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero;
			// Avatars and other NPC types use different tag index tables for the hurt point.
			if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender,MODELTAGINDEX_PC.TAGHURT);
			else
                Script_Functions.objGetTagPosition(ref Position, Defender,MODELTAGINDEX_NPC.TAGHURT);
			
			// Spark at the offset hurt position, pushed toward the camera, with a white flash on
			// the defender and the spark attached to the defender.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position+new Vector3(ranfireX,ranfireY,0));
			Script_Functions.objPlaySoundEffect(Obj1,"hit003",1);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
			
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);
			yield return null;
        }
		/// <summary>
		/// 重剑乱舞 - 施法
		/// </summary>
		/// <param name='objMehaviour'>
		/// 对象
		/// </param>
		/// <param name='Attacker'>
		/// 攻击
		/// </param>
		/// <param name='Defender'>
		/// 防御
		/// </param>
		/// <param name='hitPosition'>
		/// 命中
		/// </param>
		/// <param name='fAnimRate'>
		/// 动画频率
		/// </param>
		/// <param name='pMagicData'>
		/// Magic数据
		/// </param>
        protected IEnumerator SkillCast1812(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Yields once and ends; this cast phase has no effect.
            yield return null;
        }
		/// <summary>
		/// 重剑乱舞 - 释放
		/// </summary>
		/// <param name='objMehaviour'>
		/// 对象
		/// </param>
		/// <param name='Attacker'>
		/// 攻击者
		/// </param>
		/// <param name='Defender'>
		/// 防御者
		/// </param>
		/// <param name='hitPosition'>
		/// 命中位置
		/// </param>
		/// <param name='fAnimRate'>
		/// 动画比率
		/// </param>
		/// <param name='pMagicData'>
		/// Magic数据
		/// </param>
        protected IEnumerator SkillMagic1812(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Container with a life of 180.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
			
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

			// Sign is +1 when facing exactly 90 and -1 otherwise, the opposite of SkillMagic1810's
			// starting sign.
			float angleEx  = 1.0F;
			if(Angle==90F)
			{
				angleEx *= 1F;
			}
			else
			{
				angleEx *= -1F;				
			}
			
			Script_Functions.objSetAnimation(Attacker, "w19at00011", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w19at00011", "w19at00011_1", 0, 3);
            Script_Functions.objSetAnimation(Attacker, "w19at00011_1", WrapMode.ClampForever);
			
			yield return new WaitForSeconds(0.2F);
			
			// Effect offset 0.3 to the side opposite angleEx, with its X scale mirrored by
			// angleEx.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701808, Attacker.NPCObjectView.gameObject,new Vector3(0.3F*-angleEx, 0, 0),false);			
			Script_Functions.objSetScale(Obj2,new Vector3(1.5F*angleEx,1.5F,1.5F));
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward*5);
			Script_Functions.objSetAnimaSpeed(Obj2,10);
			
			yield return new WaitForSeconds(0.1F);
			
			// Frames 0-8 at speed 10, 0.3 s after the windup began.
			Script_Functions.objAddClipAnim(Attacker, "w19at00011", "w19at00011_2", 0, 8);
            Script_Functions.objSetAnimation(Attacker, "w19at00011_2", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			yield return new WaitForSeconds(0.1F);
			
			// Impact effect 0.6 further along Z from hitPosition, scaled 4x, with three sounds
			// started together.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,701809, hitPosition+new Vector3(0, 0, 0.6F));
            Script_Functions.objSetScale(Obj1,new Vector3(4,4,4));
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);

			Script_Functions.objPlaySoundEffect(Obj1,"act005",1);
			Script_Functions.objPlaySoundEffect(Obj1,"hit011",1);
			Script_Functions.objPlaySoundEffect(Obj1,"bomb001",1);
			
			// Idle resumes 0.9 s after the skill started: 0.2 + 0.1 + 0.1 + 0.5.
			yield return new WaitForSeconds(0.5F);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }
		/// <summary>
		/// 重剑乱舞 - 命中
		/// </summary>
		/// <param name='objMehaviour'>
		/// Object mehaviour.
		/// </param>
		/// <param name='Attacker'>
		/// Attacker.
		/// </param>
		/// <param name='Defender'>
		/// Defender.
		/// </param>
		/// <param name='pMagicData'>
		/// P magic data.
		/// </param>
		/// <param name='hitIndex'>
		/// Hit index.
		/// </param>
        protected IEnumerator SkillHit1812(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Container whose life is set to 0 as the last step.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender,MODELTAGINDEX_PC.TAGHURT);
			else
                Script_Functions.objGetTagPosition(ref Position, Defender,MODELTAGINDEX_NPC.TAGHURT);

			// Spark at a randomized hurt position with a second effect made relative to it, a
			// white flash on the defender, then attached to the defender.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position+new Vector3(ranfireX, ranfireY, 0));
			
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701810,Obj1, Vector3.zero, false);
			Script_Functions.objSetScale(Obj11,new Vector3(1.5F,1.5F,1.5F));
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back*5);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit003",1);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
			
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);
			
			// Launch height 2 over 0.5 s gives a start speed of 2*2/0.5 = 8 upward.
			float t = 0.5F;
			float s = 2F;
			
			// Reads the defender's current move acceleration; a missing component counts as zero,
			// and the value is kept for the restore step.
			EffectAttributes attribute = Defender.NPCObjectView.gameObject.GetComponent<EffectAttributes>();	
			Vector3 acc = attribute == null ? Vector3.zero : attribute.m_ActionDatas.m_MoveAcc;
			
			// Launches only a defender that is not already under acceleration.
			if(acc == Vector3.zero)
			{
				// A defender with no MonsterData or Attr is launched; one whose attribute 5 is
				// above 0 is not lifted, but still gets the attribute change below.
				if(Defender.MonsterData==null ||Defender.MonsterData.Attr==null||Defender.MonsterData.Attr.Get(5)<=0)
				{
					Script_Functions.objSetMoveToAcc(Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition()+Vector3.up*s ,t, Vector3.up * (s / t * 2), 0);
				}
				Script_Functions.objModifyAttrib(Defender.NPCObjectView.gameObject,8,0);
			}
			
			// Two waits of t add up to 1 s before the defender is restored.
			yield return new WaitForSeconds(1*t);
			
			yield return new WaitForSeconds(1*t);
			
			// Restore uses the same acc captured at the start, so only a defender changed above is
			// reset: behaviours cleared, Y snapped to 0 and the attribute change reversed.
			if(acc == Vector3.zero)
			{
				Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
				Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x,0f,Defender.GetPosition().z), true);
				Script_Functions.objModifyAttrib(Defender.NPCObjectView.gameObject,0,8);
			}
            Script_Functions.objSetLife(Obj, 0);
        }
		/// <summary>
		/// 重剑鬼舞斩 - 施法
		/// </summary>
		/// <param name='objMehaviour'>
		/// 对象
		/// </param>
		/// <param name='Attacker'>
		/// 攻击者
		/// </param>
		/// <param name='Defender'>
		/// 防御者
		/// </param>
		/// <param name='hitPosition'>
		/// 命中位置
		/// </param>
		/// <param name='fAnimRate'>
		/// 动画比率
		/// </param>
		/// <param name='pMagicData'>
		/// Magic数据
		/// </param>
        protected IEnumerator SkillCast1813(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Yields once and ends; no cast effect.
            yield return null;
        }


    }
}
