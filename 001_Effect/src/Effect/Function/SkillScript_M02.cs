/*
 * This file handles skill 302. The cast coroutine only yields one frame. The magic coroutine plays
 * an attack animation, fires one sound at 0.2 s and returns the attacker to idle at 0.8 s. The hit
 * coroutine spawns one effect and flashes the defender.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen;
using GameData = Oblefen.GameData;
using SharpUnit;

/***
 *	@date   : 2014-06-26
 *	@desc   : 魔术 - 无聊幻术
 */
namespace Effect.Function
{

	public partial class SkillScript
	{
		/***
		 *	@desc  : 无聊幻术_吟唱
		 */
		protected IEnumerator SkillCast302(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			yield return null;
		}
		/***
 *	@desc  : 无聊幻术_发动
 */
		protected IEnumerator SkillMagic302(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			Vector3 hitPosition,
			float fAnimRate,
			GameData._MAGICDATA_ pMagicData
			)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			// The empty holder is given life 120 up front, rather than being set to 0 at the close
			// as in SkillMagic301.
			Script_Functions.objSetLife (Obj, 120);
			
			Script_Functions.objSetAnimation (Attacker, "w04at00002", WrapMode.ClampForever, 0.2f);
			
			// The sound waits 0.2 s so that it starts after the 0.2 blend into the attack
			// animation.
			yield return new WaitForSeconds (0.2f);
			
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "cg044", 1.0f, false);
			
			yield return new WaitForSeconds (0.6f);
			
			Script_Functions.objSetAnimation (Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
			
			yield return null;
		}
		/***
 *	@desc  : 无聊幻术_受击
 */
		protected IEnumerator SkillHit302(
			SkillShell objMehaviour, 
			NPCCharacter Attacker,
			NPCCharacter Defender,
			GameData._MAGICDATA_ pMagicData,
			int hitIndex)
		{
			// The hit effect is placed relative to the attacker, 1.2 below it, not at the
			// defender's hurt tag; only the flash is applied to Defender.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative (objMehaviour.transform,
			                                                            700303, 
			                                                            Attacker.NPCObjectView.gameObject, 
			                                                            new Vector3 (0.0f, -1.2f, 0.0f));
			
			Script_Functions.objTranslateTo (Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
			Script_Functions.objSetScale (Obj1, new Vector3 (1.5f, 1.5f, 1.5f));
			Script_Functions.objFlashCos (objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0);
			
			yield return null;
		}

	}
}
