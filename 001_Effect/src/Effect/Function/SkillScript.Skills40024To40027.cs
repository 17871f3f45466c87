/*
 * Stages the visual side of skills 40024 to 40026 as coroutines, plus a helper for 40027. Each
 * skill has a cast step that ends at once, a magic step that poses the attacker, spawns effect
 * objects by numeric id and plays sounds, and a hit step that spawns effects at the defender's
 * hurt tag. In the magic steps, angleEx is worked out first from the attacker's facing and mirrors
 * every x offset and x scale that uses it. Each magic step makes an empty holder at the start and
 * releases it with objSetLife(Obj, 0) at the end. The two Blin helpers are started with
 * StartCoroutine on the shell and keep spawning after their caller has returned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using Oblefen;
using Random = UnityEngine.Random;

namespace Effect.Function
{
	public partial class SkillScript
	{
		// 技能：ID：40012	火魔法(Ⅰ)						 敵１体に魔法攻撃
		protected IEnumerator SkillCast40024( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			// The coroutine ends on its first step without yielding anything, so nothing plays in
			// the cast phase for this skill.
			yield break;
		}
		
		protected IEnumerator SkillMagic40024( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			// angleEx stays +1 only when objGetAngleEx returns exactly 90 (an exact float
			// compare); any other angle makes it -1, and the effect offsets and scales below are
			// multiplied by it.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			if(Angle == 90.0f)
			{
				angleEx*=1.0f;
			}
			else
			{
				angleEx*=-1.0f;
			}
			
			// Empty holder parented under the shell; this method attaches nothing to it and
			// releases it on its last line.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
		
			// ”発射ポーズ
			Script_Functions.objSetAnimation( Attacker,"at001",WrapMode.ClampForever);
			// at001 is set first so that at001_1 can be added from it with the arguments 0 and 6;
			// at001_1 then replaces it, and at001_2 is added later from the same source with 7 and
			// 16.
			Script_Functions.objAddClipAnim( Attacker,"at001","at001_1",0,6,false);
			Script_Functions.objSetAnimation( Attacker,"at001_1",WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject,"cg054");
			
			yield return new WaitForSeconds(0.1f);
			
			// 氷のゲート
			GameObject Obj1  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700421, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0,0,0), false );
			// Mirroring goes through the sign of the x scale: facing 90 gives (2.8, 2.8, 2.8), any
			// other facing gives (-2.8, 2.8, 2.8).
			Script_Functions.objSetScale( Obj1, new Vector3(angleEx*2.8f,2.8f,2.8f) );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward*5 ); 
			// Fades the gate from 255 to 0, passing 20 and 40 as the timing arguments; the ring
			// below passes 30 and 40.
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 20, 40 );
			Script_Functions.objSetAnimaSpeed( Obj1, 20 );
			
			// ガイドの輪
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700422, Defender.NPCObjectView.gameObject, new Vector3(0,0,0), false );
			Script_Functions.objSetScaleFade( objMehaviour, Obj2, new Vector3(1.0f,1.0f,1.0f), new Vector3(1.5f,1.5f,1.5f), 15, 0 );
			// The ring spins about the y axis while objAddChild below attaches it to the
			// defender's view with 3.
			Script_Functions.objRotationWith( Attacker, Defender, Obj2, new Vector3(0,1,0) , 0.02f, 360.0f, false);
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 30, 40 );
			Script_Functions.objSetAnimaSpeed( Obj2, 10 );
			Script_Functions.objAddChild( Obj2, Defender.NPCObjectView.gameObject,3 );
			
			yield return new WaitForSeconds(0.5f);
			
			// 氷のゲート2
			GameObject Obj3  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 701326, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*(-0.2f),-1.4f,0), false );
			// The x scale carries -angleEx, the opposite sign to Obj1: facing 90 gives -1.8 here
			// and +2.8 on the first gate.
			Script_Functions.objSetScale( Obj3, new Vector3(angleEx*-1.8f,1.8f,1.8f) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back*3 );
			yield return new WaitForSeconds(0.1f);
			
			// 冷気魔法発射ポーズ
			Script_Functions.objAddClipAnim( Attacker,"at001","at001_2",7,16,false);
			Script_Functions.objSetAnimation( Attacker,"at001_2",WrapMode.ClampForever,0);
			
			// 冷気魔法頭光
			GameObject Obj13  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700438, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx,-1.2f,0), false );
			Script_Functions.objTranslateTo( Obj13,  Camera.mainCamera.gameObject, Vector3.back*5 );
			Script_Functions.objSetLife( Obj13, 40);
			
			// 冷気魔法光1
			GameObject Obj4  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700423, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0,-1.2f,0), false );
			Script_Functions.objSetScale( Obj4, new Vector3(angleEx*1.2f,1.2f,1.2f) );
			Script_Functions.objSetAnimaSpeed( Obj4, 5);
			
			yield return new WaitForSeconds(0.1f);
			
			// 冷気魔法光2
			GameObject Obj11  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700483, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx,-1.2f,0), false );
			Script_Functions.objTranslateTo( Obj11,  Camera.mainCamera.gameObject, Vector3.back*5 );
			Script_Functions.objSetScaleFadeOut( objMehaviour, Obj11, new Vector3(0.5f,0.3f,0.5f), new Vector3(4f,5f,4f),20, 0 );
			
			// SE sht015 ババババッ
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht015");
			// SE fire007 ドシュッ
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "fire007");
			// The shoot-speed parameter is divided by 60 before objSetTraceTo gets it; a parameter
			// of 600, for example, becomes 10.
			float speed = pMagicData.GetParam_SingleShoot_Speed()/60f;
			
			// Obj4 becomes the projectile that objSetTraceTo steers toward the defender prefab's
			// TAGHURT tag. The NPC tag index is passed here whatever the defender's type.
			Script_Functions.objSetTraceTo( Attacker, Defender, Obj4, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.2f, false, true, new Vector3(0,0,0) );
			// The two waits add up to 0.2 seconds between the launch and the return to the idle
			// loop.
			yield return new WaitForSeconds(0.1f);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE,WrapMode.Loop, 0.2f);
			// Releases the holder by giving it a life of 0; the effects spawned above carry their
			// own life and fade settings.
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		// 技能：ID：40012火魔法(Ⅰ)
		protected IEnumerator SkillHit40024( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData , int hitIndex)
		{
			// The hurt position is read again before every spawn in this method, so later bursts
			// follow a defender that has moved. AVATAR defenders are read with the PC tag index
			// and every other type with the NPC one.
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			// The holder gets a life of 60*3 = 180, and nothing else in this method touches it.
			Script_Functions.objSetLife( Obj, 60*3 );
			
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700424, Position );
			Script_Functions.objSetScale( Obj1, new Vector3(2,2,2) );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5 );
			
			// ダメージ
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.red, 3.0f,1, 0.7f, 0);
			Script_Functions.objPlaySoundEffect( Obj1, "fire006");
			
			// The bursts are spaced 0.1, 0.1, 0.2 and 0.2 seconds apart, so the last one appears
			// 0.6 seconds after the first.
			yield return new WaitForSeconds(0.1f);
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			
			GameObject Obj2  = Script_Functions.objCreateObject( objMehaviour.transform, 700438, Position);
			Script_Functions.objSetScale( Obj2, new Vector3(2,2,2) );
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back*4 );
			// From here on, every burst is attached to the defender's view with 3, unlike Obj1.
			Script_Functions.objAddChild( Obj2, Defender.NPCObjectView.gameObject,3);
			yield return new WaitForSeconds(0.1f);
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			// 小爆発
			GameObject Obj3  = Script_Functions.objCreateObject( objMehaviour.transform, 700318, Position);
			// The three small explosions all use id 700318 and are spawned at the position read
			// again just before each one.
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back*5 );
			Script_Functions.objAddChild( Obj3, Defender.NPCObjectView.gameObject,3);
			yield return new WaitForSeconds(0.2f);
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			
			// 小爆発
			GameObject Obj23  = Script_Functions.objCreateObject( objMehaviour.transform, 700318, Position);
			Script_Functions.objTranslateTo( Obj23, Camera.mainCamera.gameObject, Vector3.back*5 );
			Script_Functions.objAddChild( Obj23, Defender.NPCObjectView.gameObject,3);
			yield return new WaitForSeconds(0.2f);
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			
			// 小爆発
			GameObject Obj22  = Script_Functions.objCreateObject( objMehaviour.transform, 700318, Position);
			Script_Functions.objTranslateTo( Obj22, Camera.mainCamera.gameObject, Vector3.back*5 );
			// No wait follows the last explosion, so the coroutine ends in the same frame it
			// spawns it.
			Script_Functions.objAddChild( Obj22, Defender.NPCObjectView.gameObject,3);
		}
		
		/// <summary>
		/// Spawns a trail effect at Obj's position every deltatime of game time, for as long as Obj
		/// has not been destroyed.
		/// </summary>
		protected IEnumerator Blin40025( SkillShell objMehaviour, GameObject Obj, float deltatime )
		{
			// Timing uses GData.gameMainTotalTime, not WaitForSeconds. The loop ends only when Obj
			// compares equal to null.
			float lasttime = GData.gameMainTotalTime;
			while(Obj != null)
			{
				// Frames that fall short of the next tick yield and check again.
				if(GData.gameMainTotalTime < lasttime + deltatime)
				{
					yield return null;
					continue;
				}
				// lasttime moves forward by a fixed step, not to the current time, so a long frame
				// catches up within that frame. With deltatime 0.04 and a 0.1 gap since lasttime,
				// two trail pieces spawn before the next yield.
				lasttime += deltatime;
				GameObject Obj5 = Script_Functions.objCreateObject( objMehaviour.transform, 700435, Obj.transform.position);
				Script_Functions.objTranslateTo( Obj5, Camera.mainCamera.gameObject, Vector3.back*5 );
				// Each trail piece plays its own sound, so the sound repeats at the spawn rate.
				Script_Functions.objPlaySoundEffect( Obj5, "ice003");
			}
		}
		
		// 技能ID:40014氷魔法(Ⅰ)
		protected IEnumerator SkillCast40025( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			// The coroutine ends on its first step without yielding anything.
			yield break;
		}
		
		protected IEnumerator SkillMagic40025( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			if(Angle == 90.0f)
			{
				angleEx*=1.0f;
			}
			else
			{
				angleEx*=-1.0f;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
		
			// ”発射ポーズ
			Script_Functions.objSetAnimation( Attacker,"at001",WrapMode.ClampForever);
			Script_Functions.objAddClipAnim( Attacker,"at001","at001_1",0,6,false);
			Script_Functions.objSetAnimation( Attacker,"at001_1",WrapMode.ClampForever);
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject,"cg054");
			
			yield return new WaitForSeconds(0.1f);
			
			// Same gate staging as skill 40024, except the y and z scale are 2.0 and objSetColor
			// tints it (0, 1, 1).
			GameObject Obj1  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 701339, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*(0),0,0), false );
			Script_Functions.objSetScale( Obj1, new Vector3(angleEx*2.8f,2.0f,2.0f) );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward*5 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 20, 40 );
			Script_Functions.objSetColor( Obj1, new Color(0f,1f,1f) );
			Script_Functions.objSetAnimaSpeed( Obj1, 20 );
			
			yield return new WaitForSeconds(0.5f);
			
			GameObject Obj3  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 701326, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*(-0.2f),-1.4f,0), false );
			Script_Functions.objSetScale( Obj3, new Vector3(angleEx*-1.8f,1.8f,1.8f) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back*3 );
			yield return new WaitForSeconds(0.1f);
			
			// 冷気魔法発射ポーズ
			Script_Functions.objAddClipAnim( Attacker,"at001","at001_2",7,16,false);
			Script_Functions.objSetAnimation( Attacker,"at001_2",WrapMode.ClampForever,0);
			
			// The projectile here is a clone of the empty holder, placed at the attacker's
			// position. It carries no effect of its own; the trail from Blin40025 is what shows
			// its path.
			GameObject ObjAttachTo = Script_Functions.CloneObject( objMehaviour.transform, Obj );
			Script_Functions.objSetPos( ObjAttachTo, Attacker.GetPosition(), true );
			
			float speed = pMagicData.GetParam_SingleShoot_Speed()/60f;
			// Compared with skill 40024, this passes 0.1 in place of 0.2 and aims half a unit
			// below the tag.
			Script_Functions.objSetTraceTo( Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.1f, false, true, new Vector3(0,-0.5f,0) );
			// Started on the shell, so the trail keeps going after this coroutine ends and stops
			// only once ObjAttachTo is destroyed, once every 0.04 seconds.
			objMehaviour.StartCoroutine( Blin40025(objMehaviour,ObjAttachTo,0.04f));
			yield return new WaitForSeconds(0.2f);
			
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		// 技能ID:40014氷魔法(Ⅰ)
		protected IEnumerator SkillHit40025( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData , int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			// Life 180 for a holder that is used for nothing else here.
			Script_Functions.objSetLife( Obj, 60*3 );
			
			// 爆発
			GameObject Obj1  = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position);
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5 );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f,1, 0.2f, 0);
			
			// 氷MOB
			GameObject Obj11 = Script_Functions.objCreateObject( objMehaviour.transform, 700414, Position + new Vector3(0f,0,0));
			Script_Functions.objSetScale( Obj11, new Vector3(1.5f,1.5f,1.5f));
			Script_Functions.objTranslateTo( Obj11, Camera.mainCamera.gameObject, Vector3.back*5 );
			Script_Functions.objPlaySoundEffect( Obj11, "ice002");
			
			// Nothing yields before this, so every effect of this hit is spawned in a single
			// frame.
			yield break;
		}
		
		/// <summary>
		/// The coroutine ends on its first step without yielding anything.
		/// </summary>
		protected IEnumerator SkillCast40026( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			yield break;
		}
		
		protected IEnumerator SkillMagic40026( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1.0f;
			if(Angle == 90.0f)
			{
				angleEx*=1.0f;
			}
			else
			{
				angleEx*=-1.0f;
			}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
		
			// ”発射ポーズ
			Script_Functions.objSetAnimation( Attacker,"at001",WrapMode.ClampForever);
			Script_Functions.objAddClipAnim( Attacker,"at001","at001_1",0,6,false);
			Script_Functions.objSetAnimation( Attacker,"at001_1",WrapMode.ClampForever);
			
			yield return new WaitForSeconds(0.1f);
			
			// The gate sound plays after the first 0.1 second wait here, while the other two
			// skills play it with the pose.
			GameObject Obj1  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700419, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*(0),0,0), false );
			Script_Functions.objSetScale( Obj1, new Vector3(angleEx*2.8f,2.8f,2.8f) );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward*5 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 20, 40 );
			Script_Functions.objSetAnimaSpeed( Obj1, 20 );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject,"cg054");
			
			// The defender ring uses the same scale, spin, fade and attach settings as in skill
			// 40024, with different effect ids.
			GameObject Obj2  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700420, Defender.NPCObjectView.gameObject, new Vector3(0,0,0), false );
			Script_Functions.objSetScaleFade( objMehaviour, Obj2, new Vector3(1f,1f,1f), new Vector3(1.5f,1.5f,1.5f), 15, 0 );
			Script_Functions.objRotationWith( Attacker, Defender, Obj2, new Vector3(0,1,0) , 0.02f, 360.0f, false);
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 30, 40 );
			Script_Functions.objSetAnimaSpeed( Obj2, 10 );
			Script_Functions.objAddChild( Obj2, Defender.NPCObjectView.gameObject, 3 );
			
			yield return new WaitForSeconds(0.5f);
			
			GameObject Obj3  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 701326, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*(-0.2f),-1.4f,0), false );
			Script_Functions.objSetScale( Obj3, new Vector3(angleEx*-1.8f,1.8f,1.8f) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back*3 );
			yield return new WaitForSeconds(0.1f);
			
			// 冷気魔法発射ポーズ
			Script_Functions.objAddClipAnim( Attacker,"at001","at001_2",7,16,false);
			Script_Functions.objSetAnimation( Attacker,"at001_2",WrapMode.ClampForever,0);
			
			// Nothing is launched in this skill; after the pose the explosion sound plays at 0.2
			// seconds and the return to idle follows 0.3 seconds later. That is 1.2 seconds in all
			// after the first pose.
			yield return new WaitForSeconds(0.2f);
		
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject,"bomb007");
			
			yield return new WaitForSeconds(0.3f);
			
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		// 技能ID:40014氷魔法(Ⅰ)
		protected IEnumerator SkillHit40026( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData , int hitIndex)
		{
			// Created first and released on the last line, so it lives as long as the knock-up
			// branch runs.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			
			// 爆発
			GameObject Obj1  = Script_Functions.objCreateObject( objMehaviour.transform, 700417, Position);
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5 );
			Script_Functions.objSetScale( Obj1, new Vector3(3.5f,3.5f,3.5f) );
			
			// 爆発2
			GameObject Obj3  = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700418, Defender.NPCObjectView.gameObject, new Vector3(0,0,0), false );
			// This burst is placed relative to the defender's view with a zero offset, while Obj1
			// and Obj2 use the hurt-tag position.
			Script_Functions.objSetScale( Obj3, new Vector3(2.5f,2.5f,2.5f) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.forward*5 );
			
			// 火花
			GameObject Obj2  = Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position);
			Script_Functions.objPlaySoundEffect( Obj2, "hit003");
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back*5 );
			
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f,1, 0.2f, 0);
			
			
			// The knock-up runs when the defender has no MonsterData, no Attr, or HP at or below
			// 0. Because of the short-circuit order, Attr is read only when both objects exist. A
			// defender with null MonsterData takes this branch too.
			if( Defender.MonsterData == null || Defender.MonsterData.Attr == null || Defender.MonsterData.Attr.Get( (int)E_STATUS.E_STATUS_HP ) <= 0 )
			{
				float t = 0.15f;
				float s = 0.3f;
				// With t = 0.15 and s = 0.3, the launch velocity is up * (0.3 / 0.15 * 2) = up * 4
				// toward a target 0.3 above the defender.
				Script_Functions.objSetMoveToAcc( Attacker, Defender, Defender.NPCObjectView.gameObject, Defender.GetPosition()+new Vector3(0,s,0), t, Vector3.up*((s/t)*2), 0, false );
				
				// Waits 2t = 0.3 seconds before the drop.
				yield return new WaitForSeconds(2.0f*t);
				
				// Drops the defender to y 0 at its current x and z, passing 1000 and 0.1.
				Script_Functions.objSetMoveTo( Attacker, Defender, Defender.NPCObjectView.gameObject, new Vector3(Defender.GetPosition().x,0,Defender.GetPosition().z), 1000, 0.1f, false );
			}
			
			Script_Functions.objSetLife( Obj, 0 );
		}
		
		// 技能ID:40015神魔法(Ⅰ)
		protected IEnumerator SkillCast40027( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate , _MAGICDATA_ pMagicData )
		{
			// The coroutine ends on its first step without yielding anything.
			yield break;
		}
		
		/// <summary>
		/// Spawns 30 rising effects at random points around hitPosition, one every 0.02 seconds,
		/// for 0.6 seconds in all.
		/// </summary>
		protected IEnumerator Blin40027( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, _MAGICDATA_ pMagicData )
		{
			for(int i = 0; i < 30; i ++)
			{
				float theta = Random.Range(0f,Mathf.PI*2);
				float r = Random.Range(0f,1f);
				// The point lies inside an ellipse whose x and z half-widths come from the
				// target-circle range. r is uniform, so points gather toward the centre. With
				// theta 0, r 0.5 and an X range of 4, the offset is (2, 0, 0).
				Vector3 pos = new Vector3(pMagicData.GetRange_TargetCircle_X()*Mathf.Cos(theta)*r,0f,pMagicData.GetRange_TargetCircle_Y()*Mathf.Sin(theta)*r);
				// Id 0 creates the carrier object, which the visible effect is attached to with 1.
				GameObject Empty  = Script_Functions.objCreateObject( objMehaviour.transform, 0, hitPosition + pos );
				GameObject ObjAttachTo  = Script_Functions.objCreateObject( objMehaviour.transform, 701347, hitPosition + pos );
				Script_Functions.objAddChild( ObjAttachTo, Empty, 1);
				// Only the carrier is moved, 10 units up, passing 5.0 and 0.3. The attached effect
				// rises with it while spinning on its own.
				Script_Functions.objSetMoveTo( Attacker, Defender, Empty, Empty.transform.position + Vector3.up*10, 5.0f, 0.3f, true );
				Script_Functions.objRotationWith( Attacker, Defender, ObjAttachTo, new Vector3(0,1,0), 0.02f, 360.0f, false);
				Script_Functions.objSetMixerFadeOut( objMehaviour, ObjAttachTo, 255, 0, 20, 20 );
				// The carrier gets a life of 40, and the effect fades from 255 to 0 with 20 and
				// 20.
				Script_Functions.objSetLife( Empty, 40 );
				yield return new WaitForSeconds(0.02f);
			}
		}
	}
}
