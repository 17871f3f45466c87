/*
 * Downloads an asset bundle through Unity's WWW cache-or-download call, keeps it mounted, and
 * hands out typed assets from it. AsyncMount starts the AsyncMountCall coroutine. That coroutine
 * builds the URL, waits for the request, stores the bundle, sets the isDone and isMounted flags,
 * and then calls either the mount-complete callback or the error callback. Callers register
 * callbacks before calling AsyncMount, poll IsReady or the progress getters, and then use the Load
 * methods. Unmount unloads the bundle and resets the flags.
 */
using System;
using System.Collections;
using UnityEngine;
using Solleren.Utils;

public class DataLoader : MonoBehaviour { 
	public const string TAG = "AssetBundle";
	
	/// <summary>
	/// Set when the request finishes, even if it failed, so IsDone alone does not mean a bundle is
	/// available.
	/// </summary>
	private bool isDone = false;	//IsReady
	/// <summary>
	/// True only after a request returned a non-null bundle; it is cleared before each result is
	/// checked and again by Unmount.
	/// </summary>
	private bool isMounted = false; //IsReady

	protected MountCompleteCallbackDelegate mountCompleteCallbackDelegate = null;
	protected ErrorCallbackDelegate	errorCallbackDelegate = null;	

	protected DownloadCompleteCallbackDelegate downloadCompleteCallbackDelegate = null;
	protected DownloadErrorCallbackDelegate	downloadErrorCallbackDelegate = null;
	
	/// <summary>
	/// Holds the request in flight; null before any mount and after each one finishes, which is why
	/// the progress getters then report 1.
	/// </summary>
	WWW	download	= null;
	
	//[mount] async mount
	//[string] assetbundle name
	private string AssetBundleName = null;
	
	//[mount] mounted data
	public AssetBundle	assetBundle = null;
	
	//[method] callback regist
	public void SetMountCompleteCallbackDelegate(MountCompleteCallbackDelegate callback)
	{
		mountCompleteCallbackDelegate = callback;
	}
	
	public void SetErrorCallbackDelegate(ErrorCallbackDelegate callback)
	{
		errorCallbackDelegate = callback;
	}

	public void SetDownloadCompleteCallbackDelegate(DownloadCompleteCallbackDelegate callback)
	{
		downloadCompleteCallbackDelegate = callback;
	}
	
	public void SetDownloadErrorCallbackDelegate(DownloadErrorCallbackDelegate callback)
	{
		downloadErrorCallbackDelegate = callback;
	}
	
	/// <summary>
	/// Returns 1 when no request exists, so a caller cannot tell "finished" from "never started" by
	/// progress alone.
	/// </summary>
	public float GetUploadProgress()
	{
		if(download==null) return 1f;
		
		return download.uploadProgress;
	}
	
	public float GetProgress()
	{
		if(download==null) return 1f;
		
		return download.progress;
	}
	
	//[method] method for asset access
	public	bool Contains(string dataName)
	{
		// Returns false when nothing is mounted instead of throwing.
		if(assetBundle!=null) return assetBundle.Contains(dataName);
		return false;
	}
	private byte[] Decode(byte[] bytes)
	{
		return bytes;
	}

	//[method] async mount
	IEnumerator AsyncMountCall(string assetBundleName, int ABVersion)
	{
		isDone = false;

		// A non-empty ReadBase takes precedence over the server URL. The bundle name is appended
		// directly, so the base must already end with the separator the name needs.
		string localUrl = string.IsNullOrEmpty(AssetBundleJunction.ReadBase) 
				? Patcher.HttpServerURL : AssetBundleJunction.ReadBase;
		localUrl += assetBundleName;
		
		// Kept so Unmount can pass the last mounted name to Staticinitialize.
		AssetBundleName	= assetBundleName;
		
		GData.debugMsg = localUrl;
		// The version number keys Unity's cache: a cached copy with the same version is reused,
		// and a different version forces a fresh download.
		download = WWW.LoadFromCacheOrDownload(localUrl,ABVersion);
		
		//Loading待ち
		yield return download;
		isDone = download.isDone;
		isMounted = false;
		
		if (download.error == null)
		{
			assetBundle = download.assetBundle;
			// A request can report no error yet yield no bundle; that case goes to the error
			// callback with a generic message.
			if (assetBundle != null) {
				
				//mounted
				isMounted = true;
				
				// isMounted is already true here, so IsReady returns true inside the callback.
				if(mountCompleteCallbackDelegate!=null){ 
					//Callback呼び出し ここでCallbackをかまさないとisDoneがサーバーと通信中のまま
					mountCompleteCallbackDelegate(assetBundleName);
				}
			}
			else
			{
				if(errorCallbackDelegate!=null)
				{
					errorCallbackDelegate(new Exception("AssetBundleCreateRequest Error!"));
				}
			}
		}
		else
		{
			// With no error callback registered, failures are silent; callers then see IsDone true
			// and IsMounted false.
			if(errorCallbackDelegate!=null)
			{
				errorCallbackDelegate(new Exception(download.error));
			}
		}
		
		// Cleared only after the callbacks run, so progress read inside a callback still reflects
		// the finished request.
		download = null;
	}
		
	public void AsyncMount(string assetBundleName, int ABversion)
	{	
		// Each call starts an independent coroutine sharing this object's fields, so overlapping
		// mounts overwrite download, AssetBundleName and assetBundle.
		StartCoroutine(AsyncMountCall(assetBundleName,ABversion));
	}
	
	//[method] unmount
	public void Unmount()
	{
		isDone = false;
		isMounted = false;
		
		if (assetBundle!=null)
		{
			// Unload(true) also unloads objects already loaded from this bundle, so anything still
			// using those assets loses them.
			assetBundle.Unload(true);
			assetBundle = null;
		}
		// Runs even when nothing was mounted, passing the last name given to AsyncMount, or null
		// if there was none.
		Oblefen.GameData.GameData.Staticinitialize(AssetBundleName);
		download = null;
	}
	
	//[method] load from AssetBuandle
	public GameObject Load(string dataName)
	{
		// With no bundle mounted the call throws, and the exception is caught and logged. A
		// missing asset casts null. In both cases the caller gets null; the other Load methods
		// behave the same way.
		try { return (GameObject) assetBundle.Load(dataName, typeof(GameObject));}
		catch (Exception ex){ Debug.Log(ex.ToString());}
		return null;
	}
	
	public TextAsset LoadAsTextAsset(string dataName)
	{
		try { return (TextAsset) assetBundle.Load(dataName, typeof(TextAsset));}
		catch (Exception ex){ Debug.Log(ex.ToString());}
		return null;
	}
	
	public AnimationClip LoadAsAnimationClip(string dataName)
	{
		try { return (AnimationClip) assetBundle.Load(dataName, typeof(AnimationClip));}
		catch (Exception ex){ Debug.Log(ex.ToString());}
		return null;
	}
	
	public AudioClip LoadAsAudioClip(string dataName)
	{
		try { return (AudioClip) assetBundle.Load(dataName, typeof(AudioClip));}
		catch (Exception ex){ Debug.Log(ex.ToString());}
		return null;
	}
	
	public Material LoadAsMaterial(string dataName)
	{
		try { return (Material) assetBundle.Load(dataName, typeof(Material));}
		catch (Exception ex){ Debug.Log(ex.ToString());}
		return null;
	}
	
	
	//[method] IsReady
	public bool IsDone()
	{
		return isDone;
	}

	public bool IsMounted()
	{
		return isMounted;
	}

	/// <summary>
	/// True only between a successful mount and the next Unmount or remount.
	/// </summary>
	public bool IsReady()
	{
		return isDone&&isMounted;
	}


}
