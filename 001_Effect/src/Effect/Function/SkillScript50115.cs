/*
 * Adds the coroutine pair for skill 50115 to SkillScript. The swing cuts clip at002 into frames
 * 0–4 and 5–16 and sets the view speed to 30 for the first phase and 35 for the second. It draws a
 * slash trail at TAGPOINT01 and waits 0.5 s, then 0.6 s. It detaches the trail before checking
 * whether the attacker died, and only then sets the idle animation. The hit coroutine spawns
 * effect 700310 at the defender's hurt tag, flashes the defender and plays hit001 on the effect.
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
		protected IEnumerator SkillMagic50115(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if (Attacker.IsDead() ) { yield break; }

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_1", 0, 4, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_1", WrapMode.ClampForever, 0.3f);										// アニメーション
			// The speed is set on the attacker's view GameObject after the first sub-clip starts.
			// It is set again for the second phase.
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 30 );
			yield return new WaitForSeconds(0.5f);

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at002", "at002_2", 5, 16, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at002_2", WrapMode.ClampForever, 0.15f);									// アニメーション
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 35 );

			//- 剣の弾く線
			Material useMaterial = GData.dataLoadManager.LoadSlashMaterial( 790030, "790031" );
			// TempObj01 stays attached for the whole 0.6 s wait of the second phase.
			GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 0.0f, 0.3f, true, 0, useMaterial, Vector3.forward );
			yield return new WaitForSeconds(0.6f);

			// 切り離す
			Script_Functions.objDetach(TempObj01);

			// 死んでたら攻撃終了
			if ( Attacker.IsDead() ) { yield break; }

			// The detach above has already run by this point. The trail is therefore detached
			// whether or not the attacker lived through the 1.1 s of waits.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop );											// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																					// 永続効果の場合はセットしない

			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50115(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position gets the defender's hurt point through ref. It comes from the PC tags for
			// an avatar and from the NPC tags for any other type.
			Vector3	Position = Vector3.zero;

			// 受け手のターゲット位置を得る（タグ方式）
			if( Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition( ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			}
			GameObject Obj1 = Script_Functions.objCreateObject( objMehaviour.transform, 700310, Position );

			// The fourth argument is 3.0 here, where the 50114 hit passes 2.0.
			Script_Functions.objFlashCos( objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect( Obj1, "hit001", 1.0f, false );
			// The only yield is the final yield break, so the whole hit runs on the first advance.
			Script_Functions.objTranslateTo( Obj1, Camera.mainCamera.gameObject, Vector3.back * 5 );
			yield break;
		}
	}
}
