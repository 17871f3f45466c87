/*
 * Plays the attacker's swing and the defender's hit effects for a set of sword skills, one pair of
 * iterator methods per skill number. Each SkillMagic method creates an empty object under the
 * shell's transform and checks that the attacker is alive. It then cuts the attacker's base clip
 * into custom segments with objAddClipAnim, plays each one with a timed wait, returns the attacker
 * to the looping idle animation and passes the empty object to objSetLife. Each SkillHit method
 * finds the defender's hurt tag position and creates an effect there. It flashes the defender,
 * plays a sound on the effect and moves the effect relative to the main camera, all in one step.
 * Because both kinds are iterators, nothing runs until the caller starts enumerating them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{

		#region 半月斬
		
		// 出招演出
		protected IEnumerator SkillMagic50144(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			// Obj is created before anything else, under the shell's transform, and is only handed
			// to objSetLife at the very end, after the attacker is back in idle.
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			// A dead attacker gets no animation at all: the coroutine ends before its first yield,
			// so no wait is ever scheduled.
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at002" , WrapMode.ClampForever );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_1" , 0 , 6 , false );
			// at002_1 is built from range 0–6 of at002 and played with 0.7 as the blend argument,
			// the largest value used in this file. The speed is then set to 20 for the 0.3 s wait.
			Script_Functions.objSetAnimation( Attacker , "at002_1" , WrapMode.ClampForever , 0.7f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 20 );
			
			// The three waits add up to 0.3 + 0.2 + 0.2 = 0.7 s from the first segment to the
			// return to idle.
			yield return new WaitForSeconds(0.3f);
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_2" , 7 , 10 , false );
			// at002_2 takes range 7–10, starting just after at002_1's 0–6, and the speed drops
			// from 20 to 5 for the 0.2 s wait.
			Script_Functions.objSetAnimation( Attacker , "at002_2" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 5 );
			
			yield return new WaitForSeconds(0.2f);
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_3" , 11 , 18 , false );
			// at002_3 covers 11–18, so the three segments split at002 into adjacent ranges with no
			// gap or overlap. The speed goes to 10.
			Script_Functions.objSetAnimation( Attacker , "at002_3" , WrapMode.ClampForever , 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 10 );
			
			yield return new WaitForSeconds(0.2f);
			
			// The attacker can die while the coroutine is suspended, so its state is checked again
			// before the idle loop is applied. A dead attacker is left as it is.
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// Idle uses WrapMode.Loop, unlike the ClampForever segments. Obj is passed to
			// objSetLife with 0 only after that.
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50144(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			// Position starts at Vector3.zero and is filled through ref by the tag lookup. AVATAR
			// defenders use the PC tag table, and every other type uses the NPC one.
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// The effect is created at the hurt position under the shell's transform. The sound is
			// attached to this new object, and objTranslateTo is given the main camera and
			// Vector3.back*5, which is (0, 0, -5).
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700017 , Position );
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 2.0f , 1 , 0.2f , 0 );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			// All the work happens on the first MoveNext; yield break then ends the iterator at
			// once, so the hit never waits.
			yield break;
		}
		
		#endregion

		#region 橫斫

		// 出招演出 
		protected IEnumerator SkillMagic50145(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at001" , WrapMode.ClampForever );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_1" , 0 , 4 , false );
			// at001_1 is range 0–4 at speed 5 for 0.1 s. Then at001_2 is range 5–10 at speed 10
			// for 0.4 s, 0.5 s in all.
			Script_Functions.objSetAnimation( Attacker , "at001_1" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 5 );
			
			yield return new WaitForSeconds(0.1f);
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_2" , 5 , 10 , false );
			Script_Functions.objSetAnimation( Attacker , "at001_2" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 10 );
			
			yield return new WaitForSeconds(0.4f);
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// Unlike SkillMagic50144, the idle transition here passes 0.2 as a fourth argument.
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop , 0.2f );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50145(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			// The lookup is the same as in SkillHit50144. This hit differs only in effect 700503,
			// sound hit003 and 3.0f in the flash call instead of 2.0f.
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700503 , Position );
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 3.0f , 1 , 0.2f , 0 );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit003" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			yield break;
		}
		
		#endregion

		#region 斬撃

		// 出招演出
		protected IEnumerator SkillMagic50146(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at002" , WrapMode.ClampForever );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_1" , 0 , 6 , false );
			// No speed is set in this skill, so at002_1 (range 0–6) and later at002_2 (7–11) play
			// without any objSetAnimaSpeed call of their own.
			Script_Functions.objSetAnimation( Attacker , "at002_1" , WrapMode.ClampForever , 0.2f );
			
			yield return new WaitForSeconds(0.3f);
			
			// The material is loaded only after the first 0.3 s wait, right before the trails are
			// added, so the trails start with the second segment.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020  , "790021");
			
			// 刃の軌跡つける
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker , MODELTAGINDEX_NPC.TAGPOINT01 , 1.2f , 0f , 0.6f , true , 0 , useMaterial , Vector3.back );
			GameObject TempObj02 = Script_Functions.objAddSwordSlash( Attacker , MODELTAGINDEX_NPC.TAGPOINT02 , 1.2f , 0f , 0.6f , true , 0 , useMaterial , Vector3.forward );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_2" , 7 , 11 , false );
			Script_Functions.objSetAnimation( Attacker , "at002_2" , WrapMode.ClampForever , 0.1f );
			
			// The trails stay attached for this 0.4 s wait, from 0.3 s to 0.7 s into the skill.
			yield return new WaitForSeconds(0.4f);
			
			// 外す
			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objDetach( TempObj02 );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50146(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// Identical to SkillHit50145: effect 700503, flash 3.0f, sound hit003.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700503 , Position );
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 3.0f , 1 , 0.2f , 0 );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit003" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			yield break;
		}
		
		#endregion

		#region 風車

		// 出招演出
		protected IEnumerator SkillMagic50147(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at001" , WrapMode.ClampForever );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_1" , 0 , 3 , false );
			// at001_1 is only range 0–3, played at speed 1 for 0.2 s before the trail is added.
			Script_Functions.objSetAnimation( Attacker , "at001_1" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 1 );
			
			yield return new WaitForSeconds(0.2f);
			
			// Only one trail is added, on TAGPOINT02 facing Vector3.forward, using the same
			// material as SkillMagic50146. It starts together with at001_2 (range 4–8).
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020  , "790021");
			
			// 刃の軌跡つける
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker , MODELTAGINDEX_NPC.TAGPOINT02 , 1.2f , 0f , 0.6f , true , 0 , useMaterial , Vector3.forward );
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_2" , 4 , 8 , false );
			Script_Functions.objSetAnimation( Attacker , "at001_2" , WrapMode.ClampForever , 0.1f );
			
			yield return new WaitForSeconds(0.2f);
			// The trail is detached after 0.2 s, before the last wait, so it covers only the start
			// of at001_2.
			Script_Functions.objDetach( TempObj01 );
			// The last wait is whatever objGetAnimaTime reports for the view at this moment. The
			// whole skill therefore takes 0.4 s plus that value.
			yield return new WaitForSeconds( Script_Functions.objGetAnimaTime( Attacker.NPCObjectView.gameObject ) );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50147(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// Same effect, flash and sound as SkillHit50144.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700017 , Position );
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 2.0f , 1 , 0.2f , 0 );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			yield break;
		}
		
		#endregion

		#region 十字斬

		// 出招演出
		protected IEnumerator SkillMagic50148(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at002" , WrapMode.ClampForever );
			
			// No segments are added: the whole at002 clip is set, and the wait is the duration
			// objGetAnimaTime returns right after that.
			yield return new WaitForSeconds( Script_Functions.objGetAnimaTime( Attacker.NPCObjectView.gameObject ) );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50148(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// Effect 700020 with sound hit000 and flash 2.0f. SkillHit50149 and SkillHit50154 use
			// the same effect and sound.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700020 , Position );
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 2.0f , 1 , 0.2f , 0 );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit000" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			yield break;
		}
		
		#endregion
		
		#region 新魔星斬

		// 出招演出
		protected IEnumerator SkillMagic50149(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at001" , WrapMode.ClampForever );
			
			// Same shape as SkillMagic50148, but with at001 in place of at002.
			yield return new WaitForSeconds( Script_Functions.objGetAnimaTime( Attacker.NPCObjectView.gameObject ) );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50149(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700020 , Position );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit000" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			// The flash comes after the sound and the move here, the reverse of the hits above.
			// The calls and their arguments are the same; only the order changes.
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 2.0f , 1 , 0.2f , 0 );
			yield break;
		}
		
		#endregion
		
		#region 斬鉄剣

		// 出招演出
		protected IEnumerator SkillMagic50152(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at002" , WrapMode.ClampForever );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_1" , 0 , 10 , false );
			// Range 0–10 plays at speed 5 for 0.3 s. Then only range 11–12 plays, at the same
			// speed, for another 0.3 s, 0.6 s in all.
			Script_Functions.objSetAnimation( Attacker , "at002_1" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 5 );
			
			yield return new WaitForSeconds(0.3f);
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at002" , "at002_2" , 11 , 12 , false );
			Script_Functions.objSetAnimation( Attacker , "at002_2" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 5 );
			
			yield return new WaitForSeconds(0.3f);
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		
		// 打擊演出
		protected IEnumerator SkillHit50152(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700503 , Position );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit003" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			// Same calls as SkillHit50145, with the flash moved to the end.
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 3.0f , 1 , 0.2f , 0 );
			yield break;
		}
		
		#endregion
		
		#region 飛燕

		// 出招演出
		protected IEnumerator SkillMagic50153(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject	Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
	
			
			// 動畫
			Script_Functions.objSetAnimation( Attacker , "at001" , WrapMode.ClampForever );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_1" , 0 , 3 , false );
			// at001_1 (0–3, speed 5, 0.1 s) then at001_2 (4–10, speed 10, 0.3 s) take 0.4 s in
			// all. SkillMagic50145 splits the same clip at 4/5 instead.
			Script_Functions.objSetAnimation( Attacker , "at001_1" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 5 );
			
			yield return new WaitForSeconds(0.1f);
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_2" , 4 , 10 , false );
			Script_Functions.objSetAnimation( Attacker , "at001_2" , WrapMode.ClampForever , 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 10 );
			
			yield return new WaitForSeconds(0.3f);
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop );
			Script_Functions.objSetLife( Obj , 0 );
		
		}
		
		// 打擊演出
		protected IEnumerator SkillHit50153(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700017 , Position );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit002" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			// Same calls as SkillHit50144, with the flash moved last.
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 2.0f , 1 , 0.2f , 0 );
			yield break;
		}
		
		#endregion
	
		#region 神凪払い
		
		// 出招演出
		protected IEnumerator SkillMagic50154(

			SkillShell objMehaviour,
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData)

		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			
			// The facing angle is read before the death check and reduced to a sign. Only an exact
			// 90.0f gives angleEx = 1; any other value, such as 270 or 89.99, gives -1.
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			
			float angleEx = 1.0f;
			if( Angle == 90.0f )
			{
				angleEx *= 1.0f;
			}
			else
			{
				angleEx *= -1.0f;
			}
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			// The clip is started with WrapMode.Once and speed 0. The speed stays 0 through the
			// 0.2 s wait and is only reset afterwards.
			Script_Functions.objSetAnimation( Attacker , "at001" , WrapMode.Once  );
			
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject , 0 );
			
			// 溜め演出
			yield return new WaitForSeconds(0.2f);
			
			// The reset comes before the first segment is added, so at001_1 and the later segments
			// do not play at speed 0.
			Script_Functions.objResetAnimationSpeed( Attacker.NPCObjectView.gameObject );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_1" , 0 , 8 , false );
			Script_Functions.objSetAnimation( Attacker , "at001_1" , WrapMode.ClampForever , 0.2f );
			// Each of the three segments starts its own sound on the attacker's view: swd011, then
			// swd014, then swd015.
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "swd011" , 1.0f , false );
			
			// The effect is placed relative to the attacker's view with x = -angleEx*0.5. For
			// Angle 90 the offset is (-0.5, -0.9, 0); for any other angle it is (0.5, -0.9, 0).
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform , 705017 , Attacker.NPCObjectView.gameObject ,new Vector3(-angleEx*0.5f,-0.9f,0) ,false );
			// The x scale takes the same sign: -2.8 when Angle is 90 and 2.8 otherwise, while y
			// and z stay 2.8. The effect is therefore flipped on x for one of the two facings.
			Script_Functions.objSetScale( Obj2 , new Vector3( -angleEx*2.8f , 2.8f , 2.8f ) );
			Script_Functions.objTranslateTo( Obj2 , Camera.mainCamera.gameObject , Vector3.back*5 );
			
			yield return new WaitForSeconds(0.2f );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_2" , 9 , 16 , false );
			// at001_2 is built from range 9–16 and played here. It is then built again under the
			// same name from 17–31 and played again.
			Script_Functions.objSetAnimation( Attacker , "at001_2" , WrapMode.ClampForever , 0.2f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "swd014" , 1.0f , false );
			
			yield return new WaitForSeconds(0.2f );
			
			// 自定義的結尾插入
			Script_Functions.objAddClipAnim( Attacker , "at001" , "at001_2" , 17 , 31 , false );
			Script_Functions.objSetAnimation( Attacker , "at001_2" , WrapMode.ClampForever , 0.2f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject , "swd015" , 1.0f , false );
			
			// The waits total 0.2 + 0.2 + 0.2 + 0.3 = 0.9 s, from the zero-speed start to idle.
			yield return new WaitForSeconds(0.3f );
			
			if( Attacker.IsDead() )
			{
				yield break;
			}
			
			Script_Functions.objSetAnimation( Attacker , PLAY_ANIME.IDLE , WrapMode.Loop , 0.2f );
			// Obj is passed 300 here, where every other skill in this file passes 0.
			Script_Functions.objSetLife( Obj , 300 );
		
		
		}
		
		// 打撃演出 (神凪払い)
		protected IEnumerator SkillHit50154(

			SkillShell objMehaviour ,
			NPCCharacter Attacker ,
			NPCCharacter Defender ,
			_MAGICDATA_ pMagicData ,
			int hitIndex)

		{
			// Two independent values from UnityEngine.Random.Range, whose float form includes both
			// ends, shift the effect by up to 0.3 on x and on y; z is unchanged. For example, 0.1
			// and -0.25 move it by (0.1, -0.25, 0).
			float ranfireX = UnityEngine.Random.Range( -0.3f , 0.3f );
			float ranfireY = UnityEngine.Random.Range( -0.3f , 0.3f );
			
			Vector3 Position = Vector3.zero;
			
			if( Defender.type == NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position , Defender , MODELTAGINDEX_NPC.TAGHURT );
			}
			
			// The offset is applied only to the spawn point of this effect; Position itself is a
			// struct value and is not changed.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform , 700020 , Position + new Vector3(ranfireX,ranfireY,0) );
			Script_Functions.objPlaySoundEffect( Obj1 , "hit000" , 1f , false );
			Script_Functions.objTranslateTo( Obj1 , Camera.mainCamera.gameObject , Vector3.back*5 );
			
			// The flash uses the same 2.0f as SkillHit50148 and comes after the sound and the
			// move, as in the other late hits.
			Script_Functions.objFlashCos( objMehaviour , Defender , Color.white, 2.0f , 1 , 0.2f , 0 );
			yield break;
		}
		
		#endregion
		
	}
}
