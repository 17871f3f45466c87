/*
 * Plays the timed effects, sounds and attacker animations for skills 401 to 405 as Unity
 * coroutines run on a SkillShell. Each skill has up to three phases (SkillCast, SkillMagic and
 * SkillHit), and all are built the same way: spawn effects through Script_Functions under the
 * shell's transform, scale and offset them, and space the steps with WaitForSeconds. Magic phases
 * that change the attacker's clip end by switching back to the looping IDLE animation. Several
 * methods read objGetAngleEx and flip the sign of an x offset or scale so the effects follow the
 * attacker's facing. SkillMagic404 and SkillMagic405 launch a projectile whose speed comes from
 * pMagicData. SkillMagic405 also starts Blin405, which leaves a trail behind the projectile until
 * it is gone.
 */
using UnityEngine;
using System.Collections;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function {
    public partial class SkillScript {
		/// <summary>
		/// Anchors the effect to the attacker's view with a small z offset of -0.5, rather than to
		/// the defender's hurt tag as the other hit methods do. It then flashes the defender and
		/// finishes after a single frame.
		/// </summary>
		protected IEnumerator SkillHit401(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{   
            GameObject Obj3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700403, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, 0.0f, -0.5f) );
			Script_Functions.objSetScale( Obj3, new Vector3(2.0f,2.0f,2.0f) );
			Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

			//弗拉什
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );

            Script_Functions.objPlaySoundEffect(Obj3, "cg024");
            yield return null;

		}
		/// <summary>
		/// Yields once and ends, so this cast phase lasts one frame. All of skill 402's visuals are
		/// in SkillMagic402 and SkillHit402.
		/// </summary>
		protected IEnumerator SkillCast402(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillMagic402( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData ){
			
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // Facing test: an angle of exactly 90 keeps angleEx at +1.5, and any other angle makes
            // it -1.5. The effects below use -angleEx as their x offset, so they land on the
            // opposite side of the attacker for each facing.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

            float angleEx = 1.5f;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            // The clip is started before its speed is set to 0, so the first pose of w05at00008 is
            // held during the 0.3 s wait that follows.
            Script_Functions.objSetAnimation(Attacker, "w05at00008", WrapMode.ClampForever, 0.15f);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);

            // The no-idle flag is set here, so an idle request keeps the attack's clip, and
            // cleared at the end, before the idle animation is restored.
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, (uint)EFFECTATTRIBUTES.SP_ATTRIB_INIDLEABLE, 0);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "arm005");

            yield return new WaitForSeconds(0.3f);


            // Speed is reset first and then raised to 5, so the held clip plays out quickly once
            // the effects start.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);

            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg055");


            // Facing 90 gives an offset of (-1.5, 0, -0.6), and any other facing gives (1.5, 0,
            // -0.6). The same effect id is spawned again 0.1 s later at the same offset.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700444, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0f, -0.6f));
            Script_Functions.objTranslateTo(Obj11,  Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetScale(Obj11, new Vector3(2.5f,2.5f,2.5f));

            yield return new WaitForSeconds(0.1f);


            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700444, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, 0f, -0.6f));
            Script_Functions.objTranslateTo(Obj1,  Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetScale(Obj1, new Vector3(2.5f,2.5f,2.5f));

            // The timeline runs 0.3 s + 0.1 s + 0.4 s, so the flag is cleared and idle resumes
            // about 0.8 s after the magic phase starts.
            yield return new WaitForSeconds(0.4f);
            // Clears the no-idle flag set at the start. This runs only if the coroutine reaches
            // its end.
            Script_Functions.objModifyAttrib(Attacker.NPCObjectView.gameObject, 0, (uint)EFFECTATTRIBUTES.SP_ATTRIB_INIDLEABLE);
            // Idle is requested only after the flag is cleared, which lets the request replace the
            // attack clip.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		}

		/// <summary>
		/// Places the impact at the defender's hurt tag. Position starts at Vector3.zero and is
		/// filled in through the ref argument.
		/// </summary>
		protected IEnumerator SkillHit402( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )		{
            Vector3 Position = Vector3.zero;

            // Avatars and other NPCs index their model tags with different enums, so the hurt tag
            // has to be looked up with the enum that matches the defender's type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }



            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // Spawned at a world position rather than relative to a character, so it stays where
            // the defender was when hit. SkillHit403 reuses this id unscaled and adds a sound.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            yield return null;
		}

		/// <summary>
		/// Yields once and ends, the same as SkillCast402.
		/// </summary>
		protected IEnumerator SkillCast403(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// Timeline: the clip and sound start at 0 s, two layered effects appear at 0.15 s, three
		/// more at 0.5 s, and idle resumes at 0.65 s.
		/// </summary>
		protected IEnumerator SkillMagic403( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData ){
			
            GameObject Obj      = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "w05at00006", WrapMode.ClampForever);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg014");
            yield return new WaitForSeconds(0.15f);

            // Offsets here change only y, so unlike 402 and 404 these effects do not depend on the
            // attacker's facing.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700486, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, -0.6f, 0.0f));
            Script_Functions.objSetScale(Obj1, new Vector3(5.0f, 5.0f, 5.0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);


            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700487, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, -1.2f, 0.0f));
            Script_Functions.objSetScale(Obj11, new Vector3(5.0f, 5.0f, 5.0f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            yield return new WaitForSeconds(0.35f);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700485, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, -0.2f, 0.0f));
            Script_Functions.objSetScale(Obj12, new Vector3(5.0f, 5.0f, 5.0f));
            // This one layer passes Vector3.forward to objTranslateTo, while the other layers
            // spawned with it pass Vector3.back.
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);

            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700484, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, -0.6f, 0.0f));
            Script_Functions.objSetScale(Obj13, new Vector3(5.0f, 5.0f, 5.0f));
            Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            // The largest layer is placed 4.5 below the attacker with scale 6, and the skill's
            // sound is played on it.
            GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700488, Attacker.NPCObjectView.gameObject, new Vector3(0.0f, -4.5f, 0.0f));
            Script_Functions.objTranslateTo(Obj14, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetScale(Obj14, new Vector3(6.0f, 6.0f, 6.0f));
            Script_Functions.objPlaySoundEffect(Obj14, "cg039" );


            // Raises the animation speed of the first effect only, after the later layers have
            // been spawned.
            Script_Functions.objSetAnimaSpeed(Obj1, 10);

            yield return new WaitForSeconds(0.15f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
		}

		/// <summary>
		/// Same hurt-tag lookup and impact effect as SkillHit402. It adds a hit sound on the effect
		/// and leaves the scale at its default.
		/// </summary>
		protected IEnumerator SkillHit403( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )		{


            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }



            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1.0f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);

            yield return null;
		}

		/// <summary>
		/// Plays the 404 cast clip on the attacker and spawns a 4x effect on the attacker, given a
		/// life of 80. It also spawns a 2x effect on the defender, given a life of 80, which fades
		/// its mixer and is rotated through objRotationWith.
		/// </summary>
		protected IEnumerator SkillCast404(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

            float angleEx = 0.8f;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever, 0.2f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f));

            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);

            Script_Functions.objSetScale(Obj2, new Vector3(4f, 4f, 4f));

            Script_Functions.objSetLife(Obj2, 80);

            // Unlike the attacker-side effect, this one is placed relative to the defender's view
            // object.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700422, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f));

            Script_Functions.objSetRotation(Obj3, Vector3.right, 15.0f, true);

            Script_Functions.objSetScale(Obj3, new Vector3(2f, 2f, 2f));

            // The mixer goes from 255 to 0, and the 40 and 50 arguments come before the life of 80
            // set next.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 40, 50 );

            Script_Functions.objSetLife(Obj3, 80);

            Script_Functions.objRotationWith(Attacker, Defender, Obj3, new Vector3(0, 1, 0), 0.02f, 360.0f, false);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg054");
            // The empty object gets its life of 300 only after the 1.2 s wait, so this happens
            // only if the coroutine runs to the end.
            yield return new WaitForSeconds(1.2f);
            Script_Functions.objSetLife(Obj, 300);
		}

		/// <summary>
		/// Timeline: the clip is held for 0.2 s, then a derived clip plays. At 0.3 s a ground
		/// effect and a hand effect appear. At 0.4 s the main burst spawns and the hand effect is
		/// launched toward the defender. At 0.6 s idle resumes.
		/// </summary>
		protected IEnumerator SkillMagic404( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData ){
			
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

            float angleEx = 0.8f;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }
            Script_Functions.objSetAnimation(Attacker, "w05at00003", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // Registers the w05at00003_1 clip from w05at00003 with the arguments 0 and 4. The
            // objSetAnimation call below plays it by that name, so the registration has to come
            // first.
            Script_Functions.objAddClipAnim(Attacker, "w05at00003", "w05at00003_1", 0, (uint)(4), false);
            Script_Functions.objSetAnimation(Attacker, "w05at00003_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.1f);

            //zhenfa

            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700438, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, -1.2f, 0f));
            Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objSetLife(Obj13, 40);

            // Fire

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, MODELTAGINDEX_PC.TAGRHAND);

            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700423, Empty, new Vector3(0f, 0f, 0f));
            // The x scale carries the facing sign: 0.8 × 3 gives 2.4 when the angle is 90 and -2.4
            // otherwise, which mirrors the effect.
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(angleEx * 3f,3f, 3f));

            yield return new WaitForSeconds(0.1f);

            // Main

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700483, Attacker.NPCObjectView.gameObject, new Vector3(-angleEx, -1.2f, 0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            // The main burst grows from (.5, .3, .5) toward (1, 5, 4) while its mixer fades from
            // 255 to 0.
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj1, new Vector3(.5f, .3f, .5f), new Vector3(1f, 5f, 4f), 10, 0);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 10 );
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "sht015");
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "fire007");

            // Reparents the hand effect from the hand-tag object to the shell. After this it stops
            // following the hand and can be traced on its own.
            ObjAttachTo.transform.parent = objMehaviour.transform;

            // The speed parameter is divided by 60, so a parameter of 300 gives 5.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;
            
            // Sends the projectile toward the defender's prefab, using the NPC hurt-tag index
            // whatever the defender's type.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT,
                speed, 0.15f, false,true);


            // Two 0.1 s waits in a row, 0.2 s in total, before idle is restored.
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 300);
		}
		
		/// <summary>
		/// Timeline: an impact burst with a red flash at 0 s, a follow-up effect at 0.1 s, then
		/// three repeats of one effect at 0.2 s, 0.4 s and 0.6 s.
		/// </summary>
		protected IEnumerator SkillHit404( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )		{


            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700424, Position);
            Script_Functions.objSetScale(Obj1, new Vector3(2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 3.0f, 1, 0.7f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1,"fire006");

            yield return new WaitForSeconds(0.1f);


            // The hurt tag is read again before each spawn, so each later effect starts where the
            // defender is at that moment rather than where it was first hit.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 700438, Position);
            Script_Functions.objSetScale(Obj11, new Vector3(2f, 2f, 2f));
            // This effect passes Vector3.back * 4 to objTranslateTo, while every other effect in
            // this method passes Vector3.back * 5.
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4f);
            // Each follow-up effect is linked to the defender's view object with SP_CHILD_MOVE.
            // The first impact burst is not linked this way.
            Script_Functions.objAddChild(Obj11, Defender.NPCObjectView.gameObject, (uint)CHILDACTIONS.SP_CHILD_MOVE);

            yield return new WaitForSeconds(0.1f);


            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, (uint)CHILDACTIONS.SP_CHILD_MOVE);

            yield return new WaitForSeconds(0.2f);

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objAddChild(Obj12, Defender.NPCObjectView.gameObject, (uint)CHILDACTIONS.SP_CHILD_MOVE);

            yield return new WaitForSeconds(0.2f);

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj22 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objAddChild(Obj22, Defender.NPCObjectView.gameObject, (uint)CHILDACTIONS.SP_CHILD_MOVE);
		}
		
		/// <summary>
		/// Plays the cast clip and spawns one effect on the attacker, whose life is tied to
		/// fAnimRate. The facing sign computed below is not used by anything that follows.
		/// </summary>
		protected IEnumerator SkillCast405(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

            float angleEx = 0.8f;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }

            Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700415, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f));
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg054");

            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetScale(Obj2, new Vector3(4f, 4f, 4f));

            // Life is fAnimRate × 60, truncated by the uint cast. For example, 1.51 gives 90.6,
            // which becomes 90.
            Script_Functions.objSetLife(Obj2, (uint)(fAnimRate*(60f)));

			// Every step above runs in the first call, so the coroutine ends without waiting a
			// frame.
			yield break;
		}
		/// <summary>
		/// Spawns a trail effect with a sound at Obj's current position once every deltatime
		/// seconds of GData.gameMainTotalTime, for as long as Obj exists.
		/// </summary>
		protected IEnumerator Blin405(SkillShell objMehaviour,GameObject Obj, float deltatime)
		{
			
			float lasttime							= GData.gameMainTotalTime;
			
			// Unity's overloaded null check also treats a destroyed GameObject as null, so the
			// loop ends once the traced object is destroyed.
			while( Obj != null )
			{
				// Before the next interval is reached, the loop yields one frame and checks again.
				if( GData.gameMainTotalTime < lasttime + deltatime )
				{
					yield return null;
					continue;
				}
				// lasttime moves forward by whole intervals instead of jumping to the current
				// time, so a slow frame catches up. With deltatime 0.04 and a 0.1 s gap, two
				// effects spawn in that frame, and the third check (0.12 > 0.1) waits.
				lasttime						+= deltatime;

                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700435, Obj.transform.position);
                Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
                Script_Functions.objPlaySoundEffect(Obj1, "ice003" );
			}
		}

		/// <summary>
		/// Holds the clip for 0.2 s, then plays a derived clip. At 0.3 s it fires a clone of the
		/// empty object from the attacker's position toward the defender, with a trail. At 0.7 s it
		/// restores idle.
		/// </summary>
		protected IEnumerator SkillMagic405( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData ){
			
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Script_Functions.objSetAnimation(Attacker, "w05at00007", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 0);
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            // As in SkillMagic404, the _1 clip is registered before it is played, here with the
            // arguments 0 and 6.
            Script_Functions.objAddClipAnim(Attacker, "w05at00007", "w05at00007_1", 0, (uint)(6), false);
            Script_Functions.objSetAnimation(Attacker, "w05at00007_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.1f);

            // The projectile is a clone of the empty object, placed at the attacker's position and
            // traced toward the defender.
            GameObject ObjAttachTo = Script_Functions.CloneObject(objMehaviour.transform, Obj);

            Script_Functions.objSetPos(ObjAttachTo, Attacker.GetPosition(), true);

            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;

            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, MODELTAGINDEX_NPC.TAGHURT,
                speed, 0.1f, false, true);

            // The trail runs as a separate coroutine on the shell. It keeps going after this
            // method ends, until the projectile is gone.
            objMehaviour.StartCoroutine(Blin405( objMehaviour, ObjAttachTo, 0.04f ));

            yield return new WaitForSeconds(0.4f);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Only the original empty object gets a life of 0 here. The traced clone keeps
            // running, and so does its trail.
            Script_Functions.objSetLife(Obj, 0);

            yield return null;
		}		
		
		/// <summary>
		/// Same hurt-tag lookup as the other hit methods. It spawns two effects at that point,
		/// flashes the defender with a strength of 2.0, and plays a sound on the second effect.
		/// </summary>
		protected IEnumerator SkillHit405( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex )		{
            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
		
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform,700020, Position);
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0.0f );

            // Adding a zero vector leaves the position unchanged, so both effects spawn at exactly
            // the same point.
            GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 700414, Position + new Vector3(0f, 0f, 0f));
            Script_Functions.objSetScale(Obj11, new Vector3(2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f);

            Script_Functions.objPlaySoundEffect(Obj11, "ice002" );
            yield return null;
		}
    }
}
