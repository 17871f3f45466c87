/*
 * Drives two skill visuals as Unity coroutines. Each SkillMagic method plays a timed chain of
 * attacker animation clips and spawns effect objects around the attacker, and each SkillHit method
 * places one hit effect on the defender. In the magic methods, a facing sign called angleEx is
 * read once from the attacker and multiplies the x offset and x scale of every effect, so the same
 * layout mirrors when the attacker faces the other way. The stages depend on their order, because
 * the WaitForSeconds yields set when each clip switch and spawn happens.
 */
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
    public partial class SkillScript
    {
		//水火齐天
		protected IEnumerator SkillMagic49933( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
		{
			// Obj carries no visuals of its own. Its life is set to 0 only as the last step, which
			// runs only if the attacker is still alive after all the waits.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
		
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1f;
			// Only an angle of exactly 90 gives angleEx = 1, and any other value, such as 270 or
			// 89.9, gives -1. For example, when facing 90, Obj20 gets x offset 0.5 and x scale
			// 3.5; otherwise it gets -0.5 and -3.5.
			if( Angle == 90f )
			{
				angleEx *= 1f;
			}
			else
			{
				angleEx *= -1f;
			}

			// A dead attacker skips the whole sequence, since this check comes before any
			// animation is started or any object is spawned besides Obj.
			if( Attacker.IsDead() == true )
				yield break;

			//ATT
			Script_Functions.objSetAnimation( Attacker, "at001", WrapMode.ClampForever );	//普攻//老函数
			// at001_1 is registered from at001 with arguments 0 and 5, then played with a 0.1
			// blend at speed 5. Each later stage repeats this add, play and speed pattern with its
			// own arguments.
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_1", 0, 5, false );
			Script_Functions.objSetAnimation( Attacker, "at001_1", WrapMode.ClampForever, 0.1f );//新函数只改变了参数顺序
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 5 );
			// The waits in this method add up to 0.085 + 0.2 + seven waits of 0.1 + 0.2 + 0.5 =
			// 1.685 seconds before the idle reset.
			yield return new WaitForSeconds( 0.085f );
			// Empty01 is attached at the attacker's TAGPOINT01 and is passed as the reference
			// object for Obj1.
			GameObject Empty01 = Script_Functions.objAttachToTagEx( Attacker, 0, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01 );
			GameObject Obj1 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705082, Empty01, new Vector3( angleEx*0, 0, 0 ), false );
			// The x scale uses -angleEx, which is the opposite sign from the paired effects that
			// follow, so for angleEx = 1 it is -2.6.
			Script_Functions.objSetScale( Obj1, new Vector3( -angleEx*2.6f, 2.6f, 2.6f ) );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*1f );
			// The alpha fades from 255 to 0 with arguments 12 and 6, whereas every later pair uses
			// 18 and 12.
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj1, 255, 0, 12, 6 );

			yield return new WaitForSeconds( 0.2f );
			//ATT_2
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_2", 6, 10, false );
			Script_Functions.objSetAnimation( Attacker, "at001_2", WrapMode.ClampForever, 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 6 );
			// TempObj01 stays attached through every swing stage and is detached only after the
			// final 0.5 second wait.
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790030 , "790035" );
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 1f, 1f, 0.2f, true, 0, useMaterial, Vector3.up );
			Script_Functions.objPlaySoundEffect(TempObj01, "swd008", 1, false);
			// Each swing stage spawns the same pair: a larger effect at x offset 0.5 with scale
			// 3.5 and a smaller one at 0.9 with scale 2.5. Only the y offsets change per stage:
			// -0.6/-0.35, -0.5/-0.25, -0.4/-0.15, -0.5/-0.25, then -0.6/-0.35 again.
			GameObject Obj20 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.5f, -0.6f, 0 ), false );
			Script_Functions.objSetScale( Obj20, new Vector3( angleEx*3.5f, 3.5f, 3.5f ) );
			// The fade end value keeps the angleEx sign on x, so a mirrored effect keeps a
			// negative x scale at both ends of the shrink from 3.5 to 0.5.
			Script_Functions.objSetScaleFade( objMehaviour, Obj20, new Vector3( angleEx*3.5f, 3.5f, 3.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			// In objTranslateTo, the larger effect of each pair gets Vector3.back*2 relative to
			// the main camera object and the smaller one gets Vector3.back*1.
			Script_Functions.objTranslateTo( Obj20, Camera.mainCamera.gameObject, Vector3.back*2f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj20, 255, 0, 18, 12 );

			GameObject Obj21 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.9f, -0.35f, 0 ), false );
			Script_Functions.objSetScale( Obj21, new Vector3( angleEx*2.5f, 2.5f, 2.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj21, new Vector3( angleEx*2.5f, 2.5f, 2.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj21, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj21, 255, 0, 18, 12 );

			yield return new WaitForSeconds( 0.1f );
			// Empty01 is ended 0.3 seconds (0.2 + 0.1) after it was attached, once Obj1 has been
			// created relative to it.
			Script_Functions.objSetLife( Empty01, 0 );
			//ATT_1
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_6", 0, 4, false );
			// at001_6 is played between swings with a short 0.02 blend at speed 4. The same add
			// and play calls are repeated before each later swing.
			Script_Functions.objSetAnimation( Attacker, "at001_6", WrapMode.ClampForever, 0.02f);
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 4);

			yield return new WaitForSeconds( 0.1f );

			// The second swing registers at001_3 with the same 6 and 10 arguments that at001_2
			// used, under a new name.
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_3", 6, 10, false );
			Script_Functions.objSetAnimation( Attacker, "at001_3", WrapMode.ClampForever, 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 6 );
			GameObject Obj22 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.5f, -0.5f, 0 ), false );
			Script_Functions.objSetScale( Obj22, new Vector3( angleEx*3.5f, 3.5f, 3.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj22, new Vector3( angleEx*3.5f, 3.5f, 3.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj22, Camera.mainCamera.gameObject, Vector3.back*2f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj22, 255, 0, 18, 12 );

			GameObject Obj23 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.9f, -0.25f, 0 ), false );
			Script_Functions.objSetScale( Obj23, new Vector3( angleEx*2.5f, 2.5f, 2.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj23, new Vector3( angleEx*2.5f, 2.5f, 2.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj23, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj23, 255, 0, 18, 12 );


			yield return new WaitForSeconds( 0.1f );
			//ATT_1
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_6", 0, 4, false );
			Script_Functions.objSetAnimation( Attacker, "at001_6", WrapMode.ClampForever, 0.02f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 4 );

			yield return new WaitForSeconds( 0.1f );
			//ATT_3
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_4", 6, 10, false );
			Script_Functions.objSetAnimation( Attacker, "at001_4", WrapMode.ClampForever, 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 6 );
			GameObject Obj24 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.5f, -0.4f, 0 ), false );
			Script_Functions.objSetScale( Obj24, new Vector3( angleEx*3.5f, 3.5f, 3.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj24, new Vector3( angleEx*3.5f, 3.5f, 3.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj24, Camera.mainCamera.gameObject, Vector3.back*2f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj24, 255, 0, 18, 12 );

			GameObject Obj25 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.9f, -0.15f, 0 ), false );
			Script_Functions.objSetScale( Obj25, new Vector3( angleEx*2.5f, 2.5f, 2.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj25, new Vector3( angleEx*2.5f, 2.5f, 2.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj25, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj25, 255, 0, 18, 12 );

			yield return new WaitForSeconds( 0.1f );
			//ATT_1
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_6", 0, 4, false );
			Script_Functions.objSetAnimation( Attacker, "at001_6", WrapMode.ClampForever, 0.02f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 4 );

			yield return new WaitForSeconds( 0.1f );
			//ATT_4
			Script_Functions.objAddClipAnim( Attacker, "at001", "at001_5", 6, 10, false );
			Script_Functions.objSetAnimation( Attacker, "at001_5", WrapMode.ClampForever, 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 6 );
			GameObject Obj26 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.5f, -0.5f, 0 ), false );
			Script_Functions.objSetScale( Obj26, new Vector3( angleEx*3.5f, 3.5f, 3.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj26, new Vector3( angleEx*3.5f, 3.5f, 3.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj26, Camera.mainCamera.gameObject, Vector3.back*2f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj26, 255, 0, 18, 12 );

			GameObject Obj27 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.9f, -0.25f, 0 ), false );
			Script_Functions.objSetScale( Obj27, new Vector3( angleEx*2.5f, 2.5f, 2.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj27, new Vector3( angleEx*2.5f, 2.5f, 2.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj27, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj27, 255, 0, 18, 12 );

			yield return new WaitForSeconds( 0.2f );
			//ATT_21
			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever, 0.2f );
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0, 4, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.1f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 4 );

			yield return new WaitForSeconds( 0.1f );

			//ATT_22
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 5, 10, false );
			// at002_2 is played with a 0.2 blend at speed 6. The final pair reuses the y offsets
			// of the first stage, -0.6 and -0.35.
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.2f );
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 6 );
			GameObject Obj28 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.5f, -0.6f, 0 ), false );
			Script_Functions.objSetScale( Obj28, new Vector3( angleEx*3.5f, 3.5f, 3.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj28, new Vector3( angleEx*3.5f, 3.5f, 3.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj28, Camera.mainCamera.gameObject, Vector3.back*2f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj28, 255, 0, 18, 12 );

			GameObject Obj29 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705083, Attacker.NPCObjectView.gameObject, new Vector3( angleEx*0.9f, -0.35f, 0 ), false );
			Script_Functions.objSetScale( Obj29, new Vector3( angleEx*2.5f, 2.5f, 2.5f ) );
			Script_Functions.objSetScaleFade( objMehaviour, Obj29, new Vector3( angleEx*2.5f, 2.5f, 2.5f ), new Vector3( angleEx*0.5f, 0.5f, 0.5f ), 15, 12 );
			Script_Functions.objTranslateTo( Obj29, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj29, 255, 0, 18, 12 );

			yield return new WaitForSeconds( 0.5f );
			// The slash is detached after a 0.5 second wait, which is the longest pause in this
			// method.
			Script_Functions.objDetach( TempObj01 );
			//归位动作 IDLE
			if( Attacker.IsDead() == true )
				yield break;

			// This point is reached only if the attacker is alive after all 1.685 seconds of
			// waiting. A death during the sequence skips both the idle reset and the ending of
			// Obj.
			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f );
			Script_Functions.objSetLife( Obj, 0 );
		}

		//普攻-水
		protected IEnumerator SkillHit49933( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
		{

			// Each offset comes from Random.Range with float bounds, so it falls between -0.4 and
			// 0.4 inclusive. The offsets jitter the hit effect on x and y only, and z comes from
			// the tag position.
			float ranfireX = Random.Range( -0.4f, 0.4f );
			float ranfireY = Random.Range( -0.4f, 0.4f );
			
			Vector3 Position = Vector3.zero;
			// Avatars read the hurt tag from the PC tag index set, and every other type reads it
			// from the NPC set. Position starts at zero and is filled through ref.
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
			// The effect appears at the jittered hurt point. For example, a tag at (1, 2, 0) with
			// offsets 0.3 and -0.1 gives (1.3, 1.9, 0).
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position+new Vector3( ranfireX, ranfireY, 0 ) );
			// The defender flashes white with arguments 3, 1, 0.2 and 0 at the same moment the hit
			// effect is created.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0 );
			Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1, false);
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );
			// All the work happens in the coroutine's first step, and yield break ends it without
			// any wait.
			yield break;
		}


		//水火齐天
		protected IEnumerator SkillMagic49934( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData )
		{
			// The Obj and angleEx setup is the same as in SkillMagic49933. The waits here add up
			// to 0.18 + 0.22 + 0.08 + four waits of 0.05 + 0.4 = 1.08 seconds.
			GameObject Obj = Script_Functions.objCreateEmptyObject( objMehaviour.transform );
		
			float Angle = Script_Functions.objGetAngleEx( Attacker.NPCObjectView.gameObject );
			float angleEx = 1f;
			if( Angle == 90f )
			{
				angleEx *= 1f;
			}
			else
			{
				angleEx *= -1f;
			}

			if( Attacker.IsDead() == true )
				yield break;

			//ATT_12
			Script_Functions.objSetAnimation( Attacker, "at002", WrapMode.ClampForever, 0.1f );//老函数 无过渡速度
			// at002_1 is registered with arguments 0 and 7 and played at speed 14, which is more
			// than double the highest speed used in SkillMagic49933.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_1", 0, 7, false );
			Script_Functions.objSetAnimation( Attacker, "at002_1", WrapMode.ClampForever, 0.1f );//新函数 加上了过渡速度
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 14 );
			
			yield return new WaitForSeconds( 0.18f );
			
			// Here Empty01 exists for 0.22 seconds: it is attached after the first wait and ended
			// right after the slash is created.
			GameObject Empty01 = Script_Functions.objAttachToTagEx( Attacker, 0, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01 );
			// Obj2 has a z offset of -0.5 and, like Obj1 in SkillMagic49933, a -angleEx x scale,
			// with fade arguments 12 and 9.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705080, Empty01, new Vector3( angleEx*0.2f, 0, -0.5f ), false );
			Script_Functions.objSetScale( Obj2, new Vector3( -angleEx*2.6f, 2.6f, 2.6f ) );
			Script_Functions.objTranslateTo( Obj2, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetMixerFadeOut( objMehaviour, Obj2, 255, 0, 12, 9 );

			yield return new WaitForSeconds( 0.22f );
			GameObject TempObj01 = null;
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020 , "790026" );
			// This slash passes 1.08, 1.08, 0.3 and Vector3.forward, where SkillMagic49933 passes
			// 1, 1, 0.2 and Vector3.up. It also loads a different material pair.
			TempObj01 = Script_Functions.objAddSwordSlash( Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 1.08f, 1.08f, 0.3f, true, 0, useMaterial, Vector3.forward  );
			Script_Functions.objPlaySoundEffect(TempObj01, "swd009", 1, false);
			Script_Functions.objSetLife( Empty01, 0 );

			// at002_2 is registered with arguments 8 and 14 and played at speed 7, half the speed
			// used for at002_1.
			Script_Functions.objAddClipAnim( Attacker, "at002", "at002_2", 8, 14, false );
			Script_Functions.objSetAnimation( Attacker, "at002_2", WrapMode.ClampForever, 0.1f );//新函数 加上了过渡速度
			Script_Functions.objSetAnimaSpeed( Attacker.NPCObjectView.gameObject, 7 );

			yield return new WaitForSeconds( 0.08f );
			//！可能会导致走砍也出现翻滚效果
			GameObject Obj7 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705081, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*1.25f, 0, -0.45f ), false );
			Script_Functions.objSetScale( Obj7, new Vector3( -angleEx*1.6f, 1.6f, 1.6f ) );
			Script_Functions.objTranslateTo( Obj7, Camera.mainCamera.gameObject, Vector3.back*2f );
			// The speed is set on the effect object itself: 20 for the 705081 effects, and 40 for
			// Obj80 and Obj81.
			Script_Functions.objSetAnimaSpeed( Obj7, 20 );

			yield return new WaitForSeconds( 0.05f );
			GameObject Obj70 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705081, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*0.9f, 0, -0.55f ), false );
			Script_Functions.objSetScale( Obj70, new Vector3( -angleEx*2.4f, 2.4f, 2.4f ) );
			Script_Functions.objTranslateTo( Obj70, Camera.mainCamera.gameObject, Vector3.back*1f );
			Script_Functions.objSetAnimaSpeed( Obj70, 20 );
			// Obj80 is the only 705096 object. It is created in the same wait step as Obj70 and
			// Obj81, so all three appear together.
			GameObject Obj80 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705096, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*1.1f, 0, -0.85f ), false );
			Script_Functions.objSetScale( Obj80, new Vector3( -angleEx*3f, 3f, 3f ) );
			Script_Functions.objTranslateTo( Obj80, Camera.mainCamera.gameObject, Vector3.back*3f );
			Script_Functions.objSetAnimaSpeed( Obj80, 40 );

			GameObject Obj81 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705081, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*1.15f, 0, -0.45f ), false );
			Script_Functions.objSetScale( Obj81, new Vector3( -angleEx*1.6f, 1.6f, 1.6f ) );
			Script_Functions.objTranslateTo( Obj81, Camera.mainCamera.gameObject, Vector3.back*4f );
			Script_Functions.objSetAnimaSpeed( Obj81, 40 );

			yield return new WaitForSeconds( 0.05f );
			Script_Functions.objDetach( TempObj01 );//！可能会导致走砍也出现翻滚效果
			// The last three 705081 effects step outward 0.05 seconds apart, with z -0.65, -0.95
			// and -1.45 and scales 3.2, 4 and 4.8. They pass Vector3.forward times 1, 2 and 3
			// instead of Vector3.back.
			GameObject Obj71 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705081, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*1.1f, 0, -0.65f ), false );
			Script_Functions.objSetScale( Obj71, new Vector3( -angleEx*3.2f, 3.2f, 3.2f ) );
			Script_Functions.objTranslateTo( Obj71, Camera.mainCamera.gameObject, Vector3.forward*1f );
			Script_Functions.objSetAnimaSpeed( Obj71, 20 );
			
			yield return new WaitForSeconds( 0.05f );
			GameObject Obj72 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705081, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*1.05f, 0, -0.95f ), false );
			Script_Functions.objSetScale( Obj72, new Vector3( -angleEx*4f, 4f, 4f ) );
			Script_Functions.objTranslateTo( Obj72, Camera.mainCamera.gameObject, Vector3.forward*2f );
			Script_Functions.objSetAnimaSpeed( Obj72, 20 );
			
			yield return new WaitForSeconds( 0.05f );
			GameObject Obj73 = Script_Functions.objCreateObjectRelative( objMehaviour.transform, 705081, Attacker.NPCObjectView.gameObject, new Vector3( -angleEx*1f, 0, -1.45f ), false );
			Script_Functions.objSetScale( Obj73, new Vector3( -angleEx*4.8f, 4.8f, 4.8f ) );
			Script_Functions.objTranslateTo( Obj73, Camera.mainCamera.gameObject, Vector3.forward*3f );
			Script_Functions.objSetAnimaSpeed( Obj73, 20 );

			// This 0.4 second wait is the last pause before the alive check. A death at any point
			// in the 1.08 seconds skips the idle reset and the ending of Obj.
			yield return new WaitForSeconds( 0.4f );
			//归位动作 IDLE
			if( Attacker.IsDead() == true )
				yield break;

			Script_Functions.objSetAnimation( Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f );
			Script_Functions.objSetLife( Obj, 0 );	
		}

		//普攻-火
		protected IEnumerator SkillHit49934( SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex )
		{
			// The body matches SkillHit49933 step for step, including the 700310 effect and the
			// hit001 sound, so both hit styles currently look and sound the same.
			float ranfireX = Random.Range( -0.4f, 0.4f );
			float ranfireY = Random.Range( -0.4f, 0.4f );
			
			Vector3 Position = Vector3.zero;
			if( Defender.type == Solleren.Characters.NPC_TYPE.AVATAR )
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT );
			else
				Script_Functions.objGetTagPosition( ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT );
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position+new Vector3( ranfireX, ranfireY, 0 ) );
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0 );
			Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1, false);
			// Vector3.back*5 is a larger value than any effect in the two magic methods passes to
			// objTranslateTo.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back*5f );
			yield break;
		}

    }

}
