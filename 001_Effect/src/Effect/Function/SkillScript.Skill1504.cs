/*
 * Plays skill 1504. SkillMagic1504 steps the attacker through five frame ranges of one clip twice
 * while starting eight bursts of Blin1504 sparks. SkillHit1504 places two hit effects at a
 * jittered point on the defender. SkillMagic1504 creates one template object and one slash
 * material and passes both to each Blin1504 burst; the burst clones the template per spark and
 * gives each clone a trail drawn with that material. The template gets zero life only after the
 * last burst has started, so bursts must be started before that step. SkillCast1504 yields one
 * frame and does nothing else.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast1504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            yield return null;
        }

        /// <summary>
        /// Spawns 12 sparks around the attacker, each moving outward along a random direction in
        /// the attacker's forward/up plane. Spawn times are a random running sum scaled so the last
        /// one falls at 0.1 s. With t = [0.4, 1.0, …, 6.0], spark 0 is due at 0.4/6*0.1 ≈ 0.007 s.
        /// A spark that is early waits only one frame and then spawns, so a burst spans at most 12
        /// frames.
        /// </summary>
        private IEnumerator Blin1504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, GameObject Obj4, Material mat)
        {
            float[] thetas = new float[12];
            float[] t = new float[12];

            for (int i = 0; i < 12; ++i)
            {
                thetas[i] = Random.Range(0, Mathf.PI * 2);
                t[i] = Random.Range(0.0f, 1.0f);
                if (i > 0)
                {
                    // The running sum keeps t non-decreasing, so dividing by the last entry places
                    // each spark within 0..1 of the 0.1 s window.
                    t[i] += t[i - 1];
                }
            }


            float now = GData.gameMainTotalTime;
            for (int i = 0; i < 12; ++i)
            {
                if (GData.gameMainTotalTime - now < t[i] / t[t.Length - 1] * 0.1f)
                {
                    yield return null;
                }
                // The vertical part is scaled by 0.4, flattening the directions into an ellipse.
                // Multiplying by the attacker's rotation makes forward follow its facing.
                Vector3 move_dir = Mathf.Cos(thetas[i]) * Vector3.forward + Mathf.Sin(thetas[i]) * Vector3.up * 0.4f;
                // The spawn point sits 1.8 units out along that direction and 0.4 up from the
                // attacker's origin. The spark then travels in that same direction at 12.0.
                Vector3 pos = Attacker.NPCObjectView.gameObject.transform.rotation * move_dir * 1.8f + Vector3.up * 0.4f;
                GameObject ObjTemp = Script_Functions.CloneObject(objMehaviour.transform, Obj4, Attacker.NPCObjectView.gameObject.transform.position + pos);
                Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp, Attacker.NPCObjectView.gameObject.transform.rotation * move_dir, 12.0f, true);
                Script_Functions.objSetLife(ObjTemp, 6);

                Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp, 0.05f, 0, 0.3f, true, 0xff00f0ff, mat);
            }
        }

        protected IEnumerator SkillMagic1504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1.1f;
            if (Angle == 90)
            {
                angleEx *= 1.1f;
            }
            else
            {
                angleEx *= -1.1f;
            }

            // Obj4 is the template that Blin1504 clones for each spark. It is created at the
            // origin and kept until the end of this method.
            GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 614007, Vector3.zero);
            Script_Functions.objSetAnimation(Attacker, "w16at00008", WrapMode.PingPong);
            Script_Functions.objAddClipAnim(Attacker, "w16at00008", "w16at00008_1", 0, 4, false);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_1", WrapMode.PingPong);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht017");

            yield return new WaitForSeconds(0.2f);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701505, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 70);
            Script_Functions.objTranslateTo(Obj1, Attacker.NPCObjectView.gameObject, Vector3.up * 0.5f);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701507, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 30, 80);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701508, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, 0));
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 30, 70);
            Script_Functions.objTranslateTo(Obj3, Attacker.NPCObjectView.gameObject, Vector3.up * 0.5f);

            // The five subclips cover frames 0–4, 5–12, 13–20, 21–28 and 29–32 of w16at00008. Once
            // cut, later steps replay them by name without cutting them again.
            Script_Functions.objAddClipAnim(Attacker, "w16at00008", "w16at00008_2", 5, 12, false);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_2", WrapMode.PingPong);

            // The material is loaded once and shared by all eight bursts.
            Material mat = GData.dataLoadManager.LoadSlashMaterial(790010, "790010");

            // Bursts run as separate coroutines on the SkillShell, so they overlap the animation
            // steps instead of blocking them.
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));
            yield return new WaitForSeconds(0.1f);
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "w16at00008", "w16at00008_3", 13, 20, false);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_3", WrapMode.PingPong);

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "w16at00008", "w16at00008_4", 21, 28, false);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_4", WrapMode.PingPong);


            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));
            yield return new WaitForSeconds(0.1f);
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objAddClipAnim(Attacker, "w16at00008", "w16at00008_5", 29, 32, false);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_5", WrapMode.PingPong, 0.05f);


            yield return new WaitForSeconds(0.05f);
            // The second pass replays the subclips already cut, in order, with four more bursts.
            Script_Functions.objSetAnimation(Attacker, "w16at00008_1", WrapMode.PingPong);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_2", WrapMode.PingPong);
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));
            Script_Functions.objSetAnimation(Attacker, "w16at00008_3", WrapMode.PingPong);
            yield return new WaitForSeconds(0.1f);
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_4", WrapMode.PingPong);
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));

            yield return new WaitForSeconds(0.1f);
            objMehaviour.StartCoroutine(Blin1504(objMehaviour, Attacker, Defender, Obj4, mat));

            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetAnimation(Attacker, "w16at00008_5", WrapMode.PingPong, 0.05f);

            yield return new WaitForSeconds(0.3f);
            // A second clip, cut to frames 0–1, closes the skill with a sound. After 0.3 s the
            // template is released and the attacker returns to idle.
            Script_Functions.objSetAnimation(Attacker, "w16at00007", WrapMode.PingPong);
            Script_Functions.objAddClipAnim(Attacker, "w16at00007", "w16at00007_1", 0, 1, false);
            Script_Functions.objSetAnimation(Attacker, "w16at00007_1", WrapMode.PingPong);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht013");

            yield return new WaitForSeconds(0.3f);
            Script_Functions.objSetLife(Obj4, 0);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);
        }

        /// <summary>
        /// Jitters the impact point by up to 0.3 in x and y. Both effects use the same offset, so
        /// they stay stacked on the defender's hurt tag.
        /// </summary>
        protected IEnumerator SkillHit1504(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            float ranfireX = Random.Range(-0.3f, 0.3f);
            float ranfireY = Random.Range(-0.3f, 0.3f);


            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Obj1, 60);
            Script_Functions.objPlaySoundEffect(Obj1, "hit004");

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f);

            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objSetLife(Obj5, 30);

            // Obj5 holds a scale of 2.5 for the first two 0.1 s steps and shrinks to 2.2 for the
            // last.
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));
            yield return new WaitForSeconds(0.1f);
        }
    }

}
