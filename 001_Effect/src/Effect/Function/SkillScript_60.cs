/*
 * Builds the animation, spawned-object and sound sequences for skills 608 through 705 as Unity
 * coroutines on a partial SkillScript. Each skill is split into Cast, Magic and Hit methods that
 * all receive a SkillShell, whose transform parents every spawned object and whose StartCoroutine
 * runs nested sequences alongside the caller. Facing is read through objGetAngleEx and reduced to
 * a ±1 factor that mirrors x offsets and x scale. Steps are spaced with WaitForSeconds, except
 * Blin610, which polls GData.gameMainTotalTime every frame and launches moving clones until the
 * attacker stops auto-moving. Skills 701 to 704 share one Magic sequence that differs only in the
 * spawned object id.
 */
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
	public partial class SkillScript
	{
		// 608
		protected IEnumerator SkillHit608(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 300);
			
			// Angle is compared exactly with 90, so only that value keeps angleEx at 1; any other
			// reading, even 89.9, gives -1.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;
			if(Angle == 90)
			{
				angleEx *= 1;
			}else{
				angleEx *= -1;
			}
			// Position starts at zero and is filled through ref; avatars use the PC tag index and
			// every other NPC_TYPE uses the NPC index.
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject ObjTemp = Script_Functions.objCreateObject(objMehaviour.transform,700605, Position);
			Script_Functions.objSetScale(ObjTemp, new Vector3(1.5f, 1.5f, 1.5f));
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objPlaySoundEffect(ObjTemp, "cg033", 1);
			Script_Functions.objPlaySoundEffect(ObjTemp, "hit004", 1);
			Script_Functions.objPlaySoundEffect(ObjTemp, "hit013", 1);
			
			// With Angle 90 (angleEx 1) this object sits at x -1 from the defender with scale x
			// -2; any other angle puts it at x +1 with scale x 2.
			GameObject ObjTemp2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700606, Defender.NPCObjectView.gameObject, new Vector3(angleEx * -1,0,-0.3f), false);
			Script_Functions.objTranslateTo(ObjTemp2, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
			Script_Functions.objSetScale(ObjTemp2, new Vector3(- angleEx * 2, 2, 2));
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			
			// ObjTemp5 starts at scale 2.5, is set to 2.5 again after 0.1 s and drops to 2.2 at
			// 0.2 s, with 30 passed as its life.
			GameObject ObjTemp5 = Script_Functions.objCreateObject(objMehaviour.transform,700015, Position);
			Script_Functions.objTranslateTo(ObjTemp5, Camera.mainCamera.gameObject, Vector3.back * 7.0f);	
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(ObjTemp5, 30);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.5f, 2.5f, 2.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.2f, 2.2f, 2.2f));
						
			// The sequence ends one frame after the last scale change, about 0.2 s after it began.
			yield return null;
		}
		
				// 609
		protected IEnumerator SkillCast609(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			// Cast stage of 609 only waits one frame; the visible work is in SkillMagic609 and
			// SkillHit609.
			yield return null;
		}
		protected IEnumerator SkillMagic609(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx starts at -1 here, the opposite of 608 and 610, so Angle 90 gives -1 and the
			// clone's x offset -angleEx * 1.1 becomes +1.1, the same side that Blin610's angle *
			// 1.1 gives for that facing.
			float angleEx = -1;
			if(Angle == 90)
			{
				angleEx *= 1;
			}else{
				angleEx *= -1;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			// Clip w07at00008 is split into frames 0 to 4 now and frames 5 to 8 after the 0.3 s
			// wait, and the parts play one after the other.
			Script_Functions.objSetAnimation(Attacker, "w07at00008", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "w07at00008", "w07at00008_1", 0, 4, false);
			Script_Functions.objSetAnimation(Attacker, "w07at00008_1", WrapMode.ClampForever, 0.1f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht013", 1);
			
			// ObjVBar is created at the origin and used here only as the source for CloneObject
			// below.
			GameObject ObjVBar = Script_Functions.objCreateObject(objMehaviour.transform,614006,Vector3.zero);
			yield return new WaitForSeconds(0.3f);
			
			Script_Functions.objAddClipAnim(Attacker, "w07at00008", "w07at00008_2", 5, 8, false);
			Script_Functions.objSetAnimation(Attacker, "w07at00008_2", WrapMode.ClampForever, 0.1f);
			
			// The clone spawns 0.8 above the attacker, is pointed along the attacker's forward,
			// and is moved along that forward plus 0.08 on z at speed 12 with 10 passed as its
			// life.
			GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, ObjVBar, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(- angleEx * 1.1f,0.8f,0));
			Script_Functions.objSetForwardTo(ObjTemp2, null, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward);
			Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp2, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0f, 0f, 0.08f), 12f, true);
			Script_Functions.objSetLife(ObjTemp2,10);
			
			Script_Functions.objPlaySoundEffect(ObjTemp2, "gsht016", 1);
                        Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0, 0.2f, true, 0x0000FFFF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
			
			// SkillMagic30201 runs as its own coroutine, so this method carries on without waiting
			// for it.
			objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 1, 614003, new Vector3(-0.2f, 0.0f, 0.0f), "gsht003"));
			
			// Object 700604 sits 1.4 below the attacker at x angleEx * 0.5, and its x scale uses
			// the same factor, so both flip together.
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700604, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f ,-1.4f,0), false);
			Script_Functions.objSetScale(ObjTemp, new Vector3(angleEx * 2,2,2));
			
			yield return new WaitForSeconds(0.5f);
			
			// The attacker returns to a looping idle 0.8 s after the sequence started.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);	
		}
		
		/// <summary>
		/// Same shape as SkillHit608 but with object 700608 at scale 2.5, different sounds, and no
		/// facing-dependent object.
		/// </summary>
		protected IEnumerator SkillHit609(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 300);
			
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject ObjTemp = Script_Functions.objCreateObject(objMehaviour.transform,700608, Position);
			Script_Functions.objSetScale(ObjTemp, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objPlaySoundEffect(ObjTemp, "ice008", 1);
			Script_Functions.objPlaySoundEffect(ObjTemp, "hit004", 1);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			
			GameObject ObjTemp5 = Script_Functions.objCreateObject(objMehaviour.transform,700015, Position);
			Script_Functions.objTranslateTo(ObjTemp5, Camera.mainCamera.gameObject, Vector3.back * 7.0f);	
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(ObjTemp5, 30);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.5f, 2.5f, 2.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.2f, 2.2f, 2.2f));
						
			yield return null;
		}
		
				// 610
		protected IEnumerator Blin610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,float fAnimRate ,_MAGICDATA_ pMagicData,float angle)
		{
			// time paces the trail effects in 0.04 s steps and bulletTime paces the
			// SkillMagic30201 launches in random steps of rd; both start at the current game time.
			float time = GData.gameMainTotalTime;
			float bulletTime = GData.gameMainTotalTime;
			float rd = 0.04f;
			
			// pos is sampled 0.4 above the attacker now, and the first effect in the loop uses
			// this starting point.
			Vector3 pos = Attacker.GetPosition() + Vector3.up * 0.4f;
			
			// Waits for auto-move to begin, but for at most 0.2 s of game time; if it never
			// begins, the next loop's condition fails at once and nothing is spawned.
			while( !Attacker.IsAutoMove() && GData.gameMainTotalTime < time+0.2f)
			     yield return null;
			
			// Nothing in this method ends the loop; it runs as long as the attacker auto-moves and
			// m_nAnim is nonzero.
			while(Attacker.IsAutoMove() && Attacker.m_nAnim != 0 )
			{
				// At most one launch per loop pass. Example: bulletTime 0 and rd 0.04 give a
				// launch at 0.04, bulletTime becomes 0.04, and a new rd of 0.07 puts the next
				// launch at 0.11.
				if(GData.gameMainTotalTime >= bulletTime+rd)
				{
					objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, Vector3.zero, fAnimRate, pMagicData, 1, 614003, new Vector3(-0.2f, 0.0f, 0.0f), "gsht003"));
					bulletTime += rd;
					rd = Random.Range(0.01f, 0.1f);
				}
				
				// Only this branch yields; the else branch loops again in the same frame. If a
				// frame arrives 0.1 s after time, two effects are spawned (time advances to +0.04,
				// then +0.08) before 0.1 < 0.12 yields, and the launch check runs on each of those
				// passes.
				if(GData.gameMainTotalTime < time+0.04f)
					yield return null;
				else
			    {
					time += 0.04f;
					
					// The effect is created at pos before pos is refreshed, so each effect uses
					// the position sampled one step earlier; both branches below compute the same
					// position.
					GameObject ObjEffect = Script_Functions.objCreateObject(objMehaviour.transform, 700203, pos);
						
					if(Attacker.NPCObjectView.gameObject.transform.localScale.x < 0)
					{
						pos = Attacker.GetPosition() + Vector3.up * 0.4f;
					}else{
						pos = Attacker.GetPosition() + Vector3.up * 0.4f;
					}
					
					// A positive localScale.x gives scale x 2, while zero or negative gives -2.
					if(Attacker.NPCObjectView.gameObject.transform.localScale.x > 0)
					{
						Script_Functions.objSetScale(ObjEffect, new Vector3(2, 2, 2));	
					}else{
						Script_Functions.objSetScale(ObjEffect, new Vector3(-2, 2, 2));	
					}
					
					Script_Functions.objSetAnimaSpeed(ObjEffect, 30);
					// This effect is moved with Vector3.forward * 5, unlike the Vector3.back
					// offsets used for the other objects in this file.
					Script_Functions.objTranslateTo(ObjEffect, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);		
					
					// A new source object is created every step, and its clone spawns 0.57 up at x
					// angle * 1.1 and moves at speed 15, compared with 12 in SkillMagic609, using
					// a different trail colour value.
					GameObject ObjVBar = Script_Functions.objCreateObject(objMehaviour.transform,614006,Vector3.zero);
					
					GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, ObjVBar, Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angle * 1.1f,0.57f,0));
					Script_Functions.objSetForwardTo(ObjTemp2, null, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward);
					Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp2, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0f, 0f, 0.08f), 15f, true);
					Script_Functions.objSetLife(ObjTemp2,10);
					
					Script_Functions.objPlaySoundEffect(ObjTemp2, "gsht002", 1);
                                        Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0, 0.2f, true, 0xFFFF00FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
				}
			}
		}
		/// <summary>
		/// Cast stage of 610 only waits one frame.
		/// </summary>
		protected IEnumerator SkillCast610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		protected IEnumerator SkillMagic610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			// angleEx is 1 for Angle 90 and -1 otherwise; it is passed on as Blin610's angle.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;
			if(Angle == 90)
			{
				angleEx *= 1;
			}else{
				angleEx *= -1;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w07at00009", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht006", 1);
			
			yield return new WaitForSeconds(0.2f);
			
			// Blin610 starts 0.2 s in and runs on its own, while this method switches the attacker
			// to the looping w07at00010 without waiting.
			objMehaviour.StartCoroutine(Blin610(objMehaviour, Attacker, Defender, fAnimRate, pMagicData, angleEx));
			
			Script_Functions.objSetAnimation(Attacker, "w07at00010", WrapMode.Loop);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht006", 1);
			// ObjEmpty, taken from the attacker's right-hand tag, anchors the three 701608 objects
			// below.
			GameObject ObjEmpty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGRHAND);
			
			// The three objects appear 0.1 s apart at y -0.2, then 0.2, then 0, all at x angleEx *
			// -0.3. With Angle 90 the x scale is -0.8, and the third object uses a scale of 1
			// instead of 0.8.
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, ObjEmpty, new Vector3(angleEx * -0.3f ,-0.2f,0), false);
			Script_Functions.objAddChild(ObjTemp, ObjEmpty, 1);
			Script_Functions.objSetScale(ObjTemp, new Vector3(angleEx * -0.8f,0.8f,0.8f));
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject ObjTemp2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, ObjEmpty, new Vector3(angleEx * -0.3f ,0.2f,0), false);
			Script_Functions.objAddChild(ObjTemp2, ObjEmpty, 1);
			Script_Functions.objSetScale(ObjTemp2, new Vector3(angleEx * -0.8f,0.8f,0.8f));
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject ObjTemp3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, ObjEmpty, new Vector3(angleEx * -0.3f ,0f,0), false);
			Script_Functions.objAddChild(ObjTemp3, ObjEmpty, 1);
			Script_Functions.objSetScale(ObjTemp3, new Vector3(angleEx * -1,1,1));
		}
		
		protected IEnumerator SkillHit610(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			// One random jitter within ±0.2 on x and y is drawn and shared by both objects, so
			// they land at the same point on each hit.
			float ranfireX = Random.Range(-0.2f,0.2f);
			float ranfireY = Random.Range(-0.2f,0.2f);
			
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}else{
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject ObjTemp = Script_Functions.objCreateObject(objMehaviour.transform,700016, Position + new Vector3(ranfireX,ranfireY,0));
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);	
			Script_Functions.objSetLife(ObjTemp, 60);
			Script_Functions.objPlaySoundEffect(ObjTemp, "hit004", 1);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			
			GameObject ObjTemp5 = Script_Functions.objCreateObject(objMehaviour.transform,700015, Position + new Vector3(ranfireX,ranfireY,0));
			Script_Functions.objTranslateTo(ObjTemp5, Camera.mainCamera.gameObject, Vector3.back * 7.0f);	
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objSetLife(ObjTemp5, 30);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.5f, 2.5f, 2.5f));
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetScale(ObjTemp5, new Vector3(2.2f, 2.2f, 2.2f));
						
			// Ends with a 0.1 s wait rather than a single frame, so this hit lasts about 0.3 s.
			yield return new WaitForSeconds(0.1f);
		}
		
	  	//701
		protected IEnumerator SkillCast701(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			// Cast stage of 701 only waits one frame.
			yield return null;
		}
		
		/// <summary>
		/// Hides the weapon display and shows the const display, then plays w07at00003. After 0.15
		/// s it spawns object 700701 2.7 below the attacker with anim speed 40 and passes it to
		/// objAddChild with the defender. The attacker returns to idle 0.5 s later, and after
		/// another 0.1 s the displays are restored in reverse order. The restore runs only if the
		/// coroutine reaches its end.
		/// </summary>
		protected IEnumerator SkillMagic701(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{			
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
			
			yield return new WaitForSeconds(0.15f);
			
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700701, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,-2.7f,0.0f),false);
			Script_Functions.objSetAnimaSpeed(ObjTemp, 40);
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);			
			Script_Functions.objAddChild(ObjTemp, Defender.NPCObjectView.gameObject, 3);
			
			yield return new WaitForSeconds(0.5f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
		}
		/// <summary>
		/// Hit stages of 701 to 704 only wait one frame.
		/// </summary>
		protected IEnumerator SkillHit701(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			yield return null;			
		}
		
		//702
		protected IEnumerator SkillCast702(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// Same sequence as SkillMagic701 with object 700702.
		/// </summary>
		protected IEnumerator SkillMagic702(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{	
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
			
			yield return new WaitForSeconds(0.15f);
			
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700702, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,-2.7f,0.0f),false);
			Script_Functions.objSetAnimaSpeed(ObjTemp, 40);
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);			
			Script_Functions.objAddChild(ObjTemp, Defender.NPCObjectView.gameObject, 3);
			
			yield return new WaitForSeconds(0.5f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
		}
		protected IEnumerator SkillHit702(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			yield return null;			
		}
		
		//703
		protected IEnumerator SkillCast703(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// Same sequence as SkillMagic701 with object 700703.
		/// </summary>
		protected IEnumerator SkillMagic703(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
			
			yield return new WaitForSeconds(0.15f);
			
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700703, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,-2.7f,0.0f),false);
			Script_Functions.objSetAnimaSpeed(ObjTemp, 40);
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);			
			Script_Functions.objAddChild(ObjTemp, Defender.NPCObjectView.gameObject, 3);
			
			yield return new WaitForSeconds(0.5f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
		}
		protected IEnumerator SkillHit703(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			yield return null;			
		}
		
		//704
		protected IEnumerator SkillCast704(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			yield return null;
		}
		/// <summary>
		/// Same sequence as SkillMagic701 with object 700704.
		/// </summary>
		protected IEnumerator SkillMagic704(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w07at00003", WrapMode.ClampForever, 0.15f);
			
			yield return new WaitForSeconds(0.15f);
			
			GameObject ObjTemp = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700704, Attacker.NPCObjectView.gameObject, new Vector3(0.0f,-2.7f,0.0f),false);
			Script_Functions.objSetAnimaSpeed(ObjTemp, 40);
			Script_Functions.objTranslateTo(ObjTemp, Camera.mainCamera.gameObject, Vector3.back * 5.0f);			
			Script_Functions.objAddChild(ObjTemp, Defender.NPCObjectView.gameObject, 3);
			
			yield return new WaitForSeconds(0.5f);
			
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			
			yield return new WaitForSeconds(0.1f);
			
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
		}
		protected IEnumerator SkillHit704(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			yield return null;			
		}
		
		//705
		protected IEnumerator SkillCast705(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition, float fAnimRate ,_MAGICDATA_ pMagicData)
		{
			// Cast stage of 705 only waits one frame.
			yield return null;						
		}
	}
}
