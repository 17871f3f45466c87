// Stand-in for the game's patch server (PatchManager.HttpRemoteHost): HTTP on 127.0.0.1 that
// serves the bundle list <platform>/version.tsv and the bundles it names, from the folder
// stubs/GameServer/AssetBundles/<platform>/ of the repo, which the build copies beside the program.
// The client's data ships in its Resources, so the folder may be missing: the list is then empty
// and the patch finishes with nothing to fetch.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace GameServerStandIn
{
	public class PatchServer : IDisposable
	{
		/// <summary>The port of PatchManager.HttpRemoteHost for SERVERTYPE.NONE.</summary>
		public const ushort PATCH_PORT = 42300;
		private readonly HttpListener m_Listener = new HttpListener();

		public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "AssetBundles"); } }

		public void Start(ushort port)
		{
			m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			m_Listener.Start();
			Task.Run(async () =>
			{
				try
				{
					while (true) Answer(await m_Listener.GetContextAsync());
				}
				catch (Exception) { }
			});
		}

		private static void Answer(HttpListenerContext context)
		{
			// "/Android/version.tsv" -> platform "Android", file "version.tsv"
			string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
			string platform = Path.Combine(Folder, parts[0]);
			byte[] body = null;
			if (parts.Length == 2 && parts[1] == "version.tsv") body = Encoding.UTF8.GetBytes(List(platform));
			else if (parts.Length == 2 && File.Exists(Path.Combine(platform, Path.GetFileName(parts[1])))) body = File.ReadAllBytes(Path.Combine(platform, Path.GetFileName(parts[1])));
			context.Response.StatusCode = body == null ? 404 : 200;
			if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		/// <summary>
		/// One line a bundle, as the full-download patch reads it: version, file name, size, MD5.
		/// The version (a number, as PatcherMainObject reads it without its dots) follows the
		/// bundle's content, so a device that keeps a copy by version fetches a changed bundle again.
		/// </summary>
		public static string List(string folder)
		{
			StringBuilder list = new StringBuilder();
			if (!Directory.Exists(folder)) return string.Empty;
			foreach (string file in Directory.GetFiles(folder))
			{
				byte[] data = File.ReadAllBytes(file);
				byte[] md5 = MD5.HashData(data);
				int nVersion = md5[0] << 16 | md5[1] << 8 | md5[2];
				list.Append(nVersion + "\t" + Path.GetFileName(file) + "\t" + data.Length + "\t" + Convert.ToHexString(md5).ToLowerInvariant() + "\r\n");
			}
			return list.ToString();
		}

		public void Dispose()
		{
			m_Listener.Close();
		}
	}
}
