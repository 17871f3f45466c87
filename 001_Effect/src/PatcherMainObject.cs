/*
 * Runs an asset-bundle patch as a state machine that Update advances once per frame. It downloads
 * a remote version list, parses it, and fills a mount queue. For each queued entry it either
 * downloads the bundle first or goes straight to mounting it through a DataLoader; a downloaded
 * bundle is written under WriteBase only after its MD5 matches. DownloadManager and DataLoader
 * callbacks move the state on, working through the shared currentDownload, CurrentMountObject,
 * queues and byte counters. While bundles load it shows progress, an estimated time and a walking
 * monster, and any error opens a warning window whose buttons restart the update or quit.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Oblefen.BlueOdyssey;
using Solleren.Utils;

[System.Serializable]
public class PatcherMainObject : MonoBehaviour
{
    /// <summary>
    /// Progress bar and status text, shown from StandByToUpdate until the update finishes or fails.
    /// </summary>
    public UISlider m_UpdateStateSlider;
    /// <summary>
    /// Warning window built in Awake and reused for every error and storage message; OnDestroy
    /// removes it along with this object.
    /// </summary>
    protected UIButton m_ErrorWnd;

    /// <summary>
    /// Looked up on the first StandByToUpdate call, then kept for later retries.
    /// </summary>
    private DataLoadManager dataLoadManager;
    /// <summary>
    /// DataLoader for the bundle currently mounting; Mount sets it and onMountComplete clears it.
    /// </summary>
    private DataLoader CurrentMountObject;

    /// <summary>
    /// States that Update switches on. Names are used as written; CheckLocalAssetBundle is the loop
    /// point that takes the next queued bundle.
    /// </summary>
    enum Pstate
    {
        DoNothing,
        WatiForStartUpdate,
        StandByForUpdate,
        WaitUserAction,
        ReqRemoteVersion,
        WaitRemoteVersion,
        WaitRemoteAssetBundle,
        ReqLocalAssetBundle,
        WaitLocalAssetBundle,
        CheckLocalAssetBundle,
        FinishAllUpdate,
        ErrorOccured
    }

    private Pstate  state;

    /// <summary>
    /// Every entry from the remote list, mounted one at a time in list order by the
    /// CheckLocalAssetBundle state.
    /// </summary>
    private Queue<AssetBundleInfo>  mountQueue  = new Queue<AssetBundleInfo>();
    private Queue<AssetBundleInfo>  updateQueue = new Queue<AssetBundleInfo>();

    private System.Collections.ArrayList            remoteABInfoList    = new System.Collections.ArrayList();    
    private System.Collections.ArrayList            writeABInfoList     = new System.Collections.ArrayList();

    /// <summary>
    /// StartTime holds DateTime ticks (100 ns each) from the moment the remote list was parsed, and
    /// the remaining-time estimate measures from it. StartWalkTime is the tick at or after which
    /// the monster may walk.
    /// </summary>
    private long StartTime = 0;
    private long RemainTime = 0;
    private long DownloadSize = 0;
    private long StartWalkTime = 0;

    /// <summary>
    /// Speed of the monster's "fp" clip when it spawns; OnWalk and OnIdle reset the walk clip to
    /// this speed, and it divides the step taken each frame.
    /// </summary>
    private float m_fOriSpeed = 0f;                //原始走路動畫速度
    private float m_fNowSpeed = 0f;             //現在走路動畫速度
    
    private string EstimateTime;
    /// <summary>
    /// When set, the next progress frame spawns a monster. It is raised once the list is parsed and
    /// again whenever a monster walks off past x = 400.
    /// </summary>
    private bool m_bLoadMonster = false;
    private bool m_bTapButton = false;
    private GameObject m_PrefabObject = null;
    private GameObject m_NPCObject = null;
    /// <summary>
    /// The entry now being downloaded or mounted. Callbacks read its Filename, Md5, Size and
    /// Version, so it must be set before they fire.
    /// </summary>
    private AssetBundleInfo   currentDownload = null;
    /// <summary>
    /// Bytes of bundles already mounted; the current bundle's partial progress is added on top for
    /// display.
    /// </summary>
    private long currentDownloadSize = 0;
    private long TotalDownloadSize = 0;
    private bool UpdateSucess = false;
    /// <summary>
    /// Makes sure the low-storage warning is shown at most once per component lifetime, since the
    /// flag is never reset.
    /// </summary>
    private bool m_bWaraing = false;

    /// <summary>
    /// True only after the FinishAllUpdate state has run; the error state and a restart set it back
    /// to false.
    /// </summary>
    public bool SUCCESS
    {
        get { return UpdateSucess; }
    }
    /// <summary>
    /// Fills a filename-keyed pool from tab-separated lines of exactly five columns (version,
    /// filename, size, md5, load flag) and skips any other line, including the empty ones that
    /// splitting "\r\n" on both characters leaves. VersionNum drops the dots, so "1.2.3" becomes
    /// 123. A repeated filename makes SortedDictionary.Add throw, and a size or version that is not
    /// numeric throws from Parse.
    /// </summary>
    private void parseVersionText(string vtext, ref SortedDictionary<string, AssetBundleInfo> assetBundleList)
    {
        assetBundleList.Clear();
        string[] lines = vtext.Split(new char[] { '\r', '\n' });
        foreach (string line in lines)
        {
            string[] token = line.Split(new char[] { '\t' });
            if (token.Length == 5)
            {
                AssetBundleInfo assetBundleInfo = new AssetBundleInfo();
                assetBundleInfo.Version = token[0];
                assetBundleInfo.Filename = token[1];
                assetBundleInfo.Size = long.Parse(token[2]);
                assetBundleInfo.Md5 = token[3];
                assetBundleInfo.Needload = token[4];
                assetBundleInfo.VersionNum = int.Parse(token[0].Replace(".", string.Empty));
                assetBundleList.Add(token[1], assetBundleInfo);
            }
        }
    }
    /// <summary>
    /// Four-column variant for the full-download list: version, filename, size and md5. It keeps
    /// duplicates in list order and sets neither the load flag nor VersionNum.
    /// </summary>
    private void parseVersionText(string vtext, ref ArrayList assetBundleList)
    {
        assetBundleList.Clear();
        string[] lines = vtext.Split(new char[] { '\r', '\n' });
        foreach (string line in lines)
        {
            string[] token = line.Split(new char[] { '\t' });
            if (token.Length == 4)
            {
                AssetBundleInfo assetBundleInfo = new AssetBundleInfo();
                assetBundleInfo.Version = token[0];
                assetBundleInfo.Filename = token[1];
                assetBundleInfo.Size = long.Parse(token[2]);
                assetBundleInfo.Md5 = token[3];
                assetBundleList.Add(assetBundleInfo);
            }
        }
    }
    /// <summary>
    /// Only collects the entry in writeABInfoList; nothing is written to disk here.
    /// </summary>
    private void updateVersionText(AssetBundleInfo ABInfo)
    {
        writeABInfoList.Add(ABInfo);
    }
    /// <summary>
    /// Accepts a path only if its full form starts with the resolved write root (ordinal compare)
    /// and is strictly longer, so the root itself is refused. An empty WriteBase falls back to the
    /// working directory plus a separator. Any exception from path resolution counts as outside.
    /// </summary>
    private static bool IsInsideWriteBase(string fullPath)
    {
        try
        {
            string basePath = AssetBundleJunction.WriteBase;
            string root = string.IsNullOrEmpty(basePath) ? Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar : Path.GetFullPath(basePath);
            string target = Path.GetFullPath(fullPath);
            return target.Length > root.Length && target.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }
    /// <summary>
    /// DownloadManager callback for the version list. It unmounts all current bundles, parses the
    /// list by patch type, sums the display total, queues every entry for mounting, then starts the
    /// mount loop.
    /// </summary>
    public void onRemoteVersionTextDownloadComplete(WWW download)
    {
        dataLoadManager.UnmountAll();
        switch (GData.PatchManager.PatchType)
        {
            case PatchManager.PATCHTYPE.PART_DOWNLOAD:
                // Partial mode writes into the shared static pool that onMountComplete later
                // updates, not into a local list.
                parseVersionText(download.text, ref DataLoadManager.SystemAssetBundleInfoPool);
                break;
            case PatchManager.PATCHTYPE.ALL_DOWNLOAD:
                parseVersionText(download.text, ref remoteABInfoList);
                break;
        }

        string baseRoot = Solleren.Utils.Patcher.HttpServerURL;

        switch(GData.PatchManager.PatchType)
        {
            case PatchManager.PATCHTYPE.PART_DOWNLOAD:
                {
                    // In partial mode only entries flagged "1" count toward the progress total,
                    // yet every entry is still queued for mounting.
                    foreach (KeyValuePair<string, AssetBundleInfo> p in DataLoadManager.SystemAssetBundleInfoPool)
                    {
                        if(p.Value.Needload == "1")
                        {
                            TotalDownloadSize += p.Value.Size;
                        }
                        // The cache key is the server URL plus the filename, with the dotted
                        // version collapsed to an integer (for example "2.0.1" becomes 201).
                        if (!Caching.IsVersionCached(baseRoot + p.Value.Filename, int.Parse(p.Value.Version.Replace(".", string.Empty))))
                        {
                            updateQueue.Enqueue(p.Value);
                        }
                        mountQueue.Enqueue(p.Value);
                        updateVersionText(p.Value);
                    }
                }
                break;
            case PatchManager.PATCHTYPE.ALL_DOWNLOAD:
                {
                    foreach (AssetBundleInfo assetbundleInfo in remoteABInfoList)
                    {
                        TotalDownloadSize += assetbundleInfo.Size;
                        if (!Caching.IsVersionCached(baseRoot + assetbundleInfo.Filename, int.Parse(assetbundleInfo.Version.Replace(".", string.Empty))))
                        {
                            updateQueue.Enqueue(assetbundleInfo);
                        }
                        mountQueue.Enqueue(assetbundleInfo);
                        updateVersionText(assetbundleInfo);
                    }
                }
                break;
        }
        // Start of the remaining-time clock. Raising m_bLoadMonster spawns a monster on the first
        // progress frame that has completed bytes.
        StartTime = System.DateTime.Now.Ticks;
        m_bLoadMonster = true;
        state = Pstate.CheckLocalAssetBundle;
    }
    /// <summary>
    /// Checks a downloaded bundle against its listed MD5 and against the write-root check. Only
    /// when both pass are the bytes written under WriteBase and the bundle handed on to be mounted.
    /// </summary>
    private void onRemoteAssetBundlesDownloadComplete(WWW download)
    {
        string dMD5 = Digest.Md5(download.bytes);
        string writePath = AssetBundleJunction.WriteBase + currentDownload.Filename;

        if (currentDownload.Md5.Equals(dMD5) && IsInsideWriteBase(writePath))
        {
            // Makes sure the write root exists before the write.
            AssetBundleJunction.MakeDirectories(AssetBundleJunction.WriteBase);
            File.WriteAllBytes(writePath, download.bytes);
            state = Pstate.ReqLocalAssetBundle;
        }
        else
        {
            GData.debugMsg = currentDownload.Filename + " Mount RemoteAssetBundlesDownload Error";
            m_ErrorWnd.gameObject.SetActive(true);
            enableErrorWnd();
            _STRINGDATA_ data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3122);
            ActiveWarningWnd activeWarningWnd = null;
            if (data != null)
            {
                activeWarningWnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
                if (activeWarningWnd != null)
                {
                    activeWarningWnd.m_Context.Text = data.pString;
                }
            }
            state = Pstate.ErrorOccured;
        }
    }

    /// <summary>
    /// DataLoader success callback. It records the mount, adds the bundle to the global downloaded
    /// table and counts its size as done. In partial mode it marks the pool entry mounted, creating
    /// the entry if absent. It then deletes the file written under WriteBase and returns to
    /// CheckLocalAssetBundle for the next bundle.
    /// </summary>
    public void onMountComplete(string assetBundleName)
    {
        GData.debugMsg = assetBundleName + " Mount OK";
        
        {
            MountInformation mountInfo = new MountInformation(assetBundleName, CurrentMountObject);
            dataLoadManager.MountAdd(mountInfo);
            Oblefen.GameData.GameData.g_DownloadAssetBundle.Add(assetBundleName, CurrentMountObject.assetBundle);
        }

        // Computed before currentDownload is cleared further down; the delete relies on this name.
        string fullPath = AssetBundleJunction.WriteBase + currentDownload.Filename;
        currentDownloadSize += currentDownload.Size;
        switch(GData.PatchManager.PatchType)
        {
            case PatchManager.PATCHTYPE.PART_DOWNLOAD:
                {
                    AssetBundleInfo abInfo;
                    if (DataLoadManager.SystemAssetBundleInfoPool.TryGetValue(assetBundleName, out abInfo))
                    {
                        abInfo.State = AssetBundleInfo.ASSTATE.SATAE_MOUNT;
                    }
                    else
                    {
                        Debug.Log("AssetBundleInfo Still Null Ready to Add!!: " + assetBundleName);
                        abInfo = new AssetBundleInfo();
                        abInfo.Filename = assetBundleName;
                        abInfo.State = AssetBundleInfo.ASSTATE.SATAE_MOUNT;
                        DataLoadManager.SystemAssetBundleInfoPool.Add(assetBundleName, abInfo);
                    }
                    // The file is deleted only if it passes the write-root check and exists, so a
                    // bundle that came straight from cache has nothing to remove.
                    if (IsInsideWriteBase(fullPath) && File.Exists(fullPath))
                    {
                        File.Delete(fullPath);
                    }
                }
                break;
            case PatchManager.PATCHTYPE.ALL_DOWNLOAD:
                {
                    if (IsInsideWriteBase(fullPath) && File.Exists(fullPath))
                    {
                        File.Delete(fullPath);
                    }
                }
                break;
        }

        // Both references are cleared before the state change so that WaitLocalAssetBundle no
        // longer treats this bundle as in progress.
        CurrentMountObject = null;

        currentDownload = null;

        state = Pstate.CheckLocalAssetBundle;
    }

    /// <summary>
    /// DataLoader failure callback. It destroys the loader component, deletes any file written for
    /// this bundle, clears currentDownload and opens the retry-or-quit window.
    /// </summary>
    public void onMountError(Exception e)
    {
        Destroy(CurrentMountObject);
        GData.debugMsg = e.Message;
        
        string fullPath = AssetBundleJunction.WriteBase + currentDownload.Filename;
        if (IsInsideWriteBase(fullPath) && File.Exists(fullPath))
        {
            File.Delete(fullPath);
        }
        currentDownload = null;

        m_ErrorWnd.gameObject.SetActive(true);
        enableErrorWnd();
        _STRINGDATA_ data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3122);
        ActiveWarningWnd activeWarningWnd = null;
        if (data != null)
        {
            activeWarningWnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
            if (activeWarningWnd != null)
            {
                activeWarningWnd.m_Context.Text = data.pString;
            }
        }
        state = Pstate.ErrorOccured;
    }
    /// <summary>
    /// DownloadManager failure callback for both the version list and bundle downloads; it leaves
    /// the queues and counters for StandByToUpdate to reset on retry.
    /// </summary>
    public void onError(Exception e)
    {
        m_ErrorWnd.gameObject.SetActive(true);
        enableErrorWnd();
        _STRINGDATA_ data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3122);
        ActiveWarningWnd activeWarningWnd = null;
        if (data != null)
        {
            activeWarningWnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
            if (activeWarningWnd != null)
            {
                activeWarningWnd.m_Context.Text = data.pString;
            }
        }
        state = Pstate.ErrorOccured;
    }
    
    /// <summary>
    /// Creates a GameObject named after the bundle path and adds a DataLoader to it. The callbacks
    /// are set before AsyncMount so that success or failure returns to onMountComplete or
    /// onMountError.
    /// </summary>
    private void Mount(string assetBundlePath, int ABversion)
    {
        GameObject gameObj = new GameObject();
        gameObj.name = assetBundlePath;
        CurrentMountObject = gameObj.AddComponent(typeof(DataLoader)) as DataLoader;
        CurrentMountObject.tag = "AssetBundle";
        CurrentMountObject.SetMountCompleteCallbackDelegate(onMountComplete);
        CurrentMountObject.SetErrorCallbackDelegate(onMountError);
        CurrentMountObject.AsyncMount(assetBundlePath, ABversion);
    }

    /// <summary>
    /// Download-phase display. Done bytes are the current bundle's fraction times its size plus
    /// earlier bundles; for example 0.5 × 1000 + 3000 = 3500. While there are completed bytes it
    /// also drives the monster and a time estimate; otherwise it shows the fallback text 749.
    /// </summary>
    private void showDownloadProgress()
    {
        m_UpdateStateSlider.Text = string.Empty;
        if (currentDownload != null)
        {
            DownloadSize = (long)(DownloadManager.GetDownloadProgress() * currentDownload.Size + currentDownloadSize);
            
            // Zero completed bytes means no rate to estimate from yet, so this branch is skipped
            // until one bundle has mounted.
            if (currentDownloadSize != 0)
            {
                if(m_bLoadMonster)
                {
                    ShowMonster();
                    m_bLoadMonster = false;
                }
                else
                {
                    // Once past x = 400 the monster is destroyed, and the flag spawns a new one on
                    // the next frame.
                    if (m_NPCObject.transform.position.x >= 400f)
                    {
                        Destroy(m_NPCObject);
                        m_NPCObject = null;
                        m_bLoadMonster = true;
                    }
                    else
                    {
                        //停止按鈕後3秒內開始走
                        if (System.DateTime.Now.Ticks - StartWalkTime >= 0)
                        {
                            //開始走
                            if (!m_bTapButton)
                            {
                                OnWalk();
                            }

                            // Each frame moves the monster by the current-to-original speed ratio:
                            // 1 unit at normal speed, and more after OnButton has sped the walk
                            // up.
                            m_NPCObject.transform.position = m_NPCObject.transform.position + new Vector3(m_fNowSpeed / m_fOriSpeed, 0f, 0f);

                            //3秒沒按按鈕停止
                            if (System.DateTime.Now.Ticks - StartWalkTime >= 30000000)
                            {
                                OnIdle();
                            }
                        }
                    }
                }
                // Remaining seconds = bytes left × elapsed ticks ÷ bytes done ÷ 10^7 ticks per
                // second. For example, total 10000, done 2500 and 5 s elapsed give 7500 ×
                // 50,000,000 ÷ 2500 ÷ 10^7 = 15 s.
                RemainTime = ((TotalDownloadSize - DownloadSize) * (System.DateTime.Now.Ticks - StartTime)) / DownloadSize / 10000000;
                // Estimates of 30 minutes or more show text 749 in place of minutes and seconds.
                if(RemainTime / 60 >= 30)
                {
                    m_UpdateStateSlider.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(747).pString, _GAMEDATA_<uint, _STRINGDATA_>.GetData(749).pString);
                }
                else
                {
                    EstimateTime = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(748).pString, RemainTime / 60, RemainTime % 60);
                    m_UpdateStateSlider.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(747).pString, EstimateTime);
                }
            }
            else
            {
                m_UpdateStateSlider.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(747).pString, _GAMEDATA_<uint, _STRINGDATA_>.GetData(749).pString);
            }
            // Sizes are shown in MiB, dividing by 1024 × 1024.
            m_UpdateStateSlider.Text += ", " + string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(706).pString, (float)DownloadSize / (float)(1024 * 1024));
            m_UpdateStateSlider.Text += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(707).pString, (float)TotalDownloadSize / (float)(1024 * 1024));
        }
        // The bar shows completed plus in-progress bytes as a fraction of TotalDownloadSize.
        m_UpdateStateSlider.Value = (DownloadManager.GetDownloadProgress() * currentDownload.Size + currentDownloadSize) / TotalDownloadSize;
    }

    public void OnExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Resets the byte counters and both queues so that a retry starts clean, shows the progress
    /// bar and requests the remote list on the next frame.
    /// </summary>
    private void StandByToUpdate()
    {
        currentDownloadSize = 0;
        TotalDownloadSize = 0;
        mountQueue.Clear();
        updateQueue.Clear();
        if (dataLoadManager == null) dataLoadManager = GData.gameMainObject.GetComponent<DataLoadManager>();
        m_UpdateStateSlider.gameObject.SetActive(true);
        state = Pstate.ReqRemoteVersion;
    }

    /// <summary>
    /// Builds the shared warning window hidden with its button targets cleared, so nothing fires
    /// before an error wires them.
    /// </summary>
    private void Awake()
    {
        state = Pstate.DoNothing;
        GameObject window = (GameObject)Instantiate(GData.dataLoadManager.LoadObject("ErrorWnd", "Data/GUI/PatchWnd/"));
        m_ErrorWnd = window.GetComponent<UIButton>();
        window.SetActive(false);
        disableErrorWnd();
    }

    protected void disableErrorWnd()
    {
        ActiveWarningWnd activeWarningWnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
        activeWarningWnd.m_ButtonOK.scriptWithMethodToInvoke = null;
        activeWarningWnd.m_ButtonOK.methodToInvoke = string.Empty;
        activeWarningWnd.m_ButtonCancel.scriptWithMethodToInvoke = null;
        activeWarningWnd.m_ButtonCancel.methodToInvoke = string.Empty;
    }
    /// <summary>
    /// The buttons call methods by name, so renaming onErrorReupdate or onErrorQuit would silently
    /// break the window.
    /// </summary>
    protected void enableErrorWnd()
    {
        ActiveWarningWnd activeWarningWnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
        activeWarningWnd.m_ButtonOK.scriptWithMethodToInvoke = this;
        activeWarningWnd.m_ButtonOK.methodToInvoke = "onErrorReupdate";
        activeWarningWnd.m_ButtonCancel.scriptWithMethodToInvoke = this;
        activeWarningWnd.m_ButtonCancel.methodToInvoke = "onErrorQuit";
    }

    void Start()
    {
        if (m_ErrorWnd != null)
        {
            m_ErrorWnd.gameObject.SetActive(false);
            disableErrorWnd();
        }
    }

    /// <summary>
    /// Arms the component; AskToStart only begins an update from this state.
    /// </summary>
    public void SetWaitForStartUpdate()
    {
        state = Pstate.WatiForStartUpdate;
    }

    public void Stop()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Entry point for a start request. It finishes at once if an earlier run succeeded, starts if
    /// armed, and shows the retry-or-quit window with text 3123 if a previous error is waiting for
    /// the user. In any other state it only reactivates the object.
    /// </summary>
    public void AskToStart()
    {
        this.gameObject.SetActive(true);
        if (UpdateSucess)
        {
            state = Pstate.FinishAllUpdate;
        }
        else if (state == Pstate.WatiForStartUpdate)
        {
            m_ErrorWnd.gameObject.SetActive(false);
            disableErrorWnd();
            state = Pstate.StandByForUpdate;
        }
        else if(state == Pstate.WaitUserAction)
        {
            m_ErrorWnd.gameObject.SetActive(true);
            enableErrorWnd();
            _STRINGDATA_ data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3123);
            ActiveWarningWnd activeWarningWnd = null;
            if (data != null)
            {
                activeWarningWnd = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
                if (activeWarningWnd != null)
                {
                    activeWarningWnd.m_Context.Text = data.pString;
                }
            }
            state = Pstate.ErrorOccured;
        }
    }

    public void onErrorQuit()
    {
        disableErrorWnd();
        Application.Quit();
    }

    /// <summary>
    /// Target of both buttons in the low-storage warning. It hides the window but wires the buttons
    /// back to retry and quit.
    /// </summary>
    public void onErrorConfirm()
    {
        m_ErrorWnd.gameObject.SetActive(false);
        enableErrorWnd();
    }

    /// <summary>
    /// OK button of the error window; restarts the whole update through StandByToUpdate.
    /// </summary>
    public void onErrorReupdate()
    {
        m_ErrorWnd.gameObject.SetActive(false);
        disableErrorWnd();
        StandByToUpdate();
    }


    private void OnDestroy()
    {
        if (m_ErrorWnd != null)
        {
            Destroy(m_ErrorWnd.gameObject);
        }
    }
    
    //加載怪物
    private void ShowMonster()
    {
        string MonsterID = string.Empty;
        // Any value outside 1–3 falls back to the first model.
        switch(Oblefen.Random.GetRandomInt(1, 3))
        {
            case 1:
                MonsterID = "40017";
                break;
            case 2:
                MonsterID = "40021";
                break;
            case 3:
                MonsterID = "40011";
                break;
            default:
                MonsterID = "40017";
                break;
        };
        m_PrefabObject = GData.dataLoadManager.Load("Data/model/monster/" + MonsterID + "/" + MonsterID);

        // Nothing is spawned while a monster already exists or when the model fails to load.
        if(m_PrefabObject != null && m_NPCObject == null)
        {
            Animation NPCAnim = m_PrefabObject.GetComponent<Animation>();

            if(NPCAnim != null)
            {
                NPCAnim.Play("fp");
                AnimationState animState = NPCAnim["fp"];
                m_fOriSpeed = NPCAnim["fp"].speed;
                if (animState != null)
                {
                    animState.wrapMode = WrapMode.Loop;
                }
            }

            m_NPCObject = (GameObject)Instantiate(m_PrefabObject);
            m_NPCObject.SetActive(true);
            m_NPCObject.name = m_PrefabObject.name;
            m_NPCObject.transform.parent = this.transform;
            m_NPCObject.transform.position = this.transform.position + new Vector3(-400, -170, -40);
            m_NPCObject.transform.localScale = Vector3.one;

            // Combined renderer bounds of the instance. Every renderer is also moved to the GUI
            // layer so that the UI camera draws it.
            Vector3 vMax = new Vector3(System.Single.MinValue, System.Single.MinValue, System.Single.MinValue);
            Vector3 vMin = new Vector3(System.Single.MaxValue, System.Single.MaxValue, System.Single.MaxValue);
            foreach (Renderer child in m_NPCObject.GetComponentsInChildren<Renderer>(true))
            {
                child.gameObject.layer = LayerMask.NameToLayer("GUI");

                vMax.x = Mathf.Max(child.bounds.max.x, vMax.x);
                vMax.y = Mathf.Max(child.bounds.max.y, vMax.y);
                vMax.z = Mathf.Max(child.bounds.max.z, vMax.z);
                vMin.x = Mathf.Min(child.bounds.min.x, vMin.x);
                vMin.y = Mathf.Min(child.bounds.min.y, vMin.y);
                vMin.z = Mathf.Min(child.bounds.min.z, vMin.z);
            }

            // Scale fits the model into 200 × 140 units, capped at 400. For example, bounds 0.5
            // wide and 1 tall give min(400, 140) = 140.
            float scale = Mathf.Min(200f / (vMax.x - vMin.x), 140f / (vMax.y - vMin.y));
            if(scale > 400f)
            {
                scale = 400f;
            }
            m_NPCObject.transform.localScale = new Vector3(scale, scale, scale);
            m_NPCObject.transform.Rotate(new Vector3(0f, 120f, 0f));

            m_bTapButton = false;
            // 30,000,000 ticks is 3 seconds, so walking starts 3 s after spawning.
            StartWalkTime = System.DateTime.Now.Ticks + 30000000;
        }
    }

    //按下去時
    private void OnButton()
    {
        if(m_NPCObject != null)
        {
            m_NPCObject.animation.Play("wk");
            AnimationState animState = m_NPCObject.animation["wk"];
            m_NPCObject.animation["wk"].speed = m_NPCObject.animation["wk"].speed + 0.2f;
            m_fNowSpeed = m_NPCObject.animation["wk"].speed;
            if (animState != null)
            {
                animState.wrapMode = WrapMode.Loop;
            }

            m_bTapButton = true;
        }
        StartWalkTime = System.DateTime.Now.Ticks;
    }

    //走路
    private void OnWalk()
    {
        if(m_NPCObject != null)
        {
            m_NPCObject.animation.Play("wk");
            AnimationState animState = m_NPCObject.animation["wk"];
            m_NPCObject.animation["wk"].speed = m_fOriSpeed;
            m_fNowSpeed = m_NPCObject.animation["wk"].speed;
            if (animState != null)
            {
                animState.wrapMode = WrapMode.Loop;
            }

            m_bTapButton = true;
        }
        StartWalkTime = System.DateTime.Now.Ticks;
    }

    //待機
    private void OnIdle()
    {
        if(m_NPCObject != null)
        {
            m_NPCObject.animation.Play("fp");
            AnimationState animState = m_NPCObject.animation["fp"];
            m_NPCObject.animation["wk"].speed = m_fOriSpeed;
            if (animState != null)
            {
                animState.wrapMode = WrapMode.Loop;
            }

            m_bTapButton = false;
        }
        StartWalkTime = System.DateTime.Now.Ticks + 30000000;
    }
    
    // Update is called once per frame
    void Update()
    {
        _STRINGDATA_ data = null;
        switch (state)
        {
            case Pstate.StandByForUpdate:
                StandByToUpdate();
                break;
            case Pstate.WaitUserAction:
                //do nothing
                break;
            case Pstate.ReqRemoteVersion:
                DownloadManager.Download(dataLoadManager.version, false, onRemoteVersionTextDownloadComplete, onError);
                state = Pstate.WaitRemoteVersion;
                break;
            case Pstate.WaitRemoteVersion:
                data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(702);
                if (data != null)
                {
                    m_UpdateStateSlider.Text = data.pString;
                }
                // During the version download the bar shows that single file's progress.
                m_UpdateStateSlider.Value = DownloadManager.GetDownloadProgress();
                break;
            case Pstate.WaitRemoteAssetBundle:
                showDownloadProgress();
                break;
            // Takes the next bundle. It is downloaded when not cached under ReadBase (or the
            // server URL if ReadBase is empty); otherwise it is mounted directly. An empty queue
            // finishes the update.
            case Pstate.CheckLocalAssetBundle:
                if (mountQueue.Count == 0)
                {
                    state = Pstate.FinishAllUpdate;
                }
                else
                {
                    currentDownload = mountQueue.Dequeue();
                    string baseRoot = string.IsNullOrEmpty(AssetBundleJunction.ReadBase) ? Solleren.Utils.Patcher.HttpServerURL : AssetBundleJunction.ReadBase;
                    switch(GData.PatchManager.PatchType)
                    {
                        case PatchManager.PATCHTYPE.PART_DOWNLOAD:
                            // Partial-mode entries flagged "11" or "12" are skipped. The state
                            // stays CheckLocalAssetBundle, so the next frame takes the following
                            // entry.
                            if (currentDownload.Needload != "11" && currentDownload.Needload != "12")
                            {
                                if (!Caching.IsVersionCached(baseRoot + currentDownload.Filename, int.Parse(currentDownload.Version.Replace(".", string.Empty))))
                                {
                                    //檢查儲存空間是否足夠更新
                                    long storage = OblefenBlueOdyssey.GetSDCardStorage();
                                    // Storage is compared with three times Size ÷ 1024; for
                                    // example, a 2,048,000 byte bundle needs at least 6000. A
                                    // failed check only shows a warning and the download still
                                    // goes ahead.
                                    if (storage == 0 || storage < (currentDownload.Size / 1024) * 3)
                                    {
                                        if (!m_bWaraing)
                                        {
                                            m_ErrorWnd.gameObject.SetActive(true);
                                            //警告儲存空間不足
                                            _STRINGDATA_ data1 = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3121);
                                            ActiveWarningWnd activeWarningWnd1 = null;
                                            if (data1 != null)
                                            {
                                                activeWarningWnd1 = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
                                                if (activeWarningWnd1 != null)
                                                {
                                                    activeWarningWnd1.m_Context.Text = data1.pString;
                                                }
                                            }
                                            // The window's buttons are rewired to the dismiss
                                            // handler so that this warning does not restart the
                                            // update.
                                            activeWarningWnd1.m_ButtonOK.scriptWithMethodToInvoke = this;
                                            activeWarningWnd1.m_ButtonOK.methodToInvoke = "onErrorConfirm";
                                            activeWarningWnd1.m_ButtonCancel.scriptWithMethodToInvoke = this;
                                            activeWarningWnd1.m_ButtonCancel.methodToInvoke = "onErrorConfirm";
                                            m_bWaraing = true;
                                        }
                                    }
                                    DownloadManager.Download(currentDownload.Filename, false, onRemoteAssetBundlesDownloadComplete, onError);
                                    state = Pstate.WaitRemoteAssetBundle;
                                }
                                else
                                {
                                    state = Pstate.ReqLocalAssetBundle;
                                }
                            }
                            break;
                        case PatchManager.PATCHTYPE.ALL_DOWNLOAD:
                            if (!Caching.IsVersionCached(baseRoot + currentDownload.Filename, int.Parse(currentDownload.Version.Replace(".", string.Empty))))
                            {
                                //檢查儲存空間是否足夠更新
                                long storage = OblefenBlueOdyssey.GetSDCardStorage();
                                if (storage == 0 || storage < (currentDownload.Size / 1024) * 3)
                                {
                                    if (!m_bWaraing)
                                    {
                                        m_ErrorWnd.gameObject.SetActive(true);
                                        //警告儲存空間不足
                                        _STRINGDATA_ data1 = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3121);
                                        ActiveWarningWnd activeWarningWnd1 = null;
                                        if (data1 != null)
                                        {
                                            activeWarningWnd1 = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>();
                                            if (activeWarningWnd1 != null)
                                            {
                                                activeWarningWnd1.m_Context.Text = data1.pString;
                                            }
                                        }
                                        activeWarningWnd1.m_ButtonOK.scriptWithMethodToInvoke = this;
                                        activeWarningWnd1.m_ButtonOK.methodToInvoke = "onErrorConfirm";
                                        activeWarningWnd1.m_ButtonCancel.scriptWithMethodToInvoke = this;
                                        activeWarningWnd1.m_ButtonCancel.methodToInvoke = "onErrorConfirm";
                                        m_bWaraing = true;
                                    }
                                }
                                DownloadManager.Download(currentDownload.Filename, false, onRemoteAssetBundlesDownloadComplete, onError);
                                state = Pstate.WaitRemoteAssetBundle;
                            }
                            else
                            {
                                state = Pstate.ReqLocalAssetBundle;
                            }
                            break;
                    }
                }
                break;
            case Pstate.ReqLocalAssetBundle:
                // Mounts by filename and the same collapsed version number that the cache check
                // used.
                Mount(currentDownload.Filename, int.Parse(currentDownload.Version.Replace(".", string.Empty)));
                state = Pstate.WaitLocalAssetBundle;
                break;
            // Same display as showDownloadProgress, but the in-progress fraction comes from the
            // DataLoader instead of the downloader.
            case Pstate.WaitLocalAssetBundle:
                if (CurrentMountObject != null && currentDownload != null)
                {
                    DownloadSize = (long)(CurrentMountObject.GetProgress() * currentDownload.Size + currentDownloadSize);
                    
                    if (currentDownloadSize != 0)
                    {
                        if(m_bLoadMonster)
                        {
                            ShowMonster();
                            m_bLoadMonster = false;
                        }
                        else
                        {
                            if (m_NPCObject.transform.position.x >= 400f)
                            {
                                Destroy(m_NPCObject);
                                m_NPCObject = null;
                                m_bLoadMonster = true;
                            }
                            else
                            {
                                //停止按鈕後3秒內開始走
                                if (System.DateTime.Now.Ticks - StartWalkTime >= 0)
                                {
                                    //開始走
                                    if (!m_bTapButton)
                                    {
                                        OnWalk();
                                    }
                                    m_NPCObject.transform.position = m_NPCObject.transform.position + new Vector3(m_fNowSpeed / m_fOriSpeed, 0f, 0f);
                                    
                                    //3秒沒按按鈕停止
                                    if (System.DateTime.Now.Ticks - StartWalkTime >= 30000000)
                                    {
                                        OnIdle();
                                    }
                                }
                            }
                        }
                        RemainTime = ((TotalDownloadSize - DownloadSize) * (System.DateTime.Now.Ticks - StartTime)) / DownloadSize / 10000000;
                        if(RemainTime / 60 >= 30)
                        {
                            m_UpdateStateSlider.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(747).pString, _GAMEDATA_<uint, _STRINGDATA_>.GetData(749).pString);
                        }
                        else
                        {
                            EstimateTime = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(748).pString, RemainTime / 60, RemainTime % 60);
                            m_UpdateStateSlider.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(747).pString, EstimateTime);
                        }
                    }
                    else
                    {
                        m_UpdateStateSlider.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(747).pString, _GAMEDATA_<uint, _STRINGDATA_>.GetData(749).pString);
                    }
                    m_UpdateStateSlider.Text += ", " + string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(706).pString, (float)DownloadSize / (float)(1024 * 1024));
                    m_UpdateStateSlider.Text += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(707).pString, (float)TotalDownloadSize / (float)(1024 * 1024));
                }
                m_UpdateStateSlider.Value = (CurrentMountObject.GetProgress() * currentDownload.Size + currentDownloadSize) / TotalDownloadSize;
                break;
            // Success holds for one frame's work: flag set, bar hidden, then idle.
            case Pstate.FinishAllUpdate:
                UpdateSucess = true;
                m_UpdateStateSlider.gameObject.SetActive(false);

                state = Pstate.DoNothing;
                break;
            // Shows failure text 701 once, then waits in WaitUserAction until a button in the
            // warning window calls back.
            case Pstate.ErrorOccured:
                data = _GAMEDATA_<uint, _STRINGDATA_>.GetData(701);
                if (data != null)
                {
                    m_UpdateStateSlider.Text = data.pString;
                }
                UpdateSucess = false;
                m_UpdateStateSlider.gameObject.SetActive(false);
                state = Pstate.WaitUserAction;
                break;
        }
    }
}
