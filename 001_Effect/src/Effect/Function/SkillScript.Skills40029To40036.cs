/*
 * Coroutines that stage the effects and sounds for skills 40029 to 40036 by calling
 * Script_Functions helpers with effect ids, offsets, scales, fade values and sound names, each
 * time passing objMehaviour.transform. Timing comes only from yield return WaitForSeconds steps,
 * so all calls between two waits are issued in the same frame, and moving a call across a wait
 * changes when it is seen. The methods share no fields and read only their parameters, the main
 * camera and Script_Functions. SkillMagic40030 is the only method that starts another coroutine,
 * Blin40030, on objMehaviour, so the two run side by side.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace Effect.Function
{
    public partial class SkillScript
    {
        /// <summary>
        /// Does all its work in the first step and then ends: the effect, both sounds and the
        /// defender flash are issued in one frame with no wait, so "hit003" and "bomb007" start
        /// together on Obj1.
        /// </summary>
        protected IEnumerator SkillHit40029(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position starts at Vector3.zero and is filled by reference. The tag index set
            // depends on Defender.type: NPC_TYPE.AVATAR uses MODELTAGINDEX_PC, and every other
            // type uses MODELTAGINDEX_NPC, so a new character type falls into the NPC branch.
            Vector3 Position = Vector3.zero;
            if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            // Obj1 is created at the hurt-tag position found above and then gets a back offset of
            // 5 relative to the main camera.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);


            // The flash gets Color.white with 3f, 1, 0.2f and 0; SkillMagic40032 to 40035 pass the
            // same arguments for their defender flash.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
			Script_Functions.objPlaySoundEffect(Obj1, "bomb007", 1f, false);
            yield break;
        }

         #region SkillCast40030

         /// <summary>
         /// Yields nothing, so a coroutine started from it finishes on its first MoveNext. The same
         /// holds for every other SkillCast and SkillHit method here except SkillHit40029.
         /// </summary>
         protected IEnumerator SkillCast40030(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }

         /// <summary>
         /// Scatters 30 pairs of objects over an ellipse centred on hitPosition, one pair per pass
         /// with a 0.02 second wait between, so the spread takes at least 0.6 seconds.
         /// SkillMagic40030 starts it through objMehaviour.StartCoroutine, so it keeps its own
         /// schedule beside that method.
         /// </summary>
         protected IEnumerator Blin40030(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, Oblefen.GameData._MAGICDATA_ pMagicData)
         {
             for (int i = 0; i < 30; i++)
             {
                 float theta = Random.Range(0, 2 * Mathf.PI); //角度
                 // r places the point between the centre (0) and the ellipse edge (1). Because r
                 // itself is uniform rather than its square root, points land near the centre more
                 // often than an even spread per area would give.
                 float r = Random.Range(0, 1f);

               

                 // The offset lies on an ellipse in the XZ plane with half-widths from
                 // GetRange_TargetCircle_X and _Y. With X=4, Y=2, theta=PI/2 and r=0.5 the offset
                 // is about (0, 0, 1). Y stays 0, so every point sits at hitPosition's height.
                 Vector3 pos = new Vector3(pMagicData.GetRange_TargetCircle_X() * Mathf.Cos(theta) * r, 0, pMagicData.GetRange_TargetCircle_Y() * Mathf.Sin(theta) * r);
                 // Two objects are made at the same point: Empty with id 0 and ObjAttachTo with
                 // the effect id. objAddChild then links them with ObjAttachTo passed first and
                 // Empty second, and only Empty is given the move target below.
                 GameObject Empty = Script_Functions.objCreateObject(objMehaviour.transform, 0, hitPosition + pos);
                 GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 701360, hitPosition + pos);
                 Script_Functions.objAddChild(ObjAttachTo, Empty, 1);
                 // The target is 10 units straight above Empty's start; for example, a start at
                 // (1, 0, 2) gives (1, 10, 2). The same Attacker and Defender are passed on every
                 // pass.
                 Script_Functions.objSetMoveTo(Attacker, Defender, Empty, Empty.transform.position + Vector3.up * 10f, 5f, 0.3f, true);
                 // Fades from 255 to 0 with 30 and 20 as the last two values; the scale of 2 is
                 // set after it in the same frame, before the wait.
                 Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 255, 0, 30, 20);
                 Script_Functions.objSetScale(ObjAttachTo, new Vector3(2f, 2f, 2f));

                 // Each WaitForSeconds lasts at least one frame, so at low frame rates the 30
                 // passes take longer than 0.6 seconds.
                 yield return new WaitForSeconds(0.02f);
             }

             yield break;
         }

        /// <summary>
        /// Plays the attacker's at002 animation in two frame ranges around a burst of effects on
        /// the defender. The waits are 0.7, 0.5, 0.3 and 0.9 seconds, so the attacker returns to
        /// IDLE about 2.4 seconds after the method starts.
        /// </summary>
        protected IEnumerator SkillMagic40030(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            // Obj is an empty object with no life set until the end, where objSetLife(Obj, 0) runs
            // after the last wait.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // The full at002 clip is set first, then frames 0 to 7 are added as at002_1 and played
            // clamped. After the 0.7 second wait, frames 8 to 18 are added as at002_2 the same
            // way, which splits one clip into two timed halves.
            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever);

            // Obj1 is placed at the attacker with zero offset, tinted (0.5, 0, 0.5), scaled 3.5
            // and given speed 10. Its fade uses 20 and 60, not the 30 and 20 used in Blin40030.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701339, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objSetColor(Obj1, new Color(0.5f, 0, 0.5f));
            Script_Functions.objSetAnimaSpeed(Obj1, 10);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 20, 60);
			Script_Functions.objPlaySoundEffect(Obj1, "cg047", 1f, false);

            // 锁定
            GameObject Empty = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 0, Defender.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701355, Defender.NPCObjectView.gameObject, new Vector3(0.3f, -1.6f, 0f), false);
            // Obj2 gets a back offset of 5 and then a forward offset of 5 from the main camera,
            // with its scale of 10.5 set between the two calls.
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetScale(Obj2, new Vector3(10.5f, 10.5f, 10.5f));
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f);

            // Obj3 uses the same offset against Empty that Obj2 uses against the defender, but is
            // scaled 8.5 instead of 10.5 and given speed 50.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701359, Empty, new Vector3(0.3f, -1.6f, 0f), false);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetScale(Obj3, new Vector3(8.5f, 8.5f, 8.5f));
            Script_Functions.objSetAnimaSpeed(Obj3, 50);


            // First phase: at002_1 plays and the opening effects run for 0.7 seconds before the
            // second half of the clip.
            yield return new WaitForSeconds(0.7f);

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 18, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever);
            // Speed 40 is set on the attacker's view object in the same frame that at002_2 is
            // started.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);


            yield return new WaitForSeconds(0.5f);


            // Obj4 and Obj5 appear 1.2 seconds after the start (0.7 + 0.5). Obj5 carries the
            // "sht024" sound at once and "cg053" 0.3 seconds later.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701357, Empty, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.forward * 2f);
            Script_Functions.objSetScale(Obj4, new Vector3(3f, 3f, 3f));
            Script_Functions.objSetAnimaSpeed(Obj4, 65);

            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701358, Empty, new Vector3(0.3f, -1.6f, 0f), false);
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 6f);
            Script_Functions.objSetScale(Obj5, new Vector3(7.7f, 7.7f, 7.7f));
			Script_Functions.objPlaySoundEffect(Obj5, "sht024", 1f, false);

            yield return new WaitForSeconds(0.3f);
			
			Script_Functions.objPlaySoundEffect(Obj5, "cg053", 1f, false);

            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701356, Empty, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.forward * 3f);
            Script_Functions.objSetScale(Obj6, new Vector3(8.9f, 8.9f, 8.9f));

            // Started on objMehaviour and not yielded on, so the 30-pass scatter runs beside the
            // final 0.9 second wait instead of delaying it. hitPosition and pMagicData are passed
            // through unchanged.
            objMehaviour.StartCoroutine(Blin40030(objMehaviour, Attacker, Defender, hitPosition, pMagicData));

	

            yield return new WaitForSeconds(0.9f);

            // IDLE is set about 2.4 seconds after the start, and objSetLife(Obj, 0) follows in the
            // same frame.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        

        #endregion

        #region SkillHit40030

        protected IEnumerator SkillHit40030(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {


           
            yield break;
        }
        #endregion


        #region SkillCast40031

        protected IEnumerator SkillCast40031(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }

        /// <summary>
        /// Plays the attacker's "mu" animation with a 0.15 blend, then after 0.2 seconds builds
        /// layers of effects on the attacker. After waits of 0.1 and then 0.5 seconds, the attacker
        /// blends back to IDLE over 0.2, about 0.8 seconds in all.
        /// </summary>
        protected IEnumerator SkillMagic40031(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Obj is given life 180 at once here, whereas SkillMagic40030 sets Obj's life only at
            // its end.
            Script_Functions.objSetLife(Obj, 180);
            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.15f);
            // The first effects come 0.2 seconds after the "mu" blend starts.
            yield return new WaitForSeconds(0.2f);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701340, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            // Obj1 and Obj2 get the same objRotationWith call (Y axis, 0.03, 360) and the same
            // forward offset of 5. They differ in id, in scale (1.5 against 1.9) and in the last
            // fade value (30 against 40).
            Script_Functions.objRotationWith(Attacker, Defender, Obj1, new Vector3(0f, 1f, 0f), 0.03f, 360f, false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 30);
			Script_Functions.objPlaySoundEffect(Obj1, "cg030", 1f, false);
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701344, Attacker.NPCObjectView.gameObject, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objSetScale(Obj2, new Vector3(1.9f, 1.9f, 1.9f));
            Script_Functions.objRotationWith(Attacker, Defender, Obj2, new Vector3(0f, 1f, 0f), 0.03f, 360f, false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.forward * 5f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 30, 40);

			// Obj3's scale (1.25, 2.5, 2.5) is not uniform: X is half of Y and Z.
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700412, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.3f, 0f), false);
            Script_Functions.objSetScale(Obj3, new Vector3(1.25f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 2f);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj3, 255, 0, 30, 50);
			Script_Functions.objSetAnimaSpeed(Obj3, 20);

            GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700502, Attacker.NPCObjectView.gameObject, new Vector3(0f, -0.5f, 0f), false);
            Script_Functions.objSetScale(Obj4, new Vector3(0.8f, 0.8f, 0.8f));
            Script_Functions.objSetColor(Obj4, new Color(1f, 0.788f, 0.054f));
            Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, Vector3.back * 3f);
            Script_Functions.objSetAnimaSpeed(Obj4, 60);


            // The second group appears 0.3 seconds after the start (0.2 + 0.1).
            yield return new WaitForSeconds(0.1f);

            GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701341, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.9f, 0f), false);
            Script_Functions.objSetScale(Obj5, new Vector3(1.6f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 4f);

            GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701342, Attacker.NPCObjectView.gameObject, new Vector3(0f, -3.3f, 0f), false);
            Script_Functions.objSetScale(Obj6, new Vector3(1.6f, 2.5f, 2.5f));
            Script_Functions.objTranslateTo(Obj6, Camera.mainCamera.gameObject, Vector3.back * 4f);

            GameObject Obj7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701343, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0f), false);
            Script_Functions.objSetScale(Obj7, new Vector3(1.2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj7, Camera.mainCamera.gameObject, Vector3.back * 1f);


            // Obj71 repeats Obj7's id, offset and scale; the only difference is a forward offset
            // of 1 from the camera instead of a back offset of 1.
            GameObject Obj71 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701343, Attacker.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0f), false);
            Script_Functions.objSetScale(Obj71, new Vector3(1.2f, 2f, 2f));
            Script_Functions.objTranslateTo(Obj71, Camera.mainCamera.gameObject, Vector3.forward * 1f);

			// "cg026" is played on Obj5 once all of this group exists, with no wait between.
			Script_Functions.objPlaySoundEffect(Obj5, "cg026", 1f, false);

            yield return new WaitForSeconds(0.5f);

            // IDLE is set 0.8 seconds after the start, with loop wrap and a 0.2 blend.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            yield break;
        }

        #endregion

        #region SkillHit40031

        protected IEnumerator SkillHit40031(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {



            yield break;
        }

        #endregion

        #region SkillCast40032

        protected IEnumerator SkillCast40032(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }

        /// <summary>
        /// Plays "mu" with a 0.2 blend, plays "cg000" on the attacker after 0.2 seconds, and 0.1
        /// seconds later places one effect at a tag of the attacker. It then sounds "cg019" after
        /// 0.1, flashes the defender after 0.2 and returns to IDLE after 0.2, 0.8 seconds in all.
        /// SkillMagic40033, 40034 and 40035 follow the same timeline, differing only in effect id
        /// and, for 40033, the placement offset.
        /// </summary>
        protected IEnumerator SkillMagic40032(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            // angleEx becomes +1 only when Angle equals 90 exactly and -1 for any other value, so
            // 89.99 or 270 both give -1. Below, it sets the sign of Obj1's X scale.
            if (Angle == 90)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000", 1f, false);
            yield return new WaitForSeconds(0.1f);

            // The tag index is taken from MODELTAGINDEX_PC here without checking Attacker.type.
            // Obj1 is created relative to the returned object and then linked to it with
            // objAddChild.
            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701306, Empty, Vector3.zero, false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj1, 1);
            // With Angle 90 the scale is (2.3, 2.3, 2.3); any other angle gives (-2.3, 2.3, 2.3),
            // and a negative X scale mirrors the object along X in Unity.
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));

            // Obj1 gets life 30, against the 180 set on Obj at the start.
            Script_Functions.objSetLife(Obj1, 30);


            yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Obj1, "cg019", 1f, false);
            yield return new WaitForSeconds(0.2f);

                                       
            // The defender flash comes 0.6 seconds after the start (0.2 + 0.1 + 0.1 + 0.2).
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);

            // A last 0.2 second wait follows before the IDLE blend, giving 0.8 seconds overall.
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            yield break;
        }
        #endregion

        #region SkillHit40032

        protected IEnumerator SkillHit40032(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield break;
        }
        #endregion


        #region SkillCast40033

        protected IEnumerator SkillCast40033(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }

        protected IEnumerator SkillMagic40033(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        { 
             float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000", 1f, false);
            yield return new WaitForSeconds(0.1f);

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            // Only the id 701305 and an offset of (0.05, 0.5, 0) from the tag object set this
            // apart from SkillMagic40032; the steps and waits match.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701305, Empty, new Vector3(0.05f, 0.5f, 0f), false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj1, 1);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));

            Script_Functions.objSetLife(Obj1, 30);
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Obj1, "cg019", 1f, false);
            yield return new WaitForSeconds(0.2f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
			
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            yield break;
        }
        #endregion
		
		
		#region SkillHit40033

        protected IEnumerator SkillHit40033(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield break;
        }
        #endregion

        #region SkillCast40034

        protected IEnumerator SkillCast40034(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }

        protected IEnumerator SkillMagic40034(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        { 
             float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000", 1f, false);
            yield return new WaitForSeconds(0.1f);

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            // Same steps and waits as SkillMagic40032, with effect id 701307 at zero offset.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701307, Empty, new Vector3(0f, 0f, 0f), false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj1, 1);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));

            Script_Functions.objSetLife(Obj1, 30);
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Obj1, "cg019", 1f, false);
            yield return new WaitForSeconds(0.2f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
			
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            yield break;
        }
        #endregion
		
		
		#region SkillHit40034

        protected IEnumerator SkillHit40034(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield break;
        }
        #endregion

        #region SkillCast40035

        protected IEnumerator SkillCast40035(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }

        protected IEnumerator SkillMagic40035(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1f;
            if (Angle == 90)
            {
                angleEx *= 1f;
            }
            else
            {
                angleEx *= -1f;
            }

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);

            Script_Functions.objSetAnimation(Attacker, "mu", WrapMode.ClampForever, 0.2f);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg000", 1f, false);
            yield return new WaitForSeconds(0.1f);

            GameObject Empty = Script_Functions.objAttachToTag(Attacker, 0, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            // Same steps and waits as SkillMagic40032, with effect id 701312 at zero offset.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701312, Empty, Vector3.zero, false);
            Script_Functions.objAddChild(Obj1, Empty, 1);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetAnimaSpeed(Obj1, 1);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 2.3f, 2.3f, 2.3f));

            Script_Functions.objSetLife(Obj1, 30);
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objPlaySoundEffect(Obj1, "cg019", 1f, false);
            yield return new WaitForSeconds(0.2f);
			
			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0);
			
			yield return new WaitForSeconds(0.2f);
			Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);

            yield break;
        }
        #endregion
		
		
		#region SkillHit40035

        protected IEnumerator SkillHit40035(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {

            yield break;
        }
        #endregion
		
		#region SkillCast40036

        /// <summary>
        /// Yields nothing, so starting it ends on the first MoveNext.
        /// </summary>
        protected IEnumerator SkillCast40036(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {

            yield break;
        }
        #endregion
    }
}
