/*
 * Coroutines script the visuals and sounds of skills 308, 309, 311 and 401 on a shared SkillShell.
 * Each one creates effect objects under the shell's transform and paces them with WaitForSeconds.
 * The Magic routines play a clip split out of the attacker's animation, detach an object spawned
 * at the attacker's right-hand tag, and send it at the defender's hurt tag with a trail and a
 * collide callback. The matching Hit routines then spawn impact effects at the defender's hurt
 * tag. SkillMagic309 and SkillMagic311 start Blin309 or Blin311 on the same shell, and those loops
 * drop sprites along the projectile's path while it exists.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using Effect.Function;

namespace Effect.Function {
    public partial class SkillScript {
        /// <summary>
        /// Fires two projectiles from the same hand tag in one volley, one aimed 0.2 below and one
        /// 0.2 above the target tag. Obj is an empty child of the shell that only gets a life of
        /// 600 at the very end, so the shell holds a live child for the whole routine.
        /// </summary>
        protected IEnumerator SkillMagic308(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {
			GameObject	Obj		  = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			// Both objects come from the same resource and tag, so the two shots are told apart
			// only by the vertical offsets given to objSetTraceTo further down.
			GameObject ObjAttachTo = Script_Functions.objAttachToTag ( Attacker, 614009u, MODELTAGINDEX_PC.TAGRHAND);
			GameObject ObjAttachTo1 = Script_Functions.objAttachToTag ( Attacker, 614009u, MODELTAGINDEX_PC.TAGRHAND);
			Script_Functions.objSetAnimation( Attacker, "w04at00001" );
			// Splits range 0 to 5 of the base clip into a wind-up clip. The ClampForever play
			// below holds its last pose through the 0.4 s wait that follows.
			Script_Functions.objAddClipAnim( Attacker, "w04at00001", "w04at00001_1" , 0, (5u), false );
			Script_Functions.objSetAnimation( Attacker, "w04at00001_1", WrapMode.ClampForever, 0.1f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht000");
			yield return new WaitForSeconds ( 0.4f );
			// This split uses range 6 to 7. The 309 and 311 routines use 5 to 6 for their release
			// clip instead.
			Script_Functions.objAddClipAnim( Attacker, "w04at00001", "w04at00001_2" , (6u), (7u), false );
			Script_Functions.objSetAnimation( Attacker, "w04at00001_2" );
			// Reparenting to the shell before tracing takes the projectile off the hand, so it no
			// longer follows the attacker's animation while it flies.
			ObjAttachTo.transform.parent = objMehaviour.transform;
			// The skill data's single-shot speed is divided by 60 before it is passed on. For
			// example, a parameter of 120 gives a speed of 2.
			float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
			Script_Functions.objSetTraceTo( Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f, true, false, new Vector3( 0, -0.2f, 0 ) );
			// ArrowFadeOut runs when this projectile collides. Each shot registers its own
			// handler, so each can end separately.
			Script_Functions.objSetCollideEvent( objMehaviour, Attacker, Defender, ObjAttachTo, ArrowFadeOut );
			Script_Functions.objAddTrailTrack( objMehaviour, ObjAttachTo, 0.08f, 0, 0.3f, true, 0xbeff00ff, GData.dataLoadManager.LoadSlashMaterial(790010, "790010") );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht001");
			ObjAttachTo1.transform.parent = objMehaviour.transform;
			float speed1 = pMagicData.GetParam_SingleShoot_Speed() / 60f;
			// Same setup as the first shot, but aimed 0.2 above the tag instead of 0.2 below.
			Script_Functions.objSetTraceTo( Attacker, Defender, ObjAttachTo1, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed1, 0.3f, true, false, new Vector3( 0, 0.2f, 0 ) );
			Script_Functions.objSetCollideEvent( objMehaviour, Attacker, Defender, ObjAttachTo1, ArrowFadeOut );
			Script_Functions.objAddTrailTrack( objMehaviour, ObjAttachTo1, 0.08f, 0, 0.3f, true, 0xbeff00ff, GData.dataLoadManager.LoadSlashMaterial(790010, "790010") );
			yield return new WaitForSeconds ( 0.1f );
			// The second shot sound comes 0.1 s after the first, even though both projectiles were
			// launched in the same frame.
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht001");
			yield return new WaitForSeconds ( 0.2f );
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f );
			Script_Functions.objSetLife ( Obj, (uint)600 );
			yield return null;
		}
		
		/// <summary>
		/// Impact for skill 308 with one burst per projectile. The two bursts sit at +0.2 and -0.2
		/// around the hurt tag, matching the vertical offsets of the two shots.
		/// </summary>
		protected IEnumerator SkillHit308(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex ) {
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs keep their hurt tag in different tag tables, so the lookup
			// has to branch on the defender's type. If the tag is not found, Position stays at
			// Vector3.zero.
			if ( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position + new Vector3 ( 0, 0.2f, 0 ) ) ;
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f );
			Script_Functions.objPlaySoundEffect( Obj1, "hit000" );
			// Moves the burst 5 units back along the camera's axis, relative to the camera object.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back* 5f);
			GameObject Obj11 = Script_Functions.objCreateObject( objMehaviour.transform, 700020, Position + new Vector3 ( 0, -0.2f, 0 ) ) ;
			// The flash is applied a second time, once for each burst.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f );
			Script_Functions.objPlaySoundEffect( Obj11, "hit000" );
			Script_Functions.objTranslateTo( Obj11, Camera.mainCamera.gameObject, Vector3.back* 5f);
			yield return null;
		}
		/// <summary>
		/// Drops a pair of short-lived sprites at the projectile's position every deltatime seconds
		/// until the object is destroyed or gets a parent transform. The time argument is not read.
		/// </summary>
		protected IEnumerator Blin309( SkillShell objMehaviour, GameObject ObjAttachTo, float time, float deltatime ) {
            float lasttime = GData.gameMainTotalTime;
            Vector3 lastpos = ObjAttachTo.transform.position;

            // Uses Unity's null check, so the loop also ends once the projectile has been
            // destroyed.
            while ( ObjAttachTo != null )
            {
                // Time comes from GData.gameMainTotalTime, not Time.time, so the spacing follows
                // that game clock.
                if ( GData.gameMainTotalTime < lasttime + deltatime )
                {
                    yield return null;
                }
                else
                {
                    EffectAttributes attribute = ObjAttachTo.GetComponent<EffectAttributes>();
                    // Stops once the projectile's EffectAttributes has a parent transform set. The
                    // loop does not keep trailing after that.
                    if ( attribute != null && attribute.m_ParentTransform != null )
                        break;
                    // lasttime moves forward by exactly deltatime, not to the current time, and
                    // this branch does not yield. A late frame therefore catches up within that
                    // same frame. For example, with lasttime 10.00, deltatime 0.05 and the clock
                    // at 10.12, the loop spawns twice (lasttime 10.05, then 10.10) and yields at
                    // 10.15 > 10.12.
                    lasttime += deltatime;

                    Vector3 Position = ObjAttachTo.transform.position;
                    GameObject Obj1 = Script_Functions.objCreateObject ( objMehaviour.transform, 700316, Position );
                    Script_Functions.objSetLife ( Obj1, (uint)20 );
                    Script_Functions.objSetScale ( Obj1, new Vector3 ( 0.8f,0.5f, 0.5f ) );
                    Script_Functions.objTranslateTo ( Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5f );

                    // Gives the unit direction from the current position back to the previous one,
                    // so the second sprite trails 0.5 units behind. If the object has not moved,
                    // as in a catch-up repeat in the same frame, the difference is zero and
                    // Unity's Normalize leaves it zero, so both sprites share one position.
                    lastpos -= Position;
                    lastpos.Normalize ();

                    GameObject Obj11 = Script_Functions.objCreateObject ( objMehaviour.transform, 700316, Position + lastpos * 0.5f );
                    Script_Functions.objSetLife ( Obj11, (uint)20 );
                    Script_Functions.objSetScale ( Obj11, new Vector3 ( 1.0f,1.0f, 1.0f ) );
                    Script_Functions.objTranslateTo ( Obj11, Camera.mainCamera.gameObject, Vector3.back * 5f );

                    // Remembers this sample so the next tick can measure movement since this one.
                    lastpos = Position;
                }
            }
		}
		/// <summary>
		/// Yields once and returns, so casting skill 309 shows nothing.
		/// </summary>
		protected IEnumerator SkillCast309(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {
			yield return null;
		}
		protected IEnumerator SkillMagic309(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {

			// Only an angle of exactly 90 keeps angleEx at +0.4. Every other value, including ones
			// close to 90, gives -0.4.
			float Angle = Script_Functions.objGetAngleEx ( Attacker.NPCObjectView.gameObject );
			float angleEx = 0.4f;
			if ( Angle == 90 )
				angleEx *= 1;
			else
				angleEx *= -1;
			GameObject	Obj		  = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			GameObject ObjAttachTo = Script_Functions.objAttachToTag ( Attacker, 614009u, MODELTAGINDEX_PC.TAGRHAND);
			// fAnimRate scales only this crossfade time. For example, a rate of 2 gives a 0.2 s
			// fade.
			Script_Functions.objSetAnimation( Attacker, "w04at00001", WrapMode.ClampForever, 0.1f*fAnimRate );
			Script_Functions.objAddClipAnim( Attacker, "w04at00001", "w04at00001_1" , 0, (5u), false );
			Script_Functions.objSetAnimation( Attacker, "w04at00001_1", WrapMode.ClampForever, 0.1f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht000");
			GameObject Obj3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700312, Attacker.NPCObjectView.gameObject, new Vector3 ( -0.1f, -0.1f, 0), false ) ;
			// Fades the mixer from 0 to 255 over 5 with no delay. The call after it fades back
			// down after a delay of 30, and the object's life of 40 ends it.
			Script_Functions.objSetMixerFade( objMehaviour, Obj3, 0, 255, 5, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj3, 255, 0, 5, 30 );
			Script_Functions.objSetScale( Obj3, new Vector3( 1.4f, 1.4f, 1.4f ) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.forward* 5f );
			Script_Functions.objSetLife( Obj3, (uint)40 );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg045");
			yield return new WaitForSeconds ( 0.3f );
			// The X offset mirrors with facing. It is -0.4 when the angle is exactly 90 and +0.4
			// otherwise, while Y stays 1.2 below the attacker.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700313, Attacker.NPCObjectView.gameObject, new Vector3 ( -angleEx, -1.2f, 0), false ) ;
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back* 5f);
			yield return new WaitForSeconds ( 0.3f );
			
			Script_Functions.objAddClipAnim( Attacker, "w04at00001", "w04at00001_2" , (5u), (6u), false );
			Script_Functions.objSetAnimation( Attacker, "w04at00001_2" );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "act001");
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "fire006");
			// The trail coroutine starts before the projectile is reparented and traced. It
			// samples the start position in this frame and spawns its first sprites once 0.05 s of
			// game time has passed.
			objMehaviour.StartCoroutine ( Blin309 ( objMehaviour, ObjAttachTo,0.6f, 0.05f) );
			ObjAttachTo.transform.parent = objMehaviour.transform;
			float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
			// Unlike SkillMagic308, no offset is passed, so the projectile aims at the hurt tag
			// itself.
			Script_Functions.objSetTraceTo( Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f, true, false );
			Script_Functions.objSetCollideEvent( objMehaviour, Attacker, Defender, ObjAttachTo, ArrowFadeOut );
			Script_Functions.objAddTrailTrack( objMehaviour, ObjAttachTo, 0.08f, 0, 0.3f, true, 0xffaa00ff, GData.dataLoadManager.LoadSlashMaterial (790010, "790010") );
			yield return new WaitForSeconds ( 0.4f );
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			// Obj gets its life only after the 0.4 s wait. The projectile's own life is not set
			// here and is left to its collide handler.
			Script_Functions.objSetLife ( Obj, (uint)300 );
		}

		/// <summary>
		/// Impact for skill 309. It opens with one burst that scales from 0.5 to 1, then spawns one
		/// object every 0.2 s three times, each with a red flash, so the defender flashes four
		/// times over about 0.6 s.
		/// </summary>
		protected IEnumerator SkillHit309(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex ) {
			Vector3 Position = Vector3.zero;
			if ( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position ) ;
			// Grows the burst from half size to full over 5 with no delay.
			Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3 ( 0.5f, 0.5f, 0.5f ), new Vector3 ( 1, 1, 1 ) , 5, 0 );
			Script_Functions.objPlaySoundEffect( Obj1, "hit001" );
			Script_Functions.objPlaySoundEffect( Obj1, "bomb002" );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back* 5f);
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f );
			yield return new WaitForSeconds ( 0.2f );
			// The two identical 2.8-scale objects 0.2 s apart give a repeated pulse at the same
			// point, not a spread.
			GameObject Obj11 = Script_Functions.objCreateObject( objMehaviour.transform, 700319, Position ) ;
			Script_Functions.objTranslateTo( Obj11, Camera.mainCamera.gameObject, Vector3.back* 4f);
			Script_Functions.objSetScale ( Obj11, new Vector3 ( 2.8f, 2.8f, 2.8f ) );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.red, 2.0f, 1, 0.2f );
			yield return new WaitForSeconds ( 0.2f );
			GameObject Obj12 = Script_Functions.objCreateObject( objMehaviour.transform, 700319, Position ) ;
			Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back* 4f);
			Script_Functions.objSetScale ( Obj12, new Vector3 ( 2.8f, 2.8f, 2.8f ) );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.red, 2.0f, 1, 0.2f );
			yield return new WaitForSeconds ( 0.2f );
			// The final object uses a different resource at normal scale and sits 5 back toward
			// the camera, not 4 like the two before it.
			GameObject Obj2 = Script_Functions.objCreateObject( objMehaviour.transform, 700318, Position ) ;
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back* 5f);
			Script_Functions.objSetScale ( Obj2, new Vector3 ( 1f, 1f, 1f ) );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.red, 2.0f, 1, 0.2f );
			yield return null;
		}

		/// <summary>
		/// Same sprite-dropping loop as Blin309 with a different resource, but with no
		/// EffectAttributes check. It runs until the projectile is destroyed. SkillMagic311 sets
		/// that projectile's life to 20 at its end, which bounds the loop.
		/// </summary>
		protected IEnumerator Blin311( SkillShell objMehaviour, GameObject ObjAttachTo, float time, float deltatime ) {
			float lasttime = GData.gameMainTotalTime;
			Vector3 lastpos = ObjAttachTo.transform.position;
			while ( ObjAttachTo != null ) {
				// The same fixed-step catch-up applies here: several pairs can spawn in one frame
				// after a long frame.
				if ( GData.gameMainTotalTime < lasttime + deltatime ) {
					yield return null;
				} else {
					lasttime += deltatime;
					Vector3 Position = ObjAttachTo.transform.position;
					GameObject Obj1 = Script_Functions.objCreateObject ( objMehaviour.transform, 700317, Position );
					Script_Functions.objSetLife ( Obj1, (uint)20 );
					Script_Functions.objSetScale ( Obj1, new Vector3 ( 0.8f,0.5f, 0.5f ) );
					Script_Functions.objTranslateTo ( Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5f );
					// Builds the trailing direction in the same way as Blin309. A zero move leaves
					// the second sprite on the first one.
					lastpos -= Position;
					lastpos.Normalize ();
					GameObject Obj11 = Script_Functions.objCreateObject ( objMehaviour.transform, 700317, Position + lastpos * 0.5f );
					Script_Functions.objSetLife ( Obj11, (uint)20 );
					Script_Functions.objSetScale ( Obj11, new Vector3 ( 1.0f,1.0f, 1.0f ) );
					Script_Functions.objTranslateTo ( Obj11, Camera.mainCamera.gameObject, Vector3.back * 5f );
					lastpos = Position;
				}
			}
		}
		/// <summary>
		/// Yields once and returns, so casting skill 311 shows nothing.
		/// </summary>
		protected IEnumerator SkillCast311(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {
			yield return null;
		}
		/// <summary>
		/// Same flow as SkillMagic309, but the charge effect comes after two 0.1 s waits with an
		/// extra sound between them, the release is held 0.4 s, and the projectile gets an explicit
		/// life at the end.
		/// </summary>
		protected IEnumerator SkillMagic311(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {
			// angleEx is computed here but never used below, because this routine has no
			// facing-mirrored object.
			float Angle = Script_Functions.objGetAngleEx ( Attacker.NPCObjectView.gameObject );
			float angleEx = 0.4f;
			if ( Angle == 90 )
				angleEx *= 1;
			else
				angleEx *= -1;
			GameObject	Obj		  = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			GameObject ObjAttachTo = Script_Functions.objAttachToTag ( Attacker, 614009u, MODELTAGINDEX_PC.TAGRHAND);
			Script_Functions.objSetAnimation( Attacker, "w04at00001", WrapMode.ClampForever, 0.1f*fAnimRate );
			Script_Functions.objAddClipAnim( Attacker, "w04at00001", "w04at00001_1" , 0, (5u), false );
			Script_Functions.objSetAnimation( Attacker, "w04at00001_1", WrapMode.ClampForever, 0.1f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht000");
			yield return new WaitForSeconds ( 0.1f );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg045");
			yield return new WaitForSeconds ( 0.1f );
			GameObject Obj3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700312, Attacker.NPCObjectView.gameObject, new Vector3 ( -0.1f, -0.1f, 0), false ) ;
			Script_Functions.objSetMixerFade( objMehaviour, Obj3, 0, 255, 5, 0 );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj3, 255, 0, 5, 30 );
			Script_Functions.objSetScale( Obj3, new Vector3( 1.4f, 1.4f, 1.4f ) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.forward* 5f );
			Script_Functions.objSetLife( Obj3, (uint)40 );
			// This single 0.4 s wait matches the two 0.3 s waits in SkillMagic309 less the 0.2 s
			// already spent above, so the shot leaves after 0.6 s in both skills.
			yield return new WaitForSeconds ( 0.4f );
			Script_Functions.objAddClipAnim( Attacker, "w04at00001", "w04at00001_2" , (5u), (6u), false );
			Script_Functions.objSetAnimation( Attacker, "w04at00001_2" );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht002");
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "sht023");
			objMehaviour.StartCoroutine ( Blin311 ( objMehaviour, ObjAttachTo,0.6f, 0.05f) );
			ObjAttachTo.transform.parent = objMehaviour.transform;
			float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
			Script_Functions.objSetTraceTo( Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f, true, false );
			Script_Functions.objSetCollideEvent( objMehaviour, Attacker, Defender, ObjAttachTo, ArrowFadeOut );
			Script_Functions.objAddTrailTrack( objMehaviour, ObjAttachTo, 0.08f, 0, 0.3f, true, 0xffaa00ff, GData.dataLoadManager.LoadSlashMaterial (790010, "790010") );
			yield return new WaitForSeconds ( 0.4f );
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			Script_Functions.objSetLife ( Obj, (uint)300 );
			// Giving the projectile a life of 20 is what lets Blin311's loop end even if the
			// projectile never collides.
			Script_Functions.objSetLife ( ObjAttachTo, (uint)20 );
		}
		/// <summary>
		/// Impact for skill 311 with one scaling burst, then four small objects placed around the
		/// hurt tag after 0.2 s.
		/// </summary>
		protected IEnumerator SkillHit311(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex ) {
			float Angle = Script_Functions.objGetAngleEx ( Attacker.NPCObjectView.gameObject );
			// angleEx starts at 0, and both branches multiply by 0. It stays 0 whatever the
			// facing.
			float angleEx = 0.0f;
			if ( Angle == 90 )
				angleEx *= 0;
			else
				angleEx *= -0;
			Vector3 Position = Vector3.zero;
			if ( Defender.type == NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT );
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position ) ;
			Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3 ( 0.5f, 0.5f, 0.5f ), new Vector3 ( 1, 1, 1 ) , 5, 0 );
			Script_Functions.objPlaySoundEffect( Obj1, "hit001" );
			Script_Functions.objPlaySoundEffect( Obj1, "hit012" );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back* 5f);
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f );
			yield return new WaitForSeconds ( 0.2f );
			// The first two objects sit 0.3 units either side of the tag and 0.6 above it.
			GameObject Obj2 = Script_Functions.objCreateObject( objMehaviour.transform, 700317, Position + new Vector3( 0.3f, 0.6f, 0 ) ) ;
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back* 4f);
			Script_Functions.objSetScale ( Obj2, new Vector3 ( 1.2f, 1.2f, 1.2f ) );
			GameObject Obj12 = Script_Functions.objCreateObject( objMehaviour.transform, 700317, Position + new Vector3( -0.3f, 0.6f, 0 ) ) ;
			Script_Functions.objTranslateTo( Obj12, Camera.mainCamera.gameObject, Vector3.back* 4f);
			Script_Functions.objSetScale ( Obj12, new Vector3 ( 1.2f, 1.2f, 1.2f ) );
			
			// With angleEx at 0, this pair sits level with the tag at X -0.3 and +0.3. Their Z
			// scale is -1.2, not 1.2 as on the upper pair.
			GameObject Obj22 = Script_Functions.objCreateObject( objMehaviour.transform, 700317, Position + new Vector3( -0.3f, -angleEx, 0 ) ) ;
			Script_Functions.objTranslateTo( Obj22, Camera.mainCamera.gameObject, Vector3.back* 4f);
			Script_Functions.objSetScale ( Obj22, new Vector3 ( 1.2f, 1.2f, -1.2f ) );
			GameObject Obj32 = Script_Functions.objCreateObject( objMehaviour.transform, 700317, Position + new Vector3( 0.3f, -angleEx, 0 ) ) ;
			Script_Functions.objTranslateTo( Obj32, Camera.mainCamera.gameObject, Vector3.back* 4f);
			Script_Functions.objSetScale ( Obj32, new Vector3 ( 1.2f, 1.2f, -1.2f ) );
			yield return null;
		}
		/// <summary>
		/// Freezes the attacker in the first pose of its clip for 0.7 s while a large effect plays
		/// at the attacker, then restores the animation speed. Obj is given a life of 300 right
		/// away.
		/// </summary>
		protected IEnumerator SkillCast401(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {
			GameObject Obj		  = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetLife ( Obj, (uint)300 );
			Script_Functions.objSetAnimation( Attacker, "w05at00004", WrapMode.ClampForever, 0.2f );
			// A speed of 0 holds the pose. objResetAnimationSpeed at the end undoes this, so
			// stopping the routine early would leave the attacker frozen.
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 0 );
			Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg031" );
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700401, Attacker.NPCObjectView.gameObject, new Vector3 ( 0, 0, 0 ), false ) ;
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward* 5f);
			Script_Functions.objSetScale( Obj1, new Vector3( 4.0f, 4.0f, 4.0f ) );
			yield return new WaitForSeconds ( 0.35f );
			// The same sound plays a second time, 0.35 s after the first, this time from the
			// effect object.
			Script_Functions.objPlaySoundEffect( Obj1, "cg031" );
			yield return new WaitForSeconds ( 0.35f );
			Script_Functions.objResetAnimationSpeed( Attacker.NPCObjectView.gameObject );
		}
		/// <summary>
		/// Plays an attack pose and shows one rotating, fading effect at the attacker that turns
		/// with the attacker and defender. Obj is then ended after 0.6 s and the attacker goes back
		/// to idle.
		/// </summary>
		protected IEnumerator SkillMagic401(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData) {
			GameObject Obj		  = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
			Script_Functions.objSetAnimation( Attacker, "w05at00002", WrapMode.ClampForever, 0.2f );
			yield return new WaitForSeconds ( 0.1f );
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700402, Attacker.NPCObjectView.gameObject, new Vector3 ( 0, 0, 0 ), false ) ;
			// Sets a 15 degree rotation around the X axis before scaling and before the turning
			// set up by objRotationWith.
			Script_Functions.objSetRotation ( Obj2, Vector3.right, 15, true );
			Script_Functions.objSetScale( Obj2, new Vector3( 1.5f, 1.5f, 1.5f ) );
			Script_Functions.objSetLife ( Obj2, (uint)60 );
			// The arguments passed are a Y-axis vector, 0.03 and 360.
			Script_Functions.objRotationWith ( Attacker, Defender, Obj2, new Vector3( 0, 1f, 0), 0.03f, 360f, false );
			// Fades from 255 to 0 over 20 after a delay of 20. The object's life of 60 ends it
			// after that.
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 20, 20 );
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.forward* 5f );
			yield return new WaitForSeconds ( 0.5f );
			// A life of 0 is given to the empty Obj once the effect has had 0.5 s.
			Script_Functions.objSetLife( Obj, 0 );
			Script_Functions.objSetAnimation( Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );
			yield return null;
		}
		
    }
} // -- namespace
