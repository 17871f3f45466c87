/*
 * Coroutines that drive the animation, effects and sound of several skills. For skills 1506 to
 * 1509, a Cast coroutine only yields one frame. A Magic coroutine animates the attacker and
 * launches effect objects toward hitPosition, and a Hit coroutine flashes the defender.
 * SkillHit1505 and SkillHit1508 also spawn impact effects at a jittered point near the defender's
 * hurt tag. All work goes through Script_Functions helpers: objects are created under the
 * SkillShell's transform and their lifetimes are set with objSetLife, with 0 passed when a
 * coroutine is done with an object. SkillMagic1508 starts SkillMagic30201 and SkillMagic1509
 * starts TornadoCreater on the same SkillShell, so those run beside the caller rather than being
 * awaited.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;
namespace Effect.Function
{

    public partial class SkillScript 
    {
        //万剑归一2
        protected IEnumerator SkillHit1505(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            //计时
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            //挂载点
            float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
            // Each offset is drawn from [-0.2, 0.2], and the same pair shifts both Obj1 and Obj5,
            // so the two land on one point; a hurt tag at (1, 2, 0) with draws 0.1 and -0.15 gives
            // (1.1, 1.85, 0).
            float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);
            // Position is filled through the ref argument; if objGetTagPosition leaves it
            // untouched, the effects spawn at the origin plus the jitter.
            Vector3 Position = Vector3.zero;
            // Avatars and other characters use separate tag tables, so the hurt tag comes from
            // MODELTAGINDEX_PC for NPC_TYPE.AVATAR and from MODELTAGINDEX_NPC for every other
            // type.
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY,
                0));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Obj1, 60);

            //添加音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit004",1f,false);

            //武器Flash
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);


            //屏幕Flash
            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
            // Obj5 starts at scale 2.5 and lives 30, half of Obj1's 60.
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objSetLife(Obj5, 30);
            // The three 0.1 s waits make this coroutine run about 0.3 s, with the scale dropping
            // to 2.2 at about 0.2 s.
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            yield return new WaitForSeconds(0.1f);
            Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));
            yield return new WaitForSeconds(0.1f);
        }



        //龙象摆尾
        protected IEnumerator SkillCast1506(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            // Only yields one frame; skill 1506's visible work is in SkillMagic1506 and
            // SkillHit1506.
            yield return null;
        }



        //龙象摆尾2
        protected IEnumerator SkillMagic1506(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            // Obj is an empty carrier that the thrown object is later reparented to and moved
            // with; it gets life 0 at the very end.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // The weapon is hidden and the const display shown until halfway through the flight,
            // when both are switched back.
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);
            // The full clip w16at00002 is registered first so sub-clips can be cut from it: range
            // 0 to 4 plays for 0.2 s at speed 6, then range 5 to 10 at speed 8.
            Script_Functions.objAddClipAnim(Attacker, "w16at00002");
            Script_Functions.objAddClipAnim(Attacker, "w16at00002", "w16at00002_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "w16at00002_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            //添加扩散音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach007",1f,false);

            // 614008 rides on the left-hand tag from the PC table whatever the attacker's type, at
            // scale 2 while it follows the hand.
            GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614008, MODELTAGINDEX_PC.TAGLHAND);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(2, 2, 2));
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "w16at00002", "w16at00002_2", 5, 10);
            Script_Functions.objSetAnimation(Attacker, "w16at00002_2", WrapMode.ClampForever, 0.0f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
            yield return new WaitForSeconds(0.09f);
                    
            // After 0.29 s of wind-up the hand position is read once into pos, and Obj is moved
            // there. Assigning Transform.parent keeps world position, so ObjAttachTo stays at pos
            // but follows Obj from now on instead of the hand.
            Vector3 pos = ObjAttachTo.transform.position;
            Script_Functions.objTranslateTo(Obj, pos, true);
            ObjAttachTo.transform.parent = Obj.transform;
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(8, 8, 8));
            ObjAttachTo.transform.rotation = Quaternion.Euler(270, 0, 0);
            Vector3 dir = hitPosition - ObjAttachTo.transform.position;
            // With d = 6 and speed 120, t = 6 * 60 / 120 = 3 and v has length 120 / 60 = 2 along
            // dir. The same t sets the lifetimes, t * 60 + 1 = 181, and the waits before impact.
            // Float division does not throw, so a d or speed of 0 yields NaN or infinite values
            // here.
            float d = dir.magnitude;
            float t = d * 60 / pMagicData.GetParam_RangeShoot_Speed();
            Vector3 v = dir / d * pMagicData.GetParam_RangeShoot_Speed() / 60;
            // The upward 10 is added after scaling, so it does not change with speed or distance.
            v.y += 10;
            Script_Functions.objSetMoveToAcc(Attacker, Defender, Obj, hitPosition, t, v, 0.3f, false);
            Script_Functions.objSetLife(ObjAttachTo, (uint)(t * 60) + 1);
            Script_Functions.objRotationWith(Attacker, Defender, ObjAttachTo,new Vector3(0,1,0),0.05f,360,false);

            // Two more copies follow the same path from pos with the same t and v, each 0.04 s
            // after the last. They use an alpha-blend shader with alpha 0.5 * (3 - i) / 3, which
            // is 0.5 for i = 0 and about 0.33 for i = 1, so the later copy is fainter.
            for (int i = 0; i < 2; ++i)
            {
                yield return new WaitForSeconds(0.04f);
                GameObject ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objTranslateTo(ObjEx, pos, true);
                // Each copy is a fresh 614008 under its own empty ObjEx, the same pairing as
                // ObjAttachTo under Obj, and both get the main object's lifetime.
                GameObject ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, 614008, pos);
                Script_Functions.objSetScale(ObjAttachToEx, new Vector3(8, 8, 8));
                Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, hitPosition, t, v, 0.3f, false);
                Script_Functions.objRotationWith(Attacker, Defender, ObjAttachToEx,new Vector3(0,1,0),0.05f,360,false);
                Script_Functions.objSetLife(ObjAttachToEx, (uint)(t * 60) + 1);
                Script_Functions.objSetLife(ObjEx, (uint)(t * 60) + 1);
                Script_Functions.objSetShader(ObjEx,"FY/DiffuseAlphaBlend");
                Script_Functions.objSetColor(ObjEx,new Color(0.5f,0.5f,1.0f,0.5f*(3-i)/3f));              
            }
            // The loop already spent 0.08 s, so this first wait ends at t / 2 + 0.04 after launch,
            // 1.54 s for t = 3. The second wait brings the total to t, and the extra 0.04 s puts
            // the impact at 3.04 s.
            yield return new WaitForSeconds(t / 2 - 0.04f);
            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
            yield return new WaitForSeconds(t / 2 - 0.04f);
            yield return new WaitForSeconds(0.04f);
            // Impact effects spawn at hitPosition, not at the thrown object's current position:
            // 701601 first, then 701602 0.05 s later with its own sounds.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701601, hitPosition);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 7);
            //添加扩散音效
            Script_Functions.objPlaySoundEffect(Obj1, "mach008",1f,false);
            yield return new WaitForSeconds(0.05f);
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 701602, hitPosition);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 7);

            //添加扩散音效
            Script_Functions.objPlaySoundEffect(Obj2, "bomb000",1f,false);


            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
            //添加扩散音效
            Script_Functions.objPlaySoundEffect(Obj2, "bomb008",1f,false);

            // By now ObjAttachTo is a child of Obj and also carries its own lifetime of t * 60 +
            // 1.
            Script_Functions.objSetLife(Obj, 0);
        }


        //龙象摆尾2
        protected IEnumerator SkillHit1506(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            //武器Flash
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            // Hit step only flashes the defender white and yields one frame.
            yield return null;
        }



        //割肌剔骨
        protected IEnumerator SkillCast1507(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            // Only yields one frame; the skill's work is in SkillMagic1507 and SkillHit1507.
            yield return null;
        }



        //割肌剔骨2
        protected IEnumerator SkillMagic1507(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            // Runs the same launch and flight sequence as SkillMagic1506 step for step; only the
            // ending at hitPosition differs.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetWeaponDisplay(Attacker, false);
            Script_Functions.objSetConstDisplay(Attacker, true);
            Script_Functions.objAddClipAnim(Attacker, "w16at00002");
            Script_Functions.objAddClipAnim(Attacker, "w16at00002", "w16at00002_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "w16at00002_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
            //添加扩散音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach007",1f,false);

            GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614008, MODELTAGINDEX_PC.TAGLHAND);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(2, 2, 2));
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objAddClipAnim(Attacker, "w16at00002", "w16at00002_2", 5, 10);
            Script_Functions.objSetAnimation(Attacker, "w16at00002_2", WrapMode.ClampForever, 0.0f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
            yield return new WaitForSeconds(0.09f);
                    
            Vector3 pos = ObjAttachTo.transform.position;
            Script_Functions.objTranslateTo(Obj, pos, true);
            ObjAttachTo.transform.parent = Obj.transform;
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(8, 8, 8));
            ObjAttachTo.transform.rotation = Quaternion.Euler(270, 0, 0);
            Vector3 dir = hitPosition - ObjAttachTo.transform.position;
            float d = dir.magnitude;
            float t = d * 60 / pMagicData.GetParam_RangeShoot_Speed();
            Vector3 v = dir / d * pMagicData.GetParam_RangeShoot_Speed() / 60;
            v.y += 10;
            Script_Functions.objSetMoveToAcc(Attacker, Defender, Obj, hitPosition, t, v, 0.3f, false);
            Script_Functions.objSetLife(ObjAttachTo, (uint)(t * 60) + 1);
            Script_Functions.objRotationWith(Attacker, Defender, ObjAttachTo,new Vector3(0,1,0),0.05f,360,false);

            for (int i = 0; i < 2; ++i)
            {
                yield return new WaitForSeconds(0.04f);
                GameObject ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
                Script_Functions.objTranslateTo(ObjEx, pos, true);
                GameObject ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, 614008, pos);
                Script_Functions.objSetScale(ObjAttachToEx, new Vector3(8, 8, 8));
                Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, hitPosition, t, v, 0.3f, false);
                Script_Functions.objRotationWith(Attacker, Defender, ObjAttachToEx,new Vector3(0,1,0),0.05f,360,false);
                Script_Functions.objSetLife(ObjAttachToEx, (uint)(t * 60) + 1);
                Script_Functions.objSetLife(ObjEx, (uint)(t * 60) + 1);
                Script_Functions.objSetShader(ObjEx,"FY/DiffuseAlphaBlend");
                Script_Functions.objSetColor(ObjEx,new Color(0.5f,0.5f,1.0f,0.5f*(3-i)/3f));              
            }
            yield return new WaitForSeconds(t / 2 - 0.04f);
            Script_Functions.objSetConstDisplay(Attacker, false);
            Script_Functions.objSetWeaponDisplay(Attacker, true);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
            // There is no extra 0.04 s wait here, so 701603 appears exactly t after launch, and
            // both its sounds start together.
            yield return new WaitForSeconds(t / 2 - 0.04f);
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701603, hitPosition);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 7);
            Script_Functions.objPlaySoundEffect(Obj1, "mach008",1f,false);

            Script_Functions.objPlaySoundEffect(Obj1, "smk002",1f,false);
            Script_Functions.objSetLife(Obj, 0);
        }


        //割肌剔骨2
        protected IEnumerator SkillHit1507(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            //武器Flash
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);
            yield return null;
        }


        //绕指柔
        protected IEnumerator SkillCast1508(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            // Only yields one frame; the skill's work is in SkillMagic1508 and SkillHit1508.
            yield return null;
        }



        //绕指柔2
        protected IEnumerator SkillMagic1508(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            //锁定区域特效

            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // 701607 is placed on the attacker's view object with a zero offset and scaled
            // slightly taller on y.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701607, Attacker.NPCObjectView.gameObject,
                new Vector3(0, 0, 0), true);
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.6f, 1.5f));


            //播放动作 发射气弹
            Script_Functions.objSetAnimation(Attacker, "w16at00001", WrapMode.ClampForever);
            // Range 0 to 1 of w16at00001 is cut into w16at00001_1 and played at speed 10 for 0.7
            // s, before the full clip is switched to looping.
            Script_Functions.objAddClipAnim(Attacker, "w16at00001", "w16at00001_1", 0, 1);
            Script_Functions.objSetAnimation(Attacker, "w16at00001_1", WrapMode.ClampForever, 0.05f);
            //添加震气发射音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "cg014",1f,false);

            //添加翻腾音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht013",1f,false);


            // ObjTempRef is a template placed at the origin. Every projectile below is a
            // CloneObject copy of it, so it is given life 0 only after the loop and the final 0.2
            // s wait.
            GameObject ObjTempRef = Script_Functions.objCreateObject(objMehaviour.transform, 614006, Vector3.zero);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new WaitForSeconds(0.7f);
            Script_Functions.objSetAnimation(Attacker, "w16at00001", WrapMode.Loop);
            // angleEx is +1 only when objGetAngleEx returns exactly 90, and -1 for any other
            // value, including angles near 90. It mirrors the muzzle offsets and the x scale of
            // the 701608 effects.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }
            //柔弹射颠簸
            Material mat = GData.dataLoadManager.LoadSlashMaterial(790010, "790010");
            // Six rounds of 0.1 + 0.07 = 0.17 s take about 1.02 s. Each round fires two trailed
            // clones and starts one SkillMagic30201 coroutine, giving 12 projectiles and 6 extra
            // coroutines.
            for (int i = 0; i < 6; ++i)
            {
                //计算一个fire上下偏移
                float ranfireY = UnityEngine.Random.Range(0.5f, 0.9f);
                GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, Attacker.NPCObjectView.gameObject,
                    new Vector3(angleEx * 0.65f, 0.65f, 0f), true);
                Script_Functions.objSetScale(Obj11, new Vector3(-angleEx, 1, 1));
                Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5);

                GameObject ObjTemp2 = Script_Functions.CloneObject(objMehaviour.transform, ObjTempRef,
                    Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx, ranfireY, 0));
                // Clones face the attacker's forward and move along it with 0.08 added on z, at
                // speed argument 12; each lives 10 and its trail 15.
                Script_Functions.objSetForwardTo(ObjTemp2, null, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward);
                Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp2, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 0.08f), 12);
                Script_Functions.objSetLife(ObjTemp2, 10);
                Script_Functions.objPlaySoundEffect(ObjTemp2, "gsht006",1f,false);

                Script_Functions.objPlaySoundEffect(ObjTemp2, "sht026",1f,false);
                GameObject Obj5 = Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp2, 0.05f, 0.0f, 0.2f, true, 0xff00ffff,mat);
                Script_Functions.objSetLife(Obj5, 15);
                yield return new WaitForSeconds(0.1f);

                GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, Attacker.NPCObjectView.gameObject,
                    new Vector3(angleEx * 0.65f, 0.85f, 0f), true);
                Script_Functions.objSetScale(Obj3, new Vector3(-angleEx, 1, 1));
                Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 5);
                GameObject ObjTemp4 = Script_Functions.CloneObject(objMehaviour.transform, ObjTempRef,
                    Attacker.NPCObjectView.gameObject.transform.position + new Vector3(angleEx, ranfireY, 0));
                Script_Functions.objSetForwardTo(ObjTemp4, null, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward);
                Script_Functions.objSetMoveDir(Attacker, Defender, ObjTemp4, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0, 0.08f), 12);
                Script_Functions.objSetLife(ObjTemp4, 10);
                GameObject Obj2 = Script_Functions.objAddTrailTrack(objMehaviour, ObjTemp4, 0.05f, 0.0f, 0.2f, true, 0xff00ffff,mat);

                Script_Functions.objPlaySoundEffect(ObjTemp4, "gsht006",1f,false);
                Script_Functions.objPlaySoundEffect(ObjTemp4, "sht026",1f,false);
                Script_Functions.objSetLife(Obj2, 15);
                // Started on objMehaviour rather than yielded, so it runs alongside the loop and
                // this coroutine does not wait for it.
                objMehaviour.StartCoroutine(SkillMagic30201(objMehaviour, Attacker, Defender, hitPosition, fAnimRate, pMagicData, 1, 614003,
                    new Vector3(-0.2f, 0, 0),
                    "gsht003"));
                yield return new WaitForSeconds(0.07f);
            }
            // After the loop the full clip is held for 0.2 s; then the template and Obj are ended
            // and idle resumes.
            Script_Functions.objSetAnimation(Attacker, "w16at00001", WrapMode.ClampForever);
            yield return new WaitForSeconds(0.2f);
            Script_Functions.objSetLife(ObjTempRef, 0);
            Script_Functions.objSetLife(Obj, 0);
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);
        }


        //绕指柔2
        protected IEnumerator SkillHit1508(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            //计时
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            // Follows SkillHit1505 but with waits of 0.05 s and 0.02 s, so Obj5 drops to 2.2 after
            // 0.07 s, and the sound starts before the camera translate.
            Script_Functions.objSetLife(Obj, 180);
            //挂载点
            float ranfireX = UnityEngine.Random.Range(-0.2f, 0.2f);
            float ranfireY = UnityEngine.Random.Range(-0.2f, 0.2f);
            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY,
                0));
            Script_Functions.objPlaySoundEffect(Obj1, "hit004",1f,false);
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objSetLife(Obj1, 60);

            //武器Flash
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2, 1, 0.2f);

            //屏幕Flash
            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7);
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            Script_Functions.objSetLife(Obj5, 30);
            yield return new WaitForSeconds(0.05f);
            Script_Functions.objSetScale(Obj5, new Vector3(2.5f, 2.5f, 2.5f));
            yield return new WaitForSeconds(0.02f);
            Script_Functions.objSetScale(Obj5, new Vector3(2.2f, 2.2f, 2.2f));
        }



        //八荒龙瀚
        protected IEnumerator SkillCast1509(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            // Only yields one frame; the skill's work is in SkillMagic1509.
            yield return null;
        }



        //八荒龙瀚2
        protected IEnumerator SkillMagic1509(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate,
            _MAGICDATA_ pMagicData)
        {
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            // Starting from -1 flips the sign compared with SkillMagic1508: -1 when the angle is
            // exactly 90, +1 otherwise. The offsets below use -angleEx.
            float angleEx = -1;
            if (Angle == 90)
            {
                angleEx *= 1;
            }
            else
            {
                angleEx *= -1;
            }
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj, 180);
            //播放动作
            Script_Functions.objSetAnimation(Attacker, "w16at00007", WrapMode.ClampForever);
            // Range 0 to 4 plays for 0.1 s and 701609 appears; 0.2 s later range 5 to 8 plays as
            // the projectile is released.
            Script_Functions.objAddClipAnim(Attacker, "w16at00007", "w16at00007_1", 0, 4);
            Script_Functions.objSetAnimation(Attacker, "w16at00007_1", WrapMode.ClampForever, 0.1f);
            //添加翻腾音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht013",1f,false);
            yield return new WaitForSeconds(0.1f);

            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701609, Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx, 0.6f, 0f), true);
            Script_Functions.objSetScale(Obj1, new Vector3(angleEx * 1.3f, 1.3f, 1.3f));


            yield return new WaitForSeconds(0.2f);

            //播放动作 
            Script_Functions.objSetAnimation(Attacker, "w16at00007", WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "w16at00007", "w16at00007_2", 5, 8);
            Script_Functions.objSetAnimation(Attacker, "w16at00007_2", WrapMode.ClampForever);
            //添加翻腾音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht015",1f,false);
            //添加块破碎音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "bomb008",1f,false);
            // Both objects spawn at the same offset. ObjTempRef2 (614006, scale 3.5) is the one
            // that moves; ObjTempRef (720000, scale 1.5) is deactivated at once and handed to
            // TornadoCreater together with ObjTempRef2.
            GameObject ObjTempRef2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 614006, Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx, 0.6f, 0f), true);
            Script_Functions.objSetScale(ObjTempRef2, new Vector3(3.5f, 3.5f, 3.5f));
            GameObject ObjTempRef = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 720000, Attacker.NPCObjectView.gameObject,
                new Vector3(-angleEx, 0.6f, 0f), true);
            Script_Functions.objSetScale(ObjTempRef, new Vector3(1.5f, 1.5f, 1.5f));
            ObjTempRef.SetActive(false);

            // CollideEvent is bound to ObjTempRef2, the object that actually travels.
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjTempRef2, CollideEvent);
            //和龙卷产生关系
            objMehaviour.StartCoroutine(TornadoCreater(objMehaviour.transform, ObjTempRef, ObjTempRef2));

            //绑定移动位置关系
            Script_Functions.objSetForwardTo(ObjTempRef2, null, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward);
            // Direction is the attacker's forward plus 0.05 upward, at speed argument 14; the
            // trail loads the slash material again here.
            Script_Functions.objSetMoveDir(Attacker, Defender, ObjTempRef2, Attacker.NPCObjectView.gameObject.transform.rotation * Vector3.forward + new Vector3(0, 0.05f, 0), 14);

            Script_Functions.objAddTrailTrack(objMehaviour, ObjTempRef2, 0.05f, 0.0f, 0.2f, true, 0xff00ffff,GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));
            Script_Functions.objSetLife(ObjTempRef2, 15);
            // After 300 / 1000 = 0.3 s both objects are ended. The != null test uses Unity's
            // overloaded equality, so it is false if ObjTempRef2 has already been destroyed.
            yield return new WaitForSeconds(300.0f / 1000);
            //结束效果
            if (ObjTempRef2 != null)
                Script_Functions.objSetLife(ObjTempRef2, 0);
            Script_Functions.objSetLife(ObjTempRef, 0);    

            yield return new WaitForSeconds(0.1f);
            // Idle resumes 0.1 s after the projectile objects are ended.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
        }
    }
}
