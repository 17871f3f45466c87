/*
 * Plays skill 1003. SkillMagic1003 starts an attacker animation and a sound, then spawns two
 * effects at once near the attacker, each also attached to the defender. After 0.6 seconds it adds
 * a third effect, flashes the defender, plays a second sound and blends back to idle. The cast and
 * hit coroutines only yield one frame.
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
		protected IEnumerator SkillCast1003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillMagic1003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			// Life of 240 here, longer than the 180 used by skills 1001 and 1002.
			Script_Functions.objSetLife(Obj, 240);
			// Blends into the clip over 0.15 seconds and holds its last frame until the idle call
			// below.
			Script_Functions.objSetAnimation(Attacker, "w05at00004", WrapMode.ClampForever , 0.15f );	
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg044", 1f, false);
				
			// Offset (-0.1, -1.8, 0) from the attacker view; the second effect below sits at (0,
			// -1.5, 0).
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform , 700529 , Attacker.NPCObjectView.gameObject, new Vector3(-0.1f, -1.8f, 0) , false );
			Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back*4);
			// Passes 0 and 255 as one pair and 20 and 0 as another to the mixer fade on this
			// effect.
			Script_Functions.objSetMixerFade(objMehaviour , Obj2 ,
				 0 , 255 ,
				 20 , 0);
			// Attaches this effect to the defender view with an argument of 3; Obj3 and Obj4 use
			// the same call.
			Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject , 3);	
			
			// 另一次放炮
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform , 700534   , Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.5f, 0) , false );
			Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back*5);	
			Script_Functions.objAddChild(Obj3, Defender.NPCObjectView.gameObject , 3);	
			Script_Functions.objSetAnimaSpeed(Obj3, 30);
			
			// The only wait in the coroutine; the third effect, the flash, the second sound and
			// idle all start together after it.
			yield return new WaitForSeconds(0.6f);
			
			// Each later effect pulls toward the camera by a larger amount: Obj2 by 4, Obj3 by 5
			// and Obj4 by 6, each along Vector3.back.
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform , 700526   , Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.5f, 0) , false );
			Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back*6);	
			Script_Functions.objAddChild(Obj4, Defender.NPCObjectView.gameObject , 3);	
			Script_Functions.objSetAnimaSpeed(Obj4, 40);
			
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3,1,0.3f);	
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg024", 1f, false);
			// Blends back to idle over 0.2 seconds in the same frame as the flash and sound.
			Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop , 0.2f);
			// Adds one more frame before the coroutine finishes.
			yield return null;
		}
		
		protected IEnumerator SkillHit1003(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
		{
			yield return null;
		}		
	}
}
