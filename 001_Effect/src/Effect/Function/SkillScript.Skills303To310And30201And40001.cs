/*
 * Coroutines that stage the animations, effect objects, sounds and flashes for skills 303, 304,
 * 310, 30201 and 40001, plus a collision handler. Each skill has Cast, Magic and Hit coroutines.
 * They spawn effects under the SkillShell's transform through Script_Functions, give each a
 * lifetime and use WaitForSeconds yields to space the steps out in time. The Hit coroutines place
 * their effects at the defender's hurt tag, using the PC tag set for avatars and the NPC tag set
 * for everything else. SkillMagic30201 is static and takes bullet parameters. It paces a stream of
 * projectiles against GData.gameMainTotalTime instead of fixed waits.
 */
using UnityEngine;
using Solleren.Characters;
using Oblefen.Defines;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{
		
		/// <summary>
		/// Puts the attacker into the w04at00006 clip, held on its last pose by ClampForever, and
		/// plays sound cg023. After 0.5 seconds it blends back to the looping idle. Nothing is
		/// aimed at the defender here.
		/// </summary>
		protected IEnumerator SkillMagic310(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			Script_Functions.objSetAnimation(Attacker, "w04at00006", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg023");
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		}
		
		/// <summary>
		/// Builds a pulsing hit burst from effect 700315. First an opening pair shrinks from scale
		/// 3 to 1 while the defender flashes white. Then three more pairs follow 0.3 seconds apart,
		/// each at scale 1 with a short life of 10. The whole sequence takes 0.9 seconds.
		/// </summary>
		protected IEnumerator SkillHit310(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex
		){
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 300);
			Vector3 Position = Vector3.zero;
			// Avatars and NPCs use different tag enums, so the hurt position has to be looked up
			// with the set that matches the defender's type.
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			// Each pulse spawns two copies at the same spot. The second copy gets an additive
			// particle shader, which makes the burst brighter than one copy would be.
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetScaleFadeOut(objMehaviour, Obj2, new Vector3(3f,3f,3f),new Vector3(1f,1f,1f),10,0);
			// Pulling the effect 5 units back toward the main camera keeps it drawn in front of
			// the defender's model.
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objSetLife(Obj2, 60);
			GameObject Obj2_ = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetShader(Obj2_, "Particles/Additive");
			Script_Functions.objSetScaleFadeOut(objMehaviour, Obj2_, new Vector3(3f,3f,3f),new Vector3(1f,1f,1f),10,0);
			Script_Functions.objTranslateTo(Obj2_, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objSetLife(Obj2_, 60);
			Script_Functions.objFlashCos(objMehaviour,Defender, Color.white,3,1,0.2f,0);
			// Each 0.3 second wait sets the rhythm of the later pulses. The coroutine ends right
			// after the last pair, without a final wait.
			yield return new WaitForSeconds(0.3f);		
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetScale(Obj3,new Vector3(1f,1f,1f));
			Script_Functions.objSetLife(Obj3, 10);
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back*5);
			GameObject Obj3_ = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetShader(Obj3_, "Particles/Additive");
			Script_Functions.objSetScale(Obj3_,new Vector3(1f,1f,1f));
			Script_Functions.objSetLife(Obj3_, 10);
			Script_Functions.objTranslateTo(Obj3_, Camera.mainCamera.gameObject, Vector3.back*5);
			yield return new WaitForSeconds(0.3f);		
			GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetScale(Obj4,new Vector3(1f,1f,1f));
			Script_Functions.objSetLife(Obj4, 10);
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back*5);
			GameObject Obj4_ = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetShader(Obj4_, "Particles/Additive");
			Script_Functions.objSetScale(Obj4_,new Vector3(1f,1f,1f));
			Script_Functions.objSetLife(Obj4_, 10);
			Script_Functions.objTranslateTo(Obj4_, Camera.mainCamera.gameObject, Vector3.back*5);
			yield return new WaitForSeconds(0.3f);		
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetScale(Obj5,new Vector3(1f,1f,1f));
			Script_Functions.objSetLife(Obj5, 10);
			Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back*5);
			GameObject Obj5_ = Script_Functions.objCreateObject(objMehaviour.transform, 700315, Position);
			Script_Functions.objSetShader(Obj5_, "Particles/Additive");
			Script_Functions.objSetScale(Obj5_,new Vector3(1f,1f,1f));
			Script_Functions.objSetLife(Obj5_, 10);
			Script_Functions.objTranslateTo(Obj5_, Camera.mainCamera.gameObject, Vector3.back*5);
		}
		
		/// <summary>
		/// Yields nothing, so the cast stage finishes as soon as it is iterated. SkillCast303,
		/// SkillCast30201 and SkillCast40001 behave the same way.
		/// </summary>
		protected IEnumerator SkillCast304(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			yield break;
		}
		
		/// <summary>
		/// Splits clip w04at00007 into two sub-clips, the 0–4 and 5–8 ranges, and plays them one
		/// after the other 0.2 seconds apart. The act003 and arm000 sounds fire with the second
		/// part. After another 0.5 seconds the attacker goes back to idle.
		/// </summary>
		protected IEnumerator SkillMagic304(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			Script_Functions.objSetAnimation(Attacker, "w04at00007");
			// The sub-clip has to be registered with objAddClipAnim before objSetAnimation can
			// play it by the name w04at00007_1.
			Script_Functions.objAddClipAnim(Attacker, "w04at00007", "w04at00007_1", 0, 4, false);
			Script_Functions.objSetAnimation(Attacker, "w04at00007_1", WrapMode.ClampForever, 0.15f);
			yield return new WaitForSeconds(0.2f);
			// The second sub-clip is added only now, just before it plays, rather than up front
			// with the first.
			Script_Functions.objAddClipAnim(Attacker, "w04at00007", "w04at00007_2", 5, 8, false);
			Script_Functions.objSetAnimation(Attacker, "w04at00007_2", WrapMode.ClampForever, 0.15f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act003");
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "arm000");
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		}
		
		/// <summary>
		/// Drops one instance of effect 700305 at the defender's hurt tag, plays hit000 and arm001
		/// from it and flashes the defender white. It finishes in the same frame it starts, since
		/// there are no waits.
		/// </summary>
		protected IEnumerator SkillHit304(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex
		){
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700305, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objFlashCos(objMehaviour,Defender, Color.white,3,1,0.2f,0);
			Script_Functions.objPlaySoundEffect(Obj1, "arm001");
			yield break;
		}
		
		protected IEnumerator SkillCast303(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			yield break;
		}
		
		/// <summary>
		/// Same steps and timings as SkillMagic304, so a change to one attack motion likely needs
		/// the same change here.
		/// </summary>
		protected IEnumerator SkillMagic303(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			Script_Functions.objSetAnimation(Attacker, "w04at00007");
			Script_Functions.objAddClipAnim(Attacker, "w04at00007", "w04at00007_1", 0, 4, false);
			Script_Functions.objSetAnimation(Attacker, "w04at00007_1", WrapMode.ClampForever, 0.15f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim(Attacker, "w04at00007", "w04at00007_2", 5, 8, false);
			Script_Functions.objSetAnimation(Attacker, "w04at00007_2", WrapMode.ClampForever, 0.15f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act003");
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "arm000");
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		}
		
		/// <summary>
		/// Same as SkillHit304 except that it uses effect 700307 and plays both sounds before the
		/// camera offset and the flash.
		/// </summary>
		protected IEnumerator SkillHit303(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex
		){
			Vector3 Position = Vector3.zero;
			if (Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700307, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit000");
			Script_Functions.objPlaySoundEffect(Obj1, "arm001");
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objFlashCos(objMehaviour,Defender, Color.white,3,1,0.2f,0);
			yield break;
		}
		
		/// <summary>
		/// Handles a collision by tearing down the colliding object.
		/// </summary>
		protected IEnumerator CollideEvent(SkillShell objMehaviour, Transform ObjTransform, NPCCharacter Attacker, NPCCharacter Defender)
		{
			// Children are unparented first, so Object.Destroy removes only this object and its
			// attached effects stay in the scene to run out their own lifetimes.
			ObjTransform.DetachChildren();
			Object.Destroy(ObjTransform.gameObject);
			yield break;
		}
	
		protected IEnumerator SkillCast30201(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			yield break;
		}
		/// <summary>
		/// Fires a stream of bulletNum projectiles of type bulletID from the attacker's left hand.
		/// It runs in three phases, each lasting t: an arc up to hitPosition, a smaller hop along
		/// x, then a short low skid. Bullets are spawned at intervals of t/bulletNum for as long as
		/// the game clock stays within 3t of the start.
		/// </summary>
		public static IEnumerator SkillMagic30201(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData,
			int bulletNum,
			uint bulletID,
			Vector3 startPos,
			string AudioID
		){
			int speed = 900;
			float flyHeight = 11f;
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Facing is read as an angle. A value of exactly 90 selects one side and any other
			// value selects the mirrored side for every offset below.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx=-1;
			// The left-hand tag is used only to find a world position. The marker effect is scaled
			// to 0 so it never shows, and it is detached before its position is read into pos.
			GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGLHAND);
			GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 614003, Empty, Vector3.zero, false);
			Script_Functions.objSetScale(ObjAttachTo, new Vector3(0,0,0));
			Script_Functions.objAddChild(ObjAttachTo, Empty, 3);
			Script_Functions.objTranslateTo(ObjAttachTo, Camera.mainCamera.gameObject, Vector3.back * 5);
			Script_Functions.objModifyAttrib(ObjAttachTo, 4, 0);
			Script_Functions.objRemoveParent(ObjAttachTo);
			Script_Functions.objSetLife(Empty, 0);
			Vector3 pos = ObjAttachTo.transform.position;
			// Whatever hitPosition was passed in is overwritten here. It ends up at pos plus
			// (-0.7, -3, 4.3) when facing 90 and pos plus (0.7, -3, 4.3) otherwise.
			if (Angle == 90)
			{
				angleEx *= 1;
				hitPosition = Attacker.Position + new Vector3(-0.7f, -0.5f, 0);
				hitPosition.x = pos.x - 0.7f;
				hitPosition.y = pos.y - 3f;
				hitPosition.z = pos.z + 4.3f;
			}
			else
			{
				angleEx *= -1;
				hitPosition = Attacker.Position + new Vector3(0.7f, -0.5f, 0);
				hitPosition.x = pos.x + 0.7f;
				hitPosition.y = pos.y - 3f;
				hitPosition.z = pos.z + 4.3f;
			}
			Script_Functions.objTranslateTo(Obj, pos, true);
			ObjAttachTo.transform.parent = Obj.transform;
			Script_Functions.objSetScale(ObjAttachTo, new Vector3(0, 0, 0));
			Script_Functions.objSetLife(ObjAttachTo, 0);
			Vector3 dir = hitPosition - ObjAttachTo.transform.position;
			// Once dir has been measured, its x component is forced to ±0.3 toward the facing
			// side. That small value is also the per-phase x step used in phases 2 and 3.
			if (Angle == 90)
			{
				pos.x = pos.x - startPos.x;
				dir.x = -0.3f;
			}
			else
			{
				pos.x = pos.x + startPos.x;
				dir.x = 0.3f;
			}
			// startPos shifts the launch point away from the hand. Its x component is mirrored by
			// facing, while y and z are added directly.
			pos.y += startPos.y;
			pos.z += startPos.z;
			// Example: if d is 9, t = 9*60/900 = 0.6 on the game clock, and v points along dir
			// with length 900/60 = 15. The lifetimes below use the same ×60 scale, so 0.6 gives
			// (uint)36+2 = 38.
			float d = dir.magnitude;
			float t = d * 60/speed;
			Vector3 v = dir/d * speed/60;
			float time = GData.gameMainTotalTime;
			float lasttime = time;
			float deltatime = 0;
			// If bulletNum is 0 or less the loop never runs and no bullets are fired. Otherwise it
			// stops once the clock reaches time + 3t.
			while(GData.gameMainTotalTime < time + t*3 && bulletNum>=1)
			{
				GameObject ObjEx = null;
				GameObject ObjAttachToEx = null;
				// The coroutine waits a frame only while the clock is behind the next spawn time.
				// Because it does not yield after a spawn, a slow frame spawns several bullets
				// back to back to catch up. deltatime stays 0, so the first bullet fires on the
				// first pass.
				if(GData.gameMainTotalTime < lasttime+deltatime)
				{
					yield return null;
					continue;
				}
				// Example: with t = 0.6 and bulletNum = 6, a bullet goes out every 0.1, so about
				// six bullets come from each phase.
				lasttime += t/bulletNum;
				Vector3 p,target,vel;
				// Phase 1 flies from the launch point to hitPosition. It gets an upward lift of 11
				// (11·0.666⁰) on top of v, which makes the path arc.
				if(GData.gameMainTotalTime < time+t*1)
				{
					p = pos;
					target = hitPosition;
					vel = v+new Vector3(0,flyHeight*Mathf.Pow(0.666f,0),0);
					ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
					Script_Functions.objTranslateTo(ObjEx, p,true);
					ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, bulletID, p);
					// angleEx is -1 when facing 90 and +1 otherwise. That makes the x scale +1.5
					// or -1.5, mirroring the bullet sprite to match the facing.
					Script_Functions.objSetScale(ObjAttachToEx, new Vector3(-angleEx * 1.5f , 1.5f, 1.5f));	
					Script_Functions.objSetAnimaSpeed(ObjAttachToEx, 30);
					Script_Functions.objSetRotation(ObjAttachToEx, Vector3.right, 90, true);
					Script_Functions.objRotationWith(Attacker, Defender, ObjAttachToEx, new Vector3(0, 1, 0), 15, 3, false);
					Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, target, t, vel, 0.3f, false);
					// The +2 keeps each bullet alive slightly past its t-long flight.
					Script_Functions.objSetLife(ObjAttachToEx, (uint)(t*60)+2);
					Script_Functions.objSetLife(ObjEx, (uint)(t*60)+2);
				}
				// Phase 2 starts at hitPosition and moves one dir.x step sideways. It is the only
				// phase that plays AudioID, once per bullet.
				if(GData.gameMainTotalTime >= time+t*1 && GData.gameMainTotalTime < time+t*2)
				{
					// The lift drops to 11·0.666² ≈ 4.88, so this hop is lower than the first arc.
					vel = v+new Vector3(0,flyHeight*Mathf.Pow(0.666f,2),0);
					p = hitPosition;
					target = p+new Vector3(dir.x, 0, 0);
					ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
					Script_Functions.objTranslateTo(ObjEx, p,true);
					ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, bulletID, p);
					Script_Functions.objSetScale(ObjAttachToEx, new Vector3(-angleEx * 1.5f , 1.5f, 1.5f));	
					Script_Functions.objSetAnimaSpeed(ObjAttachToEx, 30);
					Script_Functions.objSetRotation(ObjAttachToEx, Vector3.right, 90, true);
					Script_Functions.objRotationWith(Attacker, Defender, ObjAttachToEx, new Vector3(0, 1, 0), 15, 3, false);
					Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, target, t, vel, 0.3f, false);
					Script_Functions.objPlaySoundEffect(ObjAttachToEx, AudioID);
					Script_Functions.objSetLife(ObjAttachToEx, (uint)(t*60) + 1);
					Script_Functions.objSetLife(ObjEx, (uint)(t*60) + 1);
				}
				// Phase 3 starts one step past hitPosition and moves half a step further, with a
				// lift of only 1.
				if(GData.gameMainTotalTime >= time+t*2 && GData.gameMainTotalTime < time+t*3)
				{
					vel = v+new Vector3(0,1,0);
					p = hitPosition+new Vector3(dir.x, 0, 0);
					target = p+new Vector3(dir.x/2, 0, 0);
					ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
					Script_Functions.objTranslateTo(ObjEx, p,true);
					ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, bulletID, p);
					Script_Functions.objSetScale(ObjAttachToEx, new Vector3(-angleEx * 1.5f , 1.5f, 1.5f));	
					Script_Functions.objSetAnimaSpeed(ObjAttachToEx, 30);
					Script_Functions.objSetRotation(ObjAttachToEx, Vector3.right, 90, true);
					Script_Functions.objRotationWith(Attacker, Defender, ObjAttachToEx, new Vector3(0, 1, 0), 15, 3, false);
					Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, target, t, vel, 0.3f, false);
					// Half the usual lifetime cuts each bullet in this phase short, partway
					// through its t-long move.
					Script_Functions.objSetLife(ObjAttachToEx, ((uint)(t*60)+1)/2);
					Script_Functions.objSetLife(ObjEx, ((uint)(t*60)+1)/2);
				}
			}
			// The holder object created at the start is given life 0 only after the last phase
			// ends.
			Script_Functions.objSetLife(Obj, 0);		
			yield break;
		}
		protected IEnumerator SkillHit30201(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex
		){
			yield break;
		}
		protected IEnumerator SkillCast40001(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			yield break;
		}
		/// <summary>
		/// Plays a two-part slash. The first part is a wind-up with two charge effects. The second
		/// adds a sword trail on the right hand and sends four impacts marching outward. The
		/// timings add up to 0.1+0.1+0.3+0.05+4×0.1+0.8 = 1.75 seconds before the attacker returns
		/// to idle.
		/// </summary>
		protected IEnumerator SkillMagic40001(
			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData
		){
			// angleEx1 is +1 when facing 90 and -1 otherwise. It mirrors the x offset and x scale
			// of effect 701302.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx1 = 1f;
			if (Angle == 90)
			{
				angleEx1 *= 1;
			}
			else
			{
				angleEx1 *= -1;
			}
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 1, 6, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.1f);
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701301, Attacker.NPCObjectView.gameObject, new Vector3(0,0,0));
			Script_Functions.objSetScale(Obj4, new Vector3(2,2,2)); 
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj4, 255,0,40,10);
			yield return new WaitForSeconds(0.1f);
			// objSetScale follows objSetScaleFade so that the x axis can be flipped by facing.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701302, Attacker.NPCObjectView.gameObject, new Vector3(angleEx1*0.9f,-3.5f,-1));
			Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(1f,1f,1f),new Vector3(1.3f,1.3f,1.3f),5,0);
			Script_Functions.objSetScale(Obj3, new Vector3(1f*angleEx1,1f,1f));
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield return new WaitForSeconds(0.3f);
			// The second sub-clip covers the 7–15 range of at001, which follows on from the 1–6
			// wind-up.
			Script_Functions.objAddClipAnim(Attacker, "at001");
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 15, false);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd025");
			// The slash material is loaded by id and handed to objAddSwordSlash, which attaches a
			// trail to the right-hand tag. The trail object's life is set to 30.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790036");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(
				Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.3f, 1.3f, 1.2f, true, 0, useMaterial, Vector3.forward);
			Script_Functions.objSetLife(TempObj01, 30);
			yield return new WaitForSeconds(0.05f);
			//hit effect
			float angleEx=-1;
			float jEx = 1;
			// angleEx and jEx are -1 and 1 when facing 90, and 1 and -1 otherwise. They are the
			// negative of angleEx1 and set the start point and step direction of the impacts.
			if(Angle == 90)
			{
				angleEx *= 1;
				jEx = 1;
			}
			else
			{
				angleEx *= -1;
				jEx = -1;
			}
			// The impact x offset is angleEx - i*jEx. When facing 90 this gives -1, -2, -3, -4,
			// and otherwise 1, 2, 3, 4, so the impacts step one unit further out every 0.1
			// seconds. Effect 701303 is pulled 7 toward the camera and 701304 only 5, keeping the
			// first drawn in front.
			for (int i = 0; i < 4; i++)
			{
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303,
									 Attacker.NPCObjectView.gameObject, new Vector3(angleEx - i*jEx, 0, -0.2f));
				GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701304,
									 Attacker.NPCObjectView.gameObject, new Vector3(angleEx - i*jEx , 1.3f, -0.6f));
				Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 7);
				Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
				Script_Functions.objSetScale(Obj1, new Vector3(2, 2, 2));
				Script_Functions.objSetScale(Obj2, new Vector3(2, 3.3f, 3.3f));
				Script_Functions.objSetAnimaSpeed(Obj1, 30);
				Script_Functions.objSetAnimaSpeed(Obj2, 30);
				Script_Functions.objPlaySoundEffect(Obj1, "bomb001");

				yield return new WaitForSeconds(0.1f);
			}
			// After the impacts, this wait lets the effects play out. The trail is then detached
			// from the hand before the attacker goes back to idle.
			yield return new WaitForSeconds(0.8f);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
		}
	}
}
