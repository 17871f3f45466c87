/*
 * Drives one field character, built as an NPC, PET or AVATAR type, from spawn data through model
 * loading, animation, timed buffs and interpolated movement. A StartCreate method stores position,
 * rotation, flags, equipment and buffs, then LoadStart installs UpDatePreLoding as the model
 * update handler. That handler builds the model for the type and passes it to
 * PrefabResourceLoadEnd, which wires the controller and view, marks loading END, and replays the
 * stored animation and buff effects. Until IsLoadEnd is true, Position and Rotation hold the pose
 * and most calls that touch the controller, view or clips return early. Each frame,
 * UpDateBehaviour sums the movementmethod delegate chain into one controller move.
 */
namespace Solleren.Characters
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Oblefen.GameData;
    using Solleren.FieldTasks;
    using Solleren.Tasks.Base;
    using Solleren.Network.Protocols;
    using Solleren.Network.Protocols.GameClient;
    using GameServer = Solleren.Network.Protocols.GameClient.GameServer;
    using Solleren.Network.Protocols.Structure;
    using Oblefen.Defines;
    using global::Effect.Function;

    public class NPCCharacter : CharacterModel
    {
        #region public value
        private const float minSpeed = 0.1f;
        private const uint Field_Y = 0;

        /// <summary>
        /// Set in InitializeView to the NPCObjectView added to the loaded prefab; SetCurrentTo
        /// checks, configures and plays clips through its animation component.
        /// </summary>
        public NPCObjectView NPCObjectView { get; set; }

        /// <summary>
        /// Chooses how UpDatePreLoding and BuffRule_Transform build the model: AVATAR from sex, job
        /// and equipment, any other type from GetCurrentPrefebID and GetCurrentShadow.
        /// </summary>
        public NPC_TYPE type;
        /// <summary>
        /// Clip names indexed by PLAY_ANIME. UpDatePreLoding reallocates it with 31 slots on every
        /// load, and an empty entry makes SetCurrentTo skip that animation.
        /// </summary>
        public string[] playAnimeList;

        /// <summary>
        /// Root of the loaded model. PrefabResourceLoadEnd destroys the previous root before
        /// storing a new one, and UpDateBehaviour destroys it on deletion.
        /// </summary>
        public GameObject prefabobject;
        /// <summary>
        /// This and m_EmotChat are destroyed and cleared when the DEAD animation starts in
        /// SetCurrentTo, and destroyed again on deletion.
        /// </summary>
        public GameObject m_AttachWnd;
        public GameObject m_EmotChat;

        public int nCurrentPoint;

        public float walkSpeed = 1.6f;
        public float padSize = 2f;

        public float runSpeed = 2.4f;

        public float walkAnimeSpeed = 1f;
        public float runAnimeSpeed = 1f;
        public float fallingSpeed = 1f;

        public float padReactionSpeed = 30f;

        public float smoothSpeed = 40f;
        public float smoothDirection = 50f;

        /// <summary>
        /// Result of the last controller Move in ContorolUpDate; NonContorolUpDate never updates
        /// it.
        /// </summary>
        public bool grounded { get; private set; }
        private CharacterShadowComponent Shadows;
        private Vector3 GroundTouchPos;

        public GameObject shadowobject;
        public SimplifyCamera m_SimpCam;

        public DelegateNPCUpDate npcupdatemethod;

        /// <summary>
        /// Invoked with this character at the end of PrefabResourceLoadEnd, after the animation is
        /// replayed and buff effects are re-created.
        /// </summary>
        public DelegateNPCLoadEnd loadend;

        public bool IsControl { get; set; }

        /// <summary>
        /// Multicast chain of per-frame displacement sources. InitializeContoroller sets it to
        /// MoveMethod_Non plus MoveMethod_AutoMove, and StopMove cuts it back to MoveMethod_Non
        /// alone.
        /// </summary>
        public Delegate_MovementUpData movementmethod;

        /// <summary>
        /// InitBuffFunc fills the buff dispatch table here, so AddBuffData and CreateBuffEffect can
        /// run before any model is loaded.
        /// </summary>
        public NPCCharacter(uint id, DelegateNPCLoadEnd LoadEndCallBack)
        {
            Id = id;
            loadend = LoadEndCallBack;
            InitBuffFunc();
        }

        public bool IsAutoMove()
        {
            return AutoMove;
        }

        private bool AutoMove = false;

        /// <summary>
        /// Seconds until the auto-move start time on the game clock; positive only while the start
        /// lies ahead, zero or negative once it has begun.
        /// </summary>
        public float GetAutoMoveDelay()
        {
            return AutoMove_StartTime - GData.gameMainTotalTime;
        }

        public float GetAutoMoveEndTime()
        {
            return AutoMove_EndTime;
        }

        /// <summary>
        /// Absolute game-clock times in seconds that bound the current auto-move; SetMovement sets
        /// them and StopAutoMove resets both to 0.
        /// </summary>
        public float AutoMove_EndTime = 0;
        public float AutoMove_StartTime = 0;

        /// <summary>
        /// Endpoints of the auto-move path; MoveMethod_AutoMove interpolates between them, so only
        /// x and z matter once the chase vector drops y.
        /// </summary>
        public Vector3 AutoMove_Start = Vector3.zero;
        public Vector3 AutoMove_End = Vector3.zero;

        /// <summary>
        /// Acceleration along the auto-move path. SetMovement resets it to 0, which means linear
        /// interpolation; any other value switches MoveMethod_AutoMove to its accelerated distance
        /// formula.
        /// </summary>
        private float m_fAcc = 0f;
        public float Acc
        {
            get { return m_fAcc; }
            set { m_fAcc = value; }
        }

        public float m_fStunHurt = 0f;

        public bool ForceTouchGround = true;

        /// <summary>
        /// Selects ContorolUpDate, which pins the controller while loading and records grounded, or
        /// NonContorolUpDate in UpDateBehaviour.
        /// </summary>
        public bool UseUnityContoroller = true;

        /// <summary>
        /// Monster table entry. GetCurrentPrefebID prefers it over the pet data, and
        /// BuffRule_Transform replaces it with the transform monster for types other than NPC.
        /// </summary>
        private _MONSTERDATA_ m_MonsterData = null;
        public _MONSTERDATA_ MonsterData { get { return m_MonsterData; } }
        private _JOBDATA_ m_JobData = null;
        public _JOBDATA_ JobData { get { return m_JobData; } set { m_JobData = value; } }
        public byte m_cSex = 0;

        public bool m_bEnemy = false;

        private _PETDATA_ m_PetData = null;
        public _PETDATA_ PetData { get { return m_PetData; } set { m_PetData = value; } }

        public EquipmentInfomation equips = null;

        /// <summary>
        /// Starts at PRELOADING and LoadStart resets it to that value. PrefabResourceLoadEnd sets
        /// END or ERROR, and UpDatePreLoding sets ERROR when the field task is missing.
        /// </summary>
        public LOADING_STATE LoadStatus = LOADING_STATE.PRELOADING;

        public global::Effect.Data.SCRIPT_DATA m_CurrentScriptData = null;
        public MonoBehaviour m_CurrentScheduledEffect = null;
        public List<MonoBehaviour> m_ScheduledEffects = new List<MonoBehaviour>();

        public bool m_bHidePlayer = false;
        /// <summary>
        /// PLAY_ANIME index of the animation to show. The spawn methods set it before loading,
        /// ReplayAnim replays it after loading, and SetCurrentTo overwrites it on every play it
        /// reaches.
        /// </summary>
        public int m_nAnim = 1;

        /// <summary>
        /// Active buffs keyed by the magic's uHighPower, so a second magic with the same key
        /// replaces the first. PrefabResourceLoadEnd re-creates effects in ascending key order.
        /// </summary>
        public SortedDictionary<uint, Buff> m_BuffDict = new SortedDictionary<uint,Buff>();

        /// <summary>
        /// time holds the absolute game-clock end in seconds, or 0 once removed; total_time holds
        /// the granted duration; effect holds the spawned BuffEffect script or null.
        /// </summary>
        public class Buff
        {
            public _MAGICDATA_ magicdata = null;
            public EffectShell effect = null;
            public float time = 0;
            public float total_time = 0;
        }

        /// <summary>
        /// Monster prefab wins over pet prefab; avatars, which have neither, get 0.
        /// </summary>
        public uint GetCurrentPrefebID()
        {
            if (MonsterData != null)
                return MonsterData.uPrefeb;
            if (PetData != null)
                return PetData.uPrefeb;

            return 0;
        }

        /// <summary>
        /// Same precedence as GetCurrentPrefebID, falling back to a shadow size of 0.5.
        /// </summary>
        public float GetCurrentShadow()
        {
            if (MonsterData != null)
                return MonsterData.fShadow;
            if (PetData != null)
                return PetData.fShadow;

            return 0.5f;
        }
        #endregion
        #region Buff
        public Buff GetBuff( uint highpower)
        {
            Buff buffdata;
            if (m_BuffDict.TryGetValue(highpower, out buffdata) == true)
            {
                return buffdata;
            }
            return null;
        }

        /// <summary>
        /// Inserts, refreshes or removes the buff for the magic's uHighPower and returns the entry
        /// for CreateBuffEffect. It returns null for a null magic, a nonzero cRule, a zero
        /// uHighPower, or a removal with no existing entry.
        /// </summary>
        public Buff AddBuffData(_MAGICDATA_ magicdata, float time)
        {
            if (magicdata == null)
                return null;

            if (magicdata.cRule != 0)
                return null;

            if (magicdata.uHighPower == 0)
                return null;

            Buff buffdata = null;
            bool bRet = m_BuffDict.TryGetValue(magicdata.uHighPower, out buffdata);

            // A zero or negative duration removes the entry but still returns it with time 0, so
            // CreateBuffEffect can run the rule's end branch and break the running effect.
            if (time <= 0)
            {
                if (bRet == true)
                {
                    buffdata.time = 0;
                    m_BuffDict.Remove(magicdata.uHighPower);
                }
                return buffdata;
            }

            // Refreshing keeps the existing effect object; CreateBuffEffect compares its name to
            // decide whether the effect must be replaced.
            if (bRet == true)
            {
                buffdata.magicdata = magicdata;
                // Stored as an end time. For example, a clock of 100 and a 2.5 second buff give
                // 102.5. A float.MaxValue duration rounds back to float.MaxValue, so the buff
                // never ends.
                buffdata.time = GData.gameMainTotalTime + time;
                buffdata.total_time = time;
            }
            else
            {
                buffdata = new Buff();
                buffdata.magicdata = magicdata;
                buffdata.time = GData.gameMainTotalTime + time;
                buffdata.effect = null;
                buffdata.total_time = time;
                m_BuffDict.Add(magicdata.uHighPower, buffdata);
            }

            return buffdata;
        }

        /// <summary>
        /// Applies a buff to the loaded model: it runs the rule function chosen by the magic's buff
        /// rule, then starts, swaps or breaks the BuffEffect script. Before load end it does
        /// nothing, and PrefabResourceLoadEnd replays every stored buff later.
        /// </summary>
        public void CreateBuffEffect(Buff buff)
        {
            if (IsLoadEnd() == false)
            {
                return;
            }

            if(buff == null)
                return;

            // The rule index must fall within the 31-slot table. Each rule treats a time above 0
            // as applied and 0 as removed, because time holds the end time or the 0 left by
            // removal.
            m_BuffRuleFunc[buff.magicdata.GetParam_Buff_Rule()].Invoke(
                GData.GetTask(TaskType.FieldTask) as FieldTask,
                buff.magicdata,
                buff.time);

            // Magic with no effect id stops here, after its rule has already run.
            if(buff.magicdata.uBuffEffect == 0)
                return;

            if(buff.time <= 0)
            {
                if(buff.effect != null)
                    buff.effect.Break = true;
            }
            else
            {
                if(buff.effect == null)
                    buff.effect = Script_Functions.CreateScript(this, SCRIPT_TYPE.EFFECT, "BuffEffect" + buff.magicdata.uBuffEffect, GetPosition(),String.Empty, buff.magicdata);
                else
                {
                    // The same buff slot can receive a different magic, so a running effect whose
                    // name no longer matches "BuffEffect" plus the new id is broken and spawned
                    // again.
                    if(buff.effect.m_EffectName != "BuffEffect" + buff.magicdata.uBuffEffect)
                    {
                        buff.effect.Break = true;
                        buff.effect = Script_Functions.CreateScript(this, SCRIPT_TYPE.EFFECT, "BuffEffect" + buff.magicdata.uBuffEffect, GetPosition(),String.Empty, buff.magicdata);
                    }
                }
            }
        }

        delegate void BuffRuleFunc(FieldTask field, _MAGICDATA_ magicdata, float time);
        /// <summary>
        /// Dispatch table indexed by buff rule. Every slot defaults to BuffRule_Nothing, and only
        /// slots 1, 2 and 15 have behaviour.
        /// </summary>
        BuffRuleFunc[] m_BuffRuleFunc = new BuffRuleFunc[31];
        private void InitBuffFunc()
        {
            for (int i = 0; i < m_BuffRuleFunc.Length; i++)
            {
                m_BuffRuleFunc[i] = BuffRule_Nothing;
            }
            m_BuffRuleFunc[1] = BuffRule_Transform;
            m_BuffRuleFunc[2] = BuffRule_Gatling;
            m_BuffRuleFunc[15] = BuffRule_Invis;
        }

        private void BuffRule_Nothing(FieldTask field, _MAGICDATA_ magicdata, float time)
        {
        }

        /// <summary>
        /// Rebuilds the whole model: the monster from the magic's transform parameter while time is
        /// above 0, otherwise the character's own model for its type. The old AvatarRoot is
        /// destroyed first, but its sex is carried over to the new one.
        /// </summary>
        private void BuffRule_Transform(FieldTask field, _MAGICDATA_ magicdata, float time)
        {
            GameObject primeobj = null;
            _MONSTERDATA_ data;
            byte gender = 0;
            if (AvatarRoot != null)
            {
                gender = AvatarRoot.m_cSex;
                AvatarRoot.SelfDestroy();
            }
            else
            {
                // With no existing model, the sex comes from GData.PlayerParams.Gender.
                gender = GData.PlayerParams.Gender;
            }

            if (time > 0)
            {
                // An unknown transform monster id aborts the transform after the old model has
                // already been destroyed.
                data = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)magicdata.GetParam_Transform_MonsterID());
                if (data == null)
                {
                    return;
                }
                AvatarRoot = field.CharacterCreator.CreateCharacterObject(data.uPrefeb, data.fShadow, out shadowobject);
                AvatarRoot.m_cSex = gender;
                // For non-NPC types, storing the transform monster makes GetCurrentPrefebID, and
                // therefore ReplayAnim and clip loading, use the monster's prefab until the
                // transform ends.
                if (type != NPC_TYPE.NPC)
                    m_MonsterData = data;
                primeobj = AvatarRoot.m_primefield;
                if (primeobj == null)
                    return;

                // Only these slots are reassigned, so slots set earlier, such as the RESERVE
                // entries, keep their previous clip names.
                playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                playAnimeList[(int)PLAY_ANIME.HURT] = "dg";
                playAnimeList[(int)PLAY_ANIME.DEAD] = "ds";
                playAnimeList[(int)PLAY_ANIME.CAST] = "mu";
                playAnimeList[(int)PLAY_ANIME.ESCAPE] = "mf";
                playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE1] = "at001";
                playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE2] = "at002";
                playAnimeList[(int)PLAY_ANIME.REST] = string.Empty;
                playAnimeList[(int)PLAY_ANIME.SIT] = "ST";
            }
            else
            {
                // On transform end, an avatar is rebuilt from job and equipment and its monster
                // data is cleared, so GetCurrentPrefebID returns 0 again.
                if (type == NPC_TYPE.AVATAR)
                {
                    AvatarRoot = field.CharacterCreator.CreateCharacterObject(gender, JobData, equips, out shadowobject);
                    primeobj = AvatarRoot.m_primefield;
                    if (primeobj == null)
                        return;
                    data = null;
                    this.m_MonsterData = null;

                    playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                    playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                    playAnimeList[(int)PLAY_ANIME.HURT] = "dg";
                    playAnimeList[(int)PLAY_ANIME.DEAD] = "ds";
                    playAnimeList[(int)PLAY_ANIME.CAST] = "mu";
                    playAnimeList[(int)PLAY_ANIME.ESCAPE] = "mf";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE1] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE2] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.REST] = "cp";
                    playAnimeList[(int)PLAY_ANIME.SIT] = "st";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_1] = "w14at00001_1";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_2] = "w16at00009";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_3] = "dg";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_4] = "w02at00009";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_5] = "w19at00004";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_6] = "w02at00008";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_7] = "w02at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_8] = "w05at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_9] = "w16at00003";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_10] = "w14at00006";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_11] = "w17at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_12] = "w17at00006";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_13] = "w02at00006";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_14] = "w17at00003";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_15] = "w07at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_16] = "w06at00004";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_17] = "w06at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_18] = "w06at00003";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_19] = "w03at00006";
                    playAnimeList[(int)PLAY_ANIME.STANDBY] = "DS";
                }
                else if (type == NPC_TYPE.NPC)
                {
                    // NPC keeps its own MonsterData, so the rebuild uses the NPC's original prefab
                    // and shadow.
                    AvatarRoot = field.CharacterCreator.CreateCharacterObject(GetCurrentPrefebID(), GetCurrentShadow(), out shadowobject);
                    AvatarRoot.m_cSex = gender;
                    primeobj = AvatarRoot.m_primefield;
                    if (primeobj == null)
                        return;

                    data = this.MonsterData;
                    playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                    playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                    playAnimeList[(int)PLAY_ANIME.HURT] = "dg";
                    playAnimeList[(int)PLAY_ANIME.DEAD] = "ds";
                    playAnimeList[(int)PLAY_ANIME.CAST] = "mu";
                    playAnimeList[(int)PLAY_ANIME.ESCAPE] = "mf";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE1] = "at001";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE2] = "at002";
                    playAnimeList[(int)PLAY_ANIME.REST] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.SIT] = string.Empty;
                }
                else
                {
                    // PET and any other type clear the transform monster first, so
                    // GetCurrentPrefebID falls back to the pet prefab.
                    data = null;
                    this.m_MonsterData = null;
                    AvatarRoot = field.CharacterCreator.CreateCharacterObject(GetCurrentPrefebID(), GetCurrentShadow(), out shadowobject);
                    AvatarRoot.m_cSex = gender;
                    primeobj = AvatarRoot.m_primefield;
                    if (primeobj == null)
                        return;

                    playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                    playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                    playAnimeList[(int)PLAY_ANIME.HURT] = "dg";
                    playAnimeList[(int)PLAY_ANIME.DEAD] = "ds";
                    playAnimeList[(int)PLAY_ANIME.CAST] = "mu";
                    playAnimeList[(int)PLAY_ANIME.ESCAPE] = "mf";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE1] = "at001";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE2] = "at002";
                    playAnimeList[(int)PLAY_ANIME.REST] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.SIT] = string.Empty;
                }
            }
            m_emotionController = null;
            // Saves the grounded transform into Position and Rotation so that PopPosition, inside
            // PrefabResourceLoadEnd, restores the pose onto the new model. LoadStatus is already
            // END here, so PrefabResourceLoadEnd does not replay buffs and cannot re-enter this
            // rule.
            PushPosition();
            PrefabResourceLoadEnd(0, primeobj, data);
        }

        /// <summary>
        /// While active, the idle and walk slots point at alternate clips. On removal, the standard
        /// names return, and the animation is replayed only if one of the alternate clips is still
        /// playing or the attributes component is missing.
        /// </summary>
        private void BuffRule_Gatling(FieldTask field, _MAGICDATA_ magicdata, float time)
        {
            if(time > 0)
            {
                playAnimeList[(int)PLAY_ANIME.IDLE] = "w16at00012";
                playAnimeList[(int)PLAY_ANIME.WALK] = "w16at00013";
            }
            else
            {
                playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                EffectAttributes attrs = prefabobject.GetComponent<EffectAttributes>();
                if (attrs == null || attrs.m_PlayingClipName == "w16at00012" || attrs.m_PlayingClipName == "w16at00013")
                    ReplayAnim(0);
            }
        }

        /// <summary>
        /// Applies the FY/Water shader while active. On removal it strips the shader only if
        /// FY/Water is still the current one, so a shader set since then stays.
        /// </summary>
        private void BuffRule_Invis(FieldTask field, _MAGICDATA_ magicdata, float time)
        {
            if(time > 0)
            {
                AvatarRoot.SetShader("FY/Water");
            }
            else
            {
                if(AvatarRoot.ShaderName == "FY/Water")
                    AvatarRoot.RemoveShader();
            }
        }
        #endregion
        #region Create_NPC_and_Avator
        public void SetEquip(EquipmentInfomation euipdata)
        {
            equips = euipdata;
        }
        /// <summary>
        /// Fills equipment from two server arrays and creates the info object if needed. ava_base
        /// needs at least 4 entries and outlook at least 9; outlook index 3 goes to Ride, 4 to
        /// Suit, 8 to MainHand, and 6 and 7 are not read.
        /// </summary>
        public void SetEquip(uint[] ava_base, uint[] outlook)
        {
            if (equips == null)
            {
                equips = new EquipmentInfomation();
            }
            equips.Face = ava_base[0];
            equips.Hair = ava_base[1];
            equips.HairColor = ava_base[2];
            equips.BirthDay = ava_base[3];
            equips.Head = outlook[0];
            equips.Mask = outlook[1];
            equips.Back = outlook[2];
            equips.Suit = outlook[4];
            equips.Ride = outlook[3];
            equips.OffHand = outlook[5];
            equips.MainHand = outlook[8];
        }
        /// <summary>
        /// Removes auto-move from the per-frame chain without clearing the AutoMove flag or its
        /// times.
        /// </summary>
        public void StopMove()
        {
            movementmethod = null;
            movementmethod += MoveMethod_Non;
        }
        /// <summary>
        /// Finishes a load: it swaps in the new prefab, wires the controller and view, marks END,
        /// replays m_nAnim, and restores the saved pose. A nonzero flag only sets ERROR and leaves
        /// the old prefab in place.
        /// </summary>
        public void PrefabResourceLoadEnd(int flag, GameObject LoadEndPrefab, _MONSTERDATA_ monsterdata)
        {
            if (flag != 0)
            {
                LoadStatus = LOADING_STATE.ERROR;
                return;
            }

            if (prefabobject)
            {
                GameObject.Destroy(this.prefabobject);
                prefabobject = null;
            }

            base.Initialize();
            TargetDirection = Vector3.zero;

            prefabobject = LoadEndPrefab;

            // The object name uses the Avatar_ prefix only when LoadStatus is LOADING_AVATOR at
            // this point, otherwise the Npc_ prefix, followed by the id.
            if (LoadStatus == LOADING_STATE.LOADING_AVATOR)
                prefabobject.name = "Avatar_" + Id;
            else
                prefabobject.name = "Npc_" + Id;
            
            InitializeContoroller(LoadEndPrefab);
            InitializeView(LoadEndPrefab);

            // The previous state is captured before END is set, because ReplayAnim, PopPosition
            // and CreateBuffEffect all return early until IsLoadEnd is true.
            LOADING_STATE state = LoadStatus;
            LoadStatus = LOADING_STATE.END;
            ReplayAnim(GetCurrentPrefebID());
            PopPosition();
            Movable = true;
            // Buffs are replayed only on a fresh load. A transform rebuild arrives here already at
            // END from within a buff rule, and replaying would run that rule again.
            if (state != LOADING_STATE.END)
            {
                foreach (Buff buff in m_BuffDict.Values)
                {
                    if (buff == null) continue;
                    CreateBuffEffect(buff);
                }
            }
            if(loadend != null)
                loadend(this);

            // NPC idle simplification is applied only when a monster entry exists and the prefab
            // already carries an fp clip.
            if (type == NPC_TYPE.NPC && monsterdata != null && LoadEndPrefab.animation != null)
            {
                if (LoadEndPrefab.animation["fp"] != null)
                    CharacterController.SimplifyIdle("fp", m_SimpCam);
            }
        }
        /// <summary>
        /// Prepares a monster spawn from a server push message: the position comes from the
        /// mobility start, the flag bits choose pose, facing, visibility and enemy state, and the
        /// buffs are queued. If the message carries a move, it then starts the interpolated walk to
        /// the mobility end.
        /// </summary>
        public void StartCreateNPC(GameServer.PushCharacterMonsterPop param, _MONSTERDATA_ monsterdata)
        {
            this.m_MonsterData = monsterdata;
            // The server's 2D x and y become world x and z, with height 0.
            Position = new Vector3(param.mobility.begin.x, 0, param.mobility.begin.y);
            // Flag bit 2 spawns the character in DEAD, bit 32 picks the second facing, bit 4 sets
            // m_bHidePlayer and bit 64 marks an enemy.
            if ((param.flag & 2) != 0)
                m_nAnim = (int)PLAY_ANIME.DEAD;
            else
                m_nAnim = (int)PLAY_ANIME.IDLE;

            if ((param.flag & 32) == 0)
                Rotation = new Vector3(349, 117, 19);
            else
                Rotation = new Vector3(349, 243, 341);
            m_bHidePlayer = ((param.flag & 4) != 0);

            m_bEnemy = ((param.flag & 64) != 0);

            // Resolves to the EquipmentInfomation overload and clears equipment, since monsters
            // are built from their prefab id.
            SetEquip(null);

            type = NPC_TYPE.NPC;

            foreach (GameServer.SEND_BUFF_DATA buffdata in param.buffdata)
            {
                // Duration conversion: long.MaxValue milliseconds means permanent and becomes
                // float.MaxValue seconds; otherwise, for example, 2500 ms becomes 2.5 s.
                AddBuffData(_GAMEDATA_<uint, _MAGICDATA_>.GetData(buffdata.magic), buffdata.msec == long.MaxValue ? float.MaxValue : ((float)buffdata.msec / 1000));
            }
            // LoadStart only installs the loader, so the model is built on a later update and
            // every field set above is read then.
            LoadStart();

            // Equal begin and end times mean no move. Otherwise, for example, times 1000 and 2500
            // give a 1.5 s walk starting now; flag 3 plays WALK and faces the destination.
            if (param.mobility.timeBegin != param.mobility.timeEnd)
            {
                SetMovement(GetPosition(),
                    new Vector3(param.mobility.end.x, 0, param.mobility.end.y),
                    (float)(param.mobility.timeEnd - param.mobility.timeBegin) / (float)1000,
                    GData.gameMainTotalTime,
                    3);
            }
        }

        /// <summary>
        /// Same sequence as the monster overload, but it stores pet data and sets the PET type, so
        /// GetCurrentPrefebID uses the pet prefab.
        /// </summary>
        public void StartCreateNPC(GameServer.PushCharacterPetPop param, _PETDATA_ petdata)
        {
            this.m_PetData = petdata;
            Position = new Vector3(param.mobility.begin.x, 0, param.mobility.begin.y);
            if ((param.flag & 2) != 0)
                m_nAnim = (int)PLAY_ANIME.DEAD;
            else
                m_nAnim = (int)PLAY_ANIME.IDLE;

            if ((param.flag & 32) == 0)
                Rotation = new Vector3(349, 117, 19);
            else
                Rotation = new Vector3(349, 243, 341);

            m_bHidePlayer = ((param.flag & 4) != 0);

            m_bEnemy = ((param.flag & 64) != 0);

            SetEquip(null);

            type = NPC_TYPE.PET;

            foreach (GameServer.SEND_BUFF_DATA buffdata in param.buffdata)
            {
                AddBuffData(_GAMEDATA_<uint, _MAGICDATA_>.GetData(buffdata.magic), buffdata.msec == long.MaxValue ? float.MaxValue : ((float)buffdata.msec / 1000));
            }
            LoadStart();

            if (param.mobility.timeBegin != param.mobility.timeEnd)
            {
                SetMovement(GetPosition(),
                    new Vector3(param.mobility.end.x, 0, param.mobility.end.y),
                    (float)(param.mobility.timeEnd - param.mobility.timeBegin) / (float)1000,
                    GData.gameMainTotalTime,
                    3);
            }
        }

        /// <summary>
        /// Avatar spawn from base information: dir 0 picks the first facing, and the job, sex,
        /// equipment and buffs are stored before loading. m_nAnim is left at its current value.
        /// </summary>
        public void StartCreateAvatar(CharacterBaseInformation param, Vector2D pos, byte dir)
        {
            Position = new Vector3(pos.x, 0, pos.y);
            if (dir == 0)
                Rotation = new Vector3(349, 117, 19);
            else
                Rotation = new Vector3(349, 243, 341);

            JobData = _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)param.job);
            m_cSex = param.gender;
            SetEquip(param.ava_base, param.outlook);
            m_bEnemy = false;
            type = NPC_TYPE.AVATAR;

            foreach (GameServer.SEND_BUFF_DATA buffdata in param.buffdata)
            {
                AddBuffData(_GAMEDATA_<uint, _MAGICDATA_>.GetData(buffdata.magic), buffdata.msec == long.MaxValue ? float.MaxValue : ((float)buffdata.msec / 1000));
            }
            LoadStart();
        }

        /// <summary>
        /// Re-runs the loader for the given type at the current position, which is the controller's
        /// position once loaded.
        /// </summary>
        public void StartCreateAvatar(NPC_TYPE npc_type)
        {
            Position = GetPosition();
            type = npc_type;
            LoadStart();
        }

        /// <summary>
        /// Avatar spawn from a pop message. It is placed at the mobility end with no movement, and
        /// an emote id overrides the idle or dead pose.
        /// </summary>
        public void StartCreateAvatar(GameServer.PushCharacterPop param)
        {
            Position = new Vector3(param.mobility.end.x, 0, param.mobility.end.y);

            if ((param.flag & 32) == 0)
                Rotation = new Vector3(349, 117, 19);
            else
                Rotation = new Vector3(349, 243, 341);

            if ((param.flag & 2) != 0)
                m_nAnim = (int)PLAY_ANIME.DEAD;
            else
                m_nAnim = (int)PLAY_ANIME.IDLE;

            // Emote id 21 maps to plain SIT; any other nonzero id maps to SIT plus the id.
            // ReplayAnim then plays that slot, for example SIT + 4 looping.
            if (param.avatar_info.emotID != 0)
            {
                if (param.avatar_info.emotID == 21)
                    m_nAnim = (int)PLAY_ANIME.SIT;
                else
                    m_nAnim = (int)PLAY_ANIME.SIT + param.avatar_info.emotID;
            }

            m_bHidePlayer = ((param.flag & 4) != 0);

            m_bEnemy = ((param.flag & 64) != 0);

            JobData = _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)param.avatar_info.job);
            m_cSex = param.avatar_info.gender;
            SetEquip(param.avatar_info.ava_base, param.avatar_info.outlook);
            foreach (GameServer.SEND_BUFF_DATA buffdata in param.avatar_info.buffdata)
            {
                AddBuffData(_GAMEDATA_<uint, _MAGICDATA_>.GetData(buffdata.magic), buffdata.msec == long.MaxValue ? float.MaxValue : ((float)buffdata.msec / 1000));
            }
            LoadStart();
            // Set after LoadStart, which still takes effect because LoadStart builds nothing
            // itself.
            type = NPC_TYPE.AVATAR;
        }

        /// <summary>
        /// Resets loading so the next model update runs UpDatePreLoding. It is called by each spawn
        /// path and may be called again to rebuild the model.
        /// </summary>
        public void LoadStart()
        {
            modelUpdateHandler = this.UpDatePreLoding;
            LoadStatus = LOADING_STATE.PRELOADING;
        }

        /// <summary>
        /// Before load end, the stored Position is the only pose available; afterwards, the
        /// controller transform is authoritative.
        /// </summary>
        public Vector3 GetPosition()
        {
            if (LoadStatus != LOADING_STATE.END)
            {
                return Position;
            }
            else
            {
                return CharacterController.transform.position;
            }
        }
        /// <summary>
        /// One-shot loader run as the model update handler. It discards the old shadow and model,
        /// builds a new one for the type with a fresh clip list, clears the handler so it does not
        /// run twice, and completes through PrefabResourceLoadEnd.
        /// </summary>
        public void UpDatePreLoding(float unusing)
        {
            FieldTask field = (GData.GetTask(TaskType.FieldTask) as FieldTask);
            this.m_SimpCam = field.SimlifyCamera;
            if (field == null)
            {
                LoadStatus = LOADING_STATE.ERROR;
                return;
            }
            if (shadowobject != null)
            {
                GameObject.Destroy(shadowobject);
                shadowobject = null;
            }
            playAnimeList = new string[31];

            if ( AvatarRoot != null ) AvatarRoot.SelfDestroy();

            GameObject primprefab;

            // AVATAR builds from sex, job and equipment; NPC, PET and any other type build from
            // the monster or pet prefab.
            switch (type)
            {
                case NPC_TYPE.AVATAR:
                {
                    AvatarRoot = field.CharacterCreator.CreateCharacterObject(m_cSex, this.JobData, this.equips, out shadowobject);
                    primprefab = AvatarRoot.m_primefield;
                    playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                    playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                    playAnimeList[(int)PLAY_ANIME.HURT] = "dg";
                    playAnimeList[(int)PLAY_ANIME.DEAD] = "ds";
                    playAnimeList[(int)PLAY_ANIME.CAST] = "mu";
                    playAnimeList[(int)PLAY_ANIME.ESCAPE] = "mf";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE1] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE2] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.REST] = "cp";
                    playAnimeList[(int)PLAY_ANIME.SIT] = "st";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_1] = "w14at00001_1";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_2] = "w16at00009";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_3] = "dg";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_4] = "w02at00009";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_5] = "w19at00004";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_6] = "w02at00008";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_7] = "w02at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_8] = "w05at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_9] = "w16at00003";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_10] = "w14at00006";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_11] = "w17at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_12] = "w17at00006";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_13] = "w02at00006";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_14] = "w17at00003";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_15] = "w07at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_16] = "w06at00004";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_17] = "w06at00005";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_18] = "w06at00003";
                    playAnimeList[(int)PLAY_ANIME.RESERVE_19] = "w03at00006";
                    playAnimeList[(int)PLAY_ANIME.STANDBY] = "DS";
                }
                break;
                default: //npc, pet
                {
                    AvatarRoot = field.CharacterCreator.CreateCharacterObject(GetCurrentPrefebID(), GetCurrentShadow(), out shadowobject);
                    primprefab = AvatarRoot.m_primefield;
                    playAnimeList[(int)PLAY_ANIME.WALK] = "wk";
                    playAnimeList[(int)PLAY_ANIME.IDLE] = "fp";
                    playAnimeList[(int)PLAY_ANIME.HURT] = "dg";
                    playAnimeList[(int)PLAY_ANIME.DEAD] = "ds";
                    playAnimeList[(int)PLAY_ANIME.CAST] = "mu";
                    playAnimeList[(int)PLAY_ANIME.ESCAPE] = "mf";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE1] = "at001";
                    playAnimeList[(int)PLAY_ANIME.ATTACK_TYPE2] = "at002";
                    playAnimeList[(int)PLAY_ANIME.REST] = string.Empty;
                    playAnimeList[(int)PLAY_ANIME.SIT] = string.Empty;
                }
                break;
            }

            modelUpdateHandler = null;
            m_emotionController = null;
            PrefabResourceLoadEnd(0, primprefab, this.m_MonsterData);
        }

        public bool IsLoadEnd()
        {
            return (LoadStatus == LOADING_STATE.END);
        }

        /// <summary>
        /// Applies the saved Position, and the Rotation unless the prefab carries an
        /// EffectBillBoard, onto the loaded model.
        /// </summary>
        public void PopPosition()
        {
            if (IsLoadEnd() == false)
            {
                return;
            }

            SetPosition(Position);
            if (prefabobject.GetComponent<EffectBillBoard>() == null)
                SetDirection(Rotation);
        }

        public void PushPosition()
        {
            if (IsLoadEnd() == false)
            {
                return;
            }
            // Saves the pose only while the controller is grounded, so a pose taken mid-air never
            // overwrites the last grounded one.
            if (CharacterController.grounded == true)
            {
                Position = CharacterController.transform.position;
                Rotation = CharacterController.transform.eulerAngles;
            }
        }


        /*
             Player Attachment
             */
        private void InitializeContoroller(GameObject prefab)
        {
            // Reuses a FilController already on the prefab or adds one, then gives it the avatar
            // root and a back reference to this character.
            CharacterController = prefab.GetComponent<FilController>();
            if (!CharacterController)
            {
                CharacterController = prefab.AddComponent<FilController>();
            }
            CharacterController.center = new Vector3(0, 1, 0);
            CharacterController.stepOffset = 1.0f;

            CharacterController.SetAvatarRoot(AvatarRoot);
            CharacterController.m_NPC = this;

            // The chain is reset before adding, so repeated loads do not stack duplicate movement
            // handlers.
            movementmethod = null;
            movementmethod += MoveMethod_Non;
            movementmethod += MoveMethod_AutoMove;
            Animation = CharacterController.animation;
            CurrentAnimationSpeed = 1.0f;

        }

        /// <summary>
        /// Each load adds a fresh view to the new prefab and links it back to this character; View
        /// tracks its transform.
        /// </summary>
        private void InitializeView(GameObject prefab)
        {
            prefab.AddComponent<NPCObjectView>();
            this.NPCObjectView = prefab.GetComponent<NPCObjectView>();
            this.NPCObjectView.NPCModel = this;
            this.NPCObjectView.hitcallback = null;
            this.NPCObjectView.gameObject.layer = 9;
            View = this.NPCObjectView.transform;
        }

        /// <summary>
        /// Moves the stored position, the trail path and the controller together so they stay in
        /// step.
        /// </summary>
        public void SetPosition(Vector3 position)
        {
            Position = new Vector3(position.x, position.y, position.z);
            if (TrailPath != null)
            {
                TrailPath.ResetTrailPath(Position, 0.0f);
            }
            if (CharacterController != null)
            {
                CharacterController.ForceSetPosition(Position);
            }
        }

        /// <summary>
        /// Stores the rotation even before loading, so PopPosition can apply it later. Once loaded,
        /// it sets both the view and controller angles and mirrors the model through the sign of
        /// scale.x.
        /// </summary>
        public void SetDirection(Vector3 rotation)
        {
            Rotation = rotation;

            if (LoadStatus != LOADING_STATE.END)
                return;

            Transform chr_transform = CharacterController.transform;
            Vector3 vect;

            vect = rotation;
            View.transform.eulerAngles = vect;
            chr_transform.eulerAngles = vect;

            Vector3 scale = CharacterController.transform.localScale;
            vect = Rotation;
            // A y angle above 180 forces a positive scale.x, and anything else a negative one. For
            // example, 243 gives positive and 117 gives negative.
            if (vect.y > 180)
            {
                if (scale.x < 0)
                    scale.x = -scale.x;
            }
            else
            {
                if (scale.x > 0)
                    scale.x = -scale.x;
            }

            CharacterController.transform.localScale = scale;
        }

        public void ColliderTrigger( bool flag )
        {
            if(this.CharacterController != null )
            {
                Collider col = CharacterController.GetComponent<Collider>();
                col.isTrigger = flag;
            }
        }
        /// <summary>
        /// Faces toward a ground target by choosing one of the two fixed rotations, based only on
        /// the sign of the x difference.
        /// </summary>
        public void SetDirectionToPos(Vector3 target)
        {
            Vector3 MovingPos = (target) - GetPosition();
            MovingPos.y = 0;

            // A target within 0.001 on both x and z keeps the current facing.
            if (Mathf.Abs(MovingPos.x) < 0.001f && Mathf.Abs(MovingPos.z) < 0.001f)
            {
                return;
            }

            if (MovingPos.x > 0)
                SetDirection(new Vector3(349, 117, 19));
            else
                SetDirection(new Vector3(349, 243, 341));
        }
        /// <summary>
        /// Per-frame update; it returns false once the character is flagged for deletion, after it
        /// has destroyed its objects and dropped the prefab from the creator's list.
        /// </summary>
        public bool UpDateBehaviour(float delta)
        {
            if (Deletion == true)
            {
                FieldTask field = (GData.GetTask(TaskType.FieldTask) as FieldTask);
                field.CharacterCreator.characterPrefab.Remove(prefabobject);
                GameObject.Destroy(shadowobject);
                GameObject.Destroy(prefabobject);
                if (m_AttachWnd != null)
                    GameObject.Destroy(m_AttachWnd);
                if (m_EmotChat != null)
                    GameObject.Destroy(m_EmotChat);
                if ( AvatarRoot != null ) AvatarRoot.SelfDestroy();
                return false;
            }
            if (UseUnityContoroller == true)
            {
                ContorolUpDate(delta);
            }
            else
            {
                NonContorolUpDate(delta);
            }
            return true;
        }

        /// <summary>
        /// Re-plays the animation stored in m_nAnim with its usual wrap mode. Called after a load
        /// with the transform prefab id, and after the alternate clips end, with 0.
        /// </summary>
        public void ReplayAnim( uint TransformPrefeb)
        {
            if(Animation == null)
            {
                return;
            }
            // DEAD clamps and stops other clips, HURT plays once and queues IDLE, and WALK, SIT
            // and IDLE loop.
            if (m_nAnim == (int)PLAY_ANIME.DEAD)
                SetCurrentTo(PLAY_ANIME.DEAD, PLAY_ANIME.NONE, WrapMode.ClampForever, true, TransformPrefeb);
            else if (m_nAnim == (int)PLAY_ANIME.HURT)
                SetCurrentTo(PLAY_ANIME.HURT, PLAY_ANIME.IDLE, WrapMode.Once, false, TransformPrefeb);
            else if (m_nAnim == (int)PLAY_ANIME.WALK)
                SetCurrentTo(PLAY_ANIME.WALK, PLAY_ANIME.NONE, WrapMode.Loop, false, TransformPrefeb);
            else if (m_nAnim == (int)PLAY_ANIME.SIT)
                SetCurrentTo(PLAY_ANIME.SIT, PLAY_ANIME.NONE, WrapMode.Loop, false, TransformPrefeb);
            else if (m_nAnim == (int)PLAY_ANIME.IDLE)
                SetCurrentTo(PLAY_ANIME.IDLE, PLAY_ANIME.NONE, WrapMode.Loop, false, TransformPrefeb);
            else if (m_nAnim > (int)PLAY_ANIME.SIT && m_nAnim <= 30)
            {
                // Emote slots lie above SIT up to index 30, the last slot of the list. Emote
                // offsets 4, 7 and 19 loop, and every other offset clamps on its last frame.
                int nEmotAnim = m_nAnim - (int)PLAY_ANIME.SIT;
                if (nEmotAnim == 4 || nEmotAnim == 7 || nEmotAnim == 19)
                    SetCurrentTo((PLAY_ANIME)m_nAnim, PLAY_ANIME.NONE, WrapMode.Loop, false, TransformPrefeb);
                else
                    SetCurrentTo((PLAY_ANIME)m_nAnim, PLAY_ANIME.NONE, WrapMode.ClampForever, false, TransformPrefeb);
            }

            // Jumping the dead clip to its end shows the final pose immediately instead of
            // replaying the fall.
            if(m_nAnim == (int)PLAY_ANIME.DEAD)
            {
                if(Animation[playAnimeList[(int)PLAY_ANIME.DEAD]] != null)
                    Animation[playAnimeList[(int)PLAY_ANIME.DEAD]].normalizedTime = 1;
            }
        }

        public bool IsDead()
        {
            if (m_nAnim == (int)PLAY_ANIME.DEAD)
                return true;
            return false;
        }

        /// <summary>
        /// Central player. It resolves the clip name for the slot, loads the clip if the animation
        /// component lacks it, sets weapon and shield display, wrap mode and speed, then plays or
        /// cross-fades it and optionally queues a looping follow-up. Most work is skipped until
        /// loading has ended.
        /// </summary>
        public void SetCurrentTo(PLAY_ANIME Type, PLAY_ANIME QueuedType, WrapMode Mode, bool TryToStop, uint TransformPrefeb, float FadeTime, float QueueFadeTime)
        {
            // Asking for the same animation as the queued one is ignored.
            if (Type == QueuedType)
            {
                return;
            }

            if (playAnimeList == null)
            {
                return;
            }

            // Ensures the derived w14at00001_1 clip exists, adding the w14at00001 source clip
            // first when that is also missing.
            if(Animation["w14at00001_1"] == null)
            {
                if(Animation["w14at00001"] == null)  Script_Functions.objAddClipAnim(this, "w14at00001");
                Script_Functions.objAddClipAnim(this, "w14at00001", "w14at00001_1", 17, 26, false);
            }
            // Without a transform prefab, the slot name is rewritten through
            // SpecialAnimationAnalysis, using outlook item 12 or else 17 and the job id for
            // avatars. This runs even when the call later returns before playing.
            if(TransformPrefeb == 0 && AvatarRoot != null && this.JobData != null)
                playAnimeList[(int)Type] = GData.dataLoadManager.SpecialAnimationAnalysis((this.AvatarRoot.m_OutLookEquipmentItem[12] != null) ? this.AvatarRoot.m_OutLookEquipmentItem[12] : this.AvatarRoot.m_OutLookEquipmentItem[17], (byte)this.JobData.id, playAnimeList[(int)Type], type);
            else if (TransformPrefeb == 0)
                playAnimeList[(int)Type] = GData.dataLoadManager.SpecialAnimationAnalysis(null, 0, playAnimeList[(int)Type], type);

            // An empty slot name means the model has no clip for this animation.
            if (playAnimeList[(int)Type] == string.Empty)
            {
                return;
            }
            if (IsLoadEnd() == false)
            {
                return;
            }

            if (Type == PLAY_ANIME.NONE || Type == PLAY_ANIME.LIST_MAX)
                return;

            // Death resets rotation, changes object attributes and removes the attached windows
            // before the clip plays.
            if (Type == PLAY_ANIME.DEAD)
            {
                Script_Functions.objResetRotation(this);
                Script_Functions.objModifyAttrib(this.NPCObjectView.gameObject, 0, 8);
                if (m_AttachWnd != null)
                {
                    GameObject.Destroy(m_AttachWnd);
                    m_AttachWnd = null;
                }
                if (m_EmotChat != null)
                {
                    GameObject.Destroy(m_EmotChat);
                    m_EmotChat = null;
                }
            }

            m_nAnim = (int)Type;
            // Missing clips are loaded from the transform prefab if given, else from the monster
            // or pet prefab, else from the avatar suit animation type and sex.
            if (this.NPCObjectView.animation[playAnimeList[m_nAnim]] == null)
            {
                AnimationClip clip;
                if (TransformPrefeb != 0)
                    clip = GData.dataLoadManager.LoadAnimationClipData(TransformPrefeb, playAnimeList[m_nAnim]);
                else if (type == NPC_TYPE.NPC)
                    clip = GData.dataLoadManager.LoadAnimationClipData(this.m_MonsterData.uPrefeb, playAnimeList[m_nAnim]);
                else if (type == NPC_TYPE.PET)
                    clip = GData.dataLoadManager.LoadAnimationClipData(this.PetData.uPrefeb, playAnimeList[m_nAnim]);
                else
                    clip = GData.dataLoadManager.LoadAnimationClipData(AvatarRoot.SuitAnimationType, m_cSex, playAnimeList[m_nAnim]);

                if (clip != null)
                    Animation.AddClip(clip, playAnimeList[m_nAnim]);

                // Avatar idle is simplified when the idle clip is first added and a simplify
                // camera exists.
                if(TransformPrefeb == 0 && type == NPC_TYPE.AVATAR && m_SimpCam != null)
                {
                    if (Type == PLAY_ANIME.IDLE)
                        CharacterController.SimplifyIdle(playAnimeList[m_nAnim], m_SimpCam);
                }
            }

            if (this.NPCObjectView.animation[playAnimeList[m_nAnim]] != null)
            {
                EffectAttributes Ef = this.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
                if (Ef == null)
                    Ef = this.NPCObjectView.gameObject.AddComponent<EffectAttributes>();
                // When INIDLEABLE is set, IDLE requests are ignored after the clip is ensured.
                if (Ef.GetAttributeType(EFFECTATTRIBUTES.SP_ATTRIB_INIDLEABLE))
                {
                    if (Type == PLAY_ANIME.IDLE)
                        return;
                }
                // The previously playing clip's speed is reset to 1 before switching.
                if (Ef.m_PlayingClipName != string.Empty && this.NPCObjectView.animation[Ef.m_PlayingClipName] != null)
                {
                    this.NPCObjectView.animation[Ef.m_PlayingClipName].speed = 1.0f;
                    Ef.m_fAnimaSpeed = 1.0f;
                }

                // Weapon and shield are hidden for WALK, DEAD and SIT, and shown for other
                // animations unless the controller is simplified.
                if (Type == PLAY_ANIME.WALK || Type == PLAY_ANIME.DEAD || Type == PLAY_ANIME.SIT)
                {
                    Script_Functions.objSetWeaponDisplay(this, false);
                    Script_Functions.objSetShiledDisplay(this, false);
                }
                else
                {
                    if(!CharacterController.Simplified)
                    {
                        Script_Functions.objSetWeaponDisplay(this, true);
                        Script_Functions.objSetShiledDisplay(this, true);
                    }
                }

                Ef.m_PlayingClipName = playAnimeList[m_nAnim];
                Ef.m_fAnimaSpeed = CurrentAnimationSpeed;

                if (TryToStop == true)
                {
                    Animation.Stop();
                }
                this.NPCObjectView.animation[playAnimeList[m_nAnim]].wrapMode = Mode;

                // FREEZE holds the clip at speed 0 instead of CurrentAnimationSpeed.
                if(Ef.GetAttributeType(EFFECTATTRIBUTES.SP_ATTRIB_FREEZE) == false)
                    this.NPCObjectView.animation[playAnimeList[m_nAnim]].speed = CurrentAnimationSpeed;
                else
                    this.NPCObjectView.animation[playAnimeList[m_nAnim]].speed = 0;

                // A zero fade starts the clip immediately; any other value cross-fades over that
                // many seconds.
                if (FadeTime == 0)
                {
                    this.NPCObjectView.animation.Play(playAnimeList[m_nAnim]);
                }
                else
                {
                    this.NPCObjectView.animation.CrossFade(playAnimeList[m_nAnim], FadeTime);
                }

                if (QueuedType != PLAY_ANIME.NONE && QueuedType != PLAY_ANIME.LIST_MAX)
                {
                    int nNextAnim = (int)QueuedType;

                    if (TransformPrefeb == 0 && this.JobData != null && AvatarRoot != null)
                        playAnimeList[nNextAnim] = GData.dataLoadManager.SpecialAnimationAnalysis((this.AvatarRoot.m_OutLookEquipmentItem[12] != null)? this.AvatarRoot.m_OutLookEquipmentItem[12] : this.AvatarRoot.m_OutLookEquipmentItem[17], (byte)this.JobData.id, playAnimeList[nNextAnim], type);
                    else if (TransformPrefeb == 0)
                        playAnimeList[nNextAnim] = GData.dataLoadManager.SpecialAnimationAnalysis(null, 0, playAnimeList[nNextAnim], type);

                    if (this.NPCObjectView.animation[playAnimeList[nNextAnim]] == null)
                    {
                        if (TransformPrefeb != 0)
                            Animation.AddClip(GData.dataLoadManager.LoadAnimationClipData(TransformPrefeb, playAnimeList[nNextAnim]), playAnimeList[nNextAnim]);
                        else if (type == NPC_TYPE.NPC || type == NPC_TYPE.PET)
                            Animation.AddClip(GData.dataLoadManager.LoadAnimationClipData(GetCurrentPrefebID(), playAnimeList[nNextAnim]), playAnimeList[nNextAnim]);
                        else
                            Animation.AddClip(GData.dataLoadManager.LoadAnimationClipData(AvatarRoot.SuitAnimationType, m_cSex, playAnimeList[nNextAnim]), playAnimeList[nNextAnim]);
                    }

                    if (Ef.GetAttributeType(EFFECTATTRIBUTES.SP_ATTRIB_FREEZE) == false)
                        this.NPCObjectView.animation[playAnimeList[nNextAnim]].speed = CurrentAnimationSpeed;
                    else
                        this.NPCObjectView.animation[playAnimeList[nNextAnim]].speed = 0;

                    // The queued clip always loops, whatever Mode the main clip uses.
                    AnimationState anim = this.NPCObjectView.animation.CrossFadeQueued(playAnimeList[nNextAnim], QueueFadeTime);
                    anim.wrapMode = WrapMode.Loop;
                }
            }
        }

        /// <summary>
        /// Uses a 0.3 second fade for both the main and the queued clip.
        /// </summary>
        public void SetCurrentTo(PLAY_ANIME Type, PLAY_ANIME QueuedType, WrapMode Mode, bool TryToStop, uint TransformPrefeb)
        {
            SetCurrentTo(Type, QueuedType, Mode, TryToStop, TransformPrefeb, 0.3f, 0.3f);
        }

        /// <summary>
        /// Plays on the character's own model (no transform prefab).
        /// </summary>
        public void SetCurrentTo(PLAY_ANIME Type, PLAY_ANIME QueuedType, WrapMode Mode, bool TryToStop)
        {
            SetCurrentTo(Type, QueuedType, Mode, TryToStop, 0);
        }

        /// <summary>
        /// Does not stop other clips and plays on the character's own model.
        /// </summary>
        public void SetCurrentTo(PLAY_ANIME Type, PLAY_ANIME QueuedType, WrapMode Mode)
        {
            SetCurrentTo(Type, QueuedType, Mode, false, 0);
        }

        /// <summary>
        /// True while the stun of the last hit (m_fStunHurt, an end time on the game clock) lasts.
        /// </summary>
        public bool IsLock()
        {
            return m_fStunHurt > GData.gameMainTotalTime;
        }

        /// <summary>
        /// Drops the character onto the ground below its stored x and z by lifting it to height 100
        /// and then moving it by Field_Y minus 100, which is -100, so the controller's collision
        /// stops it on the first surface beneath.
        /// </summary>
        public void ForceTouch()
        {
            Vector3 touchpos = new Vector3(Position.x, 100, Position.z);
            CharacterController.ForceSetPosition(touchpos);
            CharacterController.Move(new Vector3(0, Field_Y - touchpos.y, 0));
        }

        #region MoveMethod

        /// <summary>
        /// Base entry of the chain, contributing no movement.
        /// </summary>
        private Vector3 MoveMethod_Non(float time)
        {
            return Vector3.zero;
        }

        private void NonContorolUpDate(float time)
        {
            if (LoadStatus != LOADING_STATE.END)
                return;

            Vector3 movevector = Vector3.zero;
            // Each delegate is invoked separately and the results summed, because invoking a
            // multicast delegate directly returns only the last handler's vector.
            foreach (Delegate_MovementUpData control in movementmethod.GetInvocationList())
            {
                movevector += control(time);
            }
            CharacterController.Move(movevector);
        }

        private void ContorolUpDate(float time)
        {
            // While loading, the controller is pinned to the stored position so it cannot drift
            // before the model is ready.
            if (LoadStatus != LOADING_STATE.END)
            {
                if(CharacterController != null)
                    CharacterController.ForceSetPosition(Position);
                return;
            }

            Vector3 movevector = Vector3.zero;
            foreach (Delegate_MovementUpData control in movementmethod.GetInvocationList())
            {
                movevector += control(time);
            }

            grounded = CharacterController.Move(movevector);
        }
        #endregion
        #region GetAnimation
        public bool IsPlaying(PLAY_ANIME anim)
        {
            return Animation.IsPlaying(playAnimeList[(int)anim]);
        }
        /// <summary>
        /// Returns 0 when the clip for the slot is not loaded.
        /// </summary>
        public float GetAnimeLength(PLAY_ANIME anim)
        {
            if (Animation[playAnimeList[(int)anim]] == null)
                return 0;
            return Animation[playAnimeList[(int)anim]].length;
        }
        /// <summary>
        /// Starts an interpolated move from StartVector to EndVector over time seconds from now.
        /// Flag bit 1 plays WALK, using the monster prefab for monsters, and bit 2 faces the
        /// destination.
        /// </summary>
        public void SetMovement(Vector3 StartVector, Vector3 EndVector, float time, float now, byte flag)
        {
            AutoMove_Start = StartVector;

            AutoMove_End = EndVector;

            AutoMove_StartTime = now;

            AutoMove_EndTime = now + time;

            AutoMove = true;

            if ((flag & 1) != 0)
                SetCurrentTo(PLAY_ANIME.WALK, PLAY_ANIME.NONE, WrapMode.Loop, false, (m_MonsterData != null) ? m_MonsterData.uPrefeb : 0);
            if ((flag & 2) != 0)
                SetDirectionToPos(AutoMove_End);

            // Zero acceleration selects plain linear interpolation in MoveMethod_AutoMove.
            Acc = 0;
        }

        /// <summary>
        /// Fraction of the move elapsed. For example, start 10, end 12 and now 11 give 0.5; any
        /// time past the end gives 1.
        /// </summary>
        private float MoveLeapTime(float now)
        {
            if (now > AutoMove_EndTime)
                return 1;
            return (now - AutoMove_StartTime) / (AutoMove_EndTime - AutoMove_StartTime) * 1;
        }

        /// <summary>
        /// Cancels the auto-move and returns a walking character to looping IDLE.
        /// </summary>
        public void StopAutoMove()
        {
            AutoMove = false;
            AutoMove_StartTime = 0;
            AutoMove_EndTime = 0;

            if (Animation != null && IsPlaying(PLAY_ANIME.WALK))
                SetCurrentTo(PLAY_ANIME.IDLE, PLAY_ANIME.NONE, WrapMode.Loop, false, (m_MonsterData != null) ? m_MonsterData.uPrefeb : 0);
        }

        /// <summary>
        /// Returns the displacement from the controller's current position to where the path says
        /// it should be now, with y zeroed. It is not scaled by the frame time, so a lagging
        /// character catches up in one move.
        /// </summary>
        private Vector3 MoveMethod_AutoMove(float time)
        {
            if (AutoMove == false)
                return Vector3.zero;

            Vector3 nowposition = CharacterController.transform.position;
            float L = MoveLeapTime(GData.gameMainTotalTime);

            Vector3 view_pos;
            // At or past the end, the move snaps to the endpoint and clears AutoMove, so the idle
            // switch below runs once.
            if( L >= 1)
            {
                Acc = 0;
                AutoMove = false;
                view_pos = AutoMove_End;
            }
            else if(Acc == 0)
                view_pos = Vector3.Lerp(AutoMove_Start, AutoMove_End, L);
            else 
            {
                Vector3 Move = AutoMove_End - AutoMove_Start;
                float ML = Move.magnitude;
                float TL = AutoMove_EndTime - AutoMove_StartTime;
                float NL = GData.gameMainTotalTime - AutoMove_StartTime;
                // Distance with constant acceleration, with the start speed chosen so the distance
                // reaches ML exactly at TL. For example, ML 10, TL 2 and acceleration 2 give a
                // start speed of 3, a distance of 4 at 1 s and 10 at 2 s.
                float Len = (ML/TL - m_fAcc * TL/2)*NL + (m_fAcc * NL * NL)/2;
                view_pos = AutoMove_Start + ((Move)*Len)/ML;
            }

            Vector3 ChasePos = view_pos - nowposition;
            ChasePos.y = 0;

            // Scaling by 0.999 makes each step stop just short of the computed position.
            ChasePos *= 0.999f;

            // Animation speed is set to the run speed on every auto-move frame, including the last
            // one.
            CurrentAnimationSpeed = runAnimeSpeed;

            // At arrival, IDLE replaces the walk unless the death clip is playing.
            if (AutoMove == false && IsPlaying(PLAY_ANIME.DEAD) == false)
                SetCurrentTo(PLAY_ANIME.IDLE, PLAY_ANIME.NONE, WrapMode.Loop, false, (m_MonsterData != null) ? m_MonsterData.uPrefeb : 0);

            return ChasePos;
        }
        #endregion
        #endregion
    }
}
