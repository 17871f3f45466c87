/*
 * Coroutines that stage skill animations and hit effects: each SkillMagic method plays the
 * attacker's side of a skill, and each SkillHit method spawns the defender's hit feedback. The
 * SkillMagic methods switch attacker clips, wait with WaitForSeconds, and check Attacker.IsDead()
 * before animating and again after the last wait. When the attacker is alive at the end, they
 * return it to IDLE and pass the empty holder object to objSetLife with 0. SkillMagic50064 and
 * SkillMagic50065 also launch a projectile from the weapon bone that traces the defender and
 * carries a trail and the CollideEvent callback. Every SkillHit method looks up the defender's
 * hurt tag, spawns an effect there under objMehaviour.transform, plays a sound and offsets the
 * effect against the main camera, all within one frame. No fields are shared; each call works only
 * on its arguments and the objects it creates.
 */
using UnityEngine;
using System.Collections;

namespace Effect.Function
{
	public partial class SkillScript 
	{
        //普通攻击的被击动作
        protected IEnumerator SkillHit50063(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // Position is passed by ref, so objGetTagPosition writes the hurt-tag location into
            // it; the zero start is what the spawn below uses if nothing is written.
            Vector3 Position = Vector3.zero;

            // AVATAR defenders are looked up with the PC tag table and every other type with the
            // NPC table; both use TAGHURT but come from different enums, so the branch decides
            // which tag set is queried.
            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // The hit effect is parented under the shell's transform, so it belongs to the skill
            // shell rather than to the defender.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700020, Position);

            // Flashes the defender white; the 2f here becomes 3f in the hit methods of 50075 to
            // 50079, with the other arguments unchanged.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0f);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f);

            // The effect is then moved by Vector3.back * 5 with the main camera object as
            // reference; the same call and offset recur in every hit method.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;			
        }

        //攻击
        protected IEnumerator SkillMagic50064(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {
            // The empty holder is created before the dead check and is only touched again at the
            // very end, by objSetLife with 0.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            // The facing angle read here decides the sign of every horizontal offset and of the
            // mirror scale used below.
            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

            // Worked values: an angle of exactly 90 gives angleEx = 1.1 * 1.1 = 1.21, and any
            // other angle gives 1.1 * -1.1 = -1.21.
            float angleEx = 1.1f; 

            // The comparison is exact float equality, so only a value of exactly 90f takes the
            // positive branch.
            if(Angle == 90f)
            {
                angleEx *= 1.1f;
            }
            else
            {
                angleEx *= -1.1f;
            }

            // A dead attacker stops the coroutine before any animation, sound or projectile is
            // created.
            if(Attacker.IsDead())
            {
                yield break;
            }

			// The weapon bone is found now, but its position is only read after the first 0.3 s
			// wait, so the projectile starts from where the bone is at that later moment.
			Transform SearchTransform = Script_Functions.objSearchBone(Attacker.AvatarRoot, "weapon");

			// The full at001 clip is set first, then at001_1 is built from index range 0 to 4 of
			// it and played with a 0.2 blend.
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 4, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.2f);

            // The wind-up segment gets 0.3 s before the second segment replaces it.
            yield return new WaitForSeconds(0.3f);

			// The second segment takes range 5 to 8, which follows the first range without
			// overlap.
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 5, 8, false);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);

            //音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht009");

            //创建魔法前特效
            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.5f, 0.7f, 0f));
            // The x scale is -angleEx * 0.7, which is -0.847 when angleEx is 1.21 and 0.847 when
            // it is -1.21, so the pre-cast effect flips with facing, while the spawn offset x of
            // angleEx * 0.5 is 0.605 or -0.605.
            Script_Functions.objSetScale(Obj12, new Vector3(-angleEx*0.7f, 0.7f, 0.7f));
            // Same camera-relative back offset of 5 as the hit effects use.
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5f);

            // The magic data's single-shoot speed is divided by 60; a parameter of 300, for
            // example, gives a speed of 5.
            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;

            // The projectile starts at the weapon bone plus the same (angleEx * 0.5, 0.7, 0)
            // offset as the pre-cast effect.
            GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 614006, SearchTransform.position + new Vector3(angleEx*0.5f, 0.7f, 0f));

            // The projectile traces Defender.prefabobject at the hurt tag at the speed computed
            // above; this call uses the NPC tag table for every defender type.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f, true, false);
            // Whatever happens on contact is left to the CollideEvent delegate, so this coroutine
            // does not wait for the hit.
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, new DoEvent(CollideEvent));

            // A trail is attached to the projectile; the slash material is loaded again on each
            // cast.
            Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo, 0.05f, 0f, 0.2f, true, 0xFF0000FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

            // The second 0.3 s wait makes the whole cast last 0.6 s before the return to idle.
            yield return new WaitForSeconds(0.3f);

            // The attacker may die during either wait, so it is checked again before the idle
            // animation is forced.
            if(Attacker.IsDead())
            {
                yield break;
            }

            // Idle loops with a 0.2 blend.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }
        
        //攻击被击动作
        protected IEnumerator SkillHit50064(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            // One random jitter in the range -0.1 to 0.1 per axis is drawn per hit and added to
            // both effects below, so they stay aligned with each other while varying between hits.
            float ranfireX = Random.Range(-0.1f, 0.1f);
            float ranfireY = Random.Range(-0.1f, 0.1f);

            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            //创建被击前效果
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY, 0f));
            // The first effect gets the back offset of 5.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            // The first effect is given a life of 60, twice the 30 given to the second effect
            // below.
            Script_Functions.objSetLife(Obj1, 60);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit004", 1f);

			//创建被击时效果
            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0f));
            // The second effect is offset by 7 instead of 5, so the two effects land at different
            // camera-relative depths.
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7f);
			// The second effect is scaled uniformly by 2.5.
			Script_Functions.objSetScale(Obj5, Vector3.one * 2.5f);
            // Life 30 for the second effect, half that of the first.
            Script_Functions.objSetLife(Obj5, 30);
			
            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f);

            // The first effect is passed to objTranslateTo a second time with the same offset of
            // 5.
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;						
        }
		
		/// 重击
		protected IEnumerator SkillMagic50065(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            // This heavy attack follows the same structure as SkillMagic50064, using the at002
            // clip, a different sound and smaller offsets.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            float Angle = Script_Functions.objGetAngleEx(Attacker.NPCObjectView.gameObject);

            // The facing sign works as before: 1.21 at exactly 90 and -1.21 otherwise.
            float angleEx = 1.1f; 

            if(Angle == 90f)
            {
                angleEx *= 1.1f;
            }
            else
            {
                angleEx *= -1.1f;
            }

            if(Attacker.IsDead())
            {
                yield break;
            }

			Transform SearchTransform = Script_Functions.objSearchBone(Attacker.AvatarRoot, "weapon");

			// at002 is split the same way, with range 0 to 4 before the 0.3 s wait and range 5 to
			// 8 after it.
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 4, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 5, 8, false);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);

            //音效
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "gsht010");

            //创建魔法前特效
            GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701608, Attacker.NPCObjectView.gameObject, new Vector3(angleEx*0.3f, 0.5f, 0f));
            // The mirror scale is unchanged, but the pre-cast effect sits at x = angleEx * 0.3,
            // which is 0.363 or -0.363, with y 0.5.
            Script_Functions.objSetScale(Obj12, new Vector3(-angleEx*0.7f, 0.7f, 0.7f));
            Script_Functions.objTranslateTo(Obj12, Camera.mainCamera.gameObject, Vector3.back * 5f);

            float speed = pMagicData.GetParam_SingleShoot_Speed() / 60f;

            // The projectile offset uses y 0.1 rather than the pre-cast effect's 0.5, so the two
            // no longer start at the same height.
            GameObject ObjAttachTo = Script_Functions.objCreateObject(objMehaviour.transform, 614006, SearchTransform.position + new Vector3(angleEx*0.3f, 0.1f, 0f));

            // The trace, collide event and trail steps match SkillMagic50064, including the shared
            // CollideEvent handler.
            Script_Functions.objSetTraceTo(Attacker, Defender, ObjAttachTo, Defender.prefabobject, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT, speed, 0.3f, true, false);
            Script_Functions.objSetCollideEvent(objMehaviour, Attacker, Defender, ObjAttachTo, new DoEvent(CollideEvent));

            Script_Functions.objAddTrailTrack(objMehaviour, ObjAttachTo, 0.05f, 0f, 0.2f, true, 0xFF0000FF, GData.dataLoadManager.LoadSlashMaterial(790010, "790010"));

            // The total cast time is again 0.3 s plus 0.3 s.
            yield return new WaitForSeconds(0.3f);

            if(Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
		}
		
		/// <summary>
		/// The hit reaction repeats SkillHit50064 step for step, with the same effects, jitter,
		/// lifetimes and sounds.
		/// </summary>
		protected IEnumerator SkillHit50065(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
            // Fresh jitter is drawn for each call, in the range -0.1 to 0.1.
            float ranfireX = Random.Range(-0.1f, 0.1f);
            float ranfireY = Random.Range(-0.1f, 0.1f);

            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }

            //创建被击前效果
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700016, Position + new Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);
            Script_Functions.objSetLife(Obj1, 60);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit004", 1f);

			//创建被击时效果
            GameObject Obj5 = Script_Functions.objCreateObject(objMehaviour.transform, 700015, Position + new Vector3(ranfireX, ranfireY, 0f));
            Script_Functions.objTranslateTo(Obj5, Camera.mainCamera.gameObject, Vector3.back * 7f);
			Script_Functions.objSetScale(Obj5, Vector3.one * 2.5f);
            Script_Functions.objSetLife(Obj5, 30);
			
            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;						
        }
		
		/// 饿虎扑食
		protected IEnumerator SkillMagic50074(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            // This skill has no projectile or effect; it only times the attacker's animation.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if(Attacker.IsDead())
            {
                yield break;
            }

			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// at001 is split into range 0 to 3 and, after the wait, range 4 to 7, one index
			// shorter per segment than in SkillMagic50064.
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 3, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever);
            // The animation speed is set to 20 after the first segment starts.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // The first segment runs for 0.3 s.
            yield return new WaitForSeconds(0.3f);

			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 4, 7, false);
			// This switch uses a 0.1 blend instead of 0.2.
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.1f);

            // The 0.4 s wait brings the total to 0.7 s.
            yield return new WaitForSeconds(0.4f);

            if(Attacker.IsDead())
            {
                yield break;
            }

            // Idle uses a 0.15 blend.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.15f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;
        }

        //饿虎扑食被击动作
        protected IEnumerator SkillHit50074(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // This hit uses its own effect id and the hit002 sound but otherwise matches
            // SkillHit50063, including the flash strength of 2.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 2f, 1, 0.2f, 0f);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;			
		}
		
		/// 猿公飞翔
		protected IEnumerator SkillMagic50075(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            // The holder is created before the dead check, as in the other casts.
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
            if(Attacker.IsDead())
            {
                yield break;
            }

			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
			// The first segment covers range 0 to 5 at speed 20.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 5, false);
			Script_Functions.objSetAnimation(Attacker, "at002_1", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // This wait is 0.25 s, shorter than the 0.3 s used elsewhere.
            yield return new WaitForSeconds(0.25f);

			// The second segment covers range 6 to 13, and the speed then drops to 10 for it.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 6, 13, false);
			Script_Functions.objSetAnimation(Attacker, "at002_2", WrapMode.ClampForever, 0.2f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            // The material is loaded with id 790020 and name string "790021", which do not match
            // each other as in the other casts.
            Material useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790021");
            // The sword slash is attached at TAGPOINT01 with Vector3.forward as its direction.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash( Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.6f, 0, 0.6f, true, 0, useMaterial, Vector3.forward );
			// The slash object is passed straight to objDetach, and the coroutine keeps no
			// reference to it afterwards.
			Script_Functions.objDetach( TempObj01 );

            // The slash segment gets 0.5 s, for 0.75 s in total.
            yield return new WaitForSeconds(0.5f);

			// The third segment, range 14 to 16, is started with no wait before the idle switch
			// below, so both calls happen in the same frame.
			Script_Functions.objAddClipAnim(Attacker, "at002", "at002_3", 14, 16, false);
			Script_Functions.objSetAnimation(Attacker, "at002_3", WrapMode.ClampForever, 0.2f);

            // The dead check here comes after the third segment has already been set.
            if(Attacker.IsDead())
            {
                yield break;
            }

            // Idle uses a 0.3 blend, the longest of the casts in this file.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.3f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;								
        }

        //猿公飞翔被击动作
        protected IEnumerator SkillHit50075(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // This effect id and the hit003 sound are shared with the hit methods for 50076 and
            // 50078.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            // A flash strength of 3 instead of 2 sets these later hits apart from SkillHit50063
            // and SkillHit50074.
            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;			
		}
		
		/// 龙吟虎啸
		protected IEnumerator SkillMagic50076(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
            if(Attacker.IsDead())
            {
                yield break;
            }

			// The whole at001 clip plays without being split into ranges, at speed 20.
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // The fixed 0.5 s wait does not depend on the clip length.
            yield return new WaitForSeconds(0.5f);

            if(Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;								
        }
		
		//龙吟虎啸被击动作
		protected IEnumerator SkillHit50076(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{
            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // The hit repeats SkillHit50075 exactly.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;									
        }
		
		/// 日月经天
		protected IEnumerator SkillMagic50077(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
            if(Attacker.IsDead())
            {
                yield break;
            }

			// at002 plays whole at speed 20.
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // The wait length comes from objGetAnimaTime on the attacker view, read after the
            // speed change, so the cast lasts as long as that call reports at this point.
            yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));

            if(Attacker.IsDead())
            {
                yield break;
            }

            // Idle is set without a blend argument here, unlike most other casts.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;						
        }										

        //日月经天被击动作
        protected IEnumerator SkillHit50077(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // This effect id and the hit001 sound are shared with SkillHit50079.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;			
		}
		
		/// 飞云掣电
		protected IEnumerator SkillMagic50078(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
            if(Attacker.IsDead())
            {
                yield break;
            }

			// The steps match SkillMagic50076: whole at001 at speed 20, then a fixed 0.5 s wait.
			Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            yield return new WaitForSeconds(0.5f);

            if(Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            Script_Functions.objSetLife(Obj, 0);
            yield break;								
        }										

        //飞云掣电被击动作
        protected IEnumerator SkillHit50078(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
			Vector3 Position = Vector3.zero;

			if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			}
			else
			{
				Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			}
			
			// Same effect id, flash strength and sound as SkillHit50075 and SkillHit50076.
			GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);

			Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);

			//音效
			Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f);

			Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;						
		}
		
		/// 如虎添翼
		protected IEnumerator SkillMagic50079(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
			
            if(Attacker.IsDead())
            {
                yield break;
            }

			// The steps match SkillMagic50077, with the wait taken from objGetAnimaTime.
			Script_Functions.objSetAnimation(Attacker, "at002", WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);

            // As in SkillMagic50077, the wait is read after the speed has been set to 20.
            yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));

            if(Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;							
        }										

        //如虎添翼被击动作
        protected IEnumerator SkillHit50079(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {
            Vector3 Position = Vector3.zero;

            if(Defender.type == Solleren.Characters.NPC_TYPE.AVATAR)
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
            }
            else
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
            }
            
            // Same effect id and hit001 sound as SkillHit50077.
            GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700310, Position);

            Script_Functions.objFlashCos(objMehaviour, Defender, Color.white, 3f, 1, 0.2f, 0f);

            //音效
            Script_Functions.objPlaySoundEffect(Obj1, "hit001", 1f);

            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5f);

            yield break;									
        }
		
		/// 云起龙骧
		protected IEnumerator SkillMagic50080(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{
            GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);

            if(Attacker.IsDead())
            {
                yield break;
            }

            Script_Functions.objSetAnimation(Attacker, "at001", WrapMode.ClampForever);
			// at001 is split into range 0 to 8 first and range 9 to 16 after the wait, with a 0.15
			// blend on the first switch.
			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 8, false);
			Script_Functions.objSetAnimation(Attacker, "at001_1", WrapMode.ClampForever, 0.15f);

            // The speed of 10 is set after the first segment has already started.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);

            // The first wait is 0.2 s and the second is 0.3 s, 0.5 s in total.
            yield return new WaitForSeconds(0.2f);

			Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 9, 16, false);
			Script_Functions.objSetAnimation(Attacker, "at001_2", WrapMode.ClampForever, 0.2f);

            yield return new WaitForSeconds(0.3f);

            if(Attacker.IsDead())
            {
                yield break;
            }

            // Idle is set without a blend argument, as in SkillMagic50077 and SkillMagic50079.
            Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, WrapMode.Loop);
            Script_Functions.objSetLife(Obj, 0);
            yield break;								
		}
    }
}
