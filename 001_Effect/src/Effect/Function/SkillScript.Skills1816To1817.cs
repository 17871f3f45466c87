/*
 * Coroutines script the visuals and sounds of skill 1816 and a cast step for 1817, and each runs
 * on a SkillShell whose transform parents the objects it creates. SkillMagic1816 builds floor and
 * hand fireball effects on the attacker. While the attacker auto-moves, it spawns trail effects
 * and fading afterimages every 0.06 s of game time, then ends with an explosion and a return to
 * idle. SkillHit1816 places a growing burn effect on the defender and attaches it to the
 * defender's view. SkillCast1817 only yields one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	public partial class SkillScript
	{
		//火球
		protected IEnumerator SkillMagic1816(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// angleEx comes out as -1 when the attacker's angle is exactly 90 and +1 for any other
			// angle; the hand effects and the explosion multiply their x offset and x scale by it
			// to mirror them.
			float Angle=Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);	
			float angleEx = -1;
			if(Angle == 90)
				angleEx *= 1;
			else
				angleEx*=-1;

			// Two large effects are placed at the attacker's feet, 1 and 1.7 below it. Each is
			// moved by Vector3.forward * 5 relative to the main camera, where the hand effects use
			// back.
			GameObject ObjBase = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701827, Attacker.NPCObjectView.gameObject, new Vector3(0, -1f, 0));
			Script_Functions.objTranslateTo(ObjBase, Camera.mainCamera.gameObject,Vector3.forward * 5.0f);
			Script_Functions.objSetScale(ObjBase, new Vector3(13.5f, 13.5f, 13.5f));

			Script_Functions.objPlaySoundEffect(ObjBase, "cg049", 1, false);

			GameObject ObjBase2;
			ObjBase2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701826, Attacker.NPCObjectView.gameObject, new Vector3(0, -1.7f, 0));
			Script_Functions.objTranslateTo(ObjBase2, Camera.mainCamera.gameObject,Vector3.forward * 5.0f);
			Script_Functions.objSetScale(ObjBase2, new Vector3(7.5f, 7.5f, 7.5f));
			
			GameObject Obj =  Script_Functions.objCreateEmptyObject(objMehaviour.transform);	
			
			//播放攻击者的动画
			Script_Functions.objSetAnimation(Attacker, "w19at00010", WrapMode.ClampForever, 0.02f);	
			// Frames 2 to 7 of the cast animation are cut into their own clip and played right
			// after it; ClampForever keeps the last frame on screen once a clip ends.
			Script_Functions.objAddClipAnim(Attacker, "w19at00010", "w19at00010_1", 2, 7, false);
			Script_Functions.objSetAnimation(Attacker, "w19at00010_1", WrapMode.ClampForever, 0.1f);	
			
			//设置攻击者的闪烁效果
			Script_Functions.objFlashCos(objMehaviour,Attacker, Color.yellow, 3f,1,1.5f, 0);
			// A tenth of a second passes before the attributes are changed and the hand fireballs
			// appear.
			yield return new WaitForSeconds(0.1f);
			
			//将当前所有攻击者身上的原有特效属性删除
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0);
			
			// The right-hand tag object anchors two hand fireballs. With angleEx = 1, the big one
			// sits at x = -0.8 with x scale -8 and the small one at x = -0.2 with x scale -4; both
			// become children of the anchor.
			GameObject Empty =  Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGRHAND);
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701824, Empty, new Vector3(-angleEx * 0.8f, 0.5f, 0));
			Script_Functions.objSetScale(ObjAttachTo, new Vector3(-angleEx * 8.0f, 8.0f, 8.0f));
			Script_Functions.objAddChild(ObjAttachTo, Empty, 1);
			Script_Functions.objTranslateTo(ObjAttachTo, Camera.mainCamera.gameObject,Vector3.forward * 5.0f);
			Script_Functions.objPlaySoundEffect(ObjAttachTo, "sht029", 1, false);
			Script_Functions.objPlaySoundEffect(ObjAttachTo, "sht032", 1, false);
			
			GameObject ObjAttachTo1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701824, Empty, new Vector3(-angleEx * 0.2f, 0.5f, 0));
			Script_Functions.objSetScale(ObjAttachTo1, new Vector3(-angleEx * 4.0f, 4.0f, 4.0f));
			Script_Functions.objAddChild(ObjAttachTo1, Empty, 1);
			Script_Functions.objTranslateTo(ObjAttachTo1, Camera.mainCamera.gameObject,Vector3.back * 5.0f);

			// This waits at most 0.2 s of game time for auto-move to start; time stays the base
			// for the 0.06 s spawn steps below.
			float time = GData.gameMainTotalTime;
			while(!Attacker.IsAutoMove() && GData.gameMainTotalTime < time + 0.2f)
			{
				yield return null;
			}
			bool acc= false;
			
			while(true)
			{
				// Each pass spawns trail sets while the attacker auto-moves with a nonzero
				// animation, and acc records whether Acc was nonzero at any point of that
				// movement.
				while(Attacker.IsAutoMove() && Attacker.m_nAnim != 0)
				{
					if( Attacker.Acc != 0 )
						acc = true;
					if(GData.gameMainTotalTime < time + 0.06f)
					{
						yield return null;
					}
					else
					{
						// If the full 0.2 s wait ran out, the clock is near time + 0.2, so three
						// sets spawn back to back without yielding (time becomes +0.06, +0.12,
						// +0.18) before the check yields at +0.24; late frames catch up the same
						// way.
						time += 0.06f;
						Vector3 pos;		
						if(Attacker.NPCObjectView.gameObject.transform.localScale.x < 0)
						{
							pos = Attacker.GetPosition() + Vector3.up*0.4f + Vector3.left*0.6f;
						}
						else
						{
							pos = Attacker.GetPosition() + Vector3.up*0.4f + Vector3.right*0.6f;
						}	
						
						GameObject Empty1      = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGHURT);
						GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701810, Empty1, new Vector3(0, 0, 0));
						Obj1.transform.parent = objMehaviour.transform;
						if(Attacker.NPCObjectView.gameObject.transform.localScale.x > 0)
						{ 
							Script_Functions.objSetScale(Obj1,new Vector3(1.0f, 1.0f, 1.0f));
						}
						else
						{
							Script_Functions.objSetScale(Obj1,new Vector3(-1.0f, 1.0f, 1.0f));	
						}
						Script_Functions.objSetAnimaSpeed(Obj1,30);
						Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject,Vector3.forward * 15.0f);
						
						// pos lies 0.4 up and 0.6 toward the side the view faces, judged by the
						// sign of its x scale, and both spawned effects are flipped in x to match.
						if(Attacker.NPCObjectView.gameObject.transform.localScale.x < 0)
						{
							pos = Attacker.GetPosition() + Vector3.up*0.4f + Vector3.left*0.6f;
						}
						else
						{
							pos = Attacker.GetPosition() + Vector3.up*0.4f + Vector3.right*0.6f;
						}
						
						GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);
						if(Attacker.NPCObjectView.gameObject.transform.localScale.x > 0)
						{ 
							Script_Functions.objSetScale(Obj3,new Vector3(2.0f, 2.0f, 2.0f));
						}
						else
						{
							Script_Functions.objSetScale(Obj3,new Vector3(-2.0f, 2.0f, 2.0f));	
						}
						Script_Functions.objSetAnimaSpeed(Obj3,30);
						Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject,Vector3.back * 15.0f);

						// A copy of the attacker is given the blend shader and a blue-heavy
						// colour, then faded from mixer level 128 to 0, leaving one afterimage per
						// step.
						GameObject Obj2 = Script_Functions.CloneObject(objMehaviour.transform, Attacker);
						Script_Functions.objSetShader(Obj2, "FY/DiffuseAlphaBlend");
						Script_Functions.objSetMixerLevel(Obj2, 128);
						Script_Functions.objSetColor(Obj2, new Color(2.0f, 2.0f, 6.0f));
						Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 128, 0, 20, 15);
					}
				}
				// The outer loop runs at most twice. If the first movement saw Acc stay zero, it
				// waits until Acc turns nonzero or 0.2 s past AutoMove_EndTime, sets acc, and
				// gives the movement loop one more pass.
				if(acc)
					break;
				while(Attacker.Acc == 0 && GData.gameMainTotalTime < Attacker.AutoMove_EndTime + 0.2f)
				{
					yield return null;
				}
				acc = true;
			}
			//补回攻击者身上的原有特效属性
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);
			// The hand effects and their anchor get life 0, and the attacker is held on a new pose
			// at animation speed 0 before the explosion.
			Script_Functions.objSetLife(ObjAttachTo,0);
			Script_Functions.objSetLife(ObjAttachTo1,0);
			Script_Functions.objSetLife(Empty,0);
			Script_Functions.objSetAnimation(Attacker, "w07at00004", WrapMode.ClampForever, 0.02f);	
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);


			//爆炸
			Vector3 Position = Vector3.zero;
			// The hurt tag enum differs between avatars and other NPCs, so it is chosen by type.
			if(Attacker.type==NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_PC.TAGHURT);	
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGHURT);
			}	
						
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 701825, Position + new Vector3(angleEx * (-0.2f), -0.5f, 0));
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject,Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
			// The explosion is offset by -0.2 * angleEx in x and 0.5 down from the hurt tag, then
			// attached to the attacker's view.
			Script_Functions.objAddChild(Obj5, Attacker.NPCObjectView.gameObject, 3);

			yield return new WaitForSeconds(0.5f);
			
			// After 0.5 s the attacker returns to looping idle only if it is still on the held
			// pose, so an animation started elsewhere meanwhile is left alone.
			if(Script_Functions.objGetAnimationName(Attacker) =="w07at00004")
				Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,  WrapMode.Loop, 0.2f);
				
			// The empty object made at the start gets its life of 90 only here, at the very end.
			Script_Functions.objSetLife(Obj,90);	
		}

		//命中灼伤 [SYSTEMEFFECT][1816]
		protected IEnumerator SkillHit1816(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 300);
			
			Vector3 Position = Vector3.zero;
			if(Defender.type==NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);	
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}		


			// The burn effect sits 0.3 back in z from the defender, scales from 2.5 to 3 and
			// becomes a child of the defender's view so it follows the target.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701828, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.3f));
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(2.5f, 2.5f, 2.5f), new Vector3(3, 3, 3), 5, 0);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1, false);
			Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3); 

			// One frame is yielded; nothing waits for the effect to finish.
			yield return null;	
		}

		protected IEnumerator SkillCast1817(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Yields a single frame and creates nothing.
			yield return null;
		}

	}
}
