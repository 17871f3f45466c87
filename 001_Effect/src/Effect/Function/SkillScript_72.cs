/*
 * Coroutine scripts for skills 40036 and 40037 in the partial SkillScript class. Each skill is
 * built as a timed sequence of spawned objects, attacker animation clips and sounds, all through
 * Script_Functions, with spawned objects parented under the SkillShell's transform.
 * SkillMagic40037 charges for four seconds, then drops one falling object per entry in
 * pMagicData.nHitTime around hitPosition. Each falling object has FadeOutAfterMoveTo40037
 * registered as its collide event, which bursts three effects at its position. SkillHit40037 plays
 * the per-hit reaction on the defender, and Blin40037 repeats a spawn for as long as a given
 * object exists.
 */
namespace Effect.Function
{
using Oblefen.Defines;
using Oblefen.GameData;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using DSkill = DoEvent;

public partial class SkillScript
{
    protected IEnumerator SkillMagic40036(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
    {
        // Direction becomes 1 only when the attacker's angle is exactly 90, and -1 for any other
        // angle. It mirrors the x offset and x scale of the effect spawned below.
        float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
        float Direction = 1f;
        if (Angle == 90f)
        {
            Direction *= 1f;
        }
        else
        {
            Direction *= -1f;
        }
        GameObject ObjAttachTo = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        Script_Functions.objSetLife(ObjAttachTo, 180);
        // Cuts frames 0 to 14 of at002 into a clip named at002_1 and plays it clamped, so the pose
        // holds on its last frame until the idle call 0.6 seconds later.
        Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 14, false);
        Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.15f);
        yield return new WaitForSeconds(0.3f);
        // With Direction 1 the effect sits at x -0.2, y -2 from the attacker; with Direction -1 it
        // sits at x +0.2, keeping it on the same side relative to the facing.
        GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701804u, Attacker.NPCObjectView.gameObject, new Vector3(Direction * -0.2f, -2f, 0f), false);
        // The x scale becomes -3 when Direction is -1, which flips the effect horizontally to
        // match the facing.
        Script_Functions.objSetScale(Obj1, new Vector3(Direction * 3f, 3f, 3f));
        Script_Functions.objSetRotation(Obj1, Vector3.up, 35f, true);
        Script_Functions.objSetAnimaSpeed(Obj1, 12);
        Script_Functions.objSetColor(Obj1, new Color(1f, 0.788f, 0.054f));
        yield return new WaitForSeconds(0.3f);
        Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
    }

    protected IEnumerator SkillHit40036(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
    {
        yield break;
    }

    protected IEnumerator FadeOutAfterMoveTo40037(SkillShell objMehaviour, Transform ObjTransform, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender)
    {
        // ObjTransform is the object that collided, passed in by the collide event set in
        // SkillMagic40037. Nothing here yields, so all three effects and both sounds start in the
        // same frame.
        GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700408u, ObjTransform.gameObject, Vector3.zero, false);
        Script_Functions.objSetScale(Obj3, new Vector3(2.5f, 2.5f, 2.5f));
        Script_Functions.objSetLife(Obj3, 0x28);
        Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, (Vector3.back * 5f));
        // Fades the collided object itself from 255 to 0 while the burst effects take over its
        // place.
        Script_Functions.objSetMixerFadeOut(objMehaviour, ObjTransform.gameObject, 0xff, 0, 20, 10);
        GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700406u, ObjTransform.gameObject, Vector3.zero, false);
        Script_Functions.objSetScale(Obj4, new Vector3(3f, 3f, 3f));
        Script_Functions.objTranslateTo(Obj4, Camera.mainCamera.gameObject, (Vector3.back * 3f));
        GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700409u, ObjTransform.gameObject, Vector3.zero, false);
        Script_Functions.objSetScale(Obj5, new Vector3(3f, 3f, 3f));
        Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, (Vector3.forward * 5f));
        Script_Functions.objPlaySoundEffect(Obj3, "bomb002", 1f, false);
        Script_Functions.objPlaySoundEffect(Obj3, "bomb007", 1f, false);
        yield break;
    }

    protected IEnumerator SkillCast40037(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
    {
        yield break;
    }

    protected IEnumerator Blin40037(SkillShell objMehaviour, GameObject Obj, float deltatime)
    {
        // time marks the start of the current interval, measured on GData.gameMainTotalTime rather
        // than on Unity's frame time.
        float time = GData.gameMainTotalTime;
        // The loop runs until Obj is destroyed, because Unity's overloaded null check makes a
        // destroyed GameObject compare equal to null.
        while (Obj != null)
        {
            if (GData.gameMainTotalTime < (time + deltatime))
            {
                yield return null;
            }
            else
            {
                // This branch does not yield, so after a long frame the loop spawns once per
                // missed interval within that same frame. With deltatime 0.1 and a 0.35 gap, three
                // spawns run and time advances by 0.3, leaving 0.05 toward the next spawn.
                time += deltatime;
                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700489u, Obj.transform.position);
                Script_Functions.objSetScale(Obj1, new Vector3(5.5f, 5.5f, 5.5f));
                Script_Functions.objSetLife(Obj1, 30);
            }
        }
        yield break;
    }

    protected IEnumerator SkillMagic40037(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
    {
        // Obj is an empty holder whose life is set to 0 only at the very end of this coroutine.
        GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
        // Frames 0 to 7 of at002 form the charge pose held during the four-second wait. Frames 8
        // to 0x12 (18) later form at002_2 for the release, so the two clips split the source
        // animation between them.
        Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
        Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever);
        GameObject BackMirror = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700421u, Attacker.NPCObjectView.gameObject, Vector3.zero, false);
        Script_Functions.objTranslateTo(BackMirror, Camera.mainCamera.gameObject, (Vector3.forward * 5f));
        Script_Functions.objSetScale(BackMirror, new Vector3(5f, 5f, 5f));
        Script_Functions.objSetMixerFadeOut(objMehaviour, BackMirror, 0xff, 0, 30, 250);
        Script_Functions.objPlaySoundEffect(BackMirror, "cg056", 1f, false);
        GameObject Star = Script_Functions.objCreateObject(objMehaviour.transform, 700404u, hitPosition + Vector3.zero);
        Script_Functions.objSetMixerFade(objMehaviour, Star, 0, 0xff, 40, 0);
        Script_Functions.objSetMixerFadeOut(objMehaviour, Star, 0xff, 0, 20, 400);
        Script_Functions.objTranslateTo(Star, Camera.mainCamera.gameObject, (Vector3.forward * 5f));
        Script_Functions.objSetScale(Star, new Vector3(5f, 5f, 5f));
        // The charge lasts four one-second waits, with cg054 playing from Star at 1, 2, 3 and 4
        // seconds.
        yield return new WaitForSeconds(1f);
        Script_Functions.objPlaySoundEffect(Star, "cg054", 1f, false);
        yield return new WaitForSeconds(1f);
        Script_Functions.objPlaySoundEffect(Star, "cg054", 1f, false);
        yield return new WaitForSeconds(1f);
        Script_Functions.objPlaySoundEffect(Star, "cg054", 1f, false);
        yield return new WaitForSeconds(1f);
        Script_Functions.objPlaySoundEffect(Star, "cg054", 1f, false);
        Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
        Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 0x12, false);
        Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever);
        Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 40);
        yield return new WaitForSeconds(0.3f);
        // Spawns one falling object per entry in nHitTime, and each iteration waits 0.1 plus 0.02
        // seconds. Five entries therefore take 0.6 seconds before the final 0.3 second wait, and
        // an empty array skips straight to that wait.
        int hit = pMagicData.nHitTime.Length;
        for (int i = 0; i < hit; i++)
        {
            // r covers a full turn in radians, and num5 scales the distance to at most 0.7 of the
            // target circle radii, so points land inside an ellipse shrunk to 70 percent. Example:
            // with X range 4, Y range 2, r = π/2 and num5 = 0.5, pos is (0, 10, 1).
            float r = UnityEngine.Random.Range(0f, 6.28318548f);
            float num5 = UnityEngine.Random.Range(0f, 0.7f);
            Vector3 pos = new Vector3((pMagicData.GetRange_TargetCircle_X() * Mathf.Cos(r)) * num5, 10f, (pMagicData.GetRange_TargetCircle_Y() * Mathf.Sin(r)) * num5);
            GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 700407u, hitPosition + pos);
            Script_Functions.objSetScale(ObjAttachTo, new Vector3(1.2f, 1.2f, 1.2f));
            // The move target is 9.7 below the spawn point, so the object ends 0.3 above
            // hitPosition's height, directly under where it started.
            Script_Functions.objSetMoveTo(Attacker, Defender, ObjAttachTo, ObjAttachTo.transform.position - (Vector3.up * 9.7f), 30f, 0.1f, true);
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, new DSkill(this.FadeOutAfterMoveTo40037));
            Script_Functions.objSetMixerFadeOut(objMehaviour, ObjAttachTo, 0xff, 0, 10, 20);
            yield return new WaitForSeconds(0.1f);
            // This effect sits 5.5 below the spawn point, which is 4.5 above hitPosition's height,
            // on the same vertical line as the falling object.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700489u, hitPosition + pos - (Vector3.up * 5.5f));
            Script_Functions.objSetScale(Obj1, new Vector3(6.5f, 9.5f, 9.5f));
            Script_Functions.objSetAnimaSpeed(Obj1, 40);
            Script_Functions.objSetLife(Obj1, 0x23);
            Script_Functions.objPlaySoundEffect(Obj1, "sht030", 1f, false);
            yield return new WaitForSeconds(0.02f);
            // The third argument works out to about (0, 104.72), since only its y component is
            // nonzero and it is 16.667 times 2π.
            Script_Functions.objEarthQuake(0.03f, new Vector2(0f, 0.07f), (new Vector2(0f, 16.6666679f) * 2f) * 3.14159274f);
        }
        yield return new WaitForSeconds(0.3f);
        Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
        Script_Functions.objSetLife(Obj, 0);
    }

    protected IEnumerator SkillHit40037(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
    {
        // Position is refreshed from the defender's hurt tag before every spawn, so each effect
        // follows the defender if it moves during the waits. Avatars read the PC tag table and all
        // other types read the NPC one.
        Vector3 Position = Vector3.zero;
        if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
        }
        GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503u, Position);
        Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
        Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, (Vector3.back * 5f));
        // Flashes the defender white in the same frame as the first spawn and its two sounds.
        Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "fire006", 1f, false);
        yield return new WaitForSeconds(0.1f);
        if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
        }
        GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318u, Position);
        Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, (Vector3.back * 5f));
        // Obj2 and the two later copies are attached to the defender's view object with 3 as the
        // last argument. Together with the first effect this makes four spawns, at 0, 0.1, 0.3 and
        // 0.5 seconds.
        Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
        yield return new WaitForSeconds(0.2f);
        if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
        }
        GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700318u, Position);
        Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, (Vector3.back * 5f));
        Script_Functions.objAddChild(Obj12, Defender.NPCObjectView.gameObject, 3);
        yield return new WaitForSeconds(0.2f);
        if (Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
        }
        GameObject Obj22 = Script_Functions.objCreateObject(objMehaviour.transform, 700318u, Position);
        Script_Functions.objTranslateTo(Obj22, Camera.mainCamera.gameObject, (Vector3.back * 5f));
        Script_Functions.objAddChild(Obj22, Defender.NPCObjectView.gameObject, 3);
    }
}
}
