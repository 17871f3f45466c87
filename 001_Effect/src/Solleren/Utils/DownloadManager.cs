/*
 * Static front for a single Downloader component. Setup attaches it to the first object given and
 * ignores later calls. Download registers the callbacks and starts the request, refusing while one
 * is still running, so only one download runs at a time.
 */
using UnityEngine;

namespace Solleren.Utils {
	public static class DownloadManager {
	
		static GameObject gameObject = null;
		static Downloader downloader = null;
		
		public static float GetDownloadProgress()
		{
			 if(downloader != null) return downloader.GetDownloadProgress();
			return 1f;
		}
		
		public static float GetUploadProgress()
		{
			 if(downloader != null) return downloader.GetUploadProgress();
			return 1f;
		}
		
		public static void Setup(GameObject obj)
		{
			if(gameObject==null) {
				gameObject = obj;
				downloader = gameObject.AddComponent<Downloader>();
			}
		}
		
		public static bool IsReady()
		{
			if (downloader == null) return false;
			return true;
        }		
		
		/// <summary>
		/// Setup must have run first. A false return means another download is in progress and
		/// these callbacks were not registered.
		/// </summary>
		public static bool Download(string requestFileName, bool fromLocal,
                                    DownloadCompleteCallbackDelegate onDownloadComplete,
                                    DownloadErrorCallbackDelegate onError)
		{
			if (downloader.IsDownloading()) { return false;}
		
			//Callback一時登録
			downloader.SetDownloadCompleteCallbackDelegate(onDownloadComplete);
			downloader.SetDownloadErrorCallbackDelegate(onError);
			downloader.Download(requestFileName, fromLocal);
			
			return true;
		}
	}
}
