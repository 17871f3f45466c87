using System.Collections;
using UnityEngine;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;


namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Plays a two-stage attack: the "at003" clip is split into a wind-up range (0–4) and a
		/// follow-through range (5–16), and an effect is attached to the attacker between them. The
		/// waits are 0.2 s plus 0.3 s, so the attacker returns to idle about 0.5 s after the call.
		/// </summary>
		protected IEnumerator SkillMagic50163 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// The empty holder object is parented to objMehaviour's transform and is created
			// before the death check. An early yield break therefore returns without reaching the
			// final objSetLife(Obj, 0).
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			// Stops before any animation is changed if the attacker is already dead at the start.
			if (Attacker.IsDead()) yield break;
			Script_Functions.objSetAnimation (Attacker, "at003", WrapMode.ClampForever);
			// Registers the sub-clip before the next line plays it by the name "at003_1", so the
			// two calls must stay in this order.
			Script_Functions.objAddClipAnim (Attacker, "at003", "at003_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "at003_1", WrapMode.ClampForever, 0.2f);
			// WaitForSeconds follows Unity's scaled time, unlike the GData.gameMainTotalTime clock
			// that the Blin coroutines poll.
			yield return new WaitForSeconds(0.2f);
			// Started on objMehaviour rather than awaited, so it runs alongside the rest of this
			// coroutine with time 0.3 and step 0.01. Its lifetime is tied to that behaviour.
			objMehaviour.StartCoroutine(Blin50161(objMehaviour, Attacker, 0.3f, 0.01f));
			GameObject tempObj2 = Script_Functions.objAttachToTagEx(Attacker, 705014, MODELTAGINDEX_NPC.TAGPOINT01);
			// The attached effect gets a uniform 0.15 scale and a life value of 20 right after it
			// is created.
			Script_Functions.objSetScale(tempObj2, new Vector3(0.15f, 0.15f, 0.15f));
			Script_Functions.objSetLife(tempObj2, 20);
			// The second range starts at frame 5, one past the 4 that ended the wind-up range, so
			// the two sub-clips cover 0 to 16 without overlap.
			Script_Functions.objAddClipAnim (Attacker, "at003", "at003_2", 5, 16, false);
			Script_Functions.objSetAnimation (Attacker, "at003_2", WrapMode.ClampForever, 0.2f);
			// The sound is played on the attacker's view object, not on the attached effect.
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject , "cg005" , 1.0f);
			// Death is checked only before this wait, so a death during the 0.3 s that follows
			// still runs the idle switch and the cleanup.
			if (Attacker.IsDead()) yield break;			
			yield return new WaitForSeconds(0.3f);
			// Blends back to looping idle over 0.2 s before the holder object's life is set to 0.
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife (Obj, 0);
		}

		/// <summary>
		/// Spawns the hit effect at the defender's hurt tag, flashes the defender white and plays
		/// the hit sound. Every step runs before the first yield, so when the coroutine is started
		/// with StartCoroutine all of it happens in that frame.
		/// </summary>
		protected IEnumerator SkillHit50163 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			// Position starts at zero and changes only through the ref argument of the tag lookup
			// below.
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs use different tag-index enums, so the hurt tag comes from
			// MODELTAGINDEX_PC for AVATAR and from MODELTAGINDEX_NPC otherwise.
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			// The effect is parented under objMehaviour's transform and placed at the hurt
			// position found above.
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700503, Position);
			// The flash arguments are white, 3.0, 1, 0.2 and 0.0; SkillHit50164 passes 2.0 in the
			// same slot.
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit003" , 1.0f);
			// Passes the main camera and an offset of Vector3.back * 5, that is (0, 0, -5).
			// Camera.mainCamera must resolve to a camera, since its gameObject is read directly.
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Spawns a small effect at the attacker's left-hand tag for `time` seconds of
		/// GData.gameMainTotalTime, one spawn per `deltatime` step. With 0.3 and 0.02 from
		/// SkillMagic50165, that is about 15 spawns.
		/// </summary>
		protected IEnumerator Blin50164 (SkillShell objMehaviour , NPCCharacter Attacker , float time , float deltatime)
		{
			// The end time and the spawn schedule both come from this one reading, so the number
			// of spawns does not depend on frame rate.
			float now = GData.gameMainTotalTime;
			float lasttime = now;
			while (GData.gameMainTotalTime < now + time)
			{
				// Waits a frame while the next step boundary has not been reached. Deltatime must
				// be above zero: at zero, lasttime never advances and this branch never yields.
				if (GData.gameMainTotalTime < lasttime + deltatime)
				{
					yield return null;
					continue;
				}
				// Adds a fixed step instead of setting lasttime to the current time, and the loop
				// does not yield after a spawn, so missed steps are caught up in the same frame.
				// Example: starting at T with step 0.02, a frame at T+0.05 spawns twice (lasttime
				// T+0.02, then T+0.04), then yields because T+0.05 < T+0.06.
				lasttime += deltatime;
				// The tag position is read fresh on every step, so each spawn appears at the
				// hand's current place.
				Vector3 Position = Vector3.zero;
				if (Attacker.type == NPC_TYPE.AVATAR)
					Script_Functions.objGetTagPosition (ref Position, Attacker , MODELTAGINDEX_PC.TAGLHAND);
				else
					Script_Functions.objGetTagPosition (ref Position, Attacker , MODELTAGINDEX_PC.TAGLHAND);
				GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 705013, Position);
				// Each spawned effect gets life 10 and scale 0.2, then the same camera call with
				// (0, 0, -5) that the hit effects use.
				Script_Functions.objSetLife (temp1 , 10);
				Script_Functions.objSetScale (temp1 , new Vector3(0.2f , 0.2f , 0.2f));
				Script_Functions.objTranslateTo (temp1 , Camera.mainCamera.gameObject ,  Vector3.back * 5);
			}
		}

		/// <summary>
		/// Uses the same two-stage pattern with the "at001" clip: frames 0–4 for 0.2 s, then frames
		/// 5–14 with the sound for 0.4 s. Idle starts about 0.6 s after the call, and no effect
		/// object is attached in this skill.
		/// </summary>
		protected IEnumerator SkillMagic50164 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;
			
			Script_Functions.objSetAnimation (Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at001", "at001_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim (Attacker, "at001", "at001_2", 5, 14, false);
			Script_Functions.objSetAnimation (Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject , "act003" , 1.0f);
			// As in the other skills, a death during the final wait is not checked before idle and
			// cleanup.
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife (Obj, 0);
		}
	
		/// <summary>
		/// Like the other hit methods, but with flash strength 2.0 and `yield return null`. That
		/// keeps the coroutine alive one extra frame after all effects have already started.
		/// </summary>
		protected IEnumerator SkillHit50164 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{

			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700017, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 2.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit002" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield return null;
		}

		/// <summary>
		/// Combines the "at002" split clip (0–5, then 6–15) with an effect attached to the
		/// attacker's left-hand tag and the Blin50164 trail started at the follow-through. The
		/// attacker returns to idle about 0.6 s after the call.
		/// </summary>
		protected IEnumerator SkillMagic50165 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 5, false);
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 6, 15, false);
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject , "act004" , 1.0f);
			// The attached effect is scaled to 0.15, but no life value is set on it here, unlike
			// the one in SkillMagic50163.
			GameObject tempObj2 = Script_Functions.objAttachToTagEx(Attacker, 705013, MODELTAGINDEX_PC.TAGLHAND);
			Script_Functions.objSetScale(tempObj2, new Vector3(0.15f, 0.15f, 0.15f));
			// Runs in parallel for 0.3 s at 0.02 s steps. It ends on its own clock and keeps
			// running if this coroutine exits early or returns to idle.
			objMehaviour.StartCoroutine(Blin50164(objMehaviour , Attacker , 0.3f , 0.02f));
			if (Attacker.IsDead()) yield break;			
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife (Obj, 0);
		}

		/// <summary>
		/// Uses the same effect, flash values and sound as SkillHit50163.
		/// </summary>
		protected IEnumerator SkillHit50165 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700503, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit003" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Sword variant: the "at001" wind-up (frames 0–6) holds 0.3 s. The follow-through (7–15)
		/// then adds a slash trail at TAGPOINT01 and holds 0.4 s before the trail is detached and
		/// the attacker returns to idle.
		/// </summary>
		protected IEnumerator SkillMagic50167 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;
			Script_Functions.objSetAnimation (Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at001", "at001_1", 0, 6, false);
			Script_Functions.objSetAnimation (Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objAddClipAnim (Attacker, "at001", "at001_2", 7, 15, false);
			Script_Functions.objSetAnimation (Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			// Loads the trail material with the two identifiers as given; across the sword skills,
			// mostly the string argument changes.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790035");
			// The trail arguments are 1.3, 0.3, 0.2, true, 0, the material and Vector3.forward;
			// SkillMagic50169 and SkillMagic50170 pass 1.0, 1.0 with Vector3.up instead.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash (Attacker , MODELTAGINDEX_NPC.TAGPOINT01 ,1.3f ,0.3f, 0.2f ,true , 0, useMaterial , Vector3.forward);
			// The sound is played on the trail object itself rather than on the attacker's view.
			Script_Functions.objPlaySoundEffect(TempObj01, "swd009" , 1.0f);
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds(0.4f);
			// Detaching comes before the idle switch. If the death check above ends the coroutine,
			// this call and the cleanup are not reached.
			Script_Functions.objDetach (TempObj01);
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife (Obj, 0);
		}

		/// <summary>
		/// Shares effect 700310 and sound "hit001" with every hit method from SkillHit50167 to
		/// SkillHit50172.
		/// </summary>
		protected IEnumerator SkillHit50167 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700310, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit001" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Matches SkillMagic50167 except for the clip ("at002", split 0–4 then 5–15), the 0.2 s
		/// wind-up wait, the material string and the sound. Idle starts about 0.6 s after the call.
		/// </summary>
		protected IEnumerator SkillMagic50168 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;

			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 5, 15, false);
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790036");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash (Attacker , MODELTAGINDEX_NPC.TAGPOINT01 ,1.3f ,0.3f, 0.2f ,true , 0, useMaterial , Vector3.forward);
			Script_Functions.objPlaySoundEffect(TempObj01, "swd008" , 1.0f);
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objDetach (TempObj01);
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife (Obj, 0);
		}

		protected IEnumerator SkillHit50168 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700310, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit001" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Fast sword variant: both sub-clips of "at001" (0–5, then 6–10) blend in over 0.1 s at
		/// animation speed 5. The waits total 0.1 s plus 0.3 s.
		/// </summary>
		protected IEnumerator SkillMagic50169 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;

			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.1f);
			// The speed is applied after this clip switch and again after the second one; nothing
			// in this method sets it back before idle.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 10, false);
			Script_Functions.objSetAnimation (Attacker, "at001_2", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790028");
			// The trail is oriented with Vector3.up and uses 1.0, 1.0 and 0.2 for its first three
			// numbers.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash (Attacker , MODELTAGINDEX_NPC.TAGPOINT01 ,1.0f ,1.0f, 0.2f , true , 0, useMaterial , Vector3.up);
			Script_Functions.objPlaySoundEffect(TempObj01, "swd008" , 1.0f);
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objDetach (TempObj01);
			// The idle blend here is 0.15 s rather than the 0.2 s used by most of the other
			// skills.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f);
			Script_Functions.objSetLife(Obj, 0);
		}

		protected IEnumerator SkillHit50169 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700310, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit001" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Like SkillMagic50169, but the wind-up runs at speed 4 for 0.2 s and the follow-through
		/// at speed 6 for 0.4 s, with its own material string.
		/// </summary>
		protected IEnumerator SkillMagic50170 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;

			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 4);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 5, 10, false);
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
			// This second call replaces the speed 4 set before the wait, so the follow-through
			// plays at 6.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);

			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790033");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash (Attacker , MODELTAGINDEX_NPC.TAGPOINT01 ,1.0f ,1.0f, 0.2f , true , 0, useMaterial , Vector3.up);
			Script_Functions.objPlaySoundEffect(TempObj01, "swd008" , 1.0f);
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds (0.4f);
			Script_Functions.objDetach (TempObj01);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife (Obj, 0);
		}

		protected IEnumerator SkillHit50170 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700310, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit001" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Sword variant with no sound: "at001" is split 0–3 then 4–8, the trail values are 1.3,
		/// 1.3, 0.3 with Vector3.forward, and the waits are 0.2 s plus 0.3 s.
		/// </summary>
		protected IEnumerator SkillMagic50171 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;
			Script_Functions.objSetAnimation (Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at001", "at001_1", 0, 3, false);
			Script_Functions.objSetAnimation (Attacker, "at001_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objAddClipAnim (Attacker, "at001", "at001_2", 4, 8, false);
			Script_Functions.objSetAnimation (Attacker, "at001_2", WrapMode.ClampForever, 0.2f);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790032");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash (Attacker , MODELTAGINDEX_NPC.TAGPOINT01 ,1.3f ,1.3f, 0.3f , true , 0, useMaterial , Vector3.forward);
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objDetach (TempObj01);
			// No blend time is passed here, unlike the 0.2 s given in most of the other skills.
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife (Obj, 0);
		}

		protected IEnumerator SkillHit50171 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700310, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit001" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Attaches the trail to TAGPOINT02 instead of TAGPOINT01 with a longer 1.5, 1.5, 0.4
		/// setting, and waits 0.3 s plus 0.4 s. Like SkillMagic50171, it plays no sound.
		/// </summary>
		protected IEnumerator SkillMagic50172 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj  = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			if (Attacker.IsDead()) yield break;
			
			Script_Functions.objSetAnimation (Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
			yield return new WaitForSeconds(0.3f);
			Script_Functions.objAddClipAnim (Attacker, "at002", "at002_2", 5, 10, false);
			// The follow-through clip blends in over 0.15 s, faster than the 0.2 s wind-up blend
			// above.
			Script_Functions.objSetAnimation (Attacker, "at002_2", WrapMode.ClampForever, 0.15f);
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790036");
			GameObject TempObj01 = Script_Functions.objAddSwordSlash (Attacker , MODELTAGINDEX_NPC.TAGPOINT02 ,1.5f ,1.5f, 0.4f , true , 0, useMaterial , Vector3.forward);
			if (Attacker.IsDead()) yield break;
			yield return new WaitForSeconds(0.4f);
			Script_Functions.objDetach (TempObj01);
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
			Script_Functions.objSetLife (Obj, 0);
		}

		/// <summary>
		/// Same effect, flash values and sound as SkillHit50171.
		/// </summary>
		protected IEnumerator SkillHit50172 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int  hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if (Defender .type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition (ref Position, Defender , MODELTAGINDEX_NPC.TAGHURT);
			GameObject temp1 = Script_Functions.objCreateObject (objMehaviour.transform , 700310, Position);
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white , 3.0f , 1 , 0.2f, 0.0f);
			Script_Functions.objPlaySoundEffect(temp1 , "hit001" , 1.0f);
			Script_Functions.objTranslateTo(temp1, Camera.mainCamera.gameObject, Vector3.back * 5);
			yield break;
		}

		/// <summary>
		/// Does nothing. The method must contain a yield to be an iterator, and yield break makes
		/// it finish on its first MoveNext.
		/// </summary>
		protected IEnumerator SkillCast310 (SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition , float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield break;
		}

	}
}
