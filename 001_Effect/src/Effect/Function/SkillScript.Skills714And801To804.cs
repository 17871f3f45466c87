/*
 * Plays the on-screen effects for skills 714 and 801 to 804 as Unity coroutines on SkillScript.
 * Each method spawns prefabs through Script_Functions, and WaitForSeconds yields between steps set
 * the timing. Cast methods and Hit803 yield once and do nothing else. Magic methods pose the
 * Attacker through split animation clips, attach and detach sword slashes, and place mirrored
 * prefabs beside the Attacker. Hit methods spawn prefabs at or around the Defender. Every object
 * is created under objMehaviour.transform, so spawned effects share that parent.
 */
using System.Collections;
using UnityEngine;

using Solleren.Characters;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using Random = UnityEngine.Random;

namespace Effect.Function
{
    public partial class SkillScript
    {
        #region SkillHit(Attack)
        #region 714
        /// <summary>
        /// Spreads its spawns over about 1.75 s of waits (0.5 + 0.5 + 0.6 + 0.05 + 0.1). Every
        /// prefab is anchored on Defender.NPCObjectView with a local offset, then moved by
        /// objTranslateTo relative to the main camera by a multiple of Vector3.back. A larger
        /// multiple gives a different depth against the camera, which sets the overlap order
        /// between layers.
        /// </summary>
        protected IEnumerator SkillHit714(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // The red flash on the Defender starts at the same moment as the first prefab, before
            // any wait.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2.0f, 1, 1.9f, 0);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700716, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj1, 10);

            yield return new WaitForSeconds(0.5f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700717, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj2, 10);

            yield return new WaitForSeconds(0.5f);

            // Obj3 reuses the 700717 asset and offset from Obj2 but runs at animation speed 20
            // instead of 10.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700717, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj3, 20);


            yield return new WaitForSeconds(0.6f);

            // Obj5 and Obj51 share the asset, offset and scale. Only their camera offsets differ
            // (4 against 7), and only Obj51 gets the water shader.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Defender.NPCObjectView.gameObject, new Vector3(0, -0.8f, 0), false);
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objSetScale(Obj5, new Vector3(4f, 4f, 4f));
            Script_Functions.objSetAnimaSpeed(Obj5, 15);

            GameObject Obj51 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804, Defender.NPCObjectView.gameObject, new Vector3(0, -0.8f, 0), false);
            Script_Functions.objTranslateTo(Obj51, Camera.mainCamera.gameObject, Vector3.back * 7);
            Script_Functions.objSetScale(Obj51, new Vector3(4f, 4f, 4f));
            Script_Functions.objSetAnimaSpeed(Obj51, 15);
            Script_Functions.objSetShader(Obj51, "FY/Water");

            // _Scale is written after objSetShader, to whatever material the renderer holds once
            // the shader has been swapped.
            float _Scale = 0.005f;
            Obj51.renderer.material.SetFloat("_Scale", _Scale);

            yield return new WaitForSeconds(0.05f);

            // Obj4 is offset 0.2 left and 1 down from the Defender, 50 ms after the Obj5 pair.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700718, Defender.NPCObjectView.gameObject, new Vector3(-0.2f, -1f, 0f), false);
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetScale(Obj4, new Vector3(3f, 3f, 3f));
            Script_Functions.objSetAnimaSpeed(Obj4, 20);

            yield return new WaitForSeconds(0.1f);

            // The shake fires 0.1 s after Obj4. Its third argument works out to (0, 16.6666687 ×
            // 2π), about (0, 104.72).
            Script_Functions.objEarthQuake(0.03f, new Vector2(0, 0.07f), new Vector2(0, 16.6666687f) * 2 * Mathf.PI);

            // Obj41 repeats the asset and offset of Obj4 with camera offset 6, x and z scale 2
            // instead of 3, and speed 30. Nothing is awaited after it, so the coroutine ends in
            // the same frame.
            GameObject Obj41 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700718, Defender.NPCObjectView.gameObject, new Vector3(-0.2f, -1f, 0f), false);
            Script_Functions.objTranslateTo(Obj41, Camera.mainCamera.gameObject, Vector3.back * 6);
            Script_Functions.objSetScale(Obj41, new Vector3(2f, 3f, 2f));
            Script_Functions.objSetAnimaSpeed(Obj41, 30);
        }
        #endregion
        #region 801
        /// <summary>
        /// Yields a single null, so the cast coroutine finishes after one frame without spawning
        /// anything.
        /// </summary>
        protected IEnumerator SkillCast801(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// Runs about 0.8 s: a wind-up subclip, a strike subclip with a right-hand sword slash,
        /// then three pairs of prefabs stepping away from the Attacker, ending back in the looping
        /// idle.
        /// </summary>
        protected IEnumerator SkillMagic801(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            
            // angleEx mirrors every x offset and x scale below. An angle of exactly 90 gives 1.
            // Any other value, including a near-90 float result, gives -1.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if(Angle == 90)//우
            {
                angleEx *= 1f;
            }
            else//좌
            {
                angleEx *= -1f;   
            }
            
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            // Each pose plays the base clip, cuts a frame range from it into a named subclip
            // (frames 0–4 here, 5–8 later), and plays that subclip with a trailing float of 0.2f
            // or 0.15f.
            Script_Functions.objSetAnimation(Attacker, "w02at00001", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "w02at00001", "w02at00001_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w02at00001_1", WrapMode.Once, 0.2f);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, "w02at00001", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "w02at00001", "w02at00001_2", 5, 8, false);
            Script_Functions.objSetAnimation(Attacker, "w02at00001_2", WrapMode.Once, 0.15f);

            // The slash object is kept in TempObj01 so the same instance can be detached at the
            // end of the swing.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790038");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1.2f, 1.2f, 0.5f, true, 0, useMaterial, Vector3.down);
            
            yield return new WaitForSeconds(0.2f);

            // Three pairs follow. Each pair is a 700203 prefab at y -0.5, then 0.02 s later a
            // 700805 prefab at y -2.2, with x offsets of -1, -1.8 and -2.6 times angleEx. For
            // angle 90 they step to x -1, -1.8 and -2.6. For any other angle they step to +1, +1.8
            // and +2.6.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1, -0.5f, 0f), false);
            // With angleEx -1 the x scale becomes -3.5, which flips the prefab horizontally to
            // match the offset side.
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx*3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 6);
            Script_Functions.objSetAnimaSpeed(Obj11, 30);

            yield return new WaitForSeconds(0.02f);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700805, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1, -2.2f, 0f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx*4, 4, 4));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj1, 20);

            yield return new WaitForSeconds(0.08f);

            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, -0.5f, 0f), false);
            Script_Functions.objSetScale(Obj21, new Vector3(angleEx*3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 6);
            Script_Functions.objSetAnimaSpeed(Obj21, 30);

            yield return new WaitForSeconds(0.02f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700805, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-1.8f, -2.2f, 0f), false);
            Script_Functions.objSetScale(Obj2, new Vector3(angleEx*4, 4, 4));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj2, 20);
            
            yield return new WaitForSeconds(0.08f);

            GameObject Obj31 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700203, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.6f, -0.5f, 0f), false);
            Script_Functions.objSetScale(Obj31, new Vector3(angleEx*3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj31, Camera.mainCamera.gameObject, Vector3.back * 6);
            Script_Functions.objSetAnimaSpeed(Obj31, 30);

            yield return new WaitForSeconds(0.02f);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700805, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*-2.6f, -2.2f, 0f), false);
            Script_Functions.objSetScale(Obj3, new Vector3(angleEx*4f, 4f, 4f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetAnimaSpeed(Obj3, 20);
            
            yield return new WaitForSeconds(0.08f);
            
            // The slash is detached only after the last 0.08 s wait, so it stays on the hand
            // through all three pairs before idle resumes.
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        }

        /// <summary>
        /// Places one 700020 prefab at the Defender's hurt tag with a random x/y jitter, flashes
        /// the Defender white, plays "hit000" on the prefab, and finishes after one frame.
        /// </summary>
        protected IEnumerator SkillHit801(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // Each offset is drawn from the float range -0.2 to 0.2, so repeated hits land
            // slightly apart.
            float ranfireX = Random.Range(-0.2f, 0.2f);
            float ranfireY = Random.Range(-0.2f, 0.2f);

            Vector3 Position = Vector3.zero;

            // Avatars read the hurt tag through the PC tag index and every other NPC_TYPE through
            // the NPC index. If the lookup fails, Position stays Vector3.zero.
            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0f));

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);
            
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            
            yield return null;
        }
        #endregion

        #region 802
        /// <summary>
        /// Yields once and ends, as the other cast coroutines do.
        /// </summary>
        protected IEnumerator SkillCast802(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// Runs about 1.12 s (0.3 + 0.22 + 0.6): wind-up, a two-handed slash, then two wave pairs
        /// thrown ahead of the Attacker.
        /// </summary>
        protected IEnumerator SkillMagic802(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // Starting from -1 inverts the usual mapping: angle 90 gives -1, and any other angle
            // gives 1.
            float angleEx = -1f;//어차피 검풍은 방향이 반대이니 초기값은 -1이다!!
            if(Angle == 90)//우
            {
                angleEx *= 1f;
            }
            else//좌
            {
                angleEx *= -1f;   
            }

            // The base clip w03at00011 is played here only when IsDead returns true. Subclip _1
            // (frames 1–8) is still added and played in either case.
            if(Attacker.IsDead())
                Script_Functions.objSetAnimation(Attacker, "w03at00011", WrapMode.Once);
            
            Script_Functions.objAddClipAnim(Attacker, "w03at00011", "w03at00011_1", 1, 8, false);
            Script_Functions.objSetAnimation(Attacker, "w03at00011_1", WrapMode.Once, 0.2f);

            yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, "w03at00011", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "w03at00011", "w03at00011_2", 9, 16, false);
            Script_Functions.objSetAnimation(Attacker, "w03at00011_2", WrapMode.Once, 0.15f);
            
            // The Attacker's animation speed is reset right after the strike subclip starts.
            Script_Functions.objResetAnimationSpeed(Attacker.NPCObjectView.gameObject);
            
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790037");
            // Both hands get a slash with the same material and size, and both are detached
            // together after the 0.22 s wait, before the waves spawn.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 0.8f, 0.8f, 0.5f, true, 0, useMaterial, Vector3.down);
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGLHAND, 0.8f, 0.8f, 0.5f, true, 0, useMaterial, Vector3.down);
            
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "swd027", 1f, false);

            yield return new WaitForSeconds(0.22f);
            
            Script_Functions.objDetach(TempObj01);
            Script_Functions.objDetach(TempObj02);

            // Obj21 and Obj11 share asset 704014 and offset (0.8 × angleEx, -0.8). Obj21 sits at
            // camera offset 3 with a water shader at _Scale 0.005, and Obj11 sits at offset 2 with
            // no shader change. Both get the same mixer fade arguments.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704014, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.8f, -0.8f, 0), false);
            Script_Functions.objSetScale(Obj21, new Vector3(angleEx*4, 4, 4));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetShader(Obj21,"FY/Water");
            Obj21.renderer.material.SetFloat("_Scale", 5.0f / 1000.0f);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj21, 255, 0, 12, 12);

            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704014, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.8f, -0.8f, 0), false);
            Script_Functions.objSetScale(Obj11, new Vector3(angleEx*4, 4, 4));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 12, 12);

            // Obj22 and Obj12 sit 4.5 × angleEx ahead. Their x scale is angleEx × -8: 8 when the
            // angle is 90 (angleEx -1) and -8 otherwise. Both get life 36.
            GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704015, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*4.5f, -0.8f, 0), false);
            Script_Functions.objSetScale(Obj22, new Vector3(angleEx*-8f, 8, 8));
            Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objSetAnimaSpeed(Obj22, 25);
            Script_Functions.objSetShader(Obj22,"FY/Water");
            Obj22.renderer.material.SetFloat("_Scale", 2.0f / 1000.0f);
            Script_Functions.objSetLife(Obj22, 36);

            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704015, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*4.5f, -0.8f, 0), false);
            Script_Functions.objSetScale(Obj12, new Vector3(angleEx*-8f, 8, 8));
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 3);
            Script_Functions.objSetAnimaSpeed(Obj12, 25);
            // The wave sound is played on Obj12 rather than on the Attacker.
            Script_Functions.objPlaySoundEffect(Obj12, "swd036", 1f, false);
            Script_Functions.objSetLife(Obj12, 36);

            yield return new WaitForSeconds(0.6f);

            // If the Attacker is dead after the final wait, the coroutine stops here. That skips
            // both the idle animation and objSetLife(Obj, 0), and Obj gets no other objSetLife
            // call in this method.
            if(Attacker.IsDead())
                yield break;
            
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        /// Behaves the same as SkillHit801: jittered 700020 prefab at the hurt tag, white flash,
        /// "hit000" on the prefab.
        /// </summary>
        protected IEnumerator SkillHit802(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            float ranfireX = Random.Range(-0.2f, 0.2f);
            float ranfireY = Random.Range(-0.2f, 0.2f);

            Vector3 Position = Vector3.zero;

            if (Defender.type == NPC_TYPE.AVATAR)
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            else
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position + new Vector3(ranfireX, ranfireY, 0f));

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2.0f, 1, 0.2f, 0);
            
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            
            yield return null;
        }
        #endregion

        #region 803
        /// <summary>
        /// Yields once and ends.
        /// </summary>
        protected IEnumerator SkillCast803(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// Runs about 0.9 s (0.3 + 0.5 + 0.1) through three w03at00010 subclips (frames 0–4, 5–9,
        /// 10–20) with one right-hand slash, then returns to idle.
        /// </summary>
        protected IEnumerator SkillMagic803(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            
            Script_Functions.objSetAnimation(Attacker, "w03at00010", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w03at00010_1", WrapMode.Once, 0.2f);
            
            yield return new WaitForSeconds(0.3f);
            
            Script_Functions.objSetAnimation(Attacker, "w03at00010", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_2", 5, 9, false);
            Script_Functions.objSetAnimation(Attacker, "w03at00010_2", WrapMode.Once, 0.15f);

            // The speed is set to 10 after the strike subclip starts, and again after the third
            // subclip starts, since each objSetAnimation call precedes it.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790034");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_PC.TAGRHAND, 1f, 1f, 0.5f, true, 0, useMaterial, Vector3.down);

            yield return new WaitForSeconds(0.5f);

            Script_Functions.objSetAnimation(Attacker, "w03at00010", WrapMode.Once);
            Script_Functions.objAddClipAnim(Attacker, "w03at00010", "w03at00010_3", 10, 20, false);
            Script_Functions.objSetAnimation(Attacker, "w03at00010_3", WrapMode.Once, 0.15f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            yield return new WaitForSeconds(0.1f);

            // The slash is detached 0.1 s into the third subclip, and the idle loop starts right
            // after.
            Script_Functions.objDetach(TempObj01);

            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f);
        }

        /// <summary>
        /// Yields once and ends, so a hit with skill 803 spawns no effect.
        /// </summary>
        protected IEnumerator SkillHit803(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            yield return null;
        }
        #endregion

        #region 804
        /// <summary>
        /// Yields once and ends. Skill 804 has only this cast coroutine here.
        /// </summary>
        protected IEnumerator SkillCast804(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }
        #endregion
        #endregion
    }
}
