using UnityEngine;

// DownloadCompleteCallbackDelegate
public delegate void DownloadCompleteCallbackDelegate(WWW download);
