/*
 * Coroutines that stage the effects, sounds and attacker animation for skills 40020 to 40023. For
 * 40021 to 40023 each skill has an empty cast routine, a magic routine and a hit routine; 40020
 * has a hit routine alone. A magic routine reads the attacker's facing into a sign, angleEx, that
 * mirrors horizontal offsets and scales. It then plays two clips cut from "at001", spawns effect
 * objects between timed waits, and at the end restores the idle loop and sets the life of an empty
 * holder object to zero. A hit routine finds the defender's hurt tag position and spawns impact
 * effects and colour flashes there.
 */
namespace Effect.Function
{
	using UnityEngine;
	using System.Collections;

	public partial class SkillScript
	{
		protected IEnumerator SkillHit40020(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex){
			// The facing test here only feeds angleEx, which none of the spawn calls below read;
			// every effect in this routine uses unmirrored offsets and scales.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = -1f;
			if(Angle == 90f){
				angleEx*=1;
			}else{
				angleEx*=-1;
			}

			// This returns before anything is spawned, so a hit that lands after the attacker has
			// died shows no impact effect, flash or sound.
			if(Attacker.IsDead()){yield break;}

			// The jitter is drawn once and added to all five objects. The whole cluster therefore
			// shifts as one by up to half a unit on X and Y, and the effects keep their positions
			// relative to each other.
			float ranfireX = UnityEngine.Random.Range(-0.5f,0.5f);
			float ranfireY = UnityEngine.Random.Range(-0.5f,0.5f);
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs index their hurt tag through separate tables, so the tag
			// constant has to match the defender's type. objGetTagPosition fills Position by
			// reference, and Position starts at Vector3.zero.
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			// Every object is positioned relative to the camera through objTranslateTo, by back 5,
			// back 3, back 1, back 1 and forward 2. These offsets set their depth order. Obj3 and
			// Obj4 are the same effect with X scale -1 and 1, so they form a mirrored pair.
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 700020, Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,2f ,1 ,0.2f ,0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit000");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject ,Vector3.back*5);
			GameObject Obj2 = Script_Functions.objCreateObject (objMehaviour.transform, 704018, Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objSetScale(Obj2,new Vector3(2f,2f,2f));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject ,Vector3.back*3);
			GameObject Obj3 = Script_Functions.objCreateObject (objMehaviour.transform, 704019, Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objSetScale(Obj3,new Vector3(-1f,1f,1f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject ,Vector3.back*1);
			GameObject Obj4 = Script_Functions.objCreateObject (objMehaviour.transform, 704019, Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objSetScale(Obj4,new Vector3(1f,1f,1f));
			Script_Functions.objTranslateTo(Obj4,Camera.mainCamera.gameObject ,Vector3.back*1);
			GameObject Obj5 = Script_Functions.objCreateObject (objMehaviour.transform, 704018, Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objSetScale(Obj5,new Vector3(2f,2f,2f));
			Script_Functions.objTranslateTo(Obj5,Camera.mainCamera.gameObject ,Vector3.forward*2);
			Script_Functions.objSetShader(Obj5,"FY/Substract");
			yield break;
		}
		/// <summary>
		/// Skill 40021 does nothing at cast time; the visible work starts in SkillMagic40021.
		/// </summary>
		protected IEnumerator SkillCast40021(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData){
			yield break;
		}
		protected IEnumerator SkillMagic40021(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData){
			// angleEx is 1 only when the angle equals exactly 90, and -1 for any other value. For
			// example, with angle 90, Obj3 sits 0.2 to the left of the attacker with X scale -1.8.
			// With any other angle it sits 0.2 to the right with X scale 1.8.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if(Angle == 90f){
				angleEx*=1;
			}else{
				angleEx*=-1;
			}

			// Obj is an empty holder that has no visuals. Its life is set to 0 at the end, but
			// only when the attacker survives to that point.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// The clip "at001_1" is cut from range 0 to 6 of "at001" and must be added before it
			// can be played by name. Later, "at001_2" takes range 7 to 16, so the two phases split
			// one source animation.
			Script_Functions.objSetAnimation(Attacker ,"at001"  ,WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker ,"at001" ,"at001_1" ,0  ,6 ,false);
			Script_Functions.objSetAnimation(Attacker ,"at001_1"  ,WrapMode.ClampForever);
			yield return new WaitForSeconds(0.1f);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*0f,0f,0f) ,false);
			Script_Functions.objSetScale(Obj1 ,new Vector3(angleEx*3f,3f ,3f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject ,Vector3.forward*5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1,255,0,20,40);
			Script_Functions.objSetAnimaSpeed(Obj1 ,15);
			Script_Functions.objPlaySoundEffect(Obj1,"cg044");

			// Obj2 spawns on the defender, grows from scale 1 to 1.5 and rotates relative to the
			// attacker. It is also the anchor for Obj4, Obj12, Obj5 and Obj6, which are placed
			// relative to wherever Obj2 is when each one is created.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700420, Defender.NPCObjectView.gameObject ,new Vector3(0,0f,0) ,false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2 ,new Vector3(1f,1f,1f) ,new Vector3(1.5f,1.5f ,1.5f) ,15 ,0);
			Script_Functions.objRotationWith(Attacker ,Defender ,Obj2 ,new Vector3(0,1f,0) ,0.02f ,360 ,false);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2,255,0,10,40);
			Script_Functions.objSetAnimaSpeed(Obj2 ,10);

			// The routine waits 0.1, 0.6, 0.2 and 0.5 seconds, about 1.4 seconds in total before
			// idle is restored. Shortening these waits changes when the second animation phase and
			// the later bursts start.
			yield return new WaitForSeconds(0.6f);
			Script_Functions.objAddClipAnim(Attacker ,"at001" ,"at001_2" ,7  ,16 ,false);
			// The extra 0f argument, which the first phase call does not pass, is the only
			// difference from how "at001_1" is started.
			Script_Functions.objSetAnimation(Attacker ,"at001_2"  ,WrapMode.ClampForever ,0f);
			// The ground effect uses the same recipe in 40021, 40022 and 40023: offset (-0.2,
			// -1.4) and X scale -1.8, both mirrored by angleEx.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701326, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*-0.2f,-1.4f,0f) ,false);
			Script_Functions.objSetScale(Obj3 ,new Vector3(angleEx*-1.8f,1.8f ,1.8f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject ,Vector3.back*3);
			GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701328, Obj2 ,new Vector3(0,-2.9f,0) ,false);
			Script_Functions.objSetScale(Obj4 ,new Vector3(1.4f,3.5f ,3.5f));
			Script_Functions.objTranslateTo(Obj4,Camera.mainCamera.gameObject ,Vector3.back*4);
			Script_Functions.objSetAnimaSpeed(Obj4 ,25);
			GameObject Obj12 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700518, Obj2 ,new Vector3(0f,0f,0) ,false);
			Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject ,Vector3.back*5f);
			Script_Functions.objSetScale(Obj12 ,new Vector3(0.5f,0.65f ,0.65f));
			Script_Functions.objSetAnimaSpeed(Obj12 ,25);
			GameObject Obj5 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701327, Obj2 ,new Vector3(0,-2f,0) ,false);
			Script_Functions.objSetScale(Obj5 ,new Vector3(1.8f,2.6f ,2.6f));
			Script_Functions.objTranslateTo(Obj5,Camera.mainCamera.gameObject ,Vector3.back*6);
			Script_Functions.objPlaySoundEffect(Obj3,"sht006");
			Script_Functions.objPlaySoundEffect(Obj3,"cg011");

			yield return new WaitForSeconds(0.2f);
			// Obj6 is offset by -1 on Z from Obj2 and pushed back 7 from the camera. Back 7 is the
			// largest camera offset in this routine.
			GameObject Obj6 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701329, Obj2 ,new Vector3(0,0f,-1) ,false);
			Script_Functions.objSetScale(Obj6 ,new Vector3(2f,2f ,2f));
			Script_Functions.objTranslateTo(Obj6,Camera.mainCamera.gameObject ,Vector3.back*7);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj6,255,0,30,40);

			yield return new WaitForSeconds(0.5f);
			// If the attacker died during the waits, the routine exits here. It then neither
			// restores the idle loop nor sets the holder's life to 0.
			if(Attacker.IsDead()){yield break;}
			Script_Functions.objSetAnimation(Attacker ,Solleren.Characters.PLAY_ANIME.IDLE  ,WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}
		protected IEnumerator SkillHit40021(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex){
			// This jitter of ±0.3 is smaller than the ±0.5 used by SkillHit40020. It is drawn once
			// for the single impact object.
			float ranfireX = UnityEngine.Random.Range(-0.3f ,0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f,0.3f);
			Vector3 Position = Vector3.zero;
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform, 700017, Position+new Vector3(ranfireX,ranfireY,0f));
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,2f ,1 ,0.2f ,0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit002");
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject ,Vector3.back*8);
			// The impact is attached to the defender's view object through objAddChild. Unlike
			// SkillHit40020, this routine has no attacker-death check, so it runs even if the
			// attacker has died.
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject ,3);
			yield break;
		}
		protected IEnumerator SkillCast40022(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData){
			yield break;
		}

		/// <summary>
		/// Obj is re-checked on every pass. Unity's overloaded null test also treats a destroyed
		/// object as null, so the trail stops once the tracked object is gone.
		/// </summary>
		protected IEnumerator Blin40022(SkillShell objMehaviour ,GameObject Obj ,float deltatime){
			float lasttime = GData.gameMainTotalTime;
			while(Obj!=null){
				// lasttime advances by exactly deltatime instead of jumping to the current time.
				// After a spawn the loop runs again without yielding. After a stall it therefore
				// catches up in one frame: with deltatime 0.1, a 0.35 second gap produces three
				// spawns. The loop only reaches a yield when deltatime is positive.
				if(GData.gameMainTotalTime < lasttime+deltatime){
					yield return null;continue;
				}
				lasttime += deltatime;
				// Each copy of effect 701303 is placed at the tracked object's position at that
				// moment and scaled to 2.3. This leaves a trail of stationary copies behind the
				// moving projectile.
				GameObject Obj5 = Script_Functions.objCreateObject (objMehaviour.transform, 701303, Obj.transform.position);
				Script_Functions.objSetScale(Obj5,new Vector3(2.3f,2.3f,2.3f));
				Script_Functions.objTranslateTo(Obj5,Camera.mainCamera.gameObject ,Vector3.back*5);
			}
			yield break;
		}

		protected IEnumerator SkillMagic40022(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData){
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if(Angle == 90f){
				angleEx*=1;
			}else{
				angleEx*=-1;
			}

			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetAnimation(Attacker ,"at001"  ,WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker ,"at001" ,"at001_1" ,0  ,6 ,false);
			Script_Functions.objSetAnimation(Attacker ,"at001_1"  ,WrapMode.ClampForever);
			yield return new WaitForSeconds(0.1f);
			// Obj1 is tinted with a purple colour and played at animation speed 20. Apart from
			// that, it mirrors the charge-up step of SkillMagic40021 with different effect IDs.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701339, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*0f,0f,0f) ,false);
			Script_Functions.objSetScale(Obj1 ,new Vector3(angleEx*2.8f,2.8f ,2.8f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject ,Vector3.forward*5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1,255,0,20,40);
			Script_Functions.objSetColor(Obj1 ,new Color(0.501f ,0 ,0.501f));
			Script_Functions.objSetAnimaSpeed(Obj1 ,20);
			Script_Functions.objPlaySoundEffect(Obj1,"cg044");

			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701338, Defender.NPCObjectView.gameObject ,new Vector3(0,0f,0) ,false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2 ,new Vector3(1f,1f,1f) ,new Vector3(1.5f,1.5f ,1.5f) ,15 ,0);
			Script_Functions.objRotationWith(Attacker ,Defender ,Obj2 ,new Vector3(0,1f,0) ,0.02f ,360 ,false);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2,255,0,10,40);
			Script_Functions.objSetAnimaSpeed(Obj2 ,10);
			// Unlike 40021, Obj2 is attached to the defender's view object here, and it is not
			// used as an anchor for later effects.
			Script_Functions.objAddChild(Obj2,Defender.NPCObjectView.gameObject ,3);
			yield return new WaitForSeconds(0.5f);

			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701326, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*-0.2f,-1.4f,0f) ,false);
			Script_Functions.objSetScale(Obj3 ,new Vector3(angleEx*-1.8f,1.8f ,1.8f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject ,Vector3.back*3);
			yield return new WaitForSeconds(0.1f);

			Script_Functions.objAddClipAnim(Attacker ,"at001" ,"at001_2" ,7  ,16 ,false);
			Script_Functions.objSetAnimation(Attacker ,"at001_2"  ,WrapMode.ClampForever ,0f);
			// Obj4 is the projectile. The trail coroutine is started on objMehaviour, so it runs
			// independently of this routine and ends only when Obj4 becomes null.
			GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*0f,0f,0) ,false);
			Script_Functions.objSetScale(Obj4 ,new Vector3(angleEx*-2.3f,2.3f ,2.3f));
			objMehaviour.StartCoroutine(Blin40022(objMehaviour ,Obj4 ,0.1f));
			GameObject Obj14 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701330, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*0f,-1.5f,0) ,false);
			Script_Functions.objSetScale(Obj14 ,new Vector3(angleEx*2.1f,2.1f ,2.1f));
			Script_Functions.objSetAnimaSpeed(Obj14 ,60);
			Script_Functions.objPlaySoundEffect(Obj4,"bomb006");
			Script_Functions.objPlaySoundEffect(Obj4,"swd029");

			// The speed parameter is divided by 60 before it is passed on. For example, a
			// parameter of 300 gives 5.
			float speed = pMagicData.GetParam_SingleShoot_Speed()/60f;
			// Both projectiles use the NPC hurt tag index whatever the defender's type, while the
			// hit routines pick between PC and NPC. Obj14 follows the same path raised by 0.25 on
			// Y.
			Script_Functions.objSetTraceTo(Attacker ,Defender ,Obj4 ,Defender.prefabobject ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT ,speed ,0.2f ,false ,true ,new Vector3(0f ,0f ,0f));
			Script_Functions.objSetTraceTo(Attacker ,Defender ,Obj14 ,Defender.prefabobject ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT ,speed ,0.2f ,false ,true ,new Vector3(0f ,0.25f ,0f));
			yield return new WaitForSeconds(0.5f);
			// The death check comes after the final 0.5 second wait. Together with the earlier
			// waits, the routine takes about 1.2 seconds before idle is restored.
			if(Attacker.IsDead()){yield break;}
			Script_Functions.objSetAnimation(Attacker ,Solleren.Characters.PLAY_ANIME.IDLE  ,WrapMode.Loop);
			Script_Functions.objSetLife(Obj, 0);
			yield break;
		}
		protected IEnumerator SkillHit40022(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData,int hitIndex){
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if(Angle == 90f){
				angleEx*=1;
			}else{
				angleEx*=-1;
			}

			// Here the holder gets a life of 180 instead of being set to 0 later, because this hit
			// routine does not outlive its spawn step.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj ,180);
			Vector3 Position = Vector3.zero;
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			// Obj1 grows from scale 0.5 to 1 over the scale fade. Obj2's X offset of -0.7 and X
			// scale of -1.5 both flip with angleEx, so the slash turns to match the attacker's
			// facing.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform ,700310 ,Defender.NPCObjectView.gameObject ,new Vector3(0f ,-0.7f ,0f) ,false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj1 ,new Vector3(0.5f,0.5f,0.5f) ,new Vector3(1f,1f ,1f) ,5 ,0);
			Script_Functions.objTranslateTo(Obj1 ,Camera.mainCamera.gameObject ,Vector3.back*5);
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform ,700606 ,Defender.NPCObjectView.gameObject ,new Vector3(angleEx*-0.7f ,-0.9f ,0f) ,false);
			Script_Functions.objTranslateTo(Obj2 ,Camera.mainCamera.gameObject ,Vector3.back*5);
			Script_Functions.objSetScale(Obj2 ,new Vector3(-angleEx*1.5f ,1.5f ,1.5f));
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,2f ,1 ,0.2f ,0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2,255,0,30,0);
			// Both impact effects are attached to the defender's view object after they have been
			// set up.
			Script_Functions.objAddChild(Obj1 ,Defender.NPCObjectView.gameObject ,3);
			Script_Functions.objAddChild(Obj2 ,Defender.NPCObjectView.gameObject ,3);
			yield break;
		}

		protected IEnumerator SkillCast40023(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData){
			yield break;
		}

		protected IEnumerator SkillMagic40023(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,Oblefen.GameData._MAGICDATA_ pMagicData){
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1f;
			if(Angle == 90f){
				angleEx*=1;
			}else{
				angleEx*=-1;
			}

			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetAnimation(Attacker ,"at001"  ,WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker ,"at001" ,"at001_1" ,0  ,6 ,false);
			Script_Functions.objSetAnimation(Attacker ,"at001_1"  ,WrapMode.ClampForever);
			// Unlike 40021 and 40022, the charge sound plays on the attacker itself before the
			// first wait. A second sound, "th007", marks the release.
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"cg054");
			yield return new WaitForSeconds(0.1f);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700426, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*0f,0f,0f) ,false);
			Script_Functions.objSetScale(Obj1 ,new Vector3(angleEx*2.8f,2.8f ,2.8f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject ,Vector3.forward*5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1,255,0,20,40);
			Script_Functions.objSetAnimaSpeed(Obj1 ,20);

			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 700427, Defender.NPCObjectView.gameObject ,new Vector3(0,0f,0) ,false);
			Script_Functions.objSetScaleFade(objMehaviour, Obj2 ,new Vector3(1f,1f,1f) ,new Vector3(1.5f,1.5f ,1.5f) ,15 ,0);
			Script_Functions.objRotationWith(Attacker ,Defender ,Obj2 ,new Vector3(0,1f,0) ,0.02f ,360 ,false);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2,255,0,30,40);
			Script_Functions.objSetAnimaSpeed(Obj2 ,10);
			Script_Functions.objAddChild(Obj2,Defender.NPCObjectView.gameObject ,3);
			yield return new WaitForSeconds(0.5f);

			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701326, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*-0.2f,-1.4f,0f) ,false);
			Script_Functions.objSetScale(Obj3 ,new Vector3(angleEx*-1.8f,1.8f ,1.8f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject ,Vector3.back*3);
			yield return new WaitForSeconds(0.1f);

			Script_Functions.objAddClipAnim(Attacker ,"at001" ,"at001_2" ,7  ,16 ,false);
			Script_Functions.objSetAnimation(Attacker ,"at001_2"  ,WrapMode.ClampForever ,0f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"th007");
			GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform, 701331, Attacker.NPCObjectView.gameObject ,new Vector3(angleEx*0f,-1.5f,0) ,false);
			Script_Functions.objSetScale(Obj4 ,new Vector3(angleEx*-1.2f,1.2f ,1.2f));
			Script_Functions.objSetAnimaSpeed(Obj4 ,5);
			float speed = pMagicData.GetParam_SingleShoot_Speed()/60f;
			// The projectile trace uses a value of 0.01 where 40022 uses 0.2, with the same speed
			// derived from the skill data divided by 60.
			Script_Functions.objSetTraceTo(Attacker ,Defender ,Obj4 ,Defender.prefabobject ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT ,speed ,0.01f ,false ,true ,new Vector3(0f ,0f ,0f));
			yield return new WaitForSeconds(0.5f);
			// "th008" plays on the projectile before the death check, so it is heard even when the
			// routine exits early.
			Script_Functions.objPlaySoundEffect(Obj4,"th008");
			if(Attacker.IsDead()){yield break;}
			Script_Functions.objSetAnimation(Attacker ,Solleren.Characters.PLAY_ANIME.IDLE  ,WrapMode.Loop);
			Script_Functions.objSetLife(Obj,0);
			yield break;
		}
		protected IEnumerator SkillHit40023(SkillShell objMehaviour,Solleren.Characters.NPCCharacter Attacker,Solleren.Characters.NPCCharacter Defender,Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex){
			Vector3 Position = Vector3.zero;
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR){
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
					Script_Functions.objGetTagPosition(ref Position ,Defender ,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			// The impact is placed exactly at the hurt tag position with no jitter. It is given a
			// life of 50, pushed back 4 toward the camera and attached to the defender.
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform ,700431 ,Position);
			Script_Functions.objSetScale(Obj1 ,new Vector3(1.5f ,1.5f ,1.5f));
			Script_Functions.objSetLife(Obj1 ,50);
			Script_Functions.objTranslateTo(Obj1 ,Camera.mainCamera.gameObject ,Vector3.back*4);
			Script_Functions.objAddChild(Obj1 ,Defender.NPCObjectView.gameObject ,3);
			// After the first 0.1 second wait come six flashes, 0.1 seconds apart, in two
			// identical rounds of white at -0.5, white at 3 and cyan at 3. Adding a step shifts
			// every later flash by 0.1 seconds.
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Obj1,"th000");
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,-0.5f ,1 ,0.1f ,0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,3f ,1 ,0.1f ,0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.cyan ,3f ,1 ,0.1f ,0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,-0.5f ,1 ,0.1f ,0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.white ,3f ,1 ,0.1f ,0f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objFlashCos(objMehaviour ,Defender ,Color.cyan ,3f ,1 ,0.1f ,0f);
			yield break;
		}
	}
}
