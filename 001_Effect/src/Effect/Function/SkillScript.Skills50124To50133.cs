/*
 * Plays the on-screen side of skills 50124 through 50133 as Unity coroutines on the SkillScript
 * partial class. Each SkillMagic method first creates an empty holder object under the shell's
 * transform. It then plays the attacker's swing by cutting "at001" or "at002" into numbered
 * sub-clips, with short WaitForSeconds pauses between them, and some of these methods also attach
 * a sword slash built from a material that dataLoadManager loads. Each SkillMagic method returns
 * the attacker to a looping idle and calls objSetLife on the holder, but only if the attacker
 * passes a death check before the swing and another after the last wait. Each SkillHit method
 * reads the defender's hurt tag position, spawns an effect object there, flashes the defender,
 * plays a hit sound on the effect and calls objTranslateTo against the main camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GData;
using Solleren;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
using Object = UnityEngine.Object;

namespace Effect.Function
{
    public partial class SkillScript
    {
        //天字当先
        protected IEnumerator SkillHit50124(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position starts at zero and is filled by reference, so if the tag lookup leaves it
            // untouched the effect spawns at the origin of whatever space objCreateObject uses.
            Vector3 Position = Vector3.zero;
            // The defender's type only chooses the tag enumeration: an AVATAR is looked up through
            // MODELTAGINDEX_PC.TAGHURT, and every other NPC_TYPE takes the else branch with
            // MODELTAGINDEX_NPC.TAGHURT.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // The effect is created under the shell's transform at the hurt position. Obj1 is kept
            // because the sound and the camera call below both act on it. In this file 700020
            // always goes with "hit000" and a second flash argument of 2.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            // The defender flashes white with the arguments 2, 1, 0.2f and 0. Only 50127 and 50130
            // pass 3 in place of the 2.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			// The sound is attached to the spawned effect rather than to the defender, with the
			// arguments 1.0f and false.
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit000", 1.0f, false);
			// The main camera's GameObject and the offset Vector3.back * 5, which is (0, 0, -5),
			// are passed for the spawned effect.
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            // There is no yield before this point, so the whole hit runs on the coroutine's first
            // step and finishes in that same frame.
            yield break;
        }

        //天追
        protected IEnumerator SkillMagic50125(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // The holder is made before the death check. An attacker that is already dead
            // therefore still leaves a holder, and objSetLife below is never reached for it.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                // Leaving here also skips the idle reset below, so a dead attacker is left with
                // whatever animation it already had.
                yield break;
            }
            // The whole at002 clip is started once, and then the three cut pieces below take over
            // from it in turn.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            // at002 is split into the consecutive ranges 0–3, 4–7 and 8–14. Each name passed to
            // objAddClipAnim is the same string handed to the next objSetAnimation call, so the
            // two must be renamed together.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 3, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.2f);
            // The pauses add up to 0.05 + 0.2 + 0.2 = 0.45 s from the first piece to the return to
            // idle.
            yield return new WaitForSeconds(0.05f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 4, 7, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.15f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 8, 14, false);
            Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.Once);
            yield return new WaitForSeconds(0.2f);
            //Caution
            if (Attacker.IsDead())
            {
                // The attacker can die during the 0.45 s of waits, so the check is repeated before
                // the idle reset and before the holder's life is set.
                yield break;
            }
            // The idle is set with WrapMode.Loop, so it keeps playing after this coroutine ends.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            // objSetLife with 0 on the holder is the last step, and it is reached only on the path
            // where the attacker is still alive.
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //天追
        protected IEnumerator SkillHit50125(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // 700017 goes with "hit002" and a flash argument of 2, the same pair that 50128 and
            // 50129 use.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit002", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        //天天相扣
        protected IEnumerator SkillMagic50126(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // As in the other SkillMagic methods, the holder exists before the first death check
            // can end the coroutine.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            // Here the source clip is at001, split into only two pieces.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once);
            // The two ranges are 0–1 and 2–10, so the first piece is very short and the second
            // covers most of the swing.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 1, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.15f);
            // objSetAnimaSpeed is called on the GameObject of the attacker's NPCObjectView with
            // 10, right after the first piece starts.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // The total wait is 0.1 + 0.2 = 0.3 s, the shortest swing in this file.
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 2, 10, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once, 0.2f);
            yield return new WaitForSeconds(0.2f);
            //Caution
            if (Attacker.IsDead())
            {
                // This is the same second death check as in 50125, placed after the last wait.
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //天天相扣
        protected IEnumerator SkillHit50126(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same effect, flash and "hit000" sound as 50124.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        //天花鲁用
        protected IEnumerator SkillMagic50127(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            // The full at002 clip plays without being cut, and the single wait below covers all of
            // it.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            // The slash material is loaded with 790020 and "790021". Every skill in this file that
            // adds a slash passes these same two values.
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The slash is attached at MODELTAGINDEX_NPC.TAGPOINT01 even when the attacker is an
            // avatar. Its leading floats 1.6f, 1.6f here are larger than the 0.4f or 0.2f and 0
            // used by the later slash skills.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.6f, 1.6f, 0.6f, true, 0, useMaterial, Vector3.forward);
            // There is a single 0.5 s wait between attaching the slash and detaching it.
            yield return new WaitForSeconds(0.5f);
            //Caution
            if (Attacker.IsDead())
            {
                // In this skill the death check comes before objDetach, so an early exit here
                // never reaches objDetach for TempObj01. In 50130 through 50133 the detach runs
                // before the check.
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            // The slash is detached only after the attacker is back in idle.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //天花鲁用
        protected IEnumerator SkillHit50127(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // 700310 goes with "hit001" and a flash argument of 3, the same set that 50130 uses.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit001", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }


        //晓风柔沙
        protected IEnumerator SkillMagic50128(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            // No full-clip objSetAnimation comes first here; the swing starts straight on the
            // first cut piece, 0–6.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.1f);
            // objSetAnimaSpeed is called again for each piece, with 6, then 5, then 5.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            // The pieces 0–6, 7–11 and 12–16 are separated by waits of 0.25 + 0.2 + 0.2 = 0.65 s.
            yield return new WaitForSeconds(0.25f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 7, 11, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_3", 12, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at001_3", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            yield return new WaitForSeconds(0.2f);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            // The return to idle passes the extra 0.1f argument, as in 50129. The other skills
            // omit it.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //晓风柔沙
        protected IEnumerator SkillHit50128(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same effect, flash and "hit002" sound as 50125.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit002", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        //登堂入室
        protected IEnumerator SkillMagic50129(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            // at002 is cut into the ranges 0–3, 4–10 and 11–13 with no full-clip play before them.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 3, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.1f);
            // The objSetAnimaSpeed values for the three pieces are 3, 11 and 6, in that order.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 3);
            // The waits total 0.25 + 0.35 + 0.2 = 0.8 s, the longest swing in this file.
            yield return new WaitForSeconds(0.25f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 4, 10, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 11);
            yield return new WaitForSeconds(0.35f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 11, 13, false);
            Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            yield return new WaitForSeconds(0.2f);
            //Caution
            if (Attacker.IsDead())
            {
                // This death check is the last point where the coroutine can stop before the idle
                // reset.
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //登堂入室
        protected IEnumerator SkillHit50129(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same hit presentation as 50128.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit002", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        //隔山打牛
        protected IEnumerator SkillMagic50130(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            // The full at002 clip starts first, and then the first piece, 0–5, is added and
            // played.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // The slash is added only after this 0.2 s wait, so it is created together with the
            // second piece, 6–14, and not with the first.
            yield return new WaitForSeconds(0.2f);
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The slash uses the same tag and material as 50127, with the leading floats 0.4f and
            // 0.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.4f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 14, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.2f);
            // The second piece gets objSetAnimaSpeed 10 again, the same value as the first.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.3f);
            // The detach runs before the death check, so it happens even when the attacker died
            // during the 0.3 s wait.
            Script_Functions.objDetach(TempObj01);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //隔山打牛
        protected IEnumerator SkillHit50130(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same 700310 effect, "hit001" sound and flash argument of 3 as 50127.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit001", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }


        //项羽缚牛
        protected IEnumerator SkillMagic50131(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once);
            // at001 is split into the ranges 0–3 and 4–9.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // The slash is added only after this 0.3 s wait, so the whole swing takes 0.3 + 0.3 =
            // 0.6 s.
            yield return new WaitForSeconds(0.3f);
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790021");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.4f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 4, 9, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once, 0.1f);
            // objSetAnimaSpeed drops from 10 on the first piece to 5 on the second.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            yield return new WaitForSeconds(0.3f);
            // As in 50130, the detach is placed ahead of the death check.
            Script_Functions.objDetach(TempObj01);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //项羽缚牛
        protected IEnumerator SkillHit50131(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same hit presentation as 50124.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }


        //弯弓射虎
        protected IEnumerator SkillMagic50132(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Once);
            // at002 is split into the ranges 0–6 and 7–16, with objSetAnimaSpeed 5 on the first
            // piece and 10 on the second.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.Once, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 5);
            yield return new WaitForSeconds(0.2f);
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The first slash float is 0.2f here, where 50130 and 50131 pass 0.4f. 50133 uses
            // these same arguments.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.2f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // The total wait is 0.2 + 0.3 = 0.5 s, and the detach follows right after it.
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objDetach(TempObj01);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //弯弓射虎
        protected IEnumerator SkillHit50132(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same hit presentation as 50124.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }

        //隔篱夺食
        protected IEnumerator SkillMagic50133(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,
            Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.Once);
            // at001 is split into the ranges 0–4 and 5–10, with objSetAnimaSpeed 10 on both
            // pieces.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.Once, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.2f);
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The slash arguments match 50132 exactly; the two skills differ only in their source
            // clip, ranges and first speed.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 0.2f, 0, 0.6f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 10, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.Once, 0.1f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // This is the same 0.5 s total as 50132, and the detach again comes before the death
            // check.
            yield return new WaitForSeconds(0.3f);
            Script_Functions.objDetach(TempObj01);
            //Caution
            if (Attacker.IsDead())
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //隔篱夺食
        protected IEnumerator SkillHit50133(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }
            // This is the same hit presentation as 50124, and it also finishes on the first step
            // because nothing in it yields.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(
				Obj1, "hit000", 1.0f, false);
			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            yield break;
        }
    }
}
