/*
 * Adds the coroutine pair for skill 50120 to SkillScript. The swing sets clip at001 whole, then
 * plays its frames 0–2 and 3–7 as sub-clips, raising the view speed to 10 only for the second. It
 * waits 0.2 s and 0.3 s, then sets the idle animation. The hit coroutine spawns effect 700017 at
 * the defender's hurt tag, flashes the defender and plays hit002 on the effect.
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
		protected IEnumerator SkillMagic50120(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if( Attacker.IsDead() ) { yield break; }

			// The whole clip is set with no fourth argument. at001_1 (frames 0–2) is then added
			// and set in its place.
			Script_Functions.objSetAnimation(	Attacker, "at001", WrapMode.ClampForever);												// アニメーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_1", 0, 2, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_1", WrapMode.ClampForever, 0.2f);										// アニメーション
			yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_2", 3, 7, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_2", WrapMode.ClampForever, 0.2f);										// アニメーション
			// Speed is set only for the second phase. The first 0.2 s phase runs at whatever speed
			// the view already has.
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 10 );
			yield return new WaitForSeconds(0.3f);

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			// This is reached only if the attacker is still alive after 0.5 s of waits.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop );												// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																						// 永続効果の場合はセットしない
	
			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50120(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position is filled through ref, using PC tags for avatars and NPC tags for all other
			// defender types.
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
			// Nothing yields before this, so the whole hit runs at once.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
