/*
 * Coroutines for skills 50022 through 50030, one SkillMagic and one SkillHit method per number.
 * Each SkillMagic method creates an empty object under objMehaviour's transform and plays the
 * attacker's at001 or at002 animation in segments cut by frame range. It attaches a sword slash
 * whose material comes from GData.dataLoadManager, waits, detaches the slash, returns the attacker
 * to IDLE and passes the empty object to objSetLife with 0. Attacker.IsDead is checked at the
 * start and after the last wait, and a true result ends the coroutine at that point. Each SkillHit
 * method never waits: it finds the defender's hurt tag, creates an effect there, plays a hit
 * sound, calls objTranslateTo with the main camera and flashes the defender white. No fields are
 * shared, and all state is local to each call.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Two-stage at001 swing: frames 0–6 play for 0.2 s, then frames 7–12 play with the slash
		/// at TAGPOINT01 and sound sht012 for 0.4 s. The attacker returns to IDLE about 0.6 s after
		/// the start.
		/// </summary>
		protected IEnumerator SkillMagic50022( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData )
		{
			// Obj is created before the death check, so it exists even when the coroutine ends at
			// the first yield break.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				// Ending here skips every later step, including objSetLife on Obj.
				yield break;
			}

			// The whole at001 clip is set first, and a frame range of it is registered under a new
			// name afterwards.
			Script_Functions.objSetAnimation( Attacker, "at001", WrapMode.ClampForever );
			// Frames 0 to 6 become at001_1; the add comes before the objSetAnimation call that
			// plays that name.
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 0u, 6u, false );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			// WaitForSeconds counts scaled game time, so a changed Time.timeScale stretches or
			// shortens this pause and every later one.
			yield return new WaitForSeconds( 0.2f );

			// Frames 7 to 12 follow straight on from the 0–6 segment, so the two clips together
			// cover frames 0 through 12 of at001.
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_2", 7u, 12u, false );
			Script_Functions.objSetAnimation( Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			// The material is loaded on every cast. Skills 50024, 50025, 50028, 50029 and 50030
			// pass the same pair, 790020 and "790023".
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790025" );
			// The slash is kept in TempObj01 so the same object can carry the sound below and be
			// passed to objDetach after the wait.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.1f, true, 0, useMaterial, Vector3.forward );
			// Only 50022 and 50023 play a sound on the slash object; the other SkillMagic methods
			// create it silently.
			Script_Functions.objPlaySoundEffect( TempObj01, "sht012", 1f, false );

			// Together with the first wait, 0.2 + 0.4 = 0.6 s pass before the final check.
			yield return new WaitForSeconds( 0.4f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				// A death during the waits ends the coroutine here, so objDetach, the IDLE
				// animation and objSetLife are not called.
				yield break;
			}

			// The slash is released only after the swing's last wait and before IDLE is set.
			Script_Functions.objDetach( TempObj01 );

			// IDLE is set with WrapMode.Loop, while every attack segment above uses ClampForever.
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			// objSetLife with 0 on Obj is the last step, and Obj is used nowhere else in this
			// method.
			Script_Functions.objSetLife( Obj, 0 );
			yield break;
		}


		/// <summary>
		/// Hit reaction for 50022: effect 700020, sound hit000 and a white flash with 2.0f. It has
		/// no yield return, so it finishes in the first step in which it is advanced.
		/// </summary>
		protected IEnumerator SkillHit50022( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender, 
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			// Avatars and all other NPC types use different tag enums for the hurt point. Any type
			// other than AVATAR takes the MODELTAGINDEX_NPC branch.
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				// Position starts at Vector3.zero and is filled through ref. If the call leaves it
				// unwritten, the effect is created with Vector3.zero.
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			// objMehaviour.transform is passed here just as it is for the empty object in the
			// SkillMagic methods.
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position );
			Script_Functions.objPlaySoundEffect( Obj1, "hit000", 1f, false );
			// Vector3.back*5f is (0, 0, -5), passed along with the main camera's GameObject.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			//	フラッシュ
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			yield break;
		}


		/// <summary>
		/// at002 in two segments, frames 0–4 then 5–12, with waits of 0.2 and 0.5 s (0.7 s in all).
		/// Unlike 50022, objSetAnimaSpeed is never called here.
		/// </summary>
		protected IEnumerator SkillMagic50023(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0u, 4u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.2f );
			// The first segment plays for 0.2 s before the second range is registered.
			yield return new WaitForSeconds( 0.2f );

			// Frames 5–12 continue directly after the 0–4 segment.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 5u, 12u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );

			// This is the only skill in this group whose material call uses 790030 and "790034".
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790030, "790034" );
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward );
			// Sound swd014 is played on the slash object, as sht012 is in 50022.
			Script_Functions.objPlaySoundEffect( TempObj01, "swd014", 1f, false );

			// 0.2 + 0.5 = 0.7 s pass from the start to the final death check.
			yield return new WaitForSeconds( 0.5f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f  );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Same sequence as SkillHit50022, but with effect 700310, sound hit001 and a flash value
		/// of 3.0f instead of 2.0f.
		/// </summary>
		protected IEnumerator SkillHit50023( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position );
			Script_Functions.objPlaySoundEffect( Obj1, "hit001", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			//	フラッシュ
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			yield break;
		}


		/// <summary>
		/// Single-segment swing: frames 0–12 of at001 play as at001_1, and the slash is created at
		/// once without a wait. A single 0.3 s wait comes before the final check, and no sound is
		/// played.
		/// </summary>
		protected IEnumerator SkillMagic50024(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			// Unlike 50022, the whole-clip call already passes 0.2f, and the segment below passes
			// 0.1f.
			Script_Functions.objSetAnimation( Attacker, "at001", WrapMode.ClampForever, 0.2f );
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 0u, 12u, false );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790023" );
			// The slash uses 0.8f and 0.3f where 50022 passes 1.0f and 0.1f.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward );

			// This single 0.3 s wait is the method's whole duration after the start.
			yield return new WaitForSeconds( 0.3f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			// IDLE is set here without the extra 0.2f argument used by 50022 and 50023.
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Effect 700017 with sound hit002. Here objFlashCos runs before the sound and
		/// objTranslateTo, the reverse of 50022's order.
		/// </summary>
		protected IEnumerator SkillHit50024( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700017, Position );

			// Because nothing in this method waits, the changed order takes effect within the same
			// frame.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj1, "hit002", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			yield break;
		}


		/// <summary>
		/// at002 frames 0–4 play for 0.2 s, then frames 5–16 play at speed 10 for 0.4 s, 0.6 s in
		/// all. The slash material and values match 50024.
		/// </summary>
		protected IEnumerator SkillMagic50025(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0u, 4u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.2f );
			yield return new WaitForSeconds( 0.2f );

			// The second range ends at frame 16, four frames later than the 5–12 range of 50023.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 5u, 16u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790023" );
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.8f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward );

			// 0.2 + 0.4 = 0.6 s from the start to the death check.
			yield return new WaitForSeconds( 0.4f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop  );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Effect 700503, sound hit003 and a 3.0f flash, in the same call order as 50022.
		/// </summary>
		protected IEnumerator SkillHit50025( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position );
			Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			yield break;
		}


		/// <summary>
		/// at001 is held at speed 0 for 0.2 s, then set again, and frames 1–3 play as at001_1 with
		/// a downward slash. The waits total 0.5 s.
		/// </summary>
		protected IEnumerator SkillMagic50026(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at001", WrapMode.ClampForever );
			// No later call in this method passes a different value to objSetAnimaSpeed.
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 0 );

			yield return new WaitForSeconds( 0.2f );

			// at001 is set a second time before its segment is registered. This segment starts at
			// frame 1 rather than 0.
			Script_Functions.objSetAnimation( Attacker, "at001", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 1u, 3u, false );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.1f );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790029" );
			// Vector3.down is the last argument here, where 50022 through 50025 pass
			// Vector3.forward.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.4f, true, 0, useMaterial, Vector3.down );

			// 0.2 + 0.3 = 0.5 s in total before the final check.
			yield return new WaitForSeconds( 0.3f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Same calls and values as SkillHit50022: effect 700020, sound hit000 and a 2.0f flash.
		/// </summary>
		protected IEnumerator SkillHit50026( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position );
			Script_Functions.objPlaySoundEffect( Obj1, "hit000", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			//	フラッシュ
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			yield break;
		}


		/// <summary>
		/// at002 frames 0–5 play for 0.3 s, then frames 6–12 for 0.4 s, 0.7 s in all. The slash
		/// points down with values 1.2f, 0.4f and 0.4f.
		/// </summary>
		protected IEnumerator SkillMagic50027(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0u, 5u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.3f );
			yield return new WaitForSeconds( 0.3f );

			// The second range is registered under the same name, at002_1, as the first, and the
			// next line plays that name. Other methods give their second segment a new name such
			// as at002_2.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 6u, 12u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790029" );
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.2f, 0.4f, 0.4f, true, 0, useMaterial, Vector3.down );

			// 0.3 + 0.4 = 0.7 s pass from the start to the death check.
			yield return new WaitForSeconds( 0.4f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop  );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Effect 700310 as in 50023, but with sound hit003, and the flash comes before the sound.
		/// </summary>
		protected IEnumerator SkillHit50027( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			yield break;
		}


		/// <summary>
		/// at001 frames 0–4 play for 0.2 s, then frames 5–16 for 0.3 s, 0.5 s in all. The forward
		/// slash uses 0.6f and 0.6f.
		/// </summary>
		protected IEnumerator SkillMagic50028(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at001", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 0u, 4u, false );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.2f );

			yield return new WaitForSeconds( 0.2f );

			// As in 50027, the second range reuses the first segment's name, here at001_1.
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 5u, 16u, false );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790023" );
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward );

			// 0.2 + 0.3 = 0.5 s before the final check.
			yield return new WaitForSeconds( 0.3f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop  );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Effect 700503, sound hit003 and a 3.0f flash, with the flash placed before the sound;
		/// SkillHit50029 makes the same calls.
		/// </summary>
		protected IEnumerator SkillHit50028( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			yield break;
		}


		/// <summary>
		/// Same clip ranges as 50025 (at002 0–4, then 5–16) and the same slash values as 50028. The
		/// waits are 0.3 s and 0.5 s, 0.8 s in all.
		/// </summary>
		protected IEnumerator SkillMagic50029(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0u, 4u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.2f );
			// This wait is 0.3 s, although the objSetAnimation call just before it passes 0.2f.
			yield return new WaitForSeconds( 0.3f );

			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 5u, 16u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790023" );
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward );

			yield return new WaitForSeconds( 0.5f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objDetach( TempObj01 );
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop  );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Identical to SkillHit50028: effect 700503, flash 3.0f, then sound hit003 and
		/// objTranslateTo.
		/// </summary>
		protected IEnumerator SkillHit50029( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700503, Position );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			yield break;
		}


		/// <summary>
		/// Three-segment at002 swing over frames 0–6, 7–17 and 18–24, with waits of 0.2, 0.3 and
		/// 0.2 s (0.7 s). The slash is released between the second and third segments, before the
		/// only post-wait death check.
		/// </summary>
		protected IEnumerator SkillMagic50030(
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker,
			Solleren.Characters.NPCCharacter Defender, 
			Vector3 hitPosition,
			float fAnimRate,
			_MAGICDATA_ pMagicData )
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0u, 6u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.2f );

			yield return new WaitForSeconds( 0.2f );

			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 7u, 17u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 10 );

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790023" );
			// TAGPOINT02 is used here, whereas every other SkillMagic method in this file uses
			// TAGPOINT01.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( 
				Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 0.6f, 0.0f, 0.6f, true, 0, useMaterial, Vector3.forward );

			yield return new WaitForSeconds( 0.3f );

			// Here objDetach runs with no IsDead check before it; in the other methods it follows
			// the check.
			Script_Functions.objDetach( TempObj01 );

			// Frames 18–24 continue directly after the 7–17 segment.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_3", 18u, 24u, false );
			Script_Functions.objSetAnimation( Attacker, "at002_3", WrapMode.ClampForever, 0.2f );

			yield return new WaitForSeconds( 0.2f );

			//	シーンから抜けたら処理を抜ける
			if( Attacker.IsDead() == true )
			{
				// An early return here skips only the IDLE animation and objSetLife, since
				// objDetach has already run.
				yield break;
			}

			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f  );
			Script_Functions.objSetLife( Obj, 0 );

			yield break;
		}


		/// <summary>
		/// Same calls as SkillHit50024: effect 700017 and a 2.0f flash, followed by sound hit002
		/// and objTranslateTo.
		/// </summary>
		protected IEnumerator SkillHit50030( 
			SkillShell objMehaviour,
			Solleren.Characters.NPCCharacter Attacker, 
			Solleren.Characters.NPCCharacter Defender,
			_MAGICDATA_ pMagicData,
			int hitIndex )
		{	
			//	ヒットエフェクト設置場所の取得
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			}

			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700017, Position );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect( Obj1, "hit002", 1f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );

			yield break;
		}
	}
}
