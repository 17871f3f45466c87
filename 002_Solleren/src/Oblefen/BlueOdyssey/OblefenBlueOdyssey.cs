/*
 * Static bridge from Unity C# to instance methods on the running Android activity: it reads and
 * writes a named file value, starts a service for an object name, and queries free SD-card and
 * system storage. Every method takes the same path. It gets the UnityPlayer class and its current
 * activity through the inherited OblefenJAVABase helpers, calls one Java method by its string
 * name, disposes both references and returns the Java result. No state is kept between calls, so
 * the methods have no required order.
 */
using UnityEngine;

namespace Oblefen.BlueOdyssey
{
    public class OblefenBlueOdyssey : JAVABase.OblefenJAVABase
    {
        public static readonly string ServiceConfirm = "ServiceConfirm";
        public static readonly string ServiceAccept = "ACCEPT";
        public static readonly string ServiceRefuse = "REFUSE";

        /// <summary>
        /// Java method names are resolved by string when each call runs, so they must match the
        /// activity's method names exactly, including case, or the call fails only at run time.
        /// </summary>
        private static readonly string READFILEINPUTMETHOD = "ReadFileInput";
        private static readonly string WRITEFILEINPUTMETHOD = "WriteFileInput";
        private static readonly string STARTTEAMOFSERVICEMETHOD = "StartTeamOfService";
        private static readonly string GETSDCARDSTORAGEMETHOD = "GetSDCardStorage";
        private static readonly string GETSYSTEMSTORAGEMETHOD = "GetSystemStorage";

        public static string ReadFileInput(string OutputName)
        {
            // Starts as null and is replaced by the string the Java method returns, which can
            // itself be null.
            string readData = null;
            // The nested using blocks release the class and activity references after every call,
            // so each call does a fresh lookup of the current activity.
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // OutputName is passed through unchanged as the single Java argument.
                    readData = currentActivity.Call<string>(READFILEINPUTMETHOD, OutputName);
                }
            }
            return readData;
        }

        public static void WriteFileInput(string InputName, string InputValue)
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // No return value is read, so the caller gets no sign of whether the Java
                    // write succeeded.
                    currentActivity.Call(WRITEFILEINPUTMETHOD, InputName, InputValue);
                }
            }
        }

        public static bool StartTeamOfService(string SendObjectName)
        {
            bool result = false;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Call<bool> maps the Java boolean return; what true means is decided on the
                    // Java side.
                    result = currentActivity.Call<bool>(STARTTEAMOFSERVICEMETHOD, SendObjectName);
                }
            }
            return result;
        }

        // 단말에 SD카드의 저장 가능량을 byte단위로 반환
        public static long GetSDCardStorage()
        {
            // Initial 0 is overwritten by the Java long, which the existing comment gives as
            // bytes.
            long SDCardStorage = (long)0;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    SDCardStorage = currentActivity.Call<long>(GETSDCARDSTORAGEMETHOD);
                }
            }
            return SDCardStorage;
        }

        // 단말에 시스템 저장공간의 저장 가능량을 byte단위로 반환
        public static long GetSystemStorage()
        {
            long SystemSpaceStorage = (long)0;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Same pattern as GetSDCardStorage, differing only in the Java method name.
                    SystemSpaceStorage = currentActivity.Call<long>(GETSYSTEMSTORAGEMETHOD);
                }
            }
            return SystemSpaceStorage;
        }
    }
}
