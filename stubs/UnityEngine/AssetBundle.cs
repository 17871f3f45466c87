// Stand-in for UnityEngine.AssetBundle: a downloaded package of assets. Here a bundle is a zip
// archive whose entries are asset files named by their path ("Data/GUI/Wnd.prefab"); an entry
// becomes an asset the same way a file of the Resources folder does.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		AssetBundle() { }

		internal static AssetBundle FromBytes(string url, byte[] data)
		{
			try
			{
				AssetBundle bundle = new AssetBundle();
				bundle.name = Path.GetFileName(new Uri(url).LocalPath);
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/")) continue;
						using (Stream s = e.Open())
						using (MemoryStream m = new MemoryStream())
						{
							s.CopyTo(m);
							bundle.m_entries[e.FullName.Replace('\\', '/')] = m.ToArray();
						}
					}
				return bundle;
			}
			catch (InvalidDataException)
			{
				Debug.LogWarning("AssetBundle: " + url + " is not a bundle");
				return null;
			}
		}

		public bool Contains(string name) { return m_entries.ContainsKey(name); }

		public Object Load(string name) { return Load(name, typeof(Object)); }

		/// <summary>The asset under that name if it is of the asked type, else null.</summary>
		public Object Load(string name, Type type)
		{
			if (!m_loaded.TryGetValue(name, out Object asset))
			{
				if (!m_entries.TryGetValue(name, out byte[] data)) return null;
				asset = Resources.FromFile(Path.GetFileNameWithoutExtension(name), Path.GetExtension(name), data);
				m_loaded[name] = asset;
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		/// <summary>Frees the bundle; with unloadAllLoadedObjects the assets loaded from it are destroyed too.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in m_loaded.Values) DestroyImmediate(o);
			m_entries.Clear();
			m_loaded.Clear();
		}
	}
}
