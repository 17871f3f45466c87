// Stand-in for the game's Android activity (UnityPlayer.currentActivity), the Java side of the
// Oblefen wrappers: small files it keeps for the game, storage space, the terms of service prompt,
// web views and sign-in. This device has no web view and no sign-in service.
using System.IO;
using UnityEngine;

namespace Android
{
	public partial class UnityPlayerActivity
	{
		const string ServiceConfirm = "ServiceConfirm";
		const string ServiceAccept = "ACCEPT";
		const string ServiceRefuse = "REFUSE";
		const string LoginToken = "LoginToken";

		/// <summary>The GameObject that showed the terms of service prompt and waits for the answer.</summary>
		string m_ServiceAsker;

		/// <summary>The activity's own files, kept beside the game's persistent data.</summary>
		static string FilePath(string name)
		{
			string folder = Path.Combine(Application.persistentDataPath, "android");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, name);
		}

		/// <summary>The text of the activity's file of that name, or null when there is none.</summary>
		public string ReadFileInput(string name)
		{
			string path = FilePath(name);
			return File.Exists(path) ? File.ReadAllText(path) : null;
		}

		void WriteFile(string name, string value)
		{
			File.WriteAllText(FilePath(name), value);
		}

		/// <summary>Free space where the game's data is kept, in KiB as both callers read it.</summary>
		public long GetSDCardStorage()
		{
			return new DriveInfo(Path.GetFullPath(Path.GetDirectoryName(FilePath(ServiceConfirm)))).AvailableFreeSpace / 1024;
		}

		/// <summary>
		/// True when the terms were accepted before; otherwise shows the prompt and returns false,
		/// and the answer reaches sendObjectName.onAndroidServiceReceived when the user gives it.
		/// </summary>
		public bool StartTeamOfService(string sendObjectName)
		{
			if (ReadFileInput(ServiceConfirm) == ServiceAccept)
				return true;
			m_ServiceAsker = sendObjectName;
			Debug.Log("Android: terms of service shown, waiting for the user's answer");
			return false;
		}

		/// <summary>Whether the terms of service prompt is on the screen, waiting for the user's tap.</summary>
		public bool TermsOfServiceShown
		{
			get { return m_ServiceAsker != null; }
		}

		/// <summary>
		/// The user's tap on the terms of service prompt, when one is shown: the answer is kept and
		/// sent back, and the prompt closes.
		/// </summary>
		public void AnswerTermsOfService(bool bAccept)
		{
			if (m_ServiceAsker == null)
				return;
			string answer = bAccept ? ServiceAccept : ServiceRefuse;
			WriteFile(ServiceConfirm, answer);
			UnityPlayer.UnitySendMessage(m_ServiceAsker, "onAndroidServiceReceived", answer);
			m_ServiceAsker = null;
		}

		public void OpenUrl(string url, bool useJavaScript)
		{
			Debug.Log("Android: no web view on this device, not shown: " + url);
		}

		/// <summary>With no web view to show, the view is finished at once and sendObject told so.</summary>
		public void OpenUrl(string url, string sendObject, bool useJavaScript)
		{
			OpenUrl(url, useJavaScript);
			UnityPlayer.UnitySendMessage(sendObject, "onAndroidWebViewFinish", url);
		}

		/// <summary>False: the page cannot be opened without a web view.</summary>
		public bool OpenReportUrl(string url, string sendObject, string id, int setid, bool useJavaScript)
		{
			OpenUrl(url, useJavaScript);
			return false;
		}

		public void ClipBoard(string url, string sendObject, bool useJavaScript, string txt)
		{
			Debug.Log("Android: copied to the clipboard: " + txt);
			OpenUrl(url, sendObject, useJavaScript);
		}

		/// <summary>
		/// The token package "token:invite code" (the token the game last received from its login
		/// server, the code this device was invited with: none here), or null before any.
		/// </summary>
		public string GetLoginToken()
		{
			return ReadFileInput(LoginToken);
		}

		/// <summary>A new token replaces the package's first part; the invite code stays.</summary>
		public void OverrideLoginToken(string token)
		{
			string package = ReadFileInput(LoginToken);
			int colon = package == null ? -1 : package.IndexOf(':');
			WriteFile(LoginToken, token + (colon < 0 ? ":" : package.Substring(colon)));
		}

		/// <summary>False: this device has no sign-in service, so no sign-in starts and none is reported.</summary>
		public bool startOauth(string sendObject, int loginType, int srcType)
		{
			Debug.Log("Android: no sign-in service on this device");
			return false;
		}
	}
}
