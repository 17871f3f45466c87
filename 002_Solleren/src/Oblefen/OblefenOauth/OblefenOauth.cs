/*
 * Wraps calls on the current Unity Android activity for storing login tokens, starting OAuth,
 * opening URLs, submitting reports and using the clipboard. Every method fetches the activity
 * through OblefenJAVABase, invokes one named Java method with its arguments in a fixed order, and
 * disposes the wrappers when done. Login tokens come back from Java as one colon-separated string,
 * and GetLoginToken splits it and returns a single segment. OverrideLoginToken compares its
 * argument against segment 0 before writing, so an unchanged value causes no Java call.
 */
using UnityEngine;
using Oblefen.JAVABase;

namespace Oblefen.OblefenOauth
{

	public class OblefenOauth : OblefenJAVABase
		{
		private static readonly string OPENURLMETHOD = "OpenUrl";
		private static readonly string OPENREPORTURLMETHOD = "OpenReportUrl";
		private static readonly string OVERRIDELOGINTOKENMETHOD = "OverrideLoginToken";
		private static readonly string GETLOGINTOKENMETHOD = "GetLoginToken";
		private static readonly string CLIPBOARDMETHOD = "ClipBoard";
		private static readonly string STARTOAUTH = "startOauth";
		
		/// <summary>
		/// The new modifier hides any base member of the same name. The write is skipped when the
		/// argument equals the current first segment. A missing stored token makes GetLoginToken(0)
		/// return null, so any non-null argument is then written.
		/// </summary>
		public static new void OverrideLoginToken (string LoginToken)
		{
			if (LoginToken != GetLoginToken (0)) {
				using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
					using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
						activity.Call (OVERRIDELOGINTOKENMETHOD, new object[]{LoginToken});
					}
				}
			}
		}
		
		/// <summary>
		/// Turns the null that GetLoginToken(0) returns for a missing token into an empty string,
		/// so callers never receive null.
		/// </summary>
		public static string GetLoginToken ()
		{
			string resultLoginTokenPackage = GetLoginToken(0);
			return string.IsNullOrEmpty(resultLoginTokenPackage) == true ? string.Empty : resultLoginTokenPackage;
		}
		
		/// <summary>
		/// Returns null when Java gives null or an empty string. Otherwise it splits on ':' and
		/// returns the segment at nTokenIndex: for "abc:xyz", index 0 gives "abc" and index 1 gives
		/// "xyz". An index past the last segment, or a negative one, throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string GetLoginToken (int nTokenIndex)
		{
			string resultLoginToken = null;
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
			 	using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
			 		resultLoginToken = activity.Call<string>(GETLOGINTOKENMETHOD);
			 	}
			}
			
			if (resultLoginToken == null || resultLoginToken.Equals (string.Empty) || resultLoginToken.Equals (string.Empty)) {
				return null;
			}
			char[] delimiter = {':'};
			
			string[] logintoken = resultLoginToken.Split (delimiter);
				
			return logintoken[nTokenIndex];
		}
		
		/// <summary>
		/// Returns the boolean from the Java startOauth call, which receives SendObject, nLoginType
		/// and nSrcType in that order.
		/// </summary>
		public static bool startOauth (string SendObject, int nLoginType, int nSrcType)
		{
			bool nLoginResult = false;
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
			 	using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
			 		nLoginResult = activity.Call<bool>(STARTOAUTH, new object[]{
					 					SendObject,nLoginType,nSrcType});
			 	}
			}
			return nLoginResult;
		}
		
		public static void OpenUrl (string Url, bool UseJavaScript)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
			 	using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
			 		activity.Call(OPENURLMETHOD, new object[]{Url, UseJavaScript});
			 	}
			}
		}
		
		/// <summary>
		/// Uses the same Java method name as the two-argument overload, with SendObject inserted
		/// between the URL and the flag. The Java side selects its method by argument count and
		/// types.
		/// </summary>
		public static void OpenUrl (string Url, string SendObject, bool UseJavaScript)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
			 	using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
			 		activity.Call(OPENURLMETHOD, new object[]{Url, SendObject, UseJavaScript});
			 	}
			}
		}
		
		/// <summary>
		/// Returns the boolean the Java method gives back. The five arguments must stay in this
		/// order: URL, send object, id, set id, flag.
		/// </summary>
		public static bool OpenReportUrl (string Url, string SendObject, string id, int setid, bool UseJavaScript)
		{
			bool nResult = false;
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
			 	using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
			 		nResult = activity.Call<bool>(OPENREPORTURLMETHOD, new object[]{Url, SendObject, id, setid, UseJavaScript});
			 	}
			}
			return nResult;
		}
		
		/// <summary>
		/// The argument order sent to Java is URL, send object, flag and then the text, with txt
		/// last even though it is the clipboard payload.
		/// </summary>
		public static void ClipBoard (string Url, string SendObject, bool UseJavaScript, string txt)
		{
			using (AndroidJavaClass unityPlayerActivity = OblefenJAVABase.GetUnityPlayerActivity()) {
			 	using (AndroidJavaObject activity = OblefenJAVABase.GetCurrentActivity(unityPlayerActivity)) {
			 		activity.Call(CLIPBOARDMETHOD, new object[]{Url, SendObject, UseJavaScript, txt});
			 	}
			}
		}
	}
}
