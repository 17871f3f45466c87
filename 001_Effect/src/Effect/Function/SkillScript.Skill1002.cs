/*
 * Plays skill 1002. Only SkillMagic1002 does anything: it starts an attacker animation held by
 * ClampForever and returns to looping idle after 0.7 seconds. The cast and hit coroutines yield a
 * single frame.
 */
using UnityEngine;
using System.Collections;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	public partial class SkillScript
	{
		protected IEnumerator SkillCast1002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
	    
		protected IEnumerator SkillMagic1002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Helper object with a life of 180 that nothing else in this coroutine touches.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			Script_Functions.objSetAnimation(Attacker, "w05at00002", WrapMode.ClampForever, 0.2f);	
            // This wait and the next run back to back, so idle begins 0.1 + 0.6 = 0.7 seconds
            // after the animation starts.
            yield return new WaitForSeconds(0.1f);
			
			yield return new WaitForSeconds(0.6f);
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		}
		
		protected IEnumerator SkillHit1002(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}		
	}
}
