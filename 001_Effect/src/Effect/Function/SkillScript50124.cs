/*
 * Adds SkillMagic50124 to SkillScript. It plays clip at001 as sub-clips of frames 0–5 and 6–10,
 * setting the view speed to 10 and then 3, and waits 0.25 s and then 0.3 s. If the attacker is
 * still alive after those 0.55 s, it sets idle with 0.15 as the last argument and calls objSetLife
 * on Obj.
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
		protected IEnumerator SkillMagic50124(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// 攻撃者の位置に空オブジェクト化
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			if( Attacker.IsDead() ) { yield break; }

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_1", 0, 5, false );												// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_1", WrapMode.ClampForever, 0.1f);											// アニメーション
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 10 );
			yield return new WaitForSeconds(0.25f);

			//- 攻撃側ドラゴンモーション
			Script_Functions.objAddClipAnim(	Attacker, "at001", "at001_2", 6, 10, false );											// アニメクリップの追加
			Script_Functions.objSetAnimation(	Attacker, "at001_2", WrapMode.ClampForever, 0.05f);									// アニメーション
			// The second phase runs at speed 3, below the 10 used for the first.
			Script_Functions.objSetAnimaSpeed(	Attacker.NPCObjectView.gameObject, 3 );
			yield return new WaitForSeconds(0.3f);

			// 攻撃終了
			if (Attacker.IsDead() ) { yield break; }
			// An attacker that dies during the 0.55 s of waits skips this idle call and the
			// objSetLife below.
			Script_Functions.objSetAnimation(	Attacker,	PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f );										// 基本アニメーションに戻す
			Script_Functions.objSetLife(		Obj, 0);																						// 永続効果の場合はセットしない

			yield break;
		}
	}
}
