/*
 * Gives skill ids 1601 to 1608 of this family their handlers by routing them to two shared
 * coroutines. The cast handlers end after one frame. Each magic handler passes only its shell and
 * attacker to Family16Magic, and each hit handler passes only its shell and defender to
 * Family16Hit; the other parameters are dropped. Family16Magic keeps an empty object under the
 * shell while the attacker swings and plays a sound, then returns the attacker to idle after half
 * a second. Family16Hit places effect 701806 at the defender's hurt tag, flashes the defender and
 * hands the effect to the defender's view object.
 */
using System.Collections;
using UnityEngine;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
	/// <summary>
	/// The 1601-1608 ids of the weapon 17 family: casts wait one frame like SkillCast1601, magics
	/// swing the family's basic attack clip, hits play the family's plain blood hit of SkillHit1612.
	/// </summary>
	public partial class SkillScript
	{
		/// <summary>
		/// Yielding null once ends the cast on the next frame with no animation or effect; 1603 to
		/// 1608 below do the same.
		/// </summary>
		protected IEnumerator SkillCast1602(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1603(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1604(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1605(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1606(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1607(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		protected IEnumerator SkillCast1608(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			yield return null;
		}

		/// <summary>
		/// This is not an iterator itself: it returns the helper's enumerator unstarted, so nothing
		/// in Family16Magic runs until the caller first advances it.
		/// </summary>
		protected IEnumerator SkillMagic1601(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1602(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1603(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1604(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1605(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1606(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1607(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		protected IEnumerator SkillMagic1608(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,Vector3 hitPosition,float fAnimRate, _MAGICDATA_ pMagicData)
		{
			return Family16Magic(objMehaviour, Attacker);
		}

		/// <summary>
		/// Returns Family16Hit unstarted, like the magic handlers; hitIndex and pMagicData are not
		/// passed on, so they do not change the hit.
		/// </summary>
		protected IEnumerator SkillHit1601(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		protected IEnumerator SkillHit1602(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		protected IEnumerator SkillHit1603(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		protected IEnumerator SkillHit1604(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		protected IEnumerator SkillHit1605(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		protected IEnumerator SkillHit1606(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		protected IEnumerator SkillHit1607(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			return Family16Hit(objMehaviour, Defender);
		}

		IEnumerator Family16Magic(SkillShell objMehaviour, NPCCharacter Attacker)
		{
			// The empty object is created under the shell's transform. Its life is set to 0 again
			// only after the wait, as is the idle reset, so both run only if the coroutine is
			// advanced past the wait.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			// ClampForever keeps w17at00001 on its last frame until the idle call below replaces
			// it; both calls pass the same 0.2.
			Script_Functions.objSetAnimation(Attacker,"w17at00001",WrapMode.ClampForever,0.2f);
			Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg018", 1f, false);
			yield return new WaitForSeconds(0.5f);
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
			Script_Functions.objSetLife(Obj,0);
		}

		/// <summary>
		/// Shared blood hit. It yields null once, so all the setup happens on the first advance and
		/// the coroutine ends on the next frame.
		/// </summary>
		IEnumerator Family16Hit(SkillShell objMehaviour, NPCCharacter Defender)
		{
			Vector3 Position = Vector3.zero;
			// Avatars and other characters name their hurt tag in different index sets,
			// MODELTAGINDEX_PC and MODELTAGINDEX_NPC, so the type check picks which TAGHURT to
			// read.
			if(Defender.type == NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
			else
				Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
			// The effect is spawned under the shell at the hurt position before it is sped up,
			// scaled to twice its size and given its sound, so all of these apply to this one
			// object.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,701806,Position);
			Script_Functions.objSetAnimaSpeed(Obj1,20);
			Script_Functions.objSetScale(Obj1,new Vector3(2f,2f,2f));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3f,1,0.2f,0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit003",1,false);
			// The move toward the main camera comes before objAddChild, which then receives the
			// effect together with the defender's view object.
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);
			yield return null;
		}
	}
}
