/*
 * Builds the base patch download URLs for the running platform. The FTP address joins
 * GData.RemoteHost, a fixed port suffix and a per-platform folder. The HTTP address uses the patch
 * manager's host instead. Both properties are worked out again on every read from
 * Application.platform and the current state of GData.
 */
using UnityEngine;


namespace Solleren.Utils
{
	public class Patcher
	{
		public Patcher ()
		{
		}
		private static string port = ":21";
		public static string FtpServerURL {
			get {
				// The editor and the player of one desktop OS share a folder. Any platform not
				// listed here gets the WebPlayer folder.
				switch(Application.platform){
					// iOSplayer
				case RuntimePlatform.IPhonePlayer:
					return "ftp://" + GData.RemoteHost + port + "/SMP01/iOS/";
					// Androidplayer
				case RuntimePlatform.Android:
					return "ftp://" + GData.RemoteHost + port + "/SMP01/Android/";
					// OSXplayer
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.OSXPlayer:
					return "ftp://" + GData.RemoteHost + port + "/SMP01/OSX/";
					// Windowsplayer
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					return "ftp://" + GData.RemoteHost + port + "/SMP01/Windows/";
				default:
					return "ftp://" + GData.RemoteHost + port + "/SMP01/WebPlayer/";
				}
			}
		}
		
		public static string HttpServerURL{
			get {
				switch(Application.platform){
					// iOSplayer
				case RuntimePlatform.IPhonePlayer:
					// On iOS, OSX and Android, the PART_DOWNLOAD patch type chooses a separate
					// folder. The Windows and web branches ignore the patch type.
					if(GData.PatchManager.PatchType == PatchManager.PATCHTYPE.PART_DOWNLOAD){
						return "http://" + GData.PatchManager.HttpRemoteHost + "/iOSP_4_1/";
					}
					return "http://" + GData.PatchManager.HttpRemoteHost + "/iOS/";
					// OSXplayer
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.OSXPlayer:
					if(GData.PatchManager.PatchType == PatchManager.PATCHTYPE.PART_DOWNLOAD){
						return "http://" + GData.PatchManager.HttpRemoteHost + "/OSXP_4_1/";
					}
					return "http://" + GData.PatchManager.HttpRemoteHost + "/OSX/";
					// Androidplayer
				case RuntimePlatform.Android:
					if(GData.PatchManager.PatchType == PatchManager.PATCHTYPE.PART_DOWNLOAD){
						return "http://" + GData.PatchManager.HttpRemoteHost + "/AndroidP_4_1/";
					}
					return "http://" + GData.PatchManager.HttpRemoteHost + "/Android/";
					// Windowsplayer
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					return "http://" + GData.PatchManager.HttpRemoteHost + "/Windows/";
				// This case gives the same result as the default branch.
				case RuntimePlatform.WindowsWebPlayer:
					return "http://" + GData.PatchManager.HttpRemoteHost + "/WebPlayer/";
				default:
					return "http://" + GData.PatchManager.HttpRemoteHost + "/WebPlayer/";
				}
				
				
			}
		}
	}

}
