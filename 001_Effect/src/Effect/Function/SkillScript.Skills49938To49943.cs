  /*
   * Coroutines that stage the visuals and sounds of a group of skills through Script_Functions
   * helpers. Each SkillMagic coroutine plays cast animations on the attacker, spawns effect
   * objects parented under the SkillShell's transform with timed waits between steps, and then,
   * where the attacker is still alive, sets it back to idle. Each SkillHit coroutine spawns one
   * hit effect at the defender's hurt tag, flashes the defender white and plays a hit sound.
   * Blin49939 and Blin49943 are started on the same SkillShell from inside a magic coroutine and
   * keep spawning effects on a fixed step of GData.gameMainTotalTime. Several magic coroutines
   * turn the attacker's facing into a sign, angleEx, that mirrors x offsets and x scales.
   */
  using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Data;
using Effect.Function;

namespace Effect.Function 
{
	public partial class SkillScript 
	{	
		/// <summary>
		/// Charge-and-burst effect lasting about 8.7 s in all: 0.7 + 0.2 + eight 0.05 s waits = 1.3
		/// s of staging, then 7.4 s before the final attribute calls. The attacker goes from "mu"
		/// to "mf" to idle, and four 700446 effects are scattered around an anchor at the defender.
		/// </summary>
		protected IEnumerator SkillMagic49938(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,_MAGICDATA_ pMagicData)
		{ 
			// The comparison is exact float equality: a value of exactly 90 keeps angleEx at 1,
			// and any other value, even 89.99, makes it -1.
			float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;

			if (Angle == 90.0f) 
			{ 
				angleEx *= 1.0f;
			}
			else 
			{
				angleEx *= -1.0f;
			}

			// Obj is not used for any effect here; its life is set to 0 once the attacker returns
			// to idle.
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Vector3 Position = Vector3.zero;
			// Avatars and other NPCs index their hurt tag through different enums, so the lookup
			// branches on the defender's type.
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);
			}

			// Empty01 (id 0) sits at the defender's hurt position and anchors Obj4 through Obj8,
			// so those effects appear at the defender rather than at the attacker.
			GameObject Empty01 = Script_Functions.objCreateObject(objMehaviour.transform,0,Position);
	        Script_Functions.objSetLife(Empty01,180);

			Script_Functions.objSetAnimation(Attacker,"mu",WrapMode.Loop,0.2f);

			// The x offset angleEx * -0.0f is zero whichever way the attacker faces, so the facing
			// only shows in the sign of the x scale.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700415,Attacker.NPCObjectView.gameObject,new Vector3(angleEx * -0.0f,0.0f,0.0f),false);
			Script_Functions.objSetScale(Obj1,new Vector3(angleEx * 3.0f,3.0f,3.0f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,12,24);
			Script_Functions.objSetAnimaSpeed(Obj1,10);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705004,Attacker.NPCObjectView.gameObject,new Vector3(angleEx * -0.0f,0.0f,0.0f),false);
			Script_Functions.objSetScale(Obj2,new Vector3(angleEx * 1.5f,1.5f,1.5f));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.forward * 1.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,255,0,12,36);
            // The looping flag is set only when Obj2 has an EffectBillBoard component; without one
            // the object is left as created.
            EffectBillBoard billboard = Obj2.GetComponent<EffectBillBoard>();

            if (billboard != null)
            {
                billboard._loop = true;
            }

			yield return new WaitForSeconds(0.7f);

            GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 705049, Attacker.NPCObjectView.gameObject, new Vector3(angleEx * -0.0f, 0.0f, -0.5f), false);
			Script_Functions.objSetScale(Obj3,new Vector3(angleEx * 3.0f,3.0f,3.0f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject,Vector3.back * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj3,255,0,12,12);

			Script_Functions.objSetAnimation(Attacker,"mf",WrapMode.Loop,0.2f);

			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700437,Empty01,new Vector3(angleEx * -0.0f,0.0f,-0.5f),false);
			// The x scale here is -4 * angleEx, the opposite sign to the other effects, so Obj4 is
			// mirrored relative to them.
			Script_Functions.objSetScale(Obj4,new Vector3(angleEx * -4.0f,4.0f,4.0f));
			Script_Functions.objTranslateTo(Obj4,Camera.mainCamera.gameObject,Vector3.back * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj4,255,0,18,18);

			yield return new WaitForSeconds(0.2f);

			// Obj5 to Obj8 each take a different quadrant around Empty01: Obj5 has x in 0..1 and y
			// in 0.9..1.7, Obj6 has x in -1..0 with the same y, Obj7 has x in -1..0 and y in
			// 0.1..0.9, and Obj8 has x in 0..1 with the lower y.
			GameObject Obj5 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700446,Empty01,new Vector3(UnityEngine.Random.Range(-0.0f,1.0f),UnityEngine.Random.Range(0.9f,1.7f),0),false);
			Script_Functions.objSetScale(Obj5,new Vector3(angleEx * 2.5f,2.5f,2.5f));
			Script_Functions.objTranslateTo(Obj5,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj5,255,0,18,462);

			yield return new WaitForSeconds(0.05f);

			GameObject Obj6 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700446,Empty01,new Vector3(UnityEngine.Random.Range(-1.0f,-0.0f),UnityEngine.Random.Range(0.9f,1.7f),0),false);
			Script_Functions.objSetScale(Obj6,new Vector3(angleEx * 2.5f,2.5f,2.5f));
			Script_Functions.objTranslateTo(Obj6,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj6,255,0,18,462);

			yield return new WaitForSeconds(0.05f);

			GameObject Obj7 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700446,Empty01,new Vector3(UnityEngine.Random.Range(-1.0f,-0.0f),UnityEngine.Random.Range(0.1f,0.9f),0),false);
			Script_Functions.objSetScale(Obj7,new Vector3(angleEx * 2.5f,2.5f,2.5f));
			Script_Functions.objTranslateTo(Obj7,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj7,255,0,18,462);

			yield return new WaitForSeconds(0.05f);

			GameObject Obj8 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700446,Empty01,new Vector3(UnityEngine.Random.Range(-0.0f,1.0f),UnityEngine.Random.Range(0.1f,0.9f),0),false);
			Script_Functions.objSetScale(Obj8,new Vector3(angleEx * 2.5f,2.5f,2.5f));
			Script_Functions.objTranslateTo(Obj8,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj8,255,0,18,462);

			yield return new WaitForSeconds(0.05f);

			// objModifyAttrib is called with (4, 0) on Obj5, Obj6, Obj7 and Obj8 in creation
			// order, 0.05 s apart. The calls at the end pass (0, 4) to the same four objects.
			Script_Functions.objModifyAttrib(Obj5,4u,0u);
			
			yield return new WaitForSeconds(0.05f);

			Script_Functions.objModifyAttrib(Obj6,4u,0u);
			
			yield return new WaitForSeconds(0.05f);

			Script_Functions.objModifyAttrib(Obj7,4u,0u);

			yield return new WaitForSeconds(0.05f);

			Script_Functions.objModifyAttrib(Obj8,4u,0u);

			yield return new WaitForSeconds(0.05f);

			// Idle is set about 0.25 s after the first quadrant effect spawns, well before the
			// long wait below, so the attacker is not held in the cast pose.
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Default,0.1f);

			Script_Functions.objSetLife(Obj,0);

		    // The coroutine keeps running only to make the closing objModifyAttrib calls; it keeps
		    // its references to Obj5 through Obj8 across the wait.
		    yield return new WaitForSeconds(7.4f);

			Script_Functions.objModifyAttrib(Obj5,0u,4u);
			Script_Functions.objModifyAttrib(Obj6,0u,4u);
			Script_Functions.objModifyAttrib(Obj7,0u,4u);
			Script_Functions.objModifyAttrib(Obj8,0u,4u);

			yield break;		
		}

		/// <summary>
		/// Spawns effect 700017 at the defender's hurt tag, gives it a white flash with the value
		/// 2.0 and plays "hit002" from it. It yields nothing, so it finishes in the frame it
		/// starts.
		/// </summary>
		protected IEnumerator SkillHit49938(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700017,Position);
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.2f,0.0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit002",1.0f,false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 5.0f);

			yield break;
		}

		/// <summary>
		/// Spawns a trail of 705050 effects behind Obj until Obj compares equal to null. Each spawn
		/// is 0.07 higher and 0.3 larger than the last: the first has offset 0.27 and scale 1.3,
		/// the second 0.34 and 1.6.
		/// </summary>
		protected IEnumerator Blin49939(SkillShell objMehaviour,GameObject Obj,float deltatime)
	    {
	        float lasttime = GData.gameMainTotalTime;
	        float scale = 1.0f;
	        float pos_error = 0.2f;
	        // The check uses Unity's overloaded null test, so the loop also stops once Obj has
	        // been destroyed.
	        while(Obj != null)
	        {
	            if (GData.gameMainTotalTime < lasttime + deltatime)
	            {
	                yield return null;
	                continue;
	            }

	            // lasttime moves forward by exactly deltatime rather than to the current time, and
	            // the loop does not yield after a spawn. After a long frame, several spawns
	            // therefore happen in the same frame until the schedule catches up.
	            lasttime += deltatime;
	            
	            scale += 0.3f;

	            pos_error += 0.07f;
	            
	            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,705050,Obj.transform.position + new Vector3(0.0f,pos_error,0.0f));
	            Script_Functions.objSetScale(Obj1,Vector3.one * scale);
	            Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 5.0f);
                // Each trail piece is given a life of 30 as soon as it is created, so no reference
                // to it is kept.
                Script_Functions.objSetLife(Obj1,30);
	        }
	    }

		protected IEnumerator SkillCast49939(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,_MAGICDATA_ pMagicData)
		{
		    // Yields at once, so skill 49939 plays no cast-phase effect.
		    yield break;
		}

		/// <summary>
		/// Plays the charge effects, then sends a clone of Obj from the attacker toward the
		/// defender's hurt position while Blin49939 draws a growing trail behind it. The attacker
		/// returns to idle 0.4 s after the launch.
		/// </summary>
		protected IEnumerator SkillMagic49939(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,_MAGICDATA_ pMagicData)
		{ 
		    float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float angleEx = 1;

			if (Angle == 90.0f) 
			{ 
				angleEx *= 1.0f;
			}
			else 
			{
				angleEx *= -1.0f;
			}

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

			GameObject Empty01 = Script_Functions.objCreateObject(objMehaviour.transform, 0, Position);
            Script_Functions.objSetLife(Empty01, 180);
			
			Script_Functions.objSetAnimation(Attacker,"mu",WrapMode.Loop,0.3f);
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,700415,Attacker.NPCObjectView.gameObject,new Vector3(angleEx * -0.0f,0.0f,0.0f),false);
			Script_Functions.objSetScale(Obj1,new Vector3(angleEx * 3.0f,3.0f,3.0f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,18,48);
			// This animation speed of 20 is twice the 10 used for the same effect id in
			// SkillMagic49938.
			Script_Functions.objSetAnimaSpeed(Obj1,20);

			yield return new WaitForSeconds(0.2f);

			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705004,Empty01,new Vector3(angleEx * -0.0f,0.9f,0.0f),false);
			Script_Functions.objSetScale(Obj2,new Vector3(angleEx * 2.5f,2.5f,2.5f));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.forward * 2.0f);
			Script_Functions.objSetMixerFadeOut(objMehaviour,Obj2,255,0,18,30);
            EffectBillBoard billboard =Obj2.GetComponent<EffectBillBoard>();

            if (billboard != null)
            {
                billboard._loop = true;
            }


			yield return new WaitForSeconds(0.3f);

			Script_Functions.objSetAnimation(Attacker,"mf",WrapMode.Loop,0.1f);

			// The projectile is a clone of the empty Obj placed at the attacker's position. Obj's
			// own life is set to 0 later, and the clone's life is set separately from its travel
			// distance.
			GameObject ObjAttachTo = Script_Functions.CloneObject(objMehaviour.transform, Obj);
			Script_Functions.objSetPos(ObjAttachTo, Attacker.GetPosition(), true);
			// The shoot speed from the magic data is divided by 60; for example, a parameter of
			// 600 gives a speed of 10.
			float speed = pMagicData.GetParam_SingleShoot_Speed()/60.0f;
			Script_Functions.objSetMoveTo(Attacker,Defender, ObjAttachTo, Position, speed, 0.1f,false);
            // The life is the distance to the target divided by speed, times 60, truncated to
            // uint. With speed 10 and a distance of 5, that is 5 / 10 * 60 = 30.
            Script_Functions.objSetLife(ObjAttachTo, (uint)((ObjAttachTo.transform.position - Position).magnitude/speed*60.0f));
			// Blin49939 runs as its own coroutine on objMehaviour, so it outlives this method and
			// stops only when the clone becomes null.
			objMehaviour.StartCoroutine(Blin49939(objMehaviour,ObjAttachTo,0.06f));

			// These three waits add up to 0.4 s between the launch and the return to idle.
			yield return new WaitForSeconds(0.1f);
			yield return new WaitForSeconds(0.1f);
			yield return new WaitForSeconds(0.2f);

            
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Default,0.2f);

			Script_Functions.objSetLife(Obj,0);

			yield break;
		}

		protected IEnumerator SkillHit49939(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			// The effect position gets a random offset of up to 0.4 on x and y; the two-argument
			// Vector3 constructor leaves z at 0, and the -0.0f * 1.0f term adds nothing.
			float ranfireX = UnityEngine.Random.Range(-0.4f,0.4f);
			float ranfireY = UnityEngine.Random.Range(-0.4f, 0.4f);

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
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700310,Position + new Vector3(-0.0f * 1.0f + ranfireX * 1.0f,ranfireY));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,3.0f,1,0.2f,0.0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit001",1.0f,false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 5.0f);
		}

			yield break;
		}

		/// <summary>
		/// Splits "at001" into two sub-clips and plays them in turn: bounds 0 to 4 for 0.2 s, then
		/// 5 to 6 for 0.3 s, then idle. No effect objects are spawned beyond Obj0.
		/// </summary>
		protected IEnumerator SkillMagic49941(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,_MAGICDATA_ pMagicData)
		{ 
            // Obj0 is created and given life 180 before the death check, so it exists even when
            // the coroutine ends early.
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj0,180);

             if(Attacker.IsDead())
            {
                yield break;
            }
            
            Script_Functions.objSetAnimation(Attacker,"at001",WrapMode.Loop);
			Script_Functions.objAddClipAnim(Attacker,"at001","at001_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"at001_1",WrapMode.Loop);
			
			yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(Attacker,"at001","at001_2",5,6,false);

			Script_Functions.objSetAnimation(Attacker,"at001_2",WrapMode.Loop,0.1f);

			yield return new WaitForSeconds(0.3f);

            // The attacker may have died during the 0.5 s of waits; in that case it is not set
            // back to idle.
            if(Attacker.IsDead())
            {
                yield break;
            }

			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Default,0.2f);

			yield break;
		}

		/// <summary>
		/// Spawns effect 700310 at a random offset of up to 0.3 from the hurt tag, flashes the
		/// defender, plays "hit000" and makes the effect a child of the defender's view object
		/// through objAddChild with argument 3.
		/// </summary>
		protected IEnumerator SkillHit49941(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			float ranfireX = UnityEngine.Random.Range(-0.3f,0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f,0.3f);

			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700310,Position + new Vector3(ranfireX,ranfireY,0.0f));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.2f,0.0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit000",1.0f,false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 5.0f);
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);

			yield break;
		}

		/// <summary>
		/// Same structure as SkillMagic49941, but on "at002", with sub-clip bounds 0 to 4 and 5 to
		/// 12, waits of 0.3 s and 0.2 s, and 0.3 s blends.
		/// </summary>
		protected IEnumerator SkillMagic49942(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,_MAGICDATA_ pMagicData)
		{ 
            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj0,180);

             if(Attacker.IsDead())
            {
                yield break;
            }
            
            Script_Functions.objAddClipAnim(Attacker,"at002","at002_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"at002_1",WrapMode.Loop);

			yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker,"at002","at002_2",5,12,false);
			Script_Functions.objSetAnimation(Attacker,"at002_2",WrapMode.Loop,0.3f);
			
			yield return new WaitForSeconds(0.2f);

            if(Attacker.IsDead())
            {
                yield break;
            }

			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Default,0.3f);

			yield break;
		}

		/// <summary>
		/// Identical in behaviour to SkillHit49941: a 700310 effect at a random offset of up to
		/// 0.3, "hit000", and the effect attached to the defender.
		/// </summary>
		protected IEnumerator SkillHit49942(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,_MAGICDATA_ pMagicData,int hitIndex)
		{
			float ranfireX = UnityEngine.Random.Range(-0.3f,0.3f);
			float ranfireY = UnityEngine.Random.Range(-0.3f,0.3f);

			Vector3 Position = Vector3.zero;
			if(Defender.type == NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position,Defender,MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,700310,Position + new Vector3(ranfireX,ranfireY,0.0f));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.2f,0.0f);
			Script_Functions.objPlaySoundEffect(Obj1,"hit000",1.0f,false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 5.0f);
			Script_Functions.objAddChild(Obj1,Defender.NPCObjectView.gameObject,3);

			yield break;
		}

		/// <summary>
		/// For `time` seconds of game time, spawns a pair of 705075 effects around the attacker's
		/// TAGPOINT01 every deltatime. The catch-up stepping is the same as in Blin49939. When
		/// called with 0.25 and 0.01, that is about 25 steps and 50 objects, often more than one
		/// pair in a single frame.
		/// </summary>
		protected IEnumerator Blin49943(SkillShell objMehaviour, NPCCharacter Attacker,float time,float deltatime)
	    {
	        float now = GData.gameMainTotalTime;
	        float lasttime = now;
	        // The end time is fixed from the start value `now`, so the loop runs for `time` no
	        // matter how many spawns it has made.
	        while(GData.gameMainTotalTime < now + time)
	        {
	            if (GData.gameMainTotalTime < lasttime + deltatime)
	            {
	                yield return null;
	                continue;
	            }

	            lasttime += deltatime;

                {
                    Vector3 Position = Vector3.zero;
                    if (Attacker.type == NPC_TYPE.AVATAR)
                    {
                        Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);
                    }
                    else
                    {
                        Script_Functions.objGetTagPosition(ref Position, Attacker, MODELTAGINDEX_NPC.TAGPOINT01);
                    }
                    float ranfireX = UnityEngine.Random.Range(-0.5f,0.5f);
                    float ranfireY = UnityEngine.Random.Range(-0.5f, 0.5f);
                    
                    // Both values rise linearly with the elapsed fraction of `time`: at the start
                    // fadetime is 15 and animspeed 30, and halfway through (0.125 of 0.25) they
                    // are 22.5 and 45, truncated to 22 and 45 when passed on.
                    float fadetime = 15.0f + ((GData.gameMainTotalTime - now) / time) * 15.0f;
                    float animspeed = 30.0f + ((GData.gameMainTotalTime - now) / time) * 30.0f;
                    GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform,705075,Position + new Vector3(ranfireX,ranfireY,0.0f));
	                Script_Functions.objSetAnimaSpeed(Obj1,(int)animspeed);
	                Script_Functions.objSetScale(Obj1,new Vector3(1.7f,1.7f,1.7f));
	                // The scale shrinks from 1.7 to 0.7 and the alpha fades from 255 to 0 with the
	                // same fadetime, so pieces spawned later fade more slowly.
	                Script_Functions.objSetScaleFade(objMehaviour,Obj1,new Vector3(1.7f,1.7f,1.7f),new Vector3(0.7f,0.7f,0.7f),(uint)fadetime,(uint)fadetime);
	                Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 5.0f);
	                Script_Functions.objSetMixerFadeOut(objMehaviour,Obj1,255,0,(uint)fadetime,(uint)fadetime);

                    // The second object of each pair uses a tighter random spread (up to 0.3
                    // against up to 0.5).
                    float ranfireX1 = UnityEngine.Random.Range(-0.3f, 0.3f);
                    float ranfireY1 = UnityEngine.Random.Range(-0.3f, 0.3f);

                    GameObject Obj11 = Script_Functions.objCreateObject(objMehaviour.transform, 705075, Position + new Vector3(ranfireX1, ranfireY1, 0.0f));
                    Script_Functions.objSetAnimaSpeed(Obj11, (int)animspeed);
                    Script_Functions.objSetScale(Obj11, new Vector3(1.7f, 1.7f, 1.7f));
                    Script_Functions.objSetScaleFade(objMehaviour, Obj11, new Vector3(1.7f, 1.7f, 1.7f), new Vector3(0.7f, 0.7f, 0.7f), (uint)fadetime, (uint)fadetime);
                    Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
                    Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, (uint)fadetime, (uint)fadetime);
                }
	        }
	    }

		/// <summary>
		/// Wind-up on "at002" (bounds 0 to 6), an effect beside the attacker after 0.2 s, then
		/// after 0.3 s more the swing: bounds 7 to 15, a 0.25 s Blin49943 burst, a large 705073
		/// effect, a sword slash with sound, and after 1 s a shortened slash life followed by idle.
		/// </summary>
		protected IEnumerator SkillMagic49943(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender,Vector3 hitPosition,float fAnimRate,_MAGICDATA_ pMagicData)
		{ 
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
            float angleEx = 1;

            if (Angle == 90.0f)
            {
                angleEx *= 1.0f;
            }
            else
            {
                angleEx *= -1.0f;
            }

            GameObject Obj0 = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
            Script_Functions.objSetLife(Obj0, 180);
            
            if(Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Loop);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 6, false);
			Script_Functions.objSetAnimation(Attacker,"at002_1",WrapMode.Loop);

			yield return new WaitForSeconds(0.2f);

			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705076,Attacker.NPCObjectView.gameObject,new Vector3(angleEx * 2.25f,-8.9f,0.0f),false);
			// The x scale is -angleEx * 5, the opposite sign to the x offset's angleEx * 2.25.
			Script_Functions.objSetScale(Obj1,new Vector3(-angleEx * 5.0f,5.0f,5.0f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject,Vector3.back * 9.0f);
			Script_Functions.objSetAnimaSpeed(Obj1,20);
		
			yield return new WaitForSeconds(0.3f);

            Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.Loop);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 7, 15, false);
			Script_Functions.objSetAnimation(Attacker,"at002_2",WrapMode.Loop,0.1f);
			// Blin49943 runs on its own alongside the code below and ends by itself after 0.25 s
			// of game time.
			objMehaviour.StartCoroutine(Blin49943(objMehaviour,Attacker,0.25f,0.01f));
						
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform,705073,Attacker.NPCObjectView.gameObject,new Vector3(angleEx * 3.5f,-4.5f,0.0f),false);
			Script_Functions.objSetScale(Obj2,new Vector3(-angleEx * 24,22,22));  
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject,Vector3.back * 9.0f);
			Script_Functions.objSetAnimaSpeed(Obj2,30);

            // The slash material is loaded by id 790030 and key "790034" and passed to
            // objAddSwordSlash, which attaches the slash at the attacker's TAGPOINT01.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030, "790034");
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, MODELTAGINDEX_NPC.TAGPOINT01, 3.3f, 0.0f, 1.0f, true, 0, useMaterial, Vector3.forward);
            Script_Functions.objPlaySoundEffect(TempObj01, "swd014", 1.0f, false);
            
			yield return new WaitForSeconds(1.0f);

			// The slash's life is cut to 2 even if the attacker has died; the death check below
			// only decides whether idle is set.
			Script_Functions.objSetLife(TempObj01,2);

             if(Attacker.IsDead())
            {
                yield break;
            }
            
			Script_Functions.objSetAnimation(Attacker,PLAY_ANIME.IDLE,WrapMode.Default,0.3f);

		    yield break;		
		}
  }
    
}
