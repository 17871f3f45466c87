/*
 * Adds the coroutine pair for skill 50122 to SkillScript. The swing sets clip at001 whole, then
 * plays frames 0–3 and 4–9 as sub-clips, the second at view speed 10. It waits 0.2 s and then 0.3
 * s. If the attacker is alive, it sets idle with 0.15 as the last argument. The hit coroutine
 * spawns effect 700020 at the defender's hurt tag, flashes the defender and plays hit000.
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
		protected IEnumerator SkillMagic50122(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if( Attacker.IsDead() ) { yield break; }

			//- 攻撃側ドラゴンモーション
			Script_Functions.objSetAnimation(	Attacker, "at001", WrapMode.ClampForever);													// アニメーション
			// Sub-clip at001_1 takes frames 0–3 of the clip that was set whole on the line above.
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_1", 0, 3, false );												// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_1", WrapMode.ClampForever, 0.2f);											// アニメーション
			yield return new WaitForSeconds(0.2f);

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_2", 4, 9, false );												// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_2", WrapMode.ClampForever, 0.15f);											// アニメーション
			// Speed 10 applies from the second phase on. The first 0.2 s phase runs at the view's
			// existing speed.
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 10 );
			yield return new WaitForSeconds(0.3f);

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			// This runs only after 0.5 s of waits and a live attacker. It passes 0.15 as the
			// fourth argument.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f );										// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																						// 永続効果の場合はセットしない

			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50122(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position is written through ref, from the PC hurt tag for avatars and from the NPC
			// hurt tag otherwise.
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
			// With no yield before the final yield break, the whole hit runs on the first advance.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
