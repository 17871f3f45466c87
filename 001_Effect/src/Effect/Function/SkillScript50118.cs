/*
 * Adds the coroutine pair for skill 50118 to SkillScript, following the same steps as 50114 with
 * different values. Clip at001 is cut into frames 0–4 and 5–10, with waits of 0.2 s and 0.3 s, and
 * a slash trail is drawn at TAGPOINT01. The idle animation and the detach of the trail run only if
 * the attacker is still alive after the waits. The hit coroutine spawns effect 700020 at the
 * defender's hurt tag, flashes the defender and plays hit000.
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
		protected IEnumerator SkillMagic50118(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Obj already exists when this exit is taken, and the exit skips the objSetLife call
			// at the end.
			if( Attacker.IsDead() ) { yield break; }

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_1", 0, 4, false );										// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_1", WrapMode.ClampForever, 0.2f);								// アニメーション
			yield return new WaitForSeconds(0.2f);

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_2", 5, 10, false );									// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_2", WrapMode.ClampForever, 0.15f);								// アニメーション

			//- 剣の弾く線
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790020, "790021" );
			// This trail passes 0.6 where 50114 passes 1.2 and 1.5. TempObj01 is held until the
			// detach below.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0, 0.6f, true, 0, useMaterial, Vector3.forward );
			yield return new WaitForSeconds(0.3f);

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			// Here the idle call comes before the detach. Both run only for a live attacker, after
			// 0.5 s of waits.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop );												// 基本アニメーションに戻す
			Script_Functions.objDetach(TempObj01);																							// 切り離す
			Script_Functions.objSetLife(Obj, 0);																							// 永続効果の場合はセットしない

			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50118(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position is written through ref, from the PC hurt tag for avatars and from the NPC
			// hurt tag otherwise.
			Vector3	Position	= Vector3.zero;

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
			// Nothing is yielded before the final yield break, so the hit completes on the first
			// advance.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
