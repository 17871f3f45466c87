/*
 * Loads game assets by path and keeps the asset bundles mounted for the patch step. Each typed
 * loader tries Resources.Load first. On a miss it asks each mounted DataLoader, adding the file
 * extension (.prefab, .txt, .anim, .mat, .ogg/.wav), and the first mount that holds the file wins.
 * The LoadObject family builds a model path in one shared StringBuilder, calls Load, and keeps a
 * hidden inactive instance in a time-stamped cache; DestroyAllCache later removes entries that
 * have expired. MountVersion starts the patcher only once until PatchReStart runs, and in
 * part-download mode it also creates the AssetBundleLoader that the stream and loading-animation
 * methods depend on.
 */
using System;
using System.Text;
using UnityEngine;
using Solleren.Data;
using Oblefen.GameData;
using System.Collections.Generic;

/// <summary>
/// Mount指定したファイルを保持し、ロードを管理するクラス
/// </summary>
public class DataLoadManager : MonoBehaviour
{
    /// <summary>
    /// Mountオブジェクトをキャッシュする為のMap
    /// </summary>
    private Dictionary<string, MountInformation> mountInformations;

    /// <summary>
    /// パッチ関係
    /// </summary>
    bool m_bIsPatchStart = false;

    /// <summary>
    /// 利用するPatchManerをInspectorから指定する
    /// </summary>
    public PatcherMainObject usePatcherMainObject = null;

    /// <summary>
    /// PatchAndMaintenance/Prefabs/PatcherMainObject.prefab
    /// </summary>
    protected PatcherMainObject m_PatcherMainObject = null;

    /// <summary>
    /// パッチ関係
    /// </summary>
    public string version { get { return versionTsv; } }
    /// <summary>
    /// Returned by the read-only version property. Nothing in this class assigns it again.
    /// </summary>
    string versionTsv = "version.tsv";

    /// <summary>
    /// Clears the one-time guard so that the next MountVersion call instantiates or reuses the
    /// patcher and asks it to start again.
    /// </summary>
    public void PatchReStart()
    {
        m_bIsPatchStart = false;
    }

    /// <summary>
    /// データロード用のStringBuilder再利用し新規生成のメモリの使用を抑える目的
    /// </summary>
    public StringBuilder m_DataLoadStringBuilder = null;

    /// <summary>
    /// Assigned only by MountVersion when the patch type is PART_DOWNLOAD. Until then the stream
    /// and loading-animation wrappers log "m_AssetBundleLoader is null!!" and do nothing.
    /// </summary>
    protected AssetBundleLoader      m_AssetBundleLoader     = null;

    // Use this for initialization
    void Start()
    {
        // Both fields are created only if still null, so a value already assigned, such as a
        // StringBuilder set through the public field, is kept.
        if (mountInformations == null)
        {
            mountInformations = new Dictionary<string, MountInformation>();
        }

        if (m_DataLoadStringBuilder == null)
        {
            m_DataLoadStringBuilder = new StringBuilder();
        }
    }

    #region マウント関係の関数

    /// <summary>
    /// Mount callbacks only report their outcome through GData.debugMsg. Nothing here changes the
    /// mount table.
    /// </summary>
    public void onMountComplete(string assetBundleName)
    {
        GData.debugMsg = "Mount OK";
    }

    public void onMountError(Exception e)
    {
        GData.debugMsg = e.Message;
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException when the same AssetBundlePath is already mounted, so
    /// callers can check IsMountExist first.
    /// </summary>
    public void MountAdd(MountInformation mountInformation)
    {
        mountInformations.Add(mountInformation.AssetBundlePath, mountInformation);
    }

    public bool IsMountExist( string Name )
    {
        return mountInformations.ContainsKey(Name);
    }

    /// <summary>
    /// Makes sure the download manager is set up, then stops the patcher if one exists. It leaves
    /// m_bIsPatchStart set, so MountVersion will not restart the patcher until PatchReStart is
    /// called.
    /// </summary>
    public void MountVersionDelete()
    {
        if (!Solleren.Utils.DownloadManager.IsReady())
        {
            Solleren.Utils.DownloadManager.Setup(GData.gameMainObject.gameObject);
        }

        if (m_PatcherMainObject != null)
        {
            m_PatcherMainObject.Stop();
        }
    }

    /// <summary>
    /// Static, so every DataLoadManager instance shares this one pool.
    /// </summary>
    public static SortedDictionary<string, AssetBundleInfo> SystemAssetBundleInfoPool = new SortedDictionary<string, AssetBundleInfo>();

    // AssetBundleStream Mountしたあと開始
    public bool  StartABStreamLoader()
    {
        // Returns false, after logging, when no loader exists, which is the case whenever
        // MountVersion has not run with the PART_DOWNLOAD patch type.
        if (m_AssetBundleLoader == null)
        {
            GData.debugMsg = "m_AssetBundleLoader is null!!";
            return false;
        }
        m_AssetBundleLoader.StartABStreamLoader();

        return true;
    }

    // ローディングアニメーション開始
    public void  DisplayLoadingAnime()
    {
        if (m_AssetBundleLoader == null)
        {
            GData.debugMsg = "m_AssetBundleLoader is null!!";
            return;
        }

        m_AssetBundleLoader.StartLoadingAnime();
    }

    public void CloseLoadingAnime()
    {
        if (m_AssetBundleLoader == null)
        {
            GData.debugMsg = "m_AssetBundleLoader is null!!";
            return;
        }

        m_AssetBundleLoader.CloseLoadingAnime();
    }

    // AssetBundleStream Mountキューに追加
    public bool AddABStream(string filename)
    {
        // Passes the request through to the loader and returns its result; the loader is the one
        // MountVersion creates in PART_DOWNLOAD mode.
        return m_AssetBundleLoader.RequestLoadAssetBundleStream(filename);
    }

    // マウントバージョンファイルダウンロード
    public void MountVersion()
    {
        // The download manager is set up on every call, even when the patch has already started
        // and the rest of the method is skipped.
        if (!Solleren.Utils.DownloadManager.IsReady())
        {
            Solleren.Utils.DownloadManager.Setup(GData.gameMainObject.gameObject);
        }

        // Runs the patch start once; later calls only ensure the download manager is set up.
        // PatchReStart clears the flag, so the next call runs this block again.
        if (!m_bIsPatchStart)
        {
            m_bIsPatchStart = true;

            if (m_PatcherMainObject == null)
            {
                // The patcher is instantiated from the Inspector-assigned prefab only once; after
                // a PatchReStart the same instance is reactivated and reused.
                m_PatcherMainObject = (PatcherMainObject)Instantiate(usePatcherMainObject);
            }
            m_PatcherMainObject.gameObject.SetActive(true);

			// Only PART_DOWNLOAD does extra work here: it creates the AssetBundleLoader once,
			// registers it in GData and initialises it. Any other patch type leaves
			// m_AssetBundleLoader null.
			switch ( GData.PatchManager.PatchType )
			{
				case PatchManager.PATCHTYPE.PART_DOWNLOAD:         // 部分DL
					// AssetBundleLoaderをDataLoadManagerから切り離して分離する

					// AssetBundleLoaderオブジェクト呼び出し
					if (m_AssetBundleLoader == null)
					{
						// The loader comes through LoadObjectWithCopy("AssetBundleLoader",
						// "Data/AGOWeb/"), so the path is "Data/AGOWeb/AssetBundleLoader" and the
						// cache key is "AssetBundleLoader"; the caller gets an active copy, not
						// the cached hidden instance.
						var loaderobject = GData.dataLoadManager.LoadObjectWithCopy("AssetBundleLoader", "Data/AGOWeb/");
						m_AssetBundleLoader = loaderobject.GetComponent<AssetBundleLoader>();
						// GData に登録
						GData.assetbundleloader = m_AssetBundleLoader;

						m_AssetBundleLoader.Initial();
					}

					break;
			}

            // Puts the patcher into its waiting state before asking it to start, in that order.
            m_PatcherMainObject.SetWaitForStartUpdate();
            m_PatcherMainObject.AskToStart();
        }
    }

    /// <summary>
    /// Unmount指定したを生ファイル
    /// </summary>
    /// <param name="assetBundlePath">アセットバンドルのパス</param>
    private void Unmount(string assetBundlePath)
    {
        MountInformation findMount = null;

        // A path that is not mounted is ignored. A found mount is unmounted first and then removed
        // from the table.
        if (mountInformations.TryGetValue(assetBundlePath, out findMount))
        {
            findMount.DataLoader.Unmount();
            mountInformations.Remove(assetBundlePath);
        }
    }

    /// <summary>
    /// UnmountAll
    /// </summary>
    public void UnmountAll()
    {
        // Unmounts every DataLoader and then empties the table, so IsReady and the load fallbacks
        // see no mounts afterwards. OnDestroy calls this.
        foreach (MountInformation mount in mountInformations.Values)
        {
            mount.DataLoader.Unmount();
        }
        mountInformations.Clear();
    }

    /// <summary>
    /// パッチ完了したかどうかを返します
    /// </summary>
    /// <returns>パッチ完了したかどうかを返します</returns>
    public bool IsPatched()
    {
        // Reads the patcher created by MountVersion, so it needs MountVersion to have run at least
        // once.
        return m_PatcherMainObject.SUCCESS;
    }

    /// <summary>
    /// パッチ処理を開始したかどうかを返します
    /// </summary>
    /// <returns>パッチ処理を開始したかどうかを返します</returns>
    public bool IsPatchStarted()
    {
        return m_bIsPatchStart;
    }

    /// <summary>
    /// ロードの準備が行われているかどうかを返します
    /// </summary>
    /// <returns>ロードの準備が行われているかどうかを返します</returns>
    public bool IsReady()
    {
        // With no mounts, loading relies on Resources only, so this reports ready and sets the "No
        // AssetBundle." debug message.
        if (mountInformations.Count == 0)
        {
            GData.debugMsg = "No AssetBundle.";
            return true;
        }

        // Ready only when every mounted DataLoader reports ready; the first one that is not makes
        // this return false.
        foreach (MountInformation mount in mountInformations.Values)
        {
            if (!mount.DataLoader.IsReady()) return false;
        }
        return true;
    }

    /// <summary>
    /// データをロードし。UnityEngine.GameObject型にして返します
    /// </summary>
    /// <param name="dataPathName">ロード対象のデータの相対パスと名前 例："Data/Resources/Data/model/monster/99/001/EM99001003"</param>
    /// <returns>UnityEngine.GameObject型のオブジェクト</returns>
    public GameObject Load(string dataPathName)
    {
        GameObject resultObject = null;

        if (resultObject == null)
        {
              try
			  {
				// If an asset exists at the path but is not a GameObject, the cast throws. The
				// exception is logged and the mounted bundles are searched next.
				resultObject = (GameObject)Resources.Load(dataPathName);
			  }
			  catch( Exception e)
			  {
				  Debug.Log( e.ToString() );
			  }
        }

        if (resultObject == null)
        {
            // Mounts are searched in dictionary enumeration order. For "Data/x/y", each mount is
            // asked for "Data/x/y.prefab", and the first one that contains it supplies the result.
            // With no match the method returns null.
            foreach (MountInformation mount in mountInformations.Values)
            {
                string dataName = dataPathName + ".prefab";
                if (mount.DataLoader.Contains(dataName))
                {
                    resultObject = mount.DataLoader.Load(dataName);
                    break;
                }
            }
        }

        return resultObject;
    }

    /// <summary>
    /// データをロードし。UnityEngine.TextAsset型にして返します
    /// </summary>
    /// <param name="dataPathName">ロード対象のデータの相対パスと名前 例："Data/Resources/Data/system/gui/SelectBtn"</param>
    /// <returns>UnityEngine.TextAsset型のオブジェクト</returns>
    public TextAsset LoadAsTextAsset(string dataPathName)
    {
        TextAsset resultObject = null;

        if (resultObject == null)
        {
              try
			  {
				resultObject = (TextAsset)Resources.Load(dataPathName);
			  }
			  catch( Exception e)
			  {
				  Debug.Log( e.ToString() );
			  }
        }

        if (resultObject == null)
        {
            foreach (MountInformation mount in mountInformations.Values)
            {
                // Text assets are searched under the ".txt" extension, e.g.
                // LoadSystemTable("item") asks each mount for "Data/system/table/item.txt".
                string dataName = dataPathName + ".txt";
                if (mount.DataLoader.Contains(dataName))
                {
                    resultObject = mount.DataLoader.LoadAsTextAsset(dataName);
                    break;
                }
            }
        }

        return resultObject;
    }

    /// <summary>
    /// データをロードし。UnityEngine.AnimationClip型にして返します
    /// </summary>
    /// <param name="dataPathName">ロード対象のデータの相対パスと名前</param>
    /// <returns>UnityEngine.AnimationClip型のオブジェクト</returns>
    public AnimationClip LoadAsAnimationClip(string dataPathName)
    {
        AnimationClip resultObject = null;

        if (resultObject == null)
        {
              try
			  {
				resultObject = (AnimationClip)Resources.Load(dataPathName);
			  }
			  catch( Exception e)
			  {
				  Debug.Log( e.ToString() );
			  }
        }

        if (resultObject == null)
        {
            foreach (MountInformation mount in mountInformations.Values)
            {
                // Same search order as Load, but with the ".anim" extension and the DataLoader's
                // AnimationClip loader.
                string dataName = dataPathName + ".anim";
                if (mount.DataLoader.Contains(dataName))
                {
                    resultObject = mount.DataLoader.LoadAsAnimationClip(dataName);
                    break;
                }
            }
        }

        return resultObject;
    }

    /// <summary>
    /// データをロードし。UnityEngine.Material型にして返します
    /// </summary>
    /// <param name="dataPathName">ロード対象のデータの相対パスと名前 例："Data/Resources/Data/system/table/gui_ver1"</param>
    /// <returns>UnityEngine.Material型のオブジェクト</returns>
    public Material LoadAsMaterial(string dataPathName)
    {
        Material resultObject = null;

        if (resultObject == null)
        {
              try
			  {
				resultObject = (Material)Resources.Load(dataPathName);
			  }
			  catch( Exception e)
			  {
				  Debug.Log( e.ToString() );
			  }
        }

        if (resultObject == null)
        {
            foreach (MountInformation mount in mountInformations.Values)
            {
                // Same search order as Load, but with the ".mat" extension.
                string dataName = dataPathName + ".mat";
                if (mount.DataLoader.Contains(dataName))
                {
                    resultObject = mount.DataLoader.LoadAsMaterial(dataName);
                    break;
                }
            }
        }

        return resultObject;
    }

    /// <summary>
    /// データをロードし。UnityEngine.AudioClip型にして返します
    /// </summary>
    /// <param name="dataPathName">ロード対象のデータの相対パスと名前 例："Data/Resources/Data/sound/PD9999010001"</param>
    /// <returns>UnityEngine.AudioClip型のオブジェクト</returns>
    public AudioClip LoadAsAudioClip(string dataPathName)
    {
        AudioClip resultObject = null;

        if (resultObject == null)
        {
              try
			  {
				resultObject = (AudioClip)Resources.Load(dataPathName);
			  }
			  catch( Exception e)
			  {
				  Debug.Log( e.ToString() );
			  }
        }

        if (resultObject == null)
        {
            // For each mount, the ".ogg" name is tried before the ".wav" name, and the first hit
            // ends the search. So a mount that holds only the .wav file still wins over a later
            // mount that holds the .ogg file.
            foreach (MountInformation mount in mountInformations.Values)
            {
                string dataName = dataPathName + ".ogg";
                if (resultObject == null && mount.DataLoader.Contains(dataName))
                {
                    resultObject = mount.DataLoader.LoadAsAudioClip(dataName);
                    break;
                }
                dataName = dataPathName + ".wav";
                if (resultObject == null && mount.DataLoader.Contains(dataName))
                {
                    resultObject = mount.DataLoader.LoadAsAudioClip(dataName);
                    break;
                }
                if (resultObject != null) break;
            }
        }

        return resultObject;
    }
    #endregion


    #region ローダーの関数

    /// <summary>
    /// マスターデータ用のTextAsset型にして返します
    /// </summary>
    /// <param name="dataname">データ名</param>
    /// <returns>TextAsset型のデータ</returns>
    public TextAsset LoadSystemTable(string dataname)
    {
        // Prefixes "Data/system/table/"; the ".txt" extension is added only if the lookup falls
        // back to the mounts.
        return LoadAsTextAsset("Data/system/table/" + dataname);
    }

    /// <summary>
    /// マスターデータ用のTextAsset型にして返します
    /// </summary>
    /// <param name="dataname">データ名</param>
    /// <returns>TextAsset型のデータ</returns>
    public TextAsset LoadSystemTableGUI(string dataname)
    {
        return LoadAsTextAsset("Data/system/gui/" + dataname);
    }
    #endregion

    /// <summary>
    /// Setting Length to 0 empties the shared builder but keeps its buffer. Every path builder
    /// below calls this before it appends.
    /// </summary>
    public void ResetStringBuilder()
    {
        m_DataLoadStringBuilder.Length = 0;
    }

    // いらないけど、処理の内包のために用意
    public string SpecialAnimationAnalysis(_ITEMDATA_ EquipMentWeapon, byte Job, string AnimationName, Solleren.Characters.NPC_TYPE Type)
    {
        // An empty name returns an empty string straight away. Only "fp" for an AVATAR is
        // rewritten; every other name is returned unchanged.
        if (AnimationName == string.Empty)
        {
            return string.Empty;
        }

        string tmp;

        //        00:アイドルアニメーション		01:逃げ	02:逃げ（戦）	03:移動
        //    04:ダメージ１	05:ダメージ２	06:ダメージ３	07:死亡
        // 08:攻撃１		09:攻撃２		10:攻撃３		11:攻撃４		12:攻撃５	13:攻撃６
        // 14:スキル(気功)	15:スキル(投データ)	16:インスピレーション
        // 17:通常アイドル	18:笑い			19:喋り(男性)	20:喋り(女性)	21:不満
        // 22:お辞儀1		23:敬礼		24:伏せ		25:攻撃待機	26:スキル待機	27:スタン

        // wX1fight wX2fight wX3fight wX4fight wX5fight wX6fight
        // 戦闘待機1　戦闘待機2　戦闘待機3　戦闘待機4　戦闘待機5　戦闘待機6


        if (AnimationName == "fp" && Type == Solleren.Characters.NPC_TYPE.AVATAR)
        {
            if (EquipMentWeapon == null)
            {
                // The job index is shifted by one and padded to two digits, e.g. Job 2 gives
                // "w03fight". With a weapon, its idle-animation index is used the same way.
                tmp = string.Format("w{0:00}fight", Job + 1);
            }
            else
            {
                tmp = string.Format("w{0:00}fight", EquipMentWeapon.GetWeaponIdleAnima() + 1);
            }
        }
        else
        {
            tmp = AnimationName;
        }

        return tmp;
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="pPath">パス名</param>
    /// <param name="dwFileID">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObject(string pPath, uint dwFileID)
    {
        // File ID 0 is redirected to the shared slot object, never looked up in the cache.
        if ( dwFileID == 0 )
        {
            return LoadSlot();
        }

        Cache<GameObject> cache;
        // Cache hits refresh the time stamp, so DestroyAllCache expires entries by time since last
        // use, not since load. The key is the ID alone, so it is shared with LoadObject(uint) and
        // LoadObject(byte, uint): whichever call loads an ID first decides what later calls get
        // for it.
        if (m_CacheObject.TryGetValue(dwFileID.ToString(), out cache))
        {
            cache.time = Time.time;
            return cache.res;
        }

        ResetStringBuilder();
        // Builds "Data/model/{pPath}/{id}/{id}", e.g. pPath "weapon" with ID 123 gives
        // "Data/model/weapon/123/123".
        m_DataLoadStringBuilder.Append( "Data/model/" + pPath + "/"+ dwFileID.ToString() + "/" + dwFileID.ToString());

        GameObject dataPrefab = Load( m_DataLoadStringBuilder.ToString() );

        if (dataPrefab == null) return null;

        // The prefab itself is not cached; a fresh instance is. It is hidden from the hierarchy,
        // left inactive and renamed to the prefab name, which drops the "(Clone)" suffix. The same
        // inactive object is returned on every hit, so callers that need a live object use
        // LoadObjectWithCopy.
        GameObject newObj = (GameObject)Instantiate(dataPrefab);
        newObj.SetActive(true);
        cache = new Cache<GameObject>(newObj, Time.time);
        cache.res.transform.hideFlags = HideFlags.HideInHierarchy;
        cache.res.SetActive(false);

        cache.res.name = dataPrefab.name;
        // Add cannot collide here because the TryGetValue above has just missed for this key.
        m_CacheObject.Add(dwFileID.ToString(), cache);

        return cache.res;
    }

    /// <summary>
    /// キャッシュしたオブジェクトを消す
    /// </summary>
    /// <param name="interval">有効期限（秒数）：15*60（15分）を指定すると20分ではない</param>
    /// <returns>削除したオブジェクト数</returns>
    public int DestroyAllCache(float interval)
    {
        int returnValue = 0;

        // Each cache is enumerated through a copy so entries can be removed from the live
        // dictionary inside the loop without breaking the enumerator.
        SortedDictionary<string, Cache<GameObject>> clone = new SortedDictionary<string, Cache<GameObject>>(m_CacheObject);
        foreach (KeyValuePair<string, Cache<GameObject>> pair in clone)
        {
            // Example: an entry last touched at Time.time 100 with interval 900 is destroyed only
            // once Time.time passes 1000. The return value counts every entry destroyed across all
            // four caches.
            if (pair.Value.IsTimeout(interval))
            {
                Destroy(pair.Value.res);
                returnValue = returnValue + 1;
                m_CacheObject.Remove(pair.Key);
            }
        }

        // The audio, material and animation caches are swept the same way, but nothing in this
        // class adds entries to them.
        SortedDictionary<string, Cache<AudioClip>> cloneAudio = new SortedDictionary<string, Cache<AudioClip>>(m_CacheAudioClip);
        foreach (KeyValuePair<string, Cache<AudioClip>> pair in cloneAudio)
        {
            if (pair.Value.IsTimeout(interval))
            {
                Destroy(pair.Value.res);
                returnValue = returnValue + 1;
                m_CacheAudioClip.Remove(pair.Key);
            }
        }

        SortedDictionary<string, Cache<Material>> cloneMat = new SortedDictionary<string, Cache<Material>>(m_CacheMaterial);
        foreach (KeyValuePair<string, Cache<Material>> pair in cloneMat)
        {
            if (pair.Value.IsTimeout(interval))
            {
                Destroy(pair.Value.res);
                returnValue = returnValue + 1;
                m_CacheMaterial.Remove(pair.Key);
            }
        }

        SortedDictionary<string, Cache<AnimationClip>> cloneAnime = new SortedDictionary<string, Cache<AnimationClip>>(m_CacheAnimationClip);
        foreach (KeyValuePair<string, Cache<AnimationClip>> pair in cloneAnime)
        {
            if (pair.Value.IsTimeout(interval))
            {
                Destroy(pair.Value.res);
                returnValue = returnValue + 1;
                m_CacheAnimationClip.Remove(pair.Key);
            }
        }

        return returnValue;
    }


    /// <summary>
    /// 指定したファイルIDのオブジェクトがキャッシュされているかどうかを返します
    /// </summary>
    /// <param name="dwFileID">ファイル名</param>
    /// <returns>キャッシュされているかどうか</returns>
    public bool IsResourceLoad(uint dwFileID)
    {
        Cache<GameObject> cache;
        // Only the GameObject cache is checked, under the plain ID key, so an object cached with a
        // "_count" key or a name key reports false here.
        if (m_CacheObject.TryGetValue(dwFileID.ToString(), out cache))
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="dwFileID">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObjectWithCopy(uint dwFileID)
    {
        // Gets the hidden cached instance (or the slot object for ID 0) and returns a separate
        // active copy, leaving the cached one untouched.
        GameObject obj = LoadObject(dwFileID);
        if (obj != null)
        {
            GameObject copyObj = (GameObject)Instantiate(obj);
            copyObj.SetActive(true);
            copyObj.name = obj.name;    // 上記で"(Clone)"が付くので、付けなおす
            return copyObj;
        }
        return null;
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="dwFileID">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObject(uint dwFileID)
    {
        // Same flow as LoadObject(string, uint), except that the directory comes from
        // GData.g_PrefebsData.PrefebsIDAnalyze for this ID.
        if ( dwFileID == 0 ) 
        {
            return LoadSlot();
        }

        Cache<GameObject> cache;
        if (m_CacheObject.TryGetValue(dwFileID.ToString(), out cache))
        {
            cache.time = Time.time;
            return cache.res;
        }

        ResetStringBuilder();
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PrefebsIDAnalyze(dwFileID) + "/" + dwFileID.ToString() + "/" + dwFileID.ToString());

        GameObject dataPrefab = Load(m_DataLoadStringBuilder.ToString());

        if (dataPrefab == null) return null;

        GameObject newObj = (GameObject)Instantiate(dataPrefab);
        newObj.SetActive(true);
        cache = new Cache<GameObject>(newObj, Time.time);
        cache.res.transform.hideFlags = HideFlags.HideInHierarchy;
        cache.res.SetActive(false);

        cache.res.name = dataPrefab.name;
        m_CacheObject.Add(dwFileID.ToString(), cache);

        return cache.res;
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="dwFileID">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObject(uint dwFileID, byte cCount)
    {
        Cache<GameObject> cache;

        // The count is part of both the key and the file name, e.g. ID 123 with count 2 gives key
        // "123_2" and path "Data/model/{dir}/123/123_2". ID 0 gets no slot redirect here.
        string name = dwFileID.ToString() + "_" + cCount.ToString();

        if (m_CacheObject.TryGetValue(name, out cache))
        {
            cache.time = Time.time;
            return cache.res;
        }

        ResetStringBuilder();
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PrefebsIDAnalyze(dwFileID) + "/" + dwFileID.ToString() + "/" + name);

        GameObject dataPrefab = Load(m_DataLoadStringBuilder.ToString());

        if (dataPrefab == null) return null;

        GameObject newObj = (GameObject)Instantiate(dataPrefab);
        newObj.SetActive(true);
        cache = new Cache<GameObject>(newObj, Time.time);
        cache.res.transform.hideFlags = HideFlags.HideInHierarchy;
        cache.res.SetActive(false);

        cache.res.name = dataPrefab.name;
        m_CacheObject.Add(name, cache);

        return cache.res;
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="dwFileID">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObject(byte cSex, uint dwFileID)
    {
        // The cache key and path use only the ID. Unlike LoadObject(uint), ID 0 is not redirected
        // to the slot object.
        Cache<GameObject> cache;
        if (m_CacheObject.TryGetValue(dwFileID.ToString(), out cache))
        {
            cache.time = Time.time;
            return cache.res;
        }

        ResetStringBuilder();
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PrefebsIDAnalyze(dwFileID) + "/" + dwFileID.ToString() + "/" + dwFileID.ToString());

        GameObject dataPrefab = Load(m_DataLoadStringBuilder.ToString());

        if (dataPrefab == null) return null;

        GameObject newObj = (GameObject)Instantiate(dataPrefab);
        newObj.SetActive(true);
        cache = new Cache<GameObject>(newObj, Time.time);
        cache.res.transform.hideFlags = HideFlags.HideInHierarchy;
        cache.res.SetActive(false);

        cache.res.name = dataPrefab.name;
        m_CacheObject.Add(dwFileID.ToString(), cache);

        return cache.res;
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="pPath">パス名</param>
    /// <param name="pName">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObjectWithCopy(string pName, string pPath)
    {
        // Uses the name-keyed LoadObject. Here the name is set before activation, while the uint
        // overload activates first.
        GameObject obj = LoadObject(pName, pPath);
        if (obj != null)
        {
            GameObject copyObj = (GameObject)Instantiate(obj);
            copyObj.name = obj.name;    // 上記で"(Clone)"が付くので、付けなおす
            copyObj.SetActive(true);
            return copyObj;
        }
        return null;
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="pPath">パス名</param>
    /// <param name="pName">ファイル名</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadObject(string pName, string pPath)
    {
        Cache<GameObject> cache;
        // Keyed by pName alone, so the same name loaded from two different directories returns
        // whichever was cached first.
        if (m_CacheObject.TryGetValue(pName, out cache))
        {
            cache.time = Time.time;
            return cache.res;
        }

        ResetStringBuilder();
        // The path is plain concatenation, so pPath must end with its separator, e.g.
        // "Data/AGOWeb/" plus "AssetBundleLoader".
        m_DataLoadStringBuilder.Append(pPath + pName);

        GameObject dataPrefab = Load(m_DataLoadStringBuilder.ToString());
        if (dataPrefab == null) return null;

        GameObject newObj = (GameObject)Instantiate(dataPrefab);
        newObj.SetActive(true);
        cache = new Cache<GameObject>(newObj, Time.time);
        cache.res.transform.hideFlags = HideFlags.HideInHierarchy;
        cache.res.SetActive(false);

        cache.res.name = dataPrefab.name;
        m_CacheObject.Add(pName, cache);

        return cache.res;
    }

    /// <summary>
    /// プレハブデータディレクトリの汎用データをUnityEngine.GameObjectを返します。
    /// </summary>
    /// <param name="cSex">性別</param>
    /// <returns>指定されたUnityEngine.GameObjectを返します</returns>
    public GameObject LoadCharacterBaseObject(byte cSex)
    {
        uint dwBaseID;

        // 1 maps to base ID 10000 and 0 maps to 20000; any other value returns null without
        // touching the cache.
        if (cSex == 1)
            dwBaseID = 10000;
        else if (cSex == 0)
            dwBaseID = 20000;
        else
        {
            dwBaseID = 0;
            return null;
        }

        return LoadObject( dwBaseID );
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.AnimationClipを返します。
    /// </summary>
    /// <param name="cSex">性別</param>
    /// <param name="cSuitType">服タイプ</param>
    /// <returns>指定されたUnityEngine.AnimationClipを返します</returns>
    public AnimationClip LoadAnimationClipData(byte cSuitType, byte cSex, string ClipFileName)
    {
        ResetStringBuilder();
        // cSex is used directly as an index into PREFEBPATHS, next to the fixed index 9 folder.
        // The suit type is padded to two digits, e.g. suit 3 with clip "run" gives
        // "Data/model/{P[9]}/{P[cSex]}/03/run".
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PREFEBPATHS[9] + "/" + GData.g_PrefebsData.PREFEBPATHS[(int)cSex] + "/");
        m_DataLoadStringBuilder.AppendFormat("{0:00}", cSuitType);
        m_DataLoadStringBuilder.Append("/" + ClipFileName);

        return LoadAsAnimationClip(m_DataLoadStringBuilder.ToString());
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.AnimationClipを返します。
    /// </summary>
    /// <returns>指定されたUnityEngine.AnimationClipを返します</returns>
    public AnimationClip LoadAnimationHairClipData(string ClipFileName)
    {
        ResetStringBuilder();
        // Unlike the suit overload, there is no separator after the index 2 folder until the clip
        // name is appended below.
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PREFEBPATHS[9] + "/" + GData.g_PrefebsData.PREFEBPATHS[2]);
        m_DataLoadStringBuilder.Append("/" + ClipFileName);

        return LoadAsAnimationClip(m_DataLoadStringBuilder.ToString());
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、Mountデータをロードし、UnityEngine.AnimationClipを返します。
    /// </summary>
    public AnimationClip LoadAnimationClipData(uint uPrefebID, string ClipFileName)
    {
        ResetStringBuilder();
        // Gives "Data/model/{P[4]}/{id}/{P[9]}/{clip}"; the ".anim" extension is added only for
        // the mount fallback.
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PREFEBPATHS[4] + "/"
                                                     + uPrefebID.ToString() + "/"
                                                     + GData.g_PrefebsData.PREFEBPATHS[9] + "/"
                                                     + ClipFileName);

        return LoadAsAnimationClip(m_DataLoadStringBuilder.ToString());
    }

    /// <summary>
    /// プレハブデータディレクトリのデータ名のみ指定で、UnityEngine.Materialを返します。
    /// </summary>
    public Material LoadSlashMaterial(uint folderId, string SlahMaterialname)
    {
        ResetStringBuilder();
        // folderId is appended through string concatenation, so it appears unpadded, e.g. 7
        // becomes "7".
        m_DataLoadStringBuilder.Append("Data/model/" + GData.g_PrefebsData.PREFEBPATHS[7] + "/"
                                                     + folderId + "/"
                                                     + SlahMaterialname);
        return LoadAsMaterial(m_DataLoadStringBuilder.ToString());
    }

    /// <summary>
    /// スロットのデバッグデータをロードし。UnityEngine.GameObject型にして返します
    /// </summary>
    /// <returns>UnityEngine.GameObject型のオブジェクト</returns>
    public GameObject LoadSlot()
    {
        GameObject prefab = null;

        // 何回もimportしなくていいように インポートしたオブジェクトを複製したい
        if (g_SlotObject == null)
        {
            if ((prefab = Load("Data/system/slot")) != null)
            {
                g_SlotObject = (GameObject)Instantiate(prefab);
                g_SlotObject.SetActive(true);
                g_SlotObject.name = prefab.name;

                g_SlotObject.transform.hideFlags = HideFlags.HideInHierarchy;
                g_SlotObject.SetActive(false);
            }
        }

        return g_SlotObject;
    }

    // インスピレーション用のアニメーション（ソフトから直接呼ばないので、パスを直接設定）
    public AnimationClip LoadInspirationTagAnimation()
    {
        return LoadAsAnimationClip("Data/model/skill/1/01/1011000101/SK1011000101tag");
    }

    /// <summary>
    /// バトルに使用するGUIをResourcesから assets/EZGUI/05 を指定してロード
    /// </summary>
    public GameObject LoadBattleGUI(string prefabname)
    {
        // These two GUI loaders go straight to Resources and never check the mounts; a resource of
        // the wrong type makes the cast throw.
        return (GameObject)Resources.Load("EZGUI/05/" + prefabname);
    }

    /// <summary>
    /// バトルに使用するGUIの背景テクスチャをResourcesから assets/EZGUI/05 を指定してロード
    /// </summary>
    public Texture LoadBattleGUITexture(string texturename)
    {
        return (Texture)Resources.Load("EZGUI/05/" + texturename);
    }

    public string MakePathFieldMap(uint mapID, out string tos)
    {
        // tos is the 8-digit form, e.g. 42 gives "00000042", while the returned path uses the
        // plain number: "Data/model/map/42/42".
        tos = mapID.ToString("D8");

        return ("Data/model/map/" + mapID + "/" + mapID);
    }

    public GameObject LoadFieldMap(uint mapID)
    {
        string path, tos;
        path = MakePathFieldMap(mapID, out tos);
        return Load(path);
    }

    public string MakeSoundPath(ushort soundId, out string tos)
    {
        // The record is looked up by "SD" plus the ID, e.g. 101 gives "SD101", and cast to
        // SoundInfo; tos receives its resource path, which is appended after "Data/sound/".
        SoundInfo info = (SoundInfo)GData.Database.FindById("SD" + soundId);

        tos = info.MakeResourcePath();

        return "Data/sound/" + tos;
    }

    public AudioClip LoadSound(ushort soundId)
    {
        string path, tos;
        path = MakeSoundPath(soundId, out tos);
        return LoadAsAudioClip(path);
    }

    public ushort LoadMonsterAttackSE(int monsterId)
    {
        // Returns the same sound ID, 101, whatever monster ID is passed.
        return 101;
    }

    public ushort LoadAttackSE(int weaponId)
    {
        // Weapon 13 maps to 107; 10 and every other weapon map to 106.
        if (weaponId == 10)
        {
            return 106;
        }
        else if (weaponId == 13)
        {
            return 107;
        }
        return 106;
    }

    public ushort LoadInspSE()
    {
        return 108;
    }

    public GameObject LoadPrimeRoot()
    {
        return Load("Data/model/monster/99/001/EM99001003");
    }

    public GameObject LoadSlotWeapon()
    {
        return Load("Data/system/slot");
    }

    public string MakePathPrime(byte gender, uint primeID, out string tos)
    {
        PrimeInfo info = (PrimeInfo)GData.Database.FindById("PM" + primeID);

        // An unknown prime ID gives empty strings for both outputs, which LoadPrime then passes to
        // Load as an empty path.
        if ( info == null )
        {
            tos = string.Empty;
            return string.Empty;
        }

        tos = info.MakeModelPath();

        // The gender shifts the model number by 100 before 8-digit padding, e.g. modelId 5 with
        // gender 1 gives "CM00000105".
        return "Data/model/char/" + tos + "/" + "CM"
            + (info.modelId + gender * 100u).ToString("D8");
    }

    public GameObject LoadPrime(byte gender, uint primeID)
    {
        string path, tos;
        path = MakePathPrime(gender, primeID, out tos);
        return Load(path);
    }

    public GameObject LoadShadow()
    {
        // Built once, like the slot object, and shared through a static field; later calls return
        // the same hidden inactive instance.
        if (g_ShadowObject == null)
        {
            GameObject prefab = Load("Data/system/shadow/CharacterShadow");
            g_ShadowObject = (GameObject)Instantiate(prefab);
            g_ShadowObject.SetActive(true);
            g_ShadowObject.name = prefab.name;

            g_ShadowObject.transform.hideFlags = HideFlags.HideInHierarchy;
            g_ShadowObject.SetActive(false);
        }

        return g_ShadowObject;
    }

    public string MakePathSymbolMonsterAnim(uint symbolID, string animType)
    {
        SymbolInfo info = (SymbolInfo)GData.Database.FindById("SY" + symbolID);

        // "walk" adds 1 and "run" adds 2 to the symbol ID, while "idle" and any other name keep it
        // as it is. For example, symbol 300 with "walk" gives "EA00000301" under the model path's
        // anim folder.
        uint animPostfix = info.symbolId;
        switch (animType)
        {
            case "idle":
                break;
            case "walk":
                animPostfix += 1;
                break;
            case "run":
                animPostfix += 2;
                break;
        }
        string tos = info.MakeModelPath();

        return "Data/model/monster/" + tos + "/anim/" + "EA" + animPostfix.ToString("D8");
    }

    public string MakeNameMonsterAnim(uint symbolID, string animType)
    {
        // Repeats the offset rule of MakePathSymbolMonsterAnim but returns only the "EA" name,
        // without the folder.
        SymbolInfo info = (SymbolInfo)GData.Database.FindById("SY" + symbolID);

        uint animPostfix = info.symbolId;
        switch (animType)
        {
            case "idle":
                break;
            case "walk":
                animPostfix += 1;
                break;
            case "run":
                animPostfix += 2;
                break;
        }
        return "EA" + animPostfix.ToString("D8");
    }

   
    /// <summary>
    /// Pairs a cached resource with the Time.time at which it was stored or last returned. The
    /// cache hits in LoadObject move this time forward.
    /// </summary>
    private class Cache<R>
    {
        public R res;
        public float time;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="r">キャッシュ対象</param>
        /// <param name="t">キャッシュした時刻</param>
        public Cache(R r, float t)   // コンストラクタ定義  
        {
            this.res = r;
            this.time = t;
        }

        /// <summary>
        /// タイムアウト判定
        /// </summary>
        /// <param name="interval">有効期限（秒数）：15*60（15分）を指定すると20分ではない</param>
        /// <returns>判定値</returns>
        public bool IsTimeout(float interval)
        {
            // Strictly greater: an entry exactly interval seconds old is kept until the next
            // sweep.
            return (Time.time > this.time + interval);
        }
    }

    /**************
    * キャッシュ
    **************/
    private SortedDictionary<string, Cache<GameObject>> m_CacheObject = new SortedDictionary<string, Cache<GameObject>>();
    /// <summary>
    /// The slot and shadow objects are static, so they are shared by all instances and outlive any
    /// single DataLoadManager.
    /// </summary>
    private static GameObject g_SlotObject = null;
    private static GameObject g_ShadowObject = null;

    private SortedDictionary<string, Cache<AudioClip>> m_CacheAudioClip = new SortedDictionary<string, Cache<AudioClip>>();

    private SortedDictionary<string, Cache<Material>> m_CacheMaterial = new SortedDictionary<string, Cache<Material>>();

    private SortedDictionary<string, Cache<AnimationClip>> m_CacheAnimationClip = new SortedDictionary< string, Cache<AnimationClip>>();

    void OnDestroy()
    {
        // Unmounts every bundle when this component is destroyed. The cached objects and the
        // static slot and shadow objects are not destroyed here.
        UnmountAll();
    }
}
