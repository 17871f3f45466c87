/*
 * Adds the coroutine pair for skill 50116 to SkillScript. The swing first sets clip at002 whole,
 * then plays its frames 0–7 and 8–14 as sub-clips at view speed 7. It waits 0.2 s and then 0.3 s,
 * and draws no slash trail. If the attacker is alive, it sets idle with 0.1 as the last argument.
 * The hit coroutine spawns effect 700503 at the defender's hurt tag, flashes the defender and
 * plays hit003.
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

		protected IEnumerator SkillMagic50116(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead() ) { yield break; }

			//- 攻撃側ドラゴンモーション
			Script_Functions.objSetAnimation(	Attacker, "at002", WrapMode.ClampForever, 0.1f);										// アニメーション
			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_1", 0, 7, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_1", WrapMode.ClampForever, 0.1f);										// アニメーション
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 7 );
			yield return new WaitForSeconds(0.2f);

			//- 攻撃側モーション
			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_2", 8, 14, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_2", WrapMode.ClampForever, 0.1f);										// アニメーション
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 7 );
			// Together with the 0.2 s wait above, the swing lasts 0.5 s before the final dead
			// check.
			yield return new WaitForSeconds(0.3f);

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			// This idle call passes 0.1 as its fourth argument, while the idle calls in 50114 and
			// 50115 pass none.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f );										// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																					// 永続効果の場合はセットしない

			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50116(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// The avatar branch reads the PC hurt tag, and all other types read the NPC hurt tag.
			// The result is written into Position through ref.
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

			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect( Obj1, "hit003", 1.0f, false );

			// This runs after the sound has started on Obj1. It passes the main camera object and
			// an offset of (0, 0, -5).
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
