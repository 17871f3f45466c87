/*
 * Coroutines that play the visual side of skill 49930. SkillMagic49930 plays an attacker motion,
 * then spawns staggered waves of three effect objects around the attacker's view object and pulls
 * each toward the camera. At the end it switches the first object of five of those waves back and
 * speeds them up, returns the attacker to idle and ends the life of its empty object.
 * SkillHit49930 spawns one jittered effect at the defender's hurt tag, flashes the defender and
 * plays a sound. Blin49931 emits particles from a moving object at fixed game-time intervals and
 * starts a Blin49931Ex coroutine on each, which drifts the particle toward that object.
 */
using System.Collections;

using UnityEngine;

using Effect.Function;
using Solleren.Characters;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Effect.Function
{
    //------------------------------------------------
	public partial class SkillScript
	{
        //------------------------------------------------
        //	＊＊魔法＊＊
        //	パラメータ ：
        // objMehaviour	・・・　この関数を実行したスクリプトのアドレス
        // Attacker　　 ・・・　攻撃者のアドレス
        // Defender　　 ・・・　ターゲット
        // hitPosition　・・・　ヒットする場所
        // fAnimRate　　 ・・・　fAnimRateと魔法実行時のモーション速度は同じ値
        // pMagicData   ・・・　装備した魔法データへのアドレス
        // 返り値       ・・・　IEnumerator
        protected IEnumerator SkillMagic49930(SkillShell	objMehaviour,
                                    NPCCharacter	Attacker,
                                    NPCCharacter	Defender,
                                    Vector3	hitPosition,
                                    float	fAnimRate,
                                    _MAGICDATA_	pMagicData)
        {
			// The empty object is created before the death check. It is not used again until
			// objSetLife(Obj,0) at the very end of the method.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

			// A dead attacker ends the coroutine here, before any motion or effect object is
			// started.
			if(Attacker.IsDead())
			{
                yield break;
            }

			// The "mu" motion is clamped on its last frame, so the attacker holds that pose until
			// the idle motion is set near the end. The 0.2 s wait that follows matches the 0.2
			// passed here.
			Script_Functions.objSetAnimation(Attacker,"mu",WrapMode.ClampForever,0.2f);
			yield return new WaitForSeconds(0.2f);

            // Each wave spawns ids 705092, 705093 and 705094 at offsets from the attacker's view
            // object, with scales (3,4,4), (4,5,5) and 3.3. They are pulled toward the camera by
            // 3, 4 and 5 units, so the later objects of a wave sit nearer to it.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(1.5f,-2f,0),false);
            Script_Functions.objSetScale(Obj11,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj11,Camera.mainCamera.gameObject,Vector3.back*3);	//近づけて表示
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(1.5f,-1.8f,0),false);
            Script_Functions.objSetScale(Obj21,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj21,Camera.mainCamera.gameObject,Vector3.back*4);	//近づけて表示
            	// A 0.03 s gap comes before the third object of every wave. Each wave then closes
            	// with a 0.05 s wait, although some later steps spawn two waves with no wait
            	// between them.
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj31 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(1.5f,-0.3f,0),false);
            Script_Functions.objSetScale(Obj31,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj31,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示
            	yield return new WaitForSeconds(0.05f);

            // Only the first object of each of the first five waves, Obj11 to Obj15, has a
            // variable used again. Each gets objModifyAttrib(...,4,0) once its wave is placed, and
            // the call with the arguments swapped (0,4) near the end.
            Script_Functions.objModifyAttrib(Obj11,4,0);

            // The second wave sits at x = -0.8 and uses Vector3.forward instead of Vector3.back
            // for the camera offset, so its three objects are pushed the opposite way along that
            // axis.
            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(-0.8f,-4f,0),false);
            Script_Functions.objSetScale(Obj12,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject,Vector3.forward*3);	//近づけて表示
            GameObject Obj22 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(-0.8f,-2.8f,0),false);
            Script_Functions.objSetScale(Obj22,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj22,Camera.mainCamera.gameObject,Vector3.forward*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj32 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(-0.8f,-1.3f,0),false);
            Script_Functions.objSetScale(Obj32,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj32,Camera.mainCamera.gameObject,Vector3.forward*5);	//近づけて表示
            	yield return new WaitForSeconds(0.05f);

            Script_Functions.objModifyAttrib(Obj12,4,0);

            // From here on a step may spawn two waves back to back. The second wave's objects
            // (Obj111, Obj211, Obj311 and the like) are not touched again in this method.
            GameObject Obj13 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(0,-0.3f,0),false);
            Script_Functions.objSetScale(Obj13,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj13,Camera.mainCamera.gameObject,Vector3.back*3);	//近づけて表示
            GameObject Obj23 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(0,-1.1f,0),false);
            Script_Functions.objSetScale(Obj23,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj23,Camera.mainCamera.gameObject,Vector3.back*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj33 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(0,0.8f,0),false);
            Script_Functions.objSetScale(Obj33,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj33,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示

            // Same offsets as the first wave except the third object, which uses y = -0.9 instead
            // of -0.3.
            GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(1.5f,-2f,0),false);
            Script_Functions.objSetScale(Obj111,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj111,Camera.mainCamera.gameObject,Vector3.back*3);	//近づけて表示
            GameObject Obj211 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(1.5f,-1.8f,0),false);
            Script_Functions.objSetScale(Obj211,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj211,Camera.mainCamera.gameObject,Vector3.back*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj311 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(1.5f,-0.9f,0),false);
            Script_Functions.objSetScale(Obj311,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj311,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示

            	yield return new WaitForSeconds(0.05f);
            Script_Functions.objModifyAttrib(Obj13,4,0);

            GameObject Obj14 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(0.8f,-4f,0),false);
            Script_Functions.objSetScale(Obj14,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj14,Camera.mainCamera.gameObject,Vector3.forward*3);	//近づけて表示
            GameObject Obj24 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(0.8f,-2.8f,0),false);
            Script_Functions.objSetScale(Obj24,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj24,Camera.mainCamera.gameObject,Vector3.forward*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj34 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(0.8f,-1.9f,0),false);
            Script_Functions.objSetScale(Obj34,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj34,Camera.mainCamera.gameObject,Vector3.forward*5);	//近づけて表示

            // Repeats the second wave's offsets, except the third object is at y = -1.9 instead of
            // -1.3.
            GameObject Obj122 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(-0.8f,-4f,0),false);
            Script_Functions.objSetScale(Obj122,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj122,Camera.mainCamera.gameObject,Vector3.forward*3);	//近づけて表示
            GameObject Obj222 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(-0.8f,-2.8f,0),false);
            Script_Functions.objSetScale(Obj222,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj222,Camera.mainCamera.gameObject,Vector3.forward*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj322 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(-0.8f,-1.9f,0),false);
            Script_Functions.objSetScale(Obj322,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj322,Camera.mainCamera.gameObject,Vector3.forward*5);	//近づけて表示

            	yield return new WaitForSeconds(0.05f);
            Script_Functions.objModifyAttrib(Obj14,4,0);

            GameObject Obj15 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(-1.5f,-2f,0),false);
            Script_Functions.objSetScale(Obj15,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj15,Camera.mainCamera.gameObject,Vector3.back*3);	//近づけて表示
            GameObject Obj25 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(-1.5f,-1.8f,0),false);
            Script_Functions.objSetScale(Obj25,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj25,Camera.mainCamera.gameObject,Vector3.back*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj35 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(-1.5f,-0.9f,0),false);
            Script_Functions.objSetScale(Obj35,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj35,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示

            // Repeats the third wave's offsets exactly, including y = 0.8 for the third object.
            GameObject Obj133 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(0,-0.3f,0),false);
            Script_Functions.objSetScale(Obj133,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj133,Camera.mainCamera.gameObject,Vector3.back*3);	//近づけて表示
            GameObject Obj233 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(0,-1.1f,0),false);
            Script_Functions.objSetScale(Obj233,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj233,Camera.mainCamera.gameObject,Vector3.back*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj333 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(0,0.8f,0),false);
            Script_Functions.objSetScale(Obj333,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj333,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示

            	yield return new WaitForSeconds(0.05f);
            Script_Functions.objModifyAttrib(Obj15,4,0);

            // This wave and the next have no objModifyAttrib or speed change. Once spawned, they
            // are left as they are.
            GameObject Obj144 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(0.8f,-4f,0),false);
            Script_Functions.objSetScale(Obj144,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj144,Camera.mainCamera.gameObject,Vector3.forward*3);	//近づけて表示
            GameObject Obj244 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(0.8f,-2.8f,0),false);
            Script_Functions.objSetScale(Obj244,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj244,Camera.mainCamera.gameObject,Vector3.forward*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj344 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(0.8f,-1.9f,0),false);
            Script_Functions.objSetScale(Obj344,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj344,Camera.mainCamera.gameObject,Vector3.forward*5);	//近づけて表示

            	yield return new WaitForSeconds(0.05f);
            // Last wave, at the same offsets as Obj15's wave with the third object at y = -0.9.
            GameObject Obj155 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705092,Attacker.NPCObjectView.gameObject,new Vector3(-1.5f,-2f,0),false);
            Script_Functions.objSetScale(Obj155,new Vector3(3,4,4));
            Script_Functions.objTranslateTo(Obj155,Camera.mainCamera.gameObject,Vector3.back*3);	//近づけて表示
            GameObject Obj255 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705093,Attacker.NPCObjectView.gameObject,new Vector3(-1.5f,-1.8f,0),false);
            Script_Functions.objSetScale(Obj255,new Vector3(4,5,5));
            Script_Functions.objTranslateTo(Obj255,Camera.mainCamera.gameObject,Vector3.back*4);	//近づけて表示
            	yield return new WaitForSeconds(0.03f);
            GameObject Obj355 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705094,Attacker.NPCObjectView.gameObject,new Vector3(-1.5f,-0.9f,0),false);
            Script_Functions.objSetScale(Obj355,new Vector3(3.3f,3.3f,3.3f));
            Script_Functions.objTranslateTo(Obj355,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示

            // Summing every wait in the method: 0.2 for the motion, ten gaps of 0.03 (0.30), six
            // of 0.05 (0.30) and this 0.1 give 0.9 s from start to the closing calls.
            yield return new WaitForSeconds(0.1f);

            //収束準備
            Script_Functions.objModifyAttrib(Obj11,0,4);
            // Reverses the (4,0) change each of Obj11 to Obj15 received after its wave was
            // spawned. All five get it in the same frame.
            Script_Functions.objModifyAttrib(Obj12,0,4);
            Script_Functions.objModifyAttrib(Obj13,0,4);
            Script_Functions.objModifyAttrib(Obj14,0,4);
            Script_Functions.objModifyAttrib(Obj15,0,4);

            //収束パーティクルを5倍速に設定
            Script_Functions.objSetAnimaSpeed(Obj11,5);
            // Done after the attribute switch on the same five objects only. Objects from the
            // other waves keep their own speed.
            Script_Functions.objSetAnimaSpeed(Obj12,5);
            Script_Functions.objSetAnimaSpeed(Obj13,5);
            Script_Functions.objSetAnimaSpeed(Obj14,5);
            Script_Functions.objSetAnimaSpeed(Obj15,5);

            // Replaces the clamped "mu" pose. Unlike the start motion, no blend time is passed
            // here.
            Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Loop);//待機モーション
            
            // Ends the life of the empty object made at the start. The spawned effect objects are
            // not given a life here.
            Script_Functions.objSetLife(Obj,0);
            yield break;
        }
        //------------------------------------------------
        // ＊＊ヒットの場合＊＊
        protected IEnumerator SkillHit49930(SkillShell	objMehaviour,
                                  NPCCharacter		Attacker,
                                  NPCCharacter		Defender,
                                  _MAGICDATA_		pMagicData,
                                  int	hitIndex)
        {
            // Random.Range with float bounds includes both ends, so each jitter lies in [-0.4,
            // 0.4]. For example, 0.25 and -0.1 shift the effect 0.25 right and 0.1 down.
            float	ranfireX	= Random.Range(-0.4f,0.4f);
            float	ranfireY	= Random.Range(-0.4f,0.4f);

			Vector3 Position = Vector3.zero;
            // Avatars and other NPCs read the hurt position from different tag index tables. Every
            // type other than NPC_TYPE.AVATAR takes the NPC branch.
            if(Defender.type == NPC_TYPE.AVATAR)
            {
			    // Position starts at Vector3.zero and is filled through ref by objGetTagPosition.
			    Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
			    Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);
            }
			// The jitter only moves x and y, so z stays at the tag's depth before the camera pull
			// is applied.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700503,Position + new Vector3(ranfireX,ranfireY,0));

            // The flash targets the defender, not the spawned object, so it runs even though Obj1
            // is the thing being pulled toward the camera.
            Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3,1,0.2f,0f);
            // The sound is attached to Obj1, so it is emitted from the hit effect itself.
            Script_Functions.objPlaySoundEffect(Obj1,"hit003");
            // The hit effect is pulled 5 units toward the camera, the same as the nearest objects
            // in the cast waves.
            Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示
            yield break;
        }
        //------------------------------------------------
        // ＊＊追従＊＊
        protected IEnumerator Blin49931Ex(SkillShell objMehaviour, GameObject Obj , GameObject parent , Vector3 offset)
        {
            // The start position is read once. Later frames blend from this fixed point, not from
            // wherever the object is now.
            Vector3 pos = Obj.transform.position;

            // Elapsed time is measured with Time.time. Blin49931 paces its spawns with
            // GData.gameMainTotalTime instead.
            float time = Time.time;

            // Unity's == on destroyed objects compares equal to null, so the loop ends once either
            // the particle or the object it follows is destroyed.
            while((Obj != null) && (parent != null))
            {
                // t reaches 1 at 2.5 s and is not clamped. For example, at 1 s t = 0.4, and at 5 s
                // t = 2, which extrapolates past the target.
                float t = (Time.time - time)/2.5f;

                // At t = 0.4 this gives 0.6 of the start plus 0.4 of the target. The target is
                // re-read every frame, so the particle tracks a moving parent.
                Obj.transform.position = t * (parent.transform.position + offset) + (1f - t) * pos;

                yield return null;
            }

            yield break;
        }

        //------------------------------------------------
        // ＊＊パーティクル発生＊＊
        // Obj       エフェクトのゲームオブジェクト 
        // deltatime 間隔
        // angleEx   横方向のずれ
        protected IEnumerator Blin49931(SkillShell objMehaviour, GameObject Obj , float deltatime , float angleEx)
        {
            // lasttime marks the last emission slot, starting from the current game time, so the
            // first particle appears one deltatime after start.
            float lasttime = GData.gameMainTotalTime;

            // Emission continues only while the source object exists, with the same Unity null
            // check as in Blin49931Ex.
            while(Obj != null)
            {
                // deltatime must be above zero. With zero or less the condition below is never
                // true, so the loop keeps spawning without yielding.
                if(GData.gameMainTotalTime < lasttime + deltatime)
                {
                    yield return null;
                    continue;
                }

                // lasttime advances by a fixed step rather than jumping to now, so a long frame
                // makes up missed slots in that same frame. With deltatime 0.1 and a 0.35 gap,
                // three particles spawn before the next yield.
                lasttime += deltatime;

                // Spawns 0.65 × angleEx to the side of the source. For angleEx = 1 that is x +
                // 0.65, while the follower below aims at x - 1, so the particle crosses over as it
                // drifts.
                GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,705090,Obj.transform.position + new Vector3(angleEx * 0.65f,0f,0f));
                Script_Functions.objSetScale(Obj1,new Vector3(2.5f,2.5f,2.5f));
                Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back*5);	//近づけて表示
                // Life 40 and speed 25 are set on every particle, independent of deltatime or
                // angleEx.
                Script_Functions.objSetLife(Obj1 , 40);
                Script_Functions.objSetAnimaSpeed(Obj1,25);

                // The follower runs on objMehaviour, not on this coroutine, so each particle moves
                // independently and stops when it or the source is destroyed.
                objMehaviour.StartCoroutine(Blin49931Ex(objMehaviour,Obj1,Obj,new Vector3(-angleEx * 1f,0f,0f)));
            }

            yield break;
        }
        //------------------------------------------------
	}
}
