// Stand-in for UnityEngine.Resources: assets loaded by path from the Resources folder next to the
// running program (AppContext.BaseDirectory/Resources). "a/b" finds the file a/b.<any extension>:
// .prefab -> a GameObject view (see PrefabView), art files -> a blank placeholder of their kind,
// any other file -> TextAsset. Missing -> null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, List<string>> s_index;
		static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		/// <summary>Kinds of art the stand-in does not decode: a file of such a kind loads as a blank object of this type.</summary>
		static readonly Dictionary<string, string> s_artTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ ".png", "Texture2D" }, { ".jpg", "Texture2D" }, { ".tga", "Texture2D" }, { ".psd", "Texture2D" },
			{ ".mat", "Material" }, { ".anim", "AnimationClip" }, { ".wav", "AudioClip" }, { ".ogg", "AudioClip" },
			{ ".mp3", "AudioClip" }, { ".shader", "Shader" }, { ".asset", "Mesh" }
		};

		internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			string key = path.Replace('\\', '/').Trim('/').ToLowerInvariant();
			if (s_loaded.TryGetValue(key, out Object cached) && cached) return cached;
			if (!Index.TryGetValue(key, out List<string> files)) return null;
			string file = files.Find(f => f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase)) ?? files[0];
			Object asset = FromFile(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file), File.ReadAllBytes(file));
			s_loaded[key] = asset;
			return asset;
		}

		/// <summary>A fresh copy of the prefab at path, not shared with Load (for a prefab that holds it inside); null if missing.</summary>
		internal static GameObject LoadCopy(string path)
		{
			if (!Index.TryGetValue(path.Replace('\\', '/').Trim('/').ToLowerInvariant(), out List<string> files)) return null;
			string file = files.Find(f => f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase));
			return file == null ? null : PrefabView.Parse(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
		}

		/// <summary>Forgets the loaded assets; the next Load reads the file again.</summary>
		public static void UnloadUnusedAssets() { s_loaded.Clear(); }

		/// <summary>Makes the asset a file holds: shared by Resources and AssetBundle.</summary>
		internal static Object FromFile(string name, string extension, byte[] data)
		{
			if (string.Equals(extension, ".prefab", StringComparison.OrdinalIgnoreCase)) return PrefabView.Parse(name, data);
			if (s_artTypes.TryGetValue(extension, out string typeName))
			{
				Object art = Placeholder.Create(typeof(Object).Assembly.GetType("UnityEngine." + typeName), name);
				if (art != null) return art;
			}
			return new TextAsset(name, data);
		}

		static Dictionary<string, List<string>> Index
		{
			get
			{
				if (s_index != null) return s_index;
				s_index = new Dictionary<string, List<string>>();
				if (!Directory.Exists(Folder)) return s_index;
				foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
				{
					if (file.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
					string rel = Path.GetRelativePath(Folder, file).Replace('\\', '/');
					string ext = Path.GetExtension(rel);
					string key = rel.Substring(0, rel.Length - ext.Length).ToLowerInvariant();
					if (!s_index.TryGetValue(key, out List<string> list)) s_index[key] = list = new List<string>();
					list.Add(file);
				}
				return s_index;
			}
		}
	}
}
