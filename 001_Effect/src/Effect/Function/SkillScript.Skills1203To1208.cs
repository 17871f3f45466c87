/*
 * Coroutines that stage the on-screen effects for skills 1203 to 1208, each skill split into cast,
 * magic and hit phases run on a SkillShell host. A typical magic phase hides the attacker's weapon
 * and turns on const display, plays an attack animation, spawns effects near the attacker, the
 * defender or hitPosition, waits, then restores the weapon and the idle loop. Skill 1205 launches
 * two arrows from the right-hand tag and sends them at the defender. Each arrow drops sparks
 * through Blin1205 and is handled on impact by ArrowFadeOut1205. Several phases only yield once
 * and finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Oblefen;
using Oblefen.Defines;
using Solleren.Characters;
using GameData = Oblefen.GameData;
namespace Effect.Function{
    public partial class SkillScript
    {
       
        #region 佛珠,羽化术
        /// 技能羽化诀施法效果
        protected IEnumerator SkillMagic1203(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
		    var Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);	
			// angleEx is 1 only when the attacker's angle is exactly 90, compared as a float, and
			// -1 for every other angle. It is used to flip x offsets and x scales so the effect
			// sits on the matching side.
			float angleEx = 1;
			//根据角度
			if(Angle == 90){
				angleEx *=1;
			}else{
				angleEx *=-1;
			}
			// Weapon hidden and const display on until the restore after the second wait; both
			// pairs of calls must stay matched or the attacker keeps the casting look.
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			// ClampForever holds the last pose of "mf" through both waits until idle is set back.
			Script_Functions.objSetAnimation(Attacker,"mf",WrapMode.ClampForever,0.15f);
			
			yield return new WaitForSeconds(0.2f);
			
			//人物周围出现粉红阵法效果
			var Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
														701202,Attacker.NPCObjectView.gameObject,
														new Vector3(-angleEx,-0.5f,0),false);
			// Obj1 was placed at x = -angleEx relative to the attacker, so it is one unit toward
			// -x when facing 90 and +x otherwise. Like most effects in this file, it is moved by
			// Vector3.back times a factor relative to the main camera.
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj1,new Vector3(4f,4f,4f));
			
			// 0.2 s + 0.3 s: the attacker is restored half a second after the coroutine starts.
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);	
		    Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,UnityEngine.WrapMode.Loop,0.2f);
		    yield break;
		}
		/// 技能珍珠结界受击效果
        protected IEnumerator SkillHit1203(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			// The first of two effects stacked on the defender; the second comes 0.4 s later and
			// 0.3 higher (0.5 to 0.8 on y).
			var Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701204,Defender.NPCObjectView.gameObject,new Vector3(0,0.5f,0),true);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj1,new Vector3(3.5f,3.5f,3.5f));
			// White flash on the defender running on the shell's MonoBehaviour, started together
			// with the first effect.
			Script_Functions.objFlashCos((MonoBehaviour)objMehaviour,Defender,Color.white,3,1,0.2f,0);
			// Attaching to the defender's view object after scaling leaves the effect parented to
			// the defender rather than to the shell.
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);
			
			yield return new WaitForSeconds(0.4f);
			var Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701203,Defender.NPCObjectView.gameObject,new Vector3(0,0.8f,0),true);
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj2,new Vector3(3.5f,3.5f,3.5f));
			Script_Functions.objAddChild(Obj2,Defender.NPCObjectView.gameObject,3);
			// Both effects are already parented, so the coroutine only needs one more frame before
			// ending.
			yield return null;
		}	 
		#endregion
		
        #region 施法效果
        /// 技能施法
        protected IEnumerator SkillCast1204(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
			// Yields a single frame and ends; this skill draws nothing in its cast phase.
			yield return null;
		}
        /// 技能珍珠羽饰施法效果
        protected IEnumerator SkillMagic1204(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
		    // Same facing rule as 1203: 1 only for an angle of exactly 90, else -1.
		    float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);	
			float angleEx = 1;
			//根据角度
			if(Angle == 90){
				angleEx *=1;
			}else{
				angleEx *=-1;
			}
			
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			// Anchor object under the shell with life 180; set before the animation so it exists
			// for the whole cast.
			var Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			// The full clip starts first, then a segment "w04at00007_1" cut with arguments 0 and 4
			// replaces it. The remaining 5 to 8 segment is cut only after the 0.4 s wait, so the
			// cast plays in two stages.
			Script_Functions.objSetAnimation(Attacker,"w04at00007",WrapMode.ClampForever);
			Script_Functions.objAddClipAnim( Attacker, "w04at00007", "w04at00007_1", 0, 4, false );
			Script_Functions.objSetAnimation(Attacker,"w04at00007_1",WrapMode.ClampForever,0.15f);
			
			//角色周围爆发红色光效
			var Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705084,
			Attacker.NPCObjectView.gameObject,new Vector3(0,-1,0),false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*2);
			// A negative x scale when angleEx is -1 mirrors the burst horizontally; y and z stay
			// at 2.5.
			Script_Functions.objSetScale(Obj1,new Vector3(angleEx*2.5f,2.5f,2.5f));
			
			//施法过程0.4
			yield return new WaitForSeconds(0.4f);
			
			// Second animation segment, blended in faster (0.1) than the first (0.15).
			Script_Functions.objAddClipAnim( Attacker, "w04at00007", "w04at00007_2",5, 8, false );	
			Script_Functions.objSetAnimation(Attacker,"w04at00007_2",WrapMode.ClampForever,0.1f);	
			//敌我双方中间出现黄色光晕
			var Obj2 = Script_Functions.objCreateObject(objMehaviour.transform,
													701211,hitPosition+new Vector3(0,0,0));
			// Obj2 is spawned at hitPosition with no offset, then given the same mirrored 2.5
			// scale as the burst.
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.back*2);
			Script_Functions.objSetScale(Obj2,new Vector3(angleEx*2.5f,2.5f,2.5f));
			
			yield return new WaitForSeconds(0.2f);
			// Restore at 0.4 + 0.2 = 0.6 s after start; the weapon and const display go back
			// together with the idle loop.
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);	
		    Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,UnityEngine.WrapMode.Loop,0.15f);
		}	
		
		/// 技能受击效果
        protected IEnumerator SkillHit1204(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			// The hit phase is empty; no effect is spawned on the defender for this skill.
			yield return null;
		}   
		#endregion
		
        #region 魔魉火焰刃
        /// 技能魔魉火焰刃闪烁效果
       protected IEnumerator Blin1205(SkillShell objMehaviour,GameObject ObjAttachTo,float time ,float deltatime)
        {
			// lasttime and lastpos are seeded before the loop, so the first spark needs at least
			// one deltatime and a previous position to measure from.
			float lasttime = GData.gameMainTotalTime;
			Vector3 lastpos = ObjAttachTo.transform.position;
            // Unity's null check also turns true once the arrow object is destroyed, which ends
            // the loop.
            while(ObjAttachTo != null )
            {
				// Waits frame by frame until deltatime has passed since lasttime on the game
				// clock.
				if(GData.gameMainTotalTime < lasttime + deltatime)
				{
					yield return null;
					continue;
				}
				// Once the arrow carries EffectAttributes with a parent transform set, sparks stop
				// for good.
				EffectAttributes attribute = ObjAttachTo.GetComponent<EffectAttributes>();
				if(attribute != null && attribute.m_ParentTransform != null)
					break;
				// lasttime advances by a fixed step rather than jumping to now, so a long frame is
				// caught up with back-to-back sparks. With deltatime 0.03 and lasttime 10.00, a
				// frame at 10.07 fires and sets 10.03. The next frame at 10.08 fires again (10.08
				// ≥ 10.06) and sets 10.06.
				lasttime = lasttime + deltatime;
				var Position = ObjAttachTo.transform.position;
				// Previous minus current position, normalized, points back along the travel
				// direction. If the arrow has not moved, Unity normalizes the zero vector to zero
				// and the spark lands on the arrow itself.
				lastpos = lastpos - Position;
				lastpos.Normalize();
				// The spark is spawned 0.5 units behind the arrow, with life 20 and unit scale.
				var Obj = Script_Functions.objCreateObject(objMehaviour.transform,701213,Position + lastpos*0.5f);
				Script_Functions.objSetLife(Obj,20);
				Script_Functions.objSetScale(Obj,new Vector3(1,1,1));
				Script_Functions.objTranslateTo(Obj,Camera.mainCamera.gameObject,Vector3.back*5);
				// Store the current position for the next direction.
				lastpos = Position;
            }
		}
        /// 技能施法
        protected IEnumerator SkillCast1205(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
			// The cast phase yields once and does nothing.
			yield return null;
		}

		/// <summary>
		/// Collide callback registered for both 1205 arrows; it receives the arrow's transform when
		/// it hits.
		/// </summary>
		protected IEnumerator ArrowFadeOut1205(SkillShell objMehaviour,Transform ObjTransform,NPCCharacter Attacker,NPCCharacter Defender)
		{
			EffectAttributes ParentAttributes = ObjTransform.gameObject.GetComponent<EffectAttributes>();
			if(ParentAttributes != null)
			{
				foreach( Transform t in ParentAttributes.m_ChildTransforms)
				{
					// Every child listed in the arrow's EffectAttributes gets life 0 first.
					Script_Functions.objSetLife(t.gameObject , 0);
				}
			}
			//创建临时节点支持弹跳
			var Empty = Script_Functions.objAttachToTag(Defender,0,MODELTAGINDEX_PC.TAGHURT);
			// With no object at the defender's hurt tag, the arrow simply fades out on the shell
			// and the coroutine ends.
			if(Empty == null)
			{
				//以前的特效
				Script_Functions.objSetMixerFadeOut(objMehaviour,ObjTransform.gameObject,255,0,30,30);
				yield break;
			}
			
			//清空ObjTransform上的所有BEHAVIOUR
			Script_Functions.objClearBeHaviour(ObjTransform.gameObject);
			Script_Functions.objRemoveChilds(ObjTransform.gameObject);
			//调整位置
			var vector = Empty.transform.position - ObjTransform.position;
			vector.Normalize();
			// Nudges the arrow 0.3 units toward the hurt-tag object so it reads as embedded.
			ObjTransform.position += vector * 0.3f;
			//子节点的位置
			Script_Functions.objAddChild(ObjTransform.gameObject,Empty,9);
			//添加中断的效果
			var mehaviour = ObjTransform.gameObject.GetComponent<InterruptShell>();
			// Looked up after clearing behaviours, and added if absent. This lets the fade run on
			// a component of the arrow itself instead of on the shell.
			if(mehaviour == null)
				mehaviour = ObjTransform.gameObject.AddComponent<InterruptShell>();
			Script_Functions.objSetMixerFadeOut(mehaviour,ObjTransform.gameObject,255,0,30,30);
			// The hurt-tag object gets life 60, and the arrow now parented to it goes with it.
			Script_Functions.objSetLife(Empty,60);
			yield break;
		}
		
		/// 技能魔魉火焰刃施法效果
        protected IEnumerator SkillMagic1205(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
		    // Facing sign again: 1 only when the angle equals 90, else -1.
		    float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);	
			float angleEx = 1;
			//根据角度
			if(Angle == 90){
				angleEx *=1;
			}else{
				angleEx *=-1;
			}
			// Anchor object; its life is set to 600 only at the very end, after both arrows are
			// out.
			var Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			Script_Functions.objSetAnimation(Attacker,"w04at00006",WrapMode.ClampForever,0.15f);
			// Speed 0 freezes the draw pose for 0.3 s; the reset restores normal playback.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
			yield return new WaitForSeconds(0.3f);

			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			//第一只箭
			var ObjAttachTo =Script_Functions.objAttachToTag(Attacker,620002,MODELTAGINDEX_PC.TAGRHAND);
			Script_Functions.objSetScale(ObjAttachTo,new Vector3(angleEx*2,2,2));

			var Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
														701218,ObjAttachTo,new Vector3(angleEx*0,0,0),false);
			// The glow uses angleEx*-3 on x, the opposite sign to the arrow's own x scale.
			Script_Functions.objSetScale(Obj1,new Vector3(angleEx*-3,3,3));
			Script_Functions.objSetAnimaSpeed(Obj1,10);
			Script_Functions.objAddChild(Obj1,ObjAttachTo,3);
														
			var Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
														701804,Attacker.NPCObjectView.gameObject,new Vector3(angleEx*-0.8f,-1,0),false);
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.back*7);
			Script_Functions.objSetScale(Obj3,new Vector3(angleEx*1,1,1));
			// Scales from (1,1,1) to (1.5,3,3) with 8 as the last argument, while the mixer fade
			// runs alongside.
			Script_Functions.objSetScaleFade(objMehaviour,Obj3,new Vector3(1,1,1),new Vector3(1.5f,3f,3f),8);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj3,255,0,30,50);
			
			Script_Functions.objSetAnimaSpeed(Obj3,17);
			
			//添加轨迹组件
			ObjAttachTo.transform.parent = objMehaviour.transform;
			// Trace speed is the magic data's single-shoot speed divided by 60; for example, 600
			// gives 10.
			var speed1 = (pMagicData.GetParam_SingleShoot_Speed() / 60);
			// Aimed at the defender's hurt tag with a y offset of -0.2; the second arrow uses +0.2
			// so the two arrive at different heights.
			Script_Functions.objSetTraceTo(Attacker,Defender,ObjAttachTo,Defender.prefabobject,
									   MODELTAGINDEX_NPC.TAGHURT ,speed1,0.3f,true,false,
									   new Vector3(0,-0.2f,0));
			// On impact, ArrowFadeOut1205 runs for this arrow.
			Script_Functions.objSetCollideEvent(objMehaviour,Attacker,Defender,ObjAttachTo,ArrowFadeOut1205);

			Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo, 0.08f, 0, 0.3f, true, 0xbeff00ff,GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"sht001",1);
			yield return new WaitForSeconds(0.05f);
			// Sparks start 0.05 s after launch at a 0.03 step; Blin1205 runs on its own and stops
			// when the arrow is attached or destroyed.
			objMehaviour.StartCoroutine(Blin1205(objMehaviour,ObjAttachTo,0.6f,0.03f));
			yield return new WaitForSeconds(0.15f);	
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,UnityEngine.WrapMode.Loop,0.1f);
			      
			//第二只箭
			yield return new WaitForSeconds(0.1f);
			// Second draw starts 0.3 + 0.05 + 0.15 + 0.1 = 0.6 s after the start, with another 0.1
			// s freeze.
			Script_Functions.objSetAnimation(Attacker,"w04at00006",WrapMode.ClampForever,0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);

			// Second arrow, built the same way as the first, from a new object at the right-hand
			// tag.
			var ObjAttachTo1 =Script_Functions.objAttachToTag(Attacker,620002,MODELTAGINDEX_PC.TAGRHAND);
			Script_Functions.objSetScale(ObjAttachTo1,new Vector3(angleEx*2,2,2));
			
			var Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
														701218,ObjAttachTo1,new Vector3(angleEx*0,0,0),false);
			Script_Functions.objSetScale(Obj4,new Vector3(angleEx*-3,3,3));
			Script_Functions.objSetAnimaSpeed(Obj4,10);
			Script_Functions.objAddChild(Obj4,ObjAttachTo1,3);

			var Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,
														701804,Attacker.NPCObjectView.gameObject,new Vector3(angleEx*-0.8f,-1,0),false);
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.back*7);
			Script_Functions.objSetScale(Obj2,new Vector3(angleEx*1,1,1));
			Script_Functions.objSetScaleFade(objMehaviour,Obj2,new Vector3(1,1,1),new Vector3(1.5f,3f,3f),8);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,255,0,30,50);
			
			Script_Functions.objSetAnimaSpeed(Obj2,17);
			
			//添加轨迹组件
			ObjAttachTo1.transform.parent = objMehaviour.transform;
			
			var speed2 = (pMagicData.GetParam_SingleShoot_Speed() / 60);
			Script_Functions.objSetTraceTo(Attacker,Defender,ObjAttachTo1,Defender.prefabobject,
									   MODELTAGINDEX_NPC.TAGHURT,speed2,0.3f,true,false,
									   new Vector3(0,0.2f,0));
			Script_Functions.objSetCollideEvent(objMehaviour,Attacker,Defender,ObjAttachTo1,ArrowFadeOut1205);

			// Same trail settings and material as the first arrow.
			Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo1, 0.08f, 0, 0.3f, true, 0xbeff00ff,GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
			yield return new WaitForSeconds(0.05f);
			objMehaviour.StartCoroutine(Blin1205(objMehaviour,ObjAttachTo1,0.6f,0.03f));
			// Here the shot sound plays after the spark coroutine starts, the reverse of the first
			// arrow's order.
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"sht001",1);
		
			yield return new WaitForSeconds(0.25f);
			// Idle returns 1.0 s after the start: 0.3+0.05+0.15+0.1+0.1+0.05+0.25.
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,UnityEngine.WrapMode.Loop,0.2f);
			Script_Functions.objSetLife(Obj,600);
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);		  
			yield return null;
		}

		/// 技能魔魉火焰刃受击效果
        protected IEnumerator SkillHit1205(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs use different tag index sets, so the hurt position is read
			// with the matching one.
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);
			}
			
			// The first impact effect, with a flash and a hit sound, is placed at the hurt-tag
			// position and scaled 3.3.
			var Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,701214,Position + new Vector3(0,0,0));
			Script_Functions.objFlashCos((MonoBehaviour)objMehaviour,Defender,Color.white,2,1,0.2f,0);
			Script_Functions.objPlaySoundEffect(Obj1,"hit000",1);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objSetScale(Obj1,new Vector3(3.3f,3.3f,3.3f));
			
			// A second impact effect at the same point repeats the flash and the sound; it keeps
			// its default scale.
			var Obj11 = Script_Functions.objCreateObject(objMehaviour.transform,700020,Position + new Vector3(0,0,0));
			Script_Functions.objFlashCos((MonoBehaviour)objMehaviour,Defender,Color.white,2,1,0.2f,0);
			Script_Functions.objPlaySoundEffect(Obj11,"hit000",1);
			Script_Functions.objTranslateTo(Obj11,Camera.mainCamera.gameObject,Vector3.back*5);
		    yield return null;
		}	   	
		#endregion
		
        #region 行风诀
        /// 技能行风诀施法
        protected IEnumerator SkillCast1206(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}
        /// 技能行风诀施法效果
        protected IEnumerator SkillMagic1206(SkillShell objMehaviour,
							NPCCharacter Attacker,
							NPCCharacter Defender,
							Vector3 hitPosition,
							float fAnimRate,
							GameData._MAGICDATA_ pMagicData)
		{
			// Facing sign: 1 only when the angle equals 90, else -1.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);	
			float angleEx = 1;
			//根据角度
			if(Angle == 90){
				angleEx *=1;
			}else{
				angleEx *=-1;
			}
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			var Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Animation frozen at speed 0 for 0.2 s, then resumed at normal speed.
			Script_Functions.objSetAnimation(Attacker,"w07at00005",WrapMode.ClampForever,0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
			yield return new WaitForSeconds(0.2f);
			
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			var Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701207,
														Attacker.NPCObjectView.gameObject,new Vector3(0f,-3.3f,0f),false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			// Obj1 sits 3.3 units below the attacker, scaled 5.8.
			Script_Functions.objSetScale(Obj1,new Vector3(5.8f,5.8f,5.8f));
			var billboard = Obj1.GetComponent<EffectBillBoard>();
			if(billboard != null)
			{
				// Looping is switched on only when the effect has an EffectBillBoard. Obj1
				// therefore has to be ended by hand further down.
				billboard._loop = true;
			}
			//创建空的父结点
			var Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,701205,
														Attacker.NPCObjectView.gameObject,new Vector3(0f,-0.3f,0f),false);
			// Obj6 and the empty created next both get life 140, so they expire together.
			Script_Functions.objSetLife(Obj6,140);
			var Empty6 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The empty starts exactly where Obj6 was spawned; it becomes the rotating parent.
			Script_Functions.objSetPos(Empty6,Obj6.transform.position,true);
			Script_Functions.objSetLife(Empty6,140);
			// Rotates Empty6 about the up axis, with Obj1 passed as the reference and arguments
			// 0.6 and 10.
			Script_Functions.objRotationWith(Attacker,Defender,Empty6,Obj1,Vector3.up,0.6f,10);
			//child
			Script_Functions.objAddChild(Obj6,Empty6,1);
			
			Script_Functions.objTranslateTo(Obj6,Camera.mainCamera.gameObject,Vector3.back*5);
			// Total hold is 0.2 + 2.8 = 3.0 s before the attacker is restored.
			yield return new WaitForSeconds(2.8f);
			
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);	
			// Life 0 ends the looping Obj1 and the anchor Obj together with the restore.
			Script_Functions.objSetLife(Obj1,0);
			Script_Functions.objSetLife(Obj,0);
		    Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,UnityEngine.WrapMode.Loop,0.2f);
			yield break;
		}	
		/// 技能行风诀受击效果
        protected IEnumerator SkillHit1206(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			// The hit phase yields once; this skill shows nothing on the defender.
			yield return null;
		}
		#endregion
		
        #region 光之波
        /// 技能光之波施法
        protected IEnumerator SkillCast1207(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
			yield return null;
		}	
        /// 技能光之波施法效果
        protected IEnumerator SkillMagic1207(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
			// All three phases of 1207 yield a single frame and show nothing.
			yield return null;
		}		
		
        /// 技能光之波受击效果
        protected IEnumerator SkillHit1207(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			yield return null;
		}
		#endregion
		
        #region 灵魂滚滚
        /// 技能灵魂滚滚施法
        protected IEnumerator SkillCast1208(SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData)
		{
			// Only the cast phase of 1208 is in this class part, and it yields once with no
			// effect.
			yield return null;
		}
		#endregion
	}
}
