/*
 * Drives game startup as a per-frame state machine, then hands frames to the shared task
 * scheduler. Awake and Start publish this object and its managers through the static GData, load
 * the scene prefabs, data tables and sound, and start music. LateUpdate first runs a version check
 * on a short-lived scheduler holding a NetworkTask and a CheckVersion task. When that check
 * reports CHECKWEBUNCONNECT, it discards the scheduler and moves to StartPatch. Update then steps
 * m_StartState through the news and terms prompts, mounting and patch waits, data loading and
 * scheduler setup, and finally the login and title tasks. Public callbacks such as
 * onAndroidServiceReceived overwrite the state from outside the frame loop.
 */
using System;
using System.Collections;
using UnityEngine;
using Oblefen.AppDriver;
using Oblefen.BlueOdyssey;
using Oblefen.CLDefine;
using Oblefen.OblefenOauth;
using Oblefen.GameData;
using Solleren.Tasks;
using Solleren.Tasks.Base;
using Solleren.NetworkTasks;
using Solleren.Title;
using Solleren.CheckVersion;
using Oblefen.WelsazaLoginTask;
using Solleren.FieldTasks;
using Solleren.BackgroundTasks;
using Solleren.Data;
using Solleren.Utils;
using Solleren.Network.Protocols.GameClient.GameServer;

public class GameMainObject : MonoBehaviour
{
    /// <summary>
    /// Reading this property has a side effect: it returns the current flag and then inverts it.
    /// Starting from false, the first read yields false, the second true and the third false again.
    /// </summary>
    public bool ASKNEWLOGINTOKEN { get { bool l_bResult = b_NewLoginToken; b_NewLoginToken = !b_NewLoginToken; return l_bResult; } }
    /// <summary>
    /// Startup steps held in m_StartState. Initialize is an idle step: Update does nothing there
    /// until a callback or another method assigns a new step. ErrorOccured idles the same way while
    /// the error window is shown.
    /// </summary>
    private enum StartState
    { 
        Initialize    = 0,
        OpenNewsWebView,
        TeamAskForConfirm,
        StartPatch,
        Opening,
        Openend,
        LoadXml,
        FirstSetup,
        AddTitle,
        WaitToStart,
        WayToGo,
        AddWelsazaTask,
        Restart,
        WaitToToken,
        ErrorOccured
    };

    /// <summary>
    /// Starts at Initialize, the enum's zero value, and moves to StartPatch only when LateUpdate's
    /// version check finishes.
    /// </summary>
    StartState m_StartState;
    bool b_NewLoginToken = false;
    /// <summary>
    /// Set when FirstSetup runs. Afterwards StartPatch, TeamAskForConfirm, Openend and the service
    /// callbacks take their no-mount branches, which is what lets Restart skip mounting and data
    /// loading.
    /// </summary>
    bool b_IsInit = false;
    /// <summary>
    /// False while the version check is running; Update skips its state switch until LateUpdate
    /// sets this.
    /// </summary>
    bool check_Version = false;
    /// <summary>
    /// True while a version-check attempt is in flight, so LateUpdate builds the check scheduler
    /// and posts Message_StartCheck once per attempt. Clearing it starts a new attempt.
    /// </summary>
    bool do_checkversion = false;
    /// <summary>
    /// Created by CheckIsReady when GData reports not ready; enableErrorWnd wires its OK and Cancel
    /// buttons.
    /// </summary>
    UIButton m_ErrorWnd;

    public GameObject   CheckBackground;
    public GUIController guiController;
    public InAppPurchaseManager inAppPurchaseManager;
    public ArrayList InputQueue { get; set; }
    /// <summary>
    /// These properties only forward to static fields on GData, so a write here is seen by every
    /// reader of GData.
    /// </summary>
    public GameObject g_AttackTarget { get { return GData.g_AttackTarget; } set { GData.g_AttackTarget = value; } }
    public AVATORDATA g_AvatorData { get { return GData.g_AvatorData; } set { GData.g_AvatorData = value; } }
    public PREFEBSDATA g_PrefebsData { get { return GData.g_PrefebsData; } set { GData.g_PrefebsData = value; } }
    public Effect.Function.SkillScript g_SkillScripts { get { return GData.g_SkillScripts; } set { GData.g_SkillScripts = value; } }
    public Effect.Function.FieldScript g_EffectScripts { get { return GData.g_EffectScripts; } set { GData.g_EffectScripts = value; } }
    public SCRIPTDEF g_ScriptData { get { return GData.g_ScriptData; } set { GData.g_ScriptData = value; } }
    public Effect.Data.ScriptCollections g_ScriptCollections { get { return GData.g_ScriptCollections; } set { GData.g_ScriptCollections = value; } }
    public Solleren.Data.Database Database { get { return GData.Database; } set { GData.Database = value; } }
    public PatchManager g_PatchManager { get { return GData.PatchManager; } set { GData.PatchManager = value; } }


    public Vector3 VirtualPadWatchPosition;
    private bool VirtualPadWatchUpdated { get; set; }

    public Shader TransparentTextureFadeShader { get; set; }
    public Shader VertexColorOnlyFadeShader { get; set; }
    public Shader IconShader { get; set; }
    /// <summary>
    /// Set at the end of Awake. Update, the state part of LateUpdate and FixedUpdate return early
    /// until then.
    /// </summary>
    private bool m_bUpdate = false;
    /// <summary>
    /// Spawned in the Opening step and destroyed when the AddWelsazaTask or AddTitle step runs.
    /// </summary>
    private GameObject g_LoadingAnime;
    /// <summary>
    /// Keeps the OpenNewsWebView step from opening the news page twice; onAndroidServiceReceived
    /// clears it before sending the state back to that step.
    /// </summary>
    private bool NewsOpened = false;

    public PatchManager.STATISTICSPLUGIN UseStatisticas = PatchManager.STATISTICSPLUGIN.CAREWARD;

    /// <summary>
    /// Runs after Awake, so GData.PatchManager and the data load manager are already set.
    /// </summary>
    void Start()
    {
        // Only the two AppDriver choices initialise that plugin, and the argument is true just for
        // APPDIRVERCELL.
        if (UseStatisticas == PatchManager.STATISTICSPLUGIN.APPDIRVER || UseStatisticas == PatchManager.STATISTICSPLUGIN.APPDIRVERCELL)
        {
            OblefenAppDriver.Initialize(UseStatisticas == PatchManager.STATISTICSPLUGIN.APPDIRVERCELL ? true : false);
        }

        // The field first holds the assigned template and is then replaced by the spawned copy, so
        // the later Destroy in LateUpdate removes the copy and not the template.
        CheckBackground = (GameObject)Instantiate(CheckBackground, CheckBackground.transform.position, Quaternion.identity);
        CheckBackground.SetActive(true);

        // Sound setup needs an object tagged MainCamera that carries a SoundManager. Group volumes
        // come from SystemWnd and are applied before InitializeSound receives the camera.
        GameObject l_Camera = GameObject.FindWithTag("MainCamera");
        GData.SoundManager = l_Camera.GetComponent<SoundManager>();

        GData.SoundManager.setMasterVolume("BGM", SystemWnd.GetBGMVolume());
        GData.SoundManager.SetGroupVolume(SEPlayer.SETYPE.EFFECT, SystemWnd.GetSEVolume());
        GData.SoundManager.SetGroupVolume(SEPlayer.SETYPE.EVENT, SystemWnd.GetSEVolume());
        GData.SoundManager.SetGroupVolume(SEPlayer.SETYPE.SYSTEM, SystemWnd.GetSEVolume());
        GData.SoundManager.InitializeSound(l_Camera);

        LoadElements();
        // The music id is the text of string entry 3300 parsed as a ushort. ushort.Parse throws if
        // that text is not a whole number from 0 to 65535.
        GData.PlayBGM(ushort.Parse(_GAMEDATA_<uint, _STRINGDATA_>.GetData(3300).pString));

    }

    /// <summary>
    /// Expects at least two '&amp;'-separated parts. For "abc&amp;42", webAccount becomes "abc" and
    /// webSetID becomes "42". Further parts are ignored, and input without '&amp;' throws when
    /// index 1 is read.
    /// </summary>
    public void GetCurrentUserComplete(string data)
    {
        string[] tmpData = data.Split('&');

        GData.webAccount = tmpData[0];
        GData.webSetID = tmpData[1];
    }

    /// <summary>
    /// Runs before Start and before any Update, publishing this object, its DataLoadManager and its
    /// PatchManager through GData for the rest of startup. runInBackground keeps frames running
    /// while the app is not focused.
    /// </summary>
    void Awake()
    {
        Application.runInBackground = true;
        GData.gameMainObject = this;
        GData.dataLoadManager = this.GetComponent<DataLoadManager>();
        GData.PatchManager = GetComponent<PatchManager>();
        Oblefen.Random.Initialize();
        _GAMEDATA_<_STRINGDATA_>.Load(GameData.Instance.LoadData("setting/string"));
        
        m_bUpdate = true;
    }

    /// <summary>
    /// Clears both button targets so clicks on the error window no longer call back into this
    /// object.
    /// </summary>
    protected void disableErrorWnd()
    {
        ActiveWarningWnd l_Wnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
        l_Wnd.m_ButtonOK.scriptWithMethodToInvoke = null;
        l_Wnd.m_ButtonOK.methodToInvoke = string.Empty;
        l_Wnd.m_ButtonCancel.scriptWithMethodToInvoke = null;
        l_Wnd.m_ButtonCancel.methodToInvoke = string.Empty;
    }

    /// <summary>
    /// The buttons call back by method name: OK runs onErrorReupdate and Cancel runs onErrorQuit on
    /// this component.
    /// </summary>
    protected void enableErrorWnd()
    {
        ActiveWarningWnd l_Wnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
        l_Wnd.m_ButtonOK.scriptWithMethodToInvoke = this;
        l_Wnd.m_ButtonOK.methodToInvoke = "onErrorReupdate";
        l_Wnd.m_ButtonCancel.scriptWithMethodToInvoke = this;
        l_Wnd.m_ButtonCancel.methodToInvoke = "onErrorQuit";
    }

    public void onErrorQuit()
    {
        disableErrorWnd();
        Application.Quit();
    }

    /// <summary>
    /// Hides and unwires the window, restarts the patch and mounts again, then waits in
    /// WaitToStart. Once the data load manager reports the patch started and finished, the Opening
    /// step runs CheckIsReady again.
    /// </summary>
    public void onErrorReupdate()
    {
        m_ErrorWnd.gameObject.SetActive(false);
        disableErrorWnd();
        Debug.Log("MountVersion");
        GData.dataLoadManager.PatchReStart();
        GData.dataLoadManager.MountVersion();

        m_StartState = StartState.WaitToStart;
    }

    /// <summary>
    /// Gate for the Opening step. When GData is not ready, it spawns the error window, fills its
    /// text from string entry 3124 when that entry and the ActiveWarningWnd component exist, and
    /// parks the machine in ErrorOccured. Otherwise it sets Openend, which the Opening step keeps
    /// for both patch types.
    /// </summary>
    private bool CheckIsReady()
    {
        if (!GData.IsReady())
        {
            GameObject l_Getobject = GData.dataLoadManager.LoadObjectWithCopy("ErrorWnd","Data/GUI/PatchWnd/");
            m_ErrorWnd = l_Getobject.GetComponent<UIButton>();
            l_Getobject.SetActive(true);
            enableErrorWnd();
            _STRINGDATA_ l_Context = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3124);
            if (l_Context != null)
            {
                ActiveWarningWnd l_Message;
                if ((l_Message = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>()) != null)
                {
                    l_Message.m_Context.Text = l_Context.pString;
                }
            }
            m_StartState = StartState.ErrorOccured;
            return false;
        }
        m_StartState = StartState.Openend;
        return true;
    }

    /// <summary>
    /// When the patch has already started, nothing changes and the state stays at StartPatch.
    /// </summary>
    private void CheckIsPatched()
    {
        if (!GData.dataLoadManager.IsPatchStarted())
        {
            // SOLLEREN first shows the news page and terms prompt; every other type mounts at once
            // and waits for the patch.
            switch (GData.PatchManager.BeforePatch)
            {
                default:
                    GData.dataLoadManager.MountVersion();
                    m_StartState = StartState.WaitToStart;
                    break;
                case PatchManager.BEFOREPATCH.SOLLEREN:
                    m_StartState = StartState.OpenNewsWebView;
                    break;
            }
        }
    }

    /// <summary>
    /// Used for team servers or after init: no mount here, only the news page for SOLLEREN or
    /// straight to Opening.
    /// </summary>
    private void CheckNoPatched()
    {
        switch (GData.PatchManager.BeforePatch)
        {
            default:
                m_StartState = StartState.Opening;
                break;
            case PatchManager.BEFOREPATCH.SOLLEREN:
                m_StartState = StartState.OpenNewsWebView;
                break;
        }
    }

    /// <summary>
    /// Runs from the first Openend step, after mounting. It starts the XML load, looks up three
    /// shaders, sets the collision rules and creates fresh data containers. It also spawns and
    /// executes the 80021 object and creates the main task scheduler, whose Start waits for
    /// FirstSetup. The LoadXml step then polls for the XML load to end.
    /// </summary>
    private void AwakeAfterMounted()
    {
        GameData.Instance.LoadDataFromXML(1);

        TransparentTextureFadeShader = Shader.Find("Solleren/CharacterTransparent");
        VertexColorOnlyFadeShader = Shader.Find("Solleren/CharacterShadow");
        IconShader = Shader.Find("Unlit/Texture");

        SetCollisionIgnore();

        g_AvatorData   = new AVATORDATA();
        g_PrefebsData  = new PREFEBSDATA();
        g_ScriptData   = new SCRIPTDEF();
        g_ScriptCollections = new Effect.Data.ScriptCollections();
        g_SkillScripts = new Effect.Function.SkillScript();
        g_EffectScripts = new Effect.Function.FieldScript();

        g_AttackTarget = GData.dataLoadManager.LoadObjectWithCopy(80021);
        g_AttackTarget.GetComponent<System80021>().Execute();

        // Replaces any scheduler left in GData; CompleteCheckVersion has already set the
        // version-check scheduler to null.
        GData.taskScheduler = new TaskScheduler(this);
        GData.taskScheduler.Awake();

        GData.ChatGUIController = new Solleren.GUI.ChatGUIController();
        GData.ChatGUIController.Initialize();

        GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>().AddLine("JenkinsBuildValue:" + (Versions.buildNumber == "@@BUILD_NUMBER@@" ? "NA" : Versions.buildNumber));

        m_StartState = StartState.LoadXml;
    }

    /// <summary>
    /// Polled every frame from the LoadXml step. Nothing happens until GameData reports
    /// m_bLoadXmlEnd; then narration data and PlayerParams are set up and FirstSetup follows.
    /// </summary>
    private void LoadXml()
    {
        if (GameData.Instance.m_bLoadXmlEnd)
        {
            _QUESTDATA_.InitTakeNarrate();

            GData.PlayerParams = new Solleren.Data.PlayerParams();
            GData.PlayerParams.Initialize();

            m_StartState = StartState.FirstSetup;
        }
    }

    /// <summary>
    /// Starts the scheduler created in AwakeAfterMounted and records the start time.
    /// gameMainOverAllTime is the fixed time minus the last gameMainUpdateTime, for example 12.5
    /// minus 2.0 gives 10.5. Marking b_IsInit here makes later Restart calls skip mounting. A
    /// LoginType not listed below leaves the state at FirstSetup, so this method runs again on the
    /// next frame.
    /// </summary>
    private void FirstSetup()
    {
        GData.taskScheduler.Start();

        GData.gameMainTotalTime = Time.fixedTime;
        GData.gameMainOverAllTime = GData.gameMainTotalTime - GData.gameMainUpdateTime;

        b_IsInit = true;

        switch (GData.PatchManager.LoginType)
        {
                case C2A_RequestOauthActive.LOGINTYPE.GUEST_LOGIN:
                case C2A_RequestOauthActive.LOGINTYPE.OAUTH_LOGIN:
                case C2A_RequestOauthActive.LOGINTYPE.FACEBOOK_LOGIN:
                m_StartState = StartState.AddWelsazaTask;
                break;
                case C2A_RequestOauthActive.LOGINTYPE.STEP2_LOGIN:
                m_StartState = StartState.AddTitle;
                break;
        }
    }

    /// <summary>
    /// The network task is added before the title task in both this method and AddWelsazaTask.
    /// </summary>
    public void AddTitle()
    {
        GData.AddTask(new NetworkTask(50));
        GData.AddTask(new TitleTask(50));

        // WayToGo is the resting step: Update no longer changes state and only ticks the
        // scheduler, while LateUpdate and FixedUpdate start driving it too.
        m_StartState = StartState.WayToGo;
    }

    /// <summary>
    /// Login path. After the tasks are added, the machine waits in WaitToToken, where the scheduler
    /// keeps ticking until the login task reports ReadyForDestroy.
    /// </summary>
    public void AddWelsazaTask()
    {
        GData.AddTask(new NetworkTask(50));
        GData.AddTask(new WelsazaLoginTask(50));

        m_StartState = StartState.WaitToToken;
    }

    // Update is called once per frame
    void Update()
    {
        if (check_Version)
        {
            if (!m_bUpdate)
                return;

            switch (m_StartState)
            {
                case StartState.Initialize:
                    return;
                // The page opens at most once per NewsOpened reset. The machine then idles in
                // Initialize until a callback such as onAndroidWebViewFinish assigns the next
                // step.
                case StartState.OpenNewsWebView:
                    if (!NewsOpened)
                    {
                        OblefenOauth.OpenUrl(GData.PatchManager.NewsURL, this.gameObject.name, false);
                        NewsOpened = true;
                    }
                    m_StartState = StartState.Initialize;
                    return;
                // Both branches call StartTeamOfService with this object's name. Before init on a
                // non-team server, a true result mounts and waits for the patch; otherwise a true
                // result goes straight to Opening. A false result idles in Initialize.
                case StartState.TeamAskForConfirm:
                    if (GData.PatchManager.m_ServerType != PatchManager.SERVERTYPE.TEAM && !b_IsInit)
                    {
                        if (OblefenBlueOdyssey.StartTeamOfService(this.gameObject.name))
                        {
                            GData.dataLoadManager.MountVersion();
                            m_StartState = StartState.WaitToStart;
                        }
                        else
                        {
                            m_StartState = StartState.Initialize;
                        }
                    }
                    else
                    {
                        if (OblefenBlueOdyssey.StartTeamOfService(this.gameObject.name))
                        {
                            m_StartState = StartState.Opening;
                        }
                        else
                        {
                            m_StartState = StartState.Initialize;
                        }
                    }
                    return;
                // Both checks must pass. The step breaks rather than returns, so the scheduler
                // keeps ticking while it waits.
                case StartState.WaitToStart:
                    if (GData.dataLoadManager.IsPatched() && GData.dataLoadManager.IsPatchStarted())
                    {
                        m_StartState = StartState.Opening;
                    }
                    break;
                // First step after the version check. Before init on a non-team server it may
                // mount and wait for the patch; otherwise it skips mounting.
                case StartState.StartPatch:
                    if (GData.PatchManager.m_ServerType != PatchManager.SERVERTYPE.TEAM && !b_IsInit)
                    {
                        CheckIsPatched();
                    }
                    else
                    {
                        CheckNoPatched();
                    }
                    return;
                // On success, CheckIsReady has already set Openend. For PART_DOWNLOAD the stream
                // loader starts and that state stands; any other type sets Openend again, so both
                // reach Openend on the next frame.
                case StartState.Opening:
                    if (!CheckIsReady())
                        return;
                    g_LoadingAnime = GData.dataLoadManager.LoadObjectWithCopy("LoadingAnime","Data/AGOWeb/");
                    switch (GData.PatchManager.PatchType)
                    {
                        case PatchManager.PATCHTYPE.PART_DOWNLOAD:
                            GData.dataLoadManager.StartABStreamLoader();
                            break;
                        default:
                            m_StartState = StartState.Openend;
                            break;
                    }
                    return;
                // Before init, this deletes the mounted version on non-team servers and runs
                // AwakeAfterMounted. After init, as on Restart, it picks the login or title path
                // from LoginType, and an unlisted type leaves the state at Openend.
                case StartState.Openend:
                    if (!b_IsInit)
                    {
                        if (GData.PatchManager.m_ServerType != PatchManager.SERVERTYPE.TEAM)
                        {
                           GData.dataLoadManager.MountVersionDelete();
                        }
                        AwakeAfterMounted();
                    }
                    else
                    {
                        switch (GData.PatchManager.LoginType)
                        {
                                case C2A_RequestOauthActive.LOGINTYPE.GUEST_LOGIN:
                                case C2A_RequestOauthActive.LOGINTYPE.OAUTH_LOGIN:
                                case C2A_RequestOauthActive.LOGINTYPE.FACEBOOK_LOGIN:
                                m_StartState = StartState.AddWelsazaTask;
                                break;
                                case C2A_RequestOauthActive.LOGINTYPE.STEP2_LOGIN:
                                m_StartState = StartState.AddTitle;
                                break;
                        }
                    }
                    return;
                case StartState.LoadXml:
                    LoadXml();
                    return;
                case StartState.FirstSetup:
                    FirstSetup();
                    return;
                // Tasks are added on this single frame because AddWelsazaTask moves the state to
                // WaitToToken. The loading animation from Opening is removed at the same time.
                case StartState.AddWelsazaTask:
                    AddWelsazaTask();
                    Destroy(g_LoadingAnime);
                    return;
                // Both tasks are released before AddTitle adds a new NetworkTask, so the title
                // path starts with a fresh network task.
                case StartState.WaitToToken:
                    WelsazaLoginTask smartlogin = (WelsazaLoginTask)GData.GetTask(TaskType.WelsazaLoginTask);
                    if (smartlogin.CURRENTSTATE == WelsazaWnd.WelsazaActive.ReadyForDestroy)
                    {
                        GData.ReleaseTask(TaskType.NetworkTask);
                        GData.ReleaseTask(TaskType.WelsazaLoginTask);
                        m_StartState = StartState.AddTitle;
                    }
                    break;
                case StartState.AddTitle:
                    AddTitle();
                    Destroy(g_LoadingAnime);
                    return;
                case StartState.WayToGo:
                    break;
                // Every task is released and Openend runs again; with b_IsInit set, it goes
                // straight to the login or title path.
                case StartState.Restart:
                    GData.ReleaseAllTask();
                    m_StartState = StartState.Openend;
                    break;
                case StartState.ErrorOccured:
                    return;
            }
        }

        if (GData.taskScheduler != null)
        {
            GData.taskScheduler.Update();
        }
    }

    /// <summary>
    /// Takes effect on the next Update, which releases all tasks before re-entering Openend.
    /// </summary>
    public void Restart()
    {
        m_StartState = StartState.Restart;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (!check_Version)
        {
            if (GData.checkOnOk)
            {
                GData.checkOnOk = false;
                do_checkversion = false;
            }
            if (!do_checkversion)
            {
                BuildConnectVersion();
                GData.PostMessage(TaskType.CheckVersion, CheckVersion.Message_StartCheck, this);
                do_checkversion = true;
            }

            if (GData.taskScheduler != null)
            {
                GData.taskScheduler.LateUpdate();
            }

            CheckVersion checkversion = (CheckVersion)GData.GetTask(TaskType.CheckVersion);
            if (checkversion != null)
            {
                if (checkversion.connectwebStatus == status_CheckWebConnect.CHECKWEBUNCONNECT)
                {
                    Destroy(CheckBackground.gameObject);
                    CompleteCheckVersion();
                    check_Version = true;
                    // The early return skips the timing block below for this frame; Update picks
                    // up StartPatch on the next frame.
                    m_StartState = StartState.StartPatch;
                    return;
                }
                else if (checkversion.connectwebStatus == status_CheckWebConnect.CHECKWEBCONNECT)
                {
                    CompleteCheckVersion();
                    BuildConnectVersion();
                }
                else if (checkversion.connectwebStatus == status_CheckWebConnect.CHECKDISCONNECT)
                {
                    CompleteCheckVersion();
                    do_checkversion = false;
                }
            }
        }
        
        if (!m_bUpdate)
            return;

        if (GData.taskScheduler != null)
        {
            // Game time advances only in WayToGo and WaitToToken. The delta is the change in
            // Time.fixedTime since the last pass, for example 10.00 to 10.02 gives 0.02.
            if (m_StartState == StartState.WayToGo || m_StartState == StartState.WaitToToken)
            {
                float fixedTime = Time.fixedTime;
                GData.gameMainDeltaTime = fixedTime - GData.gameMainTotalTime;
                GData.gameMainTotalTime = fixedTime;
                GData.gameMainUpdateTime = GData.gameMainTotalTime;
                GData.taskScheduler.LateUpdate();
            }
        }
    }

    /// <summary>
    /// Physics steps go to the scheduler only in the same two states as LateUpdate's timing block.
    /// </summary>
    void FixedUpdate()
    {
        if (!m_bUpdate)
            return;

        if (GData.taskScheduler == null)
            return;

        if (m_StartState == StartState.WayToGo || m_StartState == StartState.WaitToToken)
        {
            GData.taskScheduler.FixedUpdate();
        }
    }

    /// <summary>
    /// Spawns the Background, CharacterSpawner and UISpawner prefabs from Resources, then creates
    /// the shared Database and fills it from the StringInfo and SoundInfo tables. Start calls this
    /// before playing music.
    /// </summary>
    private void LoadElements()
    {
        GameObject g = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/GameMain/Background"));
        GameObject s = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/GameMain/CharacterSpawner"));
        GameObject u = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/GameMain/UISpawner"));

        g.SetActive(true);
        s.SetActive(true);
        u.SetActive(true);

        Database = new Solleren.Data.Database();
        var stringTblLoader = new Solleren.Data.StringTblLoader();
        stringTblLoader.LoadData(Database, "StringInfo");
        stringTblLoader = null;

        var soundInfoLoader = new Solleren.Data.SoundInfoLoader();
        soundInfoLoader.LoadData(Database, "SoundInfo");
        soundInfoLoader = null;
    }

    /// <summary>
    /// Turns off physics contacts between six layer pairs, including Character with itself.
    /// </summary>
    private void SetCollisionIgnore()
    {
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("GUI"), LayerMask.NameToLayer("Character"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("GUI"), LayerMask.NameToLayer("FieldGUI"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Character"), LayerMask.NameToLayer("Character"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Character"), LayerMask.NameToLayer("FieldGUI"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("FadeGUI"), LayerMask.NameToLayer("Character"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("FadeGUI"), LayerMask.NameToLayer("FieldGUI"));
    }

    /// <summary>
    /// Stores the pad direction as the Vector3 that MergeVector2AndY builds with 0f, and raises the
    /// watch-updated flag.
    /// </summary>
    public void SetTargetDirection(Vector2 inputVector2)
    {
        VirtualPadWatchPosition = Solleren.Utils.Math.MergeVector2AndY(inputVector2, 0f);
        VirtualPadWatchUpdated = true;
    }

    /// <summary>
    /// Creates FieldTask and BackgroundTask only when they are absent, so repeated calls reuse
    /// them. The Enter message is posted before the background task is added.
    /// </summary>
    public void FieldEnter(object unusing)
    {
        if (!GData.TryGetTask(TaskType.FieldTask))
        {
            GData.AddTask(new FieldTask(50, this));
        }

        GData.PostMessage(TaskType.FieldTask, FieldTask.Message_Enter, null);

        if (!GData.TryGetTask(TaskType.BackgroundTask))
        {
            GData.AddTask(new BackgroundTask(50));
        }
    }

    /// <summary>
    /// The string argument is not read; the decision comes from ServiceConfirm via ReadFileInput.
    /// An accepted value mounts and waits for the patch before init on a non-team server, or
    /// otherwise goes to Opening. Anything else, including an empty result, returns to
    /// TeamAskForConfirm.
    /// </summary>
    public void onAndroidWebViewFinish(string ReceivedMessage)
    {
        if (GData.PatchManager.m_ServerType != PatchManager.SERVERTYPE.TEAM && !b_IsInit)
        {
                    string ConfirmResult = OblefenBlueOdyssey.ReadFileInput(OblefenBlueOdyssey.ServiceConfirm);
                    if (!String.IsNullOrEmpty(ConfirmResult) && ConfirmResult.Equals(OblefenBlueOdyssey.ServiceAccept))
                    {
                        GData.dataLoadManager.MountVersion();
                   
                        m_StartState = StartState.WaitToStart;
                    }
                    else
                    {
                        m_StartState = StartState.TeamAskForConfirm;
                    }
        }
        else
        {
                        string ConfirmResult = OblefenBlueOdyssey.ReadFileInput(OblefenBlueOdyssey.ServiceConfirm);
                        if (!String.IsNullOrEmpty(ConfirmResult) && ConfirmResult.Equals(OblefenBlueOdyssey.ServiceAccept))
                        {
                            m_StartState = StartState.Opening;
                        }
                        else
                        {
                            m_StartState = StartState.TeamAskForConfirm;
                        }
        }
    }

    /// <summary>
    /// A null message or any value other than ServiceAccept counts as refusal, which clears
    /// NewsOpened and reopens the news page. Acceptance follows the same mount-or-Opening split as
    /// onAndroidWebViewFinish.
    /// </summary>
    public void onAndroidServiceReceived(string ReceivedMessage)
    {
        bool isTrue = false;
        if (ReceivedMessage != null && ReceivedMessage.Equals(OblefenBlueOdyssey.ServiceAccept))
        {
            isTrue = true;
        }

        if (GData.PatchManager.m_ServerType != PatchManager.SERVERTYPE.TEAM && !b_IsInit)
        {
            if (isTrue)
            {
                GData.dataLoadManager.MountVersion();

                m_StartState = StartState.WaitToStart;
            }
            else
            {
                NewsOpened = false;
                m_StartState = StartState.OpenNewsWebView;
            }
        }
        else
        {
            if (isTrue)
            {
                m_StartState = StartState.Opening;
            }
            else
            {
                NewsOpened = false;
                m_StartState = StartState.OpenNewsWebView;
            }
        }
    }


    /// <summary>
    /// Unmounts and drops cached assets, removes the error window if one was created, and empties
    /// the static data tables so a later load starts from empty tables.
    /// </summary>
    public void OnDestroy()
    {
        GData.UnmountAll();
        GData.dataLoadManager.DestroyAllCache(-1.0f);
        Resources.UnloadUnusedAssets();
        if (m_ErrorWnd != null)
        {
            Destroy(m_ErrorWnd.gameObject);
        }

        _GAMEDATA_<uint, _STRINGDATA_>.Clear();
        _GAMEDATA_<uint, _ITEMDATA_>.Clear();
        _GAMEDATA_<uint, _MAGICDATA_>.Clear();
        _GAMEDATA_<uint, _EXPDATA_>.Clear();
        _GAMEDATA_<uint, _JOBDATA_>.Clear();
        _GAMEDATA_<uint, _ATTRIBDATA_>.Clear();

        _GAMEDATA_<uint, _MONSTERDATA_>.Clear();
        _GAMEDATA_<uint, _AIEVENTDATA_>.Clear();

        _GAMEDATA_<uint, _STAGEDATA_>.Clear();
        _GAMEDATA_<uint, _EVENTDATA_>.Clear();
        _GAMEDATA_<uint, _DROP_>.Clear();
        _GAMEDATA_<uint, _RESERVEDDATA_>.Clear();
        _GAMEDATA_<uint, _FILTERDATA_>.Clear();
        _GAMEDATA_<ulong, _OBJECTDATA_>.Clear();

        _GAMEDATA_<uint, _QUESTDATA_>.Clear();

        _GAMEDATA_<uint, _SHOPDATA_>.Clear();
        _GAMEDATA_<uint, _EXCHANGEDATA_>.Clear();

        _GAMEDATA_<uint, _PETDATA_>.Clear();

        _GAMEDATA_<uint, _ICONDATA_>.Clear();
    }

    /// <summary>
    /// The quit notice is sent only while a NetworkTask exists.
    /// </summary>
    public void OnApplicationQuit()
    {
        if (GData.TryGetTask(TaskType.NetworkTask))
        {
            string l_message = "print quit game";
            NetworkTask.PostPacket(new Solleren.Network.Protocols.GameClient.GameServer.RequestDebugCommand() { command = l_message});
        }
    }

    /// <summary>
    /// Each call discards whatever scheduler GData holds and starts a new one at once, unlike the
    /// main scheduler, whose Start waits for FirstSetup.
    /// </summary>
    private void BuildConnectVersion()
    {
        GData.taskScheduler = new TaskScheduler(this);

        GData.taskScheduler.Awake();
        GData.taskScheduler.Start();
        GData.taskScheduler.AddTask(new NetworkTask(50));
        GData.taskScheduler.AddTask(new CheckVersion(50));
    }

    /// <summary>
    /// Setting the scheduler to null stops the frame methods from ticking it until a new one is
    /// built.
    /// </summary>
    private void CompleteCheckVersion()
    {
        GData.taskScheduler.ReleaseTask(GData.taskScheduler.GetTask(TaskType.CheckVersion));
        GData.taskScheduler.ReleaseTask(GData.taskScheduler.GetTask(TaskType.NetworkTask));

        GData.taskScheduler = null;
    }
}
