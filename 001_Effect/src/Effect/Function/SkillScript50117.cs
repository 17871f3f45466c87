/*
 * Adds the coroutine pair for skill 50117 to SkillScript. The swing is a single step: clip at001
 * plays whole at view speed 5, with sound swd011 on the attacker's view object. After 0.2 s the
 * coroutine sets the idle animation. The hit coroutine spawns effect 700017 at the defender's hurt
 * tag, flashes the defender and plays hit002.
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
		protected IEnumerator SkillMagic50117(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if( Attacker.IsDead() ) { yield break; }

			Script_Functions.objSetAnimation(		Attacker, "at001", WrapMode.ClampForever, 0.1f);									// アニメーション
			// No sub-clips are cut here, so the whole at001 clip plays at this speed.
			Script_Functions.objSetAnimaSpeed(		Attacker.NPCObjectView.gameObject, 5 );

			// The swing sound goes on the attacker's view object, while the hit sound in
			// SkillHit50117 goes on the spawned effect Obj1.
			Script_Functions.objPlaySoundEffect(	Attacker.NPCObjectView.gameObject, "swd011", 1.0f, false );

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }

			// Both dead checks have already run by here. The idle call and objSetLife after this
			// 0.2 s wait follow with no further check.
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objSetAnimation(	Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f );								// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																		// 永続効果の場合はセットしない

			yield break;
		}

		//- ヒットエフェクト
		protected IEnumerator SkillHit50117(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			// Position is filled through ref, from the PC hurt tag for an avatar and from the NPC
			// hurt tag for any other type.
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
