/*
 * Coroutines in the partial SkillScript class that stage animation, sound and effect objects for
 * skills 206 to 210 and a cut-in for 30000. The Magic coroutines play the attacker's motion and
 * spawn effect objects parented to objMehaviour.transform, using WaitForSeconds to set when each
 * step happens. Every Magic coroutine finishes by putting the attacker back on the looping idle
 * animation. SkillHit206 and SkillHit209 spawn an effect at the defender's hurt tag; the Cast
 * coroutines and the other Hit coroutines only yield once. The order of calls inside each
 * coroutine is the timeline, so moving a call across a wait changes when it shows.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Solleren;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/**
		 * Skill 206
		 * Description : 現状MP回復
		 */
		#region SkillMagic206
		protected IEnumerator SkillMagic206(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The facing angle only picks the sign of angleEx, which later mirrors offsets and x
			// scales so the effects appear on the correct side.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 0.600f;
			
			// The test is an exact float equality with 90. Any other value, including one just off
			// 90, takes the negative branch. So angleEx ends up as 0.6 × 0.6 = 0.36 or 0.6 × -0.6
			// = -0.36.
			if(Angle == 90.0f) {
				angleEx *= 0.600f;
			}
			else {
				angleEx *= -0.600f;
			}
			
			// This empty holder is given a life of 180, longer than the effect objects spawned
			// below, which get 30 or rely on fades.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			// The attack clip is set to ClampForever so it holds its last frame until the idle
			// clip replaces it at the end.
			Script_Functions.objSetAnimation(Attacker,"w03at00009",WrapMode.ClampForever,0.150f);
			// Speed 0 freezes the pose for the first 0.2 s. Lines below reset the speed and then
			// set it to 5, so the reset must come before the new speed.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
			// The arguments 8, 0 here are swapped to 0, 8 just before the idle call. The change
			// brackets the whole sequence, and the closing call runs only if the coroutine reaches
			// its end.
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 8, 0);
			yield return new WaitForSeconds(0.100f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"mach010",1.0f,false);
			yield return new WaitForSeconds(0.100f);
			
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,5);
			yield return new WaitForSeconds(0.100f);
			
			// With angleEx = 0.36 the offset is x = -1.08 and the start scale x is 0.72; facing
			// the other way flips both signs, mirroring the object.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700205, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*3.0f,-0.3f,-0.6f), false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(angleEx*2.0f,1.5f,2.0f), new Vector3(angleEx*4.0f,3.0f,4.0f), 35, 0);
			// The object is shifted relative to the main camera by (0, 0, -4), so it draws in
			// front of nearby geometry.
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.forward* - 4.0f);
			Script_Functions.objSetAnimaSpeed(Obj3,10);
			Script_Functions.objSetLife(Obj3,30);
			
			yield return new WaitForSeconds(0.050f);
			// Two identical puffs are spawned 0.1 s apart. Each grows from x 1.08 to 2.34 (for
			// angleEx 0.36), drifts and fades.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700204, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*2.5f,0.0f,-0.6f), false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx*3.0f,3.0f,3.0f), new Vector3(angleEx*6.5f,6.5f,6.5f), 30, 0);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward* - 4.0f);
			// Vector3.back is rotated by the attacker's rotation, so the drift points behind the
			// attacker whichever way it faces. Adding the zero vector leaves the direction
			// unchanged.
			Script_Functions.objSetMoveDir(Attacker, Defender, Obj1 ,Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.back + new Vector3(0.0f,0.0f,0.0f), 4.25f, false);
			Script_Functions.objSetAnimaSpeed(Obj1,45);
			// The mixer value fades from 255 to 0 over 20, so the puff disappears while it is
			// still drifting.
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1,255,0,20);

			yield return new WaitForSeconds(0.100f);
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700204, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*2.5f,0.0f,-0.6f), false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj11, new Vector3(angleEx*3.0f,3.0f,3.0f), new Vector3(angleEx*6.5f,6.5f,6.5f), 30, 0);
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.forward* - 4.0f);
			Script_Functions.objSetMoveDir(Attacker, Defender, Obj11 ,Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.back + new Vector3(0.0f,0.0f,0.0f), 4.250f, false);
			Script_Functions.objSetAnimaSpeed(Obj11 , 45);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255,0,20);

			// The total time from start to idle is 0.1 + 0.1 + 0.1 + 0.05 + 0.1 + 0.3 = 0.75 s.
			yield return new WaitForSeconds(0.300f);
			Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, 8);
			
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.150f);
		}
		#endregion
		
		#region SkillHit206
		protected IEnumerator SkillHit206(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Random.Range for floats includes both ends, so each hit lands up to 0.1 away in x
			// and y. Repeated hits therefore don't stack on one point.
			float ranfireX = UnityEngine.Random.Range(-0.1f, 0.1f);
			float ranfireY = UnityEngine.Random.Range(-0.1f, 0.1f);
			
			Vector3 Position = Vector3.zero;
			
			// Avatars and other characters use different tag index tables, so the hurt point is
			// looked up with the table matching Defender.type.
			if(Defender.type == NPC_TYPE.AVATAR) {
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503, Position + new Vector3(ranfireX,ranfireY,0.0f));
			
			// The defender flashes white in the same frame the spark appears.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.200f);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit003",1.0f,false);
			
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward* - 5.0f);
			
			// All work happens before this single yield, so the hit effect starts in the frame the
			// coroutine is first advanced.
			yield return null;
		}
		#endregion
		
		/**
		 * Skill 207
		 * Descriptions : 中パンチ
		 */
		#region SkillCast207
		protected IEnumerator SkillCast207(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		#endregion

		#region SkillMagic207
		protected IEnumerator SkillMagic207(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Here angleEx is exactly 1 or -1, so offsets and scales below are mirrored without
			// being shrunk.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1.000f;
			
			if(Angle == 90.0f) {
				angleEx *= 1.000f;
			}
			else {
				angleEx *= -1.000f;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			Script_Functions.objSetAnimation(Attacker,"W03at00012",WrapMode.ClampForever,0.200f);
			// Speed 10 is applied straight after the clip starts, so the punch motion plays sped
			// up from its first frame.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,10);
			
			// The slash trail is attached to the right-hand tag with this material. It is detached
			// at the end of the coroutine, after the punch has finished.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790030");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 0.800f, 0.00f,0.800f, true, 0, useMaterial, Vector3.down);
			
			yield return new WaitForSeconds(0.250f);
			
			// For angleEx = 1 the object starts at x = -0.2, z = -0.8 from the attacker, with
			// scale 1.5 mirrored by the sign.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700213, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx*0.2f,0.0f,-0.8f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 1.5f, 1.5f, 1.5f));
			
			Script_Functions.objPlaySoundEffect(Obj1,"cg042",1.0f,false);
			
			// The loop runs 8 steps of 0.03 s, 0.24 s in all. 25.0f keeps the division in floating
			// point, so the z values are 0, -0.04, -0.08 … -0.28; with an int divisor every step
			// would be 0.
			for(int i = 0; i < 8; i++) {
				Script_Functions.objTranslateTo(Obj1, new Vector3(0,0,-i/25.0f), false);
				yield return new WaitForSeconds(0.030f);
			}
			
			// The second object uses the same asset id as Obj1 at twice the scale and further
			// forward at z = -1.8. It is timed with the flash on the defender.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700213, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-0.25f,0.0f,-1.8f), false);
			Script_Functions.objSetScale(Obj2, new Vector3(angleEx * 3.0f, 3.0f, 3.0f));
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.200f);
			Script_Functions.objPlaySoundEffect(Obj2,"cg043",1.0f,false);
			
			// The trail stays attached for 0.23 s after the impact, then is detached before the
			// blend to idle.
			yield return new WaitForSeconds(0.230f);
			
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.130f);
		}
		#endregion
		
		#region SkillHit207
		protected IEnumerator SkillHit207(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}
		#endregion
		
		/**
		 * Skill 208
		 * Description : 弱あたり確定
		 */
		#region SkillCast208
		protected IEnumerator SkillCast208(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		#endregion

		#region SkillMagic208
		protected IEnumerator SkillMagic208(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The holder's life of 60 is shorter than in 206 and 207, matching this sequence's
			// length of only 0.3 s.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,60);
			
			Script_Functions.objSetAnimation(Attacker,"w03at00004",WrapMode.ClampForever);
			// A sub-clip is cut from the base clip with the range 0 to 1 and stored as
			// "w03at00004_1". It has to exist before the next line plays it by that name.
			Script_Functions.objAddClipAnim(Attacker, "w03at00004", "w03at00004_1", 0, 1, false);
			Script_Functions.objSetAnimation(Attacker,"w03at00004_1",WrapMode.ClampForever,0.130f);
			
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"hit015",1.0f,false);
			// The hit sound, the defender flash and the second sound all happen in the same frame,
			// so the contact reads as instant.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.200f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"swd015",1.0f,false);
			
			yield return new WaitForSeconds(0.300f);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.130f);
		}
		#endregion
		
		#region SkillHit208
		protected IEnumerator SkillHit208(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}
		#endregion
		
		/**
		 * Skill 209
		 * Description : 全体攻撃＋即死
		 */
		#region SkillCast209
		protected IEnumerator SkillCast209(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		#endregion
		
		#region SkillMagic209
		protected IEnumerator SkillMagic209(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,120);
			
			// The base clip is started first, then the sub-clips built from it are played one
			// after another. The first uses range 0 to 1 and the second range 2 to 8.
			Script_Functions.objSetAnimation(Attacker,"W03at00004",WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "w03at00004", "w03at00004_1", 0, 1, false);
			Script_Functions.objSetAnimation(Attacker,"w03at00004_1",WrapMode.ClampForever,0.010f);
			
			// Obj1 and Obj2 use different asset ids at the same offset and scale. Obj2 appears
			// 0.27 s later, at the moment of the second swing.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700211, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,0.0f,-0.6f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 2.5f, 1.8f));
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.150f);
			yield return new WaitForSeconds(0.17f);
			
			// The second sub-clip is created at this point and played at speed 10 with a 0.01
			// blend, so the swing follows the held first pose almost without a transition.
			Script_Functions.objAddClipAnim(Attacker, "w03at00004", "w03at00004_2", 2, 8, false);
			Script_Functions.objSetAnimation(Attacker,"w03at00004_2",WrapMode.ClampForever,0.010f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
			
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790030");
			// Two trails share one loaded material, one on each hand tag. Both are detached
			// together at the end, 0.3 s after being attached.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 0.8f,0.00f, 0.8f, true, 0, useMaterial, Vector3.down);
			GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGLHAND, 0.8f, 0.00f,0.8f, true, 0, useMaterial, Vector3.down);
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700212, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,0.0f,-0.6f), false);
			Script_Functions.objSetScale(Obj2, new Vector3(1.8f, 2.5f, 1.8f));
			
			Script_Functions.objPlaySoundEffect(Obj2,"hit015",1.0f,false);
			
			// The whole sequence takes 0.17 + 0.1 + 0.2 = 0.47 s before the attacker returns to
			// idle.
			yield return new WaitForSeconds(0.200f);
			
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objDetach(TempObj02);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.100f);
		}
		#endregion
		
		#region SkillHit209
		protected IEnumerator SkillHit209(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Unlike SkillHit206, no random jitter is added here, so every hit effect sits exactly
			// on the hurt tag.
			Vector3 Position = Vector3.zero;
			
			if(Defender.type == NPC_TYPE.AVATAR) {
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			// The spark's sound plays from the spark object rather than from the attacker, so it
			// comes from the defender's position.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700310, Position);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.200f);
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit001",1.0f,false);
			
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward* - 5.0f);
			
			yield return null;
		}
		#endregion
		
		/**
		 * Skill 210 
		 * Description : 味方貫く
		 */
		#region SkillCast210
		protected IEnumerator SkillCast210(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		#endregion
		
		#region SkillMagic210
		protected IEnumerator SkillMagic210(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The opening matches SkillMagic208: holder life 60, base clip, then the 0 to 1
			// sub-clip. Only the blend time and the added effect object differ.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,60);
			
			Script_Functions.objSetAnimation(Attacker,"w03at00004",WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "w03at00004", "w03at00004_1", 0, 1, false);
			Script_Functions.objSetAnimation(Attacker,"w03at00004_1",WrapMode.ClampForever,0.030f);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700211, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,0.0f,-0.6f), false);
			Script_Functions.objSetScale(Obj1, new Vector3(1.8f, 2.5f, 1.8f));
			
			Script_Functions.objPlaySoundEffect(Obj1,"hit015",1.0f,false);
			
			// At 0.12 s this is the shortest sequence here. The 0.01 blend snaps the attacker back
			// to idle.
			yield return new WaitForSeconds(0.12f);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.01f);
		}
		#endregion
		
		#region SkillHit210
		protected IEnumerator SkillHit210(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}
		#endregion
		
		#region Skill30000
		#region SkillCast30000
		protected IEnumerator SkillCast30000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		#endregion
		
		#region Cutin30000
		/**
		 * Sunard Cutin
		 **/
		protected IEnumerator Cutin30000(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, float angle)
		{
			// Two objects with the same asset id start just off screen above and below. For a
			// screen height of 720 they start at y = ±620 and move to y = ±400 at speed 300.
			GameObject Obj0 = Script_Functions.objCreateObject(objMehaviour.transform,707104, new Vector3(0.0f,Camera.mainCamera.GetScreenHeight()/2.0f + 260.0f,1.0f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj0, new Vector3(0.0f,400.0f, 1.0f),300.000f, 0.1f, false);
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,707104, new Vector3(0.0f,-Camera.mainCamera.GetScreenHeight()/2.0f - 260.0f,1.0f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj1, new Vector3(0.0f,-400.0f, 1.0f),300.000f, 0.1f, false);
			
			yield return new WaitForSeconds(0.1f);
			
			// angle mirrors the sweep. For angle = 1 the object starts at (700, -700, 3) with
			// scale x -0.9 and moves to the centre (0, 0, 2) at speed 1696.8.
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform,707103, new Vector3(700.0f*angle,-700.0f,3.0f));
			Script_Functions.objSetScale(Obj2, new Vector3(-0.9f*angle, 0.9f, 0.9f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj2, new Vector3(0.0f,  0.0f, 2.0f),1696.800f, 0.1f, false);
			// The sweep object is moved relative to the main camera by (0, 0, -50).
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward* - 50.0f);
			
			yield return new WaitForSeconds(0.15f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"cg060",1.0f,false);
			
			yield return new WaitForSeconds(0.1f);
			
			// Four copies follow Obj2 at 0.05 s intervals along the same path, each tinted with
			// one colour value. Their mixer fades from 128 to 0, with a fourth argument of 30 that
			// the bar fades at the end don't use.
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform,707103, new Vector3(700.0f*angle,-700.0f,2.0f));
			Script_Functions.objSetScale(Obj3, new Vector3(-0.9f*angle, 0.9f, 0.9f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj3, new Vector3(0.0f,  0.0f, 2.0f),1696.800f, 0.1f, false);
			Script_Functions.objSetColor(Obj3,0x80FF8080);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj3,128,0,50,30);
			
			yield return new WaitForSeconds(0.05f);
			
			GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform,707103,new Vector3(700*angle,-700,2));
			Script_Functions.objSetScale(Obj4, new Vector3(-0.9f*angle, 0.9f, 0.9f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj4, new Vector3(0.0f,  0.0f, 2.0f),1696.800f, 0.1f, false);
			Script_Functions.objSetColor(Obj4,0x80FF8080);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj4,128,0,50,30);
			
			yield return new WaitForSeconds(0.05f);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform,707103, new Vector3(700.0f*angle,-700.0f,2.0f));
			Script_Functions.objSetScale(Obj5, new Vector3(-0.9f*angle, 0.9f, 0.9f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj5, new Vector3(0.0f,  0.0f, 2.0f),1696.800f, 0.1f, false);
			Script_Functions.objSetColor(Obj5,0x80FF8080);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj5,128,0,50,30);
			
			yield return new WaitForSeconds(0.05f);
			
			GameObject Obj6 = Script_Functions.objCreateObject(objMehaviour.transform,707103, new Vector3(700.0f*angle,-700.0f,2.0f));
			Script_Functions.objSetScale(Obj6, new Vector3(-0.9f*angle, 0.9f, 0.9f));
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj6, new Vector3(0.0f,  0.0f, 2.0f),1696.800f, 0.1f, false);
			Script_Functions.objSetColor(Obj6,0x80FF8080);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj6,128,0,50,30);
			
			// These two waits hold the centred objects for 0.6 s in total.
			yield return new WaitForSeconds(0.2f);
			
			yield return new WaitForSeconds(0.4f);
			// The objects leave toward x = -700 × angle, the side opposite to where they entered.
			// They go in the same order they arrived, 0.05 s apart, at speed 1400.
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj2, new Vector3(700.0f*-angle, 0.0f, 2.0f),1400.000f, 0.1f, false);
			yield return new WaitForSeconds(0.05f);
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj3, new Vector3(700.0f*-angle, 0.0f, 2.0f),1400.000f, 0.1f, false);
			yield return new WaitForSeconds(0.05f);
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj4, new Vector3(700.0f*-angle, 0.0f, 2.0f),1400.000f, 0.1f, false);
			yield return new WaitForSeconds(0.05f);
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj5, new Vector3(700.0f*-angle, 0.0f, 2.0f),1400.000f, 0.1f, false);
			yield return new WaitForSeconds(0.05f);
			Script_Functions.objSetMoveTo(Attacker, Defender, Obj6, new Vector3(700.0f*-angle, 0.0f, 2.0f),1400.000f, 0.1f, false);
			
			// Only the two bars and Obj2 are faded here, since Obj3 to Obj6 already have their own
			// fades. From start to this point takes 1.7 s.
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj0,255,0,30,0);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,30,0);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,255,0,50,0);
		}
		#endregion	
		#endregion
	}
}
