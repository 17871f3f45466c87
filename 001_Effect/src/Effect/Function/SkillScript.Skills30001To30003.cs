/*
 * Coroutines that stage the spawned effects, sounds, animations and timing for a few skills, each
 * run on a SkillShell whose transform parents every object created here. The hit coroutines place
 * one randomly jittered effect at the defender's hurt tag, the cast coroutines only wait one
 * frame, and SkillMagic30002 plays a timed sequence on the attacker before restoring it to idle.
 * SkillMagic30002 turns the attacker's angle into a sign, angleEx, that multiplies every x offset
 * and x scale. It passes that same sign as the angle of Cutin30002, which it starts as a separate
 * coroutine so both run at once. The two cut-ins share one timeline, one written as unrolled
 * blocks and one as loops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Effect.Function
{
    public partial class SkillScript
    {
        // 各スキルのスクリプト.

        // スキルヒット.
        protected IEnumerator SkillHit30001( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
        {
            // Each hit is offset by an independent random value between -0.3 and 0.3 on x and y,
            // so repeated hits on one target do not land on the same spot; draws of 0.1 and -0.25
            // put the effect at the tag position plus (0.1, -0.25, 0).
            float  ranfireX = Random.Range( -0.3f, 0.3f );
            float  ranfireY = Random.Range( -0.3f, 0.3f );

            // Position starts at zero and is filled through ref. Avatars take their TAGHURT index
            // from the PC tag enum and every other NPC type from the NPC tag enum, so a new
            // character type must fall on the right side of this test.
            Vector3 Position = Vector3.zero;
            if ( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            // The jitter is added only in x and y, so z stays at the tag's depth.
            GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 701828, Position + new Vector3( ranfireX, ranfireY, 0.0f ) );
            #region (オブジェクトスケール変更（アルファなし）)
            Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 2.5f, 2.5f, 2.5f ), new Vector3( 3.0f, 3.0f, 3.0f ), 5, 0 );
            #endregion (オブジェクトスケール変更（アルファなし）)
            Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1.0f, false );

            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

            #region (オブジェクト点滅)
            Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );
            #endregion (オブジェクト点滅)
            Script_Functions.objAddChild( Obj1, Defender.NPCObjectView.gameObject, 3 );

            // Every call above runs on the first MoveNext before this single yield, so the whole
            // hit is set up in one frame and the coroutine ends on the next.
            yield return null;
        }

        // スキル発動.
        protected IEnumerator SkillCast30002( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
        {
            // Yields once and ends after one frame without spawning anything or touching either
            // character.
            yield return null;
        }

        // ビジュアルスキル.
        protected IEnumerator Cutin30002( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, float angle )
        {
            // サイド.

            GameObject Obj0 = Script_Functions.objCreateObject( objMehaviour.transform, 707104, new Vector3( 0, Camera.mainCamera.GetScreenHeight() / 2.0f + 260.0f, 1.0f ) );
            // Obj0 was spawned at y = half the screen height plus 260, 620 for a 720-high screen,
            // and is sent to y 400. Obj1 below mirrors it at -620 toward -400, so the pair moves
            // symmetrically about y 0.
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj0, new Vector3( 0, 400, 1 ), 300.0f, 0.1f, false );

            GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 707104, new Vector3( 0, -Camera.mainCamera.GetScreenHeight() / 2.0f - 260.0f, 1.0f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj1, new Vector3( 0, -400, 1 ), 300.0f, 0.1f, false );

            yield return new WaitForSeconds( 0.1f );           // 間を空ける.

            // Obj2 starts at x = angle * 700, y = -700 with x scale -angle * 0.9. With angle 1
            // that is (700, -700) with scale x -0.9, and with angle -1 it is (-700, -700) with
            // scale x 0.9, so the sign picks both the entry side and the horizontal flip.
            GameObject Obj2 = Script_Functions.objCreateObject( objMehaviour.transform, 707102, new Vector3( angle * 700.0f, -700, 3 ) );
            Script_Functions.objSetScale( Obj2, new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj2, new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
            Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 50.0f );

            yield return new WaitForSeconds( 0.15f );           // 間を空ける.

            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg060", 1.0f );

            yield return new WaitForSeconds( 0.1f );           // 間を空ける.

            // Obj3 to Obj6 repeat Obj2's spawn, scale and move at z 2 instead of 3, each tinted
            // and given its fade-out at creation. They start 0.05 seconds apart, so they follow
            // Obj2 along the same path with staggered starts.
            GameObject Obj3 = Script_Functions.objCreateObject( objMehaviour.transform, 707102, new Vector3( angle * 700.0f, -700, 2 ) );
            Script_Functions.objSetScale( Obj3, new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj3, new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
            Script_Functions.objSetColor( Obj3, 0xFF808080 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj3, 128, 0, 50, 30 );

            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            GameObject Obj4 = Script_Functions.objCreateObject( objMehaviour.transform, 707102, new Vector3( angle * 700.0f, -700, 2 ) );
            Script_Functions.objSetScale( Obj4, new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj4, new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
            Script_Functions.objSetColor( Obj4, 0xFF808080 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj4, 128, 0, 50, 30 );

            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            GameObject Obj5 = Script_Functions.objCreateObject( objMehaviour.transform, 707102, new Vector3( angle * 700.0f, -700, 2 ) );
            Script_Functions.objSetScale( Obj5, new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj5, new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
            Script_Functions.objSetColor( Obj5, 0xFF808080 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj5, 128, 0, 50, 30 );

            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            GameObject Obj6 = Script_Functions.objCreateObject( objMehaviour.transform, 707102, new Vector3( angle * 700.0f, -700, 2 ) );
            Script_Functions.objSetScale( Obj6, new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj6, new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
            Script_Functions.objSetColor( Obj6, 0xFF808080 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj6, 128, 0, 50, 30 );

            // The two waits add up to 0.6 seconds after Obj6 before the return moves begin.
            yield return new WaitForSeconds( 0.2f );           // 間を空ける.
            yield return new WaitForSeconds( 0.4f );           // 間を空ける.

            // On the second leg each object, in spawn order, is sent from the centre to x = -angle
            // * 700 at y 0, the side opposite its entry, with 0.05 seconds between starts; with
            // angle 1 they head toward x -700.
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj2, new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
            yield return new WaitForSeconds( 0.05f );           // 間を空ける.
            
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj3, new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            Script_Functions.objSetMoveTo( Attacker, Defender, Obj4, new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            Script_Functions.objSetMoveTo( Attacker, Defender, Obj5, new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            Script_Functions.objSetMoveTo( Attacker, Defender, Obj6, new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
            yield return new WaitForSeconds( 0.4f );           // 間を空ける.

            // These fades are issued about 1.7 seconds after start: 0.35 of lead-in, 0.75 around
            // the trail spawns and 0.6 across the return moves. Obj3 to Obj6 were already given
            // fade-outs when spawned.
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj0, 255, 0, 30 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 30 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 50 );
        }

        // スペシャルスキル.
        protected IEnumerator SkillMagic30002( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
        {
            // Angle is compared exactly with 90.0f, so only that exact value sets angleEx to -1
            // and any other reading keeps 1. The sign multiplies every x offset and x scale below
            // and goes to the cut-in as its angle, so the two cases are mirror images.
            var Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
            var angleEx = 1.0f;
            if ( Angle == 90.0f ) angleEx *= -1.0f;
            else angleEx *= 1.0f;

            // Weapon display is turned off and const display on here, and both are reversed near
            // the end; any new exit between the two points would leave the attacker in this state.
            Script_Functions.objSetWeaponDisplay( Attacker, false );
            Script_Functions.objSetConstDisplay( Attacker, true );

            // ObjDumey is used by no step in between; creating it here and setting its life to 0
            // at the end bracket the whole sequence.
            GameObject ObjDumey = Script_Functions.objCreateEmptyObject( objMehaviour.transform );

            // 動作.
            Script_Functions.objSetAnimation( Attacker, "W02at00008", WrapMode.ClampForever, 0.20f );

            #region (オブジェクト生成[f])
            GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 700510, Attacker.NPCObjectView.gameObject, new Vector3( 0, 0, 0 ), false );
            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5.0f );
            Script_Functions.objSetScale( Obj1, new Vector3( 1.0f, 1.0f, 1.0f ) );
            Script_Functions.objSetAnimaSpeed( Obj1, 20 );
            #endregion (オブジェクト生成[f])

            #region (コルーチン[f])
            // The cut-in runs only when the attacker equals GData.Self. It is started through
            // objMehaviour.StartCoroutine without yielding on it, so its roughly 1.7 seconds
            // overlap the 1.2 second wait below and the first effects after it.
            if ( Attacker == GData.Self )
                objMehaviour.StartCoroutine( Cutin30002( objMehaviour, Attacker, Defender, angleEx ) );
            #endregion (コルーチン[f])

            // The first animation holds for 1.2 seconds before the next animation call replaces it
            // with the same 0.20 value.
            yield return new WaitForSeconds( 1.2f );           // 間を空ける.

            // 溜めから攻撃.
            Script_Functions.objSetAnimation( Attacker, "W02at00006", WrapMode.ClampForever, 0.20f );

            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg010", 1.0f );

            yield return new WaitForSeconds( 0.2f );           // 間を空ける.

            #region (オブジェクト生成[f])
            // ObjAttachTo appears 0.2 seconds after the attack animation starts. Its SHM move
            // targets its own position plus Vector3.left * angleEx * 0.3, which is x - 0.3 when
            // angleEx is 1 and x + 0.3 when it is -1, so the shift mirrors too.
            GameObject ObjAttachTo = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 50070, Attacker.NPCObjectView.gameObject, Vector3.zero, false );
            Script_Functions.objSetAnimaSpeed( ObjAttachTo, 20 );

            Script_Functions.objSetMoveToSHM( Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position + Vector3.left * angleEx * 0.3f, 1.2f, 1.0f, 0.3f );
            ObjAttachTo.transform.rotation = Attacker.NPCObjectView.gameObject.transform.rotation;
            #endregion (オブジェクト生成[f])
            // This wait and the next add up to 0.3 seconds between ObjAttachTo and Obj3.
            yield return new WaitForSeconds( 0.15f );           // 間を空ける.

            yield return new WaitForSeconds( 0.15f );           // 間を空ける.

            #region (オブジェクト生成[m])
            // From here most effects sit at (angleEx * 1, -1, 0) from the attacker with the x
            // scale signed the same way. For a mirrored attacker Obj3 lands at (-1, -1, 0) with
            // scale (-4.5, 4.5, 4.5).
            GameObject Obj3 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707000, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj3, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
            Script_Functions.objTranslateTo( Obj3, Camera.mainCamera.gameObject, Vector3.back * 3.0f );
            #endregion (オブジェクト生成[m])

            yield return new WaitForSeconds( 0.3f );           // 間を空ける.

            // The sound is tied to Obj3 and plays 0.3 seconds after it appears, in the same frame
            // as Obj2 and Obj11 are created.
            Script_Functions.objPlaySoundEffect( Obj3, "cg044", 1.0f );

            #region (オブジェクト生成[m])
            GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707002, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj2, new Vector3( angleEx * 3.0f, 3.0f, 3.0f ) );
            Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 4.0f );
            Script_Functions.objSetAnimaSpeed( Obj2, 10 );


            GameObject Obj11 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707008, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -0.8f, 0.0f ), false );
            // Obj11 is scaled from (angleEx * 3.75, 6, 6) to (angleEx * 6, 9.75, 9.75). Both ends
            // carry the sign, so a mirrored x scale stays negative throughout. Its y offset of
            // -0.8 sits above its neighbours' -1.
            Script_Functions.objSetScaleFade( objMehaviour, Obj11, new Vector3( angleEx * 3.75f, 6.0f, 6.0f ), new Vector3( angleEx * 6.0f, 9.75f, 9.75f ), 40, 0 );
            Script_Functions.objTranslateTo( Obj11, Camera.mainCamera.gameObject, Vector3.back * 3.0f );
            Script_Functions.objSetAnimaSpeed( Obj11, 20 );
            #endregion (オブジェクト生成[m])

            yield return new WaitForSeconds( 0.3f );           // 間を空ける.

            #region (オブジェクト生成[m])
            GameObject Obj5 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707001, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj5, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
            Script_Functions.objTranslateTo( Obj5, Camera.mainCamera.gameObject, Vector3.back * 3.0f );
            #endregion (オブジェクト生成[m])

            yield return new WaitForSeconds( 0.2f );           // 間を空ける.

            #region (オブジェクト生成[m])
            GameObject Obj4 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707003, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj4, new Vector3( angleEx * 3.0f, 3.0f, 3.0f ) );
            Script_Functions.objTranslateTo( Obj4, Camera.mainCamera.gameObject, Vector3.back * 4.0f );
            #endregion (オブジェクト生成[m])

            #region (オブジェクト生成[m])
            GameObject Obj41 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707004, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.0f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj41, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
            Script_Functions.objTranslateTo( Obj41, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
            #endregion (オブジェクト生成[m])

            // A 1.0 second hold follows Obj4 and Obj41 before three sounds start together on
            // Obj41.
            yield return new WaitForSeconds( 1.0f );           // 間を空ける.

            Script_Functions.objPlaySoundEffect( Obj41, "cg004", 1.0f );
            Script_Functions.objPlaySoundEffect( Obj41, "cg053", 1.0f );
            Script_Functions.objPlaySoundEffect( Obj41, "sht024", 1.0f );

            #region (オブジェクト生成[m])
            // Obj51 and Obj15 share an asset and an offset of (angleEx * 1.5, -1, 0). They differ
            // in y and z scale (4.5 against 5.25), in the value passed to objTranslateTo (6
            // against 5) and in Obj15's shader.
            GameObject Obj51 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.5f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj51, new Vector3( angleEx * 4.5f, 4.5f, 4.5f ) );
            Script_Functions.objTranslateTo( Obj51, Camera.mainCamera.gameObject, Vector3.back * 6.0f );

            GameObject Obj15 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707005, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 1.5f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj15, new Vector3( angleEx * 4.5f, 5.25f, 5.25f ) );
            Script_Functions.objTranslateTo( Obj15, Camera.mainCamera.gameObject, Vector3.back * 5.0f );
            Script_Functions.objSetShader( Obj15, "FY/Substract" );

            GameObject Obj6 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707006, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 4.1f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj6, new Vector3( angleEx * 9.0f, 9.0f, 9.0f ) );
            Script_Functions.objTranslateTo( Obj6, Camera.mainCamera.gameObject, Vector3.back * 7.0f );
            #endregion (オブジェクト生成[m])

            yield return new WaitForSeconds( 0.1f );           // 間を空ける.

            #region (オブジェクト生成[m])
            // Obj61 follows Obj6 0.1 seconds later at x offset 4.0 instead of 4.1, with the same
            // scale and translate value.
            GameObject Obj61 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 707007, Attacker.NPCObjectView.gameObject, new Vector3( angleEx * 4.0f, -1.0f, 0.0f ), false );
            Script_Functions.objSetScale( Obj61, new Vector3( angleEx * 9.0f, 9.0f, 9.0f ) );
            Script_Functions.objTranslateTo( Obj61, Camera.mainCamera.gameObject, Vector3.back * 7.0f );
            #endregion (オブジェクト生成[m])

            // After this hold about 4.9 seconds have passed since the method started: 1.2 + 0.2 +
            // 0.3 + 0.3 + 0.3 + 0.2 + 1.0 + 0.1 + 1.3.
            yield return new WaitForSeconds( 1.3f );           // 間を空ける.

            // All fades are issued in one frame with no wait after them, so the attacker is
            // restored right away rather than when any fade ends.
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj11, 255, 0, 20 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj51, 255, 0, 20 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj61, 255, 0, 10 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj5, 255, 0, 20 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj4, 255, 0, 20 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj15, 255, 0, 20 );

            // ObjAttachTo's shader is replaced before its fade-out is issued, both in the same
            // frame.
            Script_Functions.objSetShader( ObjAttachTo, "FY/DiffuseAlphaBlend" );
            Script_Functions.objSetMixerFadeOut( objMehaviour, ObjAttachTo, 255, 0, 30 );

            // The display state is restored in reverse order of the set-up, then the attacker
            // returns to a looping idle with the same 0.20 value as the other animation calls.
            Script_Functions.objSetConstDisplay( Attacker, false );
            Script_Functions.objSetWeaponDisplay( Attacker, true );

            Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.20f );

            // ObjDumey's life is set to 0 as the last step, after every fade has been issued.
            Script_Functions.objSetLife( ObjDumey, 0 );
        }

        // スキルヒット.
        protected IEnumerator SkillHit30002( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
        {
            // Same steps and values as SkillHit30001, so a change to one hit has to be copied to
            // the other to keep them matched.
            float  ranfireX = Random.Range( -0.3f, 0.3f );
            float  ranfireY = Random.Range( -0.3f, 0.3f );

            Vector3 Position = Vector3.zero;
            if ( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
            }
            else
            {
                Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
            }

            GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 701828, Position + new Vector3( ranfireX, ranfireY, 0.0f ) );
            #region (オブジェクトスケール変更（アルファなし）)
            Script_Functions.objSetScaleFade( objMehaviour, Obj1, new Vector3( 2.5f, 2.5f, 2.5f ), new Vector3( 3.0f, 3.0f, 3.0f ), 5, 0 );
            #endregion (オブジェクトスケール変更（アルファなし）)
            Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1.0f, false );

            Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f );

            #region (オブジェクト点滅)
            Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f );
            #endregion (オブジェクト点滅)
            Script_Functions.objAddChild( Obj1, Defender.NPCObjectView.gameObject, 3 );

            yield return null;
        }

        // スキル発動.
        protected IEnumerator SkillCast30003( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
        {
            // Like SkillCast30002, returns after one frame with no effect.
            yield return null;
        }

        // ビジュアルスキル.
        protected IEnumerator Cutin30003( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, float angle )
        {
            // サイド.

            GameObject Obj0 = Script_Functions.objCreateObject( objMehaviour.transform, 707104, new Vector3( 0, Camera.mainCamera.GetScreenHeight() / 2.0f + 260.0f, 1.0f ) );
            // Same top and bottom pair, positions and targets as in Cutin30002.
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj0, new Vector3( 0, 400, 1 ), 300.0f, 0.1f, false );

            GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 707104, new Vector3( 0, -Camera.mainCamera.GetScreenHeight() / 2.0f - 260.0f, 1.0f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj1, new Vector3( 0, -400, 1 ), 300.0f, 0.1f, false );

            yield return new WaitForSeconds( 0.1f );           // 間を空ける.

            // Obj2 uses asset 707100 where Cutin30002 uses 707102; position, scale, move and
            // translate match.
            GameObject Obj2 = Script_Functions.objCreateObject( objMehaviour.transform, 707100, new Vector3( angle * 700.0f, -700, 3 ) );
            Script_Functions.objSetScale( Obj2, new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj2, new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
            Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back * 50.0f );

            yield return new WaitForSeconds( 0.15f );           // 間を空ける.

            Script_Functions.objPlaySoundEffect( Attacker.NPCObjectView.gameObject, "cg060", 1.0f );

            yield return new WaitForSeconds( 0.1f );           // 間を空ける.

            // 残像を順に生成.
            GameObject[] Trails = new GameObject[ 4 ];
            // The four trails get the same spawn, scale, move, tint and fade-out that Cutin30002
            // writes out as four blocks. Together with the waits, the loop keeps the 0.75 second
            // span around the spawns.
            for ( int i = 0; i < Trails.Length; i++ )
            {
                Trails[ i ] = Script_Functions.objCreateObject( objMehaviour.transform, 707100, new Vector3( angle * 700.0f, -700, 2 ) );
                Script_Functions.objSetScale( Trails[ i ], new Vector3( -angle * 0.9f, 0.9f, 0.9f ) );
                Script_Functions.objSetMoveTo( Attacker, Defender, Trails[ i ], new Vector3( 0, 0, 2 ), 1696.8f, 0.1f, false );
                // The tint value differs from the one Cutin30002 gives its trails.
                Script_Functions.objSetColor( Trails[ i ], 0x8080FF80 );
                Script_Functions.objSetMixerFadeOut( objMehaviour, Trails[ i ], 128, 0, 50, 30 );

                // The ternary gives 0.05 for i = 0 to 2 and 0.2 for i = 3 (Trails.Length - 1), so
                // resizing the array moves the longer wait to the new last element.
                yield return new WaitForSeconds( i < Trails.Length - 1 ? 0.05f : 0.2f );           // 間を空ける.
            }
            yield return new WaitForSeconds( 0.4f );           // 間を空ける.

            // Obj2 leaves first toward x = -angle * 700, 0.05 seconds before the first trail
            // follows.
            Script_Functions.objSetMoveTo( Attacker, Defender, Obj2, new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
            yield return new WaitForSeconds( 0.05f );           // 間を空ける.

            // Trails leave in spawn order 0.05 seconds apart, and the last waits 0.4 instead. That
            // puts the final fades at the same 1.7 seconds as in Cutin30002.
            for ( int i = 0; i < Trails.Length; i++ )
            {
                Script_Functions.objSetMoveTo( Attacker, Defender, Trails[ i ], new Vector3( -angle * 700.0f, 0, 2 ), 1400.0f, 0.1f, false );
                yield return new WaitForSeconds( i < Trails.Length - 1 ? 0.05f : 0.4f );           // 間を空ける.
            }

            // Only the top and bottom pair and Obj2 are faded here; each trail got its fade-out in
            // the spawn loop.
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj0, 255, 0, 30 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 30 );
            Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 50 );
        }
    }
}
