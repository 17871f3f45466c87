/*
 * Drives an Android tracking SDK class from Unity through static Java calls inherited from
 * OblefenJAVABase. Initialize is the entry point: it sets test mode, registers a refresh interval
 * and a callback URL, and then sends a request with a site id and key chosen by the sandbox flag.
 * The remaining public methods report completed actions, report completed targets or cancel
 * targets by forwarding a string to the same Java class. Calls that need the current Unity
 * activity fetch it and dispose it on each call.
 */
using UnityEngine;

using Oblefen.JAVABase;


namespace Oblefen.AppDriver
{
	public class OblefenAppDriver : OblefenJAVABase
		{
			private const string OblefenAndroidAppDriverJClass = "net.adways.appdriver.sdk.AppDriverTracker";
			private const string SETTESTMODEMETHOD = "setTestMode";
			private const string SETREFRESHMETHOD = "setRefresh";
			private const string REQUESTAPPDRIVERMETHOD = "requestAppDriver";
			private const string ACTIONCOMPLETEMETHOD = "actionComplete";
			private const string TARGETCOMPLETEMETHOD = "targetComplete";
			private const string TARGETCANCELMETHOD = "targetCancel";
			private const int REFLESHTIME = 0;
			private const int SANDBOXSITEID = 0;
			private const string SANDBOXSITEKEY = "YOUR_SANDBOX_SITE_KEY";
			private const int SITEID = 0;
			private const string SITEKEY = "YOUR_SITE_KEY";
			private const string HOSTNAME = "game-studio.example";
			private const string CONNECT = "://";
			private const string SCHEMENAME = "blueodyssey";
		/// <summary>
		/// Bit flags: PROMTION_MODE 1, GYRO_MODE 2 and ANARYTICS_MODE 4 each occupy a separate bit,
		/// and DEFAULT_MODE 3 equals 1|2, so the default combines the first two.
		/// </summary>
		public static int PROMTION_MODE = 1;
		public static int GYRO_MODE = 2;
		public static int ANARYTICS_MODE = 4;
		public static int DEFAULT_MODE = 3;
		public static int SETTING_MODE;	

	
		/// <summary>
		/// Test mode and the refresh settings are sent to the Java class before the request. The
		/// single SandBox flag picks both the id and the key, so a sandbox id is never paired with
		/// the production key.
		/// </summary>
		public static void Initialize (bool SandBox)
		{
			setTestMode (SandBox);
			// The refresh URL is the scheme, "://" and the host joined in that order.
			setRefresh (REFLESHTIME, SCHEMENAME + CONNECT + HOSTNAME);
			int siteId = SandBox ? SANDBOXSITEID : SITEID;
			string siteKey = string.Copy (SandBox ? SANDBOXSITEKEY : SITEKEY);
			requestAppDriver(siteId, siteKey);
		}
		
		private static void setTestMode (bool bActivity)
		{
		
			callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, SETTESTMODEMETHOD, new object[]{bActivity});
		}

		private static void setRefresh (int refreshTime, string refreshUrl)
		{
			callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, SETREFRESHMETHOD, new object[]{refreshTime, refreshUrl});
		}
	
		/// <summary>
		/// The using blocks dispose the activity wrapper and its class once the Java call returns.
		/// Each request therefore fetches a fresh activity reference, which becomes the first Java
		/// argument.
		/// </summary>
		private static void requestAppDriver (int siteId, string siteKey)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
				using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
					callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, REQUESTAPPDRIVERMETHOD, new object[]{activity, siteId, siteKey});
				}
			}
		}
	
		/// <summary>
		/// Calls the same Java method name with ModeFlag appended after the key. The Java overload
		/// is chosen by the count and types of the arguments.
		/// </summary>
		private static void requestAppDriver (int siteId, string siteKey, int ModeFlag)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
				using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
					callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, REQUESTAPPDRIVERMETHOD, new object[]{activity, siteId, siteKey, ModeFlag});
				}
			}
		}

		/// <summary>
		/// Appends Identifier after ModeFlag, making five arguments to the same Java method.
		/// </summary>
		private static void requestAppDriver (int siteId, string siteKey, int ModeFlag, string Identifier)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
				using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
					callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, REQUESTAPPDRIVERMETHOD, new object[]{activity, siteId, siteKey, ModeFlag, Identifier});
				}
			}
		}

		/// <summary>
		/// Passes the current activity ahead of the string. targetComplete and targetCancel pass
		/// only the target string.
		/// </summary>
		public static void actionComplete (string Thanks)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
				using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
					callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, ACTIONCOMPLETEMETHOD, new object[]{activity, Thanks});
				}
			}
		}
	
		public static void targetComplete (string target)
		{
			callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, TARGETCOMPLETEMETHOD, new object[]{target});
		
		}

		public static void targetCancel (string target)
		{
			callStaticJavaVoidMethod(OblefenAndroidAppDriverJClass, TARGETCANCELMETHOD, new object[]{target});
		}
	}
}
