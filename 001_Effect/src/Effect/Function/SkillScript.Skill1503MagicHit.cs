/*
 * Plays skill 1503 as two coroutines. SkillMagic1503 animates the attacker and throws a projectile
 * from its left-hand tag toward hitPosition in two timed legs, with two fading ghost copies, then
 * spawns the impact effects there. SkillHit1503 plays a short run of effects and red flashes at
 * the defender's hurt tag. The projectile's travel times come from pMagicData's range-shoot speed.
 * The end of the first leg is checked against GData.gameMainTotalTime instead of a plain wait.
 * Neither coroutine reads state set by the other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

namespace Effect.Function
{
	public partial class SkillScript{
    protected IEnumerator SkillMagic1503(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
    {
        GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        Script_Functions.objSetWeaponDisplay(Attacker, false);
        Script_Functions.objSetConstDisplay(Attacker, true);
        Script_Functions.objAddClipAnim(Attacker, "w16at00002");
        // Cuts frames 0–4 of the base clip into a wind-up subclip. The subclip cut 0.2 s later
        // takes frames 5–10, so the two play one after the other.
        Script_Functions.objAddClipAnim(Attacker, "w16at00002", "w16at00002_1", 0u, 4u, false);
        Script_Functions.objSetAnimation(Attacker, "w16at00002_1", WrapMode.PingPong, 0.2f);
        Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 6);
        Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach007");
        GameObject ObjAttachTo = Script_Functions.objAttachToTag(Attacker, 614008, MODELTAGINDEX_PC.TAGLHAND);
        Script_Functions.objSetScale(ObjAttachTo, new Vector3(2, 2, 2));
        Script_Functions.objPlaySoundEffect(ObjAttachTo, "mach007");
        yield return new WaitForSeconds(0.2f);
        Script_Functions.objAddClipAnim(Attacker, "w16at00002", "w16at00002_2", 5u, 10u, false);
        Script_Functions.objSetAnimation(Attacker, "w16at00002_2", WrapMode.PingPong, 0f);
        Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 8);
        yield return new WaitForSeconds(0.09f);
        Vector3 pos = ObjAttachTo.transform.position;
        Script_Functions.objTranslateTo(Obj, pos, true);
        // Reparenting the held object under the empty Obj takes it off the hand tag, so the moves
        // later applied to Obj carry it along.
        ObjAttachTo.transform.parent = Obj.transform;
        Script_Functions.objSetScale(ObjAttachTo, new Vector3(8, 8, 8));
        ObjAttachTo.transform.rotation = Quaternion.Euler(270, 0, 0);

        // d1 is the share of the distance that the first leg covers. The time weights d1 and 2*d2
        // add up to 1.2, which is the divisor in both t formulas.
        float d1 = 0.8f;
        float d2 = 1 - d1;
        Vector3 dir = hitPosition - ObjAttachTo.transform.position;
        Vector3 pos2 = ObjAttachTo.transform.position + dir * d1;
        // The waypoint is dropped to y = 0, so the first leg ends on the ground plane below the
        // 80% point.
        pos2.y = 0;
        // With a distance of 10 and a speed of 60, t = 10*60/60*0.8/1.2 ≈ 6.67, and the second
        // leg's t works out to ≈ 3.33. The two legs together take distance*60/speed.
        float t = dir.magnitude * 60 / pMagicData.GetParam_RangeShoot_Speed() * d1 / (d1 + d2 + d2);
        Vector3 v = dir / dir.magnitude * pMagicData.GetParam_RangeShoot_Speed() / 60 * (d1 + d2 + d2);
        // The start velocity is the unit direction times speed/60*1.2, which is 1.2 along dir for
        // speed 60. The added 15 on y gives the path an upward kick.
        v.y += 15;
        Script_Functions.objSetMoveToAcc(Attacker, Defender, Obj, pos2, t, v, 0.3f, false);
        Script_Functions.objRotationWith(Attacker, Defender, ObjAttachTo, new Vector3(0, 1, 0), 0.05f, 360, false);

        // tt is when the first leg ends on the game clock. The wait loop further down checks it,
        // so the second leg starts only after the first finishes, even though the attacker is
        // restored sooner.
        float tt = GData.gameMainTotalTime + t;
        // Two ghost copies start 0.04 s apart from the launch point on the same path and spin.
        // Their lifetimes are t*60, and their alphas are 0.5 and about 0.33, from 0.5*(3-i)/3.
        for(int i = 0; i < 2; ++i)
        {
            yield return new WaitForSeconds(0.04f);
            GameObject ObjEx = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objTranslateTo(ObjEx, pos, true);
            GameObject ObjAttachToEx = Script_Functions.objCreateObject(ObjEx.transform, 614008, pos);
            Script_Functions.objSetScale(ObjAttachToEx, new Vector3(8, 8, 8));
            Script_Functions.objSetMoveToAcc(Attacker, Defender, ObjEx, pos2, t, v, 0.3f, false);
            Script_Functions.objRotationWith(Attacker, Defender, ObjAttachToEx, new Vector3(0, 1, 0), 0.05f, 360, false);
            Script_Functions.objSetLife(ObjAttachToEx, (uint)(t * 60));
            Script_Functions.objSetLife(ObjEx, (uint)(t * 60));
            
            Script_Functions.objSetShader(ObjEx, "FY/DiffuseAlphaBlend");
            Script_Functions.objSetColor(ObjEx, new Color(0.5f, 0.5f, 1, 0.5f * (3 - i) / 3));
        }
        // The loop has already used 0.08 s, so this wait restores the attacker about halfway
        // through the first leg.
        yield return new WaitForSeconds(t/2 - 0.04f);
        Script_Functions.objSetConstDisplay(Attacker, false);
        Script_Functions.objSetWeaponDisplay(Attacker, true);
        Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.13f);
        while (GData.gameMainTotalTime < tt)
            yield return null;

        // The second leg reuses v with y set to zero, heads for hitPosition, and takes the
        // remaining 2*d2/1.2 share of distance*60/speed.
        t = dir.magnitude * 60 / pMagicData.GetParam_RangeShoot_Speed() * 2 * d2 / (d1 + d2 + d2);
        v.y = 0;

        Script_Functions.objSetMoveToAcc(Attacker, Defender, Obj, hitPosition, t, v, 0.3f, false);

        Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "mach008");

        yield return new WaitForSeconds(t);
        // Behaviours are cleared after the second leg so the projectile stops at hitPosition. It
        // is removed 0.4 s later.
        Script_Functions.objClearBeHaviour(Obj);
        Script_Functions.objClearBeHaviour(ObjAttachTo);

        yield return new WaitForSeconds(0.4f);
        Script_Functions.objSetLife(Obj, 0);
        Script_Functions.objSetLife(ObjAttachTo, 0);

        // Two copies of one impact effect are stacked at hitPosition with the same fade and scale.
        // The second copy gets a different shader, a _Scale value and a faster animation.
        GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 701513, hitPosition);
        Script_Functions.objSetMixerFade(objMehaviour, Obj12, 0, 255, 30, 0);
        Script_Functions.objSetScaleFadeOut(objMehaviour, Obj12, new Vector3(3.5f, 3.5f, 3.5f), new Vector3(4, 4, 4), 20, 0);

        GameObject Obj112 = Script_Functions.objCreateObject(objMehaviour.transform, 701513, hitPosition);
        Script_Functions.objSetMixerFade(objMehaviour, Obj112, 0, 255, 30, 0);
        Script_Functions.objSetScaleFadeOut(objMehaviour, Obj112, new Vector3(3.5f, 3.5f, 3.5f), new Vector3(4, 4, 4), 20, 0);
        Script_Functions.objSetShader(Obj112, "FY/Water");
        float _Scale = 0.005f;
        Obj112.renderer.material.SetFloat("_Scale", _Scale);
        Script_Functions.objSetAnimaSpeed(Obj112, 10);
        
		yield return new WaitForSeconds(0.09f);

        GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 701503, hitPosition);
        Script_Functions.objSetAnimaSpeed(Obj2, 5);
        Script_Functions.objPlaySoundEffect(Obj2, "bomb001");
        Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);

		Script_Functions.objPlaySoundEffect(Obj2, "mach008");
        Script_Functions.objSetLife(Obj, 0);
	}
    /// <summary>
    /// Finds the defender's hurt tag, using the player-model tag index for avatars and the NPC
    /// index for anything else. It then spawns three effects there over 0.3 s, with a red flash on
    /// the defender alongside the second and third.
    /// </summary>
    protected IEnumerator SkillHit1503(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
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

        GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        Script_Functions.objSetLife(Obj, 180);
		
		GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position); 
        Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);

        yield return new WaitForSeconds(0.1f);

        GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
        Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 5);
        Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2f, 1, 0.2f);

        yield return new WaitForSeconds(0.2f);

        GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700318, Position);
        Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5);
        Script_Functions.objFlashCos(objMehaviour, Defender, Color.red, 2f, 1, 0.2f);
		
		yield return null;
    }
	}
}
