/*
 * Coroutine bodies for skills 804 to 809 in the partial SkillScript class. Each is built from
 * Script_Functions calls that play attacker animations, spawn effect objects at the attacker or
 * defender, and pause with WaitForSeconds between steps. SkillMagic804 through SkillMagic808 end
 * by setting the attacker's IDLE loop, and most of them first turn the facing angle into a ±1
 * factor that mirrors X offsets and X scales. The non-empty Hit methods place their effects at the
 * defender's hurt tag. Several Cast and Hit methods only yield once, and SkillMagic809 ends
 * without yielding.
 */
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
    public partial class SkillScript
    {
		
        /// <summary>
        /// Plays three cut segments of w03at00010, adds two sword slashes in turn, and spawns Obj12
        /// on the defender, whose scale then pulses between 6 and 7.5. The waits add up to 0.56 s
        /// (0.25 + 0.03 + 0.03 + 0.1 + 0.05 + 0.1).
        /// </summary>
        protected IEnumerator SkillMagic804(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			GameObject Obj;
			GameObject TempObj01;
			GameObject TempObj02;
			Material useMaterial;
			GameObject Obj12;
			Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);			
			
			float	Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// angleEx starts at -1 here, unlike 805 to 808, so Angle exactly 90 gives -1 and any
			// other value, even 89.9, gives 1. The scales below use -angleEx, so facing 90 still
			// yields a positive X scale of 4.5.
			float	angleEx = -1;
			if(Angle == 90) {angleEx *= 1;}else{angleEx *= -1;}
			
			// Obj already exists at this point, so a dead attacker leaves with Obj created but
			// with no animation, slash or effect.
			if(Attacker.IsDead())yield break;
			
			// objAddClipAnim cuts segments from the full clip with bounds 0–4, 5–13 and 14–20, so
			// the three segments run through the clip in order, at speeds 5, 8 and 7.
			Script_Functions.objSetAnimation(Attacker,"w03at00010",WrapMode.Once);
			Script_Functions.objAddClipAnim(Attacker,"w03at00010","w03at00010_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"w03at00010_1",WrapMode.Once,0.1f);
			
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,5);
			
			yield return new WaitForSeconds(0.25f);
			
			// One material is loaded and shared by both slashes: the first on the PC right-hand
			// tag pointing down, the second on the NPC TAGPOINT02 tag pointing forward.
			useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790037");
		
			TempObj01 = 
			Script_Functions.objAddSwordSlash(Attacker,Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 1.2f, 1.2f, 1f, true,0,useMaterial,Vector3.down);
			
			Script_Functions.objAddClipAnim(Attacker,"w03at00010","w03at00010_2",5,13,false);
			Script_Functions.objSetAnimation(Attacker,"w03at00010_2",WrapMode.Once,0.1f);
			
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,8);
			
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.red,2.0f,1,2.0f,0f);
				yield return new WaitForSeconds(0.03f);
				// The X offset is 0 times angleEx, so it is zero on both facings, and only the -1
				// Y offset moves Obj12. Among the objCreateObjectRelative calls shown, only this
				// one passes false.
				Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 704017, Defender.NPCObjectView.gameObject, new Vector3(0f * angleEx, -1f, 0f),false); 									
				Script_Functions.objPlaySoundEffect(Obj12,"swd031",1,false);
			
				Script_Functions.objSetScale(Obj12 ,new Vector3(-angleEx*4.5f, 4.5f, 4.5f));
				// Grows from 4.5 to 7.5 with the values 12 and 3. Every X keeps the same -angleEx
				// sign, so the mirror never flips during the pulses.
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*4.5f, 4.5f, 4.5f), new Vector3(-angleEx*7.5f, 7.5f, 7.5f), 12, 3);
				Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject, Vector3.back * 3f);
				Script_Functions.objSetLife(Obj12,90);
			
			
			
			yield return new WaitForSeconds(0.03f);
			
			// The first slash is detached just before the second is added, so the two are never
			// attached at once.
			Script_Functions.objDetach(TempObj01);
			
			TempObj02 = 
			Script_Functions.objAddSwordSlash(Attacker,Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT02, 1.0f, 1.0f, 0.5f, true,0,useMaterial,Vector3.forward);
				
			
			
			Script_Functions.objAddClipAnim(Attacker,"w03at00010","w03at00010_3",14,20,false);
			Script_Functions.objSetAnimation(Attacker,"w03at00010_3",WrapMode.Once,0.1f);
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,7);
			
			yield return new WaitForSeconds(0.1f);
				
				Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,"cg032",1, false);
			
				// Shrinks Obj12 from 7.5 to 6 with values 6 and 0, starting the pulse that the
				// nine calls below continue.
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*7.5f, 7.5f, 7.5f), new Vector3(-angleEx*6f, 6f, 6f), 6, 0);
				yield return new WaitForSeconds(0.05f);
			
			
				Script_Functions.objDetach(TempObj02);
			
			
				// The nine calls alternate 6→7.5 and 7.5→6, and their last argument rises 6, 12 …
				// 54 in steps equal to the 6 before it. To add a pulse, extend that series by 6
				// and swap the endpoints.
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*6f, 6f, 6f), new Vector3(-angleEx*7.5f, 7.5f, 7.5f), 6, 6);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*7.5f, 7.5f, 7.5f), new Vector3(-angleEx*6f, 6f, 6f), 6, 12);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*6f, 6f, 6f), new Vector3(-angleEx*7.5f, 7.5f, 7.5f), 6, 18);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*7.5f, 7.5f, 7.5f), new Vector3(-angleEx*6f, 6f, 6f), 6, 24);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*6f, 6f, 6f), new Vector3(-angleEx*7.5f, 7.5f, 7.5f), 6, 30);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*7.5f, 7.5f, 7.5f), new Vector3(-angleEx*6f, 6f, 6f), 6, 36);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*6f, 6f, 6f), new Vector3(-angleEx*7.5f, 7.5f, 7.5f), 6, 42);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*7.5f, 7.5f, 7.5f), new Vector3(-angleEx*6f, 6f, 6f), 6, 48);
				Script_Functions.objSetScaleFade(objMehaviour, Obj12, new Vector3(-angleEx*6f, 6f, 6f), new Vector3(-angleEx*7.5f, 7.5f, 7.5f), 6, 54);
		
			 yield return new WaitForSeconds(0.10f);
			// When the attacker died during the waits, the method exits here, so IDLE is not set
			// and Obj never gets the life of 0.
			if(Attacker.IsDead())yield break;
			Script_Functions.objSetAnimation(Attacker,Solleren.Characters.PLAY_ANIME.IDLE,WrapMode.Loop,0.1f);
			Script_Functions.objSetLife(Obj,0);
			yield break;
        }
		
        /// <summary>
        /// Does all its work before its single yield: five effects at the hurt tag, a white flash
        /// and a sound. Being an iterator, it runs nothing until the caller steps it.
        /// </summary>
        protected IEnumerator SkillHit804(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			// A ref argument must be assigned first, so Position starts at zero before
			// objGetTagPosition fills it.
			Vector3 	Position = Vector3.zero;
			
			// AVATAR defenders use the PC tag set and every other type the NPC tag set;
			// SkillHit809 repeats this choice before each spawn.
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR) {
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);	
				Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.2f,0f);
				Script_Functions.objPlaySoundEffect(Obj1,"hit000",1, false);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			// Obj2 and Obj5 share id 704018, the -0.2 shift, scale 5.5 and speed 40. Obj5 differs
			// only by a forward offset of 2 and the FY/Substract shader.
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform,704018, Position + new Vector3(-0.2f , 0f , 0f)); 									
			Script_Functions.objSetScale(Obj2 ,new Vector3(5.5f, 5.5f, 5.5f));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.back * 3f);
			Script_Functions.objSetAnimaSpeed(Obj2,40);
			
			
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 704019, Position); 									
			// Obj3 and Obj4 are the same 704019 effect at one spot with X scales -1 and 1, a
			// mirrored pair.
			Script_Functions.objSetScale(Obj3,new Vector3(-1f, 1f, 1f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject, Vector3.back * 1f);
			
			GameObject Obj4 = Script_Functions.objCreateObject(objMehaviour.transform, 704019, Position); 									
			Script_Functions.objSetScale(Obj4,new Vector3(1f, 1f, 1f));
			Script_Functions.objTranslateTo(Obj4,Camera.mainCamera.gameObject, Vector3.back * 1f);
			
			GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform,704018, Position + new Vector3(-0.2f , 0f , 0f)); 									
			Script_Functions.objSetScale(Obj5 ,new Vector3(5.5f, 5.5f, 5.5f));
			Script_Functions.objTranslateTo(Obj5,Camera.mainCamera.gameObject, Vector3.forward * 2f);
			Script_Functions.objSetAnimaSpeed(Obj5,40);
			Script_Functions.objSetShader(Obj5,"FY/Substract");
			

				yield return null;
        }
		
		
        /// <summary>
        /// The empty Cast and Hit methods yield null once, so the caller sees one frame pass and
        /// then the end.
        /// </summary>
        protected IEnumerator SkillCast805(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
				yield return null;
        }
		
        /// <summary>
        /// Hides the weapon display, turns objSetConstDisplay on, plays segment 0–4 of w03at00010
        /// and spawns 700801 on the defender. After 0.5 s it sets IDLE, and 0.1 s later it reverses
        /// both display switches. That reversal happens only if the coroutine reaches its end.
        /// </summary>
        protected IEnumerator SkillMagic805(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			float	Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			// In 805 to 808, angleEx starts at 1, so Angle exactly 90 gives 1 and anything else
			// -1. X scales use it directly, for example 2.5 × -1 = -2.5.
			float	angleEx = 1;
			if(Angle == 90) {angleEx *= 1;}else{angleEx *= -1;}
			Script_Functions.objSetWeaponDisplay(Attacker,false);
				Script_Functions.objSetConstDisplay(Attacker,true);
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			Script_Functions.objSetAnimation(Attacker,"w03at00010",WrapMode.Once);
			Script_Functions.objAddClipAnim(Attacker,"w03at00010","w03at00010_1",0,4,false);
			Script_Functions.objSetAnimation(Attacker,"w03at00010_1",WrapMode.Once,0.15f);
			
		
				GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700801, Defender.NPCObjectView.gameObject, new Vector3(0f * angleEx, -1f, 0f)); 									
					Script_Functions.objSetScale(Obj1 ,new Vector3(2.5f*angleEx, 2.5f, 2.5f));
					Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,1.0f,1,0.3f,0f);
					Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.5f);
			
			
			
			// IDLE is set before the displays are restored, leaving 0.1 s of idling with the
			// weapon hidden.
			Script_Functions.objSetAnimation(Attacker,Solleren.Characters.PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
			
			
			
			
			yield return new WaitForSeconds(0.1f);
			Script_Functions.objSetConstDisplay(Attacker,false);
			Script_Functions.objSetWeaponDisplay(Attacker,true);
				
        }
		
        protected IEnumerator SkillHit805(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			
			
				yield return null;
        }
		
		
		
		
        protected IEnumerator SkillCast806(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			
				yield return null;
        }
		
        /// <summary>
        /// Plays w03at00012 and, 0.2 s later, spawns 700802 at scale 4.5 with a white flash. After
        /// another 0.3 s it sets IDLE; the weapon display is never touched, so nothing needs
        /// restoring.
        /// </summary>
        protected IEnumerator SkillMagic806(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			float	Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float	angleEx = 1;
			if(Angle == 90) {angleEx *= 1;}else{angleEx *= -1;}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			Script_Functions.objSetAnimation(Attacker,"w03at00012",WrapMode.Once,0.15f);
			
			
			yield return new WaitForSeconds(0.2f);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700802, Defender.NPCObjectView.gameObject, new Vector3(0f*angleEx, -1f, 0f)); 									
			Script_Functions.objSetScale(Obj1 ,new Vector3(4.5f*angleEx, 4.5f, 4.5f));
			Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,1.0f,1,0.3f,0f);
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.3f);
			
			
			Script_Functions.objSetAnimation(Attacker,Solleren.Characters.PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
			
        }
		
        protected IEnumerator SkillHit806(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			
				yield return null;
        }
		
		
		
		
		
        protected IEnumerator SkillCast807(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			
				yield return null;
        }
		
        protected IEnumerator SkillMagic807(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			float	Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float	angleEx = 1;
			if(Angle == 90) {angleEx *= 1;}else{angleEx *= -1;}
			
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			Script_Functions.objSetLife(Obj,180);
			
			Script_Functions.objSetAnimation(Attacker,"w03at00007",WrapMode.Once,0f);
			// Speed 0 is passed right after the clip is set, and nothing in this method raises it
			// before IDLE is set.
			Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject,0);
			Script_Functions.objSetWeaponDisplay(Attacker,false);
			Script_Functions.objSetConstDisplay(Attacker,true);
			
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700807, Defender.NPCObjectView.gameObject, new Vector3(0f*angleEx, 0f, 0f)); 									
			Script_Functions.objSetScale(Obj1 ,new Vector3(5.5f*angleEx, 5.5f, 5.5f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.forward * 5f);
			
			
			// Obj11 repeats prefab 700807 at 10.5 against Obj1's 5.5, one unit further forward,
			// and with the FY/Water shader.
			GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700807, Defender.NPCObjectView.gameObject, new Vector3(0f*angleEx, 0f, 0f)); 									
			Script_Functions.objSetScale(Obj11 ,new Vector3(10.5f*angleEx, 10.5f, 10.5f));
			Script_Functions.objTranslateTo(Obj11,Camera.mainCamera.gameObject, Vector3.forward * 6f);
			Script_Functions.objSetShader(Obj11,"FY/Water");
			
			float _Scale = 0.005f;
			// Renderer.material gives this renderer its own material instance, so _Scale changes
			// Obj11 only. It is set after objSetShader so the value lands on the material carrying
			// that shader.
			Obj11.renderer.material.SetFloat("_Scale", _Scale);
			
			// Sits 0.5 along the facing and 2.1 below the defender, so x is -0.5 when Angle is not
			// 90.
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700808, Defender.NPCObjectView.gameObject, new Vector3(0.5f*angleEx, -2.1f, 0f)); 									
			Script_Functions.objSetScale(Obj2 ,new Vector3(8.5f*angleEx, 8.5f, 8.5f));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.back * 5f);
			Script_Functions.objSetAnimaSpeed(Obj2,30);
				Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,1.0f,1,0.3f,0f);
			
			yield return new WaitForSeconds(0.3f);
			
			Script_Functions.objSetAnimation(Attacker,Solleren.Characters.PLAY_ANIME.IDLE,WrapMode.Loop,0f);
			
			yield return new WaitForSeconds(0.1f);
			
				Script_Functions.objSetConstDisplay(Attacker,false);
				Script_Functions.objSetWeaponDisplay(Attacker,true);
        }
		
		
        protected IEnumerator SkillHit807(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			
				yield return null;
        }
		
		
		
		
		
        protected IEnumerator SkillCast808(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			
				yield return null;
        }
		
        /// <summary>
        /// Plays frames 17–26 of w03at00001 with a right-hand slash, then spawns four 700806
        /// effects around the attacker 0.1 s apart. Unlike 804, this method makes no IsDead check.
        /// </summary>
        protected IEnumerator SkillMagic808(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
			float	Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);
			float	angleEx = 1;
			if(Angle == 90) {angleEx *= 1;}else{angleEx *= -1;}
			GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
			Script_Functions.objSetAnimation(Attacker,"w03at00001",WrapMode.Once);
			Script_Functions.objAddClipAnim(Attacker,"w03at00001","w03at00001_1",17,26,false);
			Script_Functions.objSetAnimation(Attacker,"w03at00001_1",WrapMode.Once,0.15f);
		
			Material useMaterial;
			useMaterial = GData.dataLoadManager.LoadSlashMaterial(790030,"790037");
			
			GameObject TempObj01 = 
			Script_Functions.objAddSwordSlash(Attacker,Oblefen.Defines.MODELTAGINDEX_PC.TAGRHAND, 1.4f, 1.4f, 0.5f, true,0,useMaterial,Vector3.down);
			
			yield return new WaitForSeconds(0.2f);
			
			// Across the four spawns, x goes -1.2, -2.2, -3, -3.6, y goes -2.8 to -1, scales go 5
			// to 2 and back offsets 5 to 8. With angleEx -1, x becomes 1.2 to 3.6 and the X scales
			// -5 to -2.
			GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700806, Attacker.NPCObjectView.gameObject, new Vector3(-1.2f*angleEx, -2.8f, 0f)); 									
			Script_Functions.objSetScale(Obj1 ,new Vector3(5f*angleEx, 5f, 5f));
			Script_Functions.objTranslateTo(Obj1,Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700806, Attacker.NPCObjectView.gameObject, new Vector3(-2.2f*angleEx, -2.2f, 0f)); 									
			Script_Functions.objSetScale(Obj2 ,new Vector3(4f*angleEx, 4f, 4f));
			Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.back * 6f);
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700806, Attacker.NPCObjectView.gameObject, new Vector3(-3f*angleEx, -1.6f, 0f)); 									
			Script_Functions.objSetScale(Obj3 ,new Vector3(3f*angleEx, 3f, 3f));
			Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject, Vector3.back * 7f);
			
			yield return new WaitForSeconds(0.1f);
			
			GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700806, Attacker.NPCObjectView.gameObject, new Vector3(-3.6f*angleEx, -1f, 0f)); 									
			Script_Functions.objSetScale(Obj4 ,new Vector3(2f*angleEx, 2f, 2f));
			Script_Functions.objTranslateTo(Obj4,Camera.mainCamera.gameObject, Vector3.back * 8f);
			
			
			yield return new WaitForSeconds(0.5f);
			// The detach comes after all 1.0 s of waits (0.2 + 0.1 × 3 + 0.5), so the slash spans
			// all four spawns.
			Script_Functions.objDetach(TempObj01);
			Script_Functions.objSetLife(Obj,0);
			Script_Functions.objSetAnimation(Attacker,Solleren.Characters.PLAY_ANIME.IDLE,WrapMode.Loop,0.2f);
        }
		
        protected IEnumerator SkillHit808(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			
				yield return null;
        }
		
		

		
		
        /// <summary>
        /// Ends at the first step without yielding, so unlike the yield-null stubs it adds no frame
        /// delay.
        /// </summary>
        protected IEnumerator SkillMagic809(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
		
				yield break;
        }
		
        /// <summary>
        /// Spawns four effects on the defender 0.1 s apart, alternating 700310 and 700020, with a
        /// white flash on the last three. Position is read again before every spawn, so each effect
        /// uses where the hurt tag is at that moment.
        /// </summary>
        protected IEnumerator SkillHit809(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			Vector3 	Position = Vector3.zero;
			
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR) {
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
				GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
				Script_Functions.objSetLife(Obj,180);
			
			GameObject Obj3 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);	
				Script_Functions.objTranslateTo(Obj3,Camera.mainCamera.gameObject, Vector3.back * 5f);
			
			yield return new WaitForSeconds(0.1f);
			
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR) {
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj2 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);	
				Script_Functions.objTranslateTo(Obj2,Camera.mainCamera.gameObject, Vector3.back * 5f);
				Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.4f,0f);
				
				// Only the first effect is left without objAddChild; the other three are attached
				// to the defender with the value 3.
				Script_Functions.objAddChild(Obj2,Defender.NPCObjectView.gameObject,3);
				
			
			yield return new WaitForSeconds(0.1f);
			
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR) {
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj12 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);	
				Script_Functions.objTranslateTo(Obj12,Camera.mainCamera.gameObject, Vector3.back * 5f);
				Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.4f,0f);
				Script_Functions.objAddChild(Obj12,Defender.NPCObjectView.gameObject,3);
			
			yield return new WaitForSeconds(0.1f);
			
			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR) {
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}else{
			Script_Functions.objGetTagPosition(ref Position,Defender,Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			GameObject Obj13 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);	
				Script_Functions.objTranslateTo(Obj13,Camera.mainCamera.gameObject, Vector3.back * 5f);
				Script_Functions.objFlashCos(objMehaviour,Defender,Color.white,2.0f,1,0.4f,0f);
			
			
				// Only this last effect gets objSetMixerFadeOut, going from 255 to 0 with the
				// values 30 and 30.
				Script_Functions.objSetMixerFadeOut(objMehaviour,Obj13,255,0,30,30);
				Script_Functions.objAddChild(Obj13,Defender.NPCObjectView.gameObject,3);
			
				yield return null;
        }
    }
}
