// MountCompleteCallbackDelegate
public delegate void MountCompleteCallbackDelegate(string assetBundleName);
