/*
 * Coroutines that script the visuals of skills 50052 to 50063 for an attacker and a defender
 * character. The SkillMagic methods, 50053 to 50063, play the attacker's attack clip, sometimes
 * split into two timed segments, pause with Unity yields and then return the attacker to idle. The
 * SkillHit methods, 50052 to 50062, resolve a hurt position on the defender, create an object
 * there, play a sound on it, offset it toward the main camera and flash the defender. No method
 * here reads or writes fields; each works only through its arguments and Script_Functions calls.
 * Each is an IEnumerator, so it does nothing until something steps it as a Unity coroutine.
 */
namespace Effect.Function {
public partial class SkillScript : object
{
    /// <summary>
    /// Hit handler: it picks the tag set from the defender's type, creates object 700017 at that
    /// tag's position, plays "hit002" on it, offsets it toward the camera, then flashes the
    /// defender. It has no yield before its end, so it runs completely on the first MoveNext.
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50052(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // C# requires a ref argument to be definitely assigned, so Position starts at zero before
        // the tag lookup fills it.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        // Characters of type AVATAR use the MODELTAGINDEX_PC tag set; every other type uses
        // MODELTAGINDEX_NPC, so a new character type lands in the NPC branch.
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        // The object is created with objMehaviour.transform as its first argument and the resolved
        // hurt position as its location.
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        // The sound is played on the new object rather than on the defender.
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        // Vector3.back * 5f is (0, 0, -5); it is passed together with the main camera's
        // GameObject, so the move is given relative to that camera.
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        // Across this class the fourth argument is 2f for the 700017 hits and 3f for the 700503
        // hits; the other flash arguments stay the same.
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        // Ends the coroutine in the same step it started, since nothing above yields.
        yield break;
    }

    /// <summary>
    /// Cast handler: plays "at002" at speed 20 with sound "stp011", waits for the length
    /// objGetAnimaTime reports, then returns the attacker to idle. Defender, hitPosition, fAnimRate
    /// and pMagicData are accepted but not read.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50053(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        // The empty object is created before the dead check, so it exists even when the attacker
        // is already dead.
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        // A dead attacker skips the whole sequence, including the later objSetLife call.
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at002", UnityEngine.WrapMode.ClampForever);
            // The speed change comes before the duration query below, so reordering these lines
            // would change which animation state objGetAnimaTime sees.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "stp011", 1f, false);
            // The pause length comes from objGetAnimaTime on the attacker's view object, not from
            // a fixed constant.
            yield return new UnityEngine.WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
            // The attacker can die during the wait, so the state is checked again before any idle
            // or cleanup call.
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);
                // Life 0 is set on the empty object only in this still-alive branch.
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same flow as SkillHit50052, but it creates object 700503, plays "hit003" and passes 3f as
    /// the flash's fourth argument.
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50053(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement of the lookup below.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        // This handler and SkillHit50055 are the only hits here that pass 700503.
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
        Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        // Flash comes last here, after the sound and the move, as in SkillHit50052.
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 3f, 1, 0.2f, 0f);
        yield break;
    }

    /// <summary>
    /// Cast handler with a fixed 0.5 s pause and no speed or sound call; the attacker stays in
    /// "at001" for that time.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50054(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at001", UnityEngine.WrapMode.ClampForever);
            // Unity's WaitForSeconds counts scaled game time, so the half second stretches or
            // shrinks with Time.timeScale.
            yield return new UnityEngine.WaitForSeconds(0.500f);
            if (!Attacker.IsDead())
            {
                // Unlike the idle call in SkillMagic50053, this one passes a trailing 0.200f
                // argument to objSetAnimation.
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.200f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same object, sound and offset as SkillHit50052, but the defender flash is issued before the
    /// sound and the move.
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50054(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Position begins at zero as required for the ref call.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        // All hit handlers from here to SkillHit50062 use this flash-first order.
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler that splits "at002" into two named segments, plays them in turn at speed 20 and
    /// goes idle after 0.2 s + 0.3 s = 0.5 s.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50055(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            // The full clip is started first; the segments requested next take over from it.
            Script_Functions.objSetAnimation(Attacker, "at002", UnityEngine.WrapMode.ClampForever);
            // The first segment covers indices 0 to 7 of "at002" and is registered under the name
            // "at002_1" before it is requested.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", UnityEngine.WrapMode.ClampForever, 0.200f);
            // Speed 20 is set once and no later call here changes it, so it stays in force for the
            // second segment as well.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            yield return new UnityEngine.WaitForSeconds(0.200f);
            // Indices 8 to 15 start right after the first segment's 0 to 7, so the two ranges
            // neither overlap nor leave a gap.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 15, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", UnityEngine.WrapMode.ClampForever, 0.100f);
            // The second pause runs after the second segment is requested; changing either wait
            // shifts when idle starts.
            yield return new UnityEngine.WaitForSeconds(0.300f);
            // Re-check after both pauses, since death can occur during either one.
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.200f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same as SkillHit50053 in object 700503, sound "hit003" and flash value 3f, but with the
    /// flash issued before the sound.
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50055(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700503, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 3f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit003", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler that splits "at001" into indices 0 to 5 and 6 to 12 and plays the first part at
    /// speed 20 and the second at speed 10.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50056(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at001", UnityEngine.WrapMode.ClampForever);
            // Indices 0 to 5 become "at001_1".
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
            // No trailing float is passed here, unlike the second segment request below.
            Script_Functions.objSetAnimation(Attacker, "at001_1", UnityEngine.WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            yield return new UnityEngine.WaitForSeconds(0.200f);
            // Indices 6 to 12 follow directly after the first segment's 0 to 5.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 12, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", UnityEngine.WrapMode.ClampForever, 0.100f);
            // Speed drops from 20 to 10 for the second segment; the full sequence still ends after
            // 0.2 s + 0.3 s = 0.5 s.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new UnityEngine.WaitForSeconds(0.300f);
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.200f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Identical to SkillHit50054: object 700017, flash 2f, then "hit002" and the camera offset.
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50056(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Same steps, indices, speed and waits as SkillMagic50055: "at002" split 0 to 7 and 8 to 15 at
    /// speed 20, idle after 0.5 s.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50057(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        // Created before the dead check, as in the other cast handlers.
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at002", UnityEngine.WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 7, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", UnityEngine.WrapMode.ClampForever, 0.200f);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            yield return new UnityEngine.WaitForSeconds(0.200f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 8, 15, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", UnityEngine.WrapMode.ClampForever, 0.100f);
            yield return new UnityEngine.WaitForSeconds(0.300f);
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.200f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Identical to SkillHit50054; only the skill number in the method name differs.
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50057(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler that splits "at001" into indices 0 to 8 and 9 to 16 at speed 10 and goes idle
    /// after 0.2 s + 0.2 s = 0.4 s.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50058(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at001", UnityEngine.WrapMode.ClampForever);
            // The first segment is nine indices long here, 0 through 8, instead of the six or
            // eight used by other splits in this class.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at001_1", UnityEngine.WrapMode.ClampForever, 0.100f);
            // Speed 10 is set after the first segment starts and is never raised, so both segments
            // run at it.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            yield return new UnityEngine.WaitForSeconds(0.200f);
            // Indices 9 to 16 start just after 8, so the split leaves no gap.
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 9, 16, false);
            Script_Functions.objSetAnimation(Attacker, "at001_2", UnityEngine.WrapMode.ClampForever, 0.200f);
            // The second pause equals the first, so the idle check comes 0.4 s after the start.
            yield return new UnityEngine.WaitForSeconds(0.200f);
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.200f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same as SkillHit50054, with object 700017, flash 2f and "hit002".
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50058(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler that splits "at002" into indices 0 to 8 and 9 to 16 at speed 20 and checks for
    /// death once, right after the single 0.3 s pause.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50059(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at002", UnityEngine.WrapMode.ClampForever);
            // Indices 0 to 8 form "at002_1".
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", UnityEngine.WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            // This is the only pause in the method, so the whole sequence lasts 0.3 s before the
            // idle check.
            yield return new UnityEngine.WaitForSeconds(0.300f);
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 9, 16, false);
            // Unlike the other split casts, no wait follows the second segment request.
            Script_Functions.objSetAnimation(Attacker, "at002_2", UnityEngine.WrapMode.ClampForever, 0.300f);
            // The dead check and the idle request come in the same step as the "at002_2" request.
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same as SkillHit50054, with object 700017, flash 2f and "hit002".
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50059(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler: plays "at001" with sound "stp012" and no speed change, then waits for the
    /// length objGetAnimaTime reports.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50060(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at001", UnityEngine.WrapMode.ClampForever);
            // The sound plays on the attacker's view object, not on the empty object created
            // above.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "stp012", 1f, false);
            // Since no speed call precedes it, the duration is read with whatever speed the view
            // object already has.
            yield return new UnityEngine.WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
            if (!Attacker.IsDead())
            {
                // No trailing float is passed to this idle request.
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same as SkillHit50054, with object 700017, flash 2f and "hit002".
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50060(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Same pattern as SkillMagic50053, "at002" at speed 20 with a wait from objGetAnimaTime, but
    /// with sound "stp010".
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50061(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at002", UnityEngine.WrapMode.ClampForever);
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 20);
            // The sound starts before the wait, so it plays alongside the attack clip.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject, "stp010", 1f, false);
            // The wait depends on what objGetAnimaTime returns after the speed was set to 20.
            yield return new UnityEngine.WaitForSeconds(Script_Functions.objGetAnimaTime(Attacker.NPCObjectView.gameObject));
            if (!Attacker.IsDead())
            {
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same as SkillHit50054, with object 700017, flash 2f and "hit002".
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50061(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler that splits "at001" into indices 0 to 5 and 6 to 12, sets speed 10 only once
    /// the second segment is requested, and goes idle after 0.15 s + 0.4 s = 0.55 s.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50062(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at001", UnityEngine.WrapMode.ClampForever);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_1", 0, 5, false);
            // The 0.150f trailing argument matches the first pause below.
            Script_Functions.objSetAnimation(Attacker, "at001_1", UnityEngine.WrapMode.ClampForever, 0.150f);
            yield return new UnityEngine.WaitForSeconds(0.150f);
            Script_Functions.objAddClipAnim(Attacker, "at001", "at001_2", 6, 12, false);
            // Second segment, indices 6 to 12, directly after the first segment's 0 to 5.
            Script_Functions.objSetAnimation(Attacker, "at001_2", UnityEngine.WrapMode.ClampForever, 0.150f);
            // The speed call follows the second segment request, so the first segment plays
            // without any speed change from this method.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // The longest single pause in the split casts here, 0.4 s.
            yield return new UnityEngine.WaitForSeconds(0.400f);
            if (!Attacker.IsDead())
            {
                // This idle request passes 0.150f rather than the 0.200f used by most other cast
                // handlers.
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.150f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same as SkillHit50054, with object 700017, flash 2f and "hit002".
    /// </summary>
    protected System.Collections.IEnumerator SkillHit50062(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
    {
        // Zero start satisfies the ref requirement.
        UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
        if (Defender.type != Solleren.Characters.NPC_TYPE.AVATAR)
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
        }
        else
        {
            Script_Functions.objGetTagPosition(ref Position, Defender, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
        }
        UnityEngine.GameObject Obj1 = Script_Functions.objCreateObject(objMehaviour.transform, 700017, Position);
        Script_Functions.objFlashCos(objMehaviour, Defender, UnityEngine.Color.white, 2f, 1, 0.2f, 0f);
        Script_Functions.objPlaySoundEffect(Obj1, "hit002", 1f, false);
        Script_Functions.objTranslateTo(Obj1, UnityEngine.Camera.mainCamera.gameObject, (UnityEngine.Vector3.back * 5f));
        yield break;
    }

    /// <summary>
    /// Cast handler that splits "at002" into indices 0 to 2 and 3 to 8, attaches a sword slash
    /// object to the attacker for the second segment and detaches it when the attacker goes idle,
    /// 0.2 s + 0.35 s = 0.55 s after the start.
    /// </summary>
    protected System.Collections.IEnumerator SkillMagic50063(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
    {
        // Declared outside the dead check but only assigned and used inside it.
        UnityEngine.Material useMaterial;
        UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject(objMehaviour.transform);
        if (!Attacker.IsDead())
        {
            Script_Functions.objSetAnimation(Attacker, "at002", UnityEngine.WrapMode.ClampForever);
            // Only three indices, 0 through 2, form the first segment.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_1", 0, 2, false);
            Script_Functions.objSetAnimation(Attacker, "at002_1", UnityEngine.WrapMode.ClampForever, 0.200f);
            yield return new UnityEngine.WaitForSeconds(0.200f);
            // Indices 3 to 8 follow right after the first segment's 0 to 2.
            Script_Functions.objAddClipAnim(Attacker, "at002", "at002_2", 3, 8, false);
            Script_Functions.objSetAnimation(Attacker, "at002_2", UnityEngine.WrapMode.ClampForever, 0.150f);
            // Speed 10 is set with the second segment, so the first runs without any speed change
            // from this method.
            Script_Functions.objSetAnimaSpeed(Attacker.NPCObjectView.gameObject, 10);
            // The material is loaded just before the slash is created, because objAddSwordSlash
            // takes it as an argument.
            useMaterial = GData.dataLoadManager.LoadSlashMaterial(790020, "790025");
            // The slash uses MODELTAGINDEX_NPC.TAGPOINT01 whatever the attacker's type, and its
            // GameObject is kept in TempObj01 for the detach below.
            UnityEngine.GameObject TempObj01 = Script_Functions.objAddSwordSlash(Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGPOINT01, 0.800f, 0.000f, 0.600f, true, 0, useMaterial, UnityEngine.Vector3.forward);
            // The slash and the second segment share this 0.35 s pause.
            yield return new UnityEngine.WaitForSeconds(0.350f);
            if (!Attacker.IsDead())
            {
                // Detaching the slash happens only when the attacker is still alive after the
                // pause, before the idle request.
                Script_Functions.objDetach(TempObj01);
                Script_Functions.objSetAnimation(Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop, 0.150f);
                Script_Functions.objSetLife(Obj, 0);
            }
        }
        yield break;
    }
}

}
