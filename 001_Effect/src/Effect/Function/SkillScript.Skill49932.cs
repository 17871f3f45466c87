/*
 * Two coroutines play one skill's visuals. SkillMagic49932 runs the attacker's cast in timed
 * phases: a short opening clip and flash, then six effects spawned beside the attacker, sent along
 * its facing, scaled in a pulsing chain and faded out, with a sword slash and sound. SkillHit49932
 * marks each hit on the defender with a jittered effect, a white flash and a sound. Both parent
 * what they create under objMehaviour's transform. The cast checks attacker death twice, ends by
 * returning the attacker to idle, and passes Obj to objSetLife with 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Characters;
using Oblefen.GameData;
using Effect.Function;
using Oblefen.Defines;


namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Coroutine for the cast; its yields set the gaps between phases: 0.07s, then 0.3s, then
		/// 0.4s before cleanup.
		/// </summary>
		protected IEnumerator SkillMagic49932(
			SkillShell objMehaviour, NPCCharacter Attacker,
			NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
			// Empty holder under the shell; nothing else uses it until objSetLife(Obj, 0) at the
			// end.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.0f;
            // Exact float comparison: only an angle of exactly 90 keeps angleEx at 1, and any
            // other value, even 89.9, gives -1. Every X offset and X scale below is multiplied by
            // angleEx, so the whole effect mirrors. For example, at 270, Obj01 sits at x = -1.0
            // with X scale -1.4.
            if (Angle == 90)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            // Checked before any animation or object is created, so a dead attacker leaves nothing
            // behind.
            if (Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);

            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, (uint)4, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.1f);
            // Speed 4 here and 6 in the second phase.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 4);
            yield return new WaitForSeconds(0.07f);
            GameObject Empty01 = Script_Functions.objAttachToTagEx(Attacker, 0, MODELTAGINDEX_NPC.TAGPOINT01);
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705084, Empty01, new Vector3(angleEx * 0, 0, 0), false);
            // Uses -angleEx, so this flash's X scale has the opposite sign to the other effects' X
            // scales. Facing 90 gives X = -2.6.
            Script_Functions.objSetScale(Obj1, new Vector3(-angleEx * 2.6f, 2.6f, 2.6f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 1);
            // Fades the flash from 255 to 0. The two trailing values, 12 and 6, are passed as
            // given.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, (uint)12, (uint)6);
            
            yield return new WaitForSeconds(0.3f);
            
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", (uint)5, (uint)10, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            // Obj01 to Obj04 alternate the ids 705085 and 705086 at X offsets 1.0, 0.5, 0.25 and
            // 0, all at height 0.9. Obj05 and Obj06 reuse the same ids as two larger layers.
            GameObject Obj01 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705085, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1.0f, 0.9f, 0), true);
            GameObject Obj02 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705086, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.5f, 0.9f, 0), true);
            GameObject Obj03 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705085, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0.25f, 0.9f, 0), true);
            GameObject Obj04 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705086, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0, 0.9f, 0), true);
            GameObject Obj05 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705085, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 1.1f, 0.9f, 0), true);
            GameObject Obj06 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705086, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * 0, 0.9f, 0), true);


            Script_Functions.objTranslateTo(Obj05, Camera.mainCamera.gameObject, Vector3.forward * 1);
            Script_Functions.objTranslateTo(Obj06, Camera.mainCamera.gameObject, Vector3.forward * 1);

            Script_Functions.objSetScale(Obj01, new Vector3(angleEx * 1.4f, 1, 1.75f));
            Script_Functions.objSetScale(Obj02, new Vector3(angleEx * 1.15f, 1, 1.43f));
            Script_Functions.objSetScale(Obj03, new Vector3(angleEx * 0.9f, 1, 1.10f));
            Script_Functions.objSetScale(Obj04, new Vector3(angleEx * 0.7f, 1, 0.78f));
            Script_Functions.objSetScale(Obj05, new Vector3(angleEx * 2.8f, 1, 3.5f));
            Script_Functions.objSetScale(Obj06, new Vector3(angleEx * 4.4f, 1, 2.55f));

            Script_Functions.objSetShader(Obj05, "FY/Water");
            Script_Functions.objSetShader(Obj06, "FY/Water");

            float _Scale = 0.05f;
            // In Unity, renderer.material returns a per-object material instance, so setting
            // _Scale here changes only Obj05 and Obj06.
            Obj05.renderer.material.SetFloat("_Scale", _Scale);
            Obj06.renderer.material.SetFloat("_Scale", _Scale);
            
            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(angleEx * 1.4f, 1, 1.75f), new Vector3(angleEx * 2.8f, 1, 3.5f), 6, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj02, new Vector3(angleEx * 1.15f, 1, 1.43f), new Vector3(angleEx * 2.3f, 1, 2.85f), 6, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj03, new Vector3(angleEx * 0.9f, 1, 1.10f), new Vector3(angleEx * 1.8f, 1, 2.2f), 6, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj04, new Vector3(angleEx * 0.7f, 1, 0.78f), new Vector3(angleEx * 1.4f, 1, 1.55f), 6, 0);


            // The direction is the attacker's current facing, rotation times forward. The smaller,
            // closer layers get higher speeds: 12 for Obj01, rising to 14.7 for Obj04.
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj01, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 12.0f, false);
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj02, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 13.1f, false);
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj03, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 13.9f, false);
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj04, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 14.7f, false);
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj05, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 12.0f, false);
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj06, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward, 12.0f, false);
            // The slash material is loaded here and handed to objAddSwordSlash. The returned
            // TempObj01 also carries the swing sound and is detached at cleanup.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790026" );
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.0f, 1.0f, 1.2f, true, 0, useMaterial, Vector3.up);
            Script_Functions.objPlaySoundEffect(TempObj01, "swd008", 1, false);

            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(angleEx * 2.8f, 1, 3.5f), new Vector3(angleEx * 2.3f, 1, 2.08f), 3, 6);
            Script_Functions.objSetScaleFade(objMehaviour, Obj02, new Vector3(angleEx * 2.3f, 1, 2.85f), new Vector3(angleEx * 1.9f, 1, 1.75f), 3, 6);
            Script_Functions.objSetScaleFade(objMehaviour, Obj03, new Vector3(angleEx * 1.8f, 1, 2.2f), new Vector3(angleEx * 1.5f, 1, 1.42f), 3, 6);
            Script_Functions.objSetScaleFade(objMehaviour, Obj04, new Vector3(angleEx * 1.4f, 1, 1.55f), new Vector3(angleEx * 1.2f, 1, 1.08f), 3, 6);


            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(angleEx * 2.3f, 1, 2.08f), new Vector3(angleEx * 2.8f, 1, 3.5f), 3, 9);
            Script_Functions.objSetScaleFade(objMehaviour, Obj02, new Vector3(angleEx * 1.9f, 1, 1.75f), new Vector3(angleEx * 2.3f, 1, 2.85f), 3, 9);
            Script_Functions.objSetScaleFade(objMehaviour, Obj03, new Vector3(angleEx * 1.5f, 1, 1.42f), new Vector3(angleEx * 1.8f, 1, 2.2f), 3, 9);
            Script_Functions.objSetScaleFade(objMehaviour, Obj04, new Vector3(angleEx * 1.2f, 1, 1.08f), new Vector3(angleEx * 1.4f, 1, 1.55f), 3, 9);


            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(angleEx * 2.8f, 1, 3.5f), new Vector3(angleEx * 2.3f, 1, 2.08f), 3, 12);
            Script_Functions.objSetScaleFade(objMehaviour, Obj02, new Vector3(angleEx * 2.3f, 1, 2.85f), new Vector3(angleEx * 1.9f, 1, 1.75f), 3, 12);
            Script_Functions.objSetScaleFade(objMehaviour, Obj03, new Vector3(angleEx * 1.8f, 1, 2.2f), new Vector3(angleEx * 1.5f, 1, 1.42f), 3, 12);
            Script_Functions.objSetScaleFade(objMehaviour, Obj04, new Vector3(angleEx * 1.4f, 1, 1.55f), new Vector3(angleEx * 1.2f, 1, 1.08f), 3, 12);

            Script_Functions.objSetScaleFade(objMehaviour, Obj01, new Vector3(angleEx * 2.3f, 1, 2.08f), new Vector3(angleEx * 2.8f, 1, 3.5f), 3, 15);
            Script_Functions.objSetScaleFade(objMehaviour, Obj02, new Vector3(angleEx * 1.9f, 1, 1.75f), new Vector3(angleEx * 2.3f, 1, 2.85f), 3, 15);
            Script_Functions.objSetScaleFade(objMehaviour, Obj03, new Vector3(angleEx * 1.5f, 1, 1.42f), new Vector3(angleEx * 1.8f, 1, 2.2f), 3, 15);
            Script_Functions.objSetScaleFade(objMehaviour, Obj04, new Vector3(angleEx * 1.2f, 1, 1.08f), new Vector3(angleEx * 1.4f, 1, 1.55f), 3, 15);


            // The final shrink to about one sixth of the size uses 6 and 18 for the rings. Obj05
            // and Obj06 use 12 and 18.
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj01, new Vector3(angleEx * 2.8f, 1, 2.5f), new Vector3(angleEx * 0.46f, 1, 0.5f), 6, 18);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj02, new Vector3(angleEx * 2.3f, 1, 2.1f), new Vector3(angleEx * 0.38f, 1, 0.42f), 6, 18);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj03, new Vector3(angleEx * 1.8f, 1, 1.7f), new Vector3(angleEx * 0.3f, 1, 0.34f), 6, 18);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj04, new Vector3(angleEx * 1.4f, 1, 1.3f), new Vector3(angleEx * 0.24f, 1, 0.26f), 6, 18);

            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj05, new Vector3(angleEx * 3.8f, 1, 4.5f), new Vector3(angleEx * 0.56f, 1, 0.7f), 12, 18);
            Script_Functions.objSetScaleFadeOut(objMehaviour, Obj06, new Vector3(angleEx * 4.4f, 1, 2.55f), new Vector3(angleEx * 0.48f, 1, 0.31f), 12, 18);

            // If the attacker is dead here, the coroutine ends before the detach, the idle reset
            // and the objSetLife call below.
            if (Attacker.IsDead())
            {
                yield break;
            }
			yield return new WaitForSeconds(0.4f);
            
            Script_Functions.objDetach(TempObj01);
            // Loops idle with a 0.2 blend once the effects have been scheduled and 0.4s has
            // passed.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
			Script_Functions.objSetLife(Obj, 0);
        	yield break;
		}
		
		/// <summary>
		/// Coroutine called per hit; it does all its work in one frame and then ends.
		/// </summary>
		protected IEnumerator SkillHit49932(SkillShell objMehaviour,NPCCharacter Attacker,NPCCharacter Defender, _MAGICDATA_ pMagicData,int hitIndex)
		{
            // Each axis gets an independent offset in [-0.4, 0.4], so repeated hits scatter. For
            // example, 0.25 and -0.1 place the effect right of and slightly below the hurt point.
            // Z is left unchanged.
            float ranfireX = UnityEngine.Random.Range(-0.4f, 0.4f);
            float ranfireY = UnityEngine.Random.Range(-0.4f, 0.4f);

            Vector3 Position = Vector3.zero;
            // Avatars look up the hurt tag through the PC tag enum and all other types through the
            // NPC enum, so adding a new character type means choosing the right enum here.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            // Flashes the defender white, passing 3.0, 1, 0.2 and 0.0.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f, 0.0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            
			yield break;
		}
		
	}
	
}
