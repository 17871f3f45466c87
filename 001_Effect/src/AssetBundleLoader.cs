/*
 * Loads asset bundle packages one at a time. Callers queue packages by path, and the
 * ABStreamLoader coroutine takes the queue head. If that version is cached, the coroutine mounts
 * it straight away. Otherwise it checks free storage, downloads the package, checks its MD5,
 * writes it to disk and then mounts it. The Downloader and DataLoader callbacks move the shared
 * state forward: currentDownload, the queue head and the bDownload/bMount flags, which Update
 * reads to draw slider progress. Update also purges caches from time to time, and the class drives
 * a loading animation with random hints and an error window whose buttons change map or return to
 * title.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Oblefen;
using Oblefen.GameData;
using Oblefen.BlueOdyssey;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.NetworkTasks;
using Solleren.Title;
using Solleren.Utils;
using Solleren.FieldTasks;

[System.Serializable]
public class AssetBundleLoader : MonoBehaviour
{
    /// <summary>
    /// StartLoadingAnime moves REQUESTLOADING to LOADING. CloseLoadingAnime acts only in LOADING
    /// and moves it to COMPLETE. NOTLOADING is only the default value.
    /// </summary>
    public enum LOADINGANIME_STATE
    {
        NOTLOADING,
        REQUESTLOADING,
        LOADING,
        COMPLETE
    }

    [SerializeField]
    private DataLoadManager                 dataLoadManager     = null;
    /// <summary>
    /// Holds packages waiting to load. The head stays queued until its mount completes or its
    /// download or mount fails, so the queue empties only once every package has been tried.
    /// </summary>
    private Queue<AssetBundleInfo>          ABStreamQueue       = new Queue<AssetBundleInfo>();
    /// <summary>
    /// The package now in flight. Null lets the coroutine start the next one. It is always the
    /// queue head, because the complete and error handlers call Dequeue on that basis.
    /// </summary>
    private AssetBundleInfo currentDownload = null;
    /// <summary>
    /// Both components are added to the one GameObject the coroutine creates for each package. They
    /// are cleared together when a package finishes or fails.
    /// </summary>
    private DataLoader      CurrentMountObject = null;
    private Downloader      CurrentDownloadObject = null;

    /// <summary>
    /// bDownload and bMount tell Update which progress display to refresh each frame.
    /// </summary>
    private  bool bDownload = false;
    private  bool bMount = false;
    /// <summary>
    /// Set only by CloseABStreamLoader. The coroutine loop checks it once per frame and exits when
    /// it is true.
    /// </summary>
    private  bool bStreamEnd = false;
    private  long currentDownloadSize = 0;
    /// <summary>
    /// The coroutine adds the Size of every package it starts, cached ones included. It is reset to
    /// zero when a download completes and is shown in megabytes next to the current progress.
    /// </summary>
    private  long TotalDownloadSize = 0;

    //for loading anime
    public UIButton       m_HintButton;
    public SimpleSprite[]   m_LoadingAnime;
    //====

    protected GameObject    m_ErrorWnd      = null;
    public UISlider m_UpdateStateSlider = null;
    
    /// <summary>
    /// Static and only ever set to true here, so StartABStreamLoader starts the coroutine at most
    /// once for all instances.
    /// </summary>
    static bool IsABStreamLoaded = false;
    
	// Use this for initialization
	void Start ()
    {
        m_HintButton.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {

        if (bDownload)
        {
            showDownloadProgress();
        }

        if (bMount)
        {
            showMountProgress();
        }
        
        // Purges caches when more than five map or music packages have mounted since the last
        // purge, or every 300 seconds. With the counter at 5, the sixth map mount makes it 6 and
        // triggers a purge. Because of the else-if chain at most one purge runs per frame.
        // m_fReleaseTime starts at 0, so the first frame after time 0 purges and schedules the
        // next purge 300 seconds later.
        if (m_RecordMapNum > 5)
        {
            m_RecordMapNum = 0;
            GData.dataLoadManager.DestroyAllCache(60.0f);
            Resources.UnloadUnusedAssets();
        }
        else if (m_RecordMusicNum > 5)
        {
            m_RecordMusicNum = 0;
            GData.dataLoadManager.DestroyAllCache(60.0f);
            Resources.UnloadUnusedAssets();
        }
        else if (Time.time > m_fReleaseTime)
        {
            m_fReleaseTime = Time.time + 300.0f;
            GData.dataLoadManager.DestroyAllCache(60.0f);
            Resources.UnloadUnusedAssets();
        }
    }

    public void Initial()
    {
        // Falls back to the component on the main game object when no manager is assigned in the
        // inspector.
        if (dataLoadManager == null)
        {
            dataLoadManager = GData.gameMainObject.GetComponent<DataLoadManager>();
        }

        m_UpdateStateSlider.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns false for an unknown path or one that is not in STATE_NOTLOADING, so a package
    /// already queued or loaded is never queued twice.
    /// </summary>
    public bool RequestLoadAssetBundleStream(string ReqResourcePath)
    {
        AssetBundleInfo resourceInfo  = null;
        
        // A path missing from the pool fails TryGetValue, so the state check is never reached for
        // it.
        if( DataLoadManager.SystemAssetBundleInfoPool.TryGetValue(ReqResourcePath, out resourceInfo) &&
            resourceInfo.State == AssetBundleInfo.ASSTATE.STATE_NOTLOADING)
        {
            ABStreamQueue.Enqueue(resourceInfo);
            m_UpdateStateSlider.gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    void MakeDirectories(string path)
    {
        // Recursion creates the outermost missing directory first. For "a/b/c/", GetDirectoryName
        // gives "a/b/c", and the recursion on that creates "a/b" before "a/b/c".
        string tempPath = Path.GetDirectoryName( path );
        while (!Directory.Exists(tempPath))
        {
            MakeDirectories(tempPath);
            Directory.CreateDirectory( tempPath );
        }
    }

    public void onABStreamDownloadComplete( WWW download )
    {
        bDownload = false;
        TotalDownloadSize = 0;

        // On an MD5 mismatch the bytes are not written and the mismatch is only logged. The mount
        // below is requested either way.
        string	szChecksum = Digest.Md5 (download.bytes);

        if (currentDownload.Md5.Equals (szChecksum)) {
            MakeDirectories (AssetBundleJunction.WriteBase);
            File.WriteAllBytes (AssetBundleJunction.WriteBase + currentDownload.Filename, download.bytes);
        } else {
            GData.debugMsg = currentDownload.Filename + " Mount RemoteAssetBundlesDownload Error";
            Debug.Log (GData.debugMsg + ": DownLoad byte Error ");
        }

        //for http client
        CurrentMountObject.SetMountCompleteCallbackDelegate(onABStreamLoadComplete);
        CurrentMountObject.SetErrorCallbackDelegate(onABStreamLoadError);
        CurrentMountObject.AsyncMount(currentDownload.Filename, currentDownload.VersionNum);
        bMount = true;
    }

    public void onABStreamDownloadError( System.Exception e )
    {
        Destroy(CurrentDownloadObject);
        Debug.Log(e);

        m_UpdateStateSlider.gameObject.SetActive(false);
        bDownload = false;

        // The failed package leaves the queue and can be requested again; clearing currentDownload
        // lets ABStreamLoader start the next one.
        currentDownload.State = AssetBundleInfo.ASSTATE.STATE_NOTLOADING;
        ABStreamQueue.Dequeue();
        CurrentDownloadObject = null;
        CurrentMountObject = null;
        currentDownload = null;
    }

    void showDownloadProgress()
    {
        m_UpdateStateSlider.Text = string.Empty;

        // Format strings fetched by ID. The first takes the filename, the second the megabytes
        // done so far, and the third the running total.
        _STRINGDATA_ DownloadFilename = _GAMEDATA_<uint, _STRINGDATA_>.GetData(704);
        if (DownloadFilename != null && currentDownload != null)
        {
            m_UpdateStateSlider.Text = string.Format(DownloadFilename.pString, currentDownload.Filename);
        }

        DownloadFilename = _GAMEDATA_<uint, _STRINGDATA_>.GetData(706);
        if (DownloadFilename != null)
        {
            // Megabytes done is the Size scaled by the downloader's 0..1 progress. A Size of
            // 20971520 at progress 0.25 gives 20 × 0.25 = 5.
            m_UpdateStateSlider.Text += string.Format(DownloadFilename.pString, currentDownloadSize / 1048576f + (currentDownload.Size / 1048576f * CurrentDownloadObject.GetDownloadProgress()));
            DownloadFilename = _GAMEDATA_<uint, _STRINGDATA_>.GetData(707);
            m_UpdateStateSlider.Text += string.Format(DownloadFilename.pString, TotalDownloadSize / 1048576f);
        }

        // The slider takes the raw progress fraction, without the megabyte scaling used in the
        // text.
        m_UpdateStateSlider.Value = CurrentDownloadObject.GetDownloadProgress();
    }

    public void onABStreamLoadComplete( string assetBundleName )
    {
        bMount = false;

        GData.debugMsg = assetBundleName + " AssetBundleStreamLoad OK";

        AssetBundleInfo resourceInfo = null;

        // A known package is marked mounted. Needload "11" or "12" adds to the map or music
        // counter that Update compares against 5.
        if (DataLoadManager.SystemAssetBundleInfoPool.TryGetValue(assetBundleName, out resourceInfo))
        {
            resourceInfo.State = AssetBundleInfo.ASSTATE.SATAE_MOUNT;

            //RecordMap
            if (resourceInfo.Needload == "11")
            {
                m_RecordMapNum++;
            }
            else if (resourceInfo.Needload == "12")
            {
                m_RecordMusicNum++;
            }
        }
        else
        {
            // A bundle that is not in the pool gets a new mounted entry, so a later
            // RequestLoadAssetBundleStream for that name returns false.
            resourceInfo = new AssetBundleInfo();
            resourceInfo.Filename = assetBundleName;
            resourceInfo.State = AssetBundleInfo.ASSTATE.SATAE_MOUNT;

            DataLoadManager.SystemAssetBundleInfoPool.Add(assetBundleName, resourceInfo);
        }

        // Removes the head, which is the package just mounted, since only one is ever in flight.
        ABStreamQueue.Dequeue();

        dataLoadManager.MountAdd( new MountInformation( assetBundleName, CurrentMountObject ) );

        //Record Downloaded Asset
        Oblefen.GameData.GameData.g_DownloadAssetBundle.Add(assetBundleName, CurrentMountObject.assetBundle);

        //Delete downloaded dlc asset file
        string filePath = AssetBundleJunction.WriteBase + currentDownload.Filename;
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }

        // Clearing these lets the coroutine start the next queued package on its next frame.
        CurrentDownloadObject = null;
        CurrentMountObject = null;
        currentDownload = null;
    }

    void showMountProgress()
    {
        // Mount text is set only while currentDownload is set, so after the callbacks clear it the
        // last text stays on the slider.
        _STRINGDATA_ MountFilename = _GAMEDATA_<uint, _STRINGDATA_>.GetData(708);
        
        if (MountFilename != null && currentDownload != null)
        {
            m_UpdateStateSlider.Text = string.Format(MountFilename.pString, currentDownload.Filename);
        }

        //不知道為什麼有可能DataLoader在跑完AsyncMount後會有些許的機率跳開而沒有會叫到callback
        //所以多加個if (CurrentMountObject != null)
        if (CurrentMountObject != null)
        {
            m_UpdateStateSlider.Value = CurrentMountObject.GetProgress();
        }
    }
    
    public void onABStreamLoadError(System.Exception e)
    {
        // The failed package leaves the queue in STATE_NOTLOADING, so it can be requested again,
        // and clearing currentDownload lets ABStreamLoader start the next one.
        Destroy(CurrentMountObject);

        GData.debugMsg = e.Message;
        Debug.Log("AssetBundleStreamLoad Error: " + e.Message);

        // The error may arrive after currentDownload has already been cleared. The file is deleted
        // and the queue popped only when a package is still in flight.
        if (currentDownload != null)
        {
            string filePath = AssetBundleJunction.WriteBase + currentDownload.Filename;
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            currentDownload.State = AssetBundleInfo.ASSTATE.STATE_NOTLOADING;
            ABStreamQueue.Dequeue();
        }

        CurrentDownloadObject = null;
        CurrentMountObject = null;
        currentDownload = null;

        m_UpdateStateSlider.gameObject.SetActive(false);
        bMount = false;
    }
    
    //====LoadingAnime====
    private LOADINGANIME_STATE   m_loadinganimestate;
    /// <summary>
    /// Selects the sprite at index m_RandomNum - 1 in m_LoadingAnime. It is kept so that
    /// CloseLoadingAnime hides the same sprite.
    /// </summary>
    int m_RandomNum = 0;
    int m_RecordMapNum = 0;
    int m_RecordMusicNum = 0;
    float m_fReleaseTime = 0;

    public LOADINGANIME_STATE LoadingAnimeState
    {
        set { m_loadinganimestate = value; }
        get { return m_loadinganimestate; }
    }

    GameObject LoadingAnimeObj = null;
    //==

    public void StartLoadingAnime()
    {
        // The state is set just before the check, so the block below runs on every call.
        m_loadinganimestate = LOADINGANIME_STATE.REQUESTLOADING;

        if (LoadingAnimeState == LOADINGANIME_STATE.REQUESTLOADING)
        {
            // A hint is shown only when string 3242 exists. The random ID is then drawn from the
            // 3201–3242 range.
            if (_GAMEDATA_<uint, _STRINGDATA_>.GetData(3242) != null)
            {
                m_HintButton.gameObject.SetActive(true);
                m_HintButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)Oblefen.Random.GetRandomInt(3201, 3242)).pString;
            }
            
            m_RandomNum = Oblefen.Random.GetRandomInt(1, 3);

            // Only the element at m_RandomNum - 1 is shown. If that index is outside the array, no
            // sprite appears.
            for (int index = 0; index < m_LoadingAnime.Length; index++)
            {
                if (index == m_RandomNum - 1)
                {
                    m_LoadingAnime[index].Hide(false);
                }
            }

            LoadingAnimeState = LOADINGANIME_STATE.LOADING;
        }
    }

    public void CloseLoadingAnime()
    {
        // Does nothing unless StartLoadingAnime has moved the state to LOADING, so a repeated call
        // has no effect.
        if (LoadingAnimeState == LOADINGANIME_STATE.LOADING)
        {
            m_HintButton.gameObject.SetActive(false);
            
            for (int index = 0; index < m_LoadingAnime.Length; index++)
            {
                if (index == m_RandomNum - 1)
                {
                    m_LoadingAnime[index].Hide(true);
                }
            }

            LoadingAnimeState = LOADINGANIME_STATE.COMPLETE;
            m_UpdateStateSlider.gameObject.SetActive(false);
        }
    }

    public void StartABStreamLoader()
    {
        if (!IsABStreamLoaded)
        {
            IsABStreamLoaded = true;
            StartCoroutine( ABStreamLoader() );
        }
    }

    public bool CheckAllResourceIsLoaded()
    {
        // True once every queued package has mounted or failed; a failed one leaves the queue
        // unmounted.
        return ABStreamQueue.Count <= 0;
    }

    public IEnumerator ABStreamLoader()
    {
        // Runs once per frame until CloseABStreamLoader sets bStreamEnd.
        while( !bStreamEnd )
        {
            // A package starts only when none is in flight and the queue has one. The head is
            // peeked, not dequeued, until its handlers finish.
            if( ABStreamQueue.Count > 0 && currentDownload == null )
            {
                AssetBundleInfo ABInfo = ABStreamQueue.Peek();

                if (ABInfo.State == AssetBundleInfo.ASSTATE.STATE_NOTLOADING)
                {
                    TotalDownloadSize += ABInfo.Size;

                    ABInfo.State = AssetBundleInfo.ASSTATE.STATE_LOADING;

                    currentDownload = ABInfo;
                    GameObject thisGameObject = new GameObject();
                    
                    thisGameObject.name = currentDownload.Filename;
                    CurrentMountObject = thisGameObject.AddComponent<DataLoader>();
                    CurrentMountObject.tag = "AssetBundle";

                    // Unity's cache is checked with the read base, or the patch server URL when
                    // that base is empty, joined with the filename and version.
                    string ReadPlace = string.IsNullOrEmpty(AssetBundleJunction.ReadBase) ? Patcher.HttpServerURL : AssetBundleJunction.ReadBase;
                    if (Caching.IsVersionCached(ReadPlace + currentDownload.Filename, currentDownload.VersionNum))
                    {
                        //for http client
                        CurrentMountObject.SetMountCompleteCallbackDelegate(onABStreamLoadComplete);
                        CurrentMountObject.SetErrorCallbackDelegate(onABStreamLoadError);
                        CurrentMountObject.AsyncMount(currentDownload.Filename, currentDownload.VersionNum);

                        Debug.Log(currentDownload.Filename + " is Exist");
                        bMount = true;
                    }
                    else
                    {
                        long CurrentStorage = OblefenBlueOdyssey.GetSDCardStorage();
                        // The package needs three times Size/1024 in reported storage, and a
                        // report of 0 always fails. A Size of 10240000 needs 30000, so 20000 stops
                        // the load.
                        if (CurrentStorage == 0 || CurrentStorage < (currentDownload.Size / 1024) * 3)
                        {
                            if (m_ErrorWnd == null)
                            {
                                // The error window is loaded once and reused on later storage
                                // failures.
                                m_ErrorWnd = GData.dataLoadManager.LoadObjectWithCopy("ErrorWnd", "Data/GUI/PatchWnd/");
                            }

                            m_ErrorWnd.gameObject.SetActive(true);
                            m_UpdateStateSlider.gameObject.SetActive(false);
                            enableErrorWnd();

                            _STRINGDATA_ ContextData = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3132);
                            if (ContextData != null)
                            {
                                ActiveWarningWnd Controll = null;
                                if ((Controll = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>()) != null)
                                {
                                    // Uses integer division. A Size of 5000000 gives 5000000 /
                                    // 1024 / 1024 = 4, and then 4 × 3 = 12.
                                    Controll.m_Context.Text = string.Format(ContextData.pString, (currentDownload.Size / 1024 / 1024) * 3, CurrentStorage / 1024);
                                }
                            }

                            // Stops the main object's coroutines, clears the whole queue and ends
                            // this coroutine. IsABStreamLoaded stays true, so StartABStreamLoader
                            // will not run it again.
                            GData.gameMainObject.StopAllCoroutines();
                            
                            if (CurrentDownloadObject != null)
                            {
                                Destroy(CurrentDownloadObject);
                            }

                            ABStreamQueue.Clear();
                            bDownload = false;
                            yield break;
                        }
                        
                        //for http client
                        CurrentDownloadObject = thisGameObject.AddComponent<Downloader>();
                        CurrentDownloadObject.SetDownloadCompleteCallbackDelegate(onABStreamDownloadComplete);
                        CurrentDownloadObject.SetDownloadErrorCallbackDelegate(onABStreamDownloadError);
                        CurrentDownloadObject.Download(currentDownload.Filename, false);
                        bDownload = true;
                    }
                }
            }
            
            // Waits one frame, so the queue is checked once per frame.
            yield return null;
        }
    }

    //point to change map
    public void OnConfirm()
    {
        // An alignment of 1 or 2 picks the map and tag. Any other value posts the command with its
        // fields left at their defaults.
        CMD_ChangeMapByClient CMD = new CMD_ChangeMapByClient();
        if (GData.PlayerParams.cAlign == 1)
        {
            CMD.uMapID = 42;
            CMD.cTag = 101;
        }
        else if (GData.PlayerParams.cAlign == 2)
        {
            CMD.uMapID = 56;
            CMD.cTag = 102;
        }
        NetworkTask.PostPacket(CMD);
        
        GData.dataLoadManager.CloseLoadingAnime();
    }

    //back to title
    public void OnCancel()
    {
        // The cast relies on the task of that type being a TitleTask. Nothing happens without one.
        GData.dataLoadManager.CloseLoadingAnime();
        TitleTask task = (TitleTask)GData.GetTask(Solleren.Tasks.Base.TaskType.DummyTitleTask);
        if (task != null)
            task.m_TitleWnd.GetComponent<TitleWnd>().BackToTitle();
    }

    /// <summary>
    /// Labels the window's buttons from strings 335 and 336 and routes clicks by method name. The
    /// names "OnConfirm" and "OnCancel" must match the methods of this class.
    /// </summary>
    void enableErrorWnd()
    {
        if (m_ErrorWnd == null) {
            return;
        }
        
        _STRINGDATA_ DataInfo = _GAMEDATA_<uint, _STRINGDATA_>.GetData(335);
        _STRINGDATA_ DataInfo1 = _GAMEDATA_<uint, _STRINGDATA_>.GetData(336);

        ActiveWarningWnd Controll = null;
        if ((Controll = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>()) != null)
        {
            Controll.m_ButtonOK.Text = DataInfo.pString;
            Controll.m_ButtonOK.scriptWithMethodToInvoke = this;
            Controll.m_ButtonOK.methodToInvoke = "OnConfirm";
            Controll.m_ButtonCancel.Text = DataInfo1.pString;
            Controll.m_ButtonCancel.scriptWithMethodToInvoke = this;
            Controll.m_ButtonCancel.methodToInvoke = "OnCancel";
        }
    }

    /// <summary>
    /// Undoes the bindings made by enableErrorWnd. bDestory also destroys the window.
    /// </summary>
    void disableErrorWnd(bool bDestory = false)
    {
        if (m_ErrorWnd == null) {
            return;
        }

        ActiveWarningWnd Controll = null;
        if ((Controll = m_ErrorWnd.gameObject.GetComponent<ActiveWarningWnd>()) != null)
        {
            Controll.m_ButtonOK.scriptWithMethodToInvoke = null;
            Controll.m_ButtonOK.methodToInvoke = string.Empty;
            Controll.m_ButtonCancel.scriptWithMethodToInvoke = null;
            Controll.m_ButtonCancel.methodToInvoke = string.Empty;
        }

        if (bDestory)
        {
            Destroy(m_ErrorWnd);
        }
    }

    public void CloseABStreamLoader()
    {
        bStreamEnd = true;
    }

    /// <summary>
    /// Swaps the hint for another random string from the same range, under the same check on string
    /// 3242 as StartLoadingAnime.
    /// </summary>
    private void OnHintButton()
    {
        if (_GAMEDATA_<uint, _STRINGDATA_>.GetData(3242) != null)
        {
            m_HintButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)Oblefen.Random.GetRandomInt(3201, 3242)).pString;
        }
    }
}
