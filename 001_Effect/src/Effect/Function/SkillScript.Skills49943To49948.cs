/*
 * Plays the attack and hit visuals for a set of numbered skills. Each skill has a SkillHit
 * coroutine for the defender, and all but 49943 also have a SkillMagic coroutine for the attacker.
 * SkillMagic coroutines check Attacker.IsDead, then drive animation; most cut frame ranges out of
 * a base clip with objAddClipAnim and play them in order. They use WaitForSeconds pauses to time
 * sounds, slash trails and spawned effects before putting the attacker back in the idle loop.
 * SkillHit coroutines finish in one step: they find the defender's hurt tag, spawn an effect at a
 * small random offset, flash the defender and play a hit sound. All scene work goes through static
 * Script_Functions helpers, and no state passes between the coroutines.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using static GData;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Characters;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Nothing here waits, so the whole hit is set up in the frame the coroutine starts. The
        /// body matches SkillHit49944 except that it never attaches the effect to the defender
        /// afterwards.
        /// </summary>
        protected IEnumerator SkillHit49943(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Each axis gets its own offset between -0.3 and 0.3, so repeated hits spread out
            // instead of stacking on one point; z is left at zero, keeping the effect at the tag's
            // depth.
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            // Avatars and other NPC types use separate tag index enums, so the hurt tag has to be
            // looked up with the enum matching the defender's type. Position starts at zero and is
            // filled through the ref argument.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Worked example: a hurt tag at (1, 2, 0) with offsets 0.1 and -0.2 places the effect
            // at (1.1, 1.8, 0). The new object is created under the shell's transform.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);			//깜박임 : 2.0배, 1번
            Script_Functions.objPlaySoundEffect(Obj1, "hit000");	//히트
            // Vector3.back * 5 is the offset (0, 0, -5) passed with the main camera's object; the
            // same call with Vector3.forward elsewhere passes (0, 0, 5).
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;
        }


        //20101029 신규. 일반검 스킬.
        protected IEnumerator SkillMagic49944(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject); //캐릭터의 각도를 받아옴.
            float angleEx = 1f;
            if (Angle == 90f)	//왼쪽향일때.
            {
                angleEx *= 1f;
            }
            else    //오른쪽향일때
            {
                angleEx *= -1f;
            }

            //3초 뒤에 스스로 지워짐.
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The timer object is created before the dead check, so it exists even when the
            // coroutine stops at once for a dead attacker.
            Script_Functions.objSetLife(Obj0, 180);

            // Checked before any animation so a dead attacker is never put into the skill pose.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            // ClampForever holds the last frame of "mu" through the 0.7 s wait instead of looping
            // it; 0.15 is the blend value passed to the helper.
            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.15f);

            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mos046");

            yield return new WaitForSeconds(0.7f);

            // Checked again because the attacker can die during the 0.7 s wait; without this a
            // dead character would be put back into the idle loop.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f); //게임스럽게 애니매이션 페이드를 조정합니다.
            yield break;
        }

        /// <summary>
        /// Same steps as SkillHit49943, then hands the new effect and the defender's object to
        /// objAddChild with 3 as the last step.
        /// </summary>
        protected IEnumerator SkillHit49944(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);			//깜박임 : 2.0배, 1번

            Script_Functions.objPlaySoundEffect(Obj1, "hit000");	//일반히트음
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }

        //20101029 신규. 일반검 스킬.
        // 달려가면서 베기 X 5
        protected IEnumerator SkillMagic49945(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Only an angle of exactly 90 gives angleEx = 1; any other reading, even one slightly
            // off 90, gives -1. Every x offset and x scale below is multiplied by angleEx, which
            // mirrors the effects to the side the attacker faces.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject); //캐릭터의 각도를 받아옴.
            float angleEx = 1f;
            if (Angle == 90f)	//왼쪽향일때.
            {
                angleEx *= 1f;
            }
            else    //오른쪽향일때
            {
                angleEx *= -1f;
            }

            //3초 뒤에 스스로 지워짐.
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj0, 180);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            // at002 is set, a sub clip of its frames 0 to 6 is added under the name at002_1, then
            // that sub clip is played; the add has to come before the play call that names it.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.4f);

            // The second half of the swing uses frames 7 to 14, so the two parts share no frame;
            // 0.15 blends out of the pose held during the 0.4 s wait.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 14, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.15f);

            //상세조정 : 비비기
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790030, "790037");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 1.5f, 0.3f, 0.6f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objSetMixerFadeOut(objMehaviour, TempObj01, 255, 0, 30, 40);

            //상세조정 : 일격에는 베기가 필요.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705078, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.4f, -0.5f, 0), false); //캐릭터 밑에 붙어 다닙니다.
            // Two fades are chained: growth from 1.5 to 10, then shrinking to 0. The x scale
            // carries angleEx, so facing 90 runs x from 1.5 to 10 to 0, while the other side runs
            // -1.5 to -10 to 0, flipping the effect horizontally.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx * 1.5f, 1.5f, 1.5f), new Vector3(angleEx * 10f, 10f, 10f), 15, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx * 10f, 10f, 10f), new Vector3(angleEx * 0f, 0f, 0), 15, 25);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4.0f); //항상 카메라 오브젝트 앞에서 움직임.

            // The direction is the attacker's rotation applied to Vector3.forward, so the effect
            // moves the way the attacker faces at this moment; adding (0, 0, 0) changes nothing.
            // The speed passed is 10.
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj1, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 0), 10.0f, false);   //생성 시 바로 바라볼 방향 전진.

            Script_Functions.objSetAnimaSpeed(Obj1, 50); //상세조정 : 비비기만 조금 느리게.
            // Detaches the trail here; the same call is made again at the end of the sequence.
            Script_Functions.objDetach(TempObj01);

            // Obj1 gets a bounded life here, while the trail copies created below get no life call
            // in this method.
            Script_Functions.objSetLife(Obj1, 36); //상세조정 : 이펙트 수명 조정
            // Both sounds start together and play from the effect object, not from the attacker's
            // object.
            Script_Functions.objPlaySoundEffect(Obj1, "swd001");

            //상세조정 : 슉슉슉슉슉 사운드.
            Script_Functions.objPlaySoundEffect(Obj1, "sht009");

            yield return new WaitForSeconds(0.15f);

            // Six copies of 701303 follow, in three pairs 0.1 s apart. The lower row at y = 1
            // steps x by 1.2 (-1, -2.2, -3.4). The upper row at y = 2 sits 0.2 further out (-1.2,
            // -2.4, -3.6). Every x is multiplied by angleEx, so both rows stretch out on the side
            // set by the facing.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1f, 1, 0), false);

            // The x scale also carries angleEx, so each copy mirrors along with its offset; every
            // copy gets animation speed 20.
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //항상 카메라 오브젝트 앞에서 움직임.
            Script_Functions.objSetAnimaSpeed(Obj11, 20);

            GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.2f, 2, 0), false);

            Script_Functions.objSetScale(Obj111, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            // Upper-row copies use Vector3.forward * 5 and lower-row copies use Vector3.back * 5,
            // so the two rows get opposite depth offsets relative to the camera object.
            Script_Functions.objTranslateTo(Obj111, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj111, 20);

            yield return new WaitForSeconds(0.1f);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.2f, 1, 0), false);

            Script_Functions.objSetScale(Obj12, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //항상 카메라 오브젝트 앞에서 움직임.
            Script_Functions.objSetAnimaSpeed(Obj12, 20);

            GameObject Obj112 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.4f, 2, 0), false);

            Script_Functions.objSetScale(Obj112, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj112, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj112, 20);

            yield return new WaitForSeconds(0.1f);

            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -3.4f, 1, 0), false);

            Script_Functions.objSetScale(Obj13, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //항상 카메라 오브젝트 앞에서 움직임.
            Script_Functions.objSetAnimaSpeed(Obj13, 20);

            GameObject Obj113 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -3.6f, 2, 0), false);

            Script_Functions.objSetScale(Obj113, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj113, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj113, 20);
            Script_Functions.objDetach(TempObj01);	//비비기 오브젝트를 이탈.

            // No dead check comes before this, so after 0.75 s in all (0.4 + 0.15 + 0.1 + 0.1) the
            // attacker is set to idle whatever its state.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f); //게임스럽게 애니매이션 페이드를 조정합니다.

            yield break;
        }

        /// <summary>
        /// Step for step the same as SkillHit49944, including the final objAddChild call.
        /// </summary>
        protected IEnumerator SkillHit49945(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);			//깜박임 : 2.0배, 1번

            Script_Functions.objPlaySoundEffect(Obj1, "hit000"); //일반히트음
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }

        //20101029 신규. 보스 일반검 스킬.
        // 베기, X, 5
        protected IEnumerator SkillMagic49946(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            // Same facing rule as SkillMagic49945: exactly 90 gives 1, and anything else gives -1.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject); //캐릭터의 각도를 받아옴.
            float angleEx = 1f;
            if (Angle == 90f)	//왼쪽향일때.
            {
                angleEx *= 1f;
            }
            else    //오른쪽향일때
            {
                angleEx *= -1f;
            }

            //3초 뒤에 스스로 지워짐.
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj0, 180);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            // Uses at001 split into frames 0 to 5 and 6 to 12, where SkillMagic49945 splits at002.
            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever);

            yield return new WaitForSeconds(0.4f);

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.15f);

            //상세조정 : 비비기
            Material useMaterial = dataLoadManager.LoadSlashMaterial(790030, "790039");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 2.0f, 0.0f, 1.0f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objSetMixerFadeOut(objMehaviour, TempObj01, 255, 0, 30, 20);

            // This extra 0.1 s pause is not in SkillMagic49945. It delays the slash effect after
            // the trail starts and brings the whole move to 0.85 s before idle.
            yield return new WaitForSeconds(0.1f);

            //상세조정 : 일격에는 베기가 필요.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705077, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.4f, -0.5f, 0), false); //캐릭터 밑에 붙어 다닙니다.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx * 1.5f, 1.5f, 1.5f), new Vector3(angleEx * 10f, 10f, 10f), 15, 0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj1, new Vector3(angleEx * 10f, 10f, 10f), new Vector3(angleEx * 0f, 0f, 0), 15, 25);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 4.0f); //항상 카메라 오브젝트 앞에서 움직임.

            Script_Functions.objSetMoveDir(Attacker, Defender, Obj1, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 0), 10.0f, false);   //생성 시 바로 바라볼 방향 전진.

            Script_Functions.objSetAnimaSpeed(Obj1, 50); //상세조정 : 비비기만 조금 느리게.
            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetLife(Obj1, 36); //상세조정 : 이펙트 수명 조정
            Script_Functions.objPlaySoundEffect(Obj1, "swd001");
            //상세조정 : 슉슉슉슉슉 사운드.
            Script_Functions.objPlaySoundEffect(Obj1, "sht009");

            yield return new WaitForSeconds(0.15f);

            // The trail uses the same six copies, offsets, scales and timing as SkillMagic49945.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1f, 1, 0), false);

            Script_Functions.objSetScale(Obj11, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //항상 카메라 오브젝트 앞에서 움직임.
            Script_Functions.objSetAnimaSpeed(Obj11, 20);

            GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -1.2f, 2, 0), false);

            Script_Functions.objSetScale(Obj111, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj111, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj111, 20);

            yield return new WaitForSeconds(0.1f);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.2f, 1, 0), false);

            Script_Functions.objSetScale(Obj12, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //항상 카메라 오브젝트 앞에서 움직임.
            Script_Functions.objSetAnimaSpeed(Obj12, 20);

            GameObject Obj112 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -2.4f, 2, 0), false);

            Script_Functions.objSetScale(Obj112, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj112, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj112, 20);

            yield return new WaitForSeconds(0.1f);

            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -3.4f, 1, 0), false);

            Script_Functions.objSetScale(Obj13, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj13, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //항상 카메라 오브젝트 앞에서 움직임.
            Script_Functions.objSetAnimaSpeed(Obj13, 20);

            GameObject Obj113 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701303, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -3.6f, 2, 0), false);

            Script_Functions.objSetScale(Obj113, new Vector3(angleEx * 2.5f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj113, Camera.mainCamera.gameObject, Vector3.forward * 5.0f);
            Script_Functions.objSetAnimaSpeed(Obj113, 20);
            Script_Functions.objDetach(TempObj01);	//비비기 오브젝트를 이탈.

            // As in SkillMagic49945, idle is set with no dead check after the waits.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f); //게임스럽게 애니매이션 페이드를 조정합니다.

            yield break;
        }

        /// <summary>
        /// Identical to SkillHit49945.
        /// </summary>
        protected IEnumerator SkillHit49946(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);			//깜박임 : 2.0배, 1번

            Script_Functions.objPlaySoundEffect(Obj1, "hit000"); //일반히트음
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            yield break;
        }

        //20101029 신규. 일반 단검 스킬.
        protected IEnumerator SkillMagic49947(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            //3초 뒤에 스스로 지워짐.
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // This skill computes no facing value and spawns no effects; it is animation plus one
            // sound, with the timer object made before the dead check.
            Script_Functions.objSetLife(Obj0, 180);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            // at002 is split here into frames 0 to 5 and 6 to 12, not the 0 to 6 and 7 to 14 split
            // that SkillMagic49945 uses under the same sub clip names.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever); 	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);   //일격이라는 스킬을 위한 뒤에 애니매이션을 다르게 넣어둠.

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 12, false);
            // The second segment runs right after the first 0.3 s wait with no dead check, so a
            // character that died during that wait still gets this clip and sound.
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.1f);   //일격이라는 스킬을 위한 뒤에 애니매이션을 다르게 넣어둠.

            //상세조정
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act005");

            yield return new WaitForSeconds(0.3f);

            // Checked only after the second 0.3 s wait; from start to idle the sequence takes 0.6
            // s.
            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.3f); //멈추지 않고 천천히 애니메이션 블랜딩 하는 명령어.
            yield break;
        }

        //20101029 신규. 일반 단검 스킬.
        protected IEnumerator SkillHit49947(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position + new Vector3(ranfireX, ranfireY, 0));
            // Flash strength is 3.0 here against 2.0 in the other hit coroutines, the sound is
            // hit001 instead of hit000, and no objAddChild follows.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3.0f, 1, 0.2f);			//깜박임 : 3.0배, 1번

            Script_Functions.objPlaySoundEffect(Obj1, "hit001");	//일반히트음

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;
        }
	
        //20101029 신규. 일반 예도 스킬.
        protected IEnumerator SkillMagic49948(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            //3초 뒤에 스스로 지워짐.
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Like SkillMagic49947, this is animation and one sound only, with no facing value or
            // spawned effects.
            Script_Functions.objSetLife(Obj0, 180);

            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever); 	//<== Attack, ClampForever 입니다.
            // at003 is cut starting at frame 6, not 0, so frames 0 to 5 of the base clip are not
            // played by this skill; the second part uses frames 9 to 13.
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_1", 6, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at003_1", WrapMode.ClampForever);   //일격이라는 스킬을 위한 뒤에 애니매이션을 다르게 넣어둠.

            yield return new WaitForSeconds(0.15f);

            Script_Functions.objSetAnimation(Attacker, "at003", WrapMode.ClampForever);	//<== Attack, ClampForever 입니다.
            Script_Functions.objAddClipAnim(Attacker, "at003", "at003_2", 9, 13, false);
            Script_Functions.objSetAnimation(Attacker, "at003_2", WrapMode.ClampForever, 0.15f);   //일격이라는 스킬을 위한 뒤에 애니매이션을 다르게 넣어둠.

            //상세조정
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "act007");

            // The waits, 0.15 + 0.25, give 0.4 s to idle, the shortest sequence among these
            // skills.
            yield return new WaitForSeconds(0.25f); //빠르게 마무리 짓겠다.

            if (Attacker.IsDead() == true)
            {
                yield break;
            }
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f); //멈추지 않고 천천히 애니메이션 블랜딩 하는 명령어.
            yield break;
        }

        //20101029 신규. 일반 예도 스킬.
        protected IEnumerator SkillHit49948(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = UnityEngine.Random.Range(-0.3f, 0.3f);
            float ranfireY = UnityEngine.Random.Range(-0.3f, 0.3f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // Spawns effect 700020 where the other hit coroutines spawn 700310; otherwise it
            // matches SkillHit49943, with no objAddChild call.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f);			//깜박임 : 2.0배, 1번

            Script_Functions.objPlaySoundEffect(Obj1, "hit000");	//일반히트음

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            yield break;
        }
    }

}
