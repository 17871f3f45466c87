/*
 * Fetches one file over HTTP with Unity's WWW and reports the result through registered callbacks.
 * Download starts DownloadCall, which waits for the request and then passes the finished WWW to
 * the complete callback, or the error text to the error callback. isDownloading stays true from
 * the coroutine's first step until those callbacks have returned.
 */
using System;
using System.Collections;
using UnityEngine;
using Solleren.Utils;

public class Downloader : MonoBehaviour { 
	
	private bool	isDownloading = false;	//IsDownloading
	private bool	isDone = false;	//IsDone

	protected DownloadCompleteCallbackDelegate downloadCompleteCallbackDelegate = null;
	protected DownloadErrorCallbackDelegate	downloadErrorCallbackDelegate = null;
	
	WWW	download	= null;

	//Callback一時登録
	public void SetDownloadCompleteCallbackDelegate(DownloadCompleteCallbackDelegate callback)
	{
		downloadCompleteCallbackDelegate = callback;
	}
	
	public void SetDownloadErrorCallbackDelegate(DownloadErrorCallbackDelegate callback)
	{
		downloadErrorCallbackDelegate = callback;
	}
	
	public float GetDownloadProgress()
	{
		if (download!=null) return download.progress;
		return 1f;
	}
	
	public float GetUploadProgress()
	{
		if (download!=null) return download.uploadProgress;
		return 1f;
	}
	
	IEnumerator DownloadCall(string requestFilename, bool fromLocal)
	{
		isDownloading = true;
		isDone = false;
		
		string rurl = null;
		
		// ReadBase is used only when fromLocal is set and the base is non-empty; every other case
		// falls back to the server URL.
		if(fromLocal&&!string.IsNullOrEmpty(AssetBundleJunction.ReadBase)){
			rurl = AssetBundleJunction.ReadBase + requestFilename;
		}else{
			rurl = Patcher.HttpServerURL + requestFilename;
		}
		
		download = new WWW(rurl);
		
		//Loading待ち
		yield return download;
		// Stays true after the request ends, even on error, until the next Download resets it.
		isDone = download.isDone;
		
		if (download.error == null)
		{
			if(downloadCompleteCallbackDelegate!=null){ downloadCompleteCallbackDelegate(download);}
		}
		else
		{
			GData.debugMsg = "Download error.";
			
			if(downloadErrorCallbackDelegate!=null){ downloadErrorCallbackDelegate(new Exception(download.error));}
		}
		
		// Cleared after the callbacks return, so both progress getters read 1 again once the
		// result has been delivered.
		download = null;
		isDownloading = false;
	}
		
	public void Download(string requestFilename, bool fromLocal)
	{	
		StartCoroutine(DownloadCall(requestFilename, fromLocal));
	}
	
	//IsDownloading
	public bool IsDownloading()
	{
		return isDownloading;
	}
	
	//IsDone
	public bool IsDone()
	{
		return isDone;
	}	
}
