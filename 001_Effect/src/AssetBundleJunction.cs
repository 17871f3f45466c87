using System.IO;
using UnityEngine;

/// <summary>
/// Where patched asset bundles live on the device: the patcher writes them under WriteBase, and
/// the loaders mount them from ReadBase, the same folder as a file:// URL.
/// </summary>
public static class AssetBundleJunction
{
	public static string WriteBase
	{
		get { return Application.persistentDataPath + "/AssetBundles/"; }
	}

	public static string ReadBase
	{
		get { return "file://" + WriteBase; }
	}

	/// <summary>
	/// Creates the folder that path lies in, with every missing parent.
	/// </summary>
	public static void MakeDirectories(string path)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
	}
}
