/*
 * Plays water skill 1202 as coroutines. The magic phase attaches two lingering effects to the
 * defender, the hit phase puts a layered burst at a jittered hurt point, and cast yields once and
 * ends. In the magic phase the attacker plays "mf", the effects spawn 0.2 s later, and the
 * attacker returns to idle in that same frame. Obj1's animation then slows once per second before
 * both effects fade, about 4.2 s after start. The hit phase stacks three objects on one random
 * offset and gives the third the FY/Water shader.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen.Defines;
using Oblefen.GameData;

// water skill 2
namespace Effect.Function
{
    public partial class SkillScript
    {
        protected IEnumerator SkillCast1202(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {

            yield return null;
        }

        protected IEnumerator SkillMagic1202(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
        {
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            Script_Functions.objSetAnimation(Attacker, "mf", WrapMode.Once, 0.1f);

            yield return new WaitForSeconds(0.2f);

            // add
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701222, Defender.NPCObjectView.gameObject, new Vector3(0, -2.5f, 0), false);
            Script_Functions.objSetScale(Obj1, new Vector3(1.5f, 1.5f, 1.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            Script_Functions.objSetAnimaSpeed(Obj1, 40);

            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701224, Defender.NPCObjectView.gameObject, new Vector3(0, -1f, 0), false);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);

            // Idle is set in the same frame the effects spawn, so the attacker is free while the
            // effects go on for four more seconds.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE, WrapMode.Loop, 0.1f);

            yield return new WaitForSeconds(1.0f);

            // Speeds step 40, 30, 20, 5 at one-second intervals, slowing Obj1 before it fades.
            Script_Functions.objSetAnimaSpeed(Obj1, 30);

            yield return new WaitForSeconds(1.0f);

            Script_Functions.objSetAnimaSpeed(Obj1, 20);

            yield return new WaitForSeconds(1.0f);

            Script_Functions.objSetAnimaSpeed(Obj1, 5);

            yield return new WaitForSeconds(1.0f);

            // Both fades start in the same frame, Obj1 with 30 and Obj2 with 20 as the fourth
            // argument, and the holder's life drops to 0 right after.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 0);
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 20, 0);

            Script_Functions.objSetLife(Obj, 0);

            yield return null;
        }

        protected IEnumerator SkillHit1202(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, _MAGICDATA_ pMagicData, int hitIndex)
        {
            // One random offset within ±0.35 is drawn and shared by all three objects, so they
            // stay stacked on one point.
            float ranfireX = Random.Range(-0.35f, 0.35f);
            float ranfireY = Random.Range(-0.35f, 0.35f);

            Vector3 Position = Vector3.zero;
            if (Defender.type == NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);
            }

            // add
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 701223, Position + new Vector3(ranfireX, ranfireY, 0));
            GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 705313, Position + new Vector3(ranfireX, ranfireY, 0));
            GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 705313, Position + new Vector3(ranfireX, ranfireY, 0));

            // Obj1 grows from 3 to 3.5, and Obj2 and Obj3 grow from 3 to 4, all with the same 5
            // and 0 arguments.
            Script_Functions.objSetScaleFade(objMehaviour, Obj1,new Vector3(3,3,3),new Vector3(3.5f,3.5f,3.5f),5,0);
            Script_Functions.objSetScaleFade(objMehaviour, Obj2, new Vector3(3, 3, 3), new Vector3(4, 4, 4), 5, 0);
            // add
            Script_Functions.objSetScaleFade(objMehaviour, Obj3, new Vector3(3, 3, 3), new Vector3(4, 4, 4), 5, 0);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3, 1, 0.2f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit003");
            // The three layers share a position but get different camera offsets: 5, 4 and 2 units
            // back.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5);
            Script_Functions.objTranslateTo(Obj2, Camera.mainCamera.gameObject, Vector3.back * 4);
            Script_Functions.objTranslateTo(Obj3, Camera.mainCamera.gameObject, Vector3.back * 2);
            Script_Functions.objAddChild(Obj1, Defender.NPCObjectView.gameObject, 3);
            Script_Functions.objAddChild(Obj2, Defender.NPCObjectView.gameObject, 3);
            Script_Functions.objAddChild(Obj3, Defender.NPCObjectView.gameObject, 3);

            // After the shader swap, Obj3's material gets _Scale = 0.005. Renderer.material
            // returns a per-renderer material instance, so the value does not reach other objects
            // using the shared material.
            Script_Functions.objSetShader(Obj3, "FY/Water");
            float _Scale = 0.005f;
            Obj3.renderer.material.SetFloat("_Scale", _Scale);

            yield return null;
        }
    }
}
