/*
 * Adds the coroutine pair for skill 50119 to SkillScript. The swing plays clip at002 as three
 * back-to-back sub-clips: frames 0–6, 7–10 and 11–16. It waits 0.05 s, 0.3 s and 0.3 s after them,
 * 0.65 s in all. It sets no speed and draws no trail. After a final dead check it sets idle with
 * 0.2 as the last argument. The hit coroutine spawns effect 700017 at the defender's hurt tag,
 * flashes the defender and plays hit002.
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
		protected IEnumerator SkillMagic50119(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if( Attacker.IsDead() ) { yield break; }

			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_1", 0, 6, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_1", WrapMode.ClampForever, 0.2f);										// アニメーション
			// With only a 0.05 s wait, at002_2 replaces at002_1 very soon after at002_1 starts.
			yield return new WaitForSeconds(0.05f);

			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_2", 7, 10, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_2", WrapMode.ClampForever, 0.15f);									// アニメーション
			yield return new WaitForSeconds(0.3f);

			// No dead check runs between the first and the last, so all three phases play even if
			// the attacker dies partway.
			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_3", 11, 16, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_3", WrapMode.ClampForever, 0.2f);										// アニメーション
			yield return new WaitForSeconds(0.3f);

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);										// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																					// 永続効果の場合はセットしない

			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50119(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Through ref, Position becomes the PC hurt tag point for an avatar and the NPC hurt
			// tag point for any other type.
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
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect( Obj1, "hit002", 1.0f, false );
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
