using System;

// DownloadErrorCallbackDelegate
public delegate void DownloadErrorCallbackDelegate(Exception e);
