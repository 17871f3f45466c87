/*
 * Coroutine effect scripts for skills 1608 to 1611, part of the partial SkillScript class. Each
 * skill has Cast, Magic and Hit coroutines, with only some defined here, and every one takes the
 * same SkillShell host, attacker, defender and magic data. Magic coroutines animate the attacker
 * and spawn effect objects around it. Hit coroutines spawn effects at the defender's hurt tag,
 * flash the defender and, in 1609, bounce it. Each coroutine sequences its steps with
 * WaitForSeconds, so everything after a yield runs later, against whatever state the characters
 * are in by then. Spawned objects are parented under objMehaviour.transform, and their lifetimes
 * are set with objSetLife.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using Oblefen.Characters;
using LitJson;
using Effect.Function;
using SharpUnit;

namespace Effect.Function
{
	/// <summary>
	/// SkillScript1608
	/// </summary>
	public partial class SkillScript
	{
	/// <summary>
	/// Hit reaction for 1608. It holds the defender in a hurt pose, pops a scaled effect and sound
	/// at its hurt tag after 0.2 s, flashes it white, and returns it to the looping idle 0.6 s
	/// later.
	/// </summary>
	protected IEnumerator SkillHit1608(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
	{
		// Holder object with a 180 lifetime. Nothing else in this coroutine refers to it.
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		Script_Functions.objSetLife(Obj,180);
		Vector3 Position = Vector3.zero;
		// Avatars and other NPCs index their model tags with different enums, so the hurt tag has
		// to be looked up through the matching one.
		if(Defender.type == NPC_TYPE.AVATAR)
		{
			Script_Functions.objGetTagPosition(ref Position ,Defender,MODELTAGINDEX_PC.TAGHURT);
		}
		else
		{
			Script_Functions.objGetTagPosition(ref Position ,Defender,MODELTAGINDEX_NPC.TAGHURT);
		}
		// Setting speed 0 right after starting the clip holds the defender on the clip's pose
		// instead of playing it through.
		Script_Functions.objSetAnimation(Defender,"w17at00006",WrapMode.ClampForever,0.1f);
		
		Script_Functions.objSetAnimaSpeed(Defender.NPCObjectView.gameObject, 0);
		
		// Position was read before this wait, so the effect appears where the hurt tag was 0.2 s
		// ago, even if the defender has moved.
		yield return new WaitForSeconds(0.2f);
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701416, Position);
		Script_Functions.objSetScale(Obj1, new Vector3(2.3f, 2.3f, 2.3f));
		Script_Functions.objPlaySoundEffect(Obj1, "act014", 1f, false);
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0.0f);
		
		yield return new WaitForSeconds(0.6f);
		// Only the clip is reset here. The speed set to 0 above is not touched again in this
		// coroutine.
		Script_Functions.objSetAnimation(Defender,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
		yield return null;
	}

	/// <summary>
	/// Does nothing but yield one frame. 1609's visuals are all in SkillMagic1609.
	/// </summary>
	protected IEnumerator SkillCast1609(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
	{
		yield return null;
	}
	
	/// <summary>
	/// Attacker side of 1609. It plays two frame ranges of one clip as sub-clips with sounds,
	/// spawns several facing-aware effects around the attacker, then returns it to idle after about
	/// 0.9 s in total.
	/// </summary>
	protected IEnumerator SkillMagic1609(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
	{
		// angleEx is a facing sign. It starts at -1 and stays -1 only when the angle is exactly
		// 90; any other value flips it to +1. It mirrors x offsets and x scales below.
		float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
		float angleEx = -1.0f;
		if(Angle == 90.0f)
		{
			angleEx *= 1.0f;
		}        
		else
		{
			angleEx *= -1.0f;
		}
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		Script_Functions.objSetLife(Obj,180);
		
		Script_Functions.objSetAnimation(Attacker,"w17at00009",WrapMode.ClampForever);
		// Frames 0 to 4 of w17at00009 become a separate clip, which is then cross-faded in over
		// 0.2 s.
		Script_Functions.objAddClipAnim(Attacker,"w17at00009","w17at00009_1",0,4,false);
		Script_Functions.objSetAnimation(Attacker,"w17at00009_1",WrapMode.ClampForever,0.2f);
		
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg018", 1f, false);
		yield return new WaitForSeconds(0.3f);
		Script_Functions.objSetAnimation(Attacker,"w17at00009",WrapMode.ClampForever);
		// After 0.3 s, frames 5 to 14 of the same clip become the second phase.
		Script_Functions.objAddClipAnim(Attacker,"w17at00009","w17at00009_2",5,14,false);
		Script_Functions.objSetAnimation(Attacker,"w17at00009_2",WrapMode.ClampForever,0.2f);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012", 1f, false);
		
		GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701418, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f),false);
		// Worked example: with Angle 90, angleEx is -1, so the x scale is -3 × -1 = 3. Any other
		// angle gives -3, mirroring the effect to match the facing.
		Script_Functions.objSetScale(Obj1, new Vector3(-3.0f  * angleEx,3,3));
		
		// Obj3 and Obj13 use the same prefab, offset and fades. They differ only in the water
		// shader that Obj13 gets below, so a plain layer and a distorted layer overlap.
		GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.0f, -1, 0),false);
		Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
		// It fades in from 0 to 255 and grows from scale 4 to 6. Then the fade-out call takes the
		// alpha from 255 back to 0.
		Script_Functions.objSetMixerFade(objMehaviour, Obj3, 0, 255, 20, 10);
		Script_Functions.objSetScale(Obj3, new Vector3(-angleEx * 4.0f, 4.0f, 4.0f));
		Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(4.0f,4.0f,4.0f),new Vector3(6.0f,6.0f,6.0f),18,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0,30, 50); 
		Script_Functions.objSetAnimaSpeed(Obj3,17);
		GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 2.0f, -1, 0.0f),false);
		Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 7.0f);
		Script_Functions.objSetMixerFade(objMehaviour, Obj13, 0, 255, 20, 10);
		Script_Functions.objSetScale(Obj13, new Vector3(-angleEx * 4.0f, 4.0f, 4.0f));
		Script_Functions.objSetScaleFade(objMehaviour, Obj13, new Vector3(4.0f,4.0f,4.0f),new Vector3(6.0f,6.0f,6.0f),18,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj13, 255, 0,30, 50); 
		Script_Functions.objSetAnimaSpeed(Obj13, 17);
		Script_Functions.objSetShader(Obj13, "FY/Water");
		float _Scale = 0.005f;
		// Accessing renderer.material gives Obj13 its own material instance. Setting _Scale
		// therefore changes only this object, not other users of the shared material.
		Obj13.renderer.material.SetFloat("_Scale",_Scale);
		
		yield return new WaitForSeconds(0.1f);
		// The slash layers start 0.1 s after the phase-two clip. They sit 1.2 and 1.0 units along
		// the facing sign, both mirrored by -angleEx.
		GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704002, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1.2f, -1, 0),false);
		Script_Functions.objSetAnimaSpeed(Obj6, 20);
		Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
		Script_Functions.objSetScale(Obj6, new Vector3(-angleEx * 4.5f, 5.0f, 5.0f));
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6, 255, 0,30, 30);
		
		GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701419, Attacker.NPCObjectView.gameObject,new Vector3(angleEx * 1.0f, -0.8f, 0),false);
		Script_Functions.objSetScale(Obj2, new Vector3(-angleEx * 4.5f, 5.5f, 5.5f));
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0,30, 30); 
		
		Script_Functions.objSetAnimaSpeed(Obj2,20);
		Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back*1);
		Script_Functions.objPlaySoundEffect(Obj6, "cg057", 1.0f, false);
		
		yield return new WaitForSeconds(0.5f);
		Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);
	}
	
	/// <summary>
	/// Hit side of 1609. A jittered spark with a sound and a flash is followed by a large launch
	/// and a small second bounce when the defender has no move data, then the defender is snapped
	/// back to ground height.
	/// </summary>
	protected IEnumerator SkillHit1609(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		
		// Each hit puts the spark up to 0.3 units off the hurt tag in x and y, so repeated hits
		// don't stack on one spot.
		float ranfireX = UnityEngine.Random.Range(-0.3f,0.3f);
		float ranfireY = UnityEngine.Random.Range(-0.3f,0.3f);
		Vector3 Position = Vector3.zero;
		if(Defender.type == NPC_TYPE.AVATAR)
		{
			Script_Functions.objGetTagPosition(ref Position ,Defender,MODELTAGINDEX_PC.TAGHURT);
		}
		else
		{
			Script_Functions.objGetTagPosition(ref Position ,Defender,MODELTAGINDEX_NPC.TAGHURT);
		}
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0.0f));
		
		Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1.0f, false);
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0.0f);
		Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);
		
		// t and s are duration and height for the first bounce. They are reassigned for the second
		// one.
		float t = 0.4f;
		float s = 3.5f;
		EffectAttributes attribute = Defender.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
		// If the defender's EffectAttributes has a non-zero m_MoveAcc, all bounce and ground-snap
		// code below is skipped. A missing component counts as zero.
		Vector3 moveAcc = attribute == null?Vector3.zero:attribute.m_ActionDatas.m_MoveAcc;
		if( moveAcc == Vector3.zero )
		{ 
			// The bounce needs zero moveAcc and either no monster data or attributes, or HP at or
			// below 0. A living monster with attributes is flashed but not launched.
			if(Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get((uint)ATTR_ID.AID_HP) <= 0)
			{
				// Worked example: with t 0.4 and s 3.5, the target is 3.5 units above the
				// defender, with arguments 4t = 1.6 and 2t = 0.8.
				Script_Functions.objSetMoveToSHM(Attacker,Defender, Defender.NPCObjectView.gameObject,Defender.GetPosition() + new Vector3(0.0f, s, 0.0f), 4.0f*t,0.6f, 2.0f*t); 
			}
		}
		// Two waits of t add up to 0.8 s before the second burst.
		yield return new WaitForSeconds(1.0f*t);
		yield return new WaitForSeconds(1.0f*t);
		
		GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701803, Defender.NPCObjectView.gameObject, new Vector3(0, 0, 0),false);
		Script_Functions.objSetScale(Obj21, new Vector3(3, 3, 3));
		Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.forward* 5.0f);
		
		GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Defender.NPCObjectView.gameObject, new Vector3(0, 1.0f, 0),false);
		Script_Functions.objSetScale(Obj22, new Vector3(3, 3, 3));
		Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
		Script_Functions.objPlaySoundEffect(Obj22, "bomb007", 1.0f, false);
		// The second bounce is much smaller. It targets 0.1 units up, with arguments 0.32 and
		// 0.16, then 0.16 s of waiting.
		t = 0.08f;
		s = 0.1f;
		if( moveAcc == Vector3.zero )
		{ 
			if(Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get((uint)ATTR_ID.AID_HP) <= 0)
			{
				Script_Functions.objSetMoveToSHM(Attacker,Defender, Defender.NPCObjectView.gameObject,Defender.GetPosition() + new Vector3(0.0f, s, 0.0f), 4.0f*t,0.6f, 2.0f*t); 
			}
		}
		
		yield return new WaitForSeconds(1.0f*t);
		yield return new WaitForSeconds(1.0f*t);
		// Unlike the bounces, this step checks only moveAcc and not HP. It clears the defender's
		// queued behaviour and puts its y back to 0 while keeping x and z.
		if( moveAcc == Vector3.zero )
		{ 
			Script_Functions.objClearBeHaviour(Defender.NPCObjectView.gameObject);
			Script_Functions.objSetPos(Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x, 0.0f, Defender.GetPosition().z),true);
		}
		// Lifetime 0 on the holder created at the start of the coroutine.
		Script_Functions.objSetLife(Obj,0);
		yield return null;
	}

	/// <summary>
	/// Does nothing but yield one frame. 1610's visuals are all in SkillMagic1610.
	/// </summary>
	protected IEnumerator SkillCast1610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
	{
		yield return null;
	}
	
	/// <summary>
	/// Attacker side of 1610. The attacker's weapon is swapped for a hand-held projectile, which is
	/// thrown in an arc at hitPosition with a trail of copies, and impact bursts follow. Weapon
	/// visibility and idle are restored at impact time.
	/// </summary>
	protected IEnumerator SkillMagic1610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
	{
		GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
		float angleEx = -1.0f;
		if(Angle == 90.0f)
		{
			angleEx *= 1.0f;
		}        
		else
		{
			angleEx *= -1.0f;
		}
		
		// Hides the weapon and shows the other display. Both are reversed after the projectile
		// lands.
		Script_Functions.objSetWeaponDisplay(Attacker,false);
		Script_Functions.objSetConstDisplay(Attacker,true);
		
		Script_Functions.objSetAnimation(Attacker,"w17at00004",WrapMode.ClampForever);
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
		// Empty is a holder on the right-hand tag. The projectile is created relative to it and
		// parented to it, so it follows the hand during the wind-up.
		GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGRHAND);
		GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701413, Empty, Vector3.zero,false);
		Script_Functions.objSetScale(ObjAttachTo, new Vector3(0.75f, 0.75f, 0.75f));
		Script_Functions.objAddChild(ObjAttachTo, Empty, 1);
		Script_Functions.objTranslateTo(ObjAttachTo, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
		Script_Functions.objModifyAttrib(ObjAttachTo, 4, 0);
		
		// The pose is held for 0.2 s at speed 0, then plays at speed 10 for 0.09 s before release.
		yield return new WaitForSeconds(0.2f);
		
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg059", 1f, false);
		yield return new WaitForSeconds(0.09f);
		
		// Release order matters. The projectile is unparented before the hand holder is killed,
		// then re-parented under Obj after Obj is moved to its world position. Moving Obj then
		// carries it.
		Script_Functions.objRemoveParent(ObjAttachTo);
		Script_Functions.objSetLife(Empty,0);
		Vector3 pos = ObjAttachTo.transform.position;
		Script_Functions.objTranslateTo(Obj, pos, true);
		ObjAttachTo.transform.parent = Obj.transform;
		Script_Functions.objSetScale(ObjAttachTo, new Vector3(0.75f, 0.75f, 0.75f));
		
		// hitPosition is a Vector3 parameter, so this y change stays inside this coroutine.
		hitPosition.y = 2.0f;
		Vector3 dir = (hitPosition - ObjAttachTo.transform.position);
		float d = dir.magnitude;
		// Worked example: with d = 10 and speed 300, t = 10 × 60 / 300 = 2 and v = direction × 5.
		// Adding 10 to v.y gives the throw an upward arc. If d is 0, dir / d gives NaN components.
		float t = d * 60.0f / pMagicData.GetParam_RangeRecoverShoot_Speed();
		Vector3 v = dir / d * pMagicData.GetParam_RangeRecoverShoot_Speed() / 60.0f;
		v.y += 10f;
		
		Script_Functions.objSetMoveToAcc(Attacker, Defender, Obj, hitPosition, t, v, 0.3f, false);
		// The lifetime is t × 60 + 1. For t = 2 that is 121, so the projectile outlives its move
		// by one unit.
		Script_Functions.objSetLife(ObjAttachTo,(uint)(t * 60.0f) + 1);
		Script_Functions.objModifyAttrib(ObjAttachTo, 0, 4);
		float time = GData.gameMainTotalTime;
		float lasttime = time;
		float deltatime = 0.06f;
		// Spawns trail copies during the first two-thirds of t, measured on
		// GData.gameMainTotalTime. With t = 1 the window is 0.666, which gives about 11 copies at
		// 0.06 steps.
		while(GData.gameMainTotalTime < time + t*0.666f)
		{
			if(GData.gameMainTotalTime < lasttime + deltatime)
			{
				yield return null;
				continue;
			}
			// lasttime advances by a fixed step, not to the current time. After a long frame the
			// loop spawns again without yielding until it has caught up, keeping the spacing even.
			lasttime += deltatime;
			
			GameObject ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objTranslateTo(ObjEx, pos, true);
			// Each copy starts from pos, the release point, not the projectile's current position.
			// With the same target, t and v, the copies follow the same arc, offset in time.
			GameObject ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, 701412, pos);
			Script_Functions.objSetScale(ObjAttachToEx, new Vector3(-angleEx * 1, 1, 1));
			Script_Functions.objSetAnimaSpeed(ObjAttachToEx, 30);
			Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, hitPosition, t, v, 0.3f, false);
			Script_Functions.objSetLife(ObjAttachToEx,(uint)(t * 60.0f) + 1);
			Script_Functions.objSetLife(ObjEx,(uint)(t * 60.0f) + 1);
		}
		// Waits out the remaining third of t before the impact effects.
		yield return new WaitForSeconds(t * 0.333f);
		//产生击中瞬间的击打粒子
		GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 701414,hitPosition);
		// Weapon display, other display and idle are restored in the reverse of the setup above.
		Script_Functions.objSetConstDisplay(Attacker,false);
		Script_Functions.objSetWeaponDisplay(Attacker,true);
		Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.13f);
		Script_Functions.objPlaySoundEffect(Obj2, "cg038", 1f, false);
		yield return new WaitForSeconds(0.1f);
		// The impact particles are placed from ground height upward.
		hitPosition.y = 0;
		
		//产生头发一样的粒子
		GameObject Obj21 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.3f,-0.3f),UnityEngine.Random.Range(1.8f,2.2f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj21, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj21, Vector3.down, 2,true);
		GameObject Obj22 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.3f,-0.3f),UnityEngine.Random.Range(1.8f,2.2f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj22, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj22, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj22, Vector3.down, 2,true);
		GameObject Obj23 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.3f,-0.3f),UnityEngine.Random.Range(1.8f,2.2f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj23, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj23, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj23, Vector3.down, 2,true);
		yield return new WaitForSeconds(0.1f);
		
		// The second wave has three particles 0 to 0.8 units to the right and three 0 to 0.8 to
		// the left, 1.5 to 2.0 up, with the same fade and drift.
		GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.0f,0.8f),UnityEngine.Random.Range(1.5f,2.0f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj11, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj11, Vector3.down, 2,true);
		GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.0f,0.8f),UnityEngine.Random.Range(1.5f,2.0f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj12, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj12, Vector3.down, 2,true);
		GameObject Obj13 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.0f,0.8f),UnityEngine.Random.Range(1.5f,2.0f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj13, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj13, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj13, Vector3.down, 2,true);
		GameObject Obj14 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.0f,-0.8f),UnityEngine.Random.Range(1.5f,2.0f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj14, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj14, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj14, Vector3.down, 2,true);
		GameObject Obj15 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.0f,-0.8f),UnityEngine.Random.Range(1.5f,2.0f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj15, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj15, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj15, Vector3.down, 2,true);
		GameObject Obj16 = Script_Functions.objCreateObject(objMehaviour.transform, 701412,hitPosition + new Vector3(UnityEngine.Random.Range(0.0f,-0.8f),UnityEngine.Random.Range(1.5f,2.0f),0.0f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj16, new Vector3(1.0f,1.0f,1.0f),new Vector3(1.5f,1.5f,1.5f),10,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj16, 255, 0, 20, 10);
		Script_Functions.objSetMoveDir(Attacker,Defender,Obj16, Vector3.down, 2,true);
		yield return new WaitForSeconds(0.1f);
		
		// Four bursts at the (±0.4, ±0.4) corners, 0.05 s apart, each growing from 2 to 3 while
		// fading.
		GameObject Obj24 = Script_Functions.objCreateObject(objMehaviour.transform, 701415,hitPosition + new Vector3(0.4f,0.4f,0.4f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj24, new Vector3(2.0f,2.0f,2.0f),new Vector3(3.0f,3.0f,3.0f),20,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj24, 255, 0, 20, 10);
		yield return new WaitForSeconds(0.05f);
		
		GameObject Obj53 = Script_Functions.objCreateObject(objMehaviour.transform, 701415,hitPosition + new Vector3(-0.4f,0.4f,0.4f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj53, new Vector3(2.0f,2.0f,2.0f),new Vector3(3.0f,3.0f,3.0f),20,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj53, 255, 0, 20, 10);
		yield return new WaitForSeconds(0.05f);
		
		GameObject Obj32 = Script_Functions.objCreateObject(objMehaviour.transform, 701415,hitPosition + new Vector3(0.4f,-0.4f,0.4f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj32, new Vector3(2.0f,2.0f,2.0f),new Vector3(3.0f,3.0f,3.0f),20,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj32, 255, 0, 20, 10);
		yield return new WaitForSeconds(0.05f);
		
		GameObject Obj42 = Script_Functions.objCreateObject(objMehaviour.transform, 701415,hitPosition + new Vector3(-0.4f,-0.4f,0.4f));
		Script_Functions.objSetScaleFade(objMehaviour,Obj42, new Vector3(2.0f,2.0f,2.0f),new Vector3(3.0f,3.0f,3.0f),20,0);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj42, 255, 0, 20, 10);
		// Ends the root that carried the thrown projectile. The projectile and trail copies have
		// their own lifetimes set above.
		Script_Functions.objSetLife(Obj,0);
	}
	
	/// <summary>
	/// Hit side of 1610. A single effect 0.3 units above the defender's hurt tag, plus a white
	/// flash. The effect is attached to the attacker's view object, not the defender's.
	/// </summary>
	protected IEnumerator SkillHit1610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
	{
		Vector3 Position = Vector3.zero;
		if(Defender.type == NPC_TYPE.AVATAR)
		{
			Script_Functions.objGetTagPosition(ref Position ,Defender,MODELTAGINDEX_PC.TAGHURT);
		}
		else
		{
			Script_Functions.objGetTagPosition(ref Position ,Defender,MODELTAGINDEX_NPC.TAGHURT);
		}
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700524, Position + new Vector3(0, 0.3f, 0));
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
		Script_Functions.objAddChild(Obj1,Attacker.NPCObjectView.gameObject,3);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0.0f);
		
		yield return null;
	}

	/// <summary>
	/// Does nothing but yield one frame.
	/// </summary>
	protected IEnumerator SkillCast1611(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
	{
		yield return null;
	}
	}
}
