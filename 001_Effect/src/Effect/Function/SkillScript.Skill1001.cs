/*
 * Plays skill 1001 as coroutines. SkillCast1001 and SkillHit1001 only yield one frame.
 * SkillMagic1001 runs the whole sequence: an attacker animation, one effect placed on the
 * attacker, a flash on the defender, then a return to idle, across 0.7 seconds of waits.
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

		protected IEnumerator SkillCast1001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}
	    
		protected IEnumerator SkillMagic1001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Helper object parented under the shell transform; it is given a life of 180 and is
			// not referenced again.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj, 180);
			
			// ClampForever holds the last frame of the clip, so the attacker keeps this pose until
			// the idle call at the end.
			Script_Functions.objSetAnimation(Attacker, "w05at00005", WrapMode.ClampForever, 0.2f);	
            yield return new WaitForSeconds(0.1f);
			
			// 特效
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701001 , Attacker.NPCObjectView.gameObject, new Vector3(0, -1f, 0), false);
			Script_Functions.objSetScale(Obj11, new Vector3(3, 3, 3));
			Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back*5);
			Script_Functions.objSetAnimaSpeed(Obj11, 30);
			
			yield return new WaitForSeconds(0.4f);	
			// Fires 0.5 seconds after the animation starts (0.1 + 0.4), so the flash comes after
			// the effect has spawned.
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2,1,0.3f);	
			yield return new WaitForSeconds(0.2f);
			// Loop wrap restores the repeating idle and ends the hold set by ClampForever above.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
		}
		
		protected IEnumerator SkillHit1001(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}		
	}
}
