/*
 * Coroutines of the partial SkillScript class that stage the visuals and sounds of skills 40001 to
 * 40005. Each step is timed by WaitForSeconds yields, so they only advance when run as Unity
 * coroutines. Every effect object is created under objMehaviour's transform, while Attacker and
 * Defender supply the positions, animations and views being driven. The SkillCast methods end at
 * once. The SkillMagic methods play split attack clips on the attacker, spawn effects relative to
 * it, add a sword slash trail, detach it and return the attacker to idle. The SkillHit methods
 * spawn a jittered hit effect at the defender's hurt tag, parent it to the defender and flash it.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// 波紋直劈
		/// </summary>
		protected IEnumerator SkillHit40001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex) 
		{
			// Plays a hit spark on the defender, then, unless blocked below, bounces the defender
			// up twice and puts it back on the ground; the waits total 0.8 + 0.16 = 0.96 seconds.
			// The empty Obj made here is used only as the object whose life is set to 0 at the
			// end.
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			// 隨機亂數
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			// Position starts at zero and is filled by objGetTagPosition through ref; avatars and
			// other NPCs use different tag index enums for the hurt point, chosen by
			// Defender.type.
			Vector3 Position = Vector3.zero; 
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			// Effect 700310 is placed at the hurt point plus the jitter; for example, a tag at (1,
			// 2, 0) with jitter (0.1, -0.2) gives (1.1, 1.8, 0).
			GameObject Obj1 = Script_Functions.objCreateObject (objMehaviour.transform,
										700310,
										Position+
										new Vector3(ranfireX, ranfireY, 0));
					
			Script_Functions.objPlaySoundEffect (Obj1, "hit001", 1f, false);
			// Passes the main camera object and an offset of Vector3.back*5, that is (0, 0, -5);
			// the hits for 40002 and 40003 pass 15 here and the hit for 40004 passes 4.
			Script_Functions.objTranslateTo		 (Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f,   1, 0.2f,   0);	
			Script_Functions.objAddChild     (Obj1, Defender.NPCObjectView.gameObject, 3);
			
			
			// t sets the timing and s the height of the first bounce: with t = 0.4 the call gets
			// 4t = 1.6, 0.6 and 2t = 0.8, the target is 3 units above the defender's position, and
			// the following wait is 2t = 0.8 seconds.
			float t = 0.4f;
			float s = 3f;
			
			
			// A missing EffectAttributes component counts as zero acceleration; a non-zero
			// m_MoveAcc skips both bounces and the final ground reset below.
			EffectAttributes attribute = Defender.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
			Vector3 m_ActionSHMAcc = attribute == null? Vector3.zero : attribute.m_ActionDatas.m_MoveAcc;
			
			// The bounce also needs RESIST_BUMP to be zero or less; a defender with no MonsterData
			// or no Attr is treated as not resisting and is bounced.
			if(m_ActionSHMAcc == Vector3.zero)
				if(Defender.MonsterData == null ||  Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get((uint)_ATTRIBDATA_.Index.RESIST_BUMP) <= 0)
					Script_Functions.objSetMoveToSHM (Attacker, Defender, Defender.NPCObjectView.gameObject,
													Defender.GetPosition()+new Vector3(0,s,0),
													4f*t, 0.6f, 2f*t);
	
			// The wait equals the 2t passed as the last argument, so the second bounce starts only
			// after that window has elapsed.
			yield return new WaitForSeconds(2f*t);
			
			// The second bounce is smaller: t = 0.08 gives 0.32, 0.6 and 0.16, with the target 0.3
			// units above the defender, then a 0.16 second wait.
			t = 0.08f;
			s = 0.3f;
			
			// The resistance check is evaluated again here rather than reused, so it reads the
			// attribute as it stands at this moment.
			if(m_ActionSHMAcc == Vector3.zero)
				if(Defender.MonsterData == null ||  Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get((uint)_ATTRIBDATA_.Index.RESIST_BUMP) <= 0)
					Script_Functions.objSetMoveToSHM (Attacker, Defender, Defender.NPCObjectView.gameObject,
													Defender.GetPosition()+new Vector3(0,s,0),
													4f*t, 0.6f, 2f*t);
			
			yield return new WaitForSeconds(2f*t);
			
			// Unlike the bounces, this reset depends only on m_ActionSHMAcc: the defender's
			// behaviour is cleared and its y set to 0, keeping x and z, even when RESIST_BUMP
			// skipped the bounces.
			if(m_ActionSHMAcc == Vector3.zero)
			{
				Script_Functions.objClearBeHaviour (Defender.NPCObjectView.gameObject);
				Script_Functions.objSetPos (Defender.NPCObjectView.gameObject,  new Vector3(Defender.GetPosition().x,  0, Defender.GetPosition().z), true);
			}
					
			// Ends the empty helper object created at the start; the spark Obj1 is not given a
			// life here.
			Script_Functions.objSetLife		 (Obj, 0); 			// 設定存活時間
			yield break;	
		}
		
		// -----------------------------------------------------
		// 火球術（發射前置動作)
		// -----------------------------------------------------
		protected IEnumerator SkillCast40002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate,  _MAGICDATA_ pMagicData)
		{
			// Nothing runs before the fireball launch; the coroutine completes on its first step.
			yield break;
		}
		
		// -----------------------------------------------------
		// 火球術（發射）
		// -----------------------------------------------------
		protected IEnumerator SkillMagic40002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate ,  _MAGICDATA_ pMagicData)
		{
			// 取得勇者面向
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx is 1 when the attacker's angle is exactly 90 and -1 for any other value; it
			// mirrors x offsets and x scales to the facing side.
			float angleEx = 1F;
			if (Angle == 90)
				angleEx *= 1;
			else
				angleEx *= -1;
			
            // Obj's life is set to 180 here and not changed again in this method, whereas the
            // 40003 and 40004 launches set their Obj to 0 at the end.
            GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife		 (Obj, 180); 			// 設定存活時間
			// Frames 13 to 19 of at001 become clip at001_1, which is held with ClampForever until
			// the next clip is set.
			Script_Functions.objAddClipAnim	 (Attacker, "at001", "at001_1",  13, 19, false) ;
			Script_Functions.objSetAnimation		 (Attacker, "at001_1", WrapMode.ClampForever, 0.200F);
			yield return new WaitForSeconds (0.1F);
			
			// Effect 701318 is placed at the attacker's origin, scaled to 2, then given a mixer
			// fade with 255, 0, 40 and 10.
			GameObject Obj4 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701318,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0,0,0),false);
			Script_Functions.objSetScale		(Obj4, new Vector3(2f,2f,2f));
			Script_Functions.objSetMixerFadeOut  (objMehaviour,Obj4, 255, 0, 40, 10);
			yield return new WaitForSeconds(0.1F);
			
			// Effect 701317 sits 0.9 units to the facing side and 3.5 units below the attacker;
			// for example, angleEx = -1 gives (-0.9, -3.5, -1).
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701317,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(angleEx*0.9F,-3.5F,-1),false);
			Script_Functions.objSetScaleFade     (objMehaviour, 
													Obj3,
													new Vector3(1,1,1),
													new Vector3(1.3F,1.3F,1.3F), 
													5, 0);
			
			// This runs after the scale fade is set up; an x scale of angleEx mirrors the effect
			// for attackers not at angle 90.
			Script_Functions.objSetScale		(Obj3, new Vector3(angleEx*1,1,1));
			Script_Functions.objTranslateTo		(Obj3, Camera.mainCamera.gameObject, Vector3.back*5);
			
			yield return new WaitForSeconds(0.3F);
			// The single-argument objAddClipAnim call on at001 comes before frames 20 to 26 are
			// cut into at001_2, which then plays at animation speed 10.
			Script_Functions.objAddClipAnim	 (Attacker, "at001") ;
			Script_Functions.objAddClipAnim	 (Attacker, "at001", "at001_2",  20, 26, false) ;
			Script_Functions.objSetAnimation		 (Attacker, "at001_2", WrapMode.ClampForever, 0.1F);
			Script_Functions.objSetAnimaSpeed	 (Attacker.NPCObjectView.gameObject,10);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "swd025", 1f, false);
			// The slash material comes from LoadSlashMaterial with 790030 and the string 790031;
			// the 40003 and 40004 launches pass 790035 and 790038. The trail is attached at the
			// right-hand tag of the PC tag index set.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790031");
			GameObject TempObj01         = Script_Functions.objAddSwordSlash ( Attacker, 
															MODELTAGINDEX_PC.TAGRHAND, 
															1.3F,       
															1.3F,
															1.2F,  
															true,
															0,
															useMaterial, 
															Vector3.forward);
			
			// The trail gets a life of 30 and is also detached after the final 0.8 second wait.
			Script_Functions.objSetLife         (TempObj01, 30);
			
			yield return new WaitForSeconds(0.05F);
			// At angle 90, angleEx1 = -1 and j = 1; otherwise angleEx1 = 1 and j = -1. So angleEx1
			// has the opposite sign to angleEx, and j has the same sign as angleEx.
			float j;
			float angleEx1 = -1f;
			if (Angle == 90) {
				angleEx1 *= 1;
				j =  1f;
			} else {
				angleEx1 *= -1;
				j = -1f;
				
			}
			// Three projectiles, for i = 0, 1 and 2, each step one unit further out: at angle 90
			// the x offsets are -1, -2 and -3, otherwise 1, 2 and 3. Each is scaled 3.2 with the x
			// sign of angleEx1.
			for (float i=0; i < 3; i++) {
				GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701316,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(angleEx1-i*j,0,-0.6F),false);
				
				
				Script_Functions.objSetScale	    (Obj1, new Vector3(3.2F*angleEx1,3.2F,3.2F));
				Script_Functions.objSetAnimaSpeed   (Obj1,40);
				Script_Functions.objTranslateTo		(Obj1, Camera.mainCamera.gameObject, Vector3.back*5);
				Script_Functions.objPlaySoundEffect (Obj1, "sht008", 1f, false);
				// The ice001 sound plays on the same projectile 0.1 seconds after its sht008
				// sound, just before the next projectile is spawned.
				yield return new WaitForSeconds(0.1f);
				Script_Functions.objPlaySoundEffect (Obj1, "ice001", 1f, false);
			}
			// With the earlier waits, the launch lasts 0.1 + 0.1 + 0.3 + 0.05 + 0.3 + 0.8 = 1.65
			// seconds before the trail is detached and the attacker returns to a looping idle.
			yield return new WaitForSeconds(0.8F);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1F);
		}
		
		// -----------------------------------------------------
		// 火球術（打中爆炸)
		// -----------------------------------------------------
		protected IEnumerator SkillHit40002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  _MAGICDATA_ pMagicData, int hitIndex) 
		{
			// 隨機亂數
			float ranfireX = Random.Range(-0.3f, 0.3f);
			// This is the same hit spark as the start of SkillHit40001 but with a camera offset of
			// 15 instead of 5 and no bounce, so it finishes in one step.
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero; 
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			GameObject Obj1 = Script_Functions.objCreateObject		 (objMehaviour.transform,
										700310,
										Position+
										new Vector3(ranfireX, ranfireY, 0));
					
			Script_Functions.objPlaySoundEffect (Obj1, "hit001", 1f, false);
			Script_Functions.objTranslateTo		 (Obj1, Camera.mainCamera.gameObject, Vector3.back*15);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f,   1, 0.2f,   0);	
			
			Script_Functions.objAddChild     (Obj1, Defender.NPCObjectView.gameObject, 3);
			
			yield break;	
		}
		
		// -----------------------------------------------------
		// 冰斬術（發射前置動作)
		// -----------------------------------------------------
		protected IEnumerator SkillCast40003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate,  _MAGICDATA_ pMagicData)
		{
			// Nothing runs before the ice slash launch; the coroutine completes on its first step.
			yield break;
		}
		
		// -----------------------------------------------------
		// 冰斬術（發射）
		// -----------------------------------------------------
		protected IEnumerator SkillMagic40003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate,  _MAGICDATA_ pMagicData)
		{
			// 取得勇者面向
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1F;
			if (Angle == 90)
				angleEx *= 1;
			else
				angleEx *= -1;
			
            // Obj exists only for this launch and gets a life of 0 at the end, after 0.2 + 0.3 +
            // 0.1 + 0.8 = 1.4 seconds.
            GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			// Frames 0 to 4 of at002 form the wind-up, held with ClampForever while effect 701311
			// plays on the attacker at animation speed 100.
			Script_Functions.objAddClipAnim	 (Attacker, "at002", "at002_1",  0, 4, false) ;
			Script_Functions.objSetAnimation		 (Attacker, "at002_1", WrapMode.ClampForever, 0.200F);
			
			GameObject Obj20 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701311,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0,0,0),false);
			Script_Functions.objSetAnimaSpeed   (Obj20,100);
			Script_Functions.objSetScale		(Obj20, new Vector3(2,2,2));
			// The scale fade starts from the same (2, 2, 2) set just above and goes to (2.5, 4,
			// 5), with 10 and 25 as its last two arguments.
			Script_Functions.objSetScaleFade     (objMehaviour, 
												  Obj20,
												  new Vector3(2,2,2),
												  new Vector3(2.5F,4F,5F), 
												  10, 25);
			
			yield return new WaitForSeconds (0.2F);
			
			// Effect 701310 sits 0.7 units to the facing side and 1.5 units below the attacker;
			// its x scale of angleEx*2 mirrors it.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701310,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(angleEx*0.7F,-1.5F,-1),false);
			Script_Functions.objSetScale		(Obj2, new Vector3(angleEx*2,2,2));
			Script_Functions.objTranslateTo		(Obj2, Camera.mainCamera.gameObject, Vector3.back*50);
			
			yield return new WaitForSeconds(0.3F);
			
			// The animation speed is reset before at002_2, frames 5 to 15, plays.
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objAddClipAnim	 (Attacker, "at002", "at002_2",  5, 15, false) ;
			Script_Functions.objSetAnimation		 (Attacker, "at002_2", WrapMode.ClampForever, 0.200F);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "swd025", 1f, false);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790035");
			GameObject TempObj01         = Script_Functions.objAddSwordSlash ( Attacker, 
															MODELTAGINDEX_PC.TAGRHAND, 
															1F,       
															1.0F,
															0.8F,  
															true,
															0,
															useMaterial, 
															Vector3.forward);
			
			
			yield return new WaitForSeconds(0.100F);
			
			
			// Two copies of effect 704003 share the offset (0, 0.5, -1.3) and the same scale. They
			// differ only in camera offset, forward 5 against back 4, and in animation speed, 30
			// against 50.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   704003,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0,0.5F,-1.3F),false);
			Script_Functions.objTranslateTo		(Obj1, Camera.mainCamera.gameObject, Vector3.forward*5);
			
			Script_Functions.objSetScale		(Obj1, new Vector3(2.5F,3F,3F));
			Script_Functions.objSetAnimaSpeed   (Obj1,30);
			
			GameObject Obj11 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   704003,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0,0.5F,-1.3F),false);
			Script_Functions.objTranslateTo		(Obj11, Camera.mainCamera.gameObject, Vector3.back*4);
			
			Script_Functions.objSetScale		(Obj11, new Vector3(2.5F,3F,3F));
			Script_Functions.objSetAnimaSpeed   (Obj11,50);
			
			Script_Functions.objPlaySoundEffect (Obj11, "fire005", 1f, false);
			yield return new WaitForSeconds(0.8F);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetLife		 (Obj, 0); 	
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2F);
		}
		
		// -----------------------------------------------------
		// 冰斬術（打中爆炸)
		// -----------------------------------------------------
		protected IEnumerator SkillHit40003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  _MAGICDATA_ pMagicData, int hitIndex) 
		{
			// 隨機亂數
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero; 
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			GameObject Obj1 = Script_Functions.objCreateObject		 (objMehaviour.transform,
										700310,
										Position+
										new Vector3(ranfireX, ranfireY, 0));
					
			Script_Functions.objPlaySoundEffect (Obj1, "hit001", 1f, false);
			Script_Functions.objTranslateTo		 (Obj1, Camera.mainCamera.gameObject, Vector3.back*15);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f,   1, 0.2f,   0);		
			Script_Functions.objAddChild     (Obj1, Defender.NPCObjectView.gameObject, 3);
			
			yield break;	
		}
		
		// -----------------------------------------------------
		// 魔術召喚“風斬術”（發射前置動作)
		// -----------------------------------------------------
		protected IEnumerator SkillCast40004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate,  _MAGICDATA_ pMagicData)
		{
			// Nothing runs before the wind slash launch; the coroutine completes on its first
			// step.
			yield break;
		}
		// -----------------------------------------------------
		// 魔術召喚“風斬術”（發射）
		// -----------------------------------------------------
		protected IEnumerator SkillMagic40004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate,  _MAGICDATA_ pMagicData)
		{
			// 取得勇者面向
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1F;
			if (Angle == 90)
				angleEx *= 1;
			else
				angleEx *= -1;
			
            // Obj gets a life of 0 at the end, after 0.2 + 0.3 + 0.05 + 0.2 + 0.8 = 1.55 seconds;
            // the wind-up clip at002_1 is the same one the 40003 launch uses.
            GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objAddClipAnim	 (Attacker, "at002", "at002_1",  0, 4, false) ;
			Script_Functions.objSetAnimation		 (Attacker, "at002_1", WrapMode.ClampForever, 0.200F);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701314,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0,0,0),false);
			// The mixer fade runs from 255 to 0 with 40 and 20, where the 40002 launch passes 10
			// as the last value.
			Script_Functions.objSetMixerFadeOut  (objMehaviour,Obj2, 255, 0, 40, 20);
			
			yield return new WaitForSeconds (0.2F);
			
			// Effect 701315 uses the same facing-mirrored offset as 701310 in the 40003 launch.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701315,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(angleEx*0.7F,-1.5F,-1),false);
			// The scale and camera offset are applied to the effect created just above.
			Script_Functions.objSetScale		(Obj3, new Vector3(angleEx*2,2,2));
			Script_Functions.objTranslateTo		(Obj3, Camera.mainCamera.gameObject, Vector3.back*50);
			
			yield return new WaitForSeconds(0.3F);
			
			Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
			Script_Functions.objAddClipAnim	 (Attacker, "at002", "at002_2",  5, 15, false) ;
			Script_Functions.objSetAnimation		 (Attacker, "at002_2", WrapMode.ClampForever, 0.200F);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "swd025", 1f, false);
			// The material string 790038 is the only thing that sets this trail apart from the
			// 40003 trail; the length and width arguments are the same.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790038");
			GameObject TempObj01         = Script_Functions.objAddSwordSlash ( Attacker, 
															MODELTAGINDEX_PC.TAGRHAND, 
															1F,       
															1.0F,
															0.8F,  
															true,
															0,
															useMaterial, 
															Vector3.forward);
			
			yield return new WaitForSeconds(0.050F);
			
			// Two copies of 701313 are made: the first at (0.2, -0.2, -2.3), scaled (5, 7, 7),
			// with the th002 sound. The second follows 0.2 seconds later at (0.2, -1, -1), scaled
			// (3, 5, 5), with no sound. Neither offset uses angleEx, so neither is mirrored.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701313,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0.2F,-0.2F,-2.3F),false);
			Script_Functions.objTranslateTo		(Obj1, Camera.mainCamera.gameObject, Vector3.forward*5);
			
			Script_Functions.objSetScale		(Obj1, new Vector3(5F,7F,7F));
			Script_Functions.objSetAnimaSpeed   (Obj1,39);
			Script_Functions.objPlaySoundEffect (Obj1, "th002", 1, false);
			yield return new WaitForSeconds(0.2F);
			GameObject Obj11 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
												   701313,
												   Attacker.NPCObjectView.gameObject,
												   new Vector3(0.2F,-1.0F,-1F),false);
			Script_Functions.objTranslateTo		(Obj11, Camera.mainCamera.gameObject, Vector3.back*4);
			
			Script_Functions.objSetScale		(Obj11, new Vector3(3F,5F,5F));
			Script_Functions.objSetAnimaSpeed   (Obj11,40);
			yield return new WaitForSeconds(0.8F);
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetLife		 (Obj, 0); 	
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2F);
		}
		
		// -----------------------------------------------------
		// 魔術召喚“風斬術”（打中爆炸)
		// -----------------------------------------------------
		protected IEnumerator SkillHit40004(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  _MAGICDATA_ pMagicData, int hitIndex) 
		{
			// 隨機亂數
			float ranfireX = Random.Range(-0.3f, 0.3f);
			float ranfireY = Random.Range(-0.3f, 0.3f);
			
			Vector3 Position = Vector3.zero; 
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			
			// This hit uses effect 700431 scaled 1.5, with its life of 50 set here, instead of the
			// 700310 spark used by the other hits.
			GameObject Obj1             = Script_Functions.objCreateObject		 (objMehaviour.transform, 
								  						    700431,
										  			        Position+
										  			        new Vector3(ranfireX, ranfireY, 0));
			
			Script_Functions.objSetScale		 (Obj1, new Vector3(1.5F,1.5F,1.5F));	
			Script_Functions.objSetLife		 (Obj1, 50); 			// 設定存活時間
			Script_Functions.objTranslateTo		 (Obj1, Camera.mainCamera.gameObject, Vector3.back*4);
			Script_Functions.objAddChild         (Obj1, Defender.NPCObjectView.gameObject, 3);
			// Six flashes are started 0.1 seconds apart in two identical rounds: white at -0.5,
			// white at 3 and cyan at 3. The coroutine ends right after the last flash starts, 0.5
			// seconds in.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f,   1, 0.100f,   0);
			yield return new WaitForSeconds(0.100f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f,   1, 0.100f,   0);	
			yield return new WaitForSeconds(0.100f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f,   1, 0.100f,    0);
			yield return new WaitForSeconds(0.100f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, -0.5f,   1, 0.100f,   0);
			yield return new WaitForSeconds(0.100f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f,   1, 0.100f,    0);	
			yield return new WaitForSeconds(0.100f);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.cyan, 3f,   1, 0.100f,   0);	
			yield break;
		}
		
		// -----------------------------------------------------
		// 無限雙龍擊（發射前置動作)
		// -----------------------------------------------------
		protected IEnumerator SkillCast40005(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,  Vector3 hitPosition, float fAnimRate,  _MAGICDATA_ pMagicData)
		{
			// The 40005 cast does nothing and completes on its first step.
			yield break;
		}
	}
}
