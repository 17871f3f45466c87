/*
 * Coroutine callbacks stage the effects for skills 409 to 411: a hit callback for 409, and cast,
 * resource and hit callbacks for 410 and 411. Each one spawns effect objects under objMehaviour's
 * transform through Script_Functions, then scales, moves, fades and rotates them, gives them a
 * life and plays sounds and attacker animations. WaitForSeconds yields set the order of these
 * steps in time. The cast and resource callbacks first read the attacker's facing angle into
 * angleEx, a sign that mirrors horizontal offsets and scales. SkillMagic410 works out a
 * projectile's flight time from pMagicData and the distance to the target, and uses it to schedule
 * scale pulses and to delay the impact burst.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;
using Effect.Function;

namespace Effect.Function
{
    public partial class SkillScript
    {
	// 武功id：409武功武功伤害回调
	protected IEnumerator SkillHit409(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		// objGetTagPosition fills this through ref, so it stays at zero until the lookup below
		// writes it.
		Vector3 Position = new Vector3();

		// Player avatars and NPCs use different tag index enums, so the hurt-tag lookup branches
		// on Defender.type.
		if (Defender.type == NPC_TYPE.AVATAR)
		{
			Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
		}
		else
		{
			Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
		}

		GameObject Empty1 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		Script_Functions.objSetLife(Empty1, 300);
		// 创建效果:物件编号：700435 效果文件：skill0062.prefab
		Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700435, Defender.NPCObjectView.gameObject, new Vector3(0f * 1, 0f, 0f * 1), false);
		// 创建效果:物件编号：700436 效果文件：skill0062.prefab
		Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700436, Defender.NPCObjectView.gameObject, new Vector3(0f * 1, 0f, 0f * 1), false);
		// 创建效果:物件编号：700437 效果文件：skill0062.prefab
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700437, Position);
		// Only the effect spawned at the hurt tag position is enlarged, given a sound and offset
		// against the camera; the two defender-relative effects keep their default settings.
		Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
		Script_Functions.objPlaySoundEffect(Obj1, "ice004", 1f, false);
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);



		// Everything above runs in the first step, and this single yield lets the coroutine finish
		// on the next frame.
		yield return null;
	}

	// 武功id：410武功cast回调
	protected IEnumerator SkillCast410(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		// A facing angle of exactly 90 keeps angleEx at 1 and any other value flips it to -1; the
		// comparison is exact float equality.
		float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
		float angleEx = 1;

		if (Angle == 90)
		{   angleEx *= 1;
		}
		else
		{   angleEx *= -1;
		}


		// 人物：w05发招00004 AT1000
		Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);
		// 创建效果:物件编号：700426 效果文件：skill0121.prefab
		GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject, new Vector3(0f * 1, 0f, 0f * 1), false);
		// The cast effect attached to the attacker gets a forward camera offset, fourfold scale,
		// an alpha fade from 255 to 0 and a life of 140.
		Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.forward * 5);
		Script_Functions.objPlaySoundEffect(Obj12, "cg052", 1f, false);
		Script_Functions.objSetScale(Obj12, new Vector3(4f, 4f, 4f));
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 30, 110);
		Script_Functions.objSetLife(Obj12, 140);
		// Nothing is yielded before yield break, so all of this callback's work happens in its
		// first step.
		yield break;
	}

	// 武功id：410武功resource回调
	protected IEnumerator SkillMagic410(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		// Empty1 is created here but only gets its life of 140 at the end, once the impact objects
		// are set up.
		GameObject Empty1 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);



		// Here angleEx is 1 or -1, and it mirrors the projectile's spawn offset and its x scale
		// further down.
		float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
		float angleEx = 1;

		if (Angle == 90)
		{   angleEx *= 1;
		}
		else
		{   angleEx *= -1;
		}


		// 人物：w05发招00003 AT1000
		Script_Functions.objSetAnimation(Attacker, "w05at00003", WrapMode.ClampForever);
		// The attacker's animation speed is set to 0 right after this sound, which freezes the
		// pose that was just started.
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg003", 1f, false);
		// 物件-播放动画：latio01飞针端速度：默认
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);


		// The frozen pose is held for this 0.1 s, and only then is the projectile spawned and the
		// speed reset.
		yield return new WaitForSeconds(0.1f);
		// 创建效果:物件编号：700428 效果文件：skill0115.prefab
		GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700428, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.8f, -1f, 0f * 1), false);
		// The x scale takes the sign of angleEx so the sprite faces the same way as its spawn
		// offset of angleEx*-0.8: x = -0.8 when facing 90 and +0.8 otherwise.
		Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 1, 1f, 1f));
		// 物件-播放动画：latio01飞针端速度：20
		Script_Functions.objSetAnimaSpeed(ObjAttachTo, 20);

		// The speed is reset before the sub-clip is added and played, so that clip is not held
		// frozen by the earlier speed of 0.
		Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
		// 增加自定义动作：w05at00003增加w05at00003_1，事件起始帧：0.0，截至帧：4.0，状态:是
		Script_Functions.objAddClipAnim(Attacker, "w05at00003", "w05at00003_1", 0, 4);
		// 人物：w05第1段00003_1 AT1000
		Script_Functions.objSetAnimation(Attacker, "w05at00003_1", WrapMode.ClampForever, 0.2f);
		// hitPosition is a struct parameter, so raising it by 1.2 changes only this coroutine's
		// copy. The projectile target and every impact object below use the raised point.
		hitPosition.y += 1.2f;
		// speed is the single-shot speed from pMagicData divided by 60, and life is the distance
		// to the target divided by that speed; WaitForSeconds later treats life as seconds.
		// Example: a parameter of 600 and a distance of 5 give speed 10 and life 0.5.
		float speed = pMagicData.GetParam_SingleShoot_Speed() / 60;
		float life = Vector3.Distance(hitPosition, ObjAttachTo.transform.position) / speed;
		// The projectile moves from where it spawned to the raised hitPosition at the same speed
		// that produced life.
		Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo, hitPosition, speed, 0, false);
		// This ladder queues alternating 1→3 and 3→1 scale pulses, each 4 long, with delays 0, 4,
		// 8 and so on. A pulse with delay d is queued only when life*60 > d+4, so every queued
		// pulse ends before arrival. Example: life 0.5 gives 30, so thresholds 4 to 28 pass and
		// seven pulses with delays 0 to 24 are queued. At most 21 pulses are queued, and none when
		// life*60 ≤ 4.
		if (life * 60 > (4))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 0);
		}
		if (life * 60 > (8))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 4);
		}
		if (life * 60 > (12))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 8);
		}
		if (life * 60 > (16))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 12);
		}
		if (life * 60 > (20))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 16);
		}
		if (life * 60 > (24))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 20);
		}
		if (life * 60 > (28))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 24);
		}
		if (life * 60 > (32))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 28);
		}
		if (life * 60 > (36))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 32);
		}
		if (life * 60 > (40))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 36);
		}
		if (life * 60 > (44))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 40);
		}
		if (life * 60 > (48))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 44);
		}
		if (life * 60 > (52))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 48);
		}
		if (life * 60 > (56))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 52);
		}
		if (life * 60 > (60))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 56);
		}
		if (life * 60 > (64))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 60);
		}
		if (life * 60 > (68))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 64);
		}
		if (life * 60 > (72))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 68);
		}
		if (life * 60 > (76))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 72);
		}
		if (life * 60 > (80))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), 4, 76);
		}
		if (life * 60 > (84))
		{
			Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(3f, 3f, 3f), 4, 80);
		}
		// The wait equals the flight time computed from the same speed, so the burst below starts
		// when the projectile should reach the target.
		yield return new WaitForSeconds(life);
		// The burst first grows from 1 to 5 over 5, and after a delay of 20 it stretches to (8,
		// 0.5, 0.5) while fading out.
		Script_Functions.objSetScaleFade(objMehaviour, ObjAttachTo, new Vector3(1f, 1f, 1f), new Vector3(5f, 5f, 5f), 5, 0);
		Script_Functions.objSetScaleFadeOut(objMehaviour, ObjAttachTo, new Vector3(5f, 5f, 5f), new Vector3(8f, 0.5f, 0.5f), 5, 20);
		Script_Functions.objTranslateTo(ObjAttachTo, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objPlaySoundEffect(ObjAttachTo, "cg057", 1f, false);
		Script_Functions.objPlaySoundEffect(ObjAttachTo, "cg062", 1f, false);

		// This 0.4 s separates the projectile's burst from the ground impact set up next.
		yield return new WaitForSeconds(0.4f);
		
		// The attacker returns to idle before the impact objects are created, blending over 0.2.
		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		// 创建效果:物件编号：700429 效果文件：skill0116.prefab
		GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700429, hitPosition);
		// 创建效果:物件编号：700429 效果文件：skill0116.prefab
		GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700429, hitPosition);
		// Obj2 and Obj3 are twin copies of effect 700429 at the raised hitPosition, given the same
		// scale, tilt and life.
		Script_Functions.objSetScale(Obj2, new Vector3(3.2f, 3.2f, 3.2f));
		Script_Functions.objSetScale(Obj3, new Vector3(3.2f, 3.2f, 3.2f));
		// Both twins are tilted 50 about the x axis before they are set spinning.
		Script_Functions.objSetRotation(Obj2, Vector3.right, 50, true);
		Script_Functions.objSetRotation(Obj3, Vector3.right, 50, true);
		Script_Functions.objSetLife(Obj2, 140);
		Script_Functions.objSetLife(Obj3, 140);
		// The opposite signs, 360 and -360, make the twins spin in opposite directions about the y
		// axis.
		Script_Functions.objRotationWith(Attacker, Defender, Obj2, new Vector3(0, 1, 0), 0.05f, 360);
		Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.05f, -360);
		// Obj2 moves to 1.2 above the raised point, 2.4 above the original hitPosition. Obj3 moves
		// 1.2 below it, back to the original height.
		Script_Functions.objSetMoveTo(Attacker, Defender, Obj2, hitPosition + Vector3.up * 1.2f, 4.8f, 0f, false);
		Script_Functions.objSetMoveTo(Attacker, Defender, Obj3, hitPosition - Vector3.up * 1.2f, 4.8f, 0f, false);
		// Both impact sounds are played on Obj2 only.
		Script_Functions.objPlaySoundEffect(Obj2, "cg005", 1f, false);
		Script_Functions.objPlaySoundEffect(Obj2, "th005", 1f, false);
		// 创建效果:物件编号：700430 效果文件：skill0117.prefab
		GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700430, hitPosition + new Vector3(0f * 1, 0f, 0f * 1));
		// 创建效果:物件编号：700430 效果文件：skill0117.prefab
		GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform, 700430, hitPosition + new Vector3(1.1f * 1, -0.4f, 0f * 1));
		// 创建效果:物件编号：700430 效果文件：skill0117.prefab
		GameObject Obj7 = Script_Functions.objCreateObject(objMehaviour.transform, 700430, hitPosition + new Vector3(-1.1f * 1, -0.4f, 0f * 1));
		// 创建效果:物件编号：700430 效果文件：skill0117.prefab
		GameObject Obj8 = Script_Functions.objCreateObject(objMehaviour.transform, 700430, hitPosition + new Vector3(0.6f * 1, 0.4f, 0f * 1));
		// 创建效果:物件编号：700430 效果文件：skill0117.prefab
		GameObject Obj9 = Script_Functions.objCreateObject(objMehaviour.transform, 700430, hitPosition + new Vector3(-0.6f * 1, 0.4f, 0f * 1));
		// Obj5 sits at the centre, and Obj6 to Obj9 at (±1.1, -0.4) and (±0.6, +0.4) around it.
		// Each keeps x and y at 2 while z grows from 0 to 2.2 over 30.
		Script_Functions.objSetScaleFade(objMehaviour, Obj5, new Vector3(2f, 2f, 0f), new Vector3(2f, 2f, 2.2f), 30, 0);
		Script_Functions.objSetScaleFade(objMehaviour, Obj6, new Vector3(2f, 2f, 0f), new Vector3(2f, 2f, 2.2f), 30, 0);
		Script_Functions.objSetScaleFade(objMehaviour, Obj7, new Vector3(2f, 2f, 0f), new Vector3(2f, 2f, 2.2f), 30, 0);
		Script_Functions.objSetScaleFade(objMehaviour, Obj8, new Vector3(2f, 2f, 0f), new Vector3(2f, 2f, 2.2f), 30, 0);
		Script_Functions.objSetScaleFade(objMehaviour, Obj9, new Vector3(2f, 2f, 0f), new Vector3(2f, 2f, 2.2f), 30, 0);
		Script_Functions.objSetLife(Obj5, 140);
		Script_Functions.objSetLife(Obj6, 140);
		Script_Functions.objSetLife(Obj7, 140);
		Script_Functions.objSetLife(Obj8, 140);
		Script_Functions.objSetLife(Obj9, 140);

		// There is one empty for each outer shard. Obj5 has none because it is the reference the
		// other four are rotated with.
		GameObject Empty6 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		GameObject Empty7 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		GameObject Empty8 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		GameObject Empty9 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		// Each empty copies its shard's spawn position, which must happen before the shard is
		// linked to it below.
		Script_Functions.objSetPos(Empty6, Obj6.transform.position, true);
		Script_Functions.objSetPos(Empty7, Obj7.transform.position, true);
		Script_Functions.objSetPos(Empty8, Obj8.transform.position, true);
		Script_Functions.objSetPos(Empty9, Obj9.transform.position, true);
		Script_Functions.objSetLife(Empty6, 140);
		Script_Functions.objSetLife(Empty7, 140);
		Script_Functions.objSetLife(Empty8, 140);
		Script_Functions.objSetLife(Empty9, 140);
		// Each empty is passed to objRotationWith with Obj5 as the reference object and Vector3.up
		// as the axis, so all four share one pivot.
		Script_Functions.objRotationWith(Attacker, Defender, Empty6, Obj5, Vector3.up, 0.15f, 30, true);
		Script_Functions.objRotationWith(Attacker, Defender, Empty7, Obj5, Vector3.up, 0.15f, 30, true);
		Script_Functions.objRotationWith(Attacker, Defender, Empty8, Obj5, Vector3.up, 0.15f, 30, true);
		Script_Functions.objRotationWith(Attacker, Defender, Empty9, Obj5, Vector3.up, 0.15f, 30, true);
		// objAddChild links each outer shard with the empty that now shares its position.
		Script_Functions.objAddChild(Obj6, Empty6, 1);
		Script_Functions.objAddChild(Obj7, Empty7, 1);
		Script_Functions.objAddChild(Obj8, Empty8, 1);
		Script_Functions.objAddChild(Obj9, Empty9, 1);
		// The twins fade from 255 to 0 with the same timing arguments, so they disappear together.
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 40, 100);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 40, 100);
		Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
		
		// The camera offset is applied to the four outer shards but not to Obj5.
		Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objTranslateTo(Obj8, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objTranslateTo(Obj9, Camera.mainCamera.gameObject, Vector3.back * 5);
		// Empty1 gets its life only now, at the end of the resource sequence.
		Script_Functions.objSetLife(Empty1, 140);



		// This is the coroutine's last step, taken one frame after the impact setup.
		yield return null;
	}

	// 武功id：410武功武功伤害回调
	protected IEnumerator SkillHit410(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		// As in SkillHit409, the hurt-tag position is filled through ref using the player or NPC
		// tag index.
		Vector3 Position = new Vector3();

		if (Defender.type == NPC_TYPE.AVATAR)
		{
			Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
		}
		else
		{
			Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
		}

		// 创建效果:物件编号：700431 效果文件：skill0117huashang.prefab
		GameObject Hurt = Script_Functions.objCreateObject(objMehaviour.transform, 700431, Position);
		// The hurt effect has a life of 50, short compared with the 140 used by the resource-stage
		// objects.
		Script_Functions.objSetScale(Hurt, new Vector3(1.5f, 1.5f, 1.5f));
		Script_Functions.objSetLife(Hurt, 50);
		Script_Functions.objTranslateTo(Hurt, Camera.mainCamera.gameObject, Vector3.back * 4);
		
		// This 0.1 s delay separates the hurt effect's appearance from its sound and the first
		// flash.
		yield return new WaitForSeconds(0.1f);
		// 物件-播放声音特效：th000，音量：1.0
		Script_Functions.objPlaySoundEffect(Hurt, "th000", 1f, false);
		// Six flashes run 0.1 s apart in two identical rounds of white at -0.5, white at 3 and
		// cyan at 3.
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, (-0.5f), 1, 0.1f, 0f);
		yield return new WaitForSeconds(0.1f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0f);
		yield return new WaitForSeconds(0.1f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0f);
		yield return new WaitForSeconds(0.1f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, (-0.5f), 1, 0.1f, 0f);
		yield return new WaitForSeconds(0.1f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.1f, 0f);
		yield return new WaitForSeconds(0.1f);
		Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f, 1, 0.1f, 0f);

		// The final yield comes after the last flash, so the coroutine spans about 0.6 s.
		yield return null;
	}

	// 武功id：411武功cast回调
	protected IEnumerator SkillCast411(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		// For this skill angleEx is 0.8 or -0.8, and it is used directly as the horizontal offset
		// of Obj23.
		float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
		float angleEx = 0.8f;

		if (Angle == 90)
		{   angleEx *= 1;
		}
		else
		{   angleEx *= -1;
		}


		// Empty1 has a life of 300, the longest of any object in this callback.
		GameObject Empty1 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		Script_Functions.objSetLife(Empty1, 300);
		// 人物：w05发招00004 AT1000
		Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg052", 1f, false);
		// 创建效果:物件编号：700419 效果文件：skill0120.prefab
		GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3(0f * 1, 0f, 0f * 1), false);
		// The first cast effect gets a forward camera offset, fourfold scale and a life of 60.
		Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
		Script_Functions.objSetScale(Obj2, new Vector3(4f, 4f, 4f));
		Script_Functions.objSetLife(Obj2, 60);

		// There is a one-second wind-up before the second attack animation starts.
		yield return new WaitForSeconds(1f);
		// 人物：w05发招00007 AT1000
		Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever, 0.2f);
		// 物件-播放动画：latio01飞针端速度：0
		Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
		// This sound plays while the animation speed is 0, and the pose stays frozen for the
		// following 0.2 s.
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg003", 1f, false);
		yield return new WaitForSeconds(0.2f);
		// The speed is reset before frames 0 to 6 are added as a sub-clip and played.
		Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
		// 增加自定义动作：w05at00007增加w05at00007_1，事件起始帧：0.0，截至帧：6.0，状态:是
		Script_Functions.objAddClipAnim(Attacker, "w05at00007", "w05at00007_1", 0, 6);
		// 人物：w05第1段00007_1 AT1000
		Script_Functions.objSetAnimation(Attacker, "w05at00007_1", WrapMode.ClampForever, 0.2f);
		// 物件-播放声音特效：act012，音量：1.0
		Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act012", 1f, false);
		// Another 0.2 s passes before the strike effects appear, after the sub-clip has started.
		yield return new WaitForSeconds(0.2f);
		// 创建效果:物件编号：700410 效果文件：skill0119.prefab
		GameObject Obj23 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700410, Attacker.NPCObjectView.gameObject, new Vector3((-angleEx) * 1, 0.1f, 0f * 1), false);
		// Obj23 is placed at x = -angleEx beside the attacker: -0.8 when facing 90 and +0.8
		// otherwise, 0.1 up.
		Script_Functions.objSetScale(Obj23, new Vector3(2.5f, 2.5f, 2.5f));
		Script_Functions.objTranslateTo(Obj23, Camera.mainCamera.gameObject, Vector3.back * 5);
		// 创建效果:物件编号：700411 效果文件：skill0119.prefab
		GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700411, hitPosition);
		// Obj3 at hitPosition is tilted 15 about x, scaled threefold, faded out and set spinning
		// 360 about y.
		Script_Functions.objSetRotation(Obj3, Vector3.right, 15, true);
		Script_Functions.objSetScale(Obj3, new Vector3(3f, 3f, 3f));
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 40, 40);
		Script_Functions.objSetLife(Obj3, 80);
		Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.02f, 360);
		// 创建效果:物件编号：700412 效果文件：skill0119.prefab
		GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700412, hitPosition + new Vector3(0f * 1, 0f, 1.8f * 1));
		// Obj12 sits 1.8 forward in z from hitPosition. It fades in from 0 to 255 over 30, and the
		// fade-out with a delay of 50 follows; its life is 80.
		Script_Functions.objSetMixerFade(objMehaviour, Obj12, 0, 255, 30, 0);
		Script_Functions.objSetScale(Obj12, new Vector3(4f, 4f, 4f));
		Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 30, 50);
		Script_Functions.objSetLife(Obj12, 80);

		// After 0.3 s the attacker returns to idle, about 1.7 s after the cast began.
		yield return new WaitForSeconds(0.3f);

		Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

		yield return null;
	}

	// 武功id：411武功resource回调
	protected IEnumerator SkillMagic411(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
	{
		// The resource stage of skill 411 does nothing but yield once.
		yield return null;
	}

	// 武功id：411武功武功伤害回调
	protected IEnumerator SkillHit411(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
	{
		// The hit callback's empty object gets a life of 180.
		GameObject Empty1 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
		Script_Functions.objSetLife(Empty1, 180);

		// 创建效果:物件编号：700413 效果文件：skill0119_1.prefab
		GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700413, Defender.NPCObjectView.gameObject, new Vector3(0f * 1, -0.6f, 0f * 1), false);
		// 创建效果:物件编号：700445 效果文件：skill0062.prefab
		GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700445, Defender.NPCObjectView.gameObject, new Vector3(0f * 1, 0f, 0f * 1), false);
		// The two hit effects get opposite camera offsets, back for Obj1 and forward for Obj2.
		Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
		Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);
		Script_Functions.objSetScale(Obj1, new Vector3(2.7f, 2.7f, 2.7f));
		Script_Functions.objSetScale(Obj2, new Vector3(2f, 2f, 2f));
		// Only Obj1 gets a sound, and Obj1 sits 0.6 lower than Obj2 on the defender.
		Script_Functions.objPlaySoundEffect(Obj1, "bomb007", 1f, false);
		// The coroutine ends after this 0.2 s wait.
		yield return new WaitForSeconds(0.2f);
	}
    }
}
