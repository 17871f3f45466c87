/*
 * Adds two coroutines for one skill to the partial SkillScript class. SkillMagic50114 plays the
 * attacker's swing in two phases with a slash trail, and SkillHit50114 spawns the impact effect on
 * the defender. The swing cuts clip at001 into frames 0–5 and 6–10 and plays them in turn, waiting
 * 0.2 s and then 0.3 s, before it sets the idle animation. Both methods are IEnumerators, so the
 * steps between yields run only as the coroutine is advanced.
 */
using UnityEngine;
using System.Collections;

using Solleren;
using Solleren.Characters;

using Oblefen.Defines;
using Oblefen.GameData;

using Effect.Function;

namespace Effect.Function
{
	public partial class SkillScript
	{
		protected IEnumerator SkillMagic50114(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			// Obj is created before this check, so exiting here skips the objSetLife call on Obj
			// at the end.
			if (Attacker.IsDead() ) { yield break; }
			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_1", 0, 5, false );										// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_1", WrapMode.ClampForever, 0.2f);								// アニメーション
			yield return new WaitForSeconds(0.2f);

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_2", 6, 10, false );									// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_2", WrapMode.ClampForever, 0.15f);								// アニメーション
	
			//- 剣の弾く線
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790020" );
			// The trail hangs on TAGPOINT02 and uses the material loaded just above. TempObj01 is
			// kept so it can be detached once the swing is over.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker, MODELTAGINDEX_NPC.TAGPOINT02, 1.2f, 0, 1.5f, true, 0, useMaterial, Vector3.forward );
			yield return new WaitForSeconds(0.3f);

			// 死んでたら攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			// This is reached only if the attacker is still alive after 0.5 s of waits (0.2 +
			// 0.3). The same condition holds for the detach below.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop );												// 基本アニメーションに戻す
			Script_Functions.objDetach(			TempObj01 );																					// オブジェクトを切り離して移動を有効に
			Script_Functions.objSetLife(		Obj, 0);																						// 永続効果の場合はセットしない
			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50114(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position starts at zero, and objGetTagPosition then writes the hurt point into it
			// through ref. Avatars read the PC tag table; every other type reads the NPC tag
			// table.
			Vector3	Position = Vector3.zero;

			// 受け手のターゲット位置を得る（タグ方式）
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect( Obj1, "hit000", 1.0f, false );
			// Vector3.back * 5 is (0, 0, -5). Nothing yields before the final yield break, so the
			// whole hit runs on the first advance.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
