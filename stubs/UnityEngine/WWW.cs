// Stand-in for UnityEngine.WWW: a download that runs in the background (http/https through
// HttpClient, file:// from disk); coroutines wait on it with `yield return`. LoadFromCacheOrDownload
// keeps the downloaded bundle in Caching's folder under its URL and version.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient();

		readonly Task<byte[]> m_task;
		AssetBundle m_assetBundle;

		public string url { get; private set; }

		public WWW(string url) : this(url, Fetch(url)) { }
		WWW(string url, Task<byte[]> task) { this.url = url; m_task = task; }

		static async Task<byte[]> Fetch(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile) return await File.ReadAllBytesAsync(uri.LocalPath);
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) throw new NotSupportedException("Unsupported URL " + url);
			using (HttpResponseMessage response = await s_http.GetAsync(uri))
			{
				if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
				return await response.Content.ReadAsByteArrayAsync();
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string cached = Caching.PathOf(url, version);
			if (File.Exists(cached)) return new WWW(url, File.ReadAllBytesAsync(cached));
			return new WWW(url, FetchAndKeep(url, cached));
		}
		static async Task<byte[]> FetchAndKeep(string url, string cachePath)
		{
			byte[] data = await Fetch(url);
			Directory.CreateDirectory(Path.GetDirectoryName(cachePath));
			File.WriteAllBytes(cachePath, data);
			return data;
		}

		public bool isDone { get { return m_task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return isDone ? 1f : 0f; } }

		/// <summary>Null while running or after success; the failure's message otherwise.</summary>
		public string error
		{
			get
			{
				if (!m_task.IsFaulted) return null;
				return m_task.Exception.GetBaseException().Message;
			}
		}

		public byte[] bytes { get { return isDone && error == null ? m_task.Result : new byte[0]; } }
		public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }

		/// <summary>The download read as a bundle (a zip of asset files); null if it is none.</summary>
		public AssetBundle assetBundle
		{
			get
			{
				if (m_assetBundle == null && isDone && error == null) m_assetBundle = AssetBundle.FromBytes(url, m_task.Result);
				return m_assetBundle;
			}
		}

		public void Dispose() { }
	}

	/// <summary>Stand-in for UnityEngine.Caching: the folder where LoadFromCacheOrDownload keeps bundles.</summary>
	public static class Caching
	{
		internal static string PathOf(string url, int version)
		{
			string name = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(url)));
			return Path.Combine(Application.persistentDataPath, "Cache", name + "_" + version);
		}

		public static bool IsVersionCached(string url, int version) { return File.Exists(PathOf(url, version)); }
	}
}
