/*
 * Holds a name-keyed table of coroutine effects for field characters and runs none of them itself:
 * the constructor fills the table, GetEffectFunction hands a delegate to the caller, and the
 * caller runs it with an EffectShell and a position. Each coroutine spawns objects through
 * Script_Functions under the shell's transform and drives them frame by frame from
 * GData.gameMainTotalTime. It ends them with objSetLife(obj, 0). Looping buff effects run until
 * the shell's Break flag is set. Blinking buffs share the character's effect schedule so that only
 * the current one tints the model. Tutorial effects post the next event to the server once the
 * tutorial reports it is finished.
 */
using System.Collections.Generic;
using Solleren.Characters;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Effect.Function
{
    /// <summary>
    /// Every effect method and the table are protected, so a derived class can reach them and add
    /// entries of its own; callers outside the hierarchy only see the constructor, EffectConnect
    /// and GetEffectFunction.
    /// </summary>
    public class FieldScript
    {
        /// <summary>
        /// Maps a registration name to its coroutine. SortedList keeps keys ordered with the
        /// default string comparer and finds them by binary search. A key can appear only once,
        /// because Add throws ArgumentException on a duplicate.
        /// </summary>
        protected SortedList<string, FieldScriptDelegate> m_EffectFunctions;

        /// <summary>
        /// Building the object is enough to make every effect available; there is no separate
        /// initialisation step.
        /// </summary>
        public FieldScript()
        {
            // The list has to exist before EffectConnect runs, because every registration calls
            // Add on it.
            this.m_EffectFunctions = new SortedList<string, FieldScriptDelegate>();
            // EffectConnect uses Add rather than the indexer, so calling it a second time on the
            // same instance would throw on the first name that is already present.
            EffectConnect();
        }

        /// <summary>
        /// エフェクト2D,3D,音関数を格納します
        /// </summary>
        /// <returns></returns>
        public void EffectConnect()
        {
            //DeadSample
            m_EffectFunctions.Add(("EffectCharacterDead"), new FieldScriptDelegate(EffectCharacterDead));
            //ダメージ
            m_EffectFunctions.Add(("EffectDamageJumper"), new FieldScriptDelegate(EffectDamageJumper));
            //クリティカルダメージ
            m_EffectFunctions.Add(("EffectCriticalJumper"), new FieldScriptDelegate(EffectCriticalJumper));
            //HP回復
            m_EffectFunctions.Add(("EffectHealHPJumper"), new FieldScriptDelegate(EffectHealHPJumper));
            //MP回復
            m_EffectFunctions.Add(("EffectHealMPJumper"), new FieldScriptDelegate(EffectHealMPJumper));
            //OC回復
            m_EffectFunctions.Add(("EffectHealOCPJumper"), new FieldScriptDelegate(EffectHealOCPJumper));
            //Hurt
            m_EffectFunctions.Add(("EffectHurt"), new FieldScriptDelegate(EffectHurt));
            //LEVELUP
            m_EffectFunctions.Add(("EffectLevelUp"), new FieldScriptDelegate(EffectLevelUp));
            //JOBLEVELUP
            m_EffectFunctions.Add(("EffectJobLevelUp"), new FieldScriptDelegate(EffectJobLevelUp));
            //JOB転職
            m_EffectFunctions.Add(("EffectChangeJob"), new FieldScriptDelegate(EffectChangeJob));
            //召喚主化
            m_EffectFunctions.Add(("EffectBeMaster"), new FieldScriptDelegate(EffectBeMaster));
            //服従化
            m_EffectFunctions.Add(("EffectBeServent"), new FieldScriptDelegate(EffectBeServent));
            // バフ1
            m_EffectFunctions.Add(("BuffEffect1"), new FieldScriptDelegate(BuffEffect1));
            // バフ2
            m_EffectFunctions.Add(("BuffEffect2"), new FieldScriptDelegate(BuffEffect2));
            // バフ3
            m_EffectFunctions.Add(("BuffEffect3"), new FieldScriptDelegate(BuffEffect3));
            // バフ4
            m_EffectFunctions.Add(("BuffEffect4"), new FieldScriptDelegate(BuffEffect4));
            // バフ5
            m_EffectFunctions.Add(("BuffEffect5"), new FieldScriptDelegate(BuffEffect5));
            // バフ6
            m_EffectFunctions.Add(("BuffEffect6"), new FieldScriptDelegate(BuffEffect6));
            // バフ7
            m_EffectFunctions.Add(("BuffEffect7"), new FieldScriptDelegate(BuffEffect7));
            // バフ8
            m_EffectFunctions.Add(("BuffEffect8"), new FieldScriptDelegate(BuffEffect8));
            // バフ9
            m_EffectFunctions.Add(("BuffEffect9"), new FieldScriptDelegate(BuffEffect9));
            // バフ10
            m_EffectFunctions.Add(("BuffEffect10"), new FieldScriptDelegate(BuffEffect10));
            // バフ11
            m_EffectFunctions.Add(("BuffEffect11"), new FieldScriptDelegate(BuffEffect11));
            // バフ12
            m_EffectFunctions.Add(("BuffEffect12"), new FieldScriptDelegate(BuffEffect12));
            // バフ13
            m_EffectFunctions.Add(("BuffEffect13"), new FieldScriptDelegate(BuffEffect13));
            // バフ14
            m_EffectFunctions.Add(("BuffEffect14"), new FieldScriptDelegate(BuffEffect14));
            // バフ15
            m_EffectFunctions.Add(("BuffEffect15"), new FieldScriptDelegate(BuffEffect15));
            // バフ16
            m_EffectFunctions.Add(("BuffEffect16"), new FieldScriptDelegate(BuffEffect16));
            // バフ17
            m_EffectFunctions.Add(("BuffEffect17"), new FieldScriptDelegate(BuffEffect17));
            // バフ18
            m_EffectFunctions.Add(("BuffEffect18"), new FieldScriptDelegate(BuffEffect18));
            // バフ19
            m_EffectFunctions.Add(("BuffEffect19"), new FieldScriptDelegate(BuffEffect19));
            // バフ20
            m_EffectFunctions.Add(("BuffEffect20"), new FieldScriptDelegate(BuffEffect20));
            // バフ21
            m_EffectFunctions.Add(("BuffEffect21"), new FieldScriptDelegate(BuffEffect21));
            // バフ22
            m_EffectFunctions.Add(("BuffEffect22"), new FieldScriptDelegate(BuffEffect22));
            // バフ23
            m_EffectFunctions.Add(("BuffEffect23"), new FieldScriptDelegate(BuffEffect23));
            // バフ24
            m_EffectFunctions.Add(("BuffEffect24"), new FieldScriptDelegate(BuffEffect24));
            // バフ25
            m_EffectFunctions.Add(("BuffEffect25"), new FieldScriptDelegate(BuffEffect25));
            // バフ26
            m_EffectFunctions.Add(("BuffEffect26"), new FieldScriptDelegate(BuffEffect26));

            // イベント1
            m_EffectFunctions.Add(("EventEffect1"), new FieldScriptDelegate(EventEffect1));
            // イベント2
            m_EffectFunctions.Add(("EventEffect2"), new FieldScriptDelegate(EventEffect2));
            // イベント3
            m_EffectFunctions.Add(("EventEffect3"), new FieldScriptDelegate(EventEffect3));
            // イベント4
            m_EffectFunctions.Add(("EventEffect4"), new FieldScriptDelegate(EventEffect4));
            // イベント5
            m_EffectFunctions.Add(("EventEffect5"), new FieldScriptDelegate(EventEffect5));
            // イベント6
            m_EffectFunctions.Add(("EventEffect6"), new FieldScriptDelegate(EventEffect6));
            // イベント7
            m_EffectFunctions.Add(("EventEffect7"), new FieldScriptDelegate(EventEffect7));
            // イベント8
            m_EffectFunctions.Add(("EventEffect8"), new FieldScriptDelegate(EventEffect8));

            // イベントビギナー1
            m_EffectFunctions.Add(("EventEffectBeginner1"), new FieldScriptDelegate(EventEffectBeginner1));
            // イベントビギナー2
            m_EffectFunctions.Add(("EventEffectBeginner2"), new FieldScriptDelegate(EventEffectBeginner2));
            // イベントビギナー3
            m_EffectFunctions.Add(("EventEffectBeginner3"), new FieldScriptDelegate(EventEffectBeginner3));
            // イベントビギナー4
            m_EffectFunctions.Add(("EventEffectBeginner4"), new FieldScriptDelegate(EventEffectBeginner4));
            // イベントビギナー5
            m_EffectFunctions.Add(("EventEffectBeginner5"), new FieldScriptDelegate(EventEffectBeginner5));

            // システムエフェクト
            m_EffectFunctions.Add(("SystemMessageEffect"), new FieldScriptDelegate(SystemMessageEffect));
            // Registration names must match exactly what callers pass to GetEffectFunction; a
            // misspelt or missing name yields null there rather than an exception.
            m_EffectFunctions.Add(("SystemMessageEffect2"), new FieldScriptDelegate(SystemMessageEffect2));

	    }

        /// <summary>
        /// エフェクトイベントを取得
        /// </summary>
        /// <returns></returns>
        public FieldScriptDelegate GetEffectFunction(string pFunctionName)
        {
            // A name that was never registered skips straight to the null return, so the indexer
            // below never throws KeyNotFoundException.
            if (m_EffectFunctions.ContainsKey(pFunctionName))
            {
                // Entries are only ever added with a newly built delegate, but the check still
                // lets a null value stored by a derived class fall through to the null return.
                if (m_EffectFunctions[pFunctionName] != null)
                {
                    // The same delegate instance is returned on every call; the caller builds a
                    // fresh iterator each time it invokes it, so one entry can drive many effects
                    // at once.
                    return m_EffectFunctions[pFunctionName];
                }
            }

            // Callers must handle null here, which covers both an unknown name and a null entry.
            return null;
        }

        /// <summary>
        ///キャラの死亡処理
        /// </summary>
        /// <returns></returns>
        protected System.Collections.IEnumerator EffectCharacterDead(EffectShell Owner, Vector3 EffectPosotion)
        {
            // An empty helper object under the shell; it is ended with objSetLife at the very end,
            // after the fade has run.
            GameObject objTemp = Script_Functions.objCreateEmptyObject( Owner.transform );

            // Each missing link in the chain to the avatar's materials only logs and skips the
            // shader swap; the fade and the deletion below still run.
            if (Owner.m_Owner == null)
                Debug.Log("Owner.m_Owner == null");
            else if (Owner.m_Owner.AvatarRoot == null)
                Debug.Log("AvatarRoot == null");
            else if (Owner.m_Owner.AvatarRoot.m_CurrentMaterials == null)
                Debug.Log("m_CurrentMaterials == null");
            else
            {
                // The materials are changed in place, so the new shaders apply to the avatar as it
                // is rendered, not to copies.
                foreach (Material mat in Owner.m_Owner.AvatarRoot.m_CurrentMaterials)
                {
                    // A shader whose name contains "Additive" keeps additive blending through the
                    // alpha-additive replacement; every other shader gets the alpha-blend one.
                    // Both replacements take an alpha value, which the colour fade that follows
                    // drives down. Shader.Find returns null for a shader that is not in the build.
                    if (mat.shader.name.Contains("Additive"))
                    {
                        mat.shader = Shader.Find("Solleren/EffectAlphaAdditive");
                    }
                    else
                    {
                        mat.shader = Shader.Find("FY/DiffuseAlphaBlend");
                    }
                }
            }

            // The field task is fetched by type and cast; it is needed only for the counter below.
            var fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

            // Only monster characters take part. Characters whose MonsterData id is 2095 or 2096
            // raise the m_cMonsterDead counter of the beginner status object once per death
            // effect.
            if (Owner.m_Owner.MonsterData != null)
            {
                if (Owner.m_Owner.MonsterData.id == 2095u ||
                    Owner.m_Owner.MonsterData.id == 2096u)
                {
                    fieldTask.m_StatusObject.m_Beginner.m_cMonsterDead++;
                }
            }

            // The shadow fades through the mixer and the model through its colour, each from 255
            // to 0 with a step count of 40 and no delay.
            Script_Functions.objSetMixerFade(Owner, Owner.m_Owner.shadowobject, 255, 0, 40, 0);
            Script_Functions.objSetColorFade(Owner, Owner.m_Owner.prefabobject, 255, 0, 40, 0);

            // 40/60 s is about 0.67 s, matching 40 steps of the fades above at 60 frames per
            // second.
            yield return new WaitForSeconds(40f/60f);

            // Deletion is set only after the wait, so the character stays on screen while the fade
            // plays out.
            Owner.m_Owner.Deletion = true;
            // A life of 0 ends the helper object created at the start.
            Script_Functions.objSetLife(objTemp, 0);
            yield break;
        }

        /// <summary>
        ///ダメージ表示
        /// </summary>
        /// <returns></returns>
        protected System.Collections.IEnumerator EffectDamageJumper(EffectShell Owner, Vector3 EffectPosotion)
        {
            // サイズを変更
            GameObject GameObjectTemp = Script_Functions.objCreateObject(Owner.transform, 80004, EffectPosotion + Vector3.up * Random.Range(1.2f, 1.7f) + Vector3.right * Random.Range(-0.2f, 0.2f));
            // Without a SpriteText on the spawned object the coroutine stops here and the object
            // is left as it is, with no text, motion or fade. The spawn point is EffectPosotion
            // lifted by a random 1.2 to 1.7 units and shifted sideways by up to 0.2, so several
            // numbers at one spot spread out.
            SpriteText TextMain = GameObjectTemp.GetComponent<SpriteText>();
            if (TextMain == null)
                yield break;
            // The number is moved relative to the main camera by four units back and scaled by
            // camera distance, so it stays readable whatever the zoom.
            Script_Functions.objTranslateTo(GameObjectTemp, Camera.main.gameObject, Vector3.back * 4.0f);
            Script_Functions.objScaleByCamera(GameObjectTemp, true);
            // The text is the value the shell carries, usually already formatted by the caller.
            // When the damaged character is the local player, the colour changes to red on the
            // next line.
            TextMain.text = Owner.m_DisplayValue;

            //文字色を変更
            if (Owner.m_Owner == GData.Self)
                TextMain.color = Color.red;

            //60FPSで終了できるアニメにする
            int FPSRate = GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate;

            // The speed is 0.3 divided by FPSRate/60. At 30 fps that is 0.3 / 0.5 = 0.6 per frame
            // and at 60 fps 0.3 per frame, so the number rises the same distance per second
            // whatever the frame rate.
            Script_Functions.objSetMoveDir(null, null, GameObjectTemp, ( Vector3.up + Vector3.forward ), (0.3f / (FPSRate / 60f)));  //固定値

            // Both durations are scaled by FPSRate/60: at 30 fps they become 30 and 15, at 60 fps
            // 60 and 30. Counted in frames, the fade keeps the same length in seconds. The casts
            // to uint drop any fraction.
            Script_Functions.objSetMixerFadeOut(Owner, GameObjectTemp, 255, 0, (uint)(60f * (FPSRate / 60f)), (uint)(30f * (FPSRate / 60f)));

            // The coroutine ends after one frame; the number keeps moving and fading on its own
            // through the calls above.
            yield return null;
        }

        /// <summary>
        ///クリティカルダメージ表示
        /// </summary>
        /// <returns></returns>
        protected System.Collections.IEnumerator EffectCriticalJumper(EffectShell Owner, Vector3 EffectPosotion)
        {
            // サイズを変更
            GameObject GameObjectTemp = Script_Functions.objCreateObject(Owner.transform, 80004, EffectPosotion + Vector3.up * Random.Range(1.2f, 1.7f) + Vector3.right * Random.Range(-0.2f, 0.2f));
            // Same placement as the normal damage number; a missing SpriteText stops the coroutine
            // and leaves the object unchanged.
            SpriteText TextMain = GameObjectTemp.GetComponent<SpriteText>();
            if (TextMain == null)
                yield break;
            Script_Functions.objTranslateTo(GameObjectTemp, Camera.main.gameObject, Vector3.back * 4.0f);
            Script_Functions.objScaleByCamera(GameObjectTemp, true);
            // Critical numbers are always yellow, whether or not the target is the local player.
            TextMain.text = Owner.m_DisplayValue;

            //文字色を変更
            TextMain.color = Color.yellow;

            //60FPSで終了できるアニメにする
            int FPSRate = GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate;

            // The same frame-rate scaling as the normal damage number: 0.3 divided by FPSRate/60,
            // for example 0.6 per frame at 30 fps.
            Script_Functions.objSetMoveDir(null, null, GameObjectTemp, (Vector3.up + Vector3.forward), ( 0.3f / (FPSRate / 60f) ));  //固定値

            // The fade lasts FPSRate steps after a delay of FPSRate/2 steps, so one second of fade
            // after half a second at any frame rate when counted in frames.
            Script_Functions.objSetMixerFadeOut(Owner, GameObjectTemp, 255, 0, (uint)(60f * (FPSRate / 60f)), (uint)(30f * (FPSRate / 60f)));

            yield return null;
        }

	    /// <summary>
	    ///HP回復ます表示
	    /// </summary>
	    /// <returns></returns>
	    protected System.Collections.IEnumerator EffectHealHPJumper(EffectShell Owner, Vector3 EffectPosotion)
        {
            // サイズを変更
            GameObject GameObjectTemp = Script_Functions.objCreateObject(Owner.transform, 80004, EffectPosotion + Vector3.up * Random.Range(1.2f, 1.7f) + Vector3.right * Random.Range(-0.2f, 0.2f));
	        // The heal number uses the same object and spawn scatter as the damage numbers and
	        // only differs in colour, which is green.
	        SpriteText TextMain = GameObjectTemp.GetComponent<SpriteText>();
	        if (TextMain == null)
                yield break;
	        // Moved four units back relative to the main camera and scaled by camera distance,
	        // like the other numbers.
	        Script_Functions.objTranslateTo(GameObjectTemp, Camera.main.gameObject, Vector3.back*4.0f);
	        Script_Functions.objScaleByCamera(GameObjectTemp, true);

	        // The shell's display value becomes the shown text unchanged.
	        TextMain.text = Owner.m_DisplayValue;

	        //文字色を変更
	        TextMain.color = Color.green;

	        //60FPSで終了できるアニメにする
	        int FPSRate = GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate;

			// At 60 fps FPSRate/60 is 1 and the speed is 0.3; at 120 fps it halves to 0.15 per
			// frame, keeping the rise per second constant.
			Script_Functions.objSetMoveDir(null, null, GameObjectTemp, (Vector3.up + Vector3.forward), (0.3f / (FPSRate / 60f)));  //固定値

			// Fade of FPSRate steps after FPSRate/2 steps, the same timing as every other floating
			// number here.
			Script_Functions.objSetMixerFadeOut(Owner, GameObjectTemp, 255, 0, (uint)(60f*(FPSRate/60f)), (uint)(30f * (FPSRate / 60f)));

	        // A single frame, then the coroutine ends and the fade finishes the object.
	        yield return null;
        }

        /// <summary>
        ///MP回復ます表示
        /// </summary>
        /// <returns></returns>
        protected System.Collections.IEnumerator EffectHealMPJumper(EffectShell Owner, Vector3 EffectPosotion)
        {
            // サイズを変更
            GameObject GameObjectTemp = Script_Functions.objCreateObject(Owner.transform, 80004, EffectPosotion + Vector3.up * Random.Range(1.2f, 1.7f) + Vector3.right * Random.Range(-0.2f, 0.2f));
            // The MP number repeats the floating-number pattern with a blue colour.
            SpriteText TextMain = GameObjectTemp.GetComponent<SpriteText>();
            if (TextMain == null)
                yield break;
            // Camera-relative offset and distance scaling, as for the other numbers.
            Script_Functions.objTranslateTo(GameObjectTemp, Camera.main.gameObject, Vector3.back * 4.0f);
            Script_Functions.objScaleByCamera(GameObjectTemp, true);

            // The text comes from the shell's display value.
            TextMain.text = Owner.m_DisplayValue;

            //文字色を変更
            TextMain.color = Color.blue;

            //60FPSで終了できるアニメにする
            int FPSRate = GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate;

            // Rise speed scaled by frame rate as in the other numbers.
            Script_Functions.objSetMoveDir(null, null, GameObjectTemp, (Vector3.up + Vector3.forward), (0.3f / (FPSRate / 60f)));  //固定値

            // Fade timing scaled by frame rate as in the other numbers.
            Script_Functions.objSetMixerFadeOut(Owner, GameObjectTemp, 255, 0, (uint)(60f * (FPSRate / 60f)), (uint)(30f * (FPSRate / 60f)));

            // Ends after one frame; motion and fade continue without it.
            yield return null;
        }

        /// <summary>
        ///OC回復ます表示
        /// </summary>
        /// <returns></returns>
        protected System.Collections.IEnumerator EffectHealOCPJumper(EffectShell Owner, Vector3 EffectPosotion)
        {
            // サイズを変更
            GameObject GameObjectTemp = Script_Functions.objCreateObject(Owner.transform, 80004, EffectPosotion + Vector3.up * Random.Range(1.2f, 1.7f) + Vector3.right * Random.Range(-0.2f, 0.2f));
            // The OC number repeats the pattern with an orange colour of (1, 0.5, 0).
            SpriteText TextMain = GameObjectTemp.GetComponent<SpriteText>();
            if (TextMain == null)
                yield break;
            // Camera-relative offset and distance scaling, as for the other numbers.
            Script_Functions.objTranslateTo(GameObjectTemp, Camera.main.gameObject, Vector3.back * 4.0f);
            Script_Functions.objScaleByCamera(GameObjectTemp, true);

            // The text comes from the shell's display value.
            TextMain.text = Owner.m_DisplayValue;

            //文字色を変更
            TextMain.color = new Color(1.0f,0.5f,0.0f);

            //60FPSで終了できるアニメにする
            int FPSRate = GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate;

            // Rise speed scaled by frame rate as in the other numbers.
            Script_Functions.objSetMoveDir(null, null, GameObjectTemp, (Vector3.up + Vector3.forward), (0.3f / (FPSRate / 60f)));  //固定値

            // Fade timing scaled by frame rate as in the other numbers.
            Script_Functions.objSetMixerFadeOut(Owner, GameObjectTemp, 255, 0, (uint)(60f * (FPSRate / 60f)), (uint)(30f * (FPSRate / 60f)));

            // Ends after one frame; motion and fade continue without it.
            yield return null;
        }

	    /// <summary>
	    /// ダメージを受けたときの処理
	    /// </summary>
	    protected System.Collections.IEnumerator EffectHurt(EffectShell Owner, Vector3 EffectPosotion)
        {
            // EffectAttribute設定用
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );

            // A non-avatar, or an avatar without monster data, plays the hurt animation with
            // prefab index 0. An avatar that does have monster data passes MonsterData.uPrefeb
            // instead.
            if (Owner.m_Owner.type != NPC_TYPE.AVATAR || Owner.m_Owner.MonsterData == null)
            {
                // The hurt clip clamps on its last frame and crossfades in 0.02 s, so the pose
                // holds until something else changes the animation.
                Owner.m_Owner.SetCurrentTo(PLAY_ANIME.HURT, PLAY_ANIME.NONE, WrapMode.ClampForever, true, 0, 0.02f, 0f);
            }
            else
            {
                // Same clip and timing, but with the monster's own prefab index.
                Owner.m_Owner.SetCurrentTo(PLAY_ANIME.HURT, PLAY_ANIME.NONE, WrapMode.ClampForever, true, Owner.m_Owner.MonsterData.uPrefeb, 0.02f, 0f);
            }

            // Called here with (8, 0) and at the end of the stagger with (0, 8). A newer hit that
            // takes over the stagger reaches its own end and makes that closing call.
            Script_Functions.objModifyAttrib(Owner.m_Owner.prefabobject, 8, 0);

            // uStunDefender is in milliseconds; 350 becomes 0.35 s.
            float time = (float)Owner.m_Magicdata.uStunDefender / 1000f;

            // The stagger's end time also serves as a token. Every hit writes its own value into
            // m_fStunHurt, so a later hit overwrites it, and this coroutine can tell it has been
            // superseded.
            float stun = GData.gameMainTotalTime + time;
            Owner.m_Owner.m_fStunHurt = stun;
            // The wait never drops below 0.2 s, but the stored end time uses the unclamped value:
            // a 100 ms stun stores now + 0.1 yet still waits 0.2 s.
            if (time < 0.2f)
                time = 0.2f;
            yield return new WaitForSeconds(time);
            // A different value means a newer hit started its own stagger during the wait; this
            // one ends its helper object and leaves the animation to the newer coroutine.
            if (Owner.m_Owner.m_fStunHurt != stun)
            {
                // まだ次の被弾で硬直が続く場合は、処理を抜ける
                Script_Functions.objSetLife(Obj, 0);
                // Ends early without restoring idle, because the newer hit now owns the animation.
                yield break;
            }
            // ノックバック
            if (Owner.m_Magicdata.nStunDefender < 0 && Owner.m_Owner.IsAutoMove())
            {
                // A negative nStunDefender marks knockback. While the character is auto-moving,
                // the coroutine waits until the move ends plus the stun time again. With
                // AutoMove_EndTime at now + 0.5 and a 300 ms stun it waits 0.8 s.
                yield return new WaitForSeconds(Owner.m_Owner.AutoMove_EndTime - GData.gameMainTotalTime + (float)Owner.m_Magicdata.uStunDefender / 1000f);
            }
            // Checked again after the knockback wait, since another hit may have landed while the
            // character slid.
            if (Owner.m_Owner.m_fStunHurt != stun)
            {
                // まだ次の被弾で硬直が続く場合は、処理を抜ける
                Script_Functions.objSetLife(Obj, 0);
                // Superseded during the knockback, so this coroutine stops here.
                yield break;
            }
            // Runs again only if the character is still auto-moving after the first knockback
            // wait.
            if (Owner.m_Magicdata.nStunDefender < 0 && Owner.m_Owner.IsAutoMove())
            {
                // Same formula as the first knockback wait, recomputed from the current clock.
                yield return new WaitForSeconds(Owner.m_Owner.AutoMove_EndTime - GData.gameMainTotalTime + (float)Owner.m_Magicdata.uStunDefender / 1000f);
            }
            // Final token check before the character is returned to its normal state.
            if (Owner.m_Owner.m_fStunHurt != stun)
            {
                // まだ次の被弾で硬直が続く場合は、処理を抜ける
                Script_Functions.objSetLife(Obj, 0);
                // Superseded during the second knockback wait, so this coroutine stops here.
                yield break;
            }

            // Reverses the earlier (8, 0) call now that this coroutine still owns the stagger.
            Script_Functions.objModifyAttrib(Owner.m_Owner.prefabobject, 0, 8);

            // EffectAttributes reports the clip that is playing.
            EffectAttributes attributes = Owner.m_Owner.prefabobject.GetComponent<EffectAttributes>();
            // Only the hurt clip "dg", or a missing EffectAttributes, is replaced with idle; if
            // another animation took over meanwhile it is left alone.
            if (attributes == null || attributes.m_PlayingClipName == "dg" )
            {
                // ダメージ中のアニメーションから、アイドリングに戻す
                Script_Functions.objSetAnimation(Owner.m_Owner, PLAY_ANIME.IDLE, WrapMode.Loop, 0.08f);
            }

            // プレハブを消す
            Script_Functions.objSetLife(Obj, 0);
            // Normal end: the helper object is gone and the character is back to idle or to
            // whatever replaced the hurt clip.
            yield break;
        }

        /// <summary>
        ///LEVELUP
        /// </summary>
        protected System.Collections.IEnumerator EffectLevelUp(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The avatar view may not exist yet when the effect starts, for example right after
            // the model is rebuilt; polling once per frame avoids a null view in the attach calls
            // below.
            while (Owner.m_Owner.NPCObjectView == null)
            {
                // WaitForEndOfFrame resumes after rendering of the current frame, so the loop
                // checks once per frame.
                yield return new WaitForEndOfFrame();  // AVATARが作成されるまで待つ
            }

            // If the tag lookup finds nothing, the offsets below are applied to the origin.
            Vector3 Position = Vector3.zero;        //ミス防止
            // Fills Position with the location of the model's hurt tag; it is passed by ref so the
            // result comes back through the variable.
            Script_Functions.objGetTagPosition(ref Position, Owner.m_Owner, MODELTAGINDEX_PC.TAGHURT);

            // The first of three layers sits 0.7 above the tag; the other two sit 3 above. All
            // three are scaled 3.5 and given camera offsets of 5, 4 and 6 units back.
            GameObject Obj1 = Script_Functions.objCreateObject(Owner.transform, 700021, Position + new Vector3(0, 0.7f, 0));
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            // Only the first layer carries the sound, so it plays once per level-up.
            Script_Functions.objPlaySoundEffect(Obj1, "hit008", 1.0f, false);
            // Each layer is attached to the avatar view with mode 3, so the effect is tied to the
            // character rather than left at the spawn point.
            Script_Functions.objAddChild(Obj1, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Second layer, 3 units above the tag and four units back toward the camera.
            GameObject Obj11 = Script_Functions.objCreateObject(Owner.transform, 700023, Position + new Vector3(0,3f,0));
            Script_Functions.objSetScale(Obj11, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
			// Attached to the view like the first layer.
			Script_Functions.objAddChild(Obj11, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Third layer at the same height, six units back.
            GameObject Obj21 = Script_Functions.objCreateObject(Owner.transform, 700024, Position + new Vector3(0, 3f, 0));
            Script_Functions.objSetScale(Obj21, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
			// Attached to the view like the other layers.
			Script_Functions.objAddChild(Obj21, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Ends after one frame; the attached layers keep playing on their own.
            yield return null;
        }

        /// <summary>
        ///JOB LEVELUP
        /// </summary>
        protected System.Collections.IEnumerator EffectJobLevelUp(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Same wait for the avatar view as in the level-up effect.
            while (Owner.m_Owner.NPCObjectView == null)
            {
                // Polls once per frame until the view exists.
                yield return new WaitForEndOfFrame();  // AVATARが作成されるまで待つ
            }

            // If the tag lookup finds nothing, the offsets apply to the origin.
            Vector3 Position = Vector3.zero;        //ミス防止
            // Reads the hurt tag position through the ref parameter.
            Script_Functions.objGetTagPosition(ref Position, Owner.m_Owner, MODELTAGINDEX_PC.TAGHURT);

            // Differs from EffectLevelUp in this first prefab id; the placement, scale, camera
            // offset and sound are the same.
            GameObject Obj1 = Script_Functions.objCreateObject(Owner.transform, 700022, Position + new Vector3(0, 0.7f, 0));
            Script_Functions.objSetScale(Obj1, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);
            // Sound once, on the first layer.
            Script_Functions.objPlaySoundEffect(Obj1, "hit008", 1.0f, false);

            // The view is read again before attaching, so the loop waits once more in case it has
            // gone missing since the first check.
            while (Owner.m_Owner.NPCObjectView == null)
            {
                // Polls once per frame.
                yield return new WaitForEndOfFrame();  // AVATARが作成されるまで待つ
            }

			// Attaches the first layer to the view.
			Script_Functions.objAddChild(Obj1, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Second layer, 3 above the tag, four units back.
            GameObject Obj11 = Script_Functions.objCreateObject(Owner.transform, 700023, Position + new Vector3(0, 3f, 0));
            Script_Functions.objSetScale(Obj11, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj11, Camera.mainCamera.gameObject, Vector3.back * 4.0f);
			// Attached to the view.
			Script_Functions.objAddChild(Obj11, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Third layer, 3 above the tag, six units back.
            GameObject Obj21 = Script_Functions.objCreateObject(Owner.transform, 700024, Position + new Vector3(0, 3f, 0));
            Script_Functions.objSetScale(Obj21, new Vector3(3.5f, 3.5f, 3.5f));
            Script_Functions.objTranslateTo(Obj21, Camera.mainCamera.gameObject, Vector3.back * 6.0f);
			// Attached to the view.
			Script_Functions.objAddChild(Obj21, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Ends after one frame; the layers keep playing on their own.
            yield return null;
        }

        /// <summary>
        ///召喚主化
        /// </summary>
        protected System.Collections.IEnumerator EffectBeMaster(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Both roles name the same character, so every move call below works on the shell's
            // own owner.
            Solleren.Characters.NPCCharacter Attacker = Owner.m_Owner;
            // The same character as Attacker.
            Solleren.Characters.NPCCharacter Defender = Owner.m_Owner;
            // The shell, used as the parent for the spawned objects.
            EffectShell objMehaviour = Owner;

            // The main object sits 0.6 along local -Z of the view; the scale of -1 on Z below
            // mirrors it along that axis.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701411, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
            Script_Functions.objSetScale(Obj2, new Vector3(1.0f, 1.0f, -1.0f));
            // Sets the object moving upward at speed 2 until it is stopped with a zero direction
            // later.
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj2, Vector3.up, 2.0f, true);

            // Three bursts 0.3 s apart, about 0.9 s in all, while the main object rises.
            for (int i = 0; i < 3; i++)
            {
                // Each burst is placed at the same offset and scaled 2.
                GameObject Obj4 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701412, Defender.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
                Script_Functions.objSetScale(Obj4, new Vector3(2.0f, 2.0f, 2.0f));
                // Five units back relative to the camera.
                Script_Functions.objTranslateTo(Obj4, Camera.main.gameObject, Vector3.back * 5.0f);
                // The wait between bursts also sets how long the main object rises.
                yield return new WaitForSeconds(0.3f);
            }

            // A zero direction with speed 0 stops the rise before the fade.
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj2, Vector3.zero, 0, true);
            // A short fade from 255 to 0 with 5 steps after a delay of 5.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj2, 255, 0, 5, 5);
            // Ends after one frame; the fade runs on its own.
            yield return null;
        }

        /// <summary>
        ///服従化
        /// </summary>
        protected System.Collections.IEnumerator EffectBeServent(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Both roles name the same character, as in EffectBeMaster.
            Solleren.Characters.NPCCharacter Attacker = Owner.m_Owner;
            // The same character as Attacker.
            Solleren.Characters.NPCCharacter Defender = Owner.m_Owner;
            // The shell, used as the parent for the spawned objects.
            EffectShell objMehaviour = Owner;

            // Same sequence as EffectBeMaster with a different main prefab, anchored to the
            // Attacker's view, which here is the same character.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701410, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
            // The scale of -1 on Z mirrors the object along that axis.
            Script_Functions.objSetScale(Obj1, new Vector3(1.0f, 1.0f, -1.0f));
            // Rises at speed 2 until stopped below.
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj1, Vector3.up, 2.0f, true);

            // Three bursts 0.3 s apart.
            for (int i = 0; i < 3; i++)
            {
                // Each burst uses the same prefab id as in EffectBeMaster.
                GameObject Obj3 = Script_Functions.objCreateObjectRelative(objMehaviour.transform, 701412, Attacker.NPCObjectView.gameObject, new Vector3(0, 0, -0.6f), false);
                Script_Functions.objSetScale(Obj3, new Vector3(2.0f, 2.0f, 2.0f));
                // Five units back relative to the camera.
                Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.back * 5.0f);
                // The 0.3 s wait between bursts.
                yield return new WaitForSeconds(0.3f);
            }

            // Stops the rise before the fade.
            Script_Functions.objSetMoveDir(Attacker, Defender, Obj1, Vector3.zero, 0, true);
            // Fades with 5 steps after a delay of 5.
            Script_Functions.objSetMixerFadeOut(objMehaviour, Obj1, 255, 0, 5, 5);
            // Ends after one frame.
            yield return null;
        }

        /// <summary>
        ///JOB 転職
        /// </summary>
        protected System.Collections.IEnumerator EffectChangeJob(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The display value carries the new job id as text. Convert.ToByte throws
            // FormatException for non-digits and OverflowException above 255, before any object is
            // spawned.
            byte job = System.Convert.ToByte(Owner.m_DisplayValue);
            // Looks up the job data record for that id.
            _JOBDATA_ JobInfo = _GAMEDATA_<uint, _JOBDATA_>.GetData(job);

            // Helper object; it is ended at the very end, once the new avatar is in place.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );

            // Animation再生の前に、default装備を非表示にして、const装備を表示しておく
            Script_Functions.objSetWeaponDisplay(Owner.m_Owner, false);                // 武器非表示
            // Weapons are hidden and const equipment shown before the clip starts, and both are
            // swapped back at the end.
            Script_Functions.objSetConstDisplay(Owner.m_Owner, true);                  // const装備表示
            // 転職開始アニメ
            Script_Functions.objSetAnimation(Owner.m_Owner, "cp", WrapMode.ClampForever);
            // The "cp" clip is cut into three consecutive segments, frames 0–3, 4–12 and 13–14,
            // played in turn with waits between them.
            Script_Functions.objAddClipAnim(Owner.m_Owner, "cp", "cp_1", 0, 3, false);
            // Plays the first segment, clamped on its last frame.
            Script_Functions.objSetAnimation(Owner.m_Owner, "cp_1", WrapMode.ClampForever);

            // 0.1 / 10 is 0.01 s, so this resumes on the next frame or soon after.
            yield return new WaitForSeconds(0.1f / 10);

            // Back to the full "cp" clip before the second segment is built from it.
            Script_Functions.objSetAnimation(Owner.m_Owner, "cp", WrapMode.ClampForever);
            // Second segment, frames 4–12.
            Script_Functions.objAddClipAnim(Owner.m_Owner, "cp", "cp_2", 4, 12, false);
            // Plays the second segment, clamped on its last frame.
            Script_Functions.objSetAnimation(Owner.m_Owner, "cp_2", WrapMode.ClampForever);
            // Sets the animation speed of the prefab to 100.
            Script_Functions.objSetAnimaSpeed(Owner.m_Owner.prefabobject, 100);

            // 0.4 s into the second segment before the effect layers appear.
            yield return new WaitForSeconds(0.4f);

            // The front layers are placed relative to the model's prefab and given a life of 120,
            // so they end on their own.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(Owner.transform, 700008, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 1.5f), true);      // エフェクトの正面(Z+)
            // Front layer scaled 2.5.
            Script_Functions.objSetScale(Obj1, new Vector3(2.5f, 2.5f, 2.5f));
            // Five units back relative to the camera.
            Script_Functions.objTranslateTo(Obj1, Camera.main.gameObject, Vector3.back * 5.0f);
            // Life of 120.
            Script_Functions.objSetLife(Obj1, 120);
            // The first sound of the change plays with this front layer.
            Script_Functions.objPlaySoundEffect(Obj1, "cg047", 1.0f, false);

            // Second front layer at the model's origin, scaled 2.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 700009, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 0.0f), true);      // エフェクトの正面(Z+)
            Script_Functions.objSetScale(Obj2, new Vector3(2.0f, 2.0f, 2.0f));
            // Five units back.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.back * 5.0f);
            // Life of 120.
            Script_Functions.objSetLife(Obj2, 120);

            // Third layer, scaled 3, with no camera offset.
            GameObject Obj3 = Script_Functions.objCreateObjectRelative(Owner.transform, 700010, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 0.0f), true);      // エフェクトの正面(Z+)
            // Scaled 3.
            Script_Functions.objSetScale(Obj3, new Vector3(3.0f, 3.0f, 3.0f));
            // Life of 120.
            Script_Functions.objSetLife(Obj3, 120);
            // Back layer with a scale of -2 on Z, which mirrors it along that axis, and six units
            // of camera offset.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(Owner.transform, 700011, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 0.6f), true);      // エフェクトの背面(Z-)
            // The negative Z scale mirrors the back layer.
            Script_Functions.objSetScale(Obj4, new Vector3(2.0f, 2.0f, -2.0f));
            // Six units back.
            Script_Functions.objTranslateTo(Obj4, Camera.main.gameObject, Vector3.back * 6.0f);
            // Life of 120.
            Script_Functions.objSetLife(Obj4, 120);

            // Upper object, 2.5 along Z of the prefab.
            GameObject Obj8 = Script_Functions.objCreateObjectRelative(Owner.transform, 700006, Owner.m_Owner.prefabobject, new Vector3(0f, 0, 2.5f), true);      // 上
            // Scaled 2.
            Script_Functions.objSetScale(Obj8, new Vector3(2.0f, 2.0f, 2.0f));
            // Six units back.
            Script_Functions.objTranslateTo(Obj8, Camera.main.gameObject, Vector3.back * 6.0f);
            // Lower object at the prefab origin.
            GameObject Obj9 = Script_Functions.objCreateObjectRelative(Owner.transform, 700007, Owner.m_Owner.prefabobject, new Vector3(0f, 0, 0), true);      // 下
            // Scaled 2.
            Script_Functions.objSetScale(Obj9, new Vector3(2.0f, 2.0f, 2.0f));

            // The upper object moves down and the lower one up, both at 0.6, so they move toward
            // each other.
            Script_Functions.objSetMoveDir(Owner.m_Owner, Owner.m_Owner, Obj8, Vector3.down, 0.6f, true);
            // Lower object moving up at 0.6.
            Script_Functions.objSetMoveDir(Owner.m_Owner, Owner.m_Owner, Obj9, Vector3.up, 0.6f, true);
            for (int i = 0; 16 > i; i++)
            {
                Script_Functions.objSetScale(Obj8, new Vector3(2.0f - i * 2.0f / 16.0f, 2.0f - i * 2.0f / 16.0f, 2.0f - i * 2.0f / 16.0f));
                Script_Functions.objSetScale(Obj9, new Vector3(2.0f - i * 2.0f / 16.0f, 2.0f - i * 2.0f / 16.0f, 2.0f - i * 2.0f / 16.0f));
            }

            // Do a wait Aniamtion here
            yield return new WaitForSeconds(1.3f);
            // Together with the previous wait, 1.5 s pass before the last segment.
            yield return new WaitForSeconds(0.2f);

            // Last segment, frames 13–14, with a 0.1 s crossfade.
            Script_Functions.objAddClipAnim(Owner.m_Owner, "cp", "cp_3", 13, 14, false);
            // Plays the last segment, clamped on its last frame.
            Script_Functions.objSetAnimation(Owner.m_Owner, "cp_3", WrapMode.ClampForever, 0.1f);

            // A short pause before the finishing layers appear.
            yield return new WaitForSeconds( 0.1f );

            // Finishing back layer, scaled 3.5, six units back.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 700012, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 0.6f), true);      // エフェクトの背面(Z-)
            // Scaled 3.5.
            Script_Functions.objSetScale(Obj5, new Vector3(3.5f, 3.5f, 3.5f));
            // Six units back.
            Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
            // Finishing front layer, scaled 5.
            GameObject Obj6 = Script_Functions.objCreateObjectRelative(Owner.transform, 700013, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 0.0f), true);      // エフェクトの正面(Z+)
            // Scaled 5.
            Script_Functions.objSetScale(Obj6, new Vector3(5.0f, 5.0f, 5.0f));

            // Second finishing back layer; it carries both sounds of this stage, 0.2 s apart.
            GameObject Obj7 = Script_Functions.objCreateObjectRelative(Owner.transform, 700014, Owner.m_Owner.prefabobject, new Vector3(0.0f, 0.0f, 0.6f), true);      // エフェクトの背面(Z-)
            // Scaled 3.5.
            Script_Functions.objSetScale(Obj7, new Vector3(3.5f, 3.5f, 3.5f));
            // Six units back.
            Script_Functions.objTranslateTo(Obj7, Camera.main.gameObject, Vector3.back * 6.0f);
            // First sound of this stage.
            Script_Functions.objPlaySoundEffect(Obj7, "ice004", 1.0f, false);

            // Pause between the two sounds on the same layer.
            yield return new WaitForSeconds(0.2f);

            // Second sound on the same layer.
            Script_Functions.objPlaySoundEffect(Obj7, "cg055", 1.0f, false);

            // 転職したのを知らせる．
            Owner.m_Owner.m_nAnim = 8;
            // The new job data must be set before StartCreateAvatar, which rebuilds the model as
            // an avatar; m_nAnim stays at 8 until the end of the effect.
            Owner.m_Owner.JobData = JobInfo;
            // Starts rebuilding the model for the new job.
            Owner.m_Owner.StartCreateAvatar(NPC_TYPE.AVATAR);

            // The field task is fetched again here; it is also used after the load wait.
            Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            // Only the character the player controls, matched by id, reports the change to the
            // field task; other characters just rebuild their model.
            if (fieldTask != null && fieldTask.ContorolNPCID == Owner.m_Owner.Id)
            {
                // Passes the new job data to the field task.
                fieldTask.OnSelfChangeJob(JobInfo);
            }

            // The rebuild runs over several frames; the pose calls below need the new model, so
            // the loop yields until IsLoadEnd is true.
            while (!Owner.m_Owner.IsLoadEnd())
                yield return null;

			// Starts "cp" with no crossfade.
			Script_Functions.objSetAnimation( Owner.m_Owner, "cp", WrapMode.ClampForever, 0 );
			// A normalized time of 1 puts the new model on the last frame of the clip, matching
			// where the old model stopped.
			Script_Functions.objSetAnimationNormalizedTime( Owner.m_Owner, "cp", 1 );

			// Holds that pose for 0.4 s.
			yield return new WaitForSeconds( 0.4f );

			// Clears any rotation left from the sequence, then returns to looping idle.
			Script_Functions.objResetRotation(Owner.m_Owner);
			// Looping idle.
			Script_Functions.objSetAnimation(Owner.m_Owner, PLAY_ANIME.IDLE, WrapMode.Loop);

			// Undoes the const and weapon display change made at the start.
			Script_Functions.objSetConstDisplay(Owner.m_Owner, false);
			// Weapons shown again.
			Script_Functions.objSetWeaponDisplay(Owner.m_Owner, true);

			// The simplified idle uses the name of the animation now playing together with the
			// field task's camera setting.
			Owner.m_Owner.CharacterController.SimplifyIdle(Script_Functions.objGetAnimationName(Owner.m_Owner), fieldTask.SimlifyCamera);

			// Back from 8 to 1 now that the sequence is over.
			Owner.m_Owner.m_nAnim = 1;
			// プレハブを消す
			Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine; the helper object was ended just above.
            yield break;
        }

        /// <summary>
        ///召喚主化
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect1(EffectShell Owner, Vector3 EffectPosotion)
        {
            // 点滅用処理
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // The blink value, kept outside the loop because the fade-back after Break starts from
            // its last value.
            float Color = 1;
            // Start of the current blink cycle in game time.
            float BeginTime = 0;
            // Joins the character's effect schedule. Only the scheduled current effect tints the
            // model, and objMoveNextSchedule passes the turn on, so several blinking buffs take
            // turns instead of overwriting each other.
            Script_Functions.objAddSchedule(Owner.m_Owner, Owner);
            // エフェクト発動タイマー
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 706000, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, 1.7f, 0), true);
            // Six units back relative to the camera.
            Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
            // Attached to the view with mode 1, then moved to 0.3 below the head.
            Script_Functions.objAddChild(Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1);
            //ずれがあるので少しずらす処理

            Obj5.transform.position = Script_Functions.objGetHeadPosition( Owner.m_Owner ) + new Vector3(0, -0.3f, 0);

            // Runs until the shell's Break flag is set from outside.
            while ( !Owner.Break )
            {
                // While another effect has the turn, the start time follows the clock, so this
                // blink starts from Theta 0 when its turn comes.
                if (Owner.m_Owner.m_CurrentScheduledEffect != Owner)
                {
                    // 横になっている間はbreathing用タイマーをリセット
                    BeginTime = GData.gameMainTotalTime;
                    // Waits a frame while another effect has the turn.
                    yield return null;
                    // Skips the tint while it is not this effect's turn.
                    continue;
                }

                // Theta grows by 2 per second, so a full cycle of 2π takes π seconds, about 3.14
                // s.
                float Theta = (GData.gameMainTotalTime - BeginTime) * 2;       // M_PI*1.0秒で一周期

                // After one full cycle the turn passes to the next scheduled effect and the timer
                // restarts.
                if (Theta >= 2 * Mathf.PI)
                {
                    // 終了設定
                    BeginTime = GData.gameMainTotalTime;
                    // Hands the turn to the next scheduled effect.
                    Script_Functions.objMoveNextSchedule(Owner.m_Owner);
                    // Waits a frame after passing the turn.
                    yield return null;
                    // Skips the tint on this frame.
                    continue;
                }
                // (cos/2 + 0.5) squared runs from 1 at Theta 0 to 0 at π and back. At Theta = π/2
                // it is 0.5 squared = 0.25.
                Color = Mathf.Cos(Theta) / 2 + 0.5f;
                // Squaring keeps the value in 0..1.
                Color *= Color;
                // Green stays at 1 while red and blue dip to between 0 and 0.5, so the model
                // pulses green. The simplified model gets the same colour.
                Owner.m_Owner.AvatarRoot.SetColor(Color / 2.0f, 1.0f, Color / 2.0f);
                // The same tint on the simplified model.
                Owner.m_Owner.CharacterController.SetSimplifyColor(Color / 2.0f, 1.0f, Color / 2.0f);
                // One tint step per frame.
                yield return null;
            }
            
            // The overlay's billboard is told to stop looping.
            EffectBillBoard _billboard = Obj5.GetComponent<EffectBillBoard>();
            if (_billboard != null)
            {
                // Stops the billboard loop.
                _billboard._loop = false;
            }
            // When Break arrives while another effect has the turn, the colour belongs to that
            // effect, so this one leaves the schedule without touching it.
            if (Owner.m_Owner.m_CurrentScheduledEffect != Owner)
            {
                // deathの場合は色を1に戻す
                Script_Functions.objRemoveSchedule(Owner.m_Owner, Owner);
                // Ends the helper object.
                Script_Functions.objSetLife(Obj, 0);
                // Stops without the fade-back.
                yield break;
            }

            // The fade-back restarts the clock.
            BeginTime = GData.gameMainTotalTime;
            // The fade-back starts from the last blink value.
            float BeginColor = Color;

            // Fades back to white, stopping once the value reaches 1.
            while (true)
            {
                // Rises by 1 per second from the last blink value. From 0.25 it reaches 1 after
                // 0.75 s.
                Color = BeginColor + (GData.gameMainTotalTime - BeginTime) / 1.0f;
                if (Color > 1.0f)
                    Color = 1.0f;
                // Red and blue rise toward 1 while green stays at 1.
                Owner.m_Owner.AvatarRoot.SetColor(Color, 1.0f, Color);
                // The same colour on the simplified model.
                Owner.m_Owner.CharacterController.SetSimplifyColor(Color, 1.0f, Color);
                // Ends the fade-back once the colour is full.
                if (Color >= 1.0f)
                    break;
                // One step per frame.
                yield return null;
            }
            // Only after full colour is restored does the effect leave the schedule, so the next
            // effect does not start mid-fade.
            Script_Functions.objRemoveSchedule(Owner.m_Owner, Owner);
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///氷像化
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect2(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object; it is ended when the freeze effect stops.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Without magic data there is no buff, and the overlay fade and blend below are
            // skipped; the effect then only holds the freeze shader until Break.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

			// Called with (4, 0) here and reversed with (0, 4) when the loop ends.
			Script_Functions.objModifyAttrib( Owner.m_Owner.prefabobject, 4, 0 );

			// Resources.Load returns null if nothing is found at the path, and the as-cast leaves
			// null for a non-texture.
			Texture tex = Resources.Load("Data/GUI/Texture/740010") as Texture;
            // Freeze shader with the detail texture; the blend starts at 0.
            Owner.m_Owner.AvatarRoot.SetShader("FY/Freeze");
			Owner.m_Owner.AvatarRoot.SetTexture( "_DetailTex", tex );
			// Blend starts at 0.
			Owner.m_Owner.AvatarRoot.SetFloat( "_Blend", 0.0f );
            // プレハブ内で持つことも考えたけどややこしくなるのでとりあえずこちらで
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 706003, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, 0.2f, 0), true);
            // The overlay sits 0.2 above the view, six units back, attached with mode 1.
            Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
            // Attached to the view with mode 1.
            Script_Functions.objAddChild(Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1);


            // 死亡以外ではこのループは止めない
            while ( !Owner.Break )
            {
                // An empty shader name or "FY/Flash" means other code has replaced the shader, for
                // example a hit flash; the freeze shader and texture are put back.
                if( Owner.m_Owner.AvatarRoot.ShaderName == "" || Owner.m_Owner.AvatarRoot.ShaderName == "FY/Flash" )
                {
                    // Restores the freeze shader.
                    Owner.m_Owner.AvatarRoot.SetShader("FY/Freeze");
                    // Restores the detail texture.
                    Owner.m_Owner.AvatarRoot.SetTexture("_DetailTex", tex);
                }

                // エフェクトの時間( x時点で終わり 尺10の予定））時間を超えていたらα付きでエフェクトプレハブ消し
                float dtime = 10;
                // Over the buff's last 10 seconds the overlay fades with the time left.
                if (buff != null && buff.time - GData.gameMainTotalTime < dtime)
                {
                    // With 4 s left this gives 4 / 10 × 255 = 102; after expiry it turns negative.
                    float al = (buff.time - GData.gameMainTotalTime) / dtime * 255;
                    // Sets the overlay's mixer level.
                    Script_Functions.objSetMixerLevel(Obj5, al);
                }

                // The blend only runs when a buff was found.
                if (buff != null)
                {
                    // The blend is written only while the freeze shader or its flash variant is
                    // active.
                    if( Owner.m_Owner.AvatarRoot.ShaderName == "FY/Freeze" || Owner.m_Owner.AvatarRoot.ShaderName == "FY/FreezeFlash" )
                    {
                        // 1 minus the time left over 10. With 4 s left the blend is 0.6; with more
                        // than 10 s left it is negative and clamped to 0; after expiry it passes 1
                        // and is clamped to 1.
                        float blend = (1.0f - (buff.time - GData.gameMainTotalTime) / 10.0f) * 1.0f;
                        if (blend < 0)
                            blend = 0;
                        else if (blend > 1.0f)
                            blend = 1.0f;
						// Writes the blend to the shader.
						Owner.m_Owner.AvatarRoot.SetFloat("_Blend", blend);
					}
                }

                // One update per frame.
                yield return null;
            }

            // The shader is removed only if it is still the freeze shader or its flash variant, so
            // a shader set by another effect stays.
            if( Owner.m_Owner.AvatarRoot.ShaderName == "FY/Freeze" || Owner.m_Owner.AvatarRoot.ShaderName == "FY/FreezeFlash" )
            {
                // Removes the freeze shader.
                Owner.m_Owner.AvatarRoot.RemoveShader();
            }

			// Reverses the (4, 0) call made at the start.
			Script_Functions.objModifyAttrib( Owner.m_Owner.prefabobject, 0, 4 );
			// Ends the helper object.
			Script_Functions.objSetLife( Obj, 0 );
			// Ends the overlay.
			Script_Functions.objSetLife( Obj5, 0 );

			// Ends the coroutine.
			yield break;
        }

        /// <summary>
        ///石像化
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect3(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object; it is ended when the stone effect stops.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Without magic data there is no buff and the blend below is skipped.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

			// Same (4, 0) and (0, 4) pairing as the freeze effect.
			Script_Functions.objModifyAttrib( Owner.m_Owner.prefabobject, 4, 0 );

			// Stone shader and detail texture; unlike freeze there is no overlay object, and the
			// blend is not reset first.
			Texture tex = Resources.Load("Data/GUI/Texture/740020") as Texture;
			// Sets the stone shader.
			Owner.m_Owner.AvatarRoot.SetShader( "FY/Stone" );
			// Sets the detail texture.
			Owner.m_Owner.AvatarRoot.SetTexture( "_DetailTex", tex );

			// 死亡以外ではこのループは止めない
			while ( !Owner.Break )
			{
				//	死亡直後にEffectマテリアルの効果が打ち消される対策
				if( Owner.m_Owner.AvatarRoot.ShaderName == "" || Owner.m_Owner.AvatarRoot.ShaderName == "FY/Flash" )
				{
					// Puts the stone look back after other code cleared it or swapped in the flash
					// shader.
					Owner.m_Owner.AvatarRoot.SetShader( "FY/Stone" );
					// Restores the detail texture.
					Owner.m_Owner.AvatarRoot.SetTexture( "_DetailTex", tex );
				}

				// The blend only runs when a buff was found.
				if( buff != null )
				{
					// The blend applies only under the stone shader or its flash variant.
					if( Owner.m_Owner.AvatarRoot.ShaderName == "FY/Stone" || Owner.m_Owner.AvatarRoot.ShaderName == "FY/StoneFlash" )
					{
						// Same ramp as freeze: 0 with 10 s or more left, 0.5 with 5 s left, 1 at
						// expiry and after.
						float blend = (1.0f - (buff.time - GData.gameMainTotalTime) / 10.0f) * 1.0f;
						if( blend < 0 )
							blend = 0;
						else if( blend > 1.0f )
							blend = 1.0f;
						// Writes the blend to the shader.
						Owner.m_Owner.AvatarRoot.SetFloat( "_Blend", blend );
					}
				}

				// One update per frame.
				yield return null;
			}

			// Removes the shader only if it is still the stone shader or its flash variant.
			if( Owner.m_Owner.AvatarRoot.ShaderName == "FY/Stone" || Owner.m_Owner.AvatarRoot.ShaderName == "FY/StoneFlash" )
			{
				// Removes the stone shader.
				Owner.m_Owner.AvatarRoot.RemoveShader();
			}

			// Reverses the (4, 0) call made at the start.
			Script_Functions.objModifyAttrib( Owner.m_Owner.prefabobject, 0, 4 );
			// Ends the helper object; the iterator ends after this.
			Script_Functions.objSetLife( Obj, 0 );
		}

        /// <summary>
        ///眠り
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect4(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object for the sleep blink.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // 点滅用処理
            float Color = 1;
            // Start of the current blink cycle.
            float BeginTime = 0;
            // Joins the shared schedule, as in the first blink buff.
            Script_Functions.objAddSchedule(Owner.m_Owner, Owner);
            // エフェクト発動タイマー

            while ( !Owner.Break )
            {
                // While another effect has the turn, the cycle start follows the clock.
                if (Owner.m_Owner.m_CurrentScheduledEffect != Owner)
                {
                    // 横になっている間はbreathing用タイマーをリセット
                    BeginTime = GData.gameMainTotalTime;
                    // Waits a frame while another effect has the turn.
                    yield return null;
                    // Skips the tint while it is not this effect's turn.
                    continue;
                }

                // Theta grows by 8 per second, so one cycle takes 2π / 8, about 0.79 s, four times
                // faster than the green blink.
                float Theta = (GData.gameMainTotalTime - BeginTime) * 2 * 4; 	// M_PI*1.0秒で一周期

                // After one cycle the turn passes to the next effect.
                if( Theta >= 2*Mathf.PI)
                {
                    // 終了設定
                    BeginTime = GData.gameMainTotalTime;
                    // Hands the turn to the next scheduled effect.
                    Script_Functions.objMoveNextSchedule(Owner.m_Owner);
                    // Waits a frame after passing the turn.
                    yield return null;
                    // Skips the tint on this frame.
                    continue;
                }
                    // The same squared cosine as the other blinks, from 1 down to 0 and back.
                    Color = Mathf.Cos(Theta)/ 2 + 0.5f;
                    // Squaring keeps the value in 0..1.
                    Color *= Color;
                    // Only red changes, so the model dips toward cyan.
                    Owner.m_Owner.AvatarRoot.SetColor(Color, 1.0f, 1.0f);
                    // The same tint on the simplified model.
                    Owner.m_Owner.CharacterController.SetSimplifyColor(Color, 1.0f, 1.0f);

                    // One tint step per frame.
                    yield return null;
            }

            // Leaves the schedule without touching the colour when Break arrives outside its turn.
            if (Owner.m_Owner.m_CurrentScheduledEffect != Owner)
            {
                // deathの場合は色を1に戻す
                Script_Functions.objRemoveSchedule(Owner.m_Owner, Owner);
                // Ends the helper object.
                Script_Functions.objSetLife( Obj, 0);
                // Stops without the fade-back.
                yield break;
            }

            // The fade-back restarts the clock.
            BeginTime = GData.gameMainTotalTime;
            // Starts from the last blink value.
            float BeginColor = Color;

            // Fades red back to full.
            while (true)
            {
                // Red rises 1 per second; from 0 it takes 1 s.
                Color = BeginColor + (GData.gameMainTotalTime-BeginTime)/1.0f;
                if (Color > 1.0f)
                    Color = 1.0f;
                // Green and blue stay at 1.
                Owner.m_Owner.AvatarRoot.SetColor(Color, 1.0f, 1.0f);
                // The same colour on the simplified model.
                Owner.m_Owner.CharacterController.SetSimplifyColor(Color, 1.0f, 1.0f);
                // Ends the fade-back at full colour.
                if (Color >= 1.0f)
                    break;
                // One step per frame.
                yield return null;
            }
            // Leaves the schedule only after the colour is whole again.
            Script_Functions.objRemoveSchedule(Owner.m_Owner, Owner);
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///竜の呼吸
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect5(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The loop below reads buff.time every frame, so this effect expects magic data that
            // names an active buff.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object; it is ended with the overlay when Break arrives.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
            // Created 1.3 above the view, attached with mode 1, then moved to 0.7 below the head.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 706001, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, 1.3f, 0), true);
            // Six units back relative to the camera.
            Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
            // Attached to the view with mode 1.
            Script_Functions.objAddChild(Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1);
            // Places the overlay relative to the head.
            Obj5.transform.position = Script_Functions.objGetHeadPosition( Owner.m_Owner ) + new Vector3(0, -0.7f, 0);

            // Runs until Break.
            while (!Owner.Break)
            {
                // During the last half second the overlay fades with the time left.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // With 0.25 s left the level is 0.25 / 0.5 × 255 = 127.5; past expiry the
                    // value goes negative.
                    Script_Functions.objSetMixerLevel(Obj5, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Both objects end as soon as Break arrives, with no fade.
            Script_Functions.objSetLife(Obj5, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
        }

		/// <summary>
		/// アターッカーマフ対象者の表示
		/// </summary>
		protected System.Collections.IEnumerator BuffEffect6(EffectShell Owner, Vector3 EffectPosotion)
		{
			// Helper object, ended once the pair starts fading.
			GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
			// Two markers spawned at the origin, scaled 2, and placed each frame.
			GameObject Obj1 = Script_Functions.objCreateObject(Owner.transform, 706004, Vector3.zero);
			// Scaled 2.
			Script_Functions.objSetScale(Obj1, new Vector3(2, 2, 2));
			// The second marker uses a different prefab id.
			GameObject Obj2 = Script_Functions.objCreateObject(Owner.transform, 706005, Vector3.zero);
			// Scaled 2.
			Script_Functions.objSetScale(Obj2, new Vector3(2, 2, 2));
			// エフェクト発動タイマー
			while (!Owner.Break)
			{
				// The markers are not parented, so they follow the head by being moved each frame
				// to 0.6 either side of it and 1.5 below.
				Obj1.transform.position = Script_Functions.objGetHeadPosition(Owner.m_Owner) + new Vector3(0.6f, -1.5f, 0);
				// The left-hand marker.
				Obj2.transform.position = Script_Functions.objGetHeadPosition(Owner.m_Owner) + new Vector3(-0.6f, -1.5f, 0);
				// One placement per frame.
				yield return null;
			}

			// After Break both fade over 30 steps with no delay.
			Script_Functions.objSetMixerFadeOut(Owner, Obj1, 255, 0, 30, 0);
			// The same fade for the second marker.
			Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 30, 0);

			// Ends the helper object.
			Script_Functions.objSetLife(Obj, 0);
		}

		/// <summary>
		/// アイドルバフ対象者の表示
		/// </summary>
		protected System.Collections.IEnumerator BuffEffect7(EffectShell Owner, Vector3 EffectPosotion)
		{
			// Single marker scaled 1.5, moved every frame to 1.5 below the head.
			GameObject Obj1 = Script_Functions.objCreateObject( Owner.transform, 700431, Vector3.zero );
			// Scaled 1.5.
			Script_Functions.objSetScale(Obj1, new Vector3(1.5f,1.5f,1.5f) );

			// Runs until Break.
			while ( !Owner.Break )
			{
				// Follows the head each frame.
				Obj1.transform.position = Script_Functions.objGetHeadPosition(Owner.m_Owner) + new Vector3(0, -1.5f, 0);
				// Ten units back relative to the camera, applied every frame after the move.
				Script_Functions.objTranslateTo(Obj1, Camera.main.gameObject, Vector3.back * 10.0f);

				// One placement per frame.
				yield return null;
			}

			// Fades over 30 steps once Break is set.
			Script_Functions.objSetMixerFadeOut(Owner, Obj1, 255, 0, 30, 0);
			// Ends after one more frame.
			yield return null;
		}
		
        /// <summary>
        ///怯え回避用警戒マーク
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect8(EffectShell Owner, Vector3 EffectPosotion)
        {
			// The loop reads buff.time every frame, as in the other timed overlays.
			Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff( Owner.m_Magicdata.uHighPower );

			// Helper object.
			GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
			// Same pattern as the dragon-breath overlay with a different prefab id, placed 0.7
			// below the head.
			GameObject Obj5 = Script_Functions.objCreateObjectRelative( Owner.transform, 700505, Owner.m_Owner.NPCObjectView.gameObject, new Vector3( 0, 1.3f, 0 ), true );

			// Six units back relative to the camera.
			Script_Functions.objTranslateTo( Obj5, Camera.main.gameObject, Vector3.back * 6.0f );
			// Attached to the view with mode 1.
			Script_Functions.objAddChild( Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1 );
			// Places the overlay relative to the head.
			Obj5.transform.position = Script_Functions.objGetHeadPosition( Owner.m_Owner ) + new Vector3( 0, -0.7f, 0 );

			// Runs until Break.
			while( !Owner.Break )
			{
				// Fades over the buff's final half second.
				if( GData.gameMainTotalTime > buff.time - 0.5f )
				{
					// Level is the time left divided by 0.5, times 255.
					Script_Functions.objSetMixerLevel( Obj5, (buff.time - GData.gameMainTotalTime) / 0.5f * 255 );
				}
				// One update per frame.
				yield return null;
			}

			// Both objects end without a fade when Break arrives.
			Script_Functions.objSetLife( Obj5, 0 );
			// Ends the helper object.
			Script_Functions.objSetLife( Obj, 0 );
		}

        /// <summary>
        ///相手モデル点滅効果（みんな）
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect9(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object for the red blink.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // 点滅用処理
            float Color = 1;
            // Start of the current blink cycle.
            float BeginTime = 0;
            // Shares the schedule with the other blinking buffs.
            Script_Functions.objAddSchedule(Owner.m_Owner, Owner);
            // エフェクト発動タイマー

            while ( !Owner.Break )
            {
                // While another effect has the turn, the cycle start follows the clock.
                if (Owner.m_Owner.m_CurrentScheduledEffect != Owner)
                {
                    // 横になっている間はbreathing用タイマーをリセット
                    BeginTime = GData.gameMainTotalTime;
                    // Waits a frame while another effect has the turn.
                    yield return null;
                    // Skips the tint while it is not this effect's turn.
                    continue;
                }

                // Same rate as the green blink: one cycle in π seconds.
                float Theta = (GData.gameMainTotalTime - BeginTime) * 2;       // M_PI*1.0秒で一周期

                // After one cycle the turn passes on.
                if (Theta >= 2 * Mathf.PI)
                {
                    // 終了設定
                    BeginTime = GData.gameMainTotalTime;
                    // Hands the turn to the next scheduled effect.
                    Script_Functions.objMoveNextSchedule(Owner.m_Owner);
                    // Waits a frame after passing the turn.
                    yield return null;
                    // Skips the tint on this frame.
                    continue;
                }
                // The same squared cosine, from 1 down to 0 and back.
                Color = Mathf.Cos(Theta) / 2 + 0.5f;
                // Squaring keeps the value in 0..1.
                Color *= Color;
                // Red stays at 1 while green and blue dip, so the model pulses red.
                Owner.m_Owner.AvatarRoot.SetColor(1.0f, Color , Color );
                // The same tint on the simplified model.
                Owner.m_Owner.CharacterController.SetSimplifyColor(1.0f, Color, Color);
                // One tint step per frame.
                yield return null;
            }

            // Leaves the schedule without touching the colour when Break arrives outside its turn.
            if (Owner.m_Owner.m_CurrentScheduledEffect != Owner)
            {
                // deathの場合は色を1に戻す
                Script_Functions.objRemoveSchedule(Owner.m_Owner, Owner);
                // Ends the helper object.
                Script_Functions.objSetLife(Obj, 0);
                // Stops without the fade-back.
                yield break;
            }

            // The fade-back restarts the clock.
            BeginTime = GData.gameMainTotalTime;
            // Starts from the last blink value.
            float BeginColor = Color;

            // Fades green and blue back to full.
            while (true)
            {
                // Rises 1 per second to full colour.
                Color = BeginColor + (GData.gameMainTotalTime - BeginTime) / 1.0f;
                if (Color > 1.0f)
                    Color = 1.0f;
                // Red stays at 1.
                Owner.m_Owner.AvatarRoot.SetColor( 1.0f, Color, Color );
                // The same colour on the simplified model.
                Owner.m_Owner.CharacterController.SetSimplifyColor( 1.0f, Color, Color );
                // Ends the fade-back at full colour.
                if (Color >= 1.0f)
                    break;
                // One step per frame.
                yield return null;
            }
            // Leaves the schedule once the colour is restored.
            Script_Functions.objRemoveSchedule(Owner.m_Owner, Owner);
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }


        /// <summary>
        ///怯え対象者用斜線エフェクト
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect10(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The buff's end time drives the last-half-second fade.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
            // Spawned 1.7 above the view, attached with mode 1, then moved to 0.3 below the head.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 706002, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, 1.7f, 0), true);
            // Six units back relative to the camera.
            Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
            // Attached to the view with mode 1.
            Script_Functions.objAddChild(Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1);
            //ずれがあるので少しずらす処理

            Obj5.transform.position = Script_Functions.objGetHeadPosition( Owner.m_Owner ) + new Vector3(0, -0.3f, 0);


            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the buff's final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Level is the time left divided by 0.5, times 255.
                    Script_Functions.objSetMixerLevel(Obj5, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Both objects end without a fade.
            Script_Functions.objSetLife(Obj5, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        ///突進マーク
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect11(EffectShell Owner, Vector3 EffectPosotion)
        {

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
            // Start of the spawn schedule.
            float StartTime = GData.gameMainTotalTime;
            // Time of the next spawn.
            float NextTime = StartTime;

            // Runs until Break.
            while (!Owner.Break)
            {
                // NextTime moves forward by a fixed 0.4 rather than from now. After a stall, one
                // set spawns each frame until it catches up: starting at 10.0, a frame at 10.9
                // spawns and sets 10.4, and the next frame spawns again and sets 10.8.
                if (GData.gameMainTotalTime > NextTime)
                {
                    // Two random points per set: X in −0.3..0.1 and Y in 0.5..0.8 for the first, X
                    // in −0.1..0.3 and Y in 0.7..1.0 for the second.
                    float RandomFireX = Random.Range(-0.3f, 0.1f);
                    float RandomFireY = Random.Range(0.5f, 0.8f);
                    float RandomFireX1 = Random.Range(-0.1f, 0.3f);
                    float RandomFireY1 = Random.Range(0.7f, 1.0f);

                    // Each point gets two copies of the same prefab, one six units back and one
                    // three units forward of the camera reference, all attached to the view.
                    GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 706006, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(RandomFireX,RandomFireY,0), true);
                    // Six units back.
                    Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
                    // Attached to the view with mode 1.
                    Script_Functions.objAddChild(Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1);

                    // Second copy at the same first point.
                    GameObject Obj15 = Script_Functions.objCreateObjectRelative(Owner.transform, 706006, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(RandomFireX, RandomFireY, 0), true);
                    // Three units forward.
                    Script_Functions.objTranslateTo(Obj15, Camera.main.gameObject, Vector3.forward * 3.0f);
                    // Attached to the view with mode 1.
                    Script_Functions.objAddChild(Obj15, Owner.m_Owner.NPCObjectView.gameObject, 1);

                    // First copy at the second random point.
                    GameObject Obj25 = Script_Functions.objCreateObjectRelative(Owner.transform, 706006, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(RandomFireX1, RandomFireY1, 0), true);
                    // Six units back.
                    Script_Functions.objTranslateTo(Obj25, Camera.main.gameObject, Vector3.back * 6.0f);
                    // Attached to the view with mode 1.
                    Script_Functions.objAddChild(Obj25, Owner.m_Owner.NPCObjectView.gameObject, 1);

                    // Second copy at the second point.
                    GameObject Obj35 = Script_Functions.objCreateObjectRelative(Owner.transform, 706006, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(RandomFireX1, RandomFireY1, 0), true);
                    // Three units forward.
                    Script_Functions.objTranslateTo(Obj35, Camera.main.gameObject, Vector3.forward * 3.0f);
                    // Attached to the view with mode 1.
                    Script_Functions.objAddChild(Obj35, Owner.m_Owner.NPCObjectView.gameObject, 1);

                    // Schedules the next set 0.4 s after the previous slot.
                    NextTime += 0.4f;
                }

                // One check per frame.
                yield return null;
            }

            // Spawned sets are not ended here; only the helper object is.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///カース用アイコン
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect12(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Holds only an empty object until Break.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Runs until Break.
            while (!Owner.Break)
            {
                // Polls every 0.3 s, so the end lags Break by up to that long.
                yield return new WaitForSeconds(0.3f);
            }
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        ///水系ブーストA
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect13(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);

            // Mirror factor for the X scale.
            float AngleEx = 1.0f;
            // Exactly 90 keeps the factor at 1; any other angle, even 89.9, makes it −1 and
            // mirrors the layers on X.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // Large layer, 1.9 below the view and scaled 3, one unit forward; the small layer is
            // 0.6 below, scaled 1.5 by 1.2, one unit back. Both are attached with mode 3.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 701814, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(-0.05f, -1.9f, 0), false);
            // One unit forward relative to the camera.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.forward * 1.0f);
            // Mirrored on X by the factor.
            Script_Functions.objSetScale(Obj2, new Vector3(AngleEx*3, 3, 3));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj2, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Small layer of the same prefab.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(Owner.transform, 701814, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -0.6f, 0), false);
            // One unit back.
            Script_Functions.objTranslateTo(Obj21, Camera.main.gameObject, Vector3.back * 1.0f);
            // Smaller and mirrored on X.
            Script_Functions.objSetScale(Obj21, new Vector3(AngleEx*1.5f, 1.2f, 1.2f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj21, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // The clone of the large layer becomes a water-shader copy.
            GameObject Obj3 = Script_Functions.CloneObject(Owner.transform, Obj2);
            // Looks for an EffectAttributes on the clone.
            EffectAttributes at = Obj3.GetComponent<EffectAttributes>();
            // DestroyImmediate removes the component at once, so the calls that follow in this
            // frame already see the clone without it.
            if (at != null)
            {
                // Removes the component at once.
                Object.DestroyImmediate(at);
            }
            // Moved forward relative to the camera.
            Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.forward);
            // Scaled 1.1 on every axis.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj3, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Switches the clone to the water shader.
            Script_Functions.objSetShader(Obj3, "FY/Water");
            // Starting _Scale; the shrink after Break runs down from this value.
            float scale = 0.005f;
            // Sets the starting _Scale.
            Obj3.renderer.material.SetFloat("_Scale", scale);

            // Nothing to update while the buff is active.
            while (!Owner.Break)
            {
                // Waits a frame.
                yield return null;
            }

            // The two layers fade over 20 steps; the helper ends at once.
            Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 20, 0);
            // Fades the small layer.
            Script_Functions.objSetMixerFadeOut(Owner, Obj21, 255, 0, 20, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);

            // Start of the shrink.
            float time = GData.gameMainTotalTime;

            // Shrinks the water copy's _Scale.
            while (true)
            {
                // a = 0.005 × (1 − elapsed / 0.333). After 0.1665 s it is 0.0025, and at 0.333 s
                // it reaches 0 and the loop stops.
                float a = scale - (GData.gameMainTotalTime-time) / 0.333f * scale;
                // Writes the value only while it is above 0.
                if (a > 0)
                    Obj3.renderer.material.SetFloat("_Scale", a);
                else
                    break;
                // One step per frame.
                yield return null;
            }
            // The water copy ends once its _Scale is used up.
            Script_Functions.objSetLife(Obj3, 0);
        }

        /// <summary>
        ///水系ブーストB
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect14(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);

            // Mirror factor for the X scale.
            float AngleEx = 1.0f;
            // Exactly 90 gives 1, anything else −1, as in the first water boost.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // The same layout as the first water boost with a different prefab id and no sideways
            // offset on the large layer.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 701807, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(-0f, -1.9f, 0), false);
            // One unit forward.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.forward * 1.0f);
            // Mirrored on X by the factor.
            Script_Functions.objSetScale(Obj2, new Vector3(AngleEx * 3, 3, 3));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj2, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Small layer of the same prefab.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(Owner.transform, 701807, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -0.6f, 0), false);
            // One unit back.
            Script_Functions.objTranslateTo(Obj21, Camera.main.gameObject, Vector3.back * 1.0f);
            // Smaller and mirrored on X.
            Script_Functions.objSetScale(Obj21, new Vector3(AngleEx * 1.5f, 1.2f, 1.2f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj21, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Clone of the large layer, turned into the water copy.
            GameObject Obj3 = Script_Functions.CloneObject(Owner.transform, Obj2);
            // Looks for an EffectAttributes on the clone.
            EffectAttributes at = Obj3.GetComponent<EffectAttributes>();
            // Removed at once so later calls in this frame see the clone without it.
            if (at != null)
            {
                // Removes the component at once.
                Object.DestroyImmediate(at);
            }
            // Moved forward relative to the camera.
            Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.forward);
            // Scaled 1.1.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj3, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Water shader on the clone.
            Script_Functions.objSetShader(Obj3, "FY/Water");
            // Starting _Scale.
            float scale = 0.005f;
            // Sets the starting _Scale.
            Obj3.renderer.material.SetFloat("_Scale", scale);

            // Waits for Break.
            while (!Owner.Break)
            {
                // Waits a frame.
                yield return null;
            }

            // Layers fade over 20 steps.
            Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 20, 0);
            // Fades the small layer.
            Script_Functions.objSetMixerFadeOut(Owner, Obj21, 255, 0, 20, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);

            // Start of the shrink.
            float time = GData.gameMainTotalTime;

            // The _Scale shrink runs over 0.333 s.
            while (true)
            {
                // Linear from 0.005 down to 0 over 0.333 s.
                float a = scale - (GData.gameMainTotalTime - time) / 0.333f * scale;
                // Writes the value while it is above 0.
                if (a > 0)
                    Obj3.renderer.material.SetFloat("_Scale", a);
                else
                    break;
                // One step per frame.
                yield return null;
            }
            // Ends the water copy.
            Script_Functions.objSetLife(Obj3, 0);
        }


        /// <summary>
        ///筋肉系ブーストA
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect15(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The loop fades two layers from the buff's end time.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);
            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }
            
            // The clip is split into frames 0–4 and 5–8, played 0.3 s apart with 0.15 s
            // crossfades, holding on the last frame.
            Script_Functions.objSetAnimation(Owner.m_Owner, "w14at00007", WrapMode.ClampForever);
            // First segment, frames 0–4.
            Script_Functions.objAddClipAnim(Owner.m_Owner, "w14at00007", "w14at00007_1", 0, 4, false);
            // Plays the first segment with a 0.15 s crossfade.
            Script_Functions.objSetAnimation(Owner.m_Owner, "w14at00007_1", WrapMode.ClampForever, 0.15f );

            // 0.3 s on the first segment.
            yield return new WaitForSeconds(0.3f);

            // Second segment, frames 5–8.
            Script_Functions.objAddClipAnim(Owner.m_Owner, "w14at00007", "w14at00007_2", 5, 8, false);
            // Plays the second segment with a 0.15 s crossfade.
            Script_Functions.objSetAnimation(Owner.m_Owner, "w14at00007_2", WrapMode.ClampForever, 0.15f);

            // Two copies of one prefab, 1.2 below the view, plus a second prefab near the middle;
            // all scaled 2.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(Owner.transform, 701325, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0), false);
            // The middle layer.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 701324, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(-0.1f, -0.2f, 0), false);
            // Second copy of the first prefab at the same place.
            GameObject Obj11 = Script_Functions.objCreateObjectRelative(Owner.transform, 701325, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0f, -1.2f, 0), false);
            // Fades in from 0 to 255 over 30 steps after a delay of 10.
            Script_Functions.objSetMixerFade(Owner, Obj1, 0, 255, 30, 10);
            // The middle layer fades in with no delay.
            Script_Functions.objSetMixerFade(Owner, Obj2, 0, 255, 30, 0);
            // The second copy fades in after a delay of 10, like the first.
            Script_Functions.objSetMixerFade(Owner, Obj11, 0, 255, 30, 10);
            // Scaled 2.
            Script_Functions.objSetScale(Obj11, new Vector3(2, 2, 2));
            Script_Functions.objSetScale(Obj1, new Vector3(2, 2, 2));
            Script_Functions.objSetScale(Obj2, new Vector3(2, 2, 2));

            // The two copies are put on opposite sides: five units back and five units forward.
            Script_Functions.objTranslateTo(Obj1, Camera.main.gameObject, Vector3.back * 5.0f);
            // Five units forward.
            Script_Functions.objTranslateTo(Obj11, Camera.main.gameObject, Vector3.forward * 5.0f);
            // The sound plays on the forward copy.
            Script_Functions.objPlaySoundEffect(Obj11, "cg054", 1.0f, false);

            // Runs until Break.
            while (!Owner.Break)
            {
                // The last half second fades the first copy and the middle layer; the forward copy
                // is not faded.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Level is the time left divided by 0.5, times 255.
                    Script_Functions.objSetMixerLevel(Obj1, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                    // The same level for the middle layer.
                    Script_Functions.objSetMixerLevel(Obj2, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // All three layers and the helper end together, and the character returns to looping
            // idle.
            Script_Functions.objSetLife(Obj2, 0);
            // Ends the first copy.
            Script_Functions.objSetLife(Obj1, 0);
            // Ends the forward copy.
            Script_Functions.objSetLife(Obj11, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Back to looping idle.
            Script_Functions.objSetAnimation(Owner.m_Owner, PLAY_ANIME.IDLE, WrapMode.Loop);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///筋肉系ブーストB
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect16(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Only the empty helper object is faded over the last half second.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Mixer level on the helper object.
                    Script_Functions.objSetMixerLevel(Obj, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }


        /// <summary>
        ///命中増強A
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect17(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Same shape as the previous effect: one empty object faded over the buff's last half
            // second.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Mixer level on the helper object.
                    Script_Functions.objSetMixerLevel(Obj, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }
        
        /// <summary>
        ///命中増強Ｂ
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect18(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);

            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // The water-boost layout with a different prefab id; the layers sit five units forward
            // and back instead of one.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 701404, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -1.9f, 0), false);
            // Five units forward.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.forward * 5.0f);
            // Mirrored on X by the factor.
            Script_Functions.objSetScale(Obj2, new Vector3(AngleEx*3, 3, 3));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj2, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Small layer of the same prefab.
            GameObject Obj21 = Script_Functions.objCreateObjectRelative(Owner.transform, 701404, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -0.6f, 0), false);
            // Five units back.
            Script_Functions.objTranslateTo(Obj21, Camera.main.gameObject, Vector3.back * 5.0f);
            // Smaller and mirrored on X.
            Script_Functions.objSetScale(Obj21, new Vector3(AngleEx*1.5f, 1.2f, 1.2f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj21, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Clone of the large layer for the water copy.
            GameObject Obj3 = Script_Functions.CloneObject(Owner.transform, Obj2);
            // Looks for an EffectAttributes on the clone.
            EffectAttributes at = Obj3.GetComponent<EffectAttributes>();
            // Removed at once before the clone is reconfigured.
            if (at != null)
            {
                // Removes the component at once.
                Object.DestroyImmediate(at);
            }
            // Moved forward relative to the camera.
            Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.forward);
            // Scaled 1.1.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj3, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Water shader on the clone.
            Script_Functions.objSetShader(Obj3, "FY/Water");
            // Starting _Scale.
            float scale = 0.005f;
            // Sets the starting _Scale.
            Obj3.renderer.material.SetFloat("_Scale", scale);

            // Waits for Break.
            while (!Owner.Break)
            {
                // Waits a frame.
                yield return null;
            }

            // Layers fade over 20 steps.
            Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 20, 0);
            // Fades the small layer.
            Script_Functions.objSetMixerFadeOut(Owner, Obj21, 255, 0, 20, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);

            // Start of the shrink.
            float time = GData.gameMainTotalTime;

            // Shrinks the water copy's _Scale.
            while (true)
            {
                // Linear from 0.005 to 0 over 0.333 s.
                float a = scale - (GData.gameMainTotalTime - time) / 0.333f * scale;
                // Writes the value while it is above 0.
                if(a>0)
                    Obj3.renderer.material.SetFloat("_Scale", a);
                else
                    break;
                // One step per frame.
                yield return null;
            }
            // Ends the water copy.
            Script_Functions.objSetLife(Obj3, 0);
        }

        /// <summary>
        ///鉄壁A
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect19(EffectShell Owner, Vector3 EffectPosotion)
        {
            // One empty object faded over the buff's last half second.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Mixer level on the helper object.
                    Script_Functions.objSetMixerLevel(Obj, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///鉄壁Ｂ
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect20(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Like the previous effect, but it also restores the display state when it ends.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Mixer level on the helper object.
                    Script_Functions.objSetMixerLevel(Obj, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Shows weapons, hides const equipment and returns to idle with a 0.2 s crossfade;
            // nothing in this method hid them.
            Script_Functions.objSetConstDisplay(Owner.m_Owner, false);
            // Weapons shown.
            Script_Functions.objSetWeaponDisplay(Owner.m_Owner, true);
            // Idle with a 0.2 s crossfade.
            Script_Functions.objSetAnimation(Owner.m_Owner, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f );

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///きらびやかA
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect21(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The buff's end time drives the overlay fade.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx( Owner.m_Owner.NPCObjectView.gameObject );
            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if ( Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // Plays a clamped pose with const equipment shown and weapons hidden for as long as
            // the buff lasts.
            Script_Functions.objSetAnimation(Owner.m_Owner, "w03at00008", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetWeaponDisplay(Owner.m_Owner, false);      // 武器非表示
            // Const equipment shown.
            Script_Functions.objSetConstDisplay(Owner.m_Owner, true);       // const装備表示
            
            // Overlay 1 below the view, scaled 2, five units back.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(Owner.transform, 700709, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -1f, 0), false);
            // Scaled 2.
            Script_Functions.objSetScale(Obj1, new Vector3(2.0f, 2.0f, 2.0f));
            // Five units back.
            Script_Functions.objTranslateTo(Obj1, Camera.main.gameObject, Vector3.back * 5.0f);


            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades the overlay over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Level is the time left divided by 0.5, times 255.
                    Script_Functions.objSetMixerLevel(Obj1, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // After the objects end, idle and the weapon display are put back.
            Script_Functions.objSetLife(Obj1, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);

            // Idle with a 0.2 s crossfade.
            Script_Functions.objSetAnimation(Owner.m_Owner, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Const equipment hidden.
            Script_Functions.objSetConstDisplay(Owner.m_Owner, false);					// const装備非表示
            // Weapons shown again.
            Script_Functions.objSetWeaponDisplay(Owner.m_Owner, true);					// 武器表示
        }

        /// <summary>
        ///きらびやかＢ
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect22(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Same sequence and prefab as the previous effect.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx( Owner.m_Owner.NPCObjectView.gameObject );

            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if ( Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // Pose, weapons hidden, const shown.
            Script_Functions.objSetAnimation(Owner.m_Owner, "w03at00008", WrapMode.ClampForever, 0.15f);
            Script_Functions.objSetWeaponDisplay(Owner.m_Owner, false);      // 武器非表示
            // Const equipment shown.
            Script_Functions.objSetConstDisplay(Owner.m_Owner, true);       // const装備表示

            // Overlay 1 below the view.
            GameObject Obj1 = Script_Functions.objCreateObjectRelative(Owner.transform, 700709, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -1f, 0), false);
            // Scaled 2.
            Script_Functions.objSetScale(Obj1, new Vector3(2.0f, 2.0f, 2.0f));
            // Five units back.
            Script_Functions.objTranslateTo(Obj1, Camera.main.gameObject, Vector3.back * 5.0f);

            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Level is the time left divided by 0.5, times 255.
                    Script_Functions.objSetMixerLevel(Obj1, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Ends the overlay.
            Script_Functions.objSetLife(Obj1, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);

            // Restores idle and the equipment display.
            Script_Functions.objSetAnimation(Owner.m_Owner, PLAY_ANIME.IDLE, WrapMode.Loop, 0.2f);
            // Const equipment hidden.
            Script_Functions.objSetConstDisplay(Owner.m_Owner, false);					// const装備非表示
 		    // Weapons shown again.
 		    Script_Functions.objSetWeaponDisplay(Owner.m_Owner, true);					// 武器表示
        }

        /// <summary>
        ///レンジアップＡ
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect23(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);

            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // Single layer 1.3 below the view, scaled 3.6 and mirrored; it fades in over 10 steps
            // after a delay of 14.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 700803, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(-0.05f, -1.3f, 0), false);
            // Five units back.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.back * 5.0f);
            // Fades in from 0 to 255.
            Script_Functions.objSetMixerFade(Owner, Obj2, 0, 255, 10, 14);
            // Scaled 3.6 and mirrored on X.
            Script_Functions.objSetScale(Obj2, new Vector3(AngleEx*3.6f, 3.6f, 3.6f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj2, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Clone of the layer, turned into the water copy.
            GameObject Obj3 = Script_Functions.CloneObject(Owner.transform, Obj2);
            // Looks for an EffectAttributes on the clone.
            EffectAttributes at = Obj3.GetComponent<EffectAttributes>();
            // Removed at once before reconfiguring.
            if (at != null)
            {
                // Removes the component at once.
                Object.DestroyImmediate(at);
            }
            // Moved forward relative to the camera.
            Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.forward);
            // Scaled 1.1.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj3, Owner.m_Owner.NPCObjectView.gameObject, 3);
            // Water shader on the clone.
            Script_Functions.objSetShader(Obj3, "FY/Water");
            // Starting _Scale.
            float scale = 0.005f;
            // Sets the starting _Scale.
            Obj3.renderer.material.SetFloat("_Scale", scale);

            // Waits for Break.
            while (!Owner.Break)
            {
                // Waits a frame.
                yield return null;
            }
            // The layer fades over 20 steps while the water copy shrinks.
            Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 20, 0);

            // Start of the shrink.
            float time = GData.gameMainTotalTime;

            // Shrinks the water copy's _Scale.
            while (true)
            {
                // Linear from 0.005 to 0 over 0.333 s.
                float a = scale - (GData.gameMainTotalTime-time) / 0.333f * scale;
                // Writes the value while it is above 0.
                if (a > 0)
                    Obj3.renderer.material.SetFloat("_Scale", a);
                else
                    break;
                // One step per frame.
                yield return null;
            }
            // The water copy and the helper end after the shrink.
            Script_Functions.objSetLife(Obj3, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
        }

        /// <summary>
        ///レンジアップＢ
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect24(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);

            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // Layer 2.9 below the view, scaled 2.5 and mirrored; it fades in over 30 steps after a
            // delay of 20.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 701002, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(-0.05f, -2.9f, 0), false);
            // One unit forward.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.forward * 1.0f);
            // Scaled 2.5 and mirrored on X.
            Script_Functions.objSetScale(Obj2, new Vector3(AngleEx*2.5f, 2.5f, 2.5f));
            // Fades in from 0 to 255.
            Script_Functions.objSetMixerFade(Owner, Obj2, 0, 255, 30, 20);
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj2, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // The clone here keeps its own shader; only EffectAttributes is removed.
            GameObject Obj3 = Script_Functions.CloneObject(Owner.transform, Obj2);
            // Looks for an EffectAttributes on the clone.
            EffectAttributes at = Obj3.GetComponent<EffectAttributes>();
            // Removed at once before reconfiguring.
            if (at != null)
            {
                // Removes the component at once.
                Object.DestroyImmediate(at);
            }
            // Moved forward relative to the camera.
            Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.forward);
            // Scaled 1.1.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj3, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Waits for Break.
            while (!Owner.Break)
            {
                // Waits a frame.
                yield return null;
            }
            // The layer fades over 30 steps while the clone ends at once.
            Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 30, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the clone.
            Script_Functions.objSetLife(Obj3, 0);
        }

        /// <summary>
        ///レンジダウンA
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect25(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Reads the facing angle of the view.
            float Angle = Script_Functions.objGetAngleEx(Owner.m_Owner.NPCObjectView.gameObject);

            // Mirror factor.
            float AngleEx = 1.0f;
            // 1 at exactly 90, else −1.
            if (Angle == 90)
            {
                // Stays at 1.
                AngleEx *= 1.0f;
            }
            else
            {
                // Becomes −1.
                AngleEx *= -1.0f;
            }

            // Layer 1.5 below the view, scaled 2.5 and mirrored, one unit back.
            GameObject Obj2 = Script_Functions.objCreateObjectRelative(Owner.transform, 701005, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(0, -1.5f, 0), false);
            // One unit back.
            Script_Functions.objTranslateTo(Obj2, Camera.main.gameObject, Vector3.back * 1.0f);
            // Scaled 2.5 and mirrored on X.
            Script_Functions.objSetScale(Obj2, new Vector3(AngleEx*2.5f, 2.5f, 2.5f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj2, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // The clone is moved back rather than forward, and its shader is not changed.
            GameObject Obj3 = Script_Functions.CloneObject(Owner.transform, Obj2);
            // Looks for an EffectAttributes on the clone.
            EffectAttributes at = Obj3.GetComponent<EffectAttributes>();
            // Removed at once before reconfiguring.
            if (at != null)
            {
                // Removes the component at once.
                Object.DestroyImmediate(at);
            }
            // Moved back relative to the camera.
            Script_Functions.objTranslateTo(Obj3, Camera.main.gameObject, Vector3.back);
            // Scaled 1.1.
            Script_Functions.objSetScale(Obj3, new Vector3(1.1f, 1.1f, 1.1f));
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj3, Owner.m_Owner.NPCObjectView.gameObject, 3);

            // Waits for Break.
            while (!Owner.Break)
            {
                // Waits a frame.
                yield return null;
            }
            // The layer fades over 20 steps; the clone ends at once.
            Script_Functions.objSetMixerFadeOut(Owner, Obj2, 255, 0, 20, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the clone.
            Script_Functions.objSetLife(Obj3, 0);
        }

        /// <summary>
        ///毒煙幕
        /// </summary>
        protected System.Collections.IEnumerator BuffEffect26(EffectShell Owner, Vector3 EffectPosotion)
        {
            // The buff's end time drives the smoke fade.
            Solleren.Characters.NPCCharacter.Buff buff = (Owner.m_Magicdata == null) ? null : Owner.m_Owner.GetBuff(Owner.m_Magicdata.uHighPower);

            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject( Owner.transform );
            // Smoke object, attached to the view with mode 1 and then placed 0.7 right of and 0.5
            // below the head.
            GameObject Obj5 = Script_Functions.objCreateObjectRelative(Owner.transform, 709000, Owner.m_Owner.NPCObjectView.gameObject, new Vector3(-2, -2.5f, 0), true);
            // Six units back.
            Script_Functions.objTranslateTo(Obj5, Camera.main.gameObject, Vector3.back * 6.0f);
            // Attached with mode 1.
            Script_Functions.objAddChild(Obj5, Owner.m_Owner.NPCObjectView.gameObject, 1);
            // Places the smoke relative to the head.
            Obj5.transform.position = Script_Functions.objGetHeadPosition( Owner.m_Owner ) + new Vector3(0.7f, -0.5f, 0);

            // Runs until Break.
            while (!Owner.Break)
            {
                // Fades over the final half second.
                if (GData.gameMainTotalTime > buff.time - 0.5f)
                {
                    // Level is the time left divided by 0.5, times 255.
                    Script_Functions.objSetMixerLevel(Obj5, (buff.time - GData.gameMainTotalTime) / 0.5f * 255);
                }
                // One update per frame.
                yield return null;
            }

            // Ends the smoke object.
            Script_Functions.objSetLife(Obj5, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
        }


		/////------ ここから下はイベント用.

        /// <summary>
        ///クリア画面演出
        /// </summary>
        protected System.Collections.IEnumerator EventEffect1(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Waits until the owner has finished loading before anything is shown.
            while (!Owner.m_Owner.IsLoadEnd())
                yield return null;
            // Screen objects sit 100 units down relative to the main camera.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(Owner.transform, 780001, Camera.main.gameObject, new Vector3(0, -100f, 0), false);
            // Sound for the first object.
            Script_Functions.objPlaySoundEffect(Obj4, "cg067", 1, false);
            // 0.5 s before the second object.
            yield return new WaitForSeconds(0.5f);
            // Second object, with its own sound.
            GameObject Obj14 = Script_Functions.objCreateObjectRelative(Owner.transform, 780000, Camera.main.gameObject, new Vector3(0, -100f, 0), false);
            // Sound for the second object.
            Script_Functions.objPlaySoundEffect(Obj14, "cg069", 1, false);
            // Holder made with id 0, further out by 110 on Z; the object below is created under it
            // and attached with mode 3.
            GameObject Empty = Script_Functions.objCreateObjectRelative(Owner.transform, 0, Camera.main.gameObject, new Vector3(0, -100f, 110f), false);
            // Created at the holder's position.
            GameObject Obj24 = Script_Functions.objCreateObject(Empty.transform, 780002, Empty.transform.position);
            // Attached to the holder with mode 3.
            Script_Functions.objAddChild(Obj24, Empty, 3);

            // The holder turns 180° about the up axis and grows from scale 10 to 14 over 200
            // steps.
            Script_Functions.objSetRotation(Empty, Vector3.up, 180, false);
            // Holder fades in over 30 steps.
            Script_Functions.objSetMixerFade(Owner, Empty, 0, 255, 30, 0);
            // The child fades in the same way.
            Script_Functions.objSetMixerFade(Owner, Obj24, 0, 255, 30, 0);
            // Scale grows from 10 to 14.
            Script_Functions.objSetScaleFade(Owner, Empty, new Vector3(10, 10, 10), new Vector3(14, 14, 14), 200, 0);
            // Both fade out over 30 steps after a delay of 80.
            Script_Functions.objSetMixerFadeOut(Owner, Obj24, 255, 0, 30, 80);
            // The holder fades out the same way.
            Script_Functions.objSetMixerFadeOut(Owner, Empty, 255, 0, 30, 80);

            // All objects end together after 5.5 s.
            yield return new WaitForSeconds(5.5f);
            // Ends the first object.
            Script_Functions.objSetLife(Obj4, 0);
            // Ends the second object.
            Script_Functions.objSetLife(Obj14, 0);
            // Ends the holder.
            Script_Functions.objSetLife(Empty, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;

        }

        /// <summary>
        ///ミス画面演出
        /// </summary>
        protected System.Collections.IEnumerator EventEffect2(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Waits for the owner to finish loading.
            while (!Owner.m_Owner.IsLoadEnd())
                yield return null;
            // Only one front object here, 100 units down relative to the camera.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(Owner.transform, 780003, Camera.main.gameObject, new Vector3(0, -100f, 0), false);
            // Sound for the front object.
            Script_Functions.objPlaySoundEffect(Obj4, "cg067", 1, false);
            // 0.5 s before the holder appears.
            yield return new WaitForSeconds(0.5f);
            // Holder with id 0, as in the clear screen.
            GameObject Empty = Script_Functions.objCreateObjectRelative(Owner.transform, 0, Camera.main.gameObject, new Vector3(0, -100f, 110f), false);
            // Created at the holder's position.
            GameObject Obj24 = Script_Functions.objCreateObject(Empty.transform, 780002, Empty.transform.position);
            // Attached to the holder with mode 3.
            Script_Functions.objAddChild(Obj24, Empty, 3);
            // The sound plays on the child of the holder.
            Script_Functions.objPlaySoundEffect(Obj24, "cg070", 1, false);
            // Turned 180° about the up axis.
            Script_Functions.objSetRotation(Empty, Vector3.up, 180, false);
            // Holder fades in over 30 steps.
            Script_Functions.objSetMixerFade(Owner, Empty, 0, 255, 30, 0);
            // The child fades in the same way.
            Script_Functions.objSetMixerFade(Owner, Obj24, 0, 255, 30, 0);
            // Scale grows from 10 to 14.
            Script_Functions.objSetScaleFade(Owner, Empty, new Vector3(10, 10, 10), new Vector3(14, 14, 14), 200, 0);
            // Fades out over 30 steps after 80.
            Script_Functions.objSetMixerFadeOut(Owner, Obj24, 255, 0, 30, 80);
            // The holder fades out the same way.
            Script_Functions.objSetMixerFadeOut(Owner, Empty, 255, 0, 30, 80);

			// Ends everything after 5.5 s.
			yield return new WaitForSeconds(5.5f);
			// Ends the front object.
			Script_Functions.objSetLife(Obj4, 0);
            // Ends the holder.
            Script_Functions.objSetLife(Empty, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///クリア背景演出 アイコン付き
        /// </summary>
        protected System.Collections.IEnumerator EventEffect3(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Two holders with negative X scale, mirroring their children on X; the second is also
            // negative on Z. Both are made before the load wait.
            GameObject Empty1 = Script_Functions.objCreateObjectRelative(Owner.transform, 0, Camera.main.gameObject, new Vector3(0, -100f, -50f), false);
            // Scale (−10, 10, 10).
            Script_Functions.objSetScale(Empty1, new Vector3(-10, 10, 10));
            // Second holder at the camera-relative spot.
            GameObject Empty2 = Script_Functions.objCreateObjectRelative(Owner.transform, 0, Camera.main.gameObject, new Vector3(0, -100f, 0), false);
            // Scale (−10, 10, −10).
            Script_Functions.objSetScale(Empty2, new Vector3(-10, 10, -10));

            // Waits for the owner to finish loading.
            while (!Owner.m_Owner.IsLoadEnd())
                yield return null;
            // Two objects under the second holder and one under the first, at the holders'
            // positions.
            GameObject Obj4 = Script_Functions.objCreateObject(Empty2.transform, 780006, Empty2.transform.position);
            // Sets the animation speed of that object to 240.
            Script_Functions.objSetAnimaSpeed(Obj4,240);
            // Sound for this object.
            Script_Functions.objPlaySoundEffect(Obj4, "cg067", 1, false);
            // Second object under the second holder.
            GameObject Obj5 = Script_Functions.objCreateObject(Empty2.transform, 780007, Empty2.transform.position);
            
            // Object under the first holder.
            GameObject Obj6 = Script_Functions.objCreateObject(Empty1.transform, 780008, Empty1.transform.position);

            // 0.5 s before the holder sequence.
            yield return new WaitForSeconds(0.5f);
            // Holder with id 0.
            GameObject Empty = Script_Functions.objCreateObjectRelative(Owner.transform, 0, Camera.main.gameObject, new Vector3(0, -100f, 110f), false);
            // Created at the holder's position.
            GameObject Obj24 = Script_Functions.objCreateObject(Empty.transform, 780002, Empty.transform.position);
            // Attached with mode 3.
            Script_Functions.objAddChild(Obj24, Empty, 3);
			// Sound on the child.
			Script_Functions.objPlaySoundEffect(Obj24, "cg068", 1, false);
            // Turned 180° about the up axis.
            Script_Functions.objSetRotation(Empty, Vector3.up, 180, false);
            // Holder fades in.
            Script_Functions.objSetMixerFade(Owner, Empty, 0, 255, 30, 0);
            // The child fades in.
            Script_Functions.objSetMixerFade(Owner, Obj24, 0, 255, 30, 0);
            // Scale grows from 10 to 14.
            Script_Functions.objSetScaleFade(Owner, Empty, new Vector3(10, 10, 10), new Vector3(14, 14, 14), 200, 0);
            // Fades out over 30 steps after 80.
            Script_Functions.objSetMixerFadeOut(Owner, Obj24, 255, 0, 30, 80);
            // The holder fades out the same way.
            Script_Functions.objSetMixerFadeOut(Owner, Empty, 255, 0, 30, 80);

            // Ends everything after 5.5 s.
            yield return new WaitForSeconds(5.5f);
            // Ends the first object.
            Script_Functions.objSetLife(Obj4, 0);
            // Ends the second object.
            Script_Functions.objSetLife(Obj5, 0);
            // Ends the third object.
            Script_Functions.objSetLife(Obj6, 0);
            // Ends the holder.
            Script_Functions.objSetLife(Empty, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///クリア背景演出
        /// </summary>
        protected System.Collections.IEnumerator EventEffect4(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // Waits for the owner to finish loading.
            while (!Owner.m_Owner.IsLoadEnd())
                yield return null;

            // Banner 20 units down relative to the camera.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(Owner.transform, 80025, Camera.main.gameObject, new Vector3(0, -20, 0), false);
            // The banner needs at least two SpriteText children; passing true also finds inactive
            // ones.
            SpriteText[] list = Obj4.GetComponentsInChildren<SpriteText>(true);

            // The field task supplies the stage name and clear requirement.
            var fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            // Without a field task or stage data the texts keep their prefab contents.
            if (fieldTask != null && fieldTask.m_StageData != null)
            {
                // The first text gets the stage name.
                list[0].Text = fieldTask.m_StageData.pName;
                // The second text gets the clear requirement.
                list[1].Text = fieldTask.m_StageData.pClearRequirement;
            }
            // Fades in over 30 steps, then out over 40 after a delay of 100; the banner ends after
            // 3.5 s.
            Script_Functions.objSetMixerFade(Owner, Obj4, 0, 255, 30, 0);
            // Fade out.
            Script_Functions.objSetMixerFadeOut(Owner, Obj4, 255, 0, 40, 100);
            // 3.5 s on screen.
            yield return new WaitForSeconds(3.5f);
            // Ends the banner.
            Script_Functions.objSetLife(Obj4, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///クリア背景演出
        /// </summary>
        protected System.Collections.IEnumerator EventEffect5(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            //読み込みはじめに座標がずれる処理
            yield return new WaitForSeconds(2);

            // After the fixed two-second wait, also waits for loading to end.
            while (!Owner.m_Owner.IsLoadEnd())
                yield return null;

            // Banner 85 units down relative to the camera.
            GameObject Obj4 = Script_Functions.objCreateObjectRelative(Owner.transform, 80025, Camera.main.gameObject, new Vector3(0, -85, 0), false);
            // Needs at least two SpriteText children, inactive ones included.
            SpriteText[] list = Obj4.GetComponentsInChildren<SpriteText>(true);
            // The field task supplies the stage name and clear requirement.
            var fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            // Stage name and clear requirement when both sources exist.
            if (fieldTask != null && fieldTask.m_StageData != null)
            {
                // The first text gets the stage name.
                list[0].Text = fieldTask.m_StageData.pName;
                // The second text gets the clear requirement.
                list[1].Text = fieldTask.m_StageData.pClearRequirement;
            }
            else if (fieldTask == null)
            {
                // Otherwise the first text shows which source was null.
                list[0].Text = "field == null";
            }
            else if (fieldTask.m_StageData == null)
            {
                // Stage data is missing while the field task exists.
                list[0].Text = "field.m_StageData == null";
            }
            // Fades in over 30 steps.
            Script_Functions.objSetMixerFade(Owner, Obj4, 0, 255, 30, 0);
            // Fades out over 40 after a delay of 100.
            Script_Functions.objSetMixerFadeOut(Owner, Obj4, 255, 0, 40, 100);
            // 3.5 s on screen.
            yield return new WaitForSeconds(3.5f);
            // Ends the banner.
            Script_Functions.objSetLife(Obj4, 0);
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 中央
        /// </summary>
        protected System.Collections.IEnumerator SystemMessageEffect(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Message 60 units up relative to the camera.
            GameObject Obj = Script_Functions.objCreateObjectRelative(Owner.transform, 80027, Camera.main.gameObject, new Vector3(0, 60, 0), false);
            // GetComponentInChildren without an argument only finds active components.
            SpriteText ObjString = Obj.GetComponentInChildren<SpriteText>();
            // Shows the text of the shell's display value.
            ObjString.text = Owner.m_DisplayValue;
            // Fades in over 30 steps.
            Script_Functions.objSetMixerFade(Owner, Obj, 0, 255, 30, 0);
            // Plays a sound with the message.
            Script_Functions.objPlaySoundEffect(Obj, "hit019", 1, false);
            // Fades out over 60 steps after a delay of 90; ends after 3 s.
            Script_Functions.objSetMixerFadeOut(Owner, Obj, 255, 0, 60, 90);
            // 3 s on screen.
            yield return new WaitForSeconds(3.0f);
            // Ends the message object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 画面中央
        /// </summary>
        protected System.Collections.IEnumerator SystemMessageEffect2(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Same as the other system message but at the camera-relative origin rather than 60
            // up.
            GameObject Obj = Script_Functions.objCreateObjectRelative(Owner.transform, 80027, Camera.main.gameObject, new Vector3(0, 0, 0), false);
            // The first active SpriteText child.
            SpriteText ObjString = Obj.GetComponentInChildren<SpriteText>();
            // Shows the text of the shell's display value.
            ObjString.text = Owner.m_DisplayValue;
            // Fades in over 30 steps.
            Script_Functions.objSetMixerFade(Owner, Obj, 0, 255, 30, 0);
            // Plays a sound with the message.
            Script_Functions.objPlaySoundEffect(Obj, "hit019", 1, false);
            // Fades out over 60 steps after 90.
            Script_Functions.objSetMixerFadeOut(Owner, Obj, 255, 0, 60, 90);
            // 3 s on screen.
            yield return new WaitForSeconds(3.0f);
            // Ends the message object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 眩しい白エフェクト
        /// </summary>
        protected System.Collections.IEnumerator EventEffect6(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Spawns the object under the shell at Z −50.
            Script_Functions.objCreateObject(Owner.transform, 80028, new Vector3(0, 0, -50));
            // Setting a component's name renames its GameObject, so the shell itself becomes
            // "80028"; EventEffect7 finds it by that name.
            Owner.name = "80028";

            // Ends at once; the object stays until something ends it.
            yield break;
        }

        /// <summary>
        ///システム演出 眩しい白エフェクト 削除
        /// </summary>
        protected System.Collections.IEnumerator EventEffect7(EffectShell Owner, Vector3 EffectPosotion)
        {
            // GameObject.Find returns only an active object with this exact name, the first one
            // found if several exist.
            GameObject Obj = GameObject.Find("80028");
            // Nothing to remove when no active object has that name.
            if (Obj == null)
                yield break;
            // Ends the object that was found.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 任務コンプリートエフェクト
        /// </summary>
        protected System.Collections.IEnumerator EventEffect8(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Waits until the owner's view exists.
            while (Owner.m_Owner.NPCObjectView == null)
            {
                // Polls once per frame.
                yield return new WaitForEndOfFrame();  // AVATARが作成されるまで待つ
            }

            // A named parent placed 1.7 above the view and attached with mode 1.
            GameObject objParent = Script_Functions.objCreateEmptyObject(Owner.transform);
            // Names the parent.
            objParent.transform.name = "Mission Complete!!";

            // 1.7 above the view.
            objParent.transform.position = Owner.m_Owner.NPCObjectView.transform.position + new Vector3(0, 1.7f, 0);
            // Attached to the view with mode 1.
            Script_Functions.objAddChild(objParent, Owner.m_Owner.NPCObjectView.gameObject, 1);

            // Created relative to the camera, then moved to zero local position, so it sits on the
            // parent.
            GameObject ObjRedCircle = Script_Functions.objCreateObjectRelative(objParent.transform, 706011, Camera.main.gameObject, new Vector3(0, -100f, 0), false);
            // Zero local position.
            ObjRedCircle.transform.localPosition = new Vector3(0, 0, 0);

            // The parent gets unit scale and identity rotation.
            objParent.transform.localScale = new Vector3(1f, 1f, 1f);
            // Identity rotation.
            objParent.transform.rotation = new Quaternion(0f, 0f, 0f, 1f);

            // Five units back relative to the camera.
            Script_Functions.objTranslateTo(ObjRedCircle, Camera.main.gameObject, Vector3.back * 5.0f);

            // Placed 0.1 right of the parent and scaled 2, then attached to the view.
            GameObject ObjExplosion = Script_Functions.objCreateObject(Owner.transform, 706010, Vector3.zero);
            // 0.1 to the right of the parent.
            ObjExplosion.transform.position = objParent.transform.position + new Vector3(0.1f, 0, 0);
            // Scaled 2.
            ObjExplosion.transform.localScale = new Vector3(2, 2, 2);
            // Five units back.
            Script_Functions.objTranslateTo(ObjExplosion, Camera.main.gameObject, Vector3.back * 5.0f);
            // Attached to the view with mode 1.
            Script_Functions.objAddChild(ObjExplosion, Owner.m_Owner.NPCObjectView.gameObject, 1);

            // Circle fades in over 120 steps; circle and parent fade out over 120 after 180.
            Script_Functions.objSetMixerFade(Owner, ObjRedCircle.gameObject, 0, 255, 120, 0);
            // The parent fades out.
            Script_Functions.objSetMixerFadeOut(Owner, objParent.gameObject, 255, 0, 120, 180);
            // The circle fades out.
            Script_Functions.objSetMixerFadeOut(Owner, ObjRedCircle.gameObject, 255, 0, 120, 180);
            // Ends at once; the fades finish the objects.
            yield break;
        }

        /// <summary>
        ///システム演出 フロートステータス 募集ボタン1
        /// </summary>
        protected System.Collections.IEnumerator EventEffectBeginner1(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // The field task gives access to the status button and window.
            Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            // The original scale is kept so it can be put back.
            Vector3 originSize = fieldTask.m_StatusObject.m_SelfStatus.m_QuestRecommendBtn.transform.localScale;
            // Grows or shrinks by 0.05 on every axis each frame.
            Vector3 sizeAmount = new Vector3(0.05F, 0.05F, 0.05F);
            // Direction of the next scale step.
            bool bPositive = true;

            // Pulses until the recommend window is active.
            while (!fieldTask.m_StatusObject.m_QuestRecommendWnd.gameObject.activeInHierarchy)
            {
                // From 1.0 it takes 20 frames to reach 2.0, then the direction flips and it
                // shrinks back, about 40 frames per cycle.
                fieldTask.m_StatusObject.m_SelfStatus.m_QuestRecommendBtn.transform.localScale += (bPositive ? sizeAmount : -sizeAmount);
                // 上限・下限を超えた
                if (fieldTask.m_StatusObject.m_SelfStatus.m_QuestRecommendBtn.transform.localScale.x >= 2.0F ||
                    fieldTask.m_StatusObject.m_SelfStatus.m_QuestRecommendBtn.transform.localScale.x <= 1.0F)
                {
                    // Reverses the scale direction.
                    bPositive = !bPositive;
                }
                // One step per frame.
                yield return null;      // コルーチン管理の都合で更新処理を待つ
            }

            // Restores the original scale.
            fieldTask.m_StatusObject.m_SelfStatus.m_QuestRecommendBtn.transform.localScale = originSize;
            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        /// Looks up the event by id; without an entry nothing is sent. Otherwise it posts
        /// RequestPlayNextEvent with the first entry of nTarget, cast to uint, as the next event
        /// id.
        /// </summary>
        private void SendNextEventProtocol( uint evtID )
        {
            // Event data lookup.
            Oblefen.GameData._EVENTDATA_ eventData = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._EVENTDATA_>.GetData( evtID );

            // Unknown id: no request.
            if (eventData == null)
            {
                // Returns without sending.
                return;
            }

            // Posts the request for the next event.
            Solleren.NetworkTasks.NetworkTask.PostPacket(
                new Solleren.Network.Protocols.GameClient.GameServer.RequestPlayNextEvent()
                {
                    nextEventID = (uint)eventData.nTarget[0]
                }
                );
        }

        /// <summary>
        ///システム演出 フロートステータスチュートリアル 表情
        /// </summary>
        protected System.Collections.IEnumerator EventEffectBeginner2(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // The field task owns the tutorial object.
            Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

            // Below level 7 the tutorial shows three pages; otherwise page type 2 with nine ids,
            // the last being 0, and an extra true flag.
            if (GData.PlayerParams.Level < 7)
            {
                // Pages for levels below 7.
                fieldTask.m_StatusObject.m_Beginner.NewTutorial( (int)Solleren.FieldTasks.FieldTask.TutorialData.TUTORIAL.data, new uint[] { 1020, 1021, 1022 });
            }
            else if(GData.PlayerParams.Level >= 7)
            {
                // Pages for level 7 and up.
                fieldTask.m_StatusObject.m_Beginner.NewTutorial(2, new uint[] { 1025, 1026, 1027, 1028, 1029, 1030, 1031, 1032, 0 }, true);
            }

            // Waits until the tutorial reports it has finished.
            while (!fieldTask.m_StatusObject.m_Beginner.m_bEffectFin)
            {
                // Waits a frame.
                yield return null;
            }

            // uint.Parse throws on a display value that is not an unsigned number, so the request
            // is not sent.
            SendNextEventProtocol( uint.Parse( Owner.m_DisplayValue ) );

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 フロートステータスチュートリアル 装備ランク
        /// </summary>
        protected System.Collections.IEnumerator EventEffectBeginner3(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // The field task owns the tutorial object.
            Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

			// Page ids for the item info tutorial.
			uint[] uItemParam = { 1013, 1014 };
            // Starts the item info tutorial.
            fieldTask.m_StatusObject.m_Beginner.NewTutorial( (int)Solleren.FieldTasks.FieldTask.TutorialData.TUTORIAL.item_info, uItemParam );

            // Waits until the tutorial reports it has finished.
            while (!fieldTask.m_StatusObject.m_Beginner.m_bEffectFin)
            {
                // Waits a frame.
                yield return null;
            }

            // Parses the display value as the event id and requests the next event.
            SendNextEventProtocol( uint.Parse( Owner.m_DisplayValue ) );

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 フロートステータスチュートリアル ステータス
        /// </summary>
        protected System.Collections.IEnumerator EventEffectBeginner4(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // The field task owns the tutorial object.
            Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

            // The status tutorial takes no page list.
            fieldTask.m_StatusObject.m_Beginner.NewTutorial( (int)Solleren.FieldTasks.FieldTask.TutorialData.TUTORIAL.status );

            // Waits until the tutorial reports it has finished.
            while (!fieldTask.m_StatusObject.m_Beginner.m_bEffectFin)
            {
                // Waits a frame.
                yield return null;
            }

            // Parses the display value and requests the next event.
            SendNextEventProtocol( uint.Parse( Owner.m_DisplayValue ) );

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }

        /// <summary>
        ///システム演出 フロートステータスチュートリアル おわり
        /// </summary>
        protected System.Collections.IEnumerator EventEffectBeginner5(EffectShell Owner, Vector3 EffectPosotion)
        {
            // Helper object.
            GameObject Obj = Script_Functions.objCreateEmptyObject(Owner.transform);

            // The field task owns the tutorial object.
            Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

            // Starts the closing tutorial.
            fieldTask.m_StatusObject.m_Beginner.NewTutorial( (int)Solleren.FieldTasks.FieldTask.TutorialData.TUTORIAL.finish );

            // Waits until the tutorial reports it has finished.
            while (!fieldTask.m_StatusObject.m_Beginner.m_bEffectFin)
            {
                // Waits a frame.
                yield return null;
            }

            // Parses the display value and requests the next event.
            SendNextEventProtocol( uint.Parse( Owner.m_DisplayValue ) );

            // Ends the helper object.
            Script_Functions.objSetLife(Obj, 0);
            // Ends the coroutine.
            yield break;
        }
    }
}
