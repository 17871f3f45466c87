/// <summary>
/// Pairs an asset bundle path with the DataLoader passed to the constructor; both can only be read
/// afterwards through getters.
/// </summary>
public class MountInformation
{
    public MountInformation(string assetBundlePath, DataLoader dataLoader)
    {
        this.assetBundlePath = assetBundlePath;
        this.dataLoader = dataLoader;
    }

    private string assetBundlePath;
    public string AssetBundlePath
    {
        get { return assetBundlePath; }
    }

    private DataLoader dataLoader;
    public DataLoader DataLoader
    {
        get { return dataLoader; }
    }
}
