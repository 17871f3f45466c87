/*
 * Plays one skill's animation, movement, sound and effect sequence as a Unity coroutine. It drives
 * the attacker's clips and clip speed, lifts the attacker and drops it back to y = 0, and spawns
 * numbered effect objects under the shell's transform at fixed times. Control runs straight
 * through one of two branches, chosen by the attacker's m_cSex field. Both branches share the same
 * rise, airborne loop with repeated sound, and landing, then differ in their closing strikes and
 * effects. Timing comes only from WaitForSeconds yields, about 3.6 seconds per branch, and both
 * branches end by returning the attacker to its looping idle animation.
 */
namespace Effect { namespace Function {
public partial class SkillScript
{
	/// <summary>
	/// Yields only WaitForSeconds objects, so it must be started as a coroutine. Each yield hands
	/// control back to Unity until that much scaled time has passed. Defender is only forwarded to
	/// the move calls.
	/// </summary>
	protected System.Collections.IEnumerator SkillMagic1817(SkillShell objMehaviour, Solleren.Characters.NPCCharacter Attacker, Solleren.Characters.NPCCharacter Defender, UnityEngine.Vector3 hitPosition, float fAnimRate , Oblefen.GameData._MAGICDATA_ pMagicData)
	{
		// A value of 0 selects this first sequence, and any other value, not just 1, selects the
		// else branch. The two branches are full copies of each other, so a change to the shared
		// opening has to be made in both.
		if(Attacker.AvatarRoot.m_cSex == 0)
		{
			UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife (Obj, 400);
			float Angle = Script_Functions.objGetAngleEx (Attacker.NPCObjectView.gameObject);
			float AngleEx = -1;
			// AngleEx ends as -1 only when the angle is exactly 90, and as +1 for any other value,
			// including near misses such as 89.9, because the float is compared with ==. It is
			// later multiplied into x offsets and x scales to mirror effects to the attacker's
			// facing.
			if (Angle == 90)
				AngleEx *= 1;
			else 
				AngleEx *= -1;
			
			// The flash starts before the first wait, so it overlaps the whole wind-up.
			Script_Functions.objFlashCos (objMehaviour, Attacker, UnityEngine.Color.yellow, 3.0f, 1, 4.0f, 0); 
			// Each clip change here has three steps: set the base clip, register a named sub-clip
			// over a frame range with objAddClipAnim, then play that sub-clip by name. Here frames
			// 0 to 4 of w19at00010 become w19at00010_1.
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_1", UnityEngine.WrapMode.ClampForever, 0.0f);
			
			// The offset (0, -1, 0) is relative to the attacker's view object. The translate
			// toward the main camera uses Vector3.forward * 5, unlike the back * 5 used by most
			// later spawns, so keep the sign when copying these blocks.
			UnityEngine.GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701827, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, -1, 0));
			Script_Functions.objTranslateTo(Obj111 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5.0f);
			Script_Functions.objSetScale(Obj111,new UnityEngine.Vector3(13.5f, 13.5f, 13.5f));
			Script_Functions.objPlaySoundEffect(Obj111, "cg049");
			// 0.15 + 0.0166 = 0.1666 s of wind-up before the attacker leaves the ground.
			yield return new UnityEngine.WaitForSeconds (0.15f + 0.0166f);
			// Tiem is the duration of both the rise and the later fall. Height starts as the rise
			// distance and is later reused to hold the attacker's current y.
			float Tiem = 0.1f, Height = 0.3f;
			// The target is 0.3 above the current position. The start velocity is Height / Tiem *
			// 2 = 0.3 / 0.1 * 2 = 6 upward, which is the speed that covers 0.3 in 0.1 s if it
			// falls linearly to zero.
			Script_Functions.objSetMoveToAcc (Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition () + new UnityEngine.Vector3 (0, Height, 0), Tiem, UnityEngine.Vector3.up * (Height / Tiem * 2), 0, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_6", 5, 6, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_6", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 1);
			// This 0.0165 s wait and the later Tiem - 0.0165 = 0.0835 s wait add up to exactly
			// Tiem. The step that follows them therefore begins when the 0.1 s rise is due to end,
			// and stays in step if Tiem changes because the second wait is derived from it.
			yield return new UnityEngine.WaitForSeconds (0.0165f);
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_2", 7, 22, false);
			// Loop wrap mode at speed 10 keeps frames 7 to 22 cycling for the whole airborne
			// stretch, until the landing clip replaces it.
			Script_Functions.objSetAnimation (Attacker, "w19at00010_2", UnityEngine.WrapMode.Loop, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 10);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "swd043");
			// Obj1 is also the emitter for the seven swd043 plays that follow. It gets life 80 and
			// a mixer fade from 255 to 0 with timing arguments 30 and 40.
			UnityEngine.GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701819, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, -1, 0));
			Script_Functions.objTranslateTo(Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj1, new UnityEngine.Vector3(2, 2, 2));
			Script_Functions.objSetLife(Obj1, 80);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 40);
			yield return new UnityEngine.WaitForSeconds (Tiem - 0.0165f);
			// Issues a move whose target is the attacker's own position read after the rise, so
			// the destination equals where the rise left it.
			Script_Functions.objSetMoveTo (Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition(), 1000, 0.1f, false);
			// Obj11 and Obj12 are spawned on the attacker with the extra false argument. Both fade
			// from 255 to 0 with timing arguments 20 and 50, starting together with the sound run
			// below.
			UnityEngine.GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700208, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, 0.3f, 0), false);
			Script_Functions.objSetScale(Obj11, new UnityEngine.Vector3(1, 1.2f, 1));
			Script_Functions.objSetLife(Obj11, 90);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 20, 50);
			UnityEngine.GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700209, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, 0, 0), false);
			Script_Functions.objTranslateTo(Obj12 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5.0f);
			Script_Functions.objSetScale(Obj12, new UnityEngine.Vector3(2, 2.4f, 2));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 50);
			// Seven swd043 plays from Obj1, separated by six 0.1 s gaps and then one 0.2 s gap.
			// That is 0.8 s in all while the attacker stays airborne on the looping clip.
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.2f);
			// Frames 7 to 25 share their start frame with the looping clip but run under
			// ClampForever at speed 4 for the descent.
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_3", 7, 25, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_3", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 4);
			// Height now holds the attacker's real y, so the fall speed follows the actual height.
			// At y = 0.3 the downward start speed is 0.3 / 0.1 * 2 = 6, and at y = 0 it is 0.
			Height = Attacker.GetPosition().y;
			// The fall target keeps x and z and sets y to 0, so the landing ends on the y = 0
			// plane whatever height the rise reached.
			Script_Functions.objSetMoveToAcc (Attacker, Defender, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(Attacker.GetPosition().x, 0, Attacker.GetPosition().z), Tiem, UnityEngine.Vector3.down * (Height / Tiem * 2), 0, false);
			yield return new UnityEngine.WaitForSeconds (Tiem);
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_4", 26, 28, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_4", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 1);
			// A second move to the same grounded point, with the same 1000 and 0.1 arguments as
			// the earlier hover move, issued after the fall's Tiem wait.
			Script_Functions.objSetMoveTo (Attacker, Defender, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(Attacker.GetPosition().x, 0, Attacker.GetPosition().z), 1000, 0.1f, false);
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objResetRotation(Attacker);
			// Three w19at00001 sub-clips follow: frames 0-6, 7-14 and 15-21. Each plays at speed 5
			// with a 0.1 crossfade and an act009 sound, spaced 0.15, 0.15 and 0.2 s apart.
			Script_Functions.objSetAnimation (Attacker, "w19at00001", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00001","w19at00001_1", 0, 6, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00001_1", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 5);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.15f);
			Script_Functions.objSetAnimation (Attacker, "w19at00001", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00001","w19at00001_2", 7, 14, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00001_2", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 5);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.15f);
			Script_Functions.objSetAnimation (Attacker, "w19at00001", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00001","w19at00001_3", 15, 21, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00001_3", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 5);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.2f);
			Script_Functions.objSetAnimation (Attacker, "w19at00008", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00008","w19at00008_1", 0, 9, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00008_1", UnityEngine.WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 20);
			// Obj121, Obj221 and Obj21 are three spawns of the same effect at the same offset. The
			// x offset AngleEx * 0.5 and x scale -AngleEx * 1.2 mirror it with facing: with
			// AngleEx = -1 the offset is -0.5 and the scale 1.2, and with +1 they are 0.5 and
			// -1.2.
			UnityEngine.GameObject Obj121 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701817, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(AngleEx * 0.5f, 0f, -0.4f), false);
			Script_Functions.objTranslateTo(Obj121 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj121,new UnityEngine.Vector3(-AngleEx * 1.2f, 1.2f, 1.2f));
			// From here act009 plays nine times on the attacker, each play followed by a 0.0375 s
			// wait. That makes a 0.3375 s burst spread across the three spawns.
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			// Uses the same sub-clip name and frames 0 to 9 again at speed 20, so the second spawn
			// is paired with another pass of those frames.
			Script_Functions.objAddClipAnim (Attacker, "w19at00008","w19at00008_1", 0, 9, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00008_1", UnityEngine.WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 20);
			UnityEngine.GameObject Obj221 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701817, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(AngleEx * 0.5f, 0f, -0.4f), false);
			Script_Functions.objTranslateTo(Obj221 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj221,new UnityEngine.Vector3(-AngleEx * 1.2f, 1.2f, 1.2f));
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			// Plays the whole w19at00008 clip without a sub-range, at speed 40, twice the rate of
			// the two passes before it.
			Script_Functions.objSetAnimation (Attacker, "w19at00008", UnityEngine.WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 40);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			UnityEngine.GameObject Obj21 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701817, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(AngleEx * 0.5f, 0f, -0.4f), false);
			Script_Functions.objTranslateTo(Obj21 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj21,new UnityEngine.Vector3(-AngleEx * 1.2f, 1.2f, 1.2f));
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.0375f);
			// Position starts at zero and is filled from the attacker's TAGHURT tag. AVATAR-type
			// attackers use the PC index set and all other types use the NPC set. It is read once,
			// after the landing, and every later spawn in this branch is placed from this
			// snapshot.
			UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
			if(Attacker.type == Solleren.Characters.NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			else 
				Script_Functions.objGetTagPosition (ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			// Obj23 is placed at the world-space tag position through objCreateObject rather than
			// relative to the view object, then attached to the attacker with objAddChild. Its x
			// scale -AngleEx * 2.5 uses the same mirror sign as the three spawns before it.
			UnityEngine.GameObject Obj23 = Script_Functions.objCreateObject(objMehaviour.transform, 701818, Position + new UnityEngine.Vector3(0f, 0f, 0f));
			Script_Functions.objTranslateTo(Obj23 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj23, new UnityEngine.Vector3(-AngleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objAddChild(Obj23, Attacker.NPCObjectView.gameObject, 3);
			Script_Functions.objPlaySoundEffect (Obj23, "act012");
			// 0.48 s passes before the pose switch and the second copy of the same effect at the
			// same point.
			yield return new UnityEngine.WaitForSeconds (0.48f);
			// w07at00004 is set at speed 0 here, and the same pair of calls appears again before
			// the closing effect.
			Script_Functions.objSetAnimation (Attacker, "w07at00004", UnityEngine.WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 0);
			UnityEngine.GameObject Obj22 = Script_Functions.objCreateObject(objMehaviour.transform, 701818, Position + new UnityEngine.Vector3(0f, 0f, 0f));
			Script_Functions.objTranslateTo(Obj22 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj22, new UnityEngine.Vector3(-AngleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objAddChild(Obj22, Attacker.NPCObjectView.gameObject, 3);
			Script_Functions.objPlaySoundEffect (Obj22, "act012");
			yield return new UnityEngine.WaitForSeconds (0.05f);
			Script_Functions.objSetAnimation (Attacker, "w19at00008", UnityEngine.WrapMode.ClampForever);
			// Frames 13 to 21 are registered under the w19at00008_1 name that earlier covered
			// frames 0 to 9, then played at speed 20 with a 0.05 crossfade.
			Script_Functions.objAddClipAnim (Attacker, "w19at00008","w19at00008_1", 13, 21, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00008_1", UnityEngine.WrapMode.ClampForever, 0.05f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 20);
			yield return new UnityEngine.WaitForSeconds (0.5f);
			Script_Functions.objSetAnimation (Attacker, "w07at00004", UnityEngine.WrapMode.ClampForever, 0.02f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 0);
			// The closing effect sits 0.1 to the right of and 0.5 below the tag position. It is
			// not mirrored, because its x scale is a positive 2.5 for either facing.
			UnityEngine.GameObject Obj51 = Script_Functions.objCreateObject(objMehaviour.transform, 701825, Position + new UnityEngine.Vector3(0.1f, -0.5f, 0));
			Script_Functions.objTranslateTo(Obj51 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj51, new UnityEngine.Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objAddChild (Obj51, Attacker.NPCObjectView.gameObject, 3);
			yield return new UnityEngine.WaitForSeconds (0.5f);
			// Waits in this branch sum to 3.6341 s: 1.0666 s of opening and airborne loop, 0.2 s
			// of landing, 0.5 s of ground strikes, the 0.3375 s burst, then 0.48, 0.05, 0.5 and
			// 0.5 s before idle.
			Script_Functions.objSetAnimation (Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);
		}
		else
		{
			// Up to the landing this branch matches the first one call for call, with the same
			// effect IDs, offsets and timings. The only difference is that the landing here also
			// plays swd043 and waits 0.2 s instead of 0.1 s.
			UnityEngine.GameObject Obj = Script_Functions.objCreateEmptyObject (objMehaviour.transform);
			Script_Functions.objSetLife (Obj, 400);
			float Angle = Script_Functions.objGetAngleEx (Attacker.NPCObjectView.gameObject);
			float AngleEx = -1;
			if (Angle == 90)
				AngleEx *= 1;
			else 
				AngleEx *= -1;

			Script_Functions.objFlashCos (objMehaviour, Attacker, UnityEngine.Color.yellow, 3.0f, 1, 4.0f, 0); 
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_1", 0, 4, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_1", UnityEngine.WrapMode.ClampForever, 0.0f);

			UnityEngine.GameObject Obj111 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701827, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, -1, 0));
			Script_Functions.objTranslateTo(Obj111 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5.0f);
			Script_Functions.objSetScale(Obj111,new UnityEngine.Vector3(13.5f, 13.5f, 13.5f));
			Script_Functions.objPlaySoundEffect(Obj111, "cg049");
			yield return new UnityEngine.WaitForSeconds (0.15f + 0.0166f);
			float Tiem = 0.1f, Height = 0.3f;
			// Same rise as the first branch: target 0.3 above the current position, with a start
			// speed of 0.3 / 0.1 * 2 = 6.
			Script_Functions.objSetMoveToAcc (Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition () + new UnityEngine.Vector3 (0, Height, 0), Tiem, UnityEngine.Vector3.up * (Height / Tiem * 2), 0, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_6", 5, 6, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_6", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 1);
			yield return new UnityEngine.WaitForSeconds (0.0165f);
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_2", 7, 22, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_2", UnityEngine.WrapMode.Loop, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 10);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "swd043");
			UnityEngine.GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701819, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, -1, 0));
			Script_Functions.objTranslateTo(Obj1 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj1, new UnityEngine.Vector3(2, 2, 2));
			Script_Functions.objSetLife(Obj1, 80);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 30, 40);
			yield return new UnityEngine.WaitForSeconds (Tiem - 0.0165f);
			Script_Functions.objSetMoveTo (Attacker, Defender, Attacker.NPCObjectView.gameObject, Attacker.GetPosition(), 1000, 0.1f, false);
			UnityEngine.GameObject Obj11 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700208, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, 0.3f, 0), false);
			Script_Functions.objSetScale(Obj11, new UnityEngine.Vector3(1, 1.2f, 1));
			Script_Functions.objSetLife(Obj11, 90);
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj11, 255, 0, 20, 50);
			UnityEngine.GameObject Obj12 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 700209, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(0, 0, 0), false);
			Script_Functions.objTranslateTo(Obj12 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.forward * 5.0f);
			Script_Functions.objSetScale(Obj12, new UnityEngine.Vector3(2, 2.4f, 2));
			Script_Functions.objSetMixerFadeOut(objMehaviour, Obj12, 255, 0, 20, 50);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj1, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.2f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_3", 7, 25, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_3", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 4);
			// Height again becomes the current y, so the fall starts at the speed that reaches y =
			// 0 in Tiem from wherever the rise ended.
			Height = Attacker.GetPosition().y;
			Script_Functions.objSetMoveToAcc (Attacker, Defender, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(Attacker.GetPosition().x, 0, Attacker.GetPosition().z), Tiem, UnityEngine.Vector3.down * (Height / Tiem * 2), 0, false);
			yield return new UnityEngine.WaitForSeconds (Tiem);
			Script_Functions.objSetAnimation (Attacker, "w19at00010", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00010","w19at00010_4", 26, 28, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00010_4", UnityEngine.WrapMode.ClampForever, 0.0f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 1);
			Script_Functions.objSetMoveTo (Attacker, Defender, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(Attacker.GetPosition().x, 0, Attacker.GetPosition().z), 1000, 0.1f, false);
			// This swd043 on landing, and the 0.2 s wait after it, are where this branch departs
			// from the first.
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "swd043");
			yield return new UnityEngine.WaitForSeconds (0.2f);
			Script_Functions.objResetRotation(Attacker);
			Script_Functions.objSetAnimation (Attacker, "w19at00001", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00001","w19at00001_1", 0, 6, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00001_1", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 5);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.15f);
			Script_Functions.objSetAnimation (Attacker, "w19at00001", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00001","w19at00001_2", 7, 14, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00001_2", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 5);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.15f);
			Script_Functions.objSetAnimation (Attacker, "w19at00001", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00001","w19at00001_3", 15, 21, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00001_3", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 5);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act009");
			yield return new UnityEngine.WaitForSeconds (0.15f);
			Script_Functions.objSetAnimation (Attacker, "w19at00008", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00008","w19at00008_1", 0, 9, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00008_1", UnityEngine.WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 20);
			// Obj121 and Obj221 here use a different effect at offset (AngleEx * 0.6, -1.3, 0)
			// with x scale AngleEx * 2, without the minus sign the first branch uses. With AngleEx
			// = -1 the offset x is -0.6 and the x scale is -2.
			UnityEngine.GameObject Obj121 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701838, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(AngleEx * 0.6f, -1.3f, 0f), false);
			Script_Functions.objTranslateTo(Obj121 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj121, new UnityEngine.Vector3(AngleEx * 2, 2, 2));
			// act009 plays from the effect object itself rather than from the attacker, twice per
			// spawn, 0.1 s apart.
			Script_Functions.objPlaySoundEffect (Obj121, "act009");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj121, "act009");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objAddClipAnim (Attacker, "w19at00008","w19at00008_1", 0, 9, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00008_1", UnityEngine.WrapMode.ClampForever, 0.2f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 20);
			UnityEngine.GameObject Obj221 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701838, Attacker.NPCObjectView.gameObject, new UnityEngine.Vector3(AngleEx * 0.6f, -1.3f, 0f), false);
			Script_Functions.objTranslateTo(Obj221 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj221, new UnityEngine.Vector3(AngleEx * 2, 2, 2));
			Script_Functions.objPlaySoundEffect (Obj221, "act009");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			Script_Functions.objPlaySoundEffect (Obj221, "act009");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			yield return new UnityEngine.WaitForSeconds (0.1f);
			// Position is read after the two spawns and before the w19at00014 strikes, using the
			// same AVATAR-or-other rule as the first branch. It is then reused for both effects
			// below.
			UnityEngine.Vector3 Position = UnityEngine.Vector3.zero;
			if(Attacker.type == Solleren.Characters.NPC_TYPE.AVATAR)
				Script_Functions.objGetTagPosition (ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_PC.TAGHURT);
			else 
				Script_Functions.objGetTagPosition (ref Position, Attacker, Oblefen.Defines.MODELTAGINDEX_NPC.TAGHURT);
			// Frames 2 to 16 of w19at00014 play twice at speed 25, each with act012 from the
			// attacker. The waits of 0.1 + 0.25 s and then 0.45 s space the two strikes.
			Script_Functions.objSetAnimation (Attacker, "w19at00014", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00014","w19at00014_1", 2, 16, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00014_1", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 25);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act012");
			yield return new UnityEngine.WaitForSeconds (0.1f);
			// Obj122 is created 0.3 above the tag position, 0.1 s into the first strike. It runs
			// its own animation at speed 15, follows the attacker through objAddChild, and has
			// life 40. Its x scale AngleEx * 2.5 mirrors with facing.
			UnityEngine.GameObject Obj122 = Script_Functions.objCreateObject(objMehaviour.transform, 701834, Position + new UnityEngine.Vector3(0, 0.3f, 0));
			Script_Functions.objSetAnimaSpeed (Obj122, 15);
			Script_Functions.objTranslateTo(Obj122 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj122, new UnityEngine.Vector3(AngleEx * 2.5f, 2.5f, 2.5f));
			Script_Functions.objAddChild(Obj122, Attacker.NPCObjectView.gameObject, 3);
			Script_Functions.objSetLife (Obj122, 40);
			yield return new UnityEngine.WaitForSeconds (0.25f);
			Script_Functions.objSetAnimation (Attacker, "w19at00014", UnityEngine.WrapMode.ClampForever);
			Script_Functions.objAddClipAnim (Attacker, "w19at00014","w19at00014_1", 2, 16, false);
			Script_Functions.objSetAnimation (Attacker, "w19at00014_1", UnityEngine.WrapMode.ClampForever, 0.1f);
			Script_Functions.objSetAnimaSpeed (Attacker.NPCObjectView.gameObject, 25);
			Script_Functions.objPlaySoundEffect (Attacker.NPCObjectView.gameObject, "act012");
			yield return new UnityEngine.WaitForSeconds (0.45f);
			// Same closing effect as the first branch, but 0.3 rather than 0.5 below the tag
			// position.
			UnityEngine.GameObject Obj51 = Script_Functions.objCreateObject(objMehaviour.transform, 701825, Position + new UnityEngine.Vector3(0.1f, -0.3f, 0));
			Script_Functions.objTranslateTo(Obj51 , UnityEngine.Camera.mainCamera.gameObject , UnityEngine.Vector3.back * 5.0f);
			Script_Functions.objSetScale(Obj51, new UnityEngine.Vector3(2.5f, 2.5f, 2.5f));
			Script_Functions.objAddChild (Obj51, Attacker.NPCObjectView.gameObject, 3);
			yield return new UnityEngine.WaitForSeconds (0.5f);
			// Waits here sum to 3.6166 s: 1.0666 s of opening and airborne loop, 0.3 s of landing,
			// 0.45 s of ground strikes, 0.5 s for the two spawns, 0.8 s for the w19at00014
			// strikes, and 0.5 s before idle.
			Script_Functions.objSetAnimation (Attacker, Solleren.Characters.PLAY_ANIME.IDLE, UnityEngine.WrapMode.Loop);
		}
	}
}} }
